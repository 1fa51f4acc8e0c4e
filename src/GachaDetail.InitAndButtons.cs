using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ詳細ページ: the fields, constants and life cycle that the other pieces use
/// </summary>
public partial class GachaDetail : PageBase
{
    #region 定数

    /// <summary> GACHA_TYPE of L_GACHA_LIST and the button set shown for it (showGachaTypeButton) </summary>
    public enum E_EventGachaType
    {
        Yell = 0,           // エール (通常)
        Single,             // ピックアップ (宝石)
        EventPoint,         // イベント
        StepUp,             // ステップアップ
        RankMax,            // ランキング
        Chance,             // ダイヤモチ分割型 (ピックアップ)
        VoltagePoint,       // ボルテージ
    }

    /// <summary> LIMIT_TYPE of L_GACHA_LIST </summary>
    public enum E_LimitType
    {
        None = 0,
        SingleOnly,         // 単発のみ
        NTimesOnly,         // 複数回のみ
    }

    /// <summary> PURCHASE_TYPE of L_GACHA_LIST </summary>
    public enum E_PurchaseType
    {
        None = 0,           // 購入ガチャでない
        Purchase,           // 購入ガチャ
    }

    private const string ButtonAssetPath = "uiparts";
    private const string SpecialGachaAssetPath = "special_gacha";
    private const string PrefabsGachaEvent = "Graphics/Gacha/Prefab/GachaEvent";
    private const string PrefabsBannerContent = "Graphics/Gacha/Prefab/GachaBannerContent";
    private const string PrefabsGachaBannerImage = "Graphics/Gacha/Prefab/GachaBannerImage";

    // uiparts の画像名
    private const string Background = "gacha_background";
    private const string GachaTime = "time_bg";
    private const string GachaWaku = "gacha_waku";
    private const string GachaBar = "gacha_bar";
    private const string GachaBarBg = "gacha_bar_bg";
    private const string GachaInfoButton = "gacha_info_btn";
    private const string GachaDetailButton = "gacha_list_btn";
    private const string GachaPurchaseButton = "gacha_purchase_btn";
    private const string GachaTollResetTime = "gacha_toll_reset_time";
    private const string GachaFeverBg = "gacha_fever_bg";
    /// <summary> フィーバー中のボタン画像の接尾辞 </summary>
    private const string GachaFever = "_f";
    private const string GachaTicketButton = "btn_1_ticket";
    private const string GachaSheetEmpty = "sheet_empty";
    private const string Stamp = "sheet_stamp";

    /// <summary> FEVER TIME の長さ (秒) </summary>
    private const int nFeverTimeSpan = 60 * 60;
    /// <summary> FEVER TIME の残り時間の更新間隔 (秒) </summary>
    private const float fUpdateRecoveryRemainingTime = 0.5f;

    #endregion

    #region 宣言

    private Home cHome;
    private Footer cFooter;
    private string platform;
    private DateTime mobileSetTime;
    private Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;

    // ガチャ口
    private Dictionary<int, L_GACHA_LIST> dicGachaList = new Dictionary<int, L_GACHA_LIST>();
    private L_GACHA_LIST listGachaEvent;
    private GameObject currentGachaEventObj;
    private int nGachaId;
    private int nGachaType;
    private int nGachaStepId;
    private int nGachaSpecial;
    private int nGachaTimes;
    private int nPurchaseFlag;
    private int howmanyYouCanGacha;
    private int yellPointYouHave;
    /// <summary> 1回か複数回か (結果画面が読む) </summary>
    public GachaTimesType gachaTimesType;

    // ダイアログのボタン
    private GameObject objButtonLeft;
    private GameObject objButtonCenter;
    private GameObject objButtonRight;

    // スクロール
    private GameObject objScrollView;
    private GameObject objScrollbar;
    private GameObject objContent;
    private Image objDown;

    // スペシャルガチャシート
    private Dictionary<int, GameObject> dicSpecialGachaList = new Dictionary<int, GameObject>();
    private List<GameObject> listSpecialGachaSheet = new List<GameObject>();
    private List<L_SPECIAL_GACHA> singleSpecialGachaList;
    private List<L_SPECIAL_GACHA> multiSpecialGachaList;
    private GameObject objSheet;
    private GachaTimesType gachaSheetButtonType;
    private int nSpecialGachaId;
    private int nGachaButtonType;
    private int nSpecialCount;
    private int SpecialCount;
    private bool isSheetEnd;
    private bool isButtonClick;

    // FEVER TIME
    private GameObject objFeverTimeSingle;
    private GameObject objFeverTimeNTimes;
    private bool bSingleFeverUpdate;
    private bool bNTimesFeverUpdate;
    private DateTime dTimeLastRecoveryClientSingle;
    private DateTime dTimeLastRecoveryClientNTimes;
    private int nLastRecoveryTimeDiffSingle;
    private int nLastRecoveryTimeDiffNTimes;
    private string sRecoveryRemainingTime;

    // アセットのダウンロード数
    private int nrequestCount;
    private int ndownloadCount;

    private bool isDestroy;

    #endregion

    #region 初期処理

