/*
 * Drives the sound settings screen, where two sliders set the BGM and SE volumes. initStart loads
 * the shared sprites, finds the sliders and labels, and copies the SoundPlayer's current volumes
 * onto them. After that, Update compares each slider with the cached Current value every frame
 * and, on a change, updates the cache, the percent label and the SoundPlayer volume; an SE change
 * also schedules a sample sound. Volumes apply at once but are only saved in FinalizeScene.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;

/// <summary>
///  サウンド設定シーンのコントローラー.
/// </summary>
public class SoundSettingSceneController : SceneController {
	// BGMのスライドバーのオブジェクト
	private GameObject bgmVolumeSlider = null;

	// SEのスライドバーのオブジェクト
	private GameObject seVolumeSlider = null;

	// 現在のBGM音量
	public float CurrentBGMVolume = 0.0f;

	// 現在のSEの音量
	public float CurrentSEVolume = 0.0f;

	// 現在値テキストObject
	private GameObject bgmVolumeValue = null;
	private GameObject seVolumeValue = null;

	// 戻るボタンを押したかどうかのフラグ
	private bool isBackButton = false;

	// サンプル再生中かどうかのフラグ
	private bool IsSampleSEPlay = false;

	private void Start() {
		StartCoroutine( this.initStart() );
	}

	//------------------------------------------------------------------------------
	/// <summary>
	///  ゲームオブジェクトを生成してから絵がくるまでバッファ
	/// </summary>
	/// <returns>The start.</returns>
	private IEnumerator initStart()
	{
		// Reset to null before each load so that, if a load's callback never assigns it, the
		// previous sprite is not reused; each sprite fills the same part of the BGM and SE panels.
		Sprite result = null;

		yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Card_Deck_Formation_BackGround_info" , true , (Sprite res)=>{result=res;}) );
		this.gameObject.SearchChild("BGMPanelBackground").GetComponent<UI2DSprite>().sprite2D = result;
		this.gameObject.SearchChild("SEPanelBackground").GetComponent<UI2DSprite>().sprite2D = result;

		result = null;
		yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "SoundSetting_Gauge_Back" , true , (Sprite res)=>{result=res;}) );
		this.gameObject.SearchChild("BgmVolumeSliderBackgroundMask").GetComponent<UI2DSprite>().sprite2D = result;
		this.gameObject.SearchChild("SeVolumeSliderBackgroundMask").GetComponent<UI2DSprite>().sprite2D = result;

		result = null;
		yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "SoundSetting_Gauge" , true , (Sprite res)=>{result=res;}) );
		this.gameObject.SearchChild("BgmVolumeSliderForeground").GetComponent<UI2DSprite>().sprite2D = result;
		this.gameObject.SearchChild("SeVolumeSliderForeground").GetComponent<UI2DSprite>().sprite2D = result;

		result = null;
		yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "SoundSetting_Arrow" , true , (Sprite res)=>{result=res;}) );
		this.gameObject.SearchChild("BgmVolumeSliderThumb").GetComponent<UI2DSprite>().sprite2D = result;
		this.gameObject.SearchChild("SeVolumeSliderThumb").GetComponent<UI2DSprite>().sprite2D = result;

		result = null;
		yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "SoundSetting_Graduation" , true , (Sprite res)=>{result=res;}) );
		this.gameObject.SearchChild("BgmVolumeGraduation").GetComponent<UI2DSprite>().sprite2D = result;
		this.gameObject.SearchChild("SeVolumeGraduation").GetComponent<UI2DSprite>().sprite2D = result;

		this.gameObject.SearchChild("BgmVolumeLabel").GetComponent<UILabel>().text = CommonText.Get("BGM");
		this.gameObject.SearchChild("SeVolumeLabel").GetComponent<UILabel>().text = CommonText.Get("SE");

		this.bgmVolumeSlider = this.gameObject.SearchChild("BgmVolumeSlider");
		this.seVolumeSlider = this.gameObject.SearchChild("SeVolumeSlider");
		this.bgmVolumeValue = this.gameObject.SearchChild("BgmVolumeValue");    // 値表示UIのLabel
		this.seVolumeValue = this.gameObject.SearchChild("SeVolumeValue");      // 値表示UIのLabel
		// Read before the sliders are set, so the slider values match the cache and Update sees no
		// change and plays no sample on opening.
		this.CurrentBGMVolume = SingletonMonoBehaviour<SoundPlayer>.Instance.GetBgmVolume();     // BGM割合
		this.CurrentSEVolume = SingletonMonoBehaviour<SoundPlayer>.Instance.GetSeVolume();       // SE割合

		this.setBGMSlideBarValue(); //SlideBarの値を更新
		this.setSESlideBarValue();  //SlideBarの値を更新
	}

	private void Update() {
		// The slider fields stay null until initStart finishes its sprite loads, so nothing is
		// compared before then.
		if ( this.bgmVolumeSlider != null && CurrentBGMVolume != this.bgmVolumeSlider.GetComponent<UISlider>().value ) {
			this.setCurrentBGMValue();
		}
		if ( this.seVolumeSlider != null && CurrentSEVolume != this.seVolumeSlider.GetComponent<UISlider>().value ) {
			this.setCurrentSEValue();
		}
	}

	// シーン初期化処理
	public override void InitializeScene()
	{
		base.InitializeScene();
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
	}

	// シーン終了処理
	public override void FinalizeScene()
	{
		base.FinalizeScene();
		// SetBgmVolume and SetSeVolume only change the live volume; this call is what keeps the
		// new values when leaving the scene.
		SingletonMonoBehaviour<SoundPlayer>.Instance.SaveVolume();
	}
		
	/// ナビゲーションバーの戻るボタンが押された時の処理
	public override void OnBackButtonClick()
	{
		// 戻る処理
		if ( isBackButton == false ) {
			isBackButton = true;
			// The flag blocks repeated scene changes from extra taps and is cleared again if
			// ChangeScene refuses, so the button stays usable.
			if (SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu") == false) {
				isBackButton = false;
			}
		}
	}

	/// <summary>
	///  BGMスライドバー値の更新
	/// </summary>
	private void setBGMSlideBarValue () {
		// Slider values are volume ratios; the label shows them as percents, for example 0.734
		// times 100 is 73.4, which rounds to 73.
		this.bgmVolumeSlider.GetComponent<UISlider>().value = this.CurrentBGMVolume;

		// 現在値テキストをUIのLabelオブジェクトに設定（現在値%）
		this.bgmVolumeValue.GetComponent<UILabel>().text = Mathf.RoundToInt(this.CurrentBGMVolume * 100).ToString ();
	}

	/// <summary>
	///  SEスライドバー値の更新
	/// </summary>
	private void setSESlideBarValue () {
		this.seVolumeSlider.GetComponent<UISlider>().value = this.CurrentSEVolume;

		// 現在値テキストをUIのLabelオブジェクトに設定（現在値%）
		this.seVolumeValue.GetComponent<UILabel>().text = Mathf.RoundToInt(this.CurrentSEVolume * 100).ToString ();
	}

	///  BGM音量の更新
	private void setCurrentBGMValue () {
		// Called from Update only when the slider differs from the cache, so each drag step
		// updates the label and volume once.
		this.CurrentBGMVolume = this.bgmVolumeSlider.GetComponent<UISlider>().value;
		this.bgmVolumeValue.GetComponent<UILabel>().text = Mathf.RoundToInt(this.CurrentBGMVolume * 100).ToString ();

		// 音量を変更する処理呼び出す
		this.ChangeBGMVolume(this.CurrentBGMVolume);
	}

	///  SE音量の更新
	private void setCurrentSEValue () {
		this.CurrentSEVolume = this.seVolumeSlider.GetComponent<UISlider>().value;
		this.seVolumeValue.GetComponent<UILabel>().text = Mathf.RoundToInt(this.CurrentSEVolume * 100).ToString ();

		// 音量を変更する処理呼び出す
		this.ChangeSEVolume(this.CurrentSEVolume);
	}
		
	/// <summary>
	/// SEの音量を変更する処理
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeSEVolume(float value) {
		SingletonMonoBehaviour<SoundPlayer>.Instance.SetSeVolume(value);
		// Started on every SE slider change; SamplePlay's flag keeps at most one pending sample,
		// so a continuous drag plays it roughly every half second.
		StartCoroutine( this.SamplePlay() );
	}

	/// <summary>
	///  SE音量のサンプル再生コルーチン
	/// </summary>
	/// <returns>The play.</returns>
	private IEnumerator SamplePlay() {
		// A sample already waiting to play absorbs this request; the flag clears only after the
		// sound has been played.
		if (this.IsSampleSEPlay) {
			yield break;
		}
		this.IsSampleSEPlay = true;
		yield return new WaitForSeconds(0.5f);
		SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay("jump_small_yuki");
		this.IsSampleSEPlay = false;
	}

	/// <summary>
	/// BGMの音量を変更する処理
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeBGMVolume(float value) {
		SingletonMonoBehaviour<SoundPlayer>.Instance.SetBgmVolume(value);
	}
}
