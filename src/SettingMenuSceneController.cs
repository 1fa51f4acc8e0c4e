/*
 * Settings menu controller. Awake writes localized captions onto the sound and player setting
 * buttons, whose handlers log the press and change scene. Back returns to EtcMenu and is guarded
 * so only one change is requested until one fails. There is no InitializeScene override here, so
 * isBackButton starts false by default and is cleared only when ChangeScene fails.
 */
using UnityEngine;
using BrireFen;

/// <summary>
/// 設定メニュシーンのコントローラです
/// </summary>
public class SettingMenuSceneController : SceneController
{
	private bool isBackButton;

	/// <summary>
	/// メンタスタートのシーンの初期化処理です
	/// </summary>
	void Awake ()
	{
		// Buttons that cannot be found, or that have no label, are skipped.
		setLabelText ("1_SoundSettingButton", CommonText.Get ("SoundSetting"));
		setLabelText ("2_PlayerSettingButton", CommonText.Get ("PlayerSetting"));
	}

	#region implemented abstract members of SceneController

	/// <summary>
	/// 戻るボタン押下したときの処理を記述して下さい
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("EtcMenu") == false) {
				isBackButton = false;
			}
		}
	}
	#endregion

	/// <summary>
	/// サウンド設定ボタンが押下された時の処理.
	/// </summary>
	public void OnSoundSettingButtonClick ()
	{
		Log4u.CheckRapTime ("サウンド設定ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("SoundSetting");
	}

	/// <summary>
	/// プレイヤー設定ボタンが押下された時の処理.
	/// </summary>
	public void OnPlayerSettingButtonClick ()
	{
		Log4u.CheckRapTime ("プレイヤー設定ボタンが押下されました.", true);
		// Only the player setting change passes false as the second argument.
		MainSceneController.Instance.ChangeScene ("PlayerSetting", false);
	}

	/// <summary>
	/// ラベル名、テキストを設定する.
	/// </summary>
	/// <param name="name">ラベル名</param>
	/// <param name="text">テキスト</param>
	private void setLabelText (string name, string text)
	{
		// The first UILabel in the named child or its children receives the text.
		GameObject tempObj = gameObject.SearchChild (name);
		if (tempObj != null) {
			UILabel tempLabel = tempObj.GetComponentInChildren<UILabel> ();
			if (tempLabel != null) {
				tempLabel.text = text;
			}
		}
	}
}
