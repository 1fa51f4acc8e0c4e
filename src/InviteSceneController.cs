/*
 * Handles the invite code screen. InitializeScene starts the view's loading and hides the option
 * button. Submit reads the code label, checks it locally and only then sends it through
 * AcceptInvitationAPIController. The API result comes back through RequestMethod, and
 * resultAcceptInvitation passes the reward, success flag and message to the view's dialog. Back
 * goes to Special.
 */
using UnityEngine;
using BrireFen;
using BrireFen.WebApi;

/// <summary>
/// 招待シーンのコントローラです.
/// </summary>
[RequireComponent (typeof(InviteView))]
public class InviteSceneController : SceneController
{
	public InviteView inviteViewInstance;
	private bool isBackButton;
	/// <summary>
	/// 招待コードは7桁で固定する.
	/// </summary>
	private const int Setting_MaxDigit = 7;
	private const string Path_InviteCodeInput = "InviteCodeInput";

	#region implemented abstract members of SceneController

	/// <summary>
	/// シーンの初期化処理を記述して下さい.
	/// </summary>
	public override void InitializeScene ()
	{
		StartCoroutine (inviteViewInstance.InitLoad ());
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();
		CommonRootView.Instance.TurnOffOpitonButton ();
	}

	/// <summary>
	/// 戻るボタン処理を記述して下さい.
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("Special") == false) {
				isBackButton = false;
			}
		}
	}

	/// <summary>
	/// 送信ボタン処理
	/// </summary>
	public void OnSubmitButton ()
	{

		// The text comes from the UILabel under InviteCodeInput. A failed check has already shown
		// its own dialog, so nothing more happens.
		string tmpText = gameObject.SearchChild (Path_InviteCodeInput).GetComponent<UILabel> ().text;
		bool tmpResult = checkInviteCode (tmpText);
		if (tmpResult) {
			acceptInvitationAPI (tmpText);
		} else {
			return;
		}
	}
	#endregion

	/// <summary>
	/// 招待コードチェック.
	/// </summary>
	/// <returns>The invite code.</returns>
	/// <param name="code">Code.</param>
	private bool checkInviteCode (string code)
	{ 
		// A code made only of ASCII or full-width spaces counts as empty. Length is then checked
		// on the raw text, so " 123456" with a leading space is 7 characters and passes.
		if (string.IsNullOrEmpty (code.Replace (" ", string.Empty).Replace ("　", string.Empty))) {
			inviteViewInstance.ShowEmptyCodeErrorDialog ();
			return false;
		}

		if (code.Length != Setting_MaxDigit) {
			inviteViewInstance.ShowDigitErrorDialog ();
			return false;
		}

		return true;
	}

	/// <summary>
	/// 招待を受け入れるapi
	/// </summary>
	/// <param name="inviteCode">Invite code.</param>
	private void acceptInvitationAPI (string inviteCode)
	{
		AcceptInvitationAPIController acceptInvitation = new AcceptInvitationAPIController (inviteCode);

		// The lambda captures acceptInvitation, so the callback reads the results from that same
		// controller.
		acceptInvitation.RequestMethod = () => {
			//本リクエスト送信後のコールバック
			resultAcceptInvitation (acceptInvitation);
		};

		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<AcceptInvitationAPIResponse> (acceptInvitation);
	}

	/// <summary>
	/// 招待を受け入れるapi後の処理
	/// </summary>
	/// <param name="apiController">API controller.</param>
	private void resultAcceptInvitation (AcceptInvitationAPIController apiController)
	{
		bool isSuccess;
		// A null controller is only logged, and no dialog is shown.
		if (apiController != null) {
			isSuccess = apiController.ISSUCCESS;
		} else {
			Debug.LogError ("レスポンスがnullです.");
			return;
		}

		inviteViewInstance.ShowPresentDialog (apiController.LREWARD, isSuccess, apiController.MESSAGE);
	}
}
