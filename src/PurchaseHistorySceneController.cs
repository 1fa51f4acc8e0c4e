/*
 * Shows the purchase history screen. InitializeScene fills four labels with localized text, two of
 * them formatted with the purchased and free stone counts from the locally stored user status.
 * Meanwhile a coroutine loads a background sprite from an asset bundle into the message window.
 * Back returns to EtcMenu, ignoring repeat presses unless ChangeScene returns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

/// <summary>
/// 購入履歴シーンのコントローラです。 
/// </summary>
public class PurchaseHistorySceneController : SceneController
{
	private bool isBackButton;
	UserModel uModel = new UserModel ();

	#region implemented abstract members of SceneController

	public override void InitializeScene ()
	{
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();

		// The sprite loads asynchronously; the labels below are set in the same frame without
		// waiting for it.
		StartCoroutine (showMessageDialog ());

		BrireFen.WebApi.U_STATUS tmpUserStatus = uModel.GetLocalUserStatus ();

		GameObject tmpObj = gameObject.SearchChild ("MessageTitle"); 
		GameObject tmpPurchasedStoneQuantity = gameObject.SearchChild ("LabelPurchasedStoneQuantity"); 
		GameObject tmpFreeStoneQuantity = gameObject.SearchChild ("LabelFreeStoneQuantity"); 
		GameObject tmpObj2 = gameObject.SearchChild ("MessageDescription"); 
		UILabel tmpLabel = tmpObj.GetComponent<UILabel> ();
		UILabel tmpLabel2 = tmpPurchasedStoneQuantity.GetComponent<UILabel> ();
		UILabel tmpLabel3 = tmpFreeStoneQuantity.GetComponent<UILabel> ();
		UILabel tmpLabel4 = tmpObj2.GetComponent<UILabel> ();
		tmpLabel.text = CommonText.Get ("PurchaseHistory_MessageTitle");
		// The count is passed as a one-element string array for CommonText.Get to insert into the
		// text.
		tmpLabel2.text = CommonText.Get ("PurchaseHistory_LabelPurchasedStoneQuantity", new string[]{ tmpUserStatus.PURCHASESTONE.ToString () });
		tmpLabel3.text = CommonText.Get ("PurchaseHistory_LabelFreeStoneQuantity", new string[]{ tmpUserStatus.FREESTONE.ToString () });
		tmpLabel4.text = CommonText.Get ("PurchaseHistory_MessageDescription");

	}

	private IEnumerator showMessageDialog ()
	{
		GameObject MesageWindowObj = gameObject.SearchChild ("MesageWindow"); 
		Sprite tmpsprite = null;
		// tmpsprite stays null unless the callback supplies a sprite, and whatever it holds is
		// assigned after the load.
		yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_StripePanel_LL_Background", delegate(Sprite r) {
			tmpsprite = r;
		}));
		MesageWindowObj.GetComponent<UI2DSprite> ().sprite2D = tmpsprite;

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
