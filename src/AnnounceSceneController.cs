using UnityEngine;
using BrireFen.WebApi;

/// <summary>
/// ScreenType.Announce に対応したクラスです。
/// </summary>
public class AnnounceSceneController : SceneController
{
	private bool isBackButton = false;

	/// <summary>
	/// 初期化
	/// </summary>
	public override void InitializeScene() {

		isBackButton = false;
// 戻るボタンを出す
CommonRootView.Instance.TurnOnNavigationBackButton();
	}

	/// <summary>
	/// 戻るボタンが押された SceneControllerから特化
	/// </summary>
	public override void OnBackButtonClick() {
		// Repeat presses are ignored until ChangeScene to MyRoom returns false.
		if (!isBackButton) {
			isBackButton = true;
			if (!MainSceneController.Instance.ChangeScene(SceneNames.MyRoom)) {
				isBackButton = false;
			}
		}
	}
}
