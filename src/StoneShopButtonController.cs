/*
 * Handles the purchase button inside one stone shop product window. A click shows the connection
 * dialog and adds the parent window's name to the PressedProducts list shared through the
 * AndroidPaymentController on the StoneShop object. After one second, the purchase starts only if
 * that list holds at most one entry; otherwise the view reports a simultaneous press. The payment
 * callback picks a dialog from the controller's result flags, and on success it reloads user info
 * before showing the success dialog.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;
using BrireFen.WebApi;

public class StoneShopButtonController : ArcMonoBehaviour {

	/// <summary>
	/// Web決済Id
	/// </summary>
	private int paymentId;

	/// <summary>
	/// Platform種類
	/// </summary>
	private int platformType;

	/// <summary>
	///Google決済プロダクト
	/// </summary>
	public string PurchaseProductId;
	
	/// <summary>
	/// 決済用のボタン(Temp用)
	/// </summary>
	private int Pay = 0;

	public StoneShopView stoneView;

	#region StonePayAPI_Response

	/// <summary>
	/// ユーザー情報API
	/// </summary>
	private GetUserInfoAPIController userInfo;

	#endregion
	
	#region Payment
	
	private StoneShopButtonController _stoneShopButtonController;

	private AndroidPaymentController PaymentController;
	
	#endregion

	private bool paymentStart = false;

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start(){
		
		// Each button's Start clears the shared list, so presses recorded before this button
		// started are discarded.
		PaymentController = GameObject.Find ("StoneShop").GetComponent<AndroidPaymentController>();
		
		PaymentController.PressedProducts.Clear ();
		
		paymentStart = false;
	}

	/// <summary>
	/// プロダクトボタン押下時処理
	/// </summary>
	public void OnPaymentClick(){

		// Ignores repeat clicks on this button until the payment callback clears paymentStart.
		if (!paymentStart) {
			paymentStart = true;
			stoneView.ConnectionDialog ();
			StartCoroutine (checkingStation ());
		}
	}

	/// <summary>
	/// プロダクトボタン押下判定処理
	/// </summary>
	private IEnumerator checkingStation(){
		// The parent window's name identifies the product. Example: window A is tapped, then
		// window B 0.5 seconds later. When A's wait ends the count is 2, so both A and B show the
		// same-time message instead of paying.
		GameObject thisProduct = gameObject.transform.parent.gameObject;
		PaymentController.PressedProducts.Add (thisProduct.name);
		yield return new WaitForSeconds (1);
		if (pressedButtonExclusiveChecker ()) {
			StartCoroutine (StartPayment ());
			// Cleared right after the payment coroutine starts, so the next press is counted from
			// an empty list.
			PaymentController.PressedProducts.Clear ();
		} else {
			stoneView.ConnectionDialogClose ();
			StartCoroutine (stoneView.PressedAtTheSameTime ());
		}
	}
	

	private bool pressedButtonExclusiveChecker(){
		bool OK = false;
		if (PaymentController.PressedProducts.Count <= 1) {
			OK = true;
		}
		return OK;
	}

	#region Payment
	
	private IEnumerator StartPayment(){
		Log4u.Log ("@@_StartPayment" + PurchaseProductId);
		yield return StartCoroutine (PaymentController.SetPayment (stoneView, PurchaseProductId, () => {
			Log4u.Log ("@@_kokonikita");
			// Checks run in this order: web code 400, overall success, server error, then init
			// error. Anything left is an error dialog unless the controller reports a cancel.
			if (PaymentController.GetWebCode () == 400) {
				Log4u.Log ("@@_400");
				stoneView.ConnectionDialogClose ();
				stoneView.Dialog (StoneShopView.DialogType.NoPayment);
			}
			else if (PaymentController.GetResult ()) {
				Log4u.Log ("@@_GetResult");
				// On success the connection dialog stays open until the user info callback closes
				// it.
				reloadUserInfo ();
			} else if (PaymentController.GetServerError ()) {
				Log4u.Log ("@@_NoSupport");
				stoneView.ConnectionDialogClose ();
				stoneView.ServerError ();
			} else if (PaymentController.GetInitError ()) {
				Log4u.Log ("@@_NoSupport");
				stoneView.ConnectionDialogClose ();
				stoneView.Dialog (StoneShopView.DialogType.NoSupport);
			} else {
				if (!PaymentController.GetCancel ()) {
					Log4u.Log ("@@_Error_Dialog =" + PaymentController.GetError ());
					stoneView.ConnectionDialogClose ();
					stoneView.Dialog (StoneShopView.DialogType.Error);
				} else {
					Log4u.Log ("@@_Cancel_Dialog");
					stoneView.ConnectionDialogClose ();
					stoneView.Dialog (StoneShopView.DialogType.Cancel);
				}
			}
			// Runs after whichever branch was taken, re-enabling clicks. On the success branch
			// this happens before the user info reload finishes.
			paymentStart = false;
		}));
	}

	private void reloadUserInfo(){

		userInfo = new GetUserInfoAPIController ();
		userInfo.RequestMethod = () => {
			// The local user status is rewritten only when the response carries one, but the
			// success dialog is shown either way.
			if (userInfo.USTATUS != null) {
				UserModel userModel = new UserModel ();		
				userModel.SetLocalUserStatus (userInfo.USTATUS);
			}
			stoneView.ConnectionDialogClose();
			Log4u.Log("ユーザー取得完了");
			stoneView.Dialog(StoneShopView.DialogType.Success);
		};
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetUserInfoAPIResponse>(userInfo);
	}

	#endregion

	#region Test
	
	public void testOnClick(){
		GoogleIAB.consumeProduct ("testbillingitemforsocialmik0002");
	}
	
	#endregion
}
