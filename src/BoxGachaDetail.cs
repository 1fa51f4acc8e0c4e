using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StringOperationUtil;

public class BoxGachaDetail : PageBase
{
    #region 定数
    public enum DialogType {
        None,  //無し
        BoxGachaEnough,  //ガチャ(1回)コイン足りる
        BoxGachaPointShort,  //ガチャ(1回)コイン足りない
        TenTimeBoxGachaEnough,  //10連ガチャコイン足りる
        TenTimeBoxGachaPointShort  //10連ガチャコイン足りない

    }

    public enum GachaTimesType
    {
        None,
        Single,
        Multi,
        Both
    }

    #endregion

    #region 宣言

    public int BoxCount = 1;

    //変数
    private DialogType dialogType;
    // オブジェクト参照
    private GameObject oHeader		= null;
    private Home cHome;
    private Footer cFooter;

    // 定数
    private const string ButtonAssetPath = "uiparts";
    private const string GachaAssetPath = "boxgacha_menu";
    private const string PrefabsBanner = "Graphics/Common/Prefab/Banner";
    private const string prefabGachaResult = "Graphics/Gacha/Prefab/BoxGachaResult";
    private const string prefabGachaItem = "Graphics/Gacha/Prefab/BoxItemNode";

    private const string Background = "background";
    private const string Logo = "logo";
    private const string GachaBackground = "box_gacha_bg";
    private const string ButtonName = "btn_";
    private const string ButtonOneOff = "btn_1_off";
    private const string ButtonTenOff = "btn_10_off";
    private const string ButtonOn = "btn_bg_on";
    private const string ButtonOff = "btn_bg_off";
    private const string Gacha_Off = "text_gacharu_off";
    private const string Gacha_On = "text_gacharu_on";
    private const string Kai_Off = "text_kai_off";
    private const string Kai_On = "text_kai_on";
    private const string GachaListButton = "gacha_list_btn";
    private const string GachaResetButton = "gacha_reset_btn";
    private const string ItemListBg = "item_list_bg";
    private const string GachaTime = "time_bg";

    private const int eventGachaLimitTime = 100;

    private string platform;
    private DateTime mobileSetTime;

    public int nBoxGachaId;
    public int nGachaTimes;
    public int nGachaButtonType;
    public int nrequestCount;
    public int ndownloadCount;

    private int nBoxMin;
    private int nBoxMax;
    private int nBoxCount;

    public GameObject GachaDetailWindow;
    public GameObject GachaTypeSelectionObj;

    public bool GachaBannerButtonPressed = false;
    public GachaTimesType gachaSheetButtonType;
    public GachaTimesType gachaTimesType;

    public bool isSheetEnd;
    public bool isButtonClick;
    public bool isDestroy;

    private L_BOX_GACHA_LIST listBoxGachaEvent = new L_BOX_GACHA_LIST();
    private Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;
    private List<L_BOX_GACHA_LIST> boxgachaEventList = new List<L_BOX_GACHA_LIST>();
    private Dictionary<int, L_BOX_GACHA_LIST> dicBoxGachaList = new Dictionary<int, L_BOX_GACHA_LIST>();

    private GameObject currentGachaEventObj = null;
    private GameObject objButtonLeft = null;
    private GameObject objButtonCenter = null;
    private GameObject objButtonRight = null;
    private GameObject objScrollbar = null;
    private GameObject objScrollView = null;
    private GameObject objContent = null;
    private GameObject objSheet = null;
    private Sprite GachaKaiImage = null;
    private Sprite GachaImage = null;
    private Sprite GachaButtonImage = null;
    private bool isView = false;
    #endregion

    #region 初期処理

    // =============================================================
    // 初期化関数
    // =============================================================
    void Start()
    {
        nBoxGachaId = 0;
        isView = false;
        platform = "Android";
#if UNITY_IOS
		platform = "IOS";
#endif

        dicBoxGachaList = new Dictionary<int, L_BOX_GACHA_LIST>();

        //Set GameObject
        cHome = GetComponentInParent<Home>();
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        objScrollView = transform.gameObject.transform.Find("GachaBackGround").transform.Find("Scroll View").gameObject;
        objScrollbar = objScrollView.transform.Find("Scrollbar Vertical").gameObject;
        objContent = objScrollView.transform.Find("Content").gameObject;

        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
        GameObject backbutton = transform.Find("BackButton").gameObject;
        Sprite sp = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (sp != null)
        {
            backbutton.GetComponent<Image>().sprite = sp;
        }

        MC_Master.actAllGameObject(GameObject.Find(keyName), (GameObject go) =>
        {
            MC_DrawStyle cDrawStyle = go.GetComponent<MC_DrawStyle>();
            if (cDrawStyle) {
                addParts(go);
                go.SetActive(false);
            }
        }, true);

        ePhase = E_PHASE.ACT_IN;
    }

    // =============================================================
    // 終了処理
    // =============================================================
    void OnDestroy()
    {
        System.GC.Collect();

    }

    // =============================================================
    // update
    // =============================================================
    void Update()
    {
        switch (ePhase)
        {
            case E_PHASE.CONNECTING:
                _updateConnecting();
                break;
            case E_PHASE.WAIT:

                if(!Singleton<MC_ApiAssetMng>.getInstance.isConnect()) {
                    ePhase = E_PHASE.DRAW;
                }

                break;
            case E_PHASE.ACT_IN:
                updateActIn();
                ePhase = E_PHASE.CONNECTING;
                break;

            case E_PHASE.DRAW:
                break;
            case E_PHASE.ACT_OUT:
                hideNatural();
                break;

            case E_PHASE.HIDE:
                if (isPartsAnimComplete()) {
                    ePhase = E_PHASE.NONE;
                }
                break;

        }
    }

