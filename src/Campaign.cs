/*
 * Shows a scrolling list of information banners whose start and end window contains the current
 * server time. When its back button is used, it returns to the home page's MY_PAGE. Start
 * registers every child carrying MC_DrawStyle as a page part and hides it, and Update then steps
 * the page through ACT_IN, WAIT and DRAW. The WAIT step runs InitializeScene once, which skins the
 * navigation bar, wires the back button and starts InitView. InitView filters and sorts the
 * M_INFORMATION records, then clones one banner prefab per record under the scroll content and
 * fills in each clone's parameters and sprite in sorted order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Campaign : PageBase
{
    #region InfoBanner
    /// <summary>
    /// Members after none are numbered 1 through 9 implicitly in declaration order, so inserting or
    /// reordering a member renumbers every member after it.
    /// </summary>
    public enum InfoBannerMoveType : int
    {
        none = 0,   // 遷移なし
        browser,    // ブラウザ遷移
        lobi,       // Lobi遷移
        browserWithParam,   // 個別情報遷移（ブラウザ）
        webView,    // WebView遷移
        inAppScene, // inApp画面遷移
        inAppEventQuest,    // inAppイベントクエスト
        board,      // 掲示板
        inAppBrowser,       // inAppブラウザ
        inAppBrowserWithParam       // inAppブラウザ 個別情報取得
    }
    #endregion // InfoBanner

    #region メンバー変数
    /// <summary>
    /// Set only by OnBackButtonClick; the HIDE step in Update reads it to decide whether to switch
    /// the home page to MY_PAGE once the exit animation ends.
    /// </summary>
    private bool isBackButton; // 戻るボタン

    GameObject infoScrollViewObj;
    /// <summary>
    /// Parent transform for every banner clone built in InitView; it is found in Awake, so it is
    /// ready before the WAIT phase runs.
    /// </summary>
    GameObject infoListTableObj;

    #endregion //メンバー変数

    #region 定数
    private const string Const_0_InformationBaseObj = "0_InformationBaseObj";

    private const string Const_InfoScrollView = "ScrollView";
    private const string Const_InfoListTable = "ScrollContent";

    /// <summary>
    /// Resources path that InitView loads and instantiates once per banner.
    /// </summary>
    private const string CampaignItemPrefabPath = "Graphics/Home/Prefab/CampaignNode";

    /// <summary>
    /// Asset bundle holding the navigation bar background and back button sprites.
    /// </summary>
    private const string UIAssetPath = "uiparts";

    #endregion //定数

    #region MonoBehaviour

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // Looked up only among the direct children of this page's transform.
        infoScrollViewObj = transform.Find(Const_InfoScrollView).gameObject; // 汎用情報タグのスクロールビュー
        if (infoScrollViewObj == null)
        {
        }

        // Looked up only among the scroll view's direct children.
        infoListTableObj = infoScrollViewObj.transform.Find(Const_InfoListTable).gameObject; // 情報タグのスクロールビュー以下
        if (infoListTableObj == null)
        {
        }
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // listUiParts belongs to PageBase and is created here only if it does not exist yet,
        // before any part is added to it.
        if (listUiParts == null)
        {
            listUiParts = new List<GameObject>();
        }

        MC_Master.actAllGameObject(
            gameObject,
            (_go) =>
            {
                // Only objects carrying an MC_DrawStyle component become page parts; every other
                // object visited is left as it is.
                if (_go.GetComponent<MC_DrawStyle>() == false)
                    return;

                addParts(_go);
                // Each registered part starts inactive.
                _go.SetActive(false);
            });

        // Makes the first Update call run the ACT_IN step.
        ePhase = PageBase.E_PHASE.ACT_IN;
    }

    void OnDestroy()
    {
        
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        switch (ePhase)
        {
            // ACT_IN lasts a single frame: updateActIn runs once and the page moves straight to
            // WAIT.
            case PageBase.E_PHASE.ACT_IN:
                updateActIn();

                ePhase = PageBase.E_PHASE.WAIT;
                break;

            case PageBase.E_PHASE.WAIT:
                // The phase moves to DRAW before InitializeScene runs, so the scene setup and its
                // button listener are applied only once per page.
                ePhase = PageBase.E_PHASE.DRAW;

                InitializeScene();
                // Alpha is raised to 1 in the same frame as the setup, which makes the page
                // visible.
                gameObject.GetComponent<CanvasGroup>().alpha = 1.0f;

                break;

            case PageBase.E_PHASE.DRAW:
                break;

            case PageBase.E_PHASE.ACT_OUT:
                // Runs updateActOut every frame for as long as the phase stays ACT_OUT.
                updateActOut();
                break;

            case PageBase.E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    // Setting NONE first makes this block run only once after the parts finish
                    // animating.
                    ePhase = PageBase.E_PHASE.NONE;

                    // Switches to MY_PAGE only when the exit was started by the back button.
                    if (isBackButton == true)
                    {
                        Home mHome = GetComponentInParent<Home>();
                        mHome.changePage(Home.E_PAGE.MY_PAGE); // 戻るボタン
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Info banner parameter 設定 汎用情報バナー
    /// </summary>
    /// <param name="cloneObj">Clone object.</param>
    /// <param name="mInformation">M INFORMATION.</param>
    void setInfoBannerParameter(GameObject cloneObj, M_INFORMATION mInformation)
    {
        // Returns without doing anything if the banner prefab lacks InfoBannerParameterComponent.
        var data = cloneObj.GetComponent<InfoBannerParameterComponent>();
        if (data == null)
        {
            return;
        }

        
        // Assigns nine record fields to the matching fields of the clone's component.
        data.informationId = mInformation.INFORMATION_ID;
        data.informationType = mInformation.INFORMATION_TYPE;
        data.moveType = mInformation.MOVE_TYPE;
        data.moveValue = mInformation.MOVE_VALUE;
        data.orderNum = mInformation.ORDER_NUM;
        data.assetPath = mInformation.ASSET_PATH;
        data.assetName = mInformation.ASSET_NAME;
        data.startDate = mInformation.START_DATE;
        data.endDate = mInformation.END_DATE;
    }

    /// <summary>
    /// Wait 画面スクロール位置 リセットユーティト関数
    /// </summary>
    /// <returns>The reset position.</returns>
    /// <param name="isReset">If set to <c>true</c> is reset.</param>
    IEnumerator waitResetPosition(bool isReset)
    {
        // Waits until the end of the current frame and then finishes.
        yield return new WaitForEndOfFrame();
    }
    #endregion //MonoBehaviour

    #region Events

    /// <summary>
    /// 戻るボタン (Event)
    /// </summary>
    public void OnBackButtonClick()
    {
        // Marks the exit as a back-button exit, plays the OK click sound and starts the exit
        // phase; the HIDE step uses the flag later.
        isBackButton = true;
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        ePhase = PageBase.E_PHASE.ACT_OUT;
    }
    #endregion // Events

    #region 初期化
    /// <summary>
    /// Initializes the scene.
    /// </summary>
    public void InitializeScene()
    {
        AssetBundle _assetBundle;
        
        //上部バー
        GameObject topObj = transform.Find("NavigationBar").gameObject;
        
        // Both navigation bar sprites come from the uiparts bundle; each is applied only when
        // LoadAsset finds it, and otherwise the image keeps its current sprite.
        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        var TitleBackground = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if (TitleBackground != null)
        {
            topObj.GetComponent<Image>().sprite = TitleBackground;
        }
        
        //戻るボタン
        GameObject btnObj = topObj.transform.Find("BackButton").gameObject;
        
        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite paramTitleButtonBack = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (paramTitleButtonBack != null)
        {
            btnObj.GetComponent<Image>().sprite = paramTitleButtonBack;
        }

        // Clicking the back button runs OnBackButtonClick.
        UnityEngine.Events.UnityAction action = delegate {
            this.OnBackButtonClick();
        };
        btnObj.GetComponent<Button>().onClick.AddListener(action);

        // InitView runs as a coroutine, so banners keep appearing over later frames after
        // InitializeScene returns.
        StartCoroutine(InitView());
    }

    /// <summary>
    /// Initializes the view.
    /// </summary>
    /// <returns>The view.</returns>
    public IEnumerator InitView()
    {
        //// 汎用información Obtengo la lista de M_INFORMATION
        List<M_INFORMATION> mInformationOriginalList = Singleton<MC_LocalData>.getInstance.loadData<M_INFORMATION>(null, MC_LocalData.E_CONDITION.AND);
        // Receives only the records whose date window contains the current server time.
        List<M_INFORMATION> mInformationList = new List<M_INFORMATION>();
        // 有効期限
        DateTime nowDate = MC_Clock.getServerTime();
        foreach (var item in mInformationOriginalList)
        {
            DateTime startDateTime = new DateTime();
            // A START_DATE that is null or cannot be parsed becomes DateTime.MinValue, so that
            // banner counts as already started.
            if (!DateTime.TryParse(item.START_DATE, out startDateTime))
            {
                startDateTime = DateTime.MinValue;
            }
            DateTime endDateTime = new DateTime();
            // An END_DATE that is null or cannot be parsed becomes DateTime.MaxValue, so that
            // banner never expires.
            if (!DateTime.TryParse(item.END_DATE, out endDateTime))
            {
                endDateTime = DateTime.MaxValue;
            }

            // Both ends are inclusive, so a banner whose END_DATE equals the server time exactly
            // is still shown.
            if (startDateTime <= nowDate && nowDate <= endDateTime)
            {
                mInformationList.Add(item);
            }
        }

        //// 汎用情報情報　並び替え 
        if (mInformationList != null && mInformationList.Count > 0)
        {
            // Sorts by ORDER_NUM ascending, and within the same ORDER_NUM by INFORMATION_ID
            // descending. For example, (order 1, id 5), (order 1, id 9) and (order 0, id 3) end up
            // as id 3, id 9, id 5.
            mInformationList.Sort((M_INFORMATION a, M_INFORMATION b) =>
            {
                if (a.ORDER_NUM < b.ORDER_NUM)
                {
                    return -1;    // aのソートが先
                }
                else
                {
                    if (a.ORDER_NUM == b.ORDER_NUM)
                    {
                        if (a.INFORMATION_ID > b.INFORMATION_ID)
                        {
                            return -1;    // idが大きいほう
                        }
                        else
                        {
                            return 1;    // bが大きい
                        }
                    }
                    else
                    {
                        return 1;    // bが大きい
                    }
                }
            });
        }
        
        // Each iteration waits for InitInfoBannerView to finish before the next clone is made, so
        // banners are built one at a time in sorted order.
        for (int i = 0; i < mInformationList.Count; i++)
        {
            //// 汎用インフォメーションバナー
            M_INFORMATION mInformation = mInformationList[i];
            GameObject cloneObj = (GameObject)GameObject.Instantiate(Resources.Load(CampaignItemPrefabPath)); // 複製
            cloneObj.transform.SetParent(infoListTableObj.transform); // 親
            // SetParent keeps the world transform by default, so the local scale is reset to 1
            // after parenting.
            cloneObj.transform.localScale = new Vector3(1, 1, 1); // サイズ
            // The zero-padded index keeps names in list order; for example, index 7 with id 120
            // gives 0007_120_InformationBannerObj.
            cloneObj.name = i.ToString("D4") + "_" + mInformation.INFORMATION_ID + "_InformationBannerObj"; // ネーミング
            // パラメータ設定
            setInfoBannerParameter(cloneObj, mInformation);

            // 初期化・表示
            yield return StartCoroutine(InitInfoBannerView(cloneObj, mInformation));
        }

        // Started without a yield, so InitView ends without waiting for it.
        StartCoroutine(waitResetPosition(true));
    }

    public IEnumerator InitInfoBannerView(GameObject cloneBannerObj, M_INFORMATION mInformation)
    {

        // A clone without an Image component keeps its parameters but gets no sprite.
        Image bgImage = cloneBannerObj.GetComponent<Image>();
        if (bgImage == null)
        {
            yield break;
        }

        // ソース情報が存在
        if (mInformation.ASSET_PATH != null && mInformation.ASSET_NAME != null)
        {
            // The sprite is cleared first, so a record whose sprite is not found shows no image,
            // while a record missing ASSET_PATH or ASSET_NAME keeps the prefab's own sprite.
            bgImage.sprite = null;
            AssetBundle _assetBundle = null;
            Sprite asset = null;

            // The bundle name is the record's ASSET_PATH in lower case, and the asset name is
            // ASSET_NAME with .png appended.
            _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mInformation.ASSET_PATH.ToLower());
            asset = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mInformation.ASSET_NAME));
            if (asset != null)
            {
                bgImage.sprite = asset;
            }
        }
    }
    #endregion //初期化
}
