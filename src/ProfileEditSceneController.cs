/*
 * Lets the player edit a profile comment. InitializeScene finds CommentEditInput and gives it,
 * with the locally stored status, to ProfileEditView. Submit checks the comment's line breaks and
 * length before sending it through EditProfileAPIController. A failed check shows a dialog using
 * the title and dialogText that the check fills in. The server's STATUS chooses one of three
 * result dialogs, FinalizeScene clears the input, and back returns to ProfileDetail.
 */
using UnityEngine;
using BrireFen.Dialog;
using BrireFen;
using BrireFen.WebApi;

/// <summary>
/// プロフィール編集シーンのクラス.
/// </summary>
public class ProfileEditSceneController : SceneController
{

	/// <summary>
	/// コメント編集オブジェクト.
	/// </summary>
	private GameObject commonDialogGameObj;
	/// <summary>
	/// コメント編集用のUIInputComponent.
	/// </summary>
	private UIInput gUIInputComment;
	/// <summary>
	/// タイトル文字格納用.
	/// </summary>
	private string title = string.Empty;
	/// <summary>
	/// ダイアログ文字格納用.
	/// </summary>
	private string dialogText = string.Empty;

	public ProfileEditView profileEditView;
	private bool isBackButton;

	EditProfileAPIController editProfile;

	public override void InitializeScene ()
	{
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();


		profileEditView.Comment = gameObject.SearchChild ("CommentEditInput");
		
		gUIInputComment = gameObject.SearchChild ("CommentEditInput").GetComponent<UIInput> ();
		profileEditView.userInfo = LocalDataController.GetData<BrireFen.WebApi.U_STATUS> ();
		profileEditView.Init ();

	}

	public override void FinalizeScene ()
	{
		gUIInputComment.value = string.Empty;
		commonDialogGameObj = null;
	}

	public override void OnBackButtonClick ()
	{
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("ProfileDetail") == false) {
				isBackButton = false;
			}
		}
	}

	/// <summary>
	/// 送信ボタンを押したときの処理.
	/// </summary>
	public void OnSubmitButton ()
	{
		// UnityEngine.Object's bool conversion treats a missing or destroyed UIInput as false.
		if (gUIInputComment) {

			if (checkInpuptString ()) {
				EditProfileAPI ();
			} else {
				CommonDialogs.CreateOneButtonDialogMedium (title, dialogText, CommonText.Get ("OK"), delegate() {
					
					return;
				});
			}
		} else {
			Log4u.Log ("no target");
		}
	}

	#region スクリプト変更

	/// <summary>
	/// 改行の数のチェック.
	/// </summary>
	private bool checkInpuptString ()
	{

		// Counts CRLF breaks. lineNumber stays -1 when there are none and otherwise ends as the
		// number of breaks. Only "\r\n" is counted, so a lone "\n" is not a break here.
		int lineNumber = gUIInputComment.value.IndexOf ("\r\n");
		int inputTextNumber = 0;
		int nextLineIndex = 0; 

		if (lineNumber != -1) {
			nextLineIndex = (lineNumber + 2);
			inputTextNumber = gUIInputComment.value.Length - nextLineIndex;
			var targetText = gUIInputComment.value.Substring (nextLineIndex, inputTextNumber);

			bool con = false;

			var tmpNumber = 0;
			// After the first break, lineNumber is reset to 1, and each further break in the
			// remaining text adds one.
			lineNumber = 1;

			while (!con) {

				tmpNumber = targetText.IndexOf ("\r\n");
				if (tmpNumber != -1) {
					nextLineIndex = (tmpNumber + 2);
					// inputTextNumber tracks the remaining length. For "ab\r\ncd\r\nef", the first
					// remainder is "cd\r\nef" (6), then 6-2-2=2 leaves "ef", so lineNumber ends at
					// 2.
					inputTextNumber = (inputTextNumber - tmpNumber - 2);

					targetText = targetText.Substring (nextLineIndex, inputTextNumber);
					lineNumber = lineNumber + 1;
				} else {
					con = true;
				}
			}
		}

		// The length limit counts the break characters: 48 with no break, 49 with one, 50 with
		// two. Three or more breaks always fail.
		if (lineNumber == -1) {
			if (gUIInputComment.value.Length <= 48) {
				return true;
			}
		} else if (lineNumber == 1) {
			if (gUIInputComment.value.Length <= 49) {
				return true;
			}
		} else if (lineNumber == 2) {
			if (gUIInputComment.value.Length <= 50) {
				return true;
			}
		}
		// These are kept for the dialog OnSubmitButton shows after a false return.
		title = CommonText.Get ("UserNameEdit_Error");
		dialogText = CommonText.Get ("ProfileEdit_LengthOver");
		return false;

	}

	#endregion

	/// <summary>
	/// プロフィール編集API
	/// </summary>
	private void EditProfileAPI ()
	{
		editProfile = new EditProfileAPIController (gUIInputComment.value);
		// resultEditProfile reads the editProfile field, which each submit replaces.
		editProfile.RequestMethod = resultEditProfile;

		SingletonMonoBehaviour<WebApiController>.Instance.StartApi <EditProfileAPIResponse> (editProfile);
	}

	/// <summary>
	/// EditProfileAPIからのコールバック.
	/// </summary>
	private void resultEditProfile ()
	{
		// Any STATUS other than 0, 1 or 2 shows no dialog.
		if (editProfile.STATUS == 0) {
			CommonDialogs.CreateOneButtonDialogMedium (string.Empty, CommonText.Get ("Message_ProfileUpdate_Success"), CommonText.Get ("Close"));
		} else if (editProfile.STATUS == 1) {
			CommonDialogs.CreateOneButtonDialogMedium (string.Empty, CommonText.Get ("Message_ProfileUpdate_Error"), CommonText.Get ("Close"));
		} else if (editProfile.STATUS == 2) {
			CommonDialogs.CreateOneButtonDialogMedium (string.Empty, CommonText.Get ("Message_ProfileUpdate_WordError"), CommonText.Get ("Close"));
		}
	}
}