    /// <summary>
    /// 値が変わった時に呼び出される
    /// </summary>
    public void OnChangeValue()
    {
        //一番下の時
        if (objScrollbar.GetComponent<Scrollbar>().value == 1) {
            return;
        }
        //一番上の時
        if (objScrollbar.GetComponent<Scrollbar>().value == 0) {
            return;
        }
        isView = true;
    }

    // =============================================================
    // 戻るボタンを押した時の処理
    // =============================================================
    public void OnBackButtonClick()
    {
        cHome.changePage(Home.E_PAGE.GACHA_MENU, null);
        ePhase = E_PHASE.ACT_OUT;
    }

    // =============================================================
    // ガチャバナーロード
    // =============================================================
    private void InitLoad()
    {
        GachaItemLoad();
        boxgachaEventList = getAvailableBoxGachaEvents();
        boxgachaEventList.Sort(delegate (L_BOX_GACHA_LIST a, L_BOX_GACHA_LIST b)
            {
                return a.VIEW_ORDER - b.VIEW_ORDER;
            }
        );
        ShowGachaBannerAndButtons(boxgachaEventList[0]);

        this.GetComponent<CanvasGroup>().alpha = 1;

        //ボックスガチャリセット後の再抽選のフラグ数値が1の時
        if(Singleton<MC_GameMaster>.getInstance.nNextBoxDialogFlag == 1) {
            Singleton<MC_GameMaster>.getInstance.nNextBoxDialogFlag = 0;
            Dialog(508);
        }
    }

    /// <summary>
    /// _updateWait
    /// </summary>
    void _updateWait()
    {

    }

    /// <summary>
    /// _updateConnecting
    /// </summary>
    void _updateConnecting()
    {
        ePhase = E_PHASE.WAIT;
        
        //アセットバンドルの取得
        GetAssetBundle();

    }

    // =============================================================
    // ガチャバナーとボタンの表示
    // =============================================================
    public void ShowGachaBannerAndButtons(L_BOX_GACHA_LIST gachaEvents)
    {
        nBoxGachaId = gachaEvents.BOX_GACHA_ID;
        BannerSpriteLoad(gachaEvents);
    }

    /// <summary>
    /// バナーボタン押下フラグを一定時間後に解除する
    /// </summary>
    private IEnumerator releaseGachaBannerButtonPressedFlg(GameObject targetObj, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GachaBannerButtonPressed = false;
    }

