/*
 * Lets the player rename themselves. InitializeScene loads localized texts and puts the locally
 * stored name into the input. CheckUserName validates the input and toggles the submit button, and
 * OnSubmitButton sends the name through SetUserNameAPIController. resultEditUserName, the request
 * callback, turns the error code into a one-button dialog whose OK either stays here or returns to
 * ProfileDetail. Back and success navigation share isBackButton, so only one scene change starts.
 */
using UnityEngine;
using System;

using BrireFen.Dialog;
using BrireFen.WebApi;

public class UserNameChangeController : SceneController
{
	/// <summary>
	/// Compared against string.Length, so for example 9 characters pass and 10 fail.
	/// </summary>
	private const int LENGTH_PLAYER_NAME_MAX = 9;

	/// <summary>
	/// These Japanese defaults are overwritten by CommonText lookups in InitializeScene.
	/// </summary>
	string UserNameChange_Attention = "9文字まで入力可能です。";
	string UserNameChange_Error = "登録エラー";
	string UserNameChange_LengthOver = "登録可能な文字数を超えています。";
	string UserNameChange_NGWord = "その名前は使用できません。";
	string UserNameChange_SuccessMessage = "ユーザー名を登録しました。";
	string UserNameChange_UserName = "ユーザー名";

	public UserNameChangeView playerNameChangeView;
	private string UserName;
	private SetUserNameAPIController setUserNameAPIController;
	bool isBackButton = false;

	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// シーンの初期化.
	/// </summary>
	public override void InitializeScene ()
	{
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton ();
		UserNameChange_Attention = CommonText.Get ("UserNameChange_Attention");
		UserNameChange_Error = CommonText.Get ("UserNameChange_Error");
		UserNameChange_LengthOver = CommonText.Get ("UserNameChange_LengthOver");
		UserNameChange_NGWord = CommonText.Get ("UserNameChange_NGWord");
		UserNameChange_SuccessMessage = CommonText.Get ("UserNameChange_SuccessMessage");
		UserNameChange_UserName = CommonText.Get ("UserNameChange_UserName");
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton ();
		
		UserModel userModel = new UserModel ();
		UserName = userModel.GetLocalUserStatus ().USERNAME;
		
		this.gameObject.SearchChild ("NameInputLabel").GetComponent<UIInput> ().value = UserName;
	}

	public void CheckUserName ()
	{
		UserName = this.gameObject.SearchChild ("NameInputLabel").GetComponent<UIInput> ().value;
		TutorialLog ("@@@@__ UserName : " + UserName);
		
		TutorialLog ("@@@@__ UserName Length : " + UserName.Length);
		// Both an empty name and a too-long name disable submit by turning off its collider and
		// greying the sprite. Only the too-long case writes a caution, so an empty name leaves any
		// earlier caution text in place.
		if (UserName.Length == 0 || UserName.Length > LENGTH_PLAYER_NAME_MAX) {
			if (UserName.Length > LENGTH_PLAYER_NAME_MAX) {
				this.gameObject.SearchChild ("Caution").GetComponent<UILabel> ().text = UserNameChange_LengthOver;
			}
			this.gameObject.SearchChild ("SubmitButton").GetComponent<UnityEngine.BoxCollider> ().enabled = false;
			this.gameObject.SearchChild ("SubmitButton").GetComponent<UI2DSprite> ().color = this.gameObject.SearchChild ("SubmitButton").GetComponent<ButtonScaleComponent> ().disabledColor;
		} else {
			this.gameObject.SearchChild ("Caution").GetComponent<UILabel> ().text = "";
			this.gameObject.SearchChild ("SubmitButton").GetComponent<UnityEngine.BoxCollider> ().enabled = true;
			this.gameObject.SearchChild ("SubmitButton").GetComponent<UI2DSprite> ().color = this.gameObject.SearchChild ("SubmitButton").GetComponent<ButtonScaleComponent> ().defaultColor;
		}
	}

	public void OnSubmitButton ()
	{
		// UserName holds the value last read by CheckUserName or InitializeScene, not necessarily
		// the live input.
		if (UserName != null && UserName.Length > 0) {
			EditProfileAPI ();
		} else {
			TutorialLog ("no target");
		}
		TutorialLog ("@@@@__ UserName : " + UserName);
	}

	private void EditProfileAPI ()
	{
		// The controller is kept in a field so the callback can read its ERRCODE and USTATUS.
		setUserNameAPIController = new SetUserNameAPIController(UserName);
		setUserNameAPIController.RequestMethod = this.resultEditUserName;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(setUserNameAPIController);
	}
	private void resultEditUserName(){
		string message = string.Empty;
		string title = UserNameChange_UserName + UserNameChange_Error;
		
		// Defaults to ReEdit, which does nothing, so any failure only closes the dialog and leaves
		// the user on this screen.
		Action OnResult = ReEdit;
		
		switch (setUserNameAPIController.ERRCODE) {
		case 0:
			// Code 0 shows the name the server returns, when it returns one, rather than what was typed.
			UserName = setUserNameAPIController.USTATUS != null ? setUserNameAPIController.USTATUS.USERNAME : UserName;
			title = UserNameChange_UserName;
			message = UserNameChange_SuccessMessage + "\n" + UserNameChange_UserName + " : " + UserName;
			OnResult = SuccessEdit;
			// The local user status is replaced only when the server sent one back.
			if (setUserNameAPIController.USTATUS != null) {
				UserModel userModel = new UserModel ();
				userModel.SetLocalUserStatus (setUserNameAPIController.USTATUS);
			}
			break;			
		case 2:
			// Code 2 also clears the input so the rejected name is removed; code 3 leaves the text
			// as typed.
			message = UserNameChange_NGWord;			
			this.gameObject.SearchChild ("NameInputLabel").GetComponent<UIInput> ().value = string.Empty;
			break;
		case 3:
			message = UserNameChange_LengthOver;
			break;
		default:
			// Unknown codes show the raw number, for example a line break followed by " ErrorCode
			// : 5".
			message = UserNameChange_Error + "\n ErrorCode : " + setUserNameAPIController.ERRCODE;
			break;
		}
		
		BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(
			title,
			message,
			CommonText.Get("OK"),
			() => {
				OnResult();
			}
		);
	}
	private void ReEdit(){}
	private void SuccessEdit(){
		// Same guarded navigation as OnBackButtonClick and the same flag, so a back tap and a
		// dialog OK cannot both start a scene change.
		if(isBackButton){
			return;
		}
		isBackButton = true;
		if(!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("ProfileDetail")){
			isBackButton = false;
		}
	}
	
	/// <summary>
	/// 戻るボタンクリック.
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if(isBackButton){
			return;
		}
		isBackButton = true;
		// On refusal the guard is cleared so another back tap or a successful rename can navigate.
		if(!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("ProfileDetail")){
			isBackButton = false;
		}
	}

	/// <summary>
	/// シーンの終了処理.
	/// </summary>
	public override void FinalizeScene ()
	{
	}

	public void TutorialLog (string message)
	{
	}
}
