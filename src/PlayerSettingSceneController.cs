/*
 * Player settings screen controller. It turns on the navigation back button and returns to
 * SettingMenu on back, ignoring further presses unless ChangeScene returns false.
 */
using BrireFen;

/// <summary>
/// プレイヤー設定画面のコントローラです.
/// </summary>
public class PlayerSettingSceneController : SceneController
{
	private bool isBackButton;

	#region implemented abstract members of SceneController

	public override void InitializeScene ()
	{
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();
	}

	/// <summary>
	/// 戻るボタン押下したときの処理を記述して下さい
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("SettingMenu") == false) {
				isBackButton = false;
			}
		}
	}
	#endregion
}