    void Start()
    {
        platform = "Android";
#if UNITY_IOS
        platform = "iOS";
#endif
        cHome = GetComponentInParent<Home>();
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        objScrollView = transform.Find("Scroll View").gameObject;
        objScrollbar = objScrollView.transform.Find("Scrollbar Vertical").gameObject;
        objContent = objScrollView.transform.Find("Content").gameObject;
        objDown = transform.Find("Down").GetComponent<Image>();

        MC_Master.actAllGameObject(GameObject.Find(keyName), (GameObject go) =>
        {
            if (go.GetComponent<MC_DrawStyle>())
            {
                addParts(go);
                go.SetActive(false);
            }
        }, true);

        ePhase = E_PHASE.ACT_IN;
    }

    void OnDestroy()
    {
        isDestroy = true;
        RemoveUpdateFever();
    }

    void Update()
    {
        switch (ePhase)
        {
            case E_PHASE.ACT_IN:
                updateActIn();
                ePhase = E_PHASE.CONNECTING;
                break;
            case E_PHASE.CONNECTING:
                // アセット (無ければダウンロード) の後にガチャ一覧を取得する
                ePhase = E_PHASE.WAIT;
                GetAssetBundle();
                break;
            case E_PHASE.ACT_OUT:
                hideNatural();
                ePhase = E_PHASE.HIDE;
                break;
            case E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    ePhase = E_PHASE.NONE;
                }
                break;
        }
    }

    /// <summary>
    /// ガチャ一覧の取得後: 開催中のガチャ口を表示順に並べて, それぞれのバナーとボタンを表示する
    /// </summary>
    private void InitLoad()
    {
        List<L_GACHA_LIST> gachaEventList = getAvailableGachaEvents();
        gachaEventList.Sort((a, b) => a.VIEW_ORDER - b.VIEW_ORDER);

        dicGachaList.Clear();
        foreach (L_GACHA_LIST gachaEvent in gachaEventList)
        {
            dicGachaList[gachaEvent.GACHA_ID] = gachaEvent;
            GameObject eventObj = (GameObject)Instantiate(Resources.Load(PrefabsGachaEvent, typeof(GameObject)));
            eventObj.name = gachaEvent.GACHA_ID.ToString();
            eventObj.transform.SetParent(objContent.transform);
            eventObj.transform.localScale = Vector3.one;
            if (gachaEvent.STEP_UP_FLAG != 0)
            {
                nGachaStepId = gachaEvent.STEP_NO;
            }
            BannerSpriteLoad(gachaEvent);
        }

        SetFeverIni();
        objScrollbar.GetComponent<Scrollbar>().value = Singleton<MC_GameMaster>.getInstance.ScrollValue;
        ePhase = E_PHASE.DRAW;
    }

    #endregion

    #region ボタン

    /// <summary>
    /// 確率表示: 押したガチャ口 (親の名前がガチャID) の確率ダイアログを出す
    /// </summary>
    private void GachaDetailButtonClick(GameObject go)
    {
        nGachaId = int.Parse(Regex.Replace(go.transform.parent.name, "[^0-9]", ""));
        listGachaEvent = getGachaEvent(nGachaId);
        ShowGachaDetailWindow(DialogType.ShowProbability, listGachaEvent, getYourUserStatus(), getYourEventPoint(listGachaEvent.USE_EVENT_POINT_ID));
    }

    /// <summary>
    /// スペシャルガチャシートを開く: ガチャ口のシートを表示し, その位置までスクロールする (シートの中身はAPIの応答で作る)
    /// </summary>
    private void GachaSheetDetailButtonClick(GameObject gachaEventObj)
    {
        objSheet = gachaEventObj.transform.Find("SpecialGachaSheet").gameObject;
        objSheet.SetActive(true);
        GachaSheetScroll(objSheet);
    }

    /// <summary>
    /// 一覧をシートの位置 (一覧の中での高さの割合) までスクロールする
    /// </summary>
    private void GachaSheetScroll(GameObject sheet)
    {
        RectTransform content = objContent.GetComponent<RectTransform>();
        float fHeight = content.rect.height;
        if (fHeight <= 0f)
        {
            return;
        }
        float fSheetY = content.InverseTransformPoint(sheet.transform.position).y;
        objScrollbar.GetComponent<Scrollbar>().value = Mathf.Clamp01(1f + fSheetY / fHeight);
    }

    /// <summary>
    /// 宝石が足りない: ミクコインショップへ
    /// </summary>
    private void goToStoneShop()
    {
        cFooter.setButtonEnable(true);
        cHome.changePage(Home.E_PAGE.MIKUCOIN_SHOP, null);
        ePhase = E_PHASE.ACT_OUT;
    }

    #endregion

    /// <summary>
    /// ボルテージゲージ: ガチャの前の値から後の値まで伸ばし, 表示を後の値にする
    /// </summary>
    private IEnumerator SetVoltagePoint(GameObject voltagePoint)
    {
        Slider slider = voltagePoint.GetComponent<Slider>();
        Text text = voltagePoint.transform.Find("Text").GetComponent<Text>();
        int nMax = Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint;
        int nAfter = Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint;
        int nPoint = Singleton<MC_GameMaster>.getInstance.nBeforeVoltagePoint;
        int nStep = Mathf.Max(1, (nAfter - nPoint) / 30);
        while (nPoint < nAfter)
        {
            nPoint = Mathf.Min(nPoint + nStep, nAfter);
            slider.value = nPoint;
            text.text = nPoint + "/" + nMax;
            yield return null;
        }
        slider.value = nAfter;
        text.text = nAfter + "/" + nMax;
        Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint = 0;
    }
}