    // =============================================================
    // バナー・ボタン画像の設定
    // =============================================================
    private void BannerSpriteLoad(L_BOX_GACHA_LIST mGachaEvent)
    {
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(GachaAssetPath);
        Sprite sprite = null;
        bool isTenButtonEnable = true;
        bool isOneButtonEnable = true;
        string numberSpriteName = string.Empty;

        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.ASSET_NAME));
        Singleton<GX_Sprite>.getInstance.add("MC_SP_BoxGacha", Singleton<AssetBundleMng>.getInstance.getAssetBundle(GachaAssetPath).LoadAssetWithSubAssets<Sprite>("MC_SP_BoxGacha"), GX_Sprite.E_LOAD_TYPE.GAME);

        //チケット所持数
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTime));
        Transform ticketNum = transform.Find("GachaTicketNum");
        ticketNum.GetComponent<Image>().sprite = sprite;
        ticketNum.GetComponent<Image>().type = Image.Type.Sliced;
        ticketNum.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("BoxGachaTicketTitle", new string[] { });
        ticketNum.Find("Num").gameObject.GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount.ToString() + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { });

        //ボックス数と残り数
        Transform gachaBackGround = transform.Find("GachaBackGround");
        gachaBackGround.Find("GachaNum").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("BoxGachaTitleNum", new string[] { nBoxCount.ToString() });
        gachaBackGround.Find("GachaItemNum").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("BoxGachaLimitLeft", new string[] { (nBoxMax - nBoxMin).ToString(), nBoxMax.ToString() });

        //期間
        Transform date = transform.Find("Date");
        date.GetComponent<Image>().sprite = sprite;
        date.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("BoxGachaTimeLimit", new string[] { mGachaEvent.END_DATE });

        //背景
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaBackground));
        gachaBackGround.GetComponent<Image>().sprite = sprite;
        gachaBackGround.GetComponent<Image>().type = Image.Type.Sliced;

        //ロゴ
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "logo_" + nBoxGachaId));
        transform.Find("Logo").GetComponent<Image>().sprite = sprite;

        //ラインナップボタン
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaListButton));
        gachaBackGround.Find("GachaLineup").GetComponent<Image>().sprite = sprite;

        //リセットボタン
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaResetButton));
        Transform resetButton = transform.Find("GachaResetButton");
        resetButton.GetComponent<Image>().sprite = sprite;
        if (Singleton<MC_GameMaster>.getInstance.nResetBoxFlag == 1 && Singleton<MC_GameMaster>.getInstance.nNextBoxFlag == 1) {
            resetButton.gameObject.SetActive(true);
        } else {
            resetButton.gameObject.SetActive(false);
        }

        //連続で回せる回数
        int possessGacha = Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount;
        int gachaCount = possessGacha / mGachaEvent.SINGLE_PAY_VALUE;
        if (gachaCount > eventGachaLimitTime) {
            if ((nBoxMax - nBoxMin) < eventGachaLimitTime) {
                gachaCount = nBoxMax - nBoxMin;
            } else {
                gachaCount = eventGachaLimitTime;
            }
        } else if (gachaCount > (nBoxMax - nBoxMin)) {
            gachaCount = nBoxMax - nBoxMin;
        }

        Transform oneButton = transform.Find("01TimeBoxGachaButton");
        Transform tenButton = transform.Find("10TimeBoxGachaButton");

        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ButtonName + 1));
        oneButton.GetComponent<Image>().sprite = sprite;
        tenButton.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", ButtonOn + ".png");

        if (Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount == 0) {
            //チケットが無い時
            isTenButtonEnable = false;
            isOneButtonEnable = false;
            numberSpriteName = "number_off";
            GachaKaiImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Kai_Off + ".png");
            GachaImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Gacha_Off + ".png");
            GachaButtonImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", ButtonOff + ".png");
            gachaCount = eventGachaLimitTime;
        } else if (Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount < 2) {
            //1回分のみの時
            isTenButtonEnable = false;
            isOneButtonEnable = true;
            numberSpriteName = "number_off";
            GachaKaiImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Kai_Off + ".png");
            GachaImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Gacha_Off + ".png");
            GachaButtonImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", ButtonOff + ".png");
            gachaCount = eventGachaLimitTime;
        } else {
            isTenButtonEnable = true;
            isOneButtonEnable = true;
            numberSpriteName = "number_on";
            GachaKaiImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Kai_On + ".png");
            GachaImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Gacha_On + ".png");
            GachaButtonImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", ButtonOn + ".png");
        }

        //ボックスが空で次のボックスが無い時
        if ((nBoxMax - nBoxMin) == 0 && Singleton<MC_GameMaster>.getInstance.nNextBoxFlag == 0) {
            isTenButtonEnable = false;
            isOneButtonEnable = false;
            numberSpriteName = "number_off";
            GachaKaiImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Kai_Off + ".png");
            GachaImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", Gacha_Off + ".png");
            GachaButtonImage = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_BoxGacha", ButtonOff + ".png");
            gachaCount = eventGachaLimitTime;
        }

        //桁数に合わせた表示
        int digit = gachaCount.ToString().Length;
        if (1 <= digit && digit <= 3) {
            for (int n = 1; n <= 3; n++) {
                tenButton.Find(n.ToString()).gameObject.SetActive(n == digit);
            }
            Transform countNode = tenButton.Find(digit.ToString());
            MC_Number number = countNode.Find("GachaCount").GetComponent<MC_Number>();
            number.setup_assetBundle(numberSpriteName, "MC_SP_BoxGacha", GachaAssetPath, MC_Number.E_ALIGNMENT.C, false, 0, MC_Number.E_PACK.STUFF, 0f);
            number.setNum(gachaCount);
            countNode.Find("GachaCountKai").GetComponent<Image>().sprite = GachaKaiImage;
            countNode.Find("GachaCountGacha").GetComponent<Image>().sprite = GachaImage;
        }

        tenButton.Find("GachaNum").GetComponent<Text>().text = gachaCount + "枚消費";
        oneButton.GetComponent<Image>().type = Image.Type.Simple;
        tenButton.GetComponent<Image>().type = Image.Type.Simple;

        //無効時の画像
        SpriteState spriteState = new SpriteState();
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ButtonOneOff));
        spriteState.disabledSprite = sprite;
        Button oneButtonComp = oneButton.GetComponent<Button>();
        Button tenButtonComp = tenButton.GetComponent<Button>();
        oneButtonComp.spriteState = spriteState;
        oneButtonComp.transition = Selectable.Transition.SpriteSwap;
        spriteState.disabledSprite = GachaButtonImage;
        tenButtonComp.transition = Selectable.Transition.SpriteSwap;
        tenButtonComp.spriteState = spriteState;

        GameObject oneButtonObj = oneButton.gameObject;
        GameObject tenButtonObj = tenButton.gameObject;
        oneButtonComp.onClick.AddListener(() =>
        {
            _onClick(oneButtonObj);
        });
        tenButtonComp.onClick.AddListener(() =>
        {
            _onClick(tenButtonObj);
        });

        //ガチャIDを子オブジェクトの名前として保持
        GameObject oneIdObj = new GameObject();
        oneIdObj.name = mGachaEvent.BOX_GACHA_ID.ToString();
        oneIdObj.transform.SetParent(oneButton);
        GameObject tenIdObj = new GameObject();
        tenIdObj.name = mGachaEvent.BOX_GACHA_ID.ToString();
        tenIdObj.transform.SetParent(tenButton);

        oneButtonComp.interactable = isOneButtonEnable;
        tenButtonComp.interactable = isTenButtonEnable;
    }

    // =============================================================
    // ボックス内アイテム一覧の生成
    // =============================================================
    private void GachaItemLoad()
    {
        List<L_BOX_GACHA> listItem = Singleton<MC_LocalData>.getInstance.loadData<L_BOX_GACHA>(null);

        for (int i = 0; i < listItem.Count; i++) {
            L_BOX_GACHA item = listItem[i];

            GameObject node = Instantiate(Resources.Load<GameObject>(prefabGachaItem));
            node.name = "BoxItemNode" + i;
            node.transform.SetParent(objContent.transform);
            node.transform.localScale = Vector3.one;

            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(GachaAssetPath);
            node.GetComponent<Image>().sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ItemListBg));

            //アイテム画像
            GameObject itemImg = node.transform.Find("ItemImg").gameObject;
            if (item.ITEM_TYPE == 201) {
                //カードの時
                itemImg.AddComponent<MC_Card>();
                itemImg.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, item.ITEM_ID);
                string cardKey = item.ITEM_ID.ToString();
                if (Singleton<MC_GameData>.getInstance.dicM_Card.ContainsKey(cardKey)) {
                    MC_Master.createAttributeIcon(Singleton<MC_GameData>.getInstance.dicM_Card[cardKey].ATTRIBUTE_TYPE, "s", itemImg, SpriteAlignment.TopLeft, 0f, 0f, 26f);
                }
            } else {
                itemImg.AddComponent<MC_ImageLoader>();
                itemImg.GetComponent<MC_ImageLoader>().setup_assetBundle(0, item.ASSET_PATH.ToLower(), item.ASSET_NAME);
            }

            //アイテム名
            string title = item.ITEM_NAME;
            if (item.RESET_TARGET == 1) {
                title = Singleton<MC_CommonText>.getInstance.Get("BoxGachaResetTarget", new string[] { }) + title;
            }
            if (item.ITEM_NUM > 1) {
                title = title + "\nx " + item.ITEM_NUM;
            }
            node.transform.Find("Title").transform.Find("Text").GetComponent<Text>().text = title;

            //残り数
            node.transform.Find("Quantity").transform.Find("Text").GetComponent<Text>().text = (string)(OptimizedStringOperation.i + "残り " + (item.MAX_COUNT - item.GET_COUNT) + "/" + item.MAX_COUNT);

            nBoxMin += item.GET_COUNT;
            nBoxMax += item.MAX_COUNT;
            if (nBoxCount < item.BOX_COUNT) {
                nBoxCount = item.BOX_COUNT;
            }

            //取り切ったアイテムはマスク表示
            node.transform.Find("Mask").GetComponent<Image>().enabled = (item.MAX_COUNT - item.GET_COUNT == 0);
        }
    }

    #endregion

    #region ボタン関数

    public void GachaLineUpButtonClick(GameObject obj)
    {
        if (Singleton<MC_WindowMng>.getInstance.isDrawWindow()) {
            return;
        }

        Dictionary<string, string> dicStr = new Dictionary<string, string>();
        // ガチャ表URL
        string strURL = string.Format((listBoxGachaEvent.MOVE_VALUE), Singleton<MC_Config>.getInstance.sWebUrl + "/", nBoxGachaId);
        dicStr.Add("WebViewURL", strURL);
        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", dicStr);
    }

    public void ExecBoxGachaAPI(int gachaId, int gachaTimes)
    {
        gachaTimesType = (gachaTimes == 1 ? GachaTimesType.Single : GachaTimesType.Multi);

        ExecBoxGachaAPI _request = new ExecBoxGachaAPI(gachaId, gachaTimes, Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount, _onExecGachaAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("ExecBoxGachaAPI", _request);
        Singleton<MC_ApiMng>.getInstance.request("ExecBoxGachaAPI");
    }

    // =============================================================
    // ボタンクリック時の処理を行う設定
    // =============================================================
    public void _onClick(GameObject go)
    {
        if (ePhase != E_PHASE.DRAW) return;

        U_STATUS you = getYourUserStatus();
        GameObject objWindow = null;
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
        Sprite loadTextureResource = null;

        switch (go.name) {
            case "01TimeBoxGachaButton":
                listBoxGachaEvent = getBoxGachaEvent(nBoxGachaId);
                if (isItEnoughForGacha(listBoxGachaEvent, go.name)) {
                    dialogType = DialogType.BoxGachaEnough;
                } else {
                    dialogType = DialogType.BoxGachaPointShort;
                }
                ShowGachaDetailWindow(dialogType, listBoxGachaEvent);
                break;
            case "10TimeBoxGachaButton":
                listBoxGachaEvent = getBoxGachaEvent(nBoxGachaId);
                if (isItEnoughForGacha(listBoxGachaEvent, go.name)) {
                    dialogType = DialogType.TenTimeBoxGachaEnough;
                } else {
                    dialogType = DialogType.TenTimeBoxGachaPointShort;
                }
                ShowGachaDetailWindow(dialogType, listBoxGachaEvent);
                break;
            case "BoxGachaSingle":
                ExecBoxGachaAPI(nBoxGachaId, 1);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "BoxGachaTimesARow":
                ExecBoxGachaAPI(nBoxGachaId, nGachaTimes);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Cancel":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                cFooter.setButtonEnable(true);
                //ボックスガチャ内でリロードが起こった時にガチャトップへ戻る
                if (Singleton<MC_GameMaster>.getInstance.gachaRetry == 1) {
                    cHome.UpdateUserStatus();
                    cHome.changePage(Home.E_PAGE.GACHA_MENU, null);
                    Singleton<MC_GameMaster>.getInstance.gachaRetry = 0;
                }
                break;
            default:
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
        }

        //キャラ画像ウィンドウの削除
        GameObject objGachaResult = GameObject.Find("BoxGachaResult");
        if (objGachaResult != null) {
            Destroy(objGachaResult);
        }
    }

    #endregion

    #region utilityfunctions

    public List<L_BOX_GACHA_LIST> getAvailableBoxGachaEvents()
    {
        List<L_BOX_GACHA_LIST> availableGacha = new List<L_BOX_GACHA_LIST>();
        List<L_BOX_GACHA_LIST> allBoxGachas = getBoxGachaList();
        foreach (L_BOX_GACHA_LIST oneGachEvent in allBoxGachas) {
            DateTime dateTimeStart;
            if (!DateTime.TryParse(oneGachEvent.START_DATE, out dateTimeStart)) {
                dateTimeStart = DateTime.MinValue;
            }

            DateTime dateTimeEnd;
            if (!DateTime.TryParse(oneGachEvent.END_DATE, out dateTimeEnd)) {
                dateTimeEnd = DateTime.MaxValue;
            }

            if (judgeGachaAvailable(dateTimeStart, dateTimeEnd)) {
                availableGacha.Add(oneGachEvent);
            }
        }
        return availableGacha;
    }

    private bool judgeGachaAvailable(DateTime startDate, DateTime endDate)
    {
        bool isGachaAvailable = false;
        mobileSetTime = MC_Clock.getServerTime();
        if ((startDate <= mobileSetTime) && (mobileSetTime <= endDate)) {
            isGachaAvailable = true;
        }
        return isGachaAvailable;
    }

    //全てのガチャ情報を取得する
    public List<L_BOX_GACHA_LIST> getBoxGachaList()
    {
        List<L_BOX_GACHA_LIST> listPlayerData = new List<L_BOX_GACHA_LIST>();
        List<L_BOX_GACHA_LIST> listLocalData = Singleton<MC_LocalData>.getInstance.loadData<L_BOX_GACHA_LIST>(null);
        if ( 0 < listLocalData.Count ) {
            listPlayerData = listLocalData;
        }
        return listPlayerData;
    }

    //ガチャIDに関するイベントデータを、DB上のガチャ一覧から引っ張ってくる
    public L_BOX_GACHA_LIST getBoxGachaEvent(int gachaID)
    {
        L_BOX_GACHA_LIST mGachaEvent = new L_BOX_GACHA_LIST();
        Dictionary<string, object> condition = new Dictionary<string, object>();
        condition.Add("BOX_GACHA_ID", gachaID);
        //条件に合致したローカルデータ
        List<L_BOX_GACHA_LIST> listLocalData = Singleton<MC_LocalData>.getInstance.loadData<L_BOX_GACHA_LIST>(condition);
        if (0 < listLocalData.Count) {
            mGachaEvent = listLocalData[0];
        }
        return mGachaEvent;
    }

    //ガチャを回すのに必要なチケットを持っているかどうか
    public bool isItEnoughForGacha(L_BOX_GACHA_LIST mGachaEvent, string whichButtonPressed)
    {
        bool isPointEnough = false;
        int possessingPoint = Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount;
        if (whichButtonPressed == "01TimeBoxGachaButton" || whichButtonPressed == "BoxGachaBanner") {
            //ガチャ(1枚)の時
            if (mGachaEvent.SINGLE_PAY_VALUE <= possessingPoint) {
                isPointEnough = true;
            }
        } else if (whichButtonPressed == "10TimeBoxGachaButton") {
            //ガチャ(10連)の時
            if ((mGachaEvent.SINGLE_PAY_VALUE * 2) <= possessingPoint) {
                isPointEnough = true;
            }
        }
        return isPointEnough;
    }

    public U_STATUS getYourUserStatus()
    {
        List<U_STATUS> userStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null);
        return userStatus[0];
    }

    #endregion

    #region GachaDetailWindow

    public void ShowGachaDetailWindow(DialogType type, L_BOX_GACHA_LIST mGachaEvent)
    {
        if (Singleton<MC_WindowMng>.getInstance.isDrawWindow()) {
            return;
        }

        string fontColorGreen = "";
        string fontColorWhite = "";
        string leftButtonLabel = "";
        string centerButtonLabel = "";
        string rightButtonLabel = "";
        nGachaTimes = 0;

        int possessGacha = Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount;

        Dictionary<string, string> dicStr = new Dictionary<string, string>();
        int addPrefab = Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Gacha", "Graphics/Common/Prefab/", dicStr);

        //ガチャ詳細モーダルが見つからない時
        if (GameObject.Find("Win_Gacha") == null) {
            return;
        }
        GameObject objWindow = GameObject.Find("Win_Gacha").gameObject;

        switch (type) {
            case DialogType.BoxGachaEnough:
            default:
                objWindow.transform.Find("1Button").gameObject.SetActive(false);
                objWindow.transform.Find("3Button").gameObject.SetActive(false);
                nGachaTimes = 1;
                fontColorGreen = mGachaEvent.SINGLE_DESCRIPTION +
                    "\n" +
                    Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { "1" }) + "：" + fontColorWhite +
                    mGachaEvent.SINGLE_PAY_VALUE +
                    Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha", new string[] { }) +
                    "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + possessGacha + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha", new string[] { });
                leftButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                centerButtonLabel = null;
                rightButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha", new string[] { });
                break;
            case DialogType.TenTimeBoxGachaEnough:
                objWindow.transform.Find("1Button").gameObject.SetActive(false);
                objWindow.transform.Find("3Button").gameObject.SetActive(false);
                nGachaTimes = possessGacha / mGachaEvent.SINGLE_PAY_VALUE;
                if (nGachaTimes > eventGachaLimitTime) {
                    if ((nBoxMax - nBoxMin) < eventGachaLimitTime) {
                        nGachaTimes = nBoxMax - nBoxMin;
                    } else {
                        nGachaTimes = eventGachaLimitTime;
                    }
                } else if (nGachaTimes > (nBoxMax - nBoxMin)) {
                    nGachaTimes = nBoxMax - nBoxMin;
                }

                fontColorGreen = mGachaEvent.N_TIMES_DESCRIPTION +
                    "\n" +
                    Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { nGachaTimes.ToString() }) + "：" + fontColorWhite +
                    nGachaTimes +
                    Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha", new string[] { }) +
                    "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + possessGacha + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha", new string[] { });
                leftButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                centerButtonLabel = null;
                rightButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha_continiouslyNtim", new string[] { nGachaTimes.ToString() });
                break;
            case DialogType.BoxGachaPointShort:
                objWindow.transform.Find("1Button").gameObject.SetActive(false);
                objWindow.transform.Find("3Button").gameObject.SetActive(false);

                if (Singleton<MC_GameMaster>.getInstance.nGachaTicketCount > 0 && mGachaEvent.SINGLE_PAY_VALUE != 0) {
                    fontColorGreen = mGachaEvent.SINGLE_DESCRIPTION +
                        "\n" +
                        Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { "1" }) + "：" + fontColorWhite +
                        Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle", new string[] { }) + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { }) +
                        "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle", new string[] { }) + Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { });
                    leftButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                    centerButtonLabel = null;
                    rightButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha", new string[] { });
                }
                else {
                    fontColorGreen = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughMikCoin", new string[] { }) +
                        "\n" +
                        Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { "1" }) + "：" + fontColorWhite +
                        Singleton<MC_CommonText>.getInstance.Get("Stone", new string[] { }) + mGachaEvent.SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { }) +
                        "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + Singleton<MC_CommonText>.getInstance.Get("Stone", new string[] { }) + possessGacha + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { });
                    leftButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                    centerButtonLabel = null;
                    rightButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_BuySomeStones", new string[] { });
                }

                if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount > 0 && mGachaEvent.TICKET_ITEM_ID != 0) {
                    fontColorGreen = mGachaEvent.SINGLE_DESCRIPTION +
                        "\n" +
                        Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { "1" }) + "：" + fontColorWhite +
                        Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle", new string[] { }) + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { }) +
                        "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle", new string[] { }) + Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { });
                    leftButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                    centerButtonLabel = null;
                    rightButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_RollGacha", new string[] { });
                }
                else if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount == 0 && mGachaEvent.TICKET_ITEM_ID != 0) {
                    objWindow.transform.Find("1Button").gameObject.SetActive(true);
                    objWindow.transform.Find("2Button").gameObject.SetActive(false);
                    objWindow.transform.Find("3Button").gameObject.SetActive(false);
                    fontColorGreen = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughTicket", new string[] { }) +
                        "\n" +
                        Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { "1" }) + "：" + fontColorWhite +
                        Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle", new string[] { }) + "1" + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { }) +
                        "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle", new string[] { }) + Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { });
                    centerButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                }
                break;
            case DialogType.TenTimeBoxGachaPointShort:
                objWindow.transform.Find("1Button").gameObject.SetActive(false);
                objWindow.transform.Find("3Button").gameObject.SetActive(false);
                fontColorGreen = Singleton<MC_CommonText>.getInstance.Get("Gacha_YouDontHaveEnoughMikCoin", new string[] { }) +
                    "\n" +
                    Singleton<MC_CommonText>.getInstance.Get("Gacha_Ntime", new string[] { "1" }) + "：" + fontColorWhite +
                    Singleton<MC_CommonText>.getInstance.Get("Stone", new string[] { }) + mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { }) +
                    "\n" + Singleton<MC_CommonText>.getInstance.Get("possession", new string[] { }) + "：" + fontColorWhite + Singleton<MC_CommonText>.getInstance.Get("Stone", new string[] { }) + possessGacha + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[] { });
                leftButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_Cancel", new string[] { });
                centerButtonLabel = null;
                rightButtonLabel = Singleton<MC_CommonText>.getInstance.Get("Gacha_BuySomeStones", new string[] { });
                break;

        }

        setTextToLabelAndEventToButtons(mGachaEvent, objWindow, type, leftButtonLabel, centerButtonLabel, rightButtonLabel);

        objWindow.transform.Find("Title").transform.Find("Text").gameObject.GetComponent<Text>().text = mGachaEvent.GACHA_NAME;
        objWindow.transform.Find("Body").transform.Find("Text").gameObject.GetComponent<Text>().text = fontColorGreen;

    }

    //タイトルラベル、内容ラベル、左ボタンラベル、中央ボタンラベル、右ボタンラベルを設定
    private void setTextToLabelAndEventToButtons(L_BOX_GACHA_LIST mGachaEvent, GameObject parentObj, DialogType dialogType, string buttonLeftLabel, string buttonCenterLabel, string buttonRightLabel)
    {
        GameObject visibleButtons;
        Button btnLeft, btnCenter, btnRight;

        switch (dialogType) {
            case DialogType.BoxGachaEnough:
                visibleButtons = parentObj.transform.Find("2Button").gameObject;

                if (visibleButtons == null) {
                    return;
                }

                if (visibleButtons.transform.Find("LeftBtn") == null) {
                    return;
                }
                objButtonLeft = visibleButtons.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = visibleButtons.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;

                btnLeft = objButtonLeft.GetComponent<Button>();
                btnRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "BoxGachaSingle";

                break;
            case DialogType.TenTimeBoxGachaEnough:

                visibleButtons = parentObj.transform.Find("2Button").gameObject;

                if (visibleButtons == null) {
                    return;
                }

                if (visibleButtons.transform.Find("LeftBtn") == null) {
                    return;
                }
                objButtonLeft = visibleButtons.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = visibleButtons.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;

                btnLeft = objButtonLeft.GetComponent<Button>();
                btnRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "BoxGachaTimesARow";
                break;
            case DialogType.BoxGachaPointShort:
            case DialogType.TenTimeBoxGachaPointShort:
                visibleButtons = parentObj.transform.Find("1Button").gameObject;
                if (!visibleButtons.activeSelf) {
                    visibleButtons = parentObj.transform.Find("2Button").gameObject;
                    objButtonLeft = visibleButtons.transform.Find("LeftBtn").gameObject;
                    objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                    objButtonRight = visibleButtons.transform.Find("RightBtn").gameObject;
                    objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                    objButtonLeft.name = "Cancel";
                    break;
                }
                objButtonCenter = visibleButtons.transform.Find("CenterBtn").gameObject;

                btnCenter = objButtonCenter.GetComponent<Button>();
                objButtonCenter.name = "Cancel";
                break;
            default:
                break;
        }


        if (objButtonCenter != null) {
            objButtonCenter.GetComponent<Button>().onClick.AddListener(() =>
            {
                _onClick(objButtonCenter);
            });
        }

        if (objButtonRight != null) {
            objButtonRight.GetComponent<Button>().onClick.AddListener(() =>
            {
                _onClick(objButtonRight);
            });
        }

        if (objButtonLeft != null) {
            objButtonLeft.GetComponent<Button>().onClick.AddListener(() =>
            {
                _onClick(objButtonLeft);
            });
        }
    }

    #endregion

    #region API通信

    /// <summary>
    ///  GetBoxGachaListAPI
    /// </summary>
    public void GetBoxGachaList()
    {
        GetBoxGachaListAPI _request = new GetBoxGachaListAPI(Singleton<MC_GameMaster>.getInstance.gachaId, _onGetBoxGachaList);
        Singleton<MC_ApiMng>.getInstance.createApi("GetBoxGachaListAPI", _request);
        Singleton<MC_ApiMng>.getInstance.request("GetBoxGachaListAPI");
    }

    /// <summary>
    /// アセットバンドル
    /// </summary>
    private void GetAssetBundle()
    {
        dicM_AssetBundleList2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;

        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(GachaAssetPath) || !Singleton<AssetBundleMng>.getInstance.isAssetBundle("quest")) {
            string path = GachaAssetPath as string;
            M_ASSET_BUNDLE_LIST_2 assetbundlelist = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[path.ToLower()] as M_ASSET_BUNDLE_LIST_2;
            GetAssetBundleAPI _request = new GetAssetBundleAPI(assetbundlelist, _loadImage);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetbundlelist.ASSET_BUNDLE_NAME, _request);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetbundlelist.ASSET_BUNDLE_NAME);

            path = "quest";
            assetbundlelist = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[path.ToLower()] as M_ASSET_BUNDLE_LIST_2;
            _request = new GetAssetBundleAPI(assetbundlelist, _loadImage);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetbundlelist.ASSET_BUNDLE_NAME, _request);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetbundlelist.ASSET_BUNDLE_NAME);

        } else {
            GetBoxGachaList();
        }
    }

    /// <summary>
    /// ガチャ結果
    /// </summary>
    private void _onExecGachaAPI(bool bConnect)
    {

        if (!bConnect) return;
        nrequestCount = 0;
        ndownloadCount = 0;

        string[] cardType = { "_M" };

        List<ITEM_ID_LIST> listLocalData = Singleton<MC_LocalData>.getInstance.loadData<ITEM_ID_LIST>(null);

        //ガチャで一つでもアイテムがあった時
        if(listLocalData.Count > 0) {

            if (nrequestCount == 0) {
                //Objectの親を設定
                GameObject target = (GameObject)Instantiate(Resources.Load(prefabGachaResult));
                target.transform.SetParent(cHome.goCanvasUI.transform);
                target.transform.localScale = new Vector3(1, 1, 1);
                target.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
                target.name = "BoxGachaResult";
            }
        } else {
            Dialog(Singleton<MC_Config>.getInstance.ERR_CODE);
        }

    }

    /// <summary>
    /// ガチャ一覧取得
    /// </summary>
    private void _onGetBoxGachaList(bool bConnect)
    {
        if (!bConnect) return;
        if (Singleton<MC_Config>.getInstance.ERR_CODE != 0) {
            Dialog(Singleton<MC_Config>.getInstance.ERR_CODE);
            return;
        }

        boxgachaEventList = Singleton<MC_LocalData>.getInstance.loadData<L_BOX_GACHA_LIST>(null);
        if (boxgachaEventList != null && boxgachaEventList.Count > 0) {
            listBoxGachaEvent = boxgachaEventList[0];
        }

        if (!isDestroy) {
            InitLoad();
        }
    }

    /// <summary>
    /// ガチャリセットAPI
    /// </summary>
    private void _onResetBoxGachaAPI(bool bConnect)
    {
        if (!bConnect) return;
        cHome.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
        ePhase = E_PHASE.ACT_OUT;
    }

    private void _loadImage(string sKey, AssetBundle assetBundle)
    {

        if (null == assetBundle) {
            return;
        }
        if(sKey == GachaAssetPath) {
            GetBoxGachaList();
        }
    }

    private void _loadCardImage(string sKey, AssetBundle assetBundle)
    {

        if (null == assetBundle) {
            return;
        }

        ndownloadCount ++;

        if(ndownloadCount >= nrequestCount) {
            if (Singleton<MC_GameMaster>.getInstance.lCard.Count > 0) {
                if (Singleton<MC_Config>.getInstance.ERR_CODE == 0) {
                    //Objectの親を設定
                    GameObject target = (GameObject)Instantiate(Resources.Load(prefabGachaResult));
                    target.transform.SetParent(cHome.goCanvasUI.transform);
                    target.transform.localScale = new Vector3(1, 1, 1);
                    target.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
                    target.name = "BoxGachaResult";
                }
            } else {
                Dialog(Singleton<MC_Config>.getInstance.ERR_CODE);
            }
        }
    }

    /// <summary>
    /// [e]ダイアログ作成
    /// </summary>
    /// <param name="name">出力ボタン配置</param>
    /// <param name="eErrorDetail">エラー詳細</param>
    /// <param name="title">タイトル部出力文字列</param>
    /// <param name="message">メッセージ部出力文字列</param>
    /// <param name="type">ボタンの配置</param>
    private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type, Dictionary<string, string> _buttondic)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(MC_WindowMng.KEY_TITLE, title);
        dic.Add(MC_WindowMng.KEY_MESSAGE, message);
        if (_buttondic != null) {
            foreach (string tempkey in _buttondic.Keys) {
                dic.Add(tempkey, _buttondic[tempkey]);
            }
        }
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, name, dic, type, 0.0f, onWindowClick, onWindowClick, onWindowClick, onWindowClick);
    }

    /// <summary>
    /// ダイアログ用イベント
    /// </summary>
    /// <param name="go">タップされたModalのgameObject</param>
    /// <param name="eBtnType">タップされたボタンの種類．</param>
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {

        switch (go.name) {
            case "Message_CommonConfirm":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Gacha_SystemErr":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Gacha_eventDoesntExsist":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Gacha_TimeOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (cHome != null) {
                    cHome.changePage(Home.E_PAGE.GACHA_MENU, null);
                }
                break;
            case "Gacha_TicketTimeOrver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (cHome != null) {
                    cHome.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
                }
                break;
            case "Gacha_PointIsShort":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (cHome != null) {
                    cHome.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
                }
                break;
            case "Gacha_CardLimitOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Message_PlzDoRetry":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Message_SystemLimitOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Message_NextBoxGacha":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            //ガチャリセット時
            case "Reset_BoxGacha":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (eBtnType == (MC_WindowMng.E_BTN_TYPE.ONE)) {
                    ResetBoxGachaAPI _request = new ResetBoxGachaAPI(nBoxGachaId, nBoxCount, _onResetBoxGachaAPI);
                    Singleton<MC_ApiMng>.getInstance.createApi("ResetBoxGachaAPI_"+ nBoxGachaId + nBoxCount, _request);
                    Singleton<MC_ApiMng>.getInstance.request("ResetBoxGachaAPI_"+ nBoxGachaId + nBoxCount);
                }
                break;
            default:
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
        }
        dialogType = DialogType.None;
        cFooter.setButtonEnable(true);
    }

    public void resetBoxGacha()
    {
        Dictionary<string, string> _buttondic = new Dictionary<string, string>();
        string TITLE = Singleton<MC_CommonText>.getInstance.Get("ConfirmBoxReset_DialogTitle", new string[] { });
        string MESSAGE = Singleton<MC_CommonText>.getInstance.Get("ConfirmBoxReset_DialogText", new string[] { });
        _buttondic.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No", new string[] { }));
        _buttondic.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes", new string[] { }));
        _createErrorDialog("Reset_BoxGacha", 0, TITLE, MESSAGE, MC_WindowMng.E_BTN_TYPE.TWO, _buttondic);
    }

    public void Dialog(int apiErrCode)
    {
        Dictionary<string, string> _buttondic = new Dictionary<string, string>();
        string button = string.Empty;
        string Message = string.Empty;
        switch (apiErrCode) {
            case 500:
            default:
                button = "Gacha_SystemErr";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_SystemErr", new string[] { });
                break;
            case 501:
                button = "Gacha_eventDoesntExsist";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_eventDoesntExsist", new string[] { });
                break;
            case 502:
                button = "Gacha_TimeOver";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_TimeOver", new string[] { });
                break;
            case 503:
                button = "Gacha_PointIsShort";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_PointIsShort", new string[] { });
                break;
            case 504:
                button = "Gacha_CardLimitOver";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_CardLimitOver", new string[] { });
                break;
            case 505:
                button = "Gacha_SystemErr";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_SystemErr", new string[] { });
                break;
            case 506:
                button = "Message_PlzDoRetry";
                Message = Singleton<MC_CommonText>.getInstance.Get("Message_PlzDoRetry", new string[] { });
                break;
            case 507:
                button = "Message_SystemLimitOver";
                Message = Singleton<MC_CommonText>.getInstance.Get("Message_SystemLimitOver", new string[] { });
                break;
            case 508:
                button = "Message_NextBoxGacha";
                Message = "次のボックスに切り替わりました。";
                break;
            //900は通常のチケットガチャと共通
            case 900:
                button = "Gacha_TicketTimeOrver";
                Message = Singleton<MC_CommonText>.getInstance.Get("Gacha_TicketTimeOrver", new string[] { });
                break;
        }

        _buttondic.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK", new string[] { }));
        _createErrorDialog(button, 0, string.Empty, Message, MC_WindowMng.E_BTN_TYPE.ONE, _buttondic);

    }

    #endregion

}
