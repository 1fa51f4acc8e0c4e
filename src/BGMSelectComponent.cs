/*
 * A single row in the music list. The screen that builds it fills its labels and sprites through
 * write-only properties, and a tap is passed back to that screen. When BGMSetting is a
 * BGMSettingSceneController, only TrackNumber is sent; when it is a BGMSetting, the area id and
 * level go too. StartPlaying and StopPlaying switch the row between its playing and normal look by
 * running or stopping the animation and recolouring the level face and the labels.
 */
using UnityEngine;

public class BGMSelectComponent : ArcMonoBehaviour
{
	private Color normalBGColor = new Color (1, 1, 1, 0.5f);
	private Color normalTextColor = new Color (0.00f, 0.4f, 0.69f, 1);
	private Color normalTextBGColor = Color.white;
	private Color playingBGColor = new Color (1, 0.25f, 0.35f, 1);
	private Color playingTextColor = Color.white;
	private Color playingTextBGColor = new Color (0.7f, 0.2f, 0.2f, 1);

	/// <summary>
	/// Key of this row in the owning screen's PlayerQueue. BGMSettingSceneController sets it to the
	/// queue's count when the row is made, so rows are numbered 0, 1, 2 in build order.
	/// </summary>
	public int TrackNumber { get; set; }
	// 行を作った画面: BGMSettingSceneController, またはバージョンBの BGMSetting (エリアとレベルで選ぶ)
	public MonoBehaviour BGMSetting { get; set; }
	public int AreaId { get; set; }
	public int TrackLv { get; set; }

	public string TrackTitle {
		set {
			if (TitleLabel != null) {
				TitleLabel.text = value;
			}
		}
	}

	public string TrackLevel {
		set {
			if (LvLabel != null) {
				LvLabel.text = value;
			}
		}
	}

	public Sprite ButtonSprite {
		set {
			ButtonFace.sprite2D = value;
		}
	}

	public Sprite LVSprite {
		set {
			LvFace.sprite2D = value;
		}
	}

	public Sprite PlayingIcon {
		set {
			NowPlaying.sprite2D = value;
		}
	}

	public UI2DSprite ButtonFace;
	public UI2DSprite LvFace;
	public UI2DSprite NowPlaying;

	public UILabel TitleLabel;
	public UILabel LvLabel;
	public Animation PlayingAnimation;

	public void OnSelectThis ()
	{
		// If BGMSetting is null or of neither type, the tap does nothing.
		if (BGMSetting is BGMSettingSceneController) {
			((BGMSettingSceneController)BGMSetting).SelectBGM (TrackNumber);
		} else if (BGMSetting is global::BGMSetting) {
			((global::BGMSetting)BGMSetting).SelectLevelDialog (AreaId, TrackLv, TrackNumber);
		}
	}

	/// <summary>
	/// バージョンBのレベルの行: そのレベルの曲を選ぶ
	/// </summary>
	public void OnSelectLevel ()
	{
		((global::BGMSetting)BGMSetting).SelectBGM (AreaId, TrackLv, string.Format ("LV.{0}", TrackLv), TrackNumber);
	}

	public void StartPlaying ()
	{
		PlayingAnimation.Play ();

		// Only LvFace is recoloured here; ButtonFace is left as it is.
		LvFace.color = playingBGColor;

		if (TitleLabel != null) {
			TitleLabel.color = playingTextColor;
		}

		if (LvLabel != null) {
			LvLabel.color = playingTextColor;
		}
	}

	public void StopPlaying ()
	{
		PlayingAnimation.Stop ();

		// StopPlaying puts the now-playing icon back at a fixed 0.75 scale when the animation is
		// stopped.
		NowPlaying.gameObject.transform.localScale = new Vector3 (0.75f, 0.75f, 1);

		LvFace.color = normalBGColor;

		if (TitleLabel != null) {
			TitleLabel.color = normalTextColor;
		}

		if (LvLabel != null) {
			LvLabel.color = normalTextColor;
		}
	}
}
