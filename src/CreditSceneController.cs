/*
 * Credit screen controller. It only turns on the navigation back button and returns to EtcMenu on
 * back, ignoring further presses unless ChangeScene returns false.
 */
using BrireFen;

/// <summary>
/// クレジットシーンのコントローラです.
/// </summary>
public class CreditSceneController : SceneController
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
			if (MainSceneController.Instance.ChangeScene ("EtcMenu") == false) {
				isBackButton = false;
			}
		}
	}
	#endregion
}
