/*
 * Runs the exchange page as a phase machine. Start enters CONNECTING, where _updateConnecting
 * downloads the material, event point and banner asset bundles one after another. It waits in WAIT
 * until each callback moves the sub-phase on. Once the downloads end, Update plays the act-in and
 * calls InitializeScene, which reads the event and list type from MC_GameMaster and requests
 * either a group (banner) list or an item list. The API callbacks build reusable rows in the
 * scroll content and then restore a per-tab scroll value. The button handlers write the chosen
 * types back to MC_GameMaster and set ACT_OUT, after which HIDE asks Home for the next page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Exchange : PageBase
{
	#region const
    private const string ExchangeItemPrefabPath = "Graphics/Home/Prefab/ExchangeItemNode";
    private const string ExchangeBannerPrefabPath = "Graphics/Home/Prefab/ExchangeBannerNode";
    /// <summary>
    /// Loaded in Awake into exchangeDialogContentPrefab, which is handed to every item row before
    /// its Init call.
    /// </summary>
    private const string ExchangeDialogContent = "Graphics/Home/Prefab/ExchangeItemNode";
    /// <summary>
    /// Sprite name without extension; Awake appends ".png" before loading it from the UI bundle.
    /// </summary>
    private const string NoItemDialogBackgroundSprite = "_UI_Dialog_S_Background";
	/// <summary>
	/// Bundle keys used three ways: to ask AssetBundleMng whether the bundle is loaded, to index
	/// dicM_AssetBundleList2 for hash, CRC and version, and to fetch the UI bundle's sprites.
	/// </summary>
	private const string MaterialAssetPath = "material";
    private const string UIAssetPath = "uiparts";
    private const string EventPointAssetPath = "eventpoint";
    private const string BannerAssetPath = "exchange_banner";
	#endregion
	/// <summary>
	/// Steps of the download sequence in _updateConnecting. The order actually run is SETUP
	/// (material), then EVENTPOINT, then BANNER, then END. WAIT means a request is in flight, and
	/// nothing happens until a callback sets the next step.
	/// </summary>
	private enum E_SUB_PHASE_DATADL {
		WAIT,
		SETUP,
		API_GET_ASSET_BUNDLE_EVENTPOINT,
		API_GET_ASSET_BUNDLE_MATERIAL,
		API_GET_ASSET_BUNDLE_BANNER,
		END,
	}
    //
    // private variable
	//
    private E_SUB_PHASE_DATADL eSubPhaseDataDL;
    // objects
    private GameObject exchangeItemScrollView;
    private GameObject exchangeItemTable;
    private GameObject exchangeScrollBar;
    private GameObject exchangeItemPrefab;
    private GameObject exchangeBannerPrefab;
    // Dialog Object
    private GameObject exchangeDialogContentPrefab;
    private GameObject noItemDialoObj;
    // flag
    private bool isBackButton;
    private bool isOptionButton;
	private bool isReload;
    // value
    private string sPlatform = "Android";
    /// <summary>
    /// 0, 1 and 2 map to ExchangeEventType Daily, Event and Normal in the handlers below;
    /// setBannerScrollValue and changeTab also branch on it.
    /// </summary>
    private int eventType;
    /// <summary>
    /// 0 means the group (banner) list and 1 the item list, matching ExchangeListType Banner and
    /// Item in changeListType.
    /// </summary>
    private int listType;
    //
    // unity function
    //
    private void Awake() {
        // Children are found by name; if one is missing, reading .gameObject on the null Transform
        // throws a NullReferenceException.
        exchangeItemScrollView = gameObject.transform.Find("ScrollView").gameObject;
        exchangeItemTable = exchangeItemScrollView.gameObject.transform.Find("ScrollContent").gameObject;
        exchangeScrollBar = gameObject.transform.Find("ScrollView/ScrollBar").gameObject;
        exchangeItemPrefab = Resources.Load<GameObject>(ExchangeItemPrefabPath);
        exchangeBannerPrefab = Resources.Load<GameObject>(ExchangeBannerPrefabPath);
        exchangeDialogContentPrefab = Resources.Load<GameObject>(ExchangeDialogContent);
        noItemDialoObj = gameObject.transform.Find("NoItemDialog").gameObject;

        // The UI bundle is read straight from AssetBundleMng and is not among the bundles this
        // page downloads, so it must already be loaded when Awake runs.
        AssetBundle assetbundle = null;
        Sprite sp = null;

        assetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        sp = assetbundle.LoadAsset<Sprite>(string.Format("{0}.png", NoItemDialogBackgroundSprite));
        if (sp != null)
        {
            noItemDialoObj.GetComponent<Image>().sprite = sp;
        }

        noItemDialoObj.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_NoExchangeItem");
    }

    // Function called when completing initialization.
    private void Start() {
        // header操作
        var header = GameObject.Find("Header");
        if (header != null)
        {
            header.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 500);
        }
        
        // listUiParts is created here only if it does not yet exist, so the addParts calls below
        // have a list to add to.
        if (listUiParts == null)
        {
            listUiParts = new List<GameObject>();
        }

        // Registers these five children through PageBase's addParts.
        addParts(gameObject.transform.Find("NavigationBar").gameObject);
        addParts(gameObject.transform.Find("ScrollView").gameObject);
        addParts(gameObject.transform.Find("NoItemDialog").gameObject);
        addParts(gameObject.transform.Find("TabContainer").gameObject);
        addParts(gameObject.transform.Find("border").gameObject);

        // Starts the download sequence; Update calls _updateConnecting every frame until the END
        // step switches the phase to ACT_IN.
        ePhase = E_PHASE.CONNECTING;
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.SETUP;
        
    }

    private void OnDestroy()
    {
    }

    // Update called with each frame.
    private void Update()
    {
        switch (ePhase)
        {
        case E_PHASE.CONNECTING:
            _updateConnecting();
            break;
        // updateActIn is called exactly once, because the phase moves to WAIT in the same frame.
        case E_PHASE.ACT_IN:
            updateActIn();
            ePhase = E_PHASE.WAIT;
            break;
        case E_PHASE.WAIT:
			// Holds until the download sequence has reached END before building the scene.
			if (eSubPhaseDataDL != E_SUB_PHASE_DATADL.END) {
				return;
			}
            Singleton<MC_IconConnect>.getInstance.hide(false);
            ePhase = E_PHASE.DRAW;
            // InitializeScene only sends the list request; the rows are built later, when its
            // callback fires.
            InitializeScene();
            gameObject.GetComponent<CanvasGroup>().alpha = 1;
            break;
        case E_PHASE.DRAW:
            break;
        case E_PHASE.ACT_OUT:
            updateActOut();
               break;
        // Leaves the page only after the navigation bar's draw animation has finished. Setting
        // NONE first makes this branch run a single time.
        case E_PHASE.HIDE:
            if (gameObject.transform.Find("NavigationBar").gameObject.GetComponent<MC_DrawStyle>().isDrawAnim()) {
                return;
            }
            ePhase = E_PHASE.NONE;
            // Back goes to MY_PAGE. Option and reload both reload EXCHANGE, which rebuilds the
            // page from the types just stored in MC_GameMaster.
            if (isBackButton) {
                Home home = GetComponentInParent<Home>();
				home.changePage(Home.E_PAGE.MY_PAGE);
            }
            else if (isOptionButton)
            {
                // リストの切り替えはページ遷移入らない
                // scroll valueの制御のみ
                // 強制的にドローさせる
                isOptionButton = false;

                Home home = GetComponentInParent<Home>();
                home.changePage(Home.E_PAGE.EXCHANGE);
            }
            else if (isReload)
            {
                // リストの切り替えはページ遷移入らない
                // scroll valueの制御のみ
                // 強制的にドローさせる
                isOptionButton = false;
                
                Home home = GetComponentInParent<Home>();
                home.changePage(Home.E_PAGE.EXCHANGE);
            }
            else
            {
                /* 現状ここは通らない */
            }
            break;
        }
    }

    /// <summary>
    /// Each request step sets WAIT first so the request is not resent on the next frame. A bundle
    /// that is already loaded skips straight to the next step. With all three loaded, SETUP,
    /// EVENTPOINT, BANNER and END take four calls, and ACT_IN runs on the fifth frame.
    /// </summary>
    private void _updateConnecting() {
        switch (eSubPhaseDataDL) {
		case E_SUB_PHASE_DATADL.SETUP:
			eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;
			// The connecting icon is drawn for the whole sequence and hidden again in the END
			// step.
			Singleton<MC_IconConnect>.getInstance.draw();
			if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(MaterialAssetPath)) {
				// The Dictionary indexer throws KeyNotFoundException if the bundle list has no
				// entry for this key.
				var materialBundleInfo = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[MaterialAssetPath];
				GetAssetBundleAPI getMaterialBundleAPI = new GetAssetBundleAPI("renewal/" + sPlatform + "/material", MaterialAssetPath, materialBundleInfo.HASH, materialBundleInfo.CRC, materialBundleInfo.VERSION, _onGetAssetBundleMaterial);
				Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_material", getMaterialBundleAPI);
				Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_material");
			} else {
				eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT;
			}
			break;
		case E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT:
			eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;
			if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(EventPointAssetPath)) {
				var eventPointBundleInfo = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[EventPointAssetPath];
				GetAssetBundleAPI getEventPointBundleAPI = new GetAssetBundleAPI("renewal/" + sPlatform + "/eventpoint", EventPointAssetPath, eventPointBundleInfo.HASH, eventPointBundleInfo.CRC, eventPointBundleInfo.VERSION, _onGetAssetBundleEventpoint);
				Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_eventpoint", getEventPointBundleAPI);
				Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_eventpoint");
			} else {
				eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_BANNER;
			}
			break;
		case E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_BANNER:
			eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;
			if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(BannerAssetPath)) {
				var bannerBundleInfo = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[BannerAssetPath];
				GetAssetBundleAPI getBannerBundleAPI = new GetAssetBundleAPI("renewal/" + sPlatform + "/exchange_banner", BannerAssetPath, bannerBundleInfo.HASH, bannerBundleInfo.CRC, bannerBundleInfo.VERSION, _onGetAssetBundleBanner);
				Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_exchange_banner", getBannerBundleAPI);
				Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_exchange_banner");
			} else {
				eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
			}
			break;
		// Runs every frame while in END, but it switches ePhase to ACT_IN, so Update stops calling
		// this method.
		case E_SUB_PHASE_DATADL.END:
            Singleton<MC_IconConnect>.getInstance.hide(false);
			ePhase = E_PHASE.ACT_IN;
            break;
        }
    }

    /// <summary>
    /// Fills item rows. Row i gets exchangeList[i] plus every L_EXCHANGE_ITEM row with the same
    /// EXCHANGE_ID. If either list is null or empty, the table is hidden and the no-item message is
    /// shown instead.
    /// </summary>
    private void createExchangeItems(List<L_EXCHANGE> exchangeList ,List<L_EXCHANGE_ITEM> exchangeItemList) 
    {
        if (exchangeList == null || exchangeList.Count == 0 || 
            exchangeItemList == null || exchangeItemList.Count == 0)
        {
            exchangeItemTable.gameObject.SetActive(false);
            showNoItemDialog();
        }
        else
        {
            exchangeItemTable.gameObject.SetActive(true);
            hideNoItemDialog();

            // Only adds rows, never removes them. Example: with 5 existing children and 3
            // exchanges, rows 3 and 4 are hidden by the loop below.
            createExchangeItemObject(exchangeList.Count);

            GameObject obj = null;
            ExchangeItemComponent component = null;
            List<L_EXCHANGE_ITEM> exchangeItemFilterList = null;

            var elements = exchangeItemTable.transform.GetComponentsInChildren<LayoutElement>();
            for (int i = 0; i < elements.Length; i++)
            {
                obj = elements[i].gameObject;

                if (i < exchangeList.Count && exchangeList[i] != null)
                {
                    // FindAll returns a new list, empty when no item matches; that empty array is
                    // still passed to Init.
                    exchangeItemFilterList = exchangeItemList.FindAll(data => data.EXCHANGE_ID == exchangeList[i].EXCHANGE_ID);
                    if (exchangeItemFilterList != null)
                    {
                        obj.SetActive(true);
                                
                        component = obj.GetComponent<ExchangeItemComponent>();
                        if(component != null)
                        {
                            component.DialogContentPrefab = exchangeDialogContentPrefab;
                            component.Init(exchangeList[i], exchangeItemFilterList.ToArray());
                        }
                    }
                    else
                    {
                        // Show Empty.
                        obj.SetActive(false);
                    }
                }
                else
                {
                    // Show Empty.
                    obj.SetActive(false);
                }
            }
        }

        // Starts in both branches; the scroll value is applied a frame later, once the layout has
        // sized the content.
        StartCoroutine(setBannerScrollValue());
    }

    /// <summary>
    /// Fills group (banner) rows. The banner layout uses no spacing or side padding, and the scroll
    /// view is anchored back to (0,0).
    /// </summary>
    private void createExchangeGroupItems(List<L_EXCHANGE_EVENT_GROUP> exchangeGroupList)
    {
        if (exchangeGroupList == null || exchangeGroupList.Count == 0)
        {
            exchangeItemTable.gameObject.SetActive(false);
            showNoItemDialog();
        }
        else
        {
            exchangeItemTable.gameObject.SetActive(true);
            exchangeItemScrollView.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
            exchangeItemTable.GetComponent<VerticalLayoutGroup>().spacing = 0;
            exchangeItemTable.GetComponent<VerticalLayoutGroup>().padding.left = 0;
            exchangeItemTable.GetComponent<VerticalLayoutGroup>().padding.right = 0;
            hideNoItemDialog();

            createExchangeBannerObject(exchangeGroupList.Count);

            GameObject obj = null;
            ExchangeBannerComponent component = null;
            var elements = exchangeItemTable.transform.GetComponentsInChildren<LayoutElement>();
            // Every row found is shown and initialised with exchangeGroupList[i], so the number of
            // rows found must not exceed the list's count.
            for (int i = 0; i < elements.Length; i++)
            {
                obj = elements[i].gameObject;
                obj.SetActive(true);
                        
                component = obj.GetComponent<ExchangeBannerComponent>();
                if (component != null)
                {
                    component.Init(exchangeGroupList[i]);
                }
            }
        }

        StartCoroutine(setBannerScrollValue());
    }

    private IEnumerator setBannerScrollValue()
    {
        // Waiting for the end of the frame lets the layout rebuild before the scrollbar value is
        // set, so the value maps onto the new content height.
        yield return new WaitForEndOfFrame();

        if (exchangeScrollBar != null)
        {
            // Restores the scroll position stored in MC_GameMaster for the current tab; an
            // eventType outside 0–2 leaves the bar as it is.
            if (eventType == 0)
            {
                exchangeScrollBar.GetComponent<Scrollbar>().value = Singleton<MC_GameMaster>.getInstance.fExchangeDailyScrollValue;
            }
            else if (eventType == 1)
            {
                exchangeScrollBar.GetComponent<Scrollbar>().value = Singleton<MC_GameMaster>.getInstance.fExchangeEventScrollValue;
            }
            else if (eventType == 2)
            {
                exchangeScrollBar.GetComponent<Scrollbar>().value = Singleton<MC_GameMaster>.getInstance.fExchangeNormalScrollValue;
            }
        }
    }
        
    /// <summary>
    /// Tops the table up to num children. Example: with 2 children and num 5, ExchangeItem2,
    /// ExchangeItem3 and ExchangeItem4 are created.
    /// </summary>
    private void createExchangeItemObject(int num)
    {
        if (exchangeItemTable.transform.childCount < num)
        {
            GameObject contentObj = exchangeItemTable.gameObject;
            GameObject exchangeItemObj = null;

            for (int i = exchangeItemTable.transform.childCount; i < num; i++)
            {
                exchangeItemObj = Instantiate(exchangeItemPrefab);
                exchangeItemObj.name = "ExchangeItem" + i;
                exchangeItemObj.transform.SetParent(contentObj.transform);
                // SetParent keeps world position by default, so the scale is reset to 1 so that
                // rows match the content's own scale.
                exchangeItemObj.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    private void createExchangeBannerObject(int num)
    {
        // Counts every existing child of the table, of either row type, before adding banners.
        if (exchangeItemTable.transform.childCount < num)
        {
            GameObject contentObj = exchangeItemTable.gameObject;
            GameObject exchangeBannerObj = null;

            for (int i = exchangeItemTable.transform.childCount; i < num; i++)
            {
                exchangeBannerObj = Instantiate(exchangeBannerPrefab);
                exchangeBannerObj.name = "ExchangeBanner" + i;
                exchangeBannerObj.transform.SetParent(contentObj.transform);
                exchangeBannerObj.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    private void showNoItemDialog() 
    {
        noItemDialoObj.SetActive(true);
	}

    private void hideNoItemDialog() 
    {
        if (noItemDialoObj != null)
        {
            noItemDialoObj.SetActive(false);
        }
	}

    /// <summary>
    /// Dresses the navigation bar from the UI bundle and reads the event and list type from
    /// MC_GameMaster. It registers the tab sprite sheet, sets the tab images, and sends one list
    /// request.
    /// </summary>
    public void InitializeScene() 
    {
        // Background初期化処理
        GameObject navigationBar = gameObject.transform.Find("NavigationBar").gameObject;
        AssetBundle assetbundle = null;
        Sprite sp = null;
        assetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        sp = assetbundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if (sp != null)
        {
            navigationBar.GetComponent<Image>().sprite = sp;
        }
        
        GameObject backButton = navigationBar.transform.Find("BackButton").gameObject;
        assetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        sp = assetbundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (sp != null)
        {
            backButton.GetComponent<Image>().sprite = sp;
        }
        // The back button routes through OnBackButtonClick, which may go up to the banner list
        // instead of leaving the page.
        backButton.GetComponent<Button>().onClick.AddListener(()=>
        {
            OnBackButtonClick();
        });


        eventType = (int)Singleton<MC_GameMaster>.getInstance.eExchangeEventType;
        listType = (int)Singleton<MC_GameMaster>.getInstance.eExchangeListType;

        // GX_Spriteの取得
        Singleton<GX_Sprite>.getInstance.add("MC_SP_Mission", Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath).LoadAssetWithSubAssets<Sprite>("MC_SP_Mission"), GX_Sprite.E_LOAD_TYPE.GAME);

        var tab = gameObject.transform.Find("TabContainer").gameObject.transform.Find("Tab").gameObject;
        var tab_bg = gameObject.transform.Find("TabContainer").gameObject.transform.Find("Background").gameObject;
        var border = gameObject.transform.Find("border").gameObject;
        
		// TabのSprite設定
        tab.transform.Find("daily_off").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_daily_off.png");
        tab.transform.Find("normal_off").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_normal_off.png");
        tab.transform.Find("event_off").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_event_off.png");
        tab.transform.Find("border").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_top.png");

        tab.transform.Find("daily_on").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_daily.png");
        tab.transform.Find("normal_on").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_normal.png");
        tab.transform.Find("event_on").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_event.png");
        tab_bg.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_bg.png");
        border.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_top.png");

        // オンオフの制御
        changeTab();
        // The daily tab always shows the item list, overriding whatever list type was stored.
        if (eventType == 0)
        {
            listType = 1;
        }

        // Group list: _onGetExchangeGroupListAPI builds banner rows when the request succeeds.
        if (listType == 0)
        {
            GetExchangeGroupListAPI getExchangeGroupListAPI = new GetExchangeGroupListAPI(eventType, _onGetExchangeGroupListAPI);
            Singleton<MC_ApiMng>.getInstance.createApi("GetExchangeGroupListAPI", getExchangeGroupListAPI);
            Singleton<MC_ApiMng>.getInstance.request("GetExchangeGroupListAPI");
        }
        else
        {
            // In an event or normal item list, tapping the lit tab calls OnBackButtonClick. With
            // listType 1 that becomes changeListType, so the page returns to the banner list.
            var tapEvent = new UnityEngine.Events.UnityAction(()=>
                {
                    OnBackButtonClick();
                });
            switch (eventType)
            {
            case 0:
                break;
            case 1:
                tab.transform.Find("event_on").gameObject.GetComponent<Button>().interactable = true;

                tab.transform.Find("event_on").gameObject.GetComponent<Button>().onClick.AddListener(tapEvent);
                break;
            case 2:
                tab.transform.Find("normal_on").gameObject.GetComponent<Button>().interactable = true;

                tab.transform.Find("normal_on").gameObject.GetComponent<Button>().onClick.AddListener(tapEvent);
                break;
            default:
                break;
            }            
            
            // The item list request also carries the banner id stored in MC_GameMaster.
            GetExchangeListAPI getExchangeListAPI = new GetExchangeListAPI(eventType, Singleton<MC_GameMaster>.getInstance.nExchangeBannerId, _onGetExchangeListAPI);
            Singleton<MC_ApiMng>.getInstance.createApi("GetExchangeListAPI", getExchangeListAPI);
            Singleton<MC_ApiMng>.getInstance.request("GetExchangeListAPI");
        }
    }

    /// <summary>
    /// Toggles between the banner and item list and stores both types in MC_GameMaster, then sets
    /// ACT_OUT. HIDE sees isOptionButton and reloads EXCHANGE. Example: event item list (1, 1)
    /// stores Event and Banner.
    /// </summary>
    public void changeListType()
    {
        if (!isOptionButton)
        {
            isOptionButton = true;

            if (listType == 0)
            {
                listType = 1;
            }
            else
            {
                listType = 0;
            }

            if (eventType == 0)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeEventType = ExchangeEventType.Daily;
            }
            else if (eventType == 1)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeEventType = ExchangeEventType.Event;
            }
            else if (eventType == 2)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeEventType = ExchangeEventType.Normal;
            }

            if (listType == 0)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeListType = ExchangeListType.Banner;
            }
            else if (listType == 1)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeListType = ExchangeListType.Item;
            }
            
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    /// <summary>
    /// For event or normal item lists, back goes up to the banner list via changeListType; that
    /// path plays no click sound. Any other case plays the sound and marks the page to go to
    /// MY_PAGE.
    /// </summary>
    public void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            if (eventType == 1 || eventType == 2)
            {
                if (listType == 1)
                {
                    changeListType();
                    return;
                }
            }

            isBackButton = true;
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    /// <summary>
    /// Switches tab: stores the new event type and always the Banner list type, then sets ACT_OUT.
    /// A value outside 0–2 leaves the stored event type unchanged. For Daily, InitializeScene still
    /// forces the item list.
    /// </summary>
    public void OnOptionButtonClick(int nNextExchangeEventType)
    {
        if (!isOptionButton)
        {
            isOptionButton = true;
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

            // 次のListType
            var nextEventType = nNextExchangeEventType;

            // NavからDailyかEventとかへ.
            eventType = nextEventType;

            if (eventType == 0)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeEventType = ExchangeEventType.Daily;
            }
            else if (eventType == 1)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeEventType = ExchangeEventType.Event;
            }
            else if (eventType == 2)
            {
                Singleton<MC_GameMaster>.getInstance.eExchangeEventType = ExchangeEventType.Normal;
            }

            // サブリスト一覧に遷移
            Singleton<MC_GameMaster>.getInstance.eExchangeListType = ExchangeListType.Banner; 

            ePhase = E_PHASE.ACT_OUT;
        }
    }

	/// <summary>
	/// Sets ACT_OUT without changing any stored type, so HIDE reloads EXCHANGE with the same tab
	/// and list.
	/// </summary>
	public void reload() {
		if (!isReload) {
			isReload = true;
			ePhase = E_PHASE.ACT_OUT;
		}
	}

    /// @cond
    private void _onGetExchangeGroupListAPI(bool bConnect)
    {
        // On a failed connection nothing is built, and the table keeps its current state.
        if (!bConnect)
        {
            return;
        }

        // Reads the group rows back from MC_LocalData once the request has succeeded.
        createExchangeGroupItems(Singleton<MC_LocalData>.getInstance.loadData<L_EXCHANGE_EVENT_GROUP>(null, MC_LocalData.E_CONDITION.AND));
    }

    private void _onGetExchangeListAPI(bool bConnect)
    {
        if (!bConnect)
        {
            return;
        }
        
        // Loads both the exchange and the exchange item rows from MC_LocalData;
        // createExchangeItems pairs them by EXCHANGE_ID.
        createExchangeItems(Singleton<MC_LocalData>.getInstance.loadData<L_EXCHANGE>(null, MC_LocalData.E_CONDITION.AND), Singleton<MC_LocalData>.getInstance.loadData<L_EXCHANGE_ITEM>(null, MC_LocalData.E_CONDITION.AND));
    }

	private void _onGetAssetBundleMaterial(string sKey, AssetBundle assetBundle) {
		// A null bundle returns without advancing, so the sub-phase stays WAIT and the page stays
		// in CONNECTING with the icon shown.
		if (null == assetBundle) {
			return;
		}
		eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT;
	}

	private void _onGetAssetBundleEventpoint(string sKey, AssetBundle assetBundle) {
		if (null == assetBundle) {
			return;
		}
		eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_BANNER;
	}

	private void _onGetAssetBundleBanner(string sKey, AssetBundle assetBundle) {
		if (null == assetBundle) {
			return;
		}
		eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
	}

    #region 表示系
    /// <summary>
    /// Only the "on" tab images are toggled. Any eventType other than 0 or 1 lights the normal tab.
    /// </summary>
    private void changeTab()
    {
        var tab = gameObject.transform.Find("TabContainer").gameObject.transform.Find("Tab").gameObject;

        // 単純に非表示を切り替える
        if (eventType == 0)
        {
            tab.transform.Find("daily_on").gameObject.SetActive(true);
            tab.transform.Find("normal_on").gameObject.SetActive(false);
            tab.transform.Find("event_on").gameObject.SetActive(false);
        }
        else if (eventType == 1)
        {
            tab.transform.Find("daily_on").gameObject.SetActive(false);
            tab.transform.Find("normal_on").gameObject.SetActive(false);
            tab.transform.Find("event_on").gameObject.SetActive(true);
        }
        else
        {
            tab.transform.Find("daily_on").gameObject.SetActive(false);
            tab.transform.Find("normal_on").gameObject.SetActive(true);
            tab.transform.Find("event_on").gameObject.SetActive(false);
        }
    }
	#endregion
    /// @endcond
}
