/*
 * Handles the user-name entry page. CheckUserName reads the input, stores it in UserName and
 * enables the submit button only for 1 to 9 characters. OnSubmitButton sends the stored name to
 * the set-user-name API, and resultEditUserName turns the error code into a dialog whose OK button
 * runs ReEdit or SuccessEdit. On success the returned status is saved locally, and the page resets
 * its fields and navigates to the next tutorial step before destroying itself.
 */
using System;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;

public class UserNameEditController : ArcMonoBehaviour
{
	/// <summary>
	/// Compared with string.Length, which counts UTF-16 code units rather than visible characters.
	/// </summary>
	private const int LENGTH_PLAYER_NAME_MAX = 9;
	private const string UserNameEdit_Attention = "9文字まで入力可能です。";
	private const string UserNameEdit_Error = "登録エラー";
	private const string UserNameEdit_LengthOveer = "登録可能な文字数を超えています。";
	private const string UserNameEdit_NGWord = "その名前は使用できません。";
	private const string UserNameEdit_SuccessMessage = "ユーザー名を登録しました。";
	private const string UserNameEdit_UserName = "ユーザー名";
	public UserNameEditView playerNameEditView;

	private string UserName;
	private SetUserNameAPIController setUserNameAPIController;

	// Use this for initialization
	private void Start ()
	{
	}

	/// <summary>
	/// プレイヤー名変更確認
	/// </summary>
	public void CheckUserName()
	{
		UserName = GameObjectExtensions.SearchChild(gameObject, "NameInputLabel").GetComponent<UIInput>().value;
		TutorialLog ("@@@@__ UserName : " + UserName);
		TutorialLog ("@@@@__ UserName Length : " + UserName.Length);
		
		// An empty name only disables the button; a name longer than the limit, for example 10
		// characters, also shows the length caution, while exactly 9 passes.
		if (UserName.Length == 0 || UserName.Length > LENGTH_PLAYER_NAME_MAX) {
			if (UserName.Length > LENGTH_PLAYER_NAME_MAX) {
				GameObjectExtensions.SearchChild(this.gameObject, "Caution").GetComponent<UILabel> ().text = UserNameEdit_LengthOveer;
			}
			//押せないようにする
			GameObjectExtensions.SearchChild(this.gameObject, "SubmitButton").GetComponent<BoxCollider>().enabled = false;
			GameObjectExtensions.SearchChild(this.gameObject, "SubmitButton").GetComponent<UI2DSprite>().color = GameObjectExtensions.SearchChild(this.gameObject, "SubmitButton").GetComponent<ButtonScaleComponent>().disabledColor;
		} else {
			//押せるようにする
			GameObjectExtensions.SearchChild(this.gameObject, "Caution").GetComponent<UILabel> ().text = string.Empty;
			GameObjectExtensions.SearchChild(this.gameObject, "SubmitButton").GetComponent<BoxCollider>().enabled = true;
			GameObjectExtensions.SearchChild(this.gameObject, "SubmitButton").GetComponent<UI2DSprite>().color = GameObjectExtensions.SearchChild(this.gameObject, "SubmitButton").GetComponent<ButtonScaleComponent>().defaultColor;
		}
	}

	/// <summary>
	/// プレイヤー名を送信
	/// </summary>
	public void OnSubmitButton ()
	{
		// UserName holds the text from the last CheckUserName call; it is null until that has run,
		// and the input is not read again here.
		if (UserName != null && UserName.Length > 0) {
			EditProfileAPI ();
		} else {
			TutorialLog ("no target");
		}
		TutorialLog ("@@@@__ UserName : " + UserName);
	}

	private void EditProfileAPI ()
	{
		// Kept in a field because resultEditUserName reads ERRCODE and USTATUS from this instance.
		setUserNameAPIController = new SetUserNameAPIController (UserName);
		setUserNameAPIController.RequestMethod = resultEditUserName;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi (setUserNameAPIController);
	}

	private void resultEditUserName ()
	{
		string message = string.Empty;
		string titleEdit = "ユーザー名登録エラー";
		// 処理が完了した
		// 正常に完了したら
		Action OnResult = ReEdit;

		switch (setUserNameAPIController.ERRCODE) {
		case (int)SetUserNameAPIController.STATUS_CODE.SUCCESS: {
				// 操作成功
				UserName = setUserNameAPIController.USTATUS != null ? setUserNameAPIController.USTATUS.USERNAME : UserName;
				titleEdit = UserNameEdit_UserName;
				message = UserNameEdit_SuccessMessage + "\nユーザー名 : " + UserName;
				OnResult = SuccessEdit;
				if (setUserNameAPIController.USTATUS != null) {
					UserModel userModel = new UserModel ();
					userModel.SetLocalUserStatus (setUserNameAPIController.USTATUS);
				}
				break;
			}
		case (int)SetUserNameAPIController.STATUS_CODE.NGWORDERROR: {
				// NGワード
				message = UserNameEdit_NGWord;
				// The input is emptied so that the rejected name has to be typed again.
				GameObjectExtensions.SearchChild(this.gameObject, "NameInputLabel").GetComponent<UIInput> ().value = string.Empty;
				break;
			}
		case (int)SetUserNameAPIController.STATUS_CODE.LENGTHOVERERROR: {
				// 文字数が可能な範囲を超えている
				message = UserNameEdit_LengthOveer;
				break;
			}
		default:
			// An unlisted code, for example 5, is shown as the error text followed by a line with
			// "ErrorCode : 5".
			message = UserNameEdit_Error + "\n ErrorCode : " + setUserNameAPIController.ERRCODE;
			break;
		}

		CommonDialogs.CreateOneButtonDialogMedium ( titleEdit, message, CommonText.Get("OK"), () => {
			OnResult();
		});
	}

	private void ReEdit ()
	{
	}

	private void SuccessEdit ()
	{
		// Resets the name and disables the button before navigating, so the page cannot submit
		// again during the transition.
		finalizeData ();
		SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst ("TutorialSecondEnd", () => {
			// 成功時の処理
			if (SingletonMonoBehaviour<TutorialSecondSceneController>.Instance != null) {
				SingletonMonoBehaviour<TutorialSecondSceneController>.Instance.NextPage ("TutorialAssetLoad");
				Destroy (this.gameObject);
			} else {
				Destroy (this.gameObject);
			}
			// Runs after the page switch (when the tutorial scene is there) and this object's
			// destruction have been queued.
			SingletonMonoBehaviour<NavigationController>.Instance.SetAllUserTutorialApi ();
		});
	}
	private void finalizeData (){
		// Also used as the source of what OnSubmitButton sends, so clearing it blocks a later
		// submit until CheckUserName runs.
		UserName = string.Empty;
		GameObjectExtensions.SearchChild (this.gameObject, "Caution").GetComponent<UILabel> ().text = string.Empty;
		GameObjectExtensions.SearchChild (this.gameObject, "SubmitButton").GetComponent<BoxCollider> ().enabled = false;
		GameObjectExtensions.SearchChild (this.gameObject, "SubmitButton").GetComponent<UI2DSprite> ().color = GameObjectExtensions.SearchChild (this.gameObject, "SubmitButton").GetComponent<ButtonScaleComponent> ().disabledColor;
	}

	/// <summary>
	/// Empty body, so every TutorialLog call in this class has no effect.
	/// </summary>
	public void TutorialLog(string message){
	}
}
