/*
 * Controls the stone purchase screen. Initialization adds a payment controller, shows the age
 * verification dialog, requests payment master data for platform type 2, and loads the link button
 * sprites. The master data callback passes the license key to the payment controller and starts
 * ItemListLoad. ItemListLoad queries the store for the master product IDs, builds one item window
 * per product found in both lists, lays them out and runs a restore when one is needed.
 * FinalizeScene removes the item windows, and resuming while a payment waits schedules payCancel.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

/// <summary>
/// ミクの秘石を購入する画面のコントローラークラス
/// </summary>
public class StoneShopController : SceneController {

	/// <summary>
	/// *2、課金システムのIDでプラットフォーム違い(2：Android、3：iOS、4：docomo、0：NonCharging)
	/// </summary>
	private int platformType;

	/// <summary>
	/// 「ミクの秘石」購入API情報を取得するApiControllerインスタンス
	/// </summary>
	private GetMasterPaymentAPIController getMasterPaymentAPIController;

	/// <summary>
	/// ミクの秘石を購入するView
	/// </summary>
	public StoneShopView stoneView;

	/// <summary>
	/// 初期化処理が入ったかどうか
	/// </summary>
	private bool Init;

	/// <summary>
	/// 初期化が終了したかどうか
	/// </summary>
	public bool isInitEnd;

	/// <summary>
	/// 戻るボタンが押されたか否かのチェック用Flag。
	/// trueの場合はすでに「戻る」処理中であり、追加でのアクションを受け付けない。
	/// </summary>
	private bool isBackButton = false;

	#region Payment
	
	private AndroidPaymentController PaymentController;

	private GameObject PaymentObj;

	private GameObject TokusyouhouLinkButtonObj;
	private GameObject KessaihouLinkButtonObj;
	private GameObject mikuCoinPictObj;
	
	#endregion
	
	/// <summary>
	/// 「ミクの秘石」購入　アプリ破棄処理
	/// Androidのバックが押されるとこの処理が入る。
	/// </summary>
	/// <param name="paused">If set to <c>true</c> paused.</param>
	private void OnApplicationPause(bool paused) {
        // On pause the connection dialog is closed if the view exists. On resume payCancel starts
        // only while the payment controller reports a waiting payment.
        Log4u.Log ("@@OnApplicationPause");
        if (paused) {
            if (!checkNetWork()) {

			}
			if (stoneView != null) {
				stoneView.ConnectionDialogClose ();
			}
		} else {
			if (PaymentController.IsPaymentWaiting) {
				StartCoroutine (payCancel ());
			}
		}
	}
	
	/// <summary>
	/// ミクの秘石を購入する画面を初期化する
	/// </summary>
	public override void InitializeScene()
	{
	    isInitEnd = false;

		// The reference is fetched right after adding the component, so the master data callback,
		// ItemListLoad and payCancel all use this one instance.
		gameObject.AddComponent<AndroidPaymentController>();
		PaymentController = gameObject.GetComponent<AndroidPaymentController>();
		
		stoneView.AgeVerifiDialog (StoneShopView.DialogType.ageVerification);
		
		PaymentStart();
		
		Init = true;
        
		//戻るボタンを初期化する
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

		StartCoroutine(loadSpritesForObjs());
	}

	/// <summary>
	/// Both link buttons share one loaded sprite. Labels are set only after it loads, using the two
	/// objects found at the top of this coroutine.
	/// </summary>
	IEnumerator loadSpritesForObjs(){
		TokusyouhouLinkButtonObj = gameObject.SearchChild("TokusyouhouLinkButton");
		KessaihouLinkButtonObj = gameObject.SearchChild("KessaihouLinkButton");

		Sprite image = null;

		yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts", "Gacha_Result_Button_OK",
		                                                                    (r) => image = r));
		TokusyouhouLinkButtonObj.GetComponent<UI2DSprite> ().sprite2D = image;
		KessaihouLinkButtonObj.GetComponent<UI2DSprite> ().sprite2D = image;

		setTextToLabels ();
	}

	void setTextToLabels(){
		TokusyouhouLinkButtonObj.SearchChild("TokusyouhouLinkButtonLabel").GetComponent<UILabel>().text = CommonText.Get("StoneShop_TokusyouhouLink");
		KessaihouLinkButtonObj.SearchChild("KessaihouLinkButtonLabel").GetComponent<UILabel>().text = CommonText.Get("StoneShop_KessaihouLink");
	}
	
	/// <summary>
	/// ミクの秘石を購入する画面の終了処理
	/// </summary>
	public override void FinalizeScene()
	{
		GameObject obj;
		// Walks from the last child to the first and destroys every child except the one named
		// RecoveryButton, which stays in the grid. This removes the windows built by ItemListLoad.
		int childCount = this.gameObject.SearchChild("ProductListGrid").transform.childCount;
		for (int i = childCount - 1; 0 <= i ; i--) {
		    if (this.gameObject.SearchChild("ProductListGrid").transform.GetChild (i).gameObject.name != "RecoveryButton") {
				obj = this.gameObject.SearchChild("ProductListGrid").transform.GetChild (i).gameObject;
                Destroy (obj);
			}
		}
	}

	private void PaymentStart() {
		// Fixed at 2, which the platformType field comment lists as Android.
		platformType = 2;
		GetMasterPaymentAPI(platformType);
	}
	
	/// <summary>
	/// 「ミクの秘石」購入　API処理
	/// </summary>
	/// <param name="platformType">Platform種類</param>
	private void GetMasterPaymentAPI(int platformType) {
		getMasterPaymentAPIController = new GetMasterPaymentAPIController(platformType);
		getMasterPaymentAPIController.RequestMethod = getMasterPaymentApiCallBack;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetMasterPaymentAPIResponse>(getMasterPaymentAPIController);
	}
	
	private void getMasterPaymentApiCallBack() {
		List<BrireFen.WebApi.L_PAYMENT_ITEM> l_Payment_Item = getMasterPaymentAPIController.LPAYMENTITEM;
		// The license key from the master response is handed to the payment controller before any
		// store query.
		PaymentController.PublicKey = getMasterPaymentAPIController.LICENSEKEY;
		StartCoroutine(ItemListLoad(l_Payment_Item));
	}
	
	private IEnumerator ItemListLoad(List<BrireFen.WebApi.L_PAYMENT_ITEM> itemlist) {
		List<string> paymentList;
		List<string> storeList = null;
		paymentList = new List<string>();
		// Collects every master item's product ID, in master order, as the store query.
		foreach (BrireFen.WebApi.L_PAYMENT_ITEM list in itemlist) {
			Log4u.Log("@@_paymentList =" + list.PRODUCTID);
			paymentList.Add(list.PRODUCTID);
		}
		Log4u.Log("@@_paymentList = " + paymentList.ToArray());
		// The callback runs inside GetStoreItems. storeList is filled only on success, and the
		// display loop below runs only when GetResult is still true afterwards.
		yield return StartCoroutine (PaymentController.GetStoreItems (paymentList.ToArray (), () => {
			if (PaymentController.GetResult ()) {
				//取得したStoreのアイテム情報を取り出す
				storeList = new List<string>();
				storeList = PaymentController.GetProductListIds ();
				Log4u.Log("@@_storeList =" + storeList);
				foreach (string sTestList in storeList.ToArray ()) {
					Log4u.Log("@@_sTestList =" + sTestList);
				}
			} else {
				if (PaymentController.GetInitError ()) {
					stoneView.Dialog (StoneShopView.DialogType.NoSupport);
				} else if (!PaymentController.GetCancel ()) {
					stoneView.Dialog (StoneShopView.DialogType.Error);
				} else {
					stoneView.Dialog (StoneShopView.DialogType.Cancel);
				}
			}
		}));
		// i numbers the created windows, such as itemWindowInstns0 and itemWindowInstns1. It
		// counts only products actually shown.
		int i = 0;
		if (PaymentController.GetResult ()) {
			//DBに登録されたアイテムのうちStoreに存在するものを表示する
			foreach(BrireFen.WebApi.L_PAYMENT_ITEM List in itemlist.ToArray())
			{
				Log4u.Log("@@_List.PRODUCTID= " + List.PRODUCTID);
				// Master items missing from the store list are skipped, so the shop shows the
				// overlap in master order. Example: master A, B, C with a store returning A and C
				// gives two windows, A then C.
				if(storeList.Contains(List.PRODUCTID))
				{
					Log4u.Log("@@_ImteHit=" + List);
					// Sprites are set on the loaded prefab before Instantiate, so each copy
					// inherits them. The product picture differs per item and is reassigned on
					// every pass.
					GameObject itemWindow = (GameObject)Resources.Load("Shop/Prefabs/Hierarchy/itemWindow");

					mikuCoinPictObj = itemWindow.SearchChild("mikuCoinPict");

						Sprite image = null;

						yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_WhitePanel_Short",
						                                                                       (r) => image = r));
						itemWindow.GetComponent<UI2DSprite> ().sprite2D = image;

						image = null;

						// The product picture comes from the UIParts02 bundle under the item's
						// ASSETNAME.
						yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts02", List.ASSETNAME,
						                                                                       (r) => image = r));

						mikuCoinPictObj.GetComponent<UI2DSprite> ().sprite2D = image;

                        image = null;

                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Title_Button",
                                                                                               (r) => image = r));

                        itemWindow.SearchChild("PurchaseButton").GetComponent<UI2DSprite>().sprite2D = image;
                    
						// Parented to ProductListGrid, then scale and position are reset so the
						// grid's Reposition can place each window.
						GameObject itemWindowInstns = Instantiate(itemWindow , new Vector3(0,0,0), Quaternion.identity , gameObject.SearchChild("ProductListGrid")) as GameObject;
						itemWindowInstns.SearchChild("itemNameLabel").GetComponent<UILabel>().text = List.PRODUCTNAME;
						itemWindowInstns.SearchChild("itemPriceValue").GetComponent<UILabel>().text = List.PRICE.ToString();
						itemWindowInstns.SearchChild("itemPriceLabel").GetComponent<UILabel>().text = CommonText.Get("PriceMark");
						itemWindowInstns.SearchChild("PurchaseButtonLabel").GetComponent<UILabel>().text = CommonText.Get("ItemBuy");
						
						// This is the ID the button passes to SetPayment when tapped.
						itemWindowInstns.SearchChild("PurchaseButton").GetComponent<StoneShopButtonController>().PurchaseProductId = List.PRODUCTID;
						itemWindowInstns.transform.localScale = Vector3.one;
						itemWindowInstns.transform.localPosition = Vector3.zero;
						itemWindowInstns.name = "itemWindowInstns" + i;
						i++;
						// Yields one frame after each created window.
						yield return 0;
				}
			}
		}

		// The grid and table are repositioned once after the loop, including when no window was
		// created.
		gameObject.SearchChild ("ProductListGrid").GetComponent<UIGrid> ().Reposition ();
        gameObject.SearchChild("ProductAndLinksTable").GetComponent<UITable>().Reposition();
		
		Log4u.Log ("@@_All_End");

		Log4u.Log ("@@_PaymentRestoreCheck");
		// Restore runs only after the list is built, and its callback does nothing with the
		// result.
		if (PaymentController.PaymentRestoreCheck ()) {
			Log4u.Log ("@@_PaymentRestore_in");
			yield return StartCoroutine (PaymentController.PaymentRestore (stoneView, () => {
				if (PaymentController.GetResult ()) {
				}
			}));
		}
		yield break;
		
	}

	public override void OnBackButtonClick ()
	{
		// Same back guard as the costume box screen, but this scene returns to gacha type
		// selection.
		if(!isBackButton) {
			isBackButton = true;
			if(! SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("GachaTypeSelection")) {
				isBackButton = false;
			}
		}
	}

	/// <summary>
	/// リンクボタン「特商法表記」ボタン押下時処理
	/// </summary>
	public void LinkToTousyouhou() {

		// The configured setting is used as a format string filled with the Web API URL.
		Application.OpenURL (string.Format (CommonSetting.Get ("TokushoURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl));
	}

	/// <summary>
	/// リンクボタン「決済方法」ボタン押下時処理
	/// </summary>
	public void LinkToKessaihou() {

		Application.OpenURL (string.Format (CommonSetting.Get ("ShikinURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl));
	}

	private bool checkNetWork(){
		return SingletonMonoBehaviour<MainSceneController>.Instance.CheckNetWork ();
	}

	IEnumerator payCancel(){
		// Waits 2 seconds after resume, then cancels only if no cancel was recorded and there is
		// either no purchase or a purchase not in the Purchased state.
		yield return new WaitForSeconds (2);
		if (!PaymentController.IsPaymentCancel) {
			//Android本体の戻るボタンでのキャンセルフラグのIF文です
			if (PaymentController.PaymentPurchase == null
			   || PaymentController.PaymentPurchase.purchaseState != AndroidInAppPurchaseManager.PurchaseState.Purchased) {
				StartCoroutine (PaymentController.ApplicationPauseCancel ());
			}
		}
	}
}
