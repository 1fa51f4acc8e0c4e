/*
 * Builds the serial-code entry screen and reports how a code submission turned out. InitLoad sets
 * texts and loads three UIParts sprites in sequence for the code box, the input box and the submit
 * button. It then decides whether to show the button that leads to the invite page. The class has
 * no Start method, so a caller runs InitLoad as a coroutine and passes whether the player was
 * already invited; the dialog methods are called after a submission to show an input error or the
 * rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
public class SpecialView : ArcMonoBehaviour {
	public System.Collections.IEnumerator InitLoad(bool isInvited)
	{
		GameObject serialCodeMessageLabelObj = gameObject.SearchChild("SerialCodeMessageLabel");
		serialCodeMessageLabelObj.GetComponent<UILabel>().text = CommonText.Get("Message_SerialCode");

		GameObject submitButtonLabelObj = gameObject.SearchChild("SubmitButtonLabel");
		submitButtonLabelObj.GetComponent<UILabel>().text = CommonText.Get("OK");

		Sprite tempSprite = null;
		//ボックスの背景
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Player_Detail_Background", (Sprite r) => { tempSprite = r; }));
		// Each load reports only through the callback, so this loop yields frame by frame until a
		// sprite arrives. tempSprite is cleared after each use so the next loop waits for its own
		// sprite.
		while (tempSprite == null) {
			yield return null;
		}
		GameObject SerialCodeBoxObj = gameObject.SearchChild("SerialCodeBox");
		UI2DSprite serialCodeBoxUi2DSprite = SerialCodeBoxObj.GetComponent<UI2DSprite>();
		serialCodeBoxUi2DSprite.sprite2D = tempSprite;
		tempSprite = null;

		//入力ボックスの背景
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Player_Detail_Name_Background", (Sprite r) => { tempSprite = r; }));
		while (tempSprite == null) {
			yield return null;
		}
		GameObject serialCodeInputBoxObj = gameObject.SearchChild("SerialCodeInputBox");
		UI2DSprite serialCodeInputBoxUi2DSprite = serialCodeInputBoxObj.GetComponent<UI2DSprite>();
		serialCodeInputBoxUi2DSprite.sprite2D = tempSprite;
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

		GameObject toInviteButtonObj = gameObject.SearchChild("ToInviteButton");
		//招待されるのは一回かつほんのでき時間だけなので、招待されてからやってきた人は、招待リンクを踏めないので、ボタン非表示
		if (!isInvited) {
			StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Clothes_Menu_Button", (Sprite r) => { tempSprite = r; }));
			while (tempSprite == null) {
				yield return null;
			}
			UI2DSprite toInviteButtonUi2DSprite = toInviteButtonObj.GetComponent<UI2DSprite>();
			Debug.Assert(null != toInviteButtonUi2DSprite);
			toInviteButtonUi2DSprite.sprite2D = tempSprite;
			tempSprite = null;

			GameObject toInviteButtonLabelObj = toInviteButtonObj.SearchChild("ToInviteButtonLabel");
			toInviteButtonLabelObj.GetComponent<UILabel>().text = CommonText.Get("Special_ToInvitePage");
			toInviteButtonObj.SetActive(true);
		} else {
			toInviteButtonObj.SetActive(false);
		}

	}

	public void ShowEmptyCodeErrorDialog()
	{
		// The message key here is for serial codes, unlike the invite screen's empty-code dialog.
		string message = CommonText.Get("Message_CheckSerialCodeError");

		CommonDialogs.CreateOneButtonDialogMedium(string.Empty, message, CommonText.Get("OK"));
	}

	public void ShowPresentDialog(List<BrireFen.WebApi.L_REWARD> lRewardList ,bool isSuccess, string message)
	{
		// Success shows the granted rewards, with OK moving to the PresentList scene; failure
		// shows only the given message with an OK button.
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
