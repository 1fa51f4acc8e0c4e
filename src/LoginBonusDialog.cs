/*
 * Shows a login bonus dialog for one of five kinds: regular monthly, 7-day with an optional
 * monthly-total block, rookie, comeback or payment. setParam picks the kind by setting flags from
 * string parameters. Update runs a phase machine. DATADL requests the kind's asset bundle through
 * the API manager when it is not yet loaded, then waits for a callback to set the sub-phase to
 * END. DRAW builds the view once through InitView, starts stamp coroutines and moves to PLAY,
 * where the dialog idles. CloseDialog is the button handler: rookie and comeback step through
 * today, stamp and next-bonus screens before notifying Home and closing the window. The flags must
 * be set before the first Update reaches DATADL, because every phase branches on them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// InitView, _updateDataDL and CloseDialog test the flags in the same order: regular, 7-day,
/// rookie, comeback, then payment, so the earliest true flag decides the view. SetBonusIcons
/// instead tests the payment flag first. If payment and another flag are both true, the grid gets
/// payment stamps while the rest of the view follows the earlier flag.
/// </summary>
public class LoginBonusDialog : MC_WinBase {
	//****************************************************************
	// 定数
	//****************************************************************
	private const string PaymentLoginBonusAssetPath = "payment_login_bonus";
	private const string ComebackBonusAssetPath = "comeback_bonus";
	private const string RookieBonusAssetPath = "rookie_bonus";
	/// <summary>
	/// Bundle holding the OK button sprite. InitView loads from it for every kind, not only the
	/// regular one.
	/// </summary>
	private const string UIAssetPath = "uiparts";
	private const string Path_Label = "OKButton";
	/// <summary>
	/// Layer number assigned to the dialog's own GameObject at the end of InitView. It does not
	/// apply to its children.
	/// </summary>
	private const int Layer_ForeGround = 12;
	/// <summary>
	/// Sets the size of bonusIcons and serves as the payment kind's last-day test. A payment login
	/// count of 30 picks the Lastday title, and 29 picks the Today title.
	/// </summary>
	private const int MaxLoginBonus = 30;
    /// <summary>
    /// Sprite name without extension; ".png" is appended when it is loaded from the uiparts bundle.
    /// </summary>
    private const string OKButtonSpriteName = "_UI_Dialog_Button_No";
	//****************************************************************
	// enum宣言
	//****************************************************************
	private enum E_PHASE
	{
        /// <summary>
        /// Start sets DATADL directly, so the dialog begins past SETUP. Update does nothing for
        /// SETUP or PLAY and has no case for END. Once DRAW has run, only CloseDialog changes what
        /// is shown.
        /// </summary>
        SETUP =0,
		DATADL,		// データダウンロード
		DRAW,		// 描画
        PLAY,       // 演出再生中
		END,		// 終了
	}

	private enum E_SUB_PHASE_DATADL
	{
		/// <summary>
		/// Held while a bundle request is outstanding. Only one of the _onGetAssetBundle callbacks
		/// moves it on to END.
		/// </summary>
		WAIT = 0,				// 待機
		SETUP,					// セットアップ
		API_GET_ASSET_BUNDLE_ROOKIE_BONUS,			// APIアクセス
        API_GET_ASSET_BUNDLE_COMEBACK_BONUS,            // APIアクセス
        API_GET_ASSET_BUNDLE_PAYMENT_LOGIN_BONUS,            // APIアクセス
		END,					// 終了
	};

	//****************************************************************
	// パブリック変数
	//****************************************************************
	public bool bLoginBonusFlag;
    /// <summary>
    /// 7-day bonus. DATADL jumps to END without a request, so its sprites come from the UIParts02
    /// bundle and the monthly reward bundle, which InitView reads directly.
    /// </summary>
    public bool b7daysBonusFlag;
    private const string UIPath = "UIParts02";
    private const string StampSpriteName = "LoginBonus_Stamp";
    private const string BubbleSpriteName = "LoginBonus_Bubble";
    private const string CharacterSpriteName = "LoginBonus_Jaxy";
    /// <summary>
    /// Grid cells are filled by row position: row n of the loaded table goes to bonusIcons[n]. A
    /// table therefore needs no more rows than this array has slots. Null slots are skipped inside
    /// SetBonusIcons.
    /// </summary>
    public LoginBonusDialog_PartsComponent[] bonusIcons = new LoginBonusDialog_PartsComponent[MaxLoginBonus];
    public string BackgroundSpriteName;
    public string TableSpriteName;
    public Text TitleLabel;
    public Text SubTitleLabel;
    public GameObject BonusSheet;
    public Text TodayMessageLabel;
    public Text TomorrowMessageLabel;
    public Image BonusBadgeSprite;
    public Image BackGroundSprite;
    /// <summary>
    /// Its child named Text becomes OkButtonLabel in InitView, replacing any label set in the
    /// inspector. The 7-day view without a monthly block also moves this button.
    /// </summary>
    public GameObject OKButton;
    public Image OKButtonSprite;
    public Text OkButtonLabel;
    /// <summary>
    /// InitView reassigns this from the BonusDetail/MelopyImg/Image child for rookie and comeback.
    /// CloseDialog swaps its sprite on the next-bonus step, so that step relies on InitView having
    /// run first.
    /// </summary>
    public Image MelopySprite;
    private string sPlatform = "Android";

    /// <summary>
    /// Rookie, comeback and payment each request their own bundle in DATADL when it is not already
    /// loaded, and each uses its own phase field in CloseDialog.
    /// </summary>
    public bool bRookieBonusFlag;
    public bool bComebackBonusFlag;
    public bool bPaymentLoginBonusFlag;

    //****************************************************************
    // プライベート変数
    //****************************************************************
    private E_PHASE ePhase;
	/// <summary>
	/// Steps of the DATADL phase. Start resets it to SETUP and the bundle callbacks set it to END.
	/// </summary>
	private E_SUB_PHASE_DATADL eSubPhase;
    /// <summary>
    /// InitView sets TODAY. Each CloseDialog call then advances TODAY to ANIM, ANIM to TOMORROW,
    /// and any other value to END with the window closed. _updateDraw sets SETUP just before
    /// InitView overwrites it.
    /// </summary>
    public enum E_ROOKIE_BONUS_PHASE
    {
        SETUP = 0,
        TODAY,		// 本日分
        ANIM,		// 演出中
        TOMORROW,		// 明日分
        END,		// 終了
    };
    /// <summary>
    /// Steps the same way as the rookie phases, driven by the comeback branch of CloseDialog.
    /// </summary>
    public enum E_COMEBACK_BONUS_PHASE
    {
        SETUP = 0,
        TODAY,		// 本日分
        ANIM,		// 演出中
        TOMORROW,		// 明日分
        END,		// 終了
    };
    /// <summary>
    /// InitView sets ANIM directly for payment, since its stamp coroutine already starts in
    /// _updateDraw. CloseDialog then sets END and closes on the first tap.
    /// </summary>
    public enum E_PAYMENT_LOGIN_BONUS_PHASE
    {
        SETUP = 0,
        TODAY,		// 本日分
        ANIM,		// 演出中
        TOMORROW,		// 明日分
        END,		// 終了
    };
    public enum E_7DAYS_BONUS_PHASE
    {
        SETUP = 0,
        TODAY,		// 本日分
        ANIM,		// 演出中
        TOMORROW,		// 明日分
        END,		// 終了
    };
    /// <summary>
    /// Public like the other phase fields, so its value can also be changed from outside this
    /// class. CloseDialog's next step depends only on what it holds.
    /// </summary>
    public E_ROOKIE_BONUS_PHASE eRookieBonusPhase;
    public E_COMEBACK_BONUS_PHASE eComebackBonusPhase;
    public E_PAYMENT_LOGIN_BONUS_PHASE ePaymentLoginBonusPhase;

    /// <summary>
    /// Cell whose row has status 2, recorded by SetBonusIcons. With several such rows the last one
    /// processed wins. It stays null when no row has status 2, and every PushStamp start checks for
    /// that.
    /// </summary>
    private LoginBonusDialog_PartsComponent todayBonus;
    /// <summary>
    /// The 7-day monthly reward cell. It is set only when SetBonusIcons gets bMonthBonus true
    /// together with a status-2 row while the 7-day flag is on.
    /// </summary>
    private LoginBonusDialog_PartsComponent monthBonus;
    /// <summary>
    /// Read by SetBonusIcons for every non-payment cell with a status other than 0. InitView
    /// therefore loads it before filling the grid; cells filled earlier would get whatever value it
    /// held then.
    /// </summary>
    private Sprite stampSprite;

    /// <summary>
    /// Payment stamps: the on sprite for statuses 1 and 2, the off sprite for status 0. They are
    /// loaded in the payment branch of InitView before the grid loop.
    /// </summary>
    private Sprite paymentStampOnSprite;
    private Sprite paymentStampOffSprite;
    private const string PaymentLoginStampOnSpriteName = "Mikucollepass_Stamp_on";
    private const string PaymentLoginStampOffSpriteName = "Mikucollepass_Stamp_off";


    protected Dictionary<string, Sprite> tempSpriteDic;

    //****************************************************************
    // プロトタイプ宣言
    //****************************************************************
    /// <summary>
    /// 初期化
    /// </summary>
    //============================================================
    private void Awake()
	{
	}

	/// <summary>
	/// 初期化2
	/// </summary>
	//============================================================
	private void Start()
	{
		// The sub-phase is reset first, so the first DATADL frame starts from its SETUP step
		// rather than a leftover value.
		eSubPhase = E_SUB_PHASE_DATADL.SETUP;
		ePhase = E_PHASE.DATADL;
	}

    private void OnDestroy() {
    }

    //=============================================================
    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
	{

        // フェーズの切り替え
        switch ( ePhase )
		{
		//============================
		// SETUP
		//============================
		case E_PHASE.SETUP:
			break;
		//============================
		// データダウンロード
		//============================
		case E_PHASE.DATADL:
			// Runs every frame until it sets DRAW, either at once for the regular kind or after
			// END is reached.
			_updateDataDL();
			break;
		//============================
		// DRAW
		//============================
		case E_PHASE.DRAW :
			// Runs once, because _updateDraw ends by switching to PLAY.
			_updateDraw();
			break;
		//============================
		// 再生中
		//============================
		case E_PHASE.PLAY :
			// Idle phase. Stamps and screen changes from here on come from CloseDialog.
			break;
		}
	}

	//=============================================================
	/// <summary>
	/// データダウンロード
	/// </summary>
	private void _updateDataDL()
	{
        // The regular kind needs no download, so drawing starts on the next frame.
        if (bLoginBonusFlag == true) {
            ePhase = E_PHASE.DRAW;
            return;
        }
        // Trace for a rookie dialog whose bundle is already loaded. Frame 1: SETUP sets END. Frame
        // 2: END sets DRAW. Frame 3: _updateDraw builds the view. When the bundle must be fetched,
        // the sub-phase sits at WAIT until the callback sets END.
        switch (eSubPhase) {
            case E_SUB_PHASE_DATADL.SETUP:
                // WAIT is the default, so the switch idles after issuing a request. It also stays
                // WAIT when none of the four flags below is true.
                eSubPhase = E_SUB_PHASE_DATADL.WAIT;
                // The 7-day kind makes no request here. Its bundles are read directly by InitView,
                // so they need to be loaded by then.
                if (b7daysBonusFlag == true) {
                    eSubPhase = E_SUB_PHASE_DATADL.END;
                }
                else if (bRookieBonusFlag == true)
                {
                    // Only a bundle that is not yet loaded is requested. A loaded one goes
                    // straight to END.
                    if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(RookieBonusAssetPath) == false)
                    {
                        // The request is built from the entry stored under the same key and
                        // carries the callback that sets END on success.
                        GetAssetBundleAPI mAssetApi = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[RookieBonusAssetPath], _onGetAssetBundleRookieBonus);
					    // The API is registered under a name and then requested by that same name,
					    // so both strings must match.
					    Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_rookie_bonus", mAssetApi);
					    Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_rookie_bonus");
                    }
                    else
                    {
                        eSubPhase = E_SUB_PHASE_DATADL.END;
                    }
                }
                else if (bComebackBonusFlag == true)
                {
                    if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(ComebackBonusAssetPath) == false)
                    {
                        // Same pattern as the rookie request, using the comeback key, callback and
                        // API name.
                        GetAssetBundleAPI mAssetApi = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[ComebackBonusAssetPath], _onGetAssetBundleComebackBonus);
					    Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_comeback_bonus", mAssetApi);
					    Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_comeback_bonus");
                    }
                    else
                    {
                        eSubPhase = E_SUB_PHASE_DATADL.END;
                    }
                }
                else if (bPaymentLoginBonusFlag == true)
                {
                    if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(PaymentLoginBonusAssetPath) == false)
                    {
                        // Same pattern again for the payment key, callback and API name.
                        GetAssetBundleAPI mAssetApi = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[PaymentLoginBonusAssetPath], _onGetAssetBundlePaymentLoginBonus);
					    Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_payment_login_bonus", mAssetApi);
					    Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_payment_login_bonus");
                    }
                    else
                    {
                        eSubPhase = E_SUB_PHASE_DATADL.END;
                    }
                }
            break;
        // Reached on the frame after a callback or a cached-bundle check sets END. Drawing starts
        // one frame later.
        case E_SUB_PHASE_DATADL.END:
			ePhase = E_PHASE.DRAW;
			break;
        }
	}

	//=============================================================
	/// <summary>
	/// 描画
	/// </summary>
	private void _updateDraw()
	{
        // The rookie, comeback and payment phases are reset to SETUP here. InitView then
        // overwrites them with TODAY, TODAY and ANIM respectively.
        if (bRookieBonusFlag == true)
        {
            eRookieBonusPhase = E_ROOKIE_BONUS_PHASE.SETUP;
        }
        if (bComebackBonusFlag == true)
        {
            eComebackBonusPhase = E_COMEBACK_BONUS_PHASE.SETUP;
        }
        if (bPaymentLoginBonusFlag == true)
        {
            ePaymentLoginBonusPhase = E_PAYMENT_LOGIN_BONUS_PHASE.SETUP;
        }
        if (b7daysBonusFlag == true)
        {
            ePaymentLoginBonusPhase = E_PAYMENT_LOGIN_BONUS_PHASE.SETUP;
        }
        // InitView has to run before the stamp coroutines start, because it is what sets
        // todayBonus and monthBonus through SetBonusIcons.
        InitView();
        // For the regular kind, today's stamp starts without waiting for a tap.
        if (bLoginBonusFlag == true)
        {
            if (todayBonus != null)
            {
                StartCoroutine(todayBonus.PushStamp());
            }
        }
        // For the 7-day kind, both the daily cell and the monthly reward cell start together.
        // Either is skipped when no status-2 row was found for it.
        if (b7daysBonusFlag == true)
        {
            if (todayBonus != null)
            {
                StartCoroutine(todayBonus.PushStamp());
            }
            if (monthBonus != null)
            {
                StartCoroutine(monthBonus.PushStamp());
            }
        }
        // Payment also starts its stamp here. Rookie and comeback are absent from this method
        // because their stamp starts on the first CloseDialog tap.
        if (bPaymentLoginBonusFlag == true)
        {
            if (todayBonus != null)
            {
                StartCoroutine(todayBonus.PushStamp());
            }
        }
        // Leaves DRAW so this method never runs again for this dialog.
        ePhase = E_PHASE.PLAY;
	}

	/// <summary>
	/// パラメタ設定
	/// </summary>
	/// <param name="dicParam"></param>
	public override void setParam(Dictionary<string, string> dicParam)
	{
		// ダイアログパラメタ
		if (dicParam != null)
		{
			// A null dicParam leaves every flag as it was. An absent or null key also keeps the
			// current value, except for the 7-day flag, which is reset to false. bool.Parse
			// accepts "True" or "False" in any letter case and throws FormatException on other
			// text such as "1".
			if (dicParam.ContainsKey("LoginBonusFlag") == true && dicParam["LoginBonusFlag"] != null)
			{
				bLoginBonusFlag = bool.Parse(dicParam["LoginBonusFlag"]);
			}
			if (dicParam.ContainsKey("7daysBonusFlag") == true && dicParam["7daysBonusFlag"] != null)
			{
				b7daysBonusFlag = bool.Parse(dicParam["7daysBonusFlag"]);
			}
            else
            {
                // Unlike the other flags, a missing 7-day key always clears the flag.
                b7daysBonusFlag = false;
            }
            if (dicParam.ContainsKey("RookieBonusFlag") == true && dicParam["RookieBonusFlag"] != null)
            {
                bRookieBonusFlag = bool.Parse(dicParam["RookieBonusFlag"]);
            }
            if (dicParam.ContainsKey("ComebackBonusFlag") == true && dicParam["ComebackBonusFlag"] != null)
            {
                bComebackBonusFlag = bool.Parse(dicParam["ComebackBonusFlag"]);
            }
            if (dicParam.ContainsKey("PaymentLoginBonusFlag") == true && dicParam["PaymentLoginBonusFlag"] != null)
            {
                bPaymentLoginBonusFlag = bool.Parse(dicParam["PaymentLoginBonusFlag"]);
            }
        }
	}


    /// <summary>
    /// Builds the whole view for the active kind. It sets the background, stamp sprites and OK
    /// text, fills the grid from the kind's local table through SetBonusIcons, and joins the item
    /// rows into one message. The title and message labels are formatted after the branch chain,
    /// and finally the phase fields are set so CloseDialog knows its first step.
    /// </summary>
    public void InitView()
    {
        //=============================================================
        //  No
        //=============================================================
        AssetBundle assetBundle = null;
        Sprite sprite = null;
        // The bundle returned here is used without a null check, so the uiparts bundle has to be
        // loaded before this runs.
        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath.ToLower());
        OKButtonSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", OKButtonSpriteName));
        // Replaces the inspector value with the child named Text. The later null checks on
        // OkButtonLabel then guard only against a missing Text component.
        OkButtonLabel = OKButton.transform.Find("Text").gameObject.GetComponent<Text>();
        // Filled per kind inside the branches and combined after them into the message labels.
        string sBonusMessageTemplate = string.Empty;
        string sBonusTitle = string.Empty;
        string todayMessage = string.Empty;
        if (bLoginBonusFlag == true)
        {
            //=============================================================
            //  バックグラウンド
            //=============================================================
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIPath.ToLower());
            // The background sprite name comes from game master data rather than a constant, and
            // it is stored in BackgroundSpriteName.
            BackgroundSpriteName = Singleton<MC_GameMaster>.getInstance.sLoginBonusBackground;
            BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", BackgroundSpriteName));
            //ログインボーナススタンプ
            stampSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", StampSpriteName));
            //OKボタン
            if (OkButtonLabel != null)
            {
                OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("OkButtonText");
            }
            //ログインボーナスデータ
            List<L_LOGIN_BONUS> loginBonusList = Singleton<MC_LocalData>.getInstance.loadData<L_LOGIN_BONUS>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusList.Count > 0)
            {
                Sprite sBonusSprite = null;
                // Rows are placed in list order. Row 0 goes to the first cell.
                for (int cnt = 0; cnt < loginBonusList.Count; cnt++)
                {
                    // sBonusSprite stays null, so every grid cell's BonusIcon is set to null. Only
                    // the count, the stamp and the visibility carry row data.
                    SetBonusIcons(bonusIcons[cnt], loginBonusList[cnt].LOGIN_COUNT, sBonusSprite, loginBonusList[cnt].GET_STATUS);
                }
            }
            //ボーナステキスト
            sBonusMessageTemplate = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_LoginBonus_OutputTemplate");
            // The title template is formatted later with the newline-prefixed item list as its
            // first argument.
            sBonusTitle = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_LoginBonus");

            List<L_LOGIN_BONUS_ITEM_INFO> loginBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_LOGIN_BONUS_ITEM_INFO>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusItemInfoList.Count > 0)
            {
                // The first item is appended bare and later ones after " , ". With a template of
                // "{0}x{1}" and items A×3 and B×1, the result is "Ax3 , Bx1".
                int cnt = 1;
                foreach (L_LOGIN_BONUS_ITEM_INFO login_bonus in loginBonusItemInfoList)
                {
                    if (cnt == 1)
                    {
                        //ログインボーナスアイテムデータ
                        todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    else
                    {
                        todayMessage = todayMessage + " , " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    cnt++;
                }
            }
        }
        else if (b7daysBonusFlag == true)
        {
            //=============================================================
            //  7daysログインボーナス
            //=============================================================
            //=============================================================
            // 背景
            //=============================================================
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIPath.ToLower());
            // The 7-day sprites all come from the UIParts02 bundle until the monthly reward bundle
            // replaces assetBundle below.
            BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "background"));
            // 今月のボーナスタイトル
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "login_title"));
            // transform.Find returns null for a missing child, so each hard-coded path like this
            // one must exist in the dialog, or the following .gameObject throws.
            base.gameObject.transform.Find("7daysBonus/Title").gameObject.GetComponent<Image>().sprite = sprite;
            // 今月のボーナス表テーブルテクスチャ
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "login_sheet_bg"));
            base.gameObject.transform.Find("7daysBonus/BonusSheet").gameObject.GetComponent<Image>().sprite = sprite;
            //背景
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", Singleton<MC_GameMaster>.getInstance.sLoginBonus7DaysBackground));
            base.gameObject.transform.Find("7daysBonus/BonusSheet/BG").gameObject.GetComponent<Image>().sprite = sprite;
            //ログインボーナススタンプ
            stampSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", StampSpriteName));
            //OKボタン
            if (OkButtonLabel != null)
            {
                // The OK label uses the 7-day text key instead of the regular one.
                OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("LoginBonus7Days_OkButtonText");
            }
            //ログインボーナスデータ
            List<L_LOGIN_BONUS_7DAYS> loginBonusList = Singleton<MC_LocalData>.getInstance.loadData<L_LOGIN_BONUS_7DAYS>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusList.Count > 0)
            {
                Sprite sBonusSprite = null;
                for (int cnt = 0; cnt < loginBonusList.Count; cnt++)
                {
                    // Same row-to-cell placement as the regular grid, read from the 7-day table.
                    SetBonusIcons(bonusIcons[cnt], loginBonusList[cnt].LOGIN_COUNT, sBonusSprite, loginBonusList[cnt].GET_STATUS);
                }
            }
            //注意事項
            base.gameObject.transform.Find("7daysBonus/Attention/Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_LoginBonus7Days_Attention");

            //月間ログインボーナスデータ
            List<L_LOGIN_BONUS> monthLoginBonusList = Singleton<MC_LocalData>.getInstance.loadData<L_LOGIN_BONUS>(null, MC_LocalData.E_CONDITION.AND);

            // The monthly reward name decides the layout. When it is set, the monthly-total block
            // is filled. When it is null or empty, that block is hidden and the 7-day sheet is
            // moved.
            if (string.IsNullOrEmpty(Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardName) == false)
            {
                // 月間ボーナス表タイトル
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheet_bonus_title"));
                base.gameObject.transform.Find("MonthTotalBonus/Title").gameObject.GetComponent<Image>().sprite = sprite;
                // 月間ボーナス表テーブル
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "login_sheet_bg"));
                base.gameObject.transform.Find("MonthTotalBonus/BonusDetail").gameObject.GetComponent<Image>().sprite = sprite;
                // カードを入手
                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardAssetPath.ToLower());
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardAssetName.ToLower()));
                base.gameObject.transform.Find("MonthTotalBonus/BonusSheet/LoginBonus_ItemParts/BonusIcon").gameObject.GetComponent<Image>().sprite = sprite;
                // A negative attribute type skips the attribute icon. Any other value adds one on
                // top of the reward icon.
                if (Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardCardAttributeType >= 0)
                {
                    GameObject attributeBase = base.gameObject.transform.Find("MonthTotalBonus/BonusSheet/LoginBonus_ItemParts/BonusIcon").gameObject;
                    MC_Master.createAttributeIcon(Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardCardAttributeType, "m", attributeBase, SpriteAlignment.Center, 0.0f, 0.0f, 40.0f);
                }
                LoginBonusDialog_PartsComponent obtainParts = base.gameObject.transform.Find("MonthTotalBonus/BonusSheet/LoginBonus_ItemParts").gameObject.GetComponent<LoginBonusDialog_PartsComponent>();
                // Row 0 of the monthly table drives the reward cell, so that table needs at least
                // one row here. Passing true sends a status-2 row to monthBonus rather than
                // todayBonus, which keeps the 7-day grid's today cell intact.
                SetBonusIcons(obtainParts, monthLoginBonusList[0].LOGIN_COUNT, sprite, monthLoginBonusList[0].GET_STATUS, true);

                // 月間ボーナスコンボ回数
                base.gameObject.transform.Find("MonthTotalBonus/BonusDetail/BonusComboText/Text").gameObject.GetComponent<Text>().text = string.Format(Singleton<MC_CommonText>.getInstance.Get("LoginBonus7Days_LoginComboText"), Singleton<MC_GameMaster>.getInstance.nLoginComboCount);
                // ログイン+コンボの合計数
                base.gameObject.transform.Find("MonthTotalBonus/BonusDetail/BonusMonthTotalText/Text").gameObject.GetComponent<Text>().text = string.Format(Singleton<MC_CommonText>.getInstance.Get("LoginBonus7Days_LoginMonthTotalText"), Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalCount, Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardDays);
                // 御礼テキスト
                base.gameObject.transform.Find("MonthTotalBonus/BonusDetail/BonusDetailText/Text").gameObject.GetComponent<Text>().text = string.Format(Singleton<MC_CommonText>.getInstance.Get("Message_LoginBonus7Days_MonthBonus"), Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardDays, Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardName);
            }
            else
            {
                // Without a monthly reward, the 7-day sheet and the OK button move to fixed spots
                // at y 85 and y 300, and the monthly block is hidden. Both localPosition and
                // anchoredPosition are written, and the anchoredPosition write comes last.
                base.gameObject.transform.Find("7daysBonus").gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 85.0f, 0.0f);
                base.gameObject.transform.Find("7daysBonus").gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 85.0f);
                OKButton.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 300.0f, 0.0f);
                OKButton.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 300.0f);
                base.gameObject.transform.Find("MonthTotalBonus").gameObject.SetActive(false);
            }

            //ログインボーナスアイテムデータ
            List<L_LOGIN_BONUS_ITEM_INFO> loginBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_LOGIN_BONUS_ITEM_INFO>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusItemInfoList.Count > 0)
            {
                // Same joining as the regular branch, first item bare and the rest after " , ",
                // using the 7-day branch's template variable.
                int cnt = 1;
                foreach (L_LOGIN_BONUS_ITEM_INFO login_bonus in loginBonusItemInfoList)
                {
                    if (cnt == 1)
                    {
                        todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    else
                    {
                        todayMessage = todayMessage + " , " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    cnt++;
                }
            }
        }
        else if (bRookieBonusFlag == true)
        {
            //=============================================================
            //  バックグラウンド
            //=============================================================
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(RookieBonusAssetPath.ToLower());
            // The Today background is loaded here. CloseDialog switches to the Tomorrow background
            // on the next-bonus step.
            BackgroundSpriteName = Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundToday;
            BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", BackgroundSpriteName));
            //ログインボーナススタンプ
            stampSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", StampSpriteName));
            //メロピー画像
            MelopySprite = base.gameObject.transform.Find("BonusDetail/MelopyImg/Image").gameObject.GetComponent<Image>();
            // CloseDialog replaces this image with Melopie_Fan on the next step.
            MelopySprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Melopie_Happy"));
            //OKボタン
            if (OkButtonLabel != null)
            {
                // The button first reads as a next button. CloseDialog switches it to the OK text
                // once the next-bonus screen is shown.
                OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("RookieBonus_NextButtonText");
            }
            //ログインボーナスデータ
            List<L_ROOKIE_BONUS> loginBonusList = Singleton<MC_LocalData>.getInstance.loadData<L_ROOKIE_BONUS>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusList.Count > 0)
            {
                Sprite sBonusSprite = null;
                for (int cnt = 0; cnt < loginBonusList.Count; cnt++)
                {
                    // Rookie rows use BONUS_COUNT rather than LOGIN_COUNT for the cell's count.
                    SetBonusIcons(bonusIcons[cnt], loginBonusList[cnt].BONUS_COUNT, sBonusSprite, loginBonusList[cnt].GET_STATUS);
                }
            }
            //ボーナステキスト
            sBonusMessageTemplate = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_RookieBonus_OutputTemplate");
            sBonusTitle = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_RookieBonus_Today");
            // 注意事項
            base.gameObject.transform.Find("Attention/Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_RookieBonus_Attention");
            //ボーナステキスト
            base.gameObject.transform.Find("BonusDetail/BonusTitle/Text").gameObject.GetComponent<Text>().text = "今回のボーナスは…";
            List<L_ROOKIE_LOGIN_BONUS_ITEM_INFO> loginRookieBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_ROOKIE_LOGIN_BONUS_ITEM_INFO>(null, MC_LocalData.E_CONDITION.AND);
            if (loginRookieBonusItemInfoList.Count > 0)
            {
                // Joined with " , ". The next-bonus list built in CloseDialog uses " / " instead.
                int cnt = 1;
                foreach (L_ROOKIE_LOGIN_BONUS_ITEM_INFO login_bonus in loginRookieBonusItemInfoList)
                {
                    if (cnt == 1)
                    {
                        //ログインボーナスアイテムデータ
                        todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    else
                    {
                        todayMessage = todayMessage + " , " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    cnt++;
                }
            }
        }
        else if (bComebackBonusFlag == true)
        {
            //=============================================================
            //  バックグラウンド
            //=============================================================
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ComebackBonusAssetPath.ToLower());
            // The comeback branch mirrors the rookie one, with the comeback bundle, tables and
            // text keys.
            BackgroundSpriteName = Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundToday;
            BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", BackgroundSpriteName));
            //ログインボーナススタンプ
            stampSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", StampSpriteName));
            //メロピー画像
            MelopySprite = base.gameObject.transform.Find("BonusDetail/MelopyImg/Image").gameObject.GetComponent<Image>();
            MelopySprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Melopie_Happy"));
            //OKボタン
            if (OkButtonLabel != null)
            {
                OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("ComebackBonus_NextButtonText");
            }
            //ログインボーナスデータ
            List<L_COMEBACK_BONUS> loginBonusList = Singleton<MC_LocalData>.getInstance.loadData<L_COMEBACK_BONUS>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusList.Count > 0)
            {
                Sprite sBonusSprite = null;
                for (int cnt = 0; cnt < loginBonusList.Count; cnt++)
                {
                    // Comeback rows also use BONUS_COUNT for the cell's count.
                    SetBonusIcons(bonusIcons[cnt], loginBonusList[cnt].BONUS_COUNT, sBonusSprite, loginBonusList[cnt].GET_STATUS);
                }
            }
            //ボーナステキスト
            sBonusMessageTemplate = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_ComebackBonus_OutputTemplate");
            sBonusTitle = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_ComebackBonus_Today");
            // 注意事項
            base.gameObject.transform.Find("Attention/Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_ComebackBonus_Attention");
            //ボーナステキスト
            base.gameObject.transform.Find("BonusDetail/BonusTitle/Text").gameObject.GetComponent<Text>().text = "今回のボーナスは…";
            List<L_COMEBACK_LOGIN_BONUS_ITEM_INFO> loginComebackBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_COMEBACK_LOGIN_BONUS_ITEM_INFO>(null, MC_LocalData.E_CONDITION.AND);
            if (loginComebackBonusItemInfoList.Count > 0)
            {
                int cnt = 1;
                foreach (L_COMEBACK_LOGIN_BONUS_ITEM_INFO login_bonus in loginComebackBonusItemInfoList)
                {
                    if (cnt == 1)
                    {
                        //ログインボーナスアイテムデータ
                        todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    else
                    {
                        todayMessage = todayMessage + " , " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    cnt++;
                }
            }
        }
        else if (bPaymentLoginBonusFlag == true)
        {
            //=============================================================
            //  バックグラウンド
            //=============================================================
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(PaymentLoginBonusAssetPath.ToLower());
            // Payment uses its own stamp pair instead of stampSprite.
            BackgroundSpriteName = Singleton<MC_GameMaster>.getInstance.sPaymentLoginBonusBackground;
            BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", BackgroundSpriteName));
            //スタンプ
            paymentStampOnSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", PaymentLoginStampOnSpriteName));
            paymentStampOffSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", PaymentLoginStampOffSpriteName));
            //OKボタン
            if (OkButtonLabel != null)
            {
                OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("PaymentLoginBonus_OkButtonText");
            }
            //ログインボーナスデータ
            List<L_PAYMENT_LOGIN_BONUS> loginBonusList = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT_LOGIN_BONUS>(null, MC_LocalData.E_CONDITION.AND);
            if (loginBonusList.Count > 0)
            {
                Sprite sBonusSprite = null;
                for (int cnt = 0; cnt < loginBonusList.Count; cnt++)
                {
                    SetBonusIcons(bonusIcons[cnt], loginBonusList[cnt].BONUS_COUNT, sBonusSprite, loginBonusList[cnt].GET_STATUS);
                }
            }
            //ボーナステキスト
            sBonusMessageTemplate = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_PaymentLoginBonus_OutputTemplate");
            // Only an exact count of 30 picks the last-day title. Any other count, higher or
            // lower, gets the Today title.
            if (Singleton<MC_GameMaster>.getInstance.nPaymentLoginBonusLoginCount == MaxLoginBonus)
            {
                sBonusTitle = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_PaymentLoginBonus_Lastday");
            }
            else
            {
                sBonusTitle = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_PaymentLoginBonus_Today");
            }
            List<L_PAYMENT_LOGIN_BONUS_ITEM_INFO> loginPaymentBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_PAYMENT_LOGIN_BONUS_ITEM_INFO>(null, MC_LocalData.E_CONDITION.AND);
            if (loginPaymentBonusItemInfoList.Count > 0)
            {
                // Same " , " joining, using the payment item table and template.
                int cnt = 1;
                foreach (L_PAYMENT_LOGIN_BONUS_ITEM_INFO login_bonus in loginPaymentBonusItemInfoList)
                {
                    if (cnt == 1)
                    {
                        //ログインボーナスアイテムデータ
                        todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    else
                    {
                        todayMessage = todayMessage + " , " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                    }
                    cnt++;
                }
            }
        }
        if (TitleLabel != null)
        {
            // The month number is converted to text and passed as the argument for the title text.
            TitleLabel.text = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_LoginBonus", Singleton<MC_GameMaster>.getInstance.nLoginBonusLoginMonth.ToString());
        }

        if (TodayMessageLabel != null)
        {
            // {0} receives a newline followed by the joined items, so the item list starts on its
            // own line under the title text.
            if (bLoginBonusFlag == true)
            {
                TodayMessageLabel.text = string.Format(sBonusTitle, "\n" +  todayMessage);
            }
            else if (b7daysBonusFlag == true)
            {

            }
            else if (bRookieBonusFlag == true)
            {
                // The tomorrow label is hidden. {0} gets the rookie login count and {1} the joined
                // items, and the same list is also written into the BonusDetail message.
                TomorrowMessageLabel.gameObject.SetActive(false);
                TodayMessageLabel.text = string.Format(sBonusTitle, Singleton<MC_GameMaster>.getInstance.nRookieBonusLoginCount, todayMessage);
                base.gameObject.transform.Find("BonusDetail/BonusMessage/Text").gameObject.GetComponent<Text>().text = todayMessage;
            }
            else if (bComebackBonusFlag == true)
            {
                // Same layout as rookie, with the comeback login count as {0}.
                TomorrowMessageLabel.gameObject.SetActive(false);
                TodayMessageLabel.text = string.Format(sBonusTitle, Singleton<MC_GameMaster>.getInstance.nComebackBonusLoginCount, todayMessage);
                base.gameObject.transform.Find("BonusDetail/BonusMessage/Text").gameObject.GetComponent<Text>().text = todayMessage;
            }
            else if (bPaymentLoginBonusFlag == true)
            {
                // Payment passes the joined items as the only argument. The tomorrow label stays
                // as it was.
                TodayMessageLabel.text = string.Format(sBonusTitle, todayMessage);
            }
        }
        this.gameObject.layer = Layer_ForeGround;
        // TODAY makes the first tap in CloseDialog start the stamp for rookie and comeback.
        if (bRookieBonusFlag == true)
        {
            eRookieBonusPhase = E_ROOKIE_BONUS_PHASE.TODAY;
        }
       if (bComebackBonusFlag == true)
       {
           eComebackBonusPhase = E_COMEBACK_BONUS_PHASE.TODAY;
       }
       if (bPaymentLoginBonusFlag == true)
       {
           // Payment starts at ANIM because its stamp is already started in _updateDraw. Its
           // CloseDialog branch does not read this value.
           ePaymentLoginBonusPhase = E_PAYMENT_LOGIN_BONUS_PHASE.ANIM;
       }
    }

    /// <summary>
    /// Writes one cell from one data row: the count, the icon, and a stamp chosen by getStatus. A
    /// status-2 cell is also remembered for the stamp coroutine. bMonthBonus only matters for
    /// status 2 with the 7-day flag set.
    /// </summary>
    public void SetBonusIcons(LoginBonusDialog_PartsComponent bonusPars, int bonusCount, Sprite iconSprite, int getStatus, bool bMonthBonus = false)
    {
        // A null slot in bonusIcons is skipped silently, so a row with no matching cell shows
        // nothing.
        if (bonusPars == null)
        {
            return;
        }
        bonusPars.BonusCount = bonusCount;
        bonusPars.BonusIcon = iconSprite;
        // Payment mapping: 0 gives the off stamp, 1 the on stamp, and 2 the on stamp made
        // transparent and remembered as todayBonus. Any other status leaves the cell untouched,
        // including its active state.
        if (bPaymentLoginBonusFlag == true)
        {
            if (getStatus == 0){
                bonusPars.BonusStamp = paymentStampOffSprite;
                bonusPars.gameObject.SetActive(true);
            }
            else if (getStatus == 1)
            {
                bonusPars.BonusStamp = paymentStampOnSprite;
                bonusPars.gameObject.SetActive(true);
            }
            else if (getStatus == 2)
            {
                bonusPars.BonusStamp = paymentStampOnSprite;
                Color alpha;
                // Alpha 0 hides today's stamp when the cell is first shown. todayBonus keeps the
                // cell for the later PushStamp call.
                alpha.a = 0.0f;
                alpha.r = 255.0f;
                alpha.g = 255.0f;
                alpha.b = 255.0f;
                bonusPars.StampSprite.color = alpha;
                todayBonus = bonusPars;
                bonusPars.gameObject.SetActive(true);
            }
            else
            {

            }
        }
        else
        {
            // Non-payment mapping: status 0 leaves BonusStamp unchanged, and any other status gets
            // stampSprite. Status 2 is also made transparent and remembered.
            if (getStatus != 0)
            {
                bonusPars.BonusStamp = stampSprite;
                if (getStatus == 2)
                {
                    Color alpha;
                    alpha.a = 0.0f;
                    alpha.r = 255.0f;
                    alpha.g = 255.0f;
                    alpha.b = 255.0f;
                    bonusPars.StampSprite.color = alpha;
                    // Only the 7-day monthly call goes to monthBonus. Every other status-2 cell,
                    // including a monthly-flagged call without the 7-day flag, becomes todayBonus.
                    if (b7daysBonusFlag == true && bMonthBonus == true)
                    {
                        monthBonus = bonusPars;
                    }
                    else
                    {
                        todayBonus = bonusPars;
                    }
                }
            }
            // Every non-payment cell is activated whatever its status, unlike the payment branch.
            bonusPars.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Handler for the dialog button. It plays a click sound on every call, then either steps the
    /// rookie or comeback screens or notifies Home and closes the window.
    /// </summary>
    public void CloseDialog()
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        if (bLoginBonusFlag == true)
        {
            // GameObject.Find looks only for an active object named Home, and a Home component is
            // expected on it before the callback and the closeWindow(0) call.
            Home homeScript = GameObject.Find("Home").GetComponent<Home>();
            homeScript._onCloseLoginBonus();
            Singleton<MC_WindowMng>.getInstance.closeWindow(0);
        }
        else if (b7daysBonusFlag == true)
        {
            Home homeScript = GameObject.Find("Home").GetComponent<Home>();
            homeScript._onCloseLoginBonus();
            Singleton<MC_WindowMng>.getInstance.closeWindow(0);
        }
        else if (bRookieBonusFlag == true)
        {
            // Rookie trace. Tap 1 goes from TODAY to ANIM and starts today's stamp. Tap 2 goes
            // from ANIM to TOMORROW and shows the next bonus. Tap 3 takes the else branch, sets
            // END, notifies Home and closes.
            if (eRookieBonusPhase == E_ROOKIE_BONUS_PHASE.TODAY)
            {
                eRookieBonusPhase = E_ROOKIE_BONUS_PHASE.ANIM;
                if (todayBonus != null)
                {
                    StartCoroutine(todayBonus.PushStamp());
                }
            }
            else if (eRookieBonusPhase == E_ROOKIE_BONUS_PHASE.ANIM)
            {
                eRookieBonusPhase = E_ROOKIE_BONUS_PHASE.TOMORROW;
                // The rookie bundle is fetched again by its lowered key, which assumes it is still
                // loaded when the button is pressed.
                AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(RookieBonusAssetPath.ToLower());
                MelopySprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Melopie_Fan"));
                // The whole next-bonus update, including the layout change, happens only when
                // TomorrowMessageLabel is set. This holds even though InitView deactivated that
                // label.
                if (TomorrowMessageLabel != null)
                {
                    // When the tomorrow background name equals string.Empty, only the last-day
                    // title is shown, and the background and item texts stay as they were.
                    if (Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundTomorrow == string.Empty)
                    {
                        TodayMessageLabel.text = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_RookieBonus_Lastday");
                    }
                    else
                    {
                        BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundTomorrow));
                        string todayMessage = string.Empty;
                        string sBonusMessageTemplate = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_RookieBonus_OutputTemplate");
                        List<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT> loginRookieBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT>(null, MC_LocalData.E_CONDITION.AND);
                        if (loginRookieBonusItemInfoList.Count > 0)
                        {
                            // The next-bonus items are joined with " / ". With a template of
                            // "{0}x{1}" and items A×3 and B×1, the result is "Ax3 / Bx1".
                            int cnt = 1;
                            foreach (L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT login_bonus in loginRookieBonusItemInfoList)
                            {
                                if (cnt == 1)
                                {
                                    //ログインボーナスアイテムデータ
                                    todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                                }
                                else
                                {
                                    todayMessage = todayMessage + " / " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                                }
                                cnt++;
                            }
                        }
                        TodayMessageLabel.text = string.Format(Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_RookieBonus_Tomorrow"), todayMessage);
                        base.gameObject.transform.Find("BonusDetail/BonusTitle/Text").gameObject.GetComponent<Text>().text = "次回のボーナスは…";
                        base.gameObject.transform.Find("BonusDetail/BonusMessage/Text").gameObject.GetComponent<Text>().text = todayMessage;

                    }
                    // 注意事項
                    base.gameObject.transform.Find("Attention/Text").gameObject.SetActive(false);
                    // The attention text is hidden and MessageToday is moved to x −82, y 228 and
                    // resized to 400 by 120. Both position properties are written, with
                    // anchoredPosition last.
                    base.gameObject.transform.Find("MessageToday").gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-82.0f, 228.0f, 0.0f);
                    base.gameObject.transform.Find("MessageToday").gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-82.0f, 228.0f);
                    base.gameObject.transform.Find("MessageToday").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(400.0f, 120.0f);
                    if (OkButtonLabel != null)
                    {
                        // The button changes from the next text to the OK text, so the following
                        // tap closes the dialog.
                        OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("RookieBonus_OkButtonText");
                    }

                }
            }
            else
            {
                // Reached from TOMORROW or from any phase other than TODAY and ANIM, so a dialog
                // whose InitView never ran closes on the first tap.
                eRookieBonusPhase = E_ROOKIE_BONUS_PHASE.END;
                Home homeScript = GameObject.Find("Home").GetComponent<Home>();
                homeScript._onCloseRookieBonus();
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
            }
        }
        else if (bComebackBonusFlag == true)
        {
            // Comeback steps the same way as rookie, with its own bundle, next-item table,
            // background and OK text.
            if (eComebackBonusPhase == E_COMEBACK_BONUS_PHASE.TODAY)
            {
                eComebackBonusPhase = E_COMEBACK_BONUS_PHASE.ANIM;
                if (todayBonus != null)
                {
                    StartCoroutine(todayBonus.PushStamp());
                }
            }
            else if (eComebackBonusPhase == E_COMEBACK_BONUS_PHASE.ANIM)
            {
                // Like the rookie step, this depends on the comeback bundle still being loaded and
                // on MelopySprite being assigned by InitView.
                eComebackBonusPhase = E_COMEBACK_BONUS_PHASE.TOMORROW;
                AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ComebackBonusAssetPath.ToLower());
                MelopySprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Melopie_Fan"));
                if (TomorrowMessageLabel != null)
                {
                    if (Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundTomorrow == string.Empty)
                    {
                        TodayMessageLabel.text = Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_ComebackBonus_Lastday");
                    }
                    else
                    {
                        BackGroundSprite.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundTomorrow));
                        string todayMessage = string.Empty;
                        string sBonusMessageTemplate = Singleton<MC_CommonText>.getInstance.Get("Dialog_Message_ComebackBonus_OutputTemplate");
                        List<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT> loginComebackBonusItemInfoList = Singleton<MC_LocalData>.getInstance.loadData<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT>(null, MC_LocalData.E_CONDITION.AND);
                        if (loginComebackBonusItemInfoList.Count > 0)
                        {
                            int cnt = 1;
                            foreach (L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT login_bonus in loginComebackBonusItemInfoList)
                            {
                                if (cnt == 1)
                                {
                                    //ログインボーナスアイテムデータ
                                    todayMessage += string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                                }
                                else
                                {
                                    // Joined with " / ", the same as the rookie next-bonus list.
                                    todayMessage = todayMessage + " / " + string.Format(sBonusMessageTemplate, login_bonus.ITEM_NAME, login_bonus.ITEM_COUNT);
                                }
                                cnt++;
                            }
                        }
                        TodayMessageLabel.text = string.Format(Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_RookieBonus_Tomorrow"), todayMessage);
                        base.gameObject.transform.Find("BonusDetail/BonusTitle/Text").gameObject.GetComponent<Text>().text = "次回のボーナスは…";
                        base.gameObject.transform.Find("BonusDetail/BonusMessage/Text").gameObject.GetComponent<Text>().text = todayMessage;

                    }
                    // 注意事項
                    base.gameObject.transform.Find("Attention/Text").gameObject.SetActive(false);
                    // The same fixed layout change as the rookie next-bonus step.
                    base.gameObject.transform.Find("MessageToday").gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-82.0f, 228.0f, 0.0f);
                    base.gameObject.transform.Find("MessageToday").gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-82.0f, 228.0f);
                    base.gameObject.transform.Find("MessageToday").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(400.0f, 120.0f);
                    if (OkButtonLabel != null)
                    {
                        OkButtonLabel.text = Singleton<MC_CommonText>.getInstance.Get("ComebackBonus_OkButtonText");
                    }

                }
            }
            else
            {
                // The final comeback tap notifies Home through its comeback callback before
                // closing.
                eComebackBonusPhase = E_COMEBACK_BONUS_PHASE.END;
                Home homeScript = GameObject.Find("Home").GetComponent<Home>();
                homeScript._onCloseComebackBonus();
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
            }
        }
        else if (bPaymentLoginBonusFlag == true)
        {
            // The payment kind has no intermediate steps, so a single tap ends the dialog.
            ePaymentLoginBonusPhase = E_PAYMENT_LOGIN_BONUS_PHASE.END;
            Home homeScript = GameObject.Find("Home").GetComponent<Home>();
            homeScript._onClosePaymentLoginBonus();
            Singleton<MC_WindowMng>.getInstance.closeWindow(0);
        }
    }

	//=============================================================
	/// <summary>
	/// アセットバンドルダウンロード成功
	/// </summary>
	/// <param name="assetBundle"></param>
	private void _onGetAssetBundleRookieBonus(string sKey, AssetBundle assetBundle)
	{
        // A null bundle returns without changing the sub-phase, so DATADL keeps waiting at WAIT.
        if (null == assetBundle)
		{
			return;
		}
		// On success, the next Update sees END and switches to DRAW.
		eSubPhase = E_SUB_PHASE_DATADL.END;
	}

    private void _onGetAssetBundleComebackBonus(string sKey, AssetBundle assetBundle)
    {
        // Same rule as the rookie callback: only a non-null bundle lets DATADL advance.
        if (null == assetBundle)
        {
            return;
        }
        eSubPhase = E_SUB_PHASE_DATADL.END;
    }

	//=============================================================
	/// <summary>
	/// ログインキャンペーンボーナス画像データ取得
	/// </summary>
	/// <param name="assetBundle"></param>
	private void _onGetAssetBundlePaymentLoginBonus(string sKey, AssetBundle assetBundle)
	{
        // A null payment bundle also leaves the sub-phase at WAIT.
        if (null == assetBundle)
		{
			return;
		}
		eSubPhase = E_SUB_PHASE_DATADL.END;
	}

    //=============================================================
    /// <summary>
    /// アセットバンドルダウンロード成功
    /// </summary>
    /// <param name="assetBundle"></param>
    private void _onGetAssetBundle7DaysBonus(string sKey, AssetBundle assetBundle)
    {
        // Same null rule and END transition as the other bundle callbacks.
        if (null == assetBundle)
        {
            return;
        }
        eSubPhase = E_SUB_PHASE_DATADL.END;
    }

}
