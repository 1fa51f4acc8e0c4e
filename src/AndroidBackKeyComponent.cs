/// <summary>
/// Andoroid専用バックキー
/// </summary>

using UnityEngine;
using System;


/// <summary>
/// Static members are shared across every instance; when BackKeyAction is null, Escape falls back
/// to scene-based handling below, and while isBackButton is false Escape is ignored.
/// </summary>
public class AndroidBackKeyComponent : ArcMonoBehaviour
{
	public static Action BackKeyAction;
	
	// Use this for initialization
	void Awake ()
	{
		// Disabling the component stops Unity calling Update, so on non-Android platforms Escape
		// is never handled here.
		if (Application.platform != RuntimePlatform.Android) this.enabled = false;
	}
	public static bool isBackButton = true;

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && isBackButton) {
			// An assigned BackKeyAction replaces all default handling.
			if(BackKeyAction != null){
				BackKeyAction();
			} else {
				if(Application.loadedLevelName == "Title"){
					showDialogAtTitle();
				} else {
					if(SingletonMonoBehaviour<MainSceneController>.Instance != null){
						if(SingletonMonoBehaviour<MainSceneController>.Instance.CurrentSceneName == "QuestAreaSelect"){
							SingletonMonoBehaviour<MainSceneController>.Instance.DefaultBGM();
						}
						// MyRoom returns early so the common back button below is not fired as
						// well.
						if(SingletonMonoBehaviour<MainSceneController>.Instance.CurrentSceneName == "MyRoom"){
							showDialogAtMyRoom();
							return;
						}
					}
					if(SingletonMonoBehaviour<CommonRootController>.Instance != null){
						var backButton = SingletonMonoBehaviour<CommonRootController>.Instance.BackButton;
						if(backButton != null){
							if(backButton.gameObject != null){
								if(backButton.gameObject.activeSelf){
									// Otherwise Escape acts like a tap on the common back button
									// by running its onClick delegates; if the button is hidden,
									// nothing happens.
									EventDelegate.Execute(backButton.onClick);
								}
							}
						}
					}
				}
			}
		}
	}

	private void showDialogAtTitle()
	{
		var confirmDialogTitle = CommonText.Get("Message_CommonConfirm");
		var quitMessage = CommonText.Get("Message_Quit_Application");
		// Built-in Japanese text is used when a lookup returns null. "No" has no callback, so it
		// just closes the dialog; "Yes" quits.
		BrireFen.Dialog.CommonDialogs.CreateDoubleButtonDialogMedium (
			(confirmDialogTitle == null ? "確認" : confirmDialogTitle),
			(quitMessage == null ? "アプリケーションを終了しますか？" : quitMessage),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				Application.Quit();
			}
		);
	}
	
	private void showDialogAtMyRoom(){
		BrireFen.Dialog.CommonDialogs.CreateDoubleButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_Back_Title"),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				Application.LoadLevel ("Title");
			}
		);
	}
}
