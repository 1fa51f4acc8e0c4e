using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class GachaMenu : PageBase
{
    private GameObject oHeader;
    private Footer cFooter;
    private string platform;
    private DateTime mobileSetTime;
    private List<L_GACHA_MENU> gachaEventList = new List<L_GACHA_MENU>();
    private Dictionary<int, L_GACHA_MENU> dicGachaList = new Dictionary<int, L_GACHA_MENU>();
    public bool GachaBannerButtonPressed = false;
    Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2 = new Dictionary<string, M_ASSET_BUNDLE_LIST_2>();
    const string ButtonAssetPath = "uiparts";
    const string MikucoinPath = "icon_mikucoin";
    const string YellPath = "icon_yellpoint";
    const string StatusAreaPath = "mikucoin_yell_bg";
    const string BannerPath = "Graphics/Gacha/Prefab/GachaBannerContent";
    const string ArrowButton = "yajirushi";

    private GameObject objScrollbar;
    private GameObject objScrollView;
    private GameObject objContent;
    private GameObject objStatusArea;
    private Image objDown;
    private Image objUp;
    private bool isView = false;

    static Dictionary<string, int> gachaPathMap;

    //! 初期化
    void Start()
    {
        //アセットを取得しておく
        AssetBundle ab = AssetBundleMng.getInstance.getAssetBundle(ButtonAssetPath);
        Sprite img = null;

        age = GetComponentInParent<Home>();
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        cFooter.onEndTap = OnEndTap;

        isView = false;

#if UNITY_IOS
        platform = "iOS";
#elif UNITY_ANDROID
        platform = "Android";
#endif
        objScrollView = transform.gameObject.transform.Find("Scroll View").gameObject;
        objScrollbar = objScrollView.transform.Find("Scrollbar Vertical").gameObject;
        objContent = objScrollView.transform.Find("Content").gameObject;
        objStatusArea = transform.gameObject.transform.Find("StatusArea").gameObject;
        objUp = transform.gameObject.transform.Find("UP").GetComponent<Image>();
        objDown = transform.gameObject.transform.Find("Down").GetComponent<Image>();

        //●yajirushi
        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", ArrowButton));
        objUp.sprite = img;
        objDown.sprite = img;

        objUp.enabled = false;
        objDown.enabled = true;

        //UIボタンをセット
        GameObject objChild = transform.gameObject.transform.Find("NavigationBar").gameObject;

        //背景
        //● _UI_Title_Background_gacha
        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background_gacha"));
        if (img != null)
        {
            objChild.GetComponent<Image>().sprite = img;
        }

        //戻るボタン
        GameObject BackButton = objChild.transform.Find("BackButton").gameObject;
        //● _UI_Title_Button_Back
        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (img != null)
        {
            BackButton.GetComponent<Image>().sprite = img;
        }


        //HELPボタン
        GameObject OptionButton = objChild.transform.Find("OptionButton").gameObject;
        //● _UI_Title_Button
        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (img != null)
        {
            OptionButton.GetComponent<Image>().sprite = img;
        }

        //ステータス
        U_STATUS uStatus = getYourUserStatus();
        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", StatusAreaPath));
        objStatusArea.GetComponent<Image>().sprite = img;
        objStatusArea.GetComponent<Image>().type = Image.Type.Sliced;
        objStatusArea.transform.Find("Mikucoin").Find("Text").GetComponent<Text>().text = string.Format("{0:#,0}", uStatus.FREE_STONE + uStatus.PURCHASE_STONE);

        //Mikucoin
        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", MikucoinPath));
        objStatusArea.transform.Find("Mikucoin").GetComponent<Image>().sprite = img;

        //Yell
        objStatusArea.transform.Find("Yell").Find("Text").GetComponent<Text>().text = string.Format("{0:#,0}", uStatus.YELL_POINT);

        img = ab.LoadAsset<Sprite>(string.Format("{0}.png", YellPath));
        objStatusArea.transform.Find("Yell").GetComponent<Image>().sprite = img;

        //Imageの読込
        MC_Master.actAllGameObject(GameObject.Find(keyName), (GameObject go) =>
        {
            if (go.GetComponent<MC_DrawStyle>() == false)
            {
                return;
            }

            addParts(go);
            go.SetActive(false);
        }
        );
    }

    //! 終了
    void OnDestroy()
    {
    }

    //! 更新
    void Update()
    {
        switch (ePhase)
        {
            case E_PHASE.WAIT:
                _updateWait();
                break;
            case E_PHASE.CONNECTING:
                _updateConnecting();
                break;
            case E_PHASE.ACT_IN:
                updateActIn();
                ePhase = E_PHASE.CONNECTING;
                break;
            case E_PHASE.DRAW:
                break;
            case E_PHASE.ACT_OUT:
                updateActOut();
                break;
            case E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    ePhase = PageBase.E_PHASE.NONE;
                }
                break;
        }
    }

    IEnumerator InitLoad()
    {
        yield return new WaitForEndOfFrame();
        gachaEventList = getAvailableGachaEvents();
        //表示順に並び変え
        gachaEventList.Sort((L_GACHA_MENU a, L_GACHA_MENU b) => { return a.ORDER_NUM - b.ORDER_NUM; });
        foreach (var item in gachaEventList)
        {
            ShowGachaBannerAndButtons(item);
        }

        if (GameObject.Find("GachaReport") != null)
        {
            GameObject.Find("GachaReport").GetComponent<GachaReport>().Setup();
        }

        ePhase = E_PHASE.DRAW;

        Singleton<MC_Navigation>.getInstance.drawInfomation("GachaTypeSelection", string.Empty, "1", false);
    }

    //! フッター終了タップ
    void OnEndTap(string menuname)
    {
        ePhase = E_PHASE.ACT_OUT;
    }

    /// <summary>
    /// Backボタン
    /// </summary>
    public void OnBackButtonClick()
    {
        age.changePage(Home.E_PAGE.MY_PAGE);
        ePhase = E_PHASE.ACT_OUT;
    }

    /// <summary>
    /// OptionButton
    /// </summary>
    public void GachaNotesButtonClick()
    {
        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_GachaNotes", "Graphics/Common/Prefab/",
        new Dictionary<string, string>()
        , null, null, null, null);

        //Window内のテキストをセット
        GameObject objGachaNotes = GameObject.Find("Win_GachaNotes");
        if (objGachaNotes != null)
        {
            objGachaNotes.transform.Find("Title").transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("GachaNotesTitle");
            objGachaNotes.transform.Find("Message").transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Gacha_Notes");
            objGachaNotes.transform.Find("Button").transform.Find("CenterButton").transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CloseButtonText");
        }
    }

    public void OnChangeValue()
    {
        if (objScrollbar.GetComponent<Scrollbar>().value == 1)
        {
            //一番上に表示されている場合
        }
        else if (objScrollbar.GetComponent<Scrollbar>().value == 0)
        {
            //一番下に表示されている場合
        }
        else
        {
            isView = true;
        }


        if (objDown == null || objUp == null || isView == false) { return; }

        if (objScrollbar.GetComponent<Scrollbar>().value == 1)
        {
            objDown.enabled = true; ;
            objUp.enabled = false;
        }
        else if (objScrollbar.GetComponent<Scrollbar>().value == 0)
        {
            objDown.enabled = false;
            objUp.enabled = true;
        }
        else
        {
            objDown.enabled = true;
            objUp.enabled = true;
        }
    }

    void _updateWait()
    {

    }

    void _updateConnecting()
    {
        ePhase = E_PHASE.WAIT;
        GetAssetBundle();
    }

    void GetAssetBundle()
    {
        dicM_AssetBundleList2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;

        if (Singleton<AssetBundleMng>.getInstance.isAssetBundle("gacha_menu") == false)
        {
            Singleton<MC_IconConnect>.getInstance.draw();
            GetAssetBundleAPI api = new GetAssetBundleAPI("renewal/" + platform + "/gacha_menu", "gacha_menu", dicM_AssetBundleList2["gacha_menu"].HASH, dicM_AssetBundleList2["gacha_menu"].CRC, dicM_AssetBundleList2["gacha_menu"].VERSION, _loadImage);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_gacha_menu", api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_gacha_menu");
        }
        else
        {
            GetGachaBannerList();
        }
    }

    void GetGachaBannerList()
    {
        GetGachaMenuAPI api = new GetGachaMenuAPI(_onGetGachaMenuAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("GetGachaMenuAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("GetGachaMenuAPI");
    }

    IEnumerator releaseGachaBannerButtonPressedFlg(GameObject targetObj, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GachaBannerButtonPressed = false;
    }

    /// <summary>
    /// 現在時刻を調べて、開催中のガチャのみを表示する
    /// </summary>
    /// <returns></returns>
    List<L_GACHA_MENU> getAvailableGachaEvents()
    {
        List<L_GACHA_MENU> availableEventList = new List<L_GACHA_MENU>();
        List<L_GACHA_MENU> local_m_gachaMenu = Singleton<MC_LocalData>.getInstance.loadData<L_GACHA_MENU>();
        foreach (var item in local_m_gachaMenu)
        {
            DateTime startDate;
            if (!DateTime.TryParse(item.START_DATE, out startDate))
                startDate = DateTime.MinValue;
            DateTime endDate;
            if (!DateTime.TryParse(item.END_DATE, out endDate))
                endDate = DateTime.MaxValue;

            if (judgeGachaAvailable(startDate, endDate))
            {
                availableEventList.Add(item);
            }
        }
        return availableEventList;
    }

    /// <summary>
    /// ガチャが利用可能かどうかをチェックして返す
    /// </summary>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns></returns>
    bool judgeGachaAvailable(DateTime startDate, DateTime endDate)
    {
        bool enableGacha = false;
        mobileSetTime = MC_Clock.getServerTime();

        if (startDate <= mobileSetTime && mobileSetTime <= endDate)
        {
            enableGacha = true;
        }

        return enableGacha;
    }

    void _loadImage(string sKey, AssetBundle assetBundle)
    {
        if (null == assetBundle)
        {
            return;
        }

        Singleton<MC_IconConnect>.getInstance.hide(false);
        GetGachaBannerList();
    }

    void _onGetGachaMenuAPI(bool bConnect)
    {
        if (!bConnect)
        {
            return;
        }

        StartCoroutine(InitLoad());
    }

    /// <summary>
    /// エラーウィンドウ
    /// </summary>
    private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type,
    Dictionary<string, string> _buttondic)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(MC_WindowMng.KEY_TITLE, title);
        dic.Add(MC_WindowMng.KEY_MESSAGE, message);
        if (_buttondic != null)
        {
            foreach (string key in _buttondic.Keys)
            {
                dic.Add(key, _buttondic[key]);
            }
        }
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, name,
        dic, type, 0, onWindowClick, onWindowClick, onWindowClick, onWindowClick);
    }

    /// <summary>
    /// バナーやボタン
    /// </summary>
    /// <param name="go"></param>
    public void _onClick(GameObject go)
    {
        if (ePhase != E_PHASE.DRAW)
        {
            return;
        }

        //どのガチャのバナーが押されたかを知るためのIDの取得
        U_STATUS uStatus = getYourUserStatus();
        Singleton<MC_GameMaster>.getInstance.gachaId = int.Parse(Regex.Replace(go.name, "[^0-9]", ""));
        var trans = go.transform.GetChild(0);
        Singleton<MC_GameMaster>.getInstance.specialType = int.Parse(trans.name);

        var trans2 = go.transform.Find("Type");
        if (trans2 != null && trans2.transform.GetChild(0).name == "1")
        {
            age.changePage(Home.E_PAGE.BOX_GACHA_DETAIL);
        }
        else
        {
            age.changePage(Home.E_PAGE.GACHA_DETAIL);
        }

        ePhase = E_PHASE.ACT_OUT;
    }

    /// <summary>
    /// ガチャIDから、ガチャメニューを返す
    /// </summary>
    /// <param name="gachaID"></param>
    public L_GACHA_MENU getGachaMenu(int gachaID)
    {
        L_GACHA_MENU gachaMenu = new L_GACHA_MENU();
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("GACHA_ID", gachaID);

        List<L_GACHA_MENU> catchedGachaMenu = Singleton<MC_LocalData>.getInstance.loadData<L_GACHA_MENU>(param);

        if (catchedGachaMenu.Count > 0)
        {
            gachaMenu = catchedGachaMenu[0];
        }

        return gachaMenu;
    }

    /// <summary>
    /// ローカルから自分のユーザー情報を取り寄せる
    /// </summary>
    /// <returns></returns>
    public U_STATUS getYourUserStatus()
    {
        List<U_STATUS> uStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
        return uStatusList[0];
    }

    /// <summary>
    /// ガチャバナー内のボタンを表示
    /// </summary>
    /// <param name="gachaEvents"></param>
    public void ShowGachaBannerAndButtons(L_GACHA_MENU gachaEvents)
    {
        AssetBundle ab = AssetBundleMng.getInstance.getAssetBundle(gachaEvents.ASSET_PATH.ToLower());
        Sprite img = null;
        if (ab != null)
        {
            img = ab.LoadAsset<Sprite>(string.Format("{0}.png", gachaEvents.ASSET_NAME));
        }
        GameObject obj = (GameObject)Instantiate(Resources.Load(BannerPath));
        obj.name = gachaEvents.GACHA_ID.ToString();
        obj.transform.SetParent(objContent.transform);
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<Image>().sprite = img;

        //スペシャルフラグ
        GameObject spType = new GameObject();
        spType.name = gachaEvents.SPECIAL_TYPE.ToString();
        spType.transform.SetParent(obj.transform);

        //BOXか通常かのフラグをtransformに持たせる
        GameObject gType = new GameObject();
        gType.name = "Type";
        gType.transform.SetParent(obj.transform);
        GameObject gTypeInType = new GameObject();
        gTypeInType.name = gachaEvents.GACHA_TYPE.ToString();
        gTypeInType.transform.SetParent(gType.transform);

        obj.GetComponent<Button>().onClick.AddListener(() => _onClick(obj.gameObject));
    }

    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        switch (go.name)
        {
            case "Gacha_Notes":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Message_CommonConfirm":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Gacha_SystemErr":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Gacha_eventDoesntExsist":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Gacha_TimeOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                if (age != null)
                {
                    age.changePage(Home.E_PAGE.GACHA_MENU);
                }
                break;
            case "Gacha_PointIsShort":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Gacha_CardLimitOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Message_PlzDoRetry":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Message_SystemLimitOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            default:
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
        }
        cFooter.setButtonEnable(true);
    }
}
