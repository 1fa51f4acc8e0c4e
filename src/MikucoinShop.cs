/*
 * Runs a shop page for an in-game currency. It fetches payment master data, asks once for age
 * confirmation, builds either a scrolling list or a grid of up to six items from local data, and
 * sends each purchase through the store and then a chain of server calls. Start requests
 * GetMasterPaymentAPI, and its callback initialises the store and sets eState to SETUP; Update
 * then runs the setup and age-check steps until the page settles in WAIT. Every dialog is opened
 * through _createErrorDialog with a name, and onWindowClick switches on that name to pick the next
 * step. A purchase record is saved locally before the server calls and is deleted when the
 * completion call succeeds or the server reports no matching data, and a parallel chain of restore
 * callbacks handles purchases left unfinished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using MiniJSON_2;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using UnityEngine.Purchasing;

/// <summary>
/// ミクコイン　ショップコントローラークラス
/// </summary>
public class MikucoinShop : PageBase {

    // 定数
    private const string Path_RewardDialogLargePrefab = "Graphics/Shop/Prefab/RewardDialog_L"; // 報酬ダイアログのプレハブへのパス
    /// <summary>
    /// Bundle name used for most of this page's UI sprites (backgrounds, link buttons, notes, the
    /// switch banner), not only for the payment login bonus banner; loadSpritesForObjs lowercases
    /// it before one lookup and uses it unchanged everywhere else.
    /// </summary>
    private const string PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH = "uiparts";
    /// <summary>
    /// Sprite name, without the .png extension, looked up in the bundle above for the payment login
    /// bonus banner.
    /// </summary>
    private const string PAYMENT_LOGIN_BONUS_BANNER_ASSET_NAME = "Shopbannar_passport";

    // Propertys
    private int count = 0;
    private IAPMng iapMng = null;
    /// <summary>
    /// Found in Start only outside the quest report scene, so it stays null in that scene.
    /// </summary>
    private Home cHome = null;
    /// <summary>
    /// Found together with cHome; Start also points its onEndTap at OnEndTap, so a footer jump
    /// starts the exit animation.
    /// </summary>
    private Footer cFooter = null;
    /// <summary>
    /// Only SETUP and DIALOG_AGECHECK have per-frame work in Update; the other values act as
    /// guards, for example OnPaymentClick ignores taps unless this is WAIT.
    /// </summary>
    private E_STATE eState = E_STATE.NONE;
    /// <summary>
    /// True while the back button must do nothing. OnBackButtonClick sets it so it acts only once,
    /// and OnPaymentClick sets it for the length of a purchase; cancel, failure and completion
    /// paths clear it again.
    /// </summary>
    private bool bBackButton = false;
    /// <summary>
    /// Set to true at the end of _createList or _createGrid; _updateDialogAgeCheck waits for it
    /// before it shows the product list.
    /// </summary>
    private bool bCreateList = false;
    [NonSerialized]
    public bool isInitEnd = false;
    [NonSerialized]
    public bool bAgeDialogDraw = false;
    /// <summary>
    /// Holds the last record passed to SetLocalData. SendPayBuyingAPI and PayCompleteAPI build
    /// their requests from it, so it must be set before either is called.
    /// </summary>
    public L_PAYMENT LPayment = null;
    /// <summary>
    /// Product handed to requestRestore, kept until _onGetUserInfoRestoreAPI confirms it as a
    /// pending purchase.
    /// </summary>
    public Product PProduct = null;
    /// <summary>
    /// ProductList object, found in _updateSetup; it is hidden during the age check and shown again
    /// when the list is ready.
    /// </summary>
    private GameObject goProductList = null;
    private List<PurchaseEventArgs> listPurchase = null;
    /// <summary>
    /// Product IDs in the order their item objects were created. The number at the end of each item
    /// object's name is its index in this list, which is how OnPaymentClick finds the tapped
    /// product.
    /// </summary>
    private List<string> listProductId = null;
    /// <summary>
    /// Index into listProductId of the tapped item. The purchase confirmation handler reads it
    /// again after the dialog closes.
    /// </summary>
    private int nProductIdx = -1;
    private bool bPruchaseProcess = false;
    /// <summary>
    /// Item objects created by _createList and _createGrid; Reload and ChangeView destroy them
    /// before building again.
    /// </summary>
    private List<GameObject> listItemWindowInstns = new List<GameObject>();
    /// <summary>
    /// Items for the current page type, keyed by PRODUCT_ID; OnPaymentClickDialog reads the
    /// purchase text and login bonus ID from it.
    /// </summary>
    private Dictionary<string, L_PAYMENT_ITEM> diclPaymentItemList = new Dictionary<string, L_PAYMENT_ITEM>();
    private GameObject WidgetObj = null;
    private GameObject LawsAndRegulationsObj = null;
    private GameObject GridShopNotesObj = null;
    private GameObject ListShopNotesObj = null;
    private GameObject ChangeBannerObj = null;
    private GameObject PaymentLoginBonusObj = null;
    /// <summary>
    /// Callback set through setQuestBackAction and invoked in the quest report scene when the page
    /// closes or after the success dialog; it is called without a null check.
    /// </summary>
    private UnityEngine.Events.UnityAction actQuestBack = null;
    //ショップ画面のプロパティ
    private int PAYMENT_PAGE_TYPE = 1; //ショップ選択モード
    private GameObject GridObj = null;
    private GameObject ListObj = null;
    /// <summary>
    /// Purchase response code that purchaseFailed treats as a user cancel rather than an error.
    /// </summary>
    private int ANDROID_BUY_CANCEL = -1005;
    /// <summary>
    /// PlayerPrefs key. A stored value of 1 means age confirmation was already given, so
    /// _updateSetup loads the list at once instead of showing the age dialog.
    /// </summary>
    private string DIALOG_AGE_CHECK = "DIALOG_AGE_CHECK";

    // 選択中の商品ID
    private string ProductId = null;

    // 購入結果エラー種類
    public enum E_ERROR
    {
        /// <summary>
        /// Detail code passed to Dialog; the dialogs built in this class always pass E_ERROR.NONE
        /// to _createErrorDialog whatever value they receive.
        /// </summary>
        NONE,       //
        INIT,       //初期化エラー
        LIST,       //商品リスト情報が取得出来ないエラー
        RESTORE,    //リストアプロダクトが取得出来ないエラー
        PURCHASE,   //購入が失敗したエラー
        BUYING,     //購入中にエラー
        CONSUME,    //消費にエラー
        COMPLETE,   //DBに反映にエラー
        MAX,        //無し
    };

    // ダイアログタイプ
    public enum DialogType
    {
        /// <summary>
        /// Selects the message for Dialog and AgeVerifiDialog; in both methods, values a method
        /// does not handle fall into its Error branch.
        /// </summary>
        Error,         //エラー
        NoSupport,     //サポート外デバイス
        Cancel,        //キャンセル
        Success,       //成功
        NoPayment,     //リカバリー失敗
        ageVerification, //年齢制限確認
        forUnder20, //20歳未満確認
        PaymentLoginBonusNoPayment,        //決済ログインボーナス配布中のキャンセル
    };

    // 挙動ステート
    private enum E_STATE
    {
        /// <summary>
        /// Per-page purchase state; purchases start only in WAIT, and BUY is set while the store
        /// purchase is in progress.
        /// </summary>
        NONE,        // 開始前
        SETUP,       // 前処理
        DIALOG_AGECHECK,   //年齢制限確認中
        WAIT,        // 待機
        BUY,         // 購入中
        RESTORE,     // 復元中
        MAX,         // 無し
    };

    // Use this for initialization
    void Start () {
		// AppleCheck処理用の継承オブジェクトが存在する場合は読み込まない

		if (MC_Master.nSceneNum == 100) {
			// Nothing after this runs for that scene number, so Start sends no master payment
			// request there.
			return;
		}
        // Default page type before the common setting is read; nShopType is reset to 0 at the same
        // time.
        PAYMENT_PAGE_TYPE = (int)PAYMENT_TYPE.STORE;
        Singleton<MC_GameMaster>.getInstance.nShopType = 0;
        LawsAndRegulationsObj = GameObject.Find("LawsAndRegulations");
        GridShopNotesObj = GameObject.Find("GridShopNotes").gameObject;
        GridShopNotesObj.SetActive(false);//配布中を確認する前に、画像を出力したくないのでSetActiveをFalse
        ListShopNotesObj = GameObject.Find("ListShopNotes").gameObject;
        ChangeBannerObj = GameObject.Find("ChangeBanner");
        PaymentLoginBonusObj = GameObject.Find("PaymentLoginBonusBanner");
        // The banner stays hidden here; loadSpritesForObjs fills it or hides it again depending on
        // the bonus settings.
        PaymentLoginBonusObj.SetActive(false);
        GridObj = GameObject.Find("Grid View");
        ListObj = GameObject.Find("Scroll View");
        // A non-empty setting overrides the STORE default; int.Parse throws if the value is not
        // numeric.
        var DIComData = Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_PAGE_TYPE");
        if (!String.IsNullOrEmpty(DIComData))
        {
            PAYMENT_PAGE_TYPE = int.Parse(DIComData);
        }

        if (Singleton<MC_GameMaster>.getInstance.nShopType != 0)
        {
            PAYMENT_PAGE_TYPE = (int)Singleton<MC_GameMaster>.getInstance.nShopType;
        }
        
        // The page starts with its entry animation, while eState stays NONE until the master
        // payment callback sets it to SETUP.
        ePhase = E_PHASE.ACT_IN;
        eState = E_STATE.NONE;
        nProductIdx = -1;
        // ホームがあるか見て切り替える
        if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
        {
            // ホームの取得
            cHome = GameObject.Find("Home").GetComponent<Home>();
            // Footer and Home exist only in the non-quest scenes, which is why later code checks
            // cFooter for null.
            cFooter = GameObject.Find("Footer").GetComponent<Footer>();
            // 終了時に動かすメソッドを入れる
            cFooter.onEndTap = OnEndTap;
        }
        else
        {
            // In the quest report scene both views are moved down 120 units and shrunk by 290, and
            // MC_DrawStyle gets the same base position so its animation starts from there.
            transform.Find("Grid View").GetComponent<MC_DrawStyle>().setBasePos(new Vector2(0, -120));
            transform.Find("Scroll View").GetComponent<MC_DrawStyle>().setBasePos(new Vector2(0, -120));
            transform.Find("Grid View").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -120);
            transform.Find("Scroll View").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -120);
            transform.Find("Grid View").GetComponent<RectTransform>().sizeDelta = new Vector2(0, -290);
            transform.Find("Scroll View").GetComponent<RectTransform>().sizeDelta = new Vector2(0, -290);
        }

        // Every child of this page that has an MC_DrawStyle is registered as an animated part and
        // hidden, so the ACT_IN animation can bring it in; children without one are left alone.
        MC_Master.actAllGameObject(GameObject.Find(keyName), (GameObject go) =>
        {
            //  MC_DrawStyleが無いものは対象外
            if (!go.GetComponent<MC_DrawStyle>())
            {
                return;
            }
            //  パーツ追加
            addParts(go);
            //  隠しておく
            go.SetActive(false);
        }, true);
		// When a Battle object exists, the navigation bar's back label and title are switched to
		// the shop texts; any piece that is missing is skipped, except the Text child.
		GameObject gameOBJ = GameObject.Find ("Battle");

		if (gameOBJ != null)
		{
            GameObject navigationBar = GameObject.Find("NavigationBar");
			if(navigationBar != null)
			{                
                Transform transIconText = navigationBar.transform.Find("BackButton");

                if(transIconText != null)
				{
                    Text icontext = transIconText.GetComponent<Text>();
					if(icontext != null)
					{
						icontext.text = Singleton<MC_CommonText>.getInstance.Get("Back");
					}
				}
				GameObject goTitle = navigationBar.transform.Find("Text").gameObject;
				goTitle.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_StoneShop");
			}
		}

        // DBから取得
        GetMasterPaymentAPI _getMasterPaymentApi = new GetMasterPaymentAPI(_onGetMasterPaymentAPI);
        // First step of setup: the reply goes to _onGetMasterPaymentAPI, which initialises the
        // store and moves the page to SETUP.
        Singleton<MC_ApiMng>.getInstance.createApi("GetMasterPaymentAPI", _getMasterPaymentApi);
        Singleton<MC_ApiMng>.getInstance.request("GetMasterPaymentAPI");
    }

    private void OnDestroy()
    {
    }

    // Update
    void Update() {
        // ステート処理
        switch( eState )
        {
        // State work runs before the phase switch in the same frame, so a state change made here
        // is seen by the phase handling at once.
        case E_STATE.SETUP:       _updateSetup();     break;
        case E_STATE.DIALOG_AGECHECK: _updateDialogAgeCheck(); break;
        default: break;
        }

        
        // Phase handling drives the page animation: ACT_IN plays the entry animation, ACT_OUT
        // plays the exit, and HIDE waits for every part to finish.
        switch (ePhase)
        {
        case E_PHASE.ACT_IN:
            updateActIn();
            break;

        case E_PHASE.DRAW:
            break;

        case E_PHASE.ACT_OUT:
            updateActOut();
            break;

        case E_PHASE.HIDE:
            // In the quest report scene there is no Home to switch pages, so closing hands control
            // back through actQuestBack instead of going to NONE.
            if (isPartsAnimComplete())
            {
				if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
                {
                    ePhase = E_PHASE.NONE;
                }
                else
                {
                    actQuestBack();
                }
            }
            break;

        default:
            break;
        }
    }

    //フッダーメニューからjump時の実処理
    private void OnEndTap(string menuname)
    {
        // The menu name is ignored; any footer jump just starts the exit animation.
        ePhase = E_PHASE.ACT_OUT;
    }

    private void OnApplicationPause(bool bPaused)
    {
        if (bPaused)
        {
            if (!_checkNetWork())
            {
            }
        }
        else
        {

        }
    }

    //  画像ファイルをSpriteに登録していく処理
    private void loadSpritesForObjs()
    {
        // Activates the legal text area and both notes panels, then fills their sprites and texts.
        // Both link buttons are found by name, so they must exist in the scene.
        LawsAndRegulationsObj.SetActive(true);
        GameObject _tokusyouhouLinkButton = GameObject.Find("TokusyouhouLinkButton").gameObject;
        GameObject _kessaihouLinkButton = GameObject.Find("KessaihouLinkButton").gameObject;
        GridShopNotesObj.SetActive(true);
        ListShopNotesObj.SetActive(true);

		if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
		{
			// Outside the quest report scene the sprites come from the uiparts bundle; LoadAsset
			// is called on it without a null check.
			AssetBundle _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH);
			Sprite _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Gacha_Result_Button_OK"));
            _tokusyouhouLinkButton.GetComponent<Image>().sprite = _sprite;
            _kessaihouLinkButton.GetComponent<Image>().sprite = _sprite;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "notes_bg"));
            GridShopNotesObj.GetComponent<Image>().sprite = _sprite;
			GridShopNotesObj.GetComponent<Image>().type = Image.Type.Sliced;
            ListShopNotesObj.GetComponent<Image>().sprite = _sprite;
			ListShopNotesObj.GetComponent<Image>().type = Image.Type.Sliced;
			GridShopNotesObj.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Payment_Notes");
            ListShopNotesObj.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Payment_Notes");

			// The banner is set up only when PAYMENT_LOGIN_BONUS_ENABLED is exactly "1" and a
			// banner URL is set, so any other value or an empty URL hides it.
			if (Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_ENABLED") == "1" &&
				!String.IsNullOrEmpty(Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_BANNER_URL")))
			{
				PaymentLoginBonusObj.GetComponent<Button>().enabled = true;
				// If the bundle or the sprite is missing, the banner keeps whatever image it had,
				// but its button stays enabled.
				_assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH.ToLower());
				if (_assetBundle != null)
				{
					_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", PAYMENT_LOGIN_BONUS_BANNER_ASSET_NAME));
				    if (_sprite != null)
				    {
				        PaymentLoginBonusObj.GetComponent<Image>().sprite = _sprite;
				    }
				}
			}
			else
			{
				// Setting disabled or URL empty: the banner is hidden.
				PaymentLoginBonusObj.SetActive(false);
			}
		}
		else
		{
			// The quest report scene takes the same images from the MC_SP_Quest sprite set instead
			// of the asset bundle.
			Sprite _sprite_w84 = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", string.Format("{0}.png", "Gacha_Result_Button_OK"));
            _tokusyouhouLinkButton.GetComponent<Image>().sprite = _sprite_w84;
            _kessaihouLinkButton.GetComponent<Image>().sprite = _sprite_w84;
			_sprite_w84 = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", string.Format("{0}.png", "notes_bg"));
            GridShopNotesObj.GetComponent<Image>().sprite = _sprite_w84;
			GridShopNotesObj.GetComponent<Image>().type = Image.Type.Sliced;
            ListShopNotesObj.GetComponent<Image>().sprite = _sprite_w84;
			ListShopNotesObj.GetComponent<Image>().type = Image.Type.Sliced;
			GridShopNotesObj.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Payment_Notes");
			ListShopNotesObj.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Payment_Notes");
		}

        _tokusyouhouLinkButton.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("StoneShop_TokusyouhouLink");
        _kessaihouLinkButton.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("StoneShop_KessaihouLink");
    }

    //  商品リストを生成する処理
    IEnumerator _loadItemList()
    {
        // Rebuilds the item data for the current PAYMENT_PAGE_TYPE, switches to the store type
        // when no purchase-type items exist, refreshes the switch banner and then builds a list or
        // grid. It finishes in one step, and only the list build waits a frame.
        goProductList.SetActive(true);
        List<L_PAYMENT_ITEM> listProductInfo;

        List<string> listStoreId = new List<string>();
        listProductInfo = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT_ITEM>();
        diclPaymentItemList.Clear();
        count = 0;
        foreach (L_PAYMENT_ITEM payment in listProductInfo)
        {
          if (payment.PURCHACE_TYPE == PAYMENT_PAGE_TYPE)
          {
              listStoreId.Add(payment.PRODUCT_ID);
              // Dictionary.Add throws if two items of this page type share a PRODUCT_ID.
              diclPaymentItemList.Add(payment.PRODUCT_ID, payment);
          }
		  // count holds the number of purchase-type items whatever page is shown; ChangeBanner
		  // reads it to choose between the sold-out banner and the switch banner.
		  if(payment.PURCHACE_TYPE == ((int)PAYMENT_TYPE.PURCHASE))
		  {
				count++;
		  }
        }
		//購入タイプの商品がない場合
		if(count == 0)
		{
             //ショップをストア表示に変更する
             Singleton<MC_GameMaster>.getInstance.nShopType = (int)PAYMENT_TYPE.STORE;
			// No purchase-type items: both the saved shop type and the page type become STORE, so
			// a later ChangeView or Start begins from the store. Example: three STORE items, no
			// PURCHASE items, page set to PURCHASE, count 0, so the grid shows the three store
			// items.
			PAYMENT_PAGE_TYPE = (int)PAYMENT_TYPE.STORE;
            //Gridに変更ボタンがあるので、この時点でボタン個所の変更をしておく。
			ChangeBanner();
           //PAYMENT_PAGE_TYPEを変更したので
            diclPaymentItemList.Clear();
            // Both collections are rebuilt because they were filled for the old page type.
            listStoreId.Clear();
            foreach (L_PAYMENT_ITEM payment in listProductInfo)
            {
                if (payment.PURCHACE_TYPE == PAYMENT_PAGE_TYPE)
                {
                    listStoreId.Add(payment.PRODUCT_ID);
                    diclPaymentItemList.Add(payment.PRODUCT_ID, payment);
                }
            }
		}
		else
		{
			ChangeBanner();
		}
		// Purchase-type pages use the scrolling list (a coroutine), every other type uses the
		// six-slot grid.
		if(PAYMENT_PAGE_TYPE == (int)PAYMENT_TYPE.PURCHASE)
		{
			StartCoroutine(_createList(listProductInfo, listStoreId));
		}
		else
		{
			_createGrid(listProductInfo, listStoreId);
		}
        yield break;
    }
	//表示切り替えバナーを更新する
	private void ChangeBanner()
	{
		// Chooses the banner that switches to the other page type. Its sprite starts as a default
		// from the uiparts bundle and is replaced by the banner's own asset or by the sold-out
		// image. It relies on count, so _loadItemList must set count before calling it.
		List<M_PAYMENT_BANNER> listBanner = Singleton<MC_LocalData>.getInstance.loadData<M_PAYMENT_BANNER>();
		int TYPE;
		AssetBundle _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH);
        // Default sprite, kept if the banner's own bundle cannot be loaded.
        Sprite _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Gacha_Button_Shop_MikuCoin"));
	    M_PAYMENT_BANNER crtBanner = null;
		//DBからならともかく、LocalDBからだと処理速度的に配列にはデータはまだ入ってない状況が想定されるので場合分けを追加する。
		if(listBanner!=null && 0<listBanner.Count)
		{
			// The banner points at the opposite type: a purchase page looks for a STORE banner and
			// any other page looks for a PURCHASE banner.
			if(PAYMENT_PAGE_TYPE ==(int)PAYMENT_TYPE.PURCHASE )
			{
				TYPE=(int)PAYMENT_TYPE.STORE;
			}
			else
			{
				TYPE = (int)PAYMENT_TYPE.PURCHASE;
			}
			// The first banner of that type whose platform is IOS or ANDROID wins; both platform
			// branches make the same choice, and rows with any other platform are skipped.
			for(int i=0;i<listBanner.Count;i++)
			{
				if(listBanner[i].PLATFORM == (int)PAYMENT_PLATFORM.IOS)
				{
					if(listBanner[i].TYPE == TYPE)
					{
					    crtBanner = listBanner[i];
						break;
					}
				}else if(listBanner[i].PLATFORM == (int)PAYMENT_PLATFORM.ANDROID)
				{
					if(listBanner[i].TYPE == TYPE)
					{
					    crtBanner = listBanner[i];
						break;
					}
				}
			}
		}


		//２分岐を書かないといけない。売り切れ中かどうか
	    if(crtBanner != null)
	    {
	        //ボタンはSetActiveがtrueなので、エラー時の処理コードをawakeが発動する前に無効にしようとしても不可なので、有効は初期化直後にしておく。
	        ChangeBannerObj.GetComponent<Image>().enabled = true;
            // With no purchase-type items the banner shows the sold-out text on the dialog
            // background and its button is turned off.
            if (count == 0)
	        {
	            //ボタンは値を代入しSetActiveがtrueなので、以降で設定する値を最初に代入しておく。
	            _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
	            ChangeBannerObj.GetComponent<Button>().enabled = false;
	            ChangeBannerObj.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Payment_SoldOut");
	        }
	        else
	        {
	            ChangeBannerObj.GetComponent<Button>().enabled = true;
	            //初期状態から引っ張ってくる
	            _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(crtBanner.ASSET_PATH.ToLower());
	            if (_assetBundle != null)
	            {
	                _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", crtBanner.ASSET_NAME));
	            }

	            ChangeBannerObj.transform.Find("Text").GetComponent<Text>().text = string.Empty;
	        }

	        ChangeBannerObj.GetComponent<Image>().sprite = _sprite;
            ChangeBannerObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            
	    }
	    else
	    {
	        // No matching banner row: image and button are both turned off and the text is
	        // cleared, so the banner neither shows nor reacts.
	        ChangeBannerObj.GetComponent<Image>().enabled = false;
	        //　これだと、ボタンはで受取ができないので、その為の制御が別で必要である
	        ChangeBannerObj.GetComponent<Button>().enabled = false;
	        ChangeBannerObj.transform.Find("Text").GetComponent<Text>().text =string.Empty ;
	    }

	}

    //  ネットワーク接続確認
    private bool _checkNetWork()
    {
        // Only the NotReachable status counts as offline; connections by carrier or by local
        // network both return true.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }

    //  購入成功時の処理
    public void purchaseSucceeded(PurchaseEventArgs args, string PRODUCT_ID, string RECEIPT_ID)
    {
        try
        {
            // The receipt is nested JSON: the receipt string holds a Payload string, which holds a
            // json string and a signature. Any missing key or unexpected type throws and ends in
            // the catch below.
            Dictionary<string, object> receiptDic = (Dictionary<string, object>)Json.Deserialize(args.purchasedProduct.receipt);
            Dictionary<string, object> payloadDic = (Dictionary<string, object>)Json.Deserialize((string)receiptDic["Payload"]);
            string orderId = string.Empty;
            Dictionary<string, object> jsonDic = (Dictionary<string, object>)Json.Deserialize((string)payloadDic["json"]);
            // orderId is used when present; otherwise the purchaseToken becomes the receipt ID,
            // and if neither exists the lookup throws.
            if (jsonDic.ContainsKey("orderId"))
            {
                orderId = (string)jsonDic["orderId"];
            }
            else
            {
                orderId = (string)jsonDic["purchaseToken"];
            }
            // Each purchase argument is kept in the order received; the list is created on first
            // use.
            if (listPurchase == null) { listPurchase = new List<PurchaseEventArgs>(); }
            listPurchase.Add(args);
            L_PAYMENT lPayment = new L_PAYMENT();
            lPayment.PRODUCT_ID = PRODUCT_ID;
            lPayment.RECEIPT_ID = orderId;
            // The inner json string and its signature are stored unchanged; PAYMENT_ID and
            // IOS_RECEIPT are not set here and are sent with their default values.
            lPayment.ANDROID_SIGNED_DATA = (string)payloadDic["json"];
            lPayment.ANDROID_SIGNATURE = (string)payloadDic["signature"];
            //DB登録
            SetLocalData(lPayment);
            SendPayBuyingAPI();
        }
        catch (Exception)
        {
            // A parse failure shows the general error dialog, and closing it returns to the title
            // scene.
            Dialog(DialogType.Error, E_ERROR.NONE);
        }
    }

    //  購入失敗時の処理
    public void purchaseFailed(int nResponce)
    {
        // Only the cancel code gives the cancel dialog; every other response code gives the error
        // dialog.
        if (ANDROID_BUY_CANCEL == nResponce)
        {
            Dialog(DialogType.Cancel, E_ERROR.NONE);
        }
        else
        {
            Dialog(DialogType.Error, E_ERROR.PURCHASE);
        }
        // Returns the page to WAIT and frees the back button, while the footer button flag is set
        // to false.
        eState = E_STATE.WAIT;
        bBackButton = false;
        if (cFooter != null)
        {
            cFooter.bFooterButton = false;
        }
    }

    //  未完了の購入の復元要求
    public void requestRestore(Product product, L_PAYMENT lPayment)
    {
        // The product is kept so that _onGetUserInfoRestoreAPI can confirm it once the server has
        // taken the stored record; the request is built from the record passed in, not from
        // LPayment.
        PProduct = product;
        PayBuyingAPI _payBuyingRestoreApi = new PayBuyingAPI(lPayment.PRODUCT_ID
                                                    , lPayment.PAYMENT_ID
                                                    , lPayment.RECEIPT_ID
                                                    , lPayment.IOS_RECEIPT
                                                    , lPayment.ANDROID_SIGNED_DATA
                                                    , lPayment.ANDROID_SIGNATURE
                                                    , _onPayBuyingRestoreAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("PayBuyingRestoreAPI", _payBuyingRestoreApi);
        Singleton<MC_ApiMng>.getInstance.request("PayBuyingRestoreAPI");
    }

    public void Reload()
    {
        bBackButton = false;
        if (cFooter != null)
        {
            cFooter.bFooterButton = true;
        }
        // If the shop was opened from quest stage select or gacha detail, the user is sent back to
        // that page; otherwise the item objects are destroyed and the list is rebuilt.
        if (cHome.getPrevPage() == Home.E_PAGE.QUEST_STAGE_SELECT
            || cHome.getPrevPage() == Home.E_PAGE.GACHA_DETAIL)
        {
            cHome.changePage(cHome.getPrevPage());
        }
        else
        {
            // Old item objects are destroyed before _loadItemList creates new ones, so list and
            // grid entries are not shown twice.
            for (int i = 0; i < listItemWindowInstns.Count; i++)
            {
                Destroy(listItemWindowInstns[i]);
            }
            StartCoroutine(_loadItemList());
        }  
    }

    //ボタン押下後、ページ表示を変更する。
	public void ChangeView()
	{
        // Flips between PURCHASE and STORE; any other type becomes PURCHASE.
        if (PAYMENT_PAGE_TYPE == (int)PAYMENT_TYPE.PURCHASE)
        {
            PAYMENT_PAGE_TYPE = (int)PAYMENT_TYPE.STORE;
        }
        else
        {
            PAYMENT_PAGE_TYPE = (int)PAYMENT_TYPE.PURCHASE;
        }
        // The choice is saved in MC_GameMaster.nShopType, but _loadItemList can still turn a
        // PURCHASE choice back into STORE when no purchase-type items exist.
        Singleton<MC_GameMaster>.getInstance.nShopType = (int)PAYMENT_PAGE_TYPE;
        for (int i = 0; i < listItemWindowInstns.Count; i++)
		{
			Destroy(listItemWindowInstns[i]);
		}
		StartCoroutine(_loadItemList());		
	}

    //決済ログインのバナーがタッチされたとき
	public void OnClickPaymentLoginBonusBanner()
	{
		if (Singleton<MC_WindowMng>.getInstance.isDrawWindow()) { return; }
		// Ignored while another window is shown. sUserId must parse as an int, or this throws
		// before any window opens.
		string _userId = MC_User.ConvertDispUserID(Int32.Parse(Singleton<MC_Config>.getInstance.sUserId));
		string _udId = Singleton<MC_Config>.getInstance.sUuId;
		Dictionary<string, string> argments = new Dictionary<string, string>();
		// The setting is treated as a format string after the web base URL and a slash: {0}
		// becomes the display user ID and {1} the device ID, because the string array fills the
		// format arguments.
		string _ulr = string.Format(Singleton<MC_Config>.getInstance.sWebUrl + "/" + Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_BANNER_URL"), new string[] { _userId, _udId });
		argments.Add("WebViewURL", _ulr);
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE,
			"Win_WebView",
			"Graphics/Common/Prefab/",
			argments
		);
	}

    //  リスト作成
    IEnumerator _createList(List<L_PAYMENT_ITEM> listProductId, List<string> storeList)
    {
        // Builds the scrolling list. The parameter listProductId holds item records, while
        // this.listProductId is the field of product IDs filled here. An item appears only if its
        // ID is in storeList, and login bonus items are dropped in the quest report scene.
        AssetBundle _assetBundle = null;
        Sprite _sprite = null;
        GridObj.SetActive(false);
        ListObj.SetActive(true);
	    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH);
		GameObject.Find("ProductList").GetComponent<Image>().sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "shop_main_bg"));
		GameObject.Find("ProductList").GetComponent<Image>().GetComponent<Image>().type = Image.Type.Sliced;
        GameObject.Find("ProductList").GetComponent<Image>().color = new Color(255,255,255,255);

        // The field is cleared and filled again in step with the item names below, so indexes from
        // earlier builds do not carry over.
        if (this.listProductId == null) { this.listProductId = new List<string>(); }
        this.listProductId.Clear();
        int _nListCnt = 0;
        foreach (L_PAYMENT_ITEM item in listProductId.ToArray())
        {
            if (storeList.Contains(item.PRODUCT_ID))
            {
                // Items with a LOGIN_BONUS_ID of 1 or more are skipped in the quest report scene
                // and do not advance the name counter, so the indexes stay in line.
                if (item.LOGIN_BONUS_ID >= 1 && MC_Master.nSceneNum == MC_Define.SCENE_QUEST_REPORT)
                {
                   //制限対象のバナーについては、除外処理
                    continue;
                }
                GameObject itemwindowprehub;
				// Items with a description use the prefab that has a description field. A null or
				// empty string counts as having none.
				if(!string.IsNullOrEmpty(item.DESCRIPTION))
				{
					itemwindowprehub = (GameObject)Resources.Load("Graphics/Shop/Prefab/itemDesWindow");
				}else{
					itemwindowprehub = (GameObject)Resources.Load("Graphics/Shop/Prefab/itemWindow");
				}
                // The new object is added as the last child of ProductList, so items appear in the
                // order of the local data.
                GameObject itemWindowInstns = Instantiate(itemwindowprehub);
                itemWindowInstns.transform.SetParent(GameObject.Find("ProductList").transform);
                itemWindowInstns.transform.localScale = Vector3.one;
                itemWindowInstns.transform.Find("itemNameText").GetComponent<Text>().text = item.PRODUCT_NAME;
                itemWindowInstns.transform.Find("itemPriceValue").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("PriceMark") + item.PRICE.ToString();
				if (!string.IsNullOrEmpty(item.DESCRIPTION))
				{
					// A BUY_CNT above -1 puts the purchase count into the {0} placeholder; for
					// example BUY_CNT 1 with LIMIT_CNT 3 gives "(1/3)". With -1 the description is
					// shown unchanged, placeholder included.
					if (item.BUY_CNT > -1)
					{
						itemWindowInstns.transform.Find("itemPriceDescription").GetComponent<Text>().text = item.DESCRIPTION.Replace("{0}", "(" + item.BUY_CNT + "/" + item.LIMIT_CNT.ToString() + ")");
					}else{
						itemWindowInstns.transform.Find("itemPriceDescription").GetComponent<Text>().text = item.DESCRIPTION ;
					}
				}
                // The ID and the object are added together, so the object's index in
                // listItemWindowInstns matches the ID's index in listProductId.
                this.listProductId.Add(item.PRODUCT_ID);
                listItemWindowInstns.Add(itemWindowInstns);
                GameObject mikuCoinPictObj = itemWindowInstns.transform.Find("mikuCoinPict").gameObject;
     
				if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
				{
                    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH);
                    _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "shop_menu_bg"));
                    itemWindowInstns.GetComponent<Image>().sprite = _sprite;
                    itemWindowInstns.GetComponent<Image>().type = Image.Type.Sliced;
                    itemWindowInstns.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts02");
                    _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", item.ASSET_NAME));
                    mikuCoinPictObj.GetComponent<Image>().sprite = _sprite;
                    mikuCoinPictObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);//こちらはColor入力を行っていないのでここで対応する
                 } 
				else
				{
          _sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", string.Format("{0}.png", "shop_menu_bg"));
					itemWindowInstns.GetComponent<Image>().sprite = _sprite;
					itemWindowInstns.GetComponent<Image>().type = Image.Type.Sliced;
					itemWindowInstns.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts02");
                    _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", item.ASSET_NAME));
                    mikuCoinPictObj.GetComponent<Image>().sprite = _sprite;
					mikuCoinPictObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
				}

				//終了日	END_DATE
				itemWindowInstns.transform.Find("itemEndTime").GetComponent<Text>().text = setPaymentEndTime(item.END_DATE);


                //購入する		PRODUCT_ID
                UnityEngine.Events.UnityAction action = () => { OnPaymentClick(itemWindowInstns); };
                // The lambda captures this item's object, so the click passes the right plate to
                // OnPaymentClick.
                itemWindowInstns.GetComponent<Button>().onClick.AddListener(action);
                // The number at the end of the name is the item's index in listProductId;
                // OnPaymentClick removes every non-digit to read it back, for example
                // "itemWindowInstns2" gives index 2.
                itemWindowInstns.name = "itemWindowInstns" + _nListCnt;
                _nListCnt++;
            }
        }

        // Notes and legal sprites are filled after the items exist; waiting one frame before
        // reparenting lets the item objects take their place first.
        loadSpritesForObjs();
        yield return new WaitForEndOfFrame();
		if(Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_ENABLED") == "1" &&
		    !String.IsNullOrEmpty(Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_BANNER_URL")))
		{
			if(MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
			{
				// Each object is reparented under List after the items, which places it as the
				// last child, so the bonus banner, legal text and notes come after the product
				// entries.
				PaymentLoginBonusObj.transform.SetParent(GameObject.Find("List").transform);
				PaymentLoginBonusObj.transform.localScale = Vector3.one;
			}
			else
			{
				PaymentLoginBonusObj.SetActive(false);
			}
		}
		else
        {
            PaymentLoginBonusObj.SetActive(false);
        }
		
		
        // The legal text and notes follow the items at the end of the list.
        LawsAndRegulationsObj.transform.SetParent(GameObject.Find("List").transform);
        LawsAndRegulationsObj.transform.localScale = Vector3.one;
        ListShopNotesObj.transform.SetParent(GameObject.Find("List").transform);
        ListShopNotesObj.transform.localScale = Vector3.one;

		ListObj.GetComponent<Image>().color = new Color(255,255,255,255);
		// The list is scrolled back to the top, and bCreateList then lets _updateDialogAgeCheck
		// show the page.
		GameObject.Find("List").GetComponent<RectTransform>().localPosition = Vector3.zero;
		bCreateList = true;
    }
	
    //  テーブルを作成
    private void _createGrid(List<L_PAYMENT_ITEM> listProductId, List<string> storeList)
    {
        // The grid stops after six items; matching items beyond the sixth are not shown and their
        // IDs are not added.
        const int itemArrangementConstant = 6; //1ページ当たりのグリッド生成数

        int _nListCnt;
        AssetBundle _assetBundle=null;
        Sprite _sprite=null;
        GridObj.SetActive(true);
        ListObj.SetActive(false);
	    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH);
		GameObject.Find("ProductTable").GetComponent<Image>().sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "shop_main_bg"));
	    GameObject.Find("ProductTable").GetComponent<Image>().GetComponent<Image>().type = Image.Type.Sliced;
	    GameObject.Find("ProductTable").GetComponent<Image>().color = new Color(255, 255, 255, 255);

        if (this.listProductId == null) { this.listProductId = new List<string>(); }
        this.listProductId.Clear();

        _nListCnt = 0; //総数
        // Unlike the list, the grid keeps login bonus items in the quest report scene and shows no
        // end time.
        foreach (L_PAYMENT_ITEM item in listProductId.ToArray())
        {
            if (storeList.Contains(item.PRODUCT_ID))
            {
                GameObject itemwindowprehub;
                itemwindowprehub=(GameObject)Resources.Load("Graphics/Shop/Prefab/item");
                GameObject itemWindowInstns = Instantiate(itemwindowprehub);
                itemWindowInstns.transform.SetParent(GameObject.Find("ProductTable").transform);
                itemWindowInstns.transform.localScale = Vector3.one;
                itemWindowInstns.transform.Find("itemNameText").GetComponent<Text>().text = item.PRODUCT_NAME;
                itemWindowInstns.transform.Find("itemPriceValue").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("PriceMark") + item.PRICE.ToString();
                this.listProductId.Add(item.PRODUCT_ID);
                listItemWindowInstns.Add(itemWindowInstns);
                GameObject mikuCoinPictObj = itemWindowInstns.transform.Find("mikuCoinPict").gameObject;
				if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
				{
                    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH);
                    _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "shop_menu_bg"));
                    itemWindowInstns.GetComponent<Image>().sprite = _sprite;
                    itemWindowInstns.GetComponent<Image>().type = Image.Type.Sliced;
                    itemWindowInstns.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                    _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts02");
                    _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", item.ASSET_NAME));
                    mikuCoinPictObj.GetComponent<Image>().sprite = _sprite;
                    mikuCoinPictObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                 }
				else
				{
                    _sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", string.Format("{0}.png", "shop_menu_bg"));
					itemWindowInstns.GetComponent<Image>().sprite = _sprite;
					itemWindowInstns.GetComponent<Image>().type = Image.Type.Sliced;
					itemWindowInstns.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                    // In the quest report scene the item image also comes from the MC_SP_Quest
                    // sprite set instead of the uiparts02 bundle.
                    _sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", string.Format("{0}.png", item.ASSET_NAME));
                    mikuCoinPictObj.GetComponent<Image>().sprite = _sprite;
					mikuCoinPictObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

				}

				
				//購入する		PRODUCT_ID
                UnityEngine.Events.UnityAction action = () => { OnPaymentClick(itemWindowInstns); };
                itemWindowInstns.GetComponent<Button>().onClick.AddListener(action);
                itemWindowInstns.name = "itemWindowInstns" + _nListCnt;
                _nListCnt++;

                // The counter is compared after it is incremented, so the loop stops right after
                // the sixth item is created.
                if (_nListCnt == itemArrangementConstant)
                {
                    break;
                }
            }
        }
        loadSpritesForObjs();
        GridObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        // Marks the build as finished for _updateDialogAgeCheck, just as _createList does.
        bCreateList = true;
    }

    //  更新処理
    private void _updateSetup()
    {
		// A stored value of 1 skips the age dialog and loads the list at once; any other value
		// shows the dialog and hides the product list until it is answered.
		if (PlayerPrefs.GetInt(DIALOG_AGE_CHECK, 0) == 1)
		{
			eState = E_STATE.WAIT;
			goProductList = GameObject.Find("ProductList");
			getMasterPaymentApiCallBack();
		}
		else
		{
			// The dialog is opened before the state changes, and its answer is handled in
			// onWindowClick under the name ageVerification.
			AgeVerifiDialog(DialogType.ageVerification);
			eState = E_STATE.DIALOG_AGECHECK;
			goProductList = GameObject.Find("ProductList");
			goProductList.SetActive(false);
		}
    }

	private void _updateDialogAgeCheck()
	{
		//初期化終わってない場合は処理を飛ばす
		if (!bCreateList || bAgeDialogDraw)
		{
			return;
		}
		// The list must be built and the age dialog closed before the page accepts purchases;
		// until then this runs again each frame.
		isInitEnd = true;
		eState = E_STATE.WAIT;
		goProductList.SetActive(true);
	}

	//年齢確認で購入不可となった場合
	private void sendBackSceneToMyPage()
	{
		// In the quest report scene cHome is null, so only the exit animation starts.
		if (null != cHome)
		{
			//マイページへ戻す
			cHome.changePage(cHome.getPrevPage());
		}
		ePhase = E_PHASE.ACT_OUT;
	}

    //  "<"のタップ時の処理
    public void OnBackButtonClick()
    {
        // Acts only once until something clears bBackButton; it also stays blocked while a
        // purchase is in progress.
        if (bBackButton == false)
        {
            bBackButton = true;
            if (cFooter != null)
            {
                cFooter.bFooterButton = true;
            }
			if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
			{
                cHome.changePage(cHome.getPrevPage());
            }
            else
            {

            }
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    //  購入ボタン押したとき
    private void OnPaymentClick(GameObject goPlate)
    {
        // Taps are ignored unless the page is in WAIT, so nothing new starts during a purchase,
        // the age check or setup.
        if (eState != E_STATE.WAIT) { return; }
        // The index comes from the digits in the tapped object's name; names with no digits make
        // int.Parse throw.
        nProductIdx = int.Parse(Regex.Replace(goPlate.name, "[^0-9]", ""));
        bBackButton = true;
        if (cFooter != null)
        {
            cFooter.bFooterButton = false; //フッター使用不能
        }
        // The selected ID must be a key in diclPaymentItemList, which holds when both were filled
        // by the same _loadItemList run.
        ProductId = listProductId[nProductIdx];
        OnPaymentClickDialog();
    }


    //　購入するとき
    private void OnPaymentClickDialog()
    {
        // Becomes true only for login bonus items while the server time lies within the configured
        // closed period.
        bool realTimePaymentBonusStop = false;    //決済ログインボーナス配布中か

        //決済ログインボーナスバナー購入時のチェック
        if (diclPaymentItemList[ProductId].LOGIN_BONUS_ID >= 1)
        {
            // Both times must be set; if either is empty, the item is never blocked.
            string openTime = Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_SHOP_CLOSE_START_TIME");
            string closeTime = Singleton<MC_CommonSetting>.getInstance.Get("PAYMENT_LOGIN_BONUS_SHOP_CLOSE_END_TIME");
            //期間が未設定の場合は停止中と判断しない
            if (!String.IsNullOrEmpty(openTime) && !String.IsNullOrEmpty(closeTime))
            {
                //現在時刻の取得
                DateTime nowDateTime = MC_Clock.getServerTime();
                //購入開始時刻・終了時刻の取得
                DateTime start = DateTime.Parse(openTime);
                // The bounds are inclusive: with a period from 10:00 to 12:00 and a server time of
                // exactly 12:00, the purchase is blocked. DateTime.Parse throws on a value it
                // cannot read.
                DateTime end = DateTime.Parse(closeTime);

                //購入開始、終了時刻の範囲内であれば配布中と判断する
                if (start <= nowDateTime && nowDateTime <= end)
                {
                    realTimePaymentBonusStop = true;
                }
            }
        }

        //決済ログインボーナス配布中
        if (realTimePaymentBonusStop)
        {
            // Blocked items get a single-button notice; onWindowClick then returns the page to
            // WAIT and frees the back button.
            Dialog(DialogType.PaymentLoginBonusNoPayment);
        }
        else
        {
            //dialog出力
            Dictionary<string, string> buttondic = new Dictionary<string, string>();
            string DestinationTitle = Singleton<MC_CommonText>.getInstance.Get("Payment_DialogTitle");
            // A PURCHASE_TEXT from the item is preferred; when it is empty, the product name
            // followed by the shared ItemBuy text is used.
            string DestinationText = diclPaymentItemList[ProductId].PURCHASE_TEXT;
            if (String.IsNullOrEmpty(diclPaymentItemList[ProductId].PURCHASE_TEXT))
            {
                DestinationText = diclPaymentItemList[ProductId].PRODUCT_NAME + Singleton<MC_CommonText>.getInstance.Get("ItemBuy");
            }
            buttondic.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Payment_BuyCancel"));
            buttondic.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Payment_BuyOK"));
            // The confirmation is named OnPaymentClick, and onWindowClick starts the real store
            // purchase only when that dialog reports button type ONE.
            _createErrorDialog("OnPaymentClick", (int)E_ERROR.NONE, DestinationTitle, DestinationText, 
                                          MC_WindowMng.E_BTN_TYPE.TWO, buttondic);
        }
    }

    //		特定商取引法表記へのリンクの実処理
	public void OnLinkToTousyouhou()
	{
		if (Singleton<MC_WindowMng>.getInstance.isDrawWindow()) { return; }
        Dictionary<string, string> argments = new Dictionary<string, string>();
        // The TokushoURL setting is a format string whose {0} becomes the web base URL with a
        // trailing slash; ignored while another window is shown.
        string _url = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("TokushoURL"), Singleton<MC_Config>.getInstance.sWebUrl + "/");
        argments.Add("WebViewURL", _url);
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE,
            "Win_WebView",
            "Graphics/Common/Prefab/",
            argments
		);
	}
	//		資金決済法表記へのリンクの実処理
	public void OnLinkToKessaihou()
	{
		if (Singleton<MC_WindowMng>.getInstance.isDrawWindow()) { return; }
        Dictionary<string, string> argments = new Dictionary<string, string>();
        // Same pattern as above, using the ShikinURL setting.
        string _url = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("ShikinURL"), Singleton<MC_Config>.getInstance.sWebUrl + "/");
        argments.Add("WebViewURL", _url);
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE,
            "Win_WebView",
            "Graphics/Common/Prefab/",
            argments
		);
	}

    //  キャンセルダイアログを閉じたとき
    public void OnClose_CancelDialog()
    {
      // Only the state is reset; the back button and footer flags keep their values.
      eState = E_STATE.WAIT;
    }

    //  決済の終了時間表示
    public string setPaymentEndTime(string endtime)
    {
        // Returns an empty string when no end date is given or when more than 60 whole days
        // remain; otherwise the localised countdown text with the end date filled in.
        string Countdowntext = string.Empty;
        if (!string.IsNullOrEmpty(endtime))
        {
            DateTime nowTime = MC_Clock.getServerTime();
            DateTime endTime = DateTime.Parse(endtime);
            // Days counts whole days only: 60 days 23 hours gives 60, so the text shows, while 61
            // days gives 61 and returns empty. An end date in the past gives a negative count and
            // still shows.
            TimeSpan dateDiff = endTime - nowTime;
            string endTimeText = endTime.ToString("yyyy年MM月dd日 HH:mm:ss");

            //経過日数
            if (dateDiff.Days > 60)
            {
                return Countdowntext;
            }
            else if (dateDiff.Days <= 60)
            {
                Countdowntext = Singleton<MC_CommonText>.getInstance.Get("Payment_Count", endTimeText);
            }
        }
        return Countdowntext;
    }

    //  購入処理用Dialog処理
    public void Dialog(DialogType type, E_ERROR eDetail = E_ERROR.NONE)
    {
        // Each dialog is named after its message key, which is the name onWindowClick switches on
        // when it is closed.
        Dictionary<string, string> argments = new Dictionary<string, string>();

        string message = string.Empty;

        switch (type)
        {
            
        // Unknown types fall through to the error message, whose close handler sends the user to
        // the title scene.
        case DialogType.Error:
        default:
            message = Singleton<MC_CommonText>.getInstance.Get("Message_Payment_Error");
            argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
            _createErrorDialog("Message_Payment_Error", (int)E_ERROR.NONE, string.Empty, message, 
                               MC_WindowMng.E_BTN_TYPE.ONE, argments);
            break;
            
		case DialogType.NoSupport:
			  message = Singleton<MC_CommonText>.getInstance.Get("Message_Payment_NoSupport");
         argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
         _createErrorDialog("Message_Payment_NoSupport", (int)E_ERROR.NONE, string.Empty, message, 
         MC_WindowMng.E_BTN_TYPE.ONE, argments);
            break;
            
        case DialogType.Cancel:
              message = Singleton<MC_CommonText>.getInstance.Get("Message_Payment_Cancel");
         argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
         _createErrorDialog("Message_Payment_Cancel", (int)E_ERROR.NONE, string.Empty, message, 
         MC_WindowMng.E_BTN_TYPE.ONE, argments);
            break;

        case DialogType.Success:
         message = Singleton<MC_CommonText>.getInstance.Get("Message_Payment_Success");
         argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
         _createErrorDialog("Message_Payment_Success", (int)E_ERROR.NONE, string.Empty, message, 
         MC_WindowMng.E_BTN_TYPE.ONE, argments);
            break;

        case DialogType.NoPayment:
                        message = Singleton<MC_CommonText>.getInstance.Get("Message_Payment_NoPayment");
         argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
         _createErrorDialog("Message_Payment_NoPayment", (int)E_ERROR.NONE, string.Empty, message, 
         MC_WindowMng.E_BTN_TYPE.ONE, argments);
            break;

        case DialogType.PaymentLoginBonusNoPayment:
            message = Singleton<MC_CommonText>.getInstance.Get("Message_PaymentLoginBonus_NoPayment");
            argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
            _createErrorDialog("Message_PaymentLoginBonus_NoPayment", (int)E_ERROR.NONE, string.Empty, message,
                MC_WindowMng.E_BTN_TYPE.ONE, argments);
            break;
        }
    }

    //  年齢確認用Dialog処理
    public void AgeVerifiDialog(DialogType type)
    {
        // Age prompts show No on the left and Yes on the right; Error and unknown types show a
        // close-only message named Error, which also returns to the title scene when closed.
        string title = string.Empty;
        string message = string.Empty;
        string no = Singleton<MC_CommonText>.getInstance.Get("No");
        string yes = Singleton<MC_CommonText>.getInstance.Get("Yes");

        Dictionary<string, string> argments = new Dictionary<string, string>();

        switch (type)
        {

            case DialogType.Error:
            default:
                argments.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
                _createErrorDialog("Error", (int)E_ERROR.NONE, string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_NoSelectCard"),
                                   MC_WindowMng.E_BTN_TYPE.ONE, argments);
                break;

            case DialogType.ageVerification:
                title = Singleton<MC_CommonText>.getInstance.Get("StoneShop_ageVerifi_Title");
                message = Singleton<MC_CommonText>.getInstance.Get("StoneShop_ageVerifi_Desc");
                argments.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
                argments.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
                // Answered in onWindowClick: button type ONE accepts and loads the list; any other
                // leads to the under-20 question.
                _createErrorDialog("ageVerification", (int)E_ERROR.NONE, title, message, 
                                              MC_WindowMng.E_BTN_TYPE.TWO, argments);
                break;

            case DialogType.forUnder20:
                title = Singleton<MC_CommonText>.getInstance.Get("StoneShop_forUnder20_Title");
                message = Singleton<MC_CommonText>.getInstance.Get("StoneShop_forUnder20_Desc");
                argments.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
                argments.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
               _createErrorDialog("forUnder20", (int)E_ERROR.NONE, title, message,
                                  MC_WindowMng.E_BTN_TYPE.TWO, argments);
                break;
        }
    }

    //　復元中メッセージ
    public void NowRecoveryDialog() {
        string message = Singleton<MC_CommonText>.getInstance.Get("Message_Payment_Recover");
    }

    //ダイアログ作製処理
    public RewardDialog CreateRewardDialogLarge(List<L_BONUS_REWARD> lBonusRewardList )
    {
        // The reward dialog is created from Resources and placed under the MikucoinShop object, so
        // that object must exist in the scene.
        GameObject dialogInstance = Instantiate((GameObject)Resources.Load(Path_RewardDialogLargePrefab));
        dialogInstance.name = "RewardDialog_L";
        dialogInstance.transform.SetParent(GameObject.Find("MikucoinShop").transform);
        dialogInstance.transform.localScale = Vector3.one;
        dialogInstance.SetActive(true);
        RewardDialog rewardDialog = dialogInstance.GetComponent<RewardDialog>();
        rewardDialog.InitScrollViewDialog(lBonusRewardList);
        return rewardDialog;
    }

	//購入時の測定コード
	public void SendPartyTrackPaymentEvent(string PRODUCTID)
	{
		Dictionary<string, object> whereMap = new Dictionary<string, object>();
		whereMap.Add ("PRODUCT_ID", PRODUCTID);
		List<L_PAYMENT_ITEM> PaymentItemDatas = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT_ITEM>(whereMap);
		if (PaymentItemDatas != null && PaymentItemDatas.Count > 0)
		{
		}
	}


	//ショップ用ボタン反映
	public void PaymentStart()
	{
		// Sends the same master payment request as Start, so its reply runs the store setup again.
		GetMasterPaymentAPI _getMasterPaymentApi = new GetMasterPaymentAPI(_onGetMasterPaymentAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("GetMasterPaymentAPI", _getMasterPaymentApi);
		Singleton<MC_ApiMng>.getInstance.request("GetMasterPaymentAPI");
	}

	// 購入API送信
	public void SendPayBuyingAPI()
	{
		// Api準備
		PayBuyingAPI _IOSPayBuyingApi = new PayBuyingAPI(LPayment.PRODUCT_ID
													, LPayment.PAYMENT_ID
													, LPayment.RECEIPT_ID
													, LPayment.IOS_RECEIPT
													, LPayment.ANDROID_SIGNED_DATA
													, LPayment.ANDROID_SIGNATURE
													, _onPayBuyingAPI);
		// Built from LPayment, so SetLocalData must run first; the reply goes to _onPayBuyingAPI.
		Singleton<MC_ApiMng>.getInstance.createApi("PayBuyingAPI", _IOSPayBuyingApi);
		Singleton<MC_ApiMng>.getInstance.request("PayBuyingAPI");
	}

	// 購入完了API送信
	public void PayCompleteAPI()
	{
		// Api準備
		PayCompleteAPI _IOSPayCompleteApi = new PayCompleteAPI(LPayment.PRODUCT_ID, LPayment.PAYMENT_ID, LPayment.RECEIPT_ID, "3", _onPayCompleteAPI);
		// Called from _onPayBuyingAPI after the server's record has replaced LPayment; the reply
		// goes to _onPayCompleteAPI.
		Singleton<MC_ApiMng>.getInstance.createApi("PayCompleteAPI", _IOSPayCompleteApi);
		Singleton<MC_ApiMng>.getInstance.request("PayCompleteAPI");
	}

	public void GetAssetBundle()
	{
		// Looks up the uiparts entry in the bundle list; a missing key throws. _loadImage gets the
		// loaded bundle.
		GetAssetBundleAPI _getAssetBundle = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[PAYMENT_LOGIN_BONUS_BANNER_ASSET_PATH], _loadImage);
		Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_uiparts", _getAssetBundle);
		Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_uiparts");
	}

	private void _loadImage(string sKey, AssetBundle assetBundle)
	{
		if (null == assetBundle) { return; }
		// The quest report scene enters SETUP only after this bundle has loaded; a null bundle
		// leaves the page in its current state.
		eState = E_STATE.SETUP;
	}

	//ショップ用ボタン反映API
	private void _onGetMasterPaymentAPI(bool bConnect)
	{
		// A failed request leaves eState at NONE, so the page never builds its items.
		if (!bConnect) { return; }

		//ストアセットアップ
        IAPMng.m_Singleton.InitializeIAP();

		//ショップ-支払い設定用
		if (MC_Master.nSceneNum == MC_Define.SCENE_QUEST_REPORT)
		{
			// アセットバンドル取得
			GetAssetBundle();
		}
		else
		{
			// Outside the quest report scene the bundles are used as they are, and setup starts on
			// the next Update.
			eState = E_STATE.SETUP;
		}
	}

	//該当ショップアイテムのDB取得API
	private void _onGetMasterPaymentAPIResult(bool bConnect)
	{
		if (!bConnect) { return; }
		// Last step of the purchase chain: the page returns to WAIT and the success dialog opens.
		eState = E_STATE.WAIT;
        Dialog(DialogType.Success, E_ERROR.NONE);
	}

	//ボタン読込みの前処理
	private void getMasterPaymentApiCallBack()
	{
		//リスト取得開始
		StartCoroutine(_loadItemList());
	}

    //PayBuyingAPI
    private void _onPayBuyingAPI(bool bConnect)
    {
        if (!bConnect) { return; }
        // On success the server's record replaces LPayment before PayCompleteAPI reads it; with no
        // data on the server the local record is deleted, and other codes change nothing.
        if (Singleton<MC_GameData>.getInstance.cResult.CODE == (int)COMMON_CODE.CORRECT)
        {
            //DB登録
            SetLocalData(Singleton<MC_GameData>.getInstance.cL_Payment);
            this.PayCompleteAPI();
        }
        else if (Singleton<MC_GameData>.getInstance.cResult.CODE == (int)COMMON_CODE.DBDATA_IS_NOT)
        {
            //削除 ダイアログはAPIで出るので対応なし
            DelLoalData();
        }
        else
        {
        }
    }

	//PayCompleteAPI
    private void _onPayCompleteAPI(bool bConnect)
    {
        if (!bConnect) { return; }
        // The local record is deleted only on success, but user info is refreshed in every case,
        // which leads on to the success dialog.
        if (Singleton<MC_GameData>.getInstance.cResult.CODE == (int)COMMON_CODE.CORRECT)
        {
            //削除
            DelLoalData();
        }
        else
        {

        }

        // The back button is freed, while the footer button flag is set to false.
        bBackButton = false;
        if (cFooter != null)
        {
            cFooter.bFooterButton = false;
        }

		GetUserInfoAPI _getUserInfoApi = new GetUserInfoAPI(_onGetUserInfoAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("GetUserInfoAPI", _getUserInfoApi);
		Singleton<MC_ApiMng>.getInstance.request("GetUserInfoAPI");
    }

	//GetUserInfoAPI
    private void _onGetUserInfoAPI(bool bConnect)
    {
        if (!bConnect) { return; }
        // Fetches the master data again after user info; its callback is the success handler, not
        // the setup one.
        GetMasterPaymentAPI _getMasterPaymentApi = new GetMasterPaymentAPI(_onGetMasterPaymentAPIResult);
        Singleton<MC_ApiMng>.getInstance.createApi("GetMasterPaymentAPI_Result", _getMasterPaymentApi);
        Singleton<MC_ApiMng>.getInstance.request("GetMasterPaymentAPI_Result");
    }

	//PayBuyingRestoreAPI
    private void _onPayBuyingRestoreAPI(bool bConnect)
    {
        if (!bConnect)
        {
            // A failed request deletes the local record only when the result code asks for a
            // restore; otherwise the record is kept for a later attempt.
            if (Singleton<MC_GameData>.getInstance.cResult.CODE == (int)COMMON_CODE.NEED_RESTORE)
            {
                //削除
                DelLoalData();
            }
            return;
        }

        if (Singleton<MC_GameData>.getInstance.cResult.CODE == (int)COMMON_CODE.CORRECT)
        {
            // The completion request is built from values read from the first local record before
            // DelLoalData below runs; an empty local list throws here. The record is deleted
            // whether or not the code was CORRECT.
            L_PAYMENT _localData = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT>()[0];
            PayCompleteAPI _completeAPI = new PayCompleteAPI(_localData.PRODUCT_ID,
                                                                _localData.PAYMENT_ID,
                                                                _localData.RECEIPT_ID,
                                                                "3", _onPayCompleteRestoreAPI);
            Singleton<MC_ApiMng>.getInstance.createApi("PayCompleteRestoreAPI", _completeAPI);
            Singleton<MC_ApiMng>.getInstance.request("PayCompleteRestoreAPI");
        }
        //削除
        DelLoalData();
    }

	//PayCompleteRestoreAPI
    private void _onPayCompleteRestoreAPI(bool bConnect)
    {
        // Same shape as _onPayCompleteAPI, but it follows with the restore version of the user
        // info request.
        if (!bConnect) { return; }
        if (Singleton<MC_GameData>.getInstance.cResult.CODE == (int)COMMON_CODE.CORRECT)
        {
            //削除
            DelLoalData();
        }
        else
        {

        }
        // ユーザー情報取ってくる
        GetUserInfoAPI _getUserInfoApi = new GetUserInfoAPI(_onGetUserInfoRestoreAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("GetUserInfoRestoreAPI", _getUserInfoApi);
        Singleton<MC_ApiMng>.getInstance.request("GetUserInfoRestoreAPI");
    }

	//GetUserInfoRestoreAPI
    private void _onGetUserInfoRestoreAPI(bool bConnect)
    {
        if (!bConnect) { return; }
        if (cHome != null)
        {
            // Home refreshes the user status when it exists, that is, outside the quest report
            // scene.
            cHome.UpdateUserStatus();
        }

        // AppStoreでレシート検証し、成功したら、消耗品となる商品を認識させる処理
        if (PProduct != null)
        {
            // Only a product handed to requestRestore is confirmed here; for new purchases this
            // step never runs.
            IAPMng.m_Singleton.ConfirmPendingPurchase(PProduct);
        }
    }

	//決済ログインボーナス用アセットバンドル取得後
	private void _onGetAssetBundlePaymentLoginBonus(string sKey, AssetBundle assetBundle)
	{
		// Once the payment login bonus bundle is present, this asks the server whether a bonus is
		// waiting.
		if (null == assetBundle) { return; }
        // 受け取り確認
        CheckPaymentLoginBonusAPI _CheckPaymentLoginBonusAPI = new CheckPaymentLoginBonusAPI(_onCheckPaymentLoginBonusAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("CheckPaymentLoginBonusAPI", _CheckPaymentLoginBonusAPI);
		Singleton<MC_ApiMng>.getInstance.request("CheckPaymentLoginBonusAPI");
	}

	private void _onCheckPaymentLoginBonusAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
        // A positive login count opens the bonus window with only the payment login bonus flag set
        // to True.
        if (Singleton<MC_GameMaster>.getInstance.nPaymentLoginBonusLoginCount > 0)
        {
            Dictionary<string, string> argments = new Dictionary<string, string>();
            argments.Add("LoginBonusFlag", "False");
            argments.Add("RookieBonusFlag", "False");
            argments.Add("ComebackBonusFlag", "False");
            argments.Add("PaymentLoginBonusFlag", "True");
            Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_PaymentLoginBonus",
                                          "Graphics/Common/Prefab/", argments, onWindowClick);
        }
	}

    //  DB登録
    public void SetLocalData(L_PAYMENT lPayment)
    {
        // Sets LPayment as well as saving the record, which the API builders depend on.
        LPayment = lPayment;
        Singleton<MC_LocalData>.getInstance.saveData(lPayment);
    }

    //  DB削除
    public void DelLoalData()
    {
        // Removes every stored L_PAYMENT, not only the current one.
        Singleton<MC_LocalData>.getInstance.removeData<L_PAYMENT>();
    }

    //  DB取得
    public L_PAYMENT GetLoalData()
    {
        // Returns the first stored record and throws when none exists; GetLocalPayment below
        // returns null instead.
        L_PAYMENT _DB = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT>()[0];
        return _DB;
    }

	//  DB取得（DB未登録の場合はnull）
	public L_PAYMENT GetLocalPayment()
	{
		List<L_PAYMENT> paymentList = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT>();
		// An empty store gives null, so callers can tell that no purchase is pending.
		if (paymentList.Count == 0)
		{
			return null;
		}
		return paymentList[0];
	}

	//  ダイアログ作製処理
	private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type
									, Dictionary<string, string> _buttondic)
	{
		// Title and message are added first; if the button map repeats either key, Dictionary.Add
		// throws.
		Dictionary<string, string> argments = new Dictionary<string, string>();
		argments.Add(MC_WindowMng.KEY_TITLE, title);
		argments.Add(MC_WindowMng.KEY_MESSAGE, message);
		if (_buttondic != null)
		{
			foreach (string item in _buttondic.Keys)
			{
				argments.Add(item, _buttondic[item]);
			}
		}
		// The window is opened in CHANGE mode with onWindowClick as all four callbacks, so every
		// button of every dialog opened here comes back to onWindowClick.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
											 name, argments, type, 0,
											 onWindowClick, onWindowClick,
											 onWindowClick, onWindowClick);
	}

	// GUIイベント
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Routes each closed dialog by its object name, which matches the name passed to
		// _createErrorDialog or addLoadPrefab; names not listed fall to default, which restores
		// WAIT and the buttons.
		switch (go.name)
		{
        case "Message_Payment_NoSupport":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			// Unsupported devices and general errors close the window and return to the title
			// scene.
			Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
            break;
        case "Message_Payment_Cancel":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			// After a cancel the page is usable again: WAIT, back button free and footer enabled.
			eState = E_STATE.WAIT;
			bBackButton = false;
			if (cFooter != null)
			{
				cFooter.bFooterButton = true;
			}
            break;
        case "Message_Payment_Error":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
            break;
		case "Message_Payment_Success":
			// Outside the quest report scene a success shows bonus rewards if present, otherwise
			// runs the payment login bonus check, otherwise rebuilds the list.
			if (MC_Master.nSceneNum != MC_Define.SCENE_QUEST_REPORT)
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow();
				cHome.UpdateUserStatus();
				//決済購入のログインボーナス配布分のリワード情報がある場合(アイテム課金)
				if (Singleton<MC_GameMaster>.getInstance.sBonus != null)
				{
					// Reward data from MC_GameMaster.sBonus takes precedence over the login bonus
					// check.
					CreateRewardDialogLarge(Singleton<MC_GameMaster>.getInstance.sBonus);	
				}
				else if (Singleton<MC_GameMaster>.getInstance.nLoginBonusId >= 1)
				{
					//アップデートで作成したアセットバンドルチェック
					if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("payment_login_bonus"))
					{
						// 決済ログインボーナス配布中用アセットバンドルがローカルに保存されていない場合は、ダウンロードしに行く
						GetAssetBundleAPI _getAssetBundle = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2["payment_login_bonus"],
						_onGetAssetBundlePaymentLoginBonus);
						// The payment_login_bonus bundle is downloaded only when missing; either
						// way the flow reaches CheckPaymentLoginBonusAPI.
						Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_payment_login_bonus", _getAssetBundle);
						Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_payment_login_bonus");
					}
					else
					{
						// 受け取り確認
						CheckPaymentLoginBonusAPI _CheckPaymentLoginBonusAPI = new CheckPaymentLoginBonusAPI(_onCheckPaymentLoginBonusAPI);
						Singleton<MC_ApiMng>.getInstance.createApi("CheckPaymentLoginBonusAPI", _CheckPaymentLoginBonusAPI);
						Singleton<MC_ApiMng>.getInstance.request("CheckPaymentLoginBonusAPI");
					}
				}
				else
				{
					// データがない場合はリロード
					Reload();
				}
			}
			else
			{
				// In the quest report scene the window is not closed here and control passes
				// straight to actQuestBack.
				actQuestBack();
			}
			break;
		case "Message_Payment_NoPayment":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			eState = E_STATE.WAIT;
			bBackButton = false;
			if (cFooter != null)
			{
				cFooter.bFooterButton = true;
			}
			break;
        case "Message_PaymentLoginBonus_NoPayment":
            Singleton<MC_WindowMng>.getInstance.closeWindow();
            eState = E_STATE.WAIT;
            bBackButton = false;
            if (cFooter != null)
            {
                cFooter.bFooterButton = true;
            }
            break;
		case "Error":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
			break;
		case "ageVerification":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			// Type ONE means the age was confirmed: the list loads and the flag is saved so the
			// dialog is not shown again; otherwise the under-20 question follows.
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				getMasterPaymentApiCallBack();
				PlayerPrefs.SetInt(DIALOG_AGE_CHECK, 1);
				PlayerPrefs.Save();
			}
			else
			{
				AgeVerifiDialog(DialogType.forUnder20);
			}
			break;
		case "forUnder20":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				getMasterPaymentApiCallBack();
				PlayerPrefs.SetInt(DIALOG_AGE_CHECK, 1);
				PlayerPrefs.Save();
			}
			else
			{
				// Declining the second question leaves the shop; nothing is saved, so the age
				// dialog appears again next time.
				sendBackSceneToMyPage();
			}
			break;
		case "OnPaymentClick":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			// Type ONE buys the product at nProductIdx and enters BUY; any other answer returns to
			// WAIT and frees the buttons.
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				//実際の購入処理
				IAPMng.m_Singleton.BuyProductID(listProductId[nProductIdx]);
				// BUY keeps OnPaymentClick from accepting taps until purchaseFailed or a dialog
				// handler sets WAIT again.
				eState = E_STATE.BUY;
			}
			else
			{
				eState = E_STATE.WAIT;
				bBackButton = false;
				if (cFooter != null)
				{
					cFooter.bFooterButton = true;
				}
			}
			break;
		default:
			// Unlisted dialog names, including the reward and bonus windows, get the same reset as
			// a cancel.
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			eState = E_STATE.WAIT;
			bBackButton = false;
			if (cFooter != null)
			{
				cFooter.bFooterButton = true;
			}

			break;
		}
	}
	
    /// <summary>
    /// ショップページクローズ用
    /// </summary>
    /// <param name="act"></param>
    public void setQuestBackAction(UnityEngine.Events.UnityAction act)
	{
		// Needed for the quest report scene, where both Update and the success dialog call this
		// action without a null check.
		actQuestBack = act;
	}
}
