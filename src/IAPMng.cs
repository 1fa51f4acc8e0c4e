/*
 * Connects the game to Unity IAP. A persistent MonoBehaviour creates one store listener on its
 * first Awake, and that listener registers consumable products read from local data and starts
 * initialization. The store calls back into the listener, which forwards purchase results to a
 * shop component found by name in the scene, and does nothing when none is present. After
 * initialization it looks for products that still carry a receipt and for locally saved payments,
 * and asks the shop to restore the first saved payment.
 */
using System;
using System.Collections.Generic;
using MiniJSON_2;
using UnityEngine;
using UnityEngine.Purchasing;

//コールバックを受け取るクラスを作ります。
public class IAPMng : MonoBehaviour
{
    //IAPManagerのstatic参照はこのクラスにしか無いのでここで保持しておく
    public static UnityIAPStoreListener m_Singleton;

    //アプリ起動時の初期化
    public void Awake()
    {
        // シングルトンの初期化
        if( m_Singleton == null )
        {
            // m_Singleton is static, so only the first IAPMng to wake creates the listener and
            // survives scene loads; later instances leave it alone.
            m_Singleton = new UnityIAPStoreListener();
            m_Singleton.InitializeIAP();
            DontDestroyOnLoad( this.gameObject );
        }
    }

}

public class UnityIAPStoreListener : IStoreListener
{
    private IStoreController m_Controller;
    private IAppleExtensions m_AppleExtensions;

    private int m_SelectedItemIndex = -1;

    //初期化成功時に呼ばれるコールバック
    public void OnInitialized(IStoreController controller,IExtensionProvider extensions)
    {
        this.m_Controller = controller;
        this.m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        //決済未完了のアイテムが無いか確認する。
        CheckRestore();
    }

    //消費するアイテム決済が成功した時のみ呼び出される
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (GameObject.Find ("MikucoinShop") != null) {
            GameObject.Find ("MikucoinShop").GetComponent<MikucoinShop>().purchaseSucceeded (e,e.purchasedProduct.definition.id, e.purchasedProduct.receipt);
        }
        // Complete is returned in every case, telling the store the transaction is finished
        // whether or not a shop object received it.
        return PurchaseProcessingResult.Complete;
    }

    //決済失敗時に呼ばれる
    public void OnPurchaseFailed(Product item,PurchaseFailureReason r)
    {
        if (GameObject.Find ("MikucoinShop")) {
            // User cancellation is reported to the shop as -1005, every other failure reason as 0.
            if( r == PurchaseFailureReason.UserCancelled ){
                GameObject.Find ("MikucoinShop").GetComponent<MikucoinShop> ().purchaseFailed (-1005);
            }else{
                GameObject.Find ("MikucoinShop").GetComponent<MikucoinShop> ().purchaseFailed (0);
            }
        }
    }

    //初期化に失敗した時に呼ばれる
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        switch(error)
        {
            case InitializationFailureReason.AppNotKnown:
                break;
            case InitializationFailureReason.NoProductsAvailable:
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                break;
        }
    }

    public void InitializeIAP()
    {
        // Once initialized, only the check for unfinished payments runs, and only when the game's
        // pay status is PAY_BUY_START.
        if (GetInitialized ()) {
			if( Singleton<MC_GameMaster>.getInstance.ePayStatus == MC_GameMaster.E_PAY_STATUS.PAY_BUY_START ){
				CheckRestore();
			}
			return;
        }

        //IAPManager UnityIAPのInstance取得時は必ずCreateを呼び出す
        var module = StandardPurchasingModule.Instance();
        module.useMockBillingSystem = true;  //テスト用
        var builder = ConfigurationBuilder.Instance(module);

        builder.Configure<IGooglePlayConfiguration> ().SetPublicKey (Singleton<MC_Config>.getInstance.sLicenseKey);

        // Each product ID from local payment item data is registered as consumable; a null list
        // registers none.
        List<L_PAYMENT_ITEM> wProductList = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT_ITEM> ();
		if( wProductList != null ){
			for( int i = 0 ; i < wProductList.Count ; i++){
				builder.AddProduct (wProductList [i].PRODUCT_ID, ProductType.Consumable);
			}
		}

		//上記で設定した情報を元に、IAPの初期化を行います
		UnityPurchasing.Initialize(this, builder); //<-この処理の後にコールバックが来る

	}

    private void OnTransactionsRestored(bool success)
    {
    }

    private void OnDeferred(Product item)
    {
    }


    //購入
    public void BuyProductID(string productId)
    {
        // m_Controller is set only by OnInitialized, so call this only after GetInitialized
        // returns true. Unknown or unavailable product IDs are ignored.
        Product product = m_Controller.products.WithID(productId);

        if (product != null && product.availableToPurchase)
        {
            m_Controller.InitiatePurchase(product);
        }
    }

    //状態チェック
    public bool GetInitialized()
    {
        bool isInit = false;

        if (m_Controller == null)
        {
            isInit = false;
        }
        else
        {
            isInit = true;
        }
        return isInit;
    }

    public bool ConfirmPendingPurchase(Product product)
    {
        if (GetInitialized())
        {
            m_Controller.ConfirmPendingPurchase(product);
            return true;
        }
        return false;
    }

    private void CheckRestore()
    {
        // Both the controller and the Apple extension must be present, otherwise no check runs.
        if (m_Controller == null)
            return;
        if (m_AppleExtensions == null)
            return;

        bool isUnfinish = false;
        foreach (Product p in m_Controller.products.all)
        {
            if (p.hasReceipt)
            {
                Debug.Log("IAPMng104-決済未完了のアイテムがあります: ");

				if (GameObject.Find ("MikucoinShop") != null) {
					try{
						string wOrderId = string.Empty;
						// The receipt is nested JSON: its Payload string holds an object whose
						// json field carries the purchase data and whose signature field carries
						// its signature. The order ID comes from orderId, or from purchaseToken
						// when orderId is absent.
						Dictionary<string,object> wJsonR = (Dictionary<string,object>)Json.Deserialize (p.receipt);
						Dictionary<string,object> wJsonJ = (Dictionary<string,object>)Json.Deserialize((string)wJsonR["Payload"]);
						string wOrderID = string.Empty;
						Dictionary<string,object> wJson = (Dictionary<string,object>)Json.Deserialize((string)wJsonJ["json"]);
						if( wJson.ContainsKey("orderId") ){
							wOrderID = (string)wJson["orderId"];
						}else{
							wOrderID = (string)wJson["purchaseToken"];
						}
						L_PAYMENT wPayment = new L_PAYMENT ();
						wPayment.PRODUCT_ID = p.definition.id;
						wPayment.RECEIPT_ID = wOrderID;
						wPayment.ANDROID_SIGNED_DATA = (string)wJsonJ["json"];
						wPayment.ANDROID_SIGNATURE = (string)wJsonJ["signature"];
					}catch( Exception ){
						Debug.Log("IAPMng173-Restore error");
					}
				}
            }
        }

		// Only the first saved payment is passed to the shop for restore.
		List<L_PAYMENT> wPaymentList = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT> ();
		if (wPaymentList != null && wPaymentList.Count > 0 && isUnfinish == false ) {
			if (GameObject.Find ("MikucoinShop") != null) {
	            Debug.Log("IAPMng189-ローカルデータから決済未完了のアイテムをリストアします: ");
				GameObject.Find ("MikucoinShop").GetComponent<MikucoinShop>().requestRestore(null,wPaymentList[0]);
			}
		}
	}
}
