/*
 * Shows a scrollable list of limited gacha tickets as one page of the home screen, driven frame by
 * frame by Update through the inherited ePhase state machine. Start queues the CONNECTING phase,
 * which moves on to ACT_IN, then WAIT, where InitializeScene skins the navigation bar and tabs and
 * requests GetLimitedGachaTicketListAPI. The API callback may retitle the bar and then calls
 * createItems, which builds one node per locally stored ticket record. Pressing back moves to
 * ACT_OUT; once the navigation bar's draw animation ends in HIDE, Home switches to the item list
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LimitedGachaTicketList : PageBase
{
	private enum E_SUB_PHASE_DATADL
	{
		WAIT = 0,
		SETUP,
		API_GET_ASSET_BUNDLE_LIMITED_GACHA_TICKET,
		API_GET_LIMITED_GACHA_TICKET_LIST,
		END
	}

	/// <summary>
	/// Sub-state used only while ePhase is CONNECTING; the shown code reads only SETUP and END.
	/// </summary>
	private E_SUB_PHASE_DATADL eSubPhaseDataDL;

	private const string ItemPrefabPath = "Graphics/Home/Prefab/LimitedGachaTicketNode";
	private const string NoItemDialogBackgroundSprite = "_UI_Dialog_S_Background";
	private const string UIAssetPath = "uiparts";

    private string platform;

	private GameObject itemScrollView;
	private GameObject itemTable;
	private GameObject itemPrefab;

	private bool	isBackButton;
	private bool	isOptionButton;
	private bool	isReload;

	
	private void Awake()
	{
		itemScrollView = gameObject.transform.Find("ScrollView").gameObject;
		itemTable = itemScrollView.gameObject.transform.Find("ScrollContent").gameObject;
		// The node prefab is loaded once here and instantiated per ticket in createItems.
		itemPrefab = (GameObject)Resources.Load(ItemPrefabPath);
	}

	private void Start()
	{
		// for test >>>>>
		platform = "Android";
		// for test <<<<<
		if (listUiParts == null)
		{
			// listUiParts is made non-null before the five parts below are handed to addParts.
			listUiParts = new List<GameObject>();
		}
		addParts(gameObject.transform.Find("NavigationBar").gameObject);
		addParts(gameObject.transform.Find("TabContainer").gameObject);
		addParts(gameObject.transform.Find("border").gameObject);
		addParts(gameObject.transform.Find("border_top").gameObject);
		addParts(gameObject.transform.Find("ScrollView").gameObject);

		ePhase = E_PHASE.CONNECTING;
		eSubPhaseDataDL = E_SUB_PHASE_DATADL.SETUP;
	}

	private void OnDestroy()
	{
	}
 
	private void Update()
	{
		switch (ePhase)
		{
		case E_PHASE.CONNECTING:
			_updateConnecting();
			break;
		case E_PHASE.ACT_IN:
			updateActIn();
			// ACT_IN runs for a single frame; the following frame in WAIT does the one-time scene
			// setup.
			ePhase = E_PHASE.WAIT;
			break;
		case E_PHASE.WAIT:
			ePhase = E_PHASE.DRAW;
			// InitializeScene is called only on the WAIT to DRAW transition, so the back-button
			// listener and API request are set up once per entry.
			InitializeScene();
			gameObject.GetComponent<CanvasGroup>().alpha = 1f;
			break;
		case E_PHASE.DRAW:
			break;
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;
		case E_PHASE.HIDE:
			// The page change waits until the navigation bar's MC_DrawStyle reports no running
			// draw animation; until then HIDE is rechecked every frame.
			if (!gameObject.transform.Find("NavigationBar").gameObject.GetComponent<MC_DrawStyle>().isDrawAnim())
			{
				ePhase = E_PHASE.NONE;
				// Setting ePhase to NONE first stops this branch from running again, so changePage
				// fires once.
				if (isBackButton)
				{
					Home home = GetComponentInParent<Home>();
					home.changePage(Home.E_PAGE.ITEM_LIST);
				}
			}
			break;
		}
	}


	private void _updateConnecting()
	{
		switch (eSubPhaseDataDL)
		{
		case E_SUB_PHASE_DATADL.SETUP:
			// SETUP is followed at once by END, so the next frame sets ACT_IN without waiting on
			// any download.
			eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;
			eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
			break;
		case E_SUB_PHASE_DATADL.END:
			ePhase = E_PHASE.ACT_IN;
			break;
		}
	}

	private void createItems()
    {
        GameObject obj = itemTable.gameObject;

        GameObject scalableItem = null;
		AssetBundle bundle = null;
		Sprite itemIconSprite = null;
        Sprite backgroundSprite = null;
        Sprite detailBtnSprite = null;

		// The shared "uiparts" bundle supplies the background and detail-button sprites, loaded
		// once outside the loop and reused for every node.
		bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		backgroundSprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_WhitePanel_Short"));
		detailBtnSprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_2"));

        List<L_LIMITED_GACHA_TICKET> _listL_LimitedGachaTicket = Singleton<MC_LocalData>.getInstance.loadData<L_LIMITED_GACHA_TICKET>(null, MC_LocalData.E_CONDITION.AND);
        // This logs Count, or "null" when no list is saved, before the null check below.
        Debug.Log("_listL_LimitedGachaTicket:" + (_listL_LimitedGachaTicket != null ? _listL_LimitedGachaTicket.Count.ToString() : "null"));

        if (_listL_LimitedGachaTicket == null || _listL_LimitedGachaTicket.Count == 0)
        {
            //スクロールビューを隠す
            itemTable.gameObject.SetActive(false);
            return;
        }

        itemTable.gameObject.SetActive(true);

		for (int lp = 0; lp < _listL_LimitedGachaTicket.Count; lp++)
		{
			// Each node is named "Item" plus its index, such as Item0 and Item1, and reparented
			// under ScrollContent.
			scalableItem = (GameObject)Instantiate(itemPrefab);
			scalableItem.name = "Item" + lp;
			scalableItem.transform.SetParent(obj.transform);
            // SetParent keeps world-space transform by default, so the local scale is reset to 1
            // after reparenting.
            scalableItem.transform.localScale = new Vector3(1, 1, 1);
            

            if (backgroundSprite != null)
            {
                scalableItem.GetComponent<Image>().sprite = backgroundSprite;
            }

            if (detailBtnSprite != null)
            {
                scalableItem.transform.Find("DetailBtn").gameObject.GetComponent<Image>().sprite = detailBtnSprite;
            }

            scalableItem.transform.Find("Title").Find("Text").gameObject.GetComponent<Text>().text = _listL_LimitedGachaTicket[lp].ITEM_NAME;

            // Unlike the shared sprites, each ticket's icon comes from its own bundle; ASSET_PATH
            // and ASSET_NAME are lowercased before lookup.
            bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(_listL_LimitedGachaTicket[lp].ASSET_PATH.ToLower());
            itemIconSprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", _listL_LimitedGachaTicket[lp].ASSET_NAME.ToLower()));
            scalableItem.transform.Find("ItemImg").gameObject.GetComponent<Image>().sprite = itemIconSprite;

            // Dates are parsed from the record strings and shown as year, month and day with
            // 24-hour time, after the localized label text.
            scalableItem.transform.Find("StartDate").Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("LimitedGachaTicket_StartDateText") + System.DateTime.Parse(_listL_LimitedGachaTicket[lp].START_DATE).ToString("yyyy年MM月dd日 HH:mm:ss");
            scalableItem.transform.Find("EndDate").Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("LimitedGachaTicket_EndDateText") + System.DateTime.Parse(_listL_LimitedGachaTicket[lp].END_DATE).ToString("yyyy年MM月dd日 HH:mm:ss");

            System.DateTime dt1 = MC_Clock.getServerTime();
            System.DateTime dt2 = System.DateTime.Parse(_listL_LimitedGachaTicket[lp].END_DATE);
            // TimeSpan.Days truncates toward zero, so an end 2 days 23 hours away gives 2 and
            // turns red, while exactly 3 days away gives 3 and stays the default colour; an end
            // date already past gives a negative value and also turns red.
            if ((dt2 - dt1).Days <= 2)
            {
                scalableItem.transform.Find("EndDate").Find("Text").gameObject.GetComponent<Text>().color = new Color(1, 0, 0);
            }
        }
        itemIconSprite = null;
        backgroundSprite = null;
        detailBtnSprite = null;
    }

	public void InitializeScene()
	{
        GameObject navbar = gameObject.transform.Find("NavigationBar").gameObject;
        AssetBundle bundle;
        Sprite sp;

		// NavigationBar
		sp = null;
		// A sprite that fails to load leaves the prefab's existing image in place rather than
		// setting a null sprite.
		bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		sp = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (sp != null)
		{
			navbar.GetComponent<Image>().sprite = sp;
		}
		navbar.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_EventPoint");

		// Back
		sp = null;
		GameObject goBackButton = navbar.transform.Find("BackButton").gameObject;
		bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		sp = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (sp != null)
		{
			goBackButton.GetComponent<Image>().sprite = sp;
		}
		UnityEngine.Events.UnityAction action = () => OnBackButtonClick();
		goBackButton.GetComponent<Button>().onClick.AddListener(action);

        GameObject tab = gameObject.transform.Find("TabContainer").gameObject.transform.Find("Tab").gameObject;
        GameObject bg = gameObject.transform.Find("TabContainer").gameObject.transform.Find("Background").gameObject;
        GameObject border_1 = gameObject.transform.Find("border").gameObject;
        GameObject border_2 = gameObject.transform.Find("border_top").gameObject;

        // Registers the "MC_SP_Mission" sub-sprites with GX_Sprite so the tab background and both
        // borders can be fetched by sprite file name below.
        Singleton<GX_Sprite>.getInstance.add("MC_SP_Mission", Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath).LoadAssetWithSubAssets<Sprite>("MC_SP_Mission"), GX_Sprite.E_LOAD_TYPE.GAME);

        bg.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_bg.png");
        border_1.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_top.png");
        border_2.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_top.png");

        // Scroll View の生成

        int ItemId = Singleton<MC_GameMaster>.getInstance.nLimitedGachaTicketItemId;
        // The ticket item id from MC_GameMaster goes to the API, with
        // _onGetLimitedGachaTicketListAPI as the completion callback.
        GetLimitedGachaTicketListAPI _api = new GetLimitedGachaTicketListAPI(ItemId, _onGetLimitedGachaTicketListAPI);
		// The API is registered under a name and then requested by that same name, so createApi
		// must come before request.
		Singleton<MC_ApiMng>.getInstance.createApi("GetLimitedGachaTicketListAPI", _api);
		Singleton<MC_ApiMng>.getInstance.request("GetLimitedGachaTicketListAPI");
	}

    public void OnBackButtonClick()
    {
        // The isBackButton flag ignores repeated clicks, so the sound and the ACT_OUT switch
        // happen once; Update later reads the flag in HIDE to decide whether to change page.
        if (isBackButton == false)
        {
            isBackButton = true;
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    private void _onGetLimitedGachaTicketListAPI(bool bConnect)
    {
        if (!bConnect)
        {
            return;
        }

        // UnityEngine.Object's bool conversion is false once the object is destroyed, so a
        // callback arriving after teardown skips building items.
        if (!itemTable)
        {
            return;
        }

        // When MC_GameMaster holds a ticket name, the title set in InitializeScene is replaced by
        // that name plus a fixed suffix.
        if (Singleton<MC_GameMaster>.getInstance.sLimitedGachaTicketName != string.Empty) 
        {
            GameObject navbar = gameObject.transform.Find("NavigationBar").gameObject;
            navbar.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.sLimitedGachaTicketName + "一覧";
        }

        createItems();
    }
}
