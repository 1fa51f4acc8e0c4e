/*
 * Builds the invite-code entry screen and reports how a code submission turned out. InitLoad sets
 * the message and button texts, then loads three UIParts sprites one after another and assigns
 * each to its child object. The class has no Start method, so a caller has to run InitLoad as a
 * coroutine. The dialog methods are called separately once a submission has been checked, to show
 * either an input error or the rewards granted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
public class InviteView : ArcMonoBehaviour {
	public System.Collections.IEnumerator InitLoad()
	{
		GameObject inviteCodeMessageLabelObj = gameObject.SearchChild("InviteCodeMessageLabel");
		inviteCodeMessageLabelObj.GetComponent<UILabel>().text = CommonText.Get("Message_InviteCode");

		GameObject submitButtonLabelObj = gameObject.SearchChild("SubmitButtonLabel");
		submitButtonLabelObj.GetComponent<UILabel>().text = CommonText.Get("OK");

		Sprite tempSprite = null;
		//ボックスの背景
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Player_Detail_Background", (Sprite r) => { tempSprite = r; }));
		// The load runs as its own coroutine and hands back its sprite only through the callback,
		// so this loop yields one frame at a time until the callback has stored a non-null sprite.
		while (tempSprite == null) {
			yield return null;
		}
		GameObject inviteCodeBoxObj = gameObject.SearchChild("InviteCodeBox");
		UI2DSprite inviteCodeBoxUi2DSprite = inviteCodeBoxObj.GetComponent<UI2DSprite>();
		inviteCodeBoxUi2DSprite.sprite2D = tempSprite;
		// Cleared after use so the next wait loop blocks until the next sprite arrives, instead of
		// passing at once on this one.
		tempSprite = null;

		//入力ボックスの背景
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Player_Detail_Name_Background", (Sprite r) => { tempSprite = r; }));
		while (tempSprite == null) {
			yield return null;
		}
		GameObject inviteCodeInputBoxObj = gameObject.SearchChild("InviteCodeInputBox");
		UI2DSprite inviteCodeInputBoxUi2DSprite = inviteCodeInputBoxObj.GetComponent<UI2DSprite>();
		inviteCodeInputBoxUi2DSprite.sprite2D = tempSprite;
		tempSprite = null;

		//ボタン
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_Yes", (Sprite r) => { tempSprite = r; }));
		while (tempSprite == null) {
			yield return null;
		}
		GameObject submitButtonObj = gameObject.SearchChild("SubmitButton");
		UI2DSprite uigiftButton = submitButtonObj.GetComponent<UI2DSprite>();
		Debug.Assert(null != uigiftButton);
		uigiftButton.sprite2D = tempSprite;
		tempSprite = null;
	}
	public void ShowDigitErrorDialog()
	{
		string message = CommonText.Get("Message_AcceptInviteErrorInviteCode");

		CommonDialogs.CreateOneButtonDialogMedium(string.Empty, message, CommonText.Get("OK"));
	}

	/// <summary>
	/// Uses the same message key as ShowDigitErrorDialog, so both cases show the player the same
	/// text.
	/// </summary>
	public void ShowEmptyCodeErrorDialog()
	{
		string message = CommonText.Get("Message_AcceptInviteErrorInviteCode");

		CommonDialogs.CreateOneButtonDialogMedium(string.Empty, message, CommonText.Get("OK"));
	}

	public void ShowPresentDialog(List<BrireFen.WebApi.L_REWARD> lRewardList ,bool isSuccess, string message)
	{
		// On success the player sees the reward list, and OK moves to the PresentList scene; on
		// failure only the given message is shown with a single OK button.
		if(isSuccess){
			RewardDialogController controller = CommonDialogs.CreateRewardDialogLarge(lRewardList);

			controller.SetTitleLabel(CommonText.Get("Dialog_Title_ReceivePresent"));
			controller.SetOkButtonEvent(()=>{
				MainSceneController.Instance.ChangeScene("PresentList");
			});
		}else{
			
			CommonDialogs.CreateOneButtonDialogMedium(string.Empty, message, CommonText.Get("OK"));

		}
	}



}
