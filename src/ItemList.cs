/*
 * Shows a scrollable list of either normal items or event points, with optional action buttons per
 * row that jump to web pages, app pages or quests. Unity drives the page through Update: the
 * CONNECTING phase makes sure the "eventpoint" asset bundle is loaded, then the page animates in
 * and InitializeScene styles the header and tabs and requests the list from the server. The list
 * request's callback builds one node per local-data row in createItems. The integer itemType (0
 * normal, 1 event point) selects the data source in every method and is mirrored into
 * MC_GameMaster.eItemEventType, which InitializeScene reads back. Back and tab-switch clicks set a
 * flag, animate out, and the HIDE phase uses that flag to pick the next page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class ItemList : PageBase
{
	/// <summary>
	/// Values are cast to and from the int itemType: Normal is 0 and EventPoint is 1, matching the
	/// literal 0 and 1 checks elsewhere.
	/// </summary>
	public enum E_ITEM_TYPES
	{
		Normal,
		EventPoint
	}

	/// <summary>
	/// Steps of the data download in _updateConnecting: SETUP issues the bundle request and parks
	/// in WAIT until a callback moves it to END.
	/// </summary>
	private enum E_SUB_PHASE_DATADL
	{
		WAIT,
		SETUP,
		API_GET_ASSET_BUNDLE_EVENTPOINT,
		API_GET_EVENT_POINT_LIST,
		END
	}

	private enum ItemListTryMoveType
	{
		None,
		Browser,
		WebView,
		BrowserClear,
		WebViewClear,
		AppScene,
		EventQuest,
		Lobi,
		InAppBrowser,
		InAppBrowserWithParam
	}

	/// <summary>
	/// Caches the scroll view, its content container that item nodes are parented to, and the item
	/// node prefab loaded from Resources.
	/// </summary>
	private void Awake()
	{
		this.itemScrollView = base.gameObject.transform.Find("ScrollView").gameObject;
		this.itemTable = this.itemScrollView.gameObject.transform.Find("ScrollContent").gameObject;
		this.itemPrefab = (GameObject)Resources.Load("Graphics/Home/Prefab/ItemNode");
	}

	/// <summary>
	/// Passes the four top-level UI parts to addParts and starts the page in CONNECTING/SETUP, so
	/// the first Update begins the bundle check.
	/// </summary>
	private void Start()
	{
		this.platform = "Android";
		if (this.listUiParts == null)
		{
			this.listUiParts = new List<GameObject>();
		}
		this.addParts(base.gameObject.transform.Find("NavigationBar").gameObject);
		this.addParts(base.gameObject.transform.Find("TabContainer").gameObject);
		this.addParts(base.gameObject.transform.Find("border").gameObject);
		this.addParts(base.gameObject.transform.Find("ScrollView").gameObject);
		this.ePhase = PageBase.E_PHASE.CONNECTING;
		this.eSubPhaseDataDL = ItemList.E_SUB_PHASE_DATADL.SETUP;
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Per-frame phase machine. The normal path is CONNECTING → ACT_IN → WAIT → DRAW, and DRAW
	/// idles until a click moves the page to ACT_OUT.
	/// </summary>
	private void Update()
	{
		switch (this.ePhase)
		{
		case PageBase.E_PHASE.CONNECTING:
			this._updateConnecting();
			break;
		case PageBase.E_PHASE.ACT_IN:
			base.updateActIn();
			// ACT_IN lasts exactly one frame: the animate-in step is started, then the page moves
			// straight on to WAIT.
			this.ePhase = PageBase.E_PHASE.WAIT;
			break;
		case PageBase.E_PHASE.WAIT:
			// The phase is changed before InitializeScene runs so that the scene setup and its API
			// request happen only once.
			this.ePhase = PageBase.E_PHASE.DRAW;
			this.InitializeScene();
			base.gameObject.GetComponent<CanvasGroup>().alpha = 1f;
			break;
		case PageBase.E_PHASE.DRAW:
			break;
		case PageBase.E_PHASE.ACT_OUT:
			base.updateActOut();
			break;
		case PageBase.E_PHASE.HIDE:
			// Waits until the navigation bar's draw animation has finished before leaving, then
			// picks the destination from whichever click flag was set.
			if (!base.gameObject.transform.Find("NavigationBar").gameObject.GetComponent<MC_DrawStyle>().isDrawAnim())
			{
				this.ePhase = PageBase.E_PHASE.NONE;
				if (this.isBackButton)
				{
					Home homeForBack = base.GetComponentInParent<Home>();
					homeForBack.changePage(Home.E_PAGE.MY_PAGE, null);
				}
				else if (this.isOptionButton)
				{
					this.isOptionButton = false;
					Home homeForOption = base.GetComponentInParent<Home>();
					// A tab switch reopens this same page, so InitializeScene runs again and reads
					// the new type from MC_GameMaster.
					homeForOption.changePage(Home.E_PAGE.ITEM_LIST, null);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Makes sure the "eventpoint" bundle is loaded before the page draws. WAIT and the other
	/// sub-phases fall through and do nothing here.
	/// </summary>
	private void _updateConnecting()
	{
		switch (this.eSubPhaseDataDL)
		{
		case ItemList.E_SUB_PHASE_DATADL.SETUP:
			// Switching to WAIT first means the download request below is issued only once, even
			// though Update calls this every frame.
			this.eSubPhaseDataDL = ItemList.E_SUB_PHASE_DATADL.WAIT;
			if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("eventpoint"))
			{
				Dictionary<string, object> condition = new Dictionary<string, object>();
				condition.Add("ASSET_BUNDLE_NAME", "eventpoint");
				List<M_ASSET_BUNDLE_LIST_2> bundleRows = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>(condition, MC_LocalData.E_CONDITION.AND);
				// Takes the first row matching the bundle name. The list is assumed to be
				// non-empty; if it is empty, indexing throws.
				M_ASSET_BUNDLE_LIST_2 bundleRow = bundleRows[0];
				// The download path is "renewal/<platform>/eventpoint", where platform is set in
				// Start. Its success callback moves the sub-phase to END.
				GetAssetBundleAPI api = new GetAssetBundleAPI("renewal/" + this.platform + "/eventpoint", "eventpoint", bundleRow.HASH, bundleRow.CRC, bundleRow.VERSION, new MC_ApiBase.OnAssetSuccess(this._onGetAssetBundleEventpoint));
				Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_eventpoint", api);
				Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_eventpoint");
			}
			else
			{
				// The bundle is already loaded, so no download is needed and the page goes
				// straight to the animate-in phase on the next frame.
				this.eSubPhaseDataDL = ItemList.E_SUB_PHASE_DATADL.END;
			}
			break;
		case ItemList.E_SUB_PHASE_DATADL.END:
			this.ePhase = PageBase.E_PHASE.ACT_IN;
			break;
		}
	}

	/// <summary>
	/// Builds one prefab node per row of local data, chosen by itemType. Each node gets its title,
	/// icon and quantity, plus zero, one or two action buttons. It is called from the list API
	/// callback, after the server response has been stored.
	/// </summary>
	private void createItems()
	{
		GameObject tableObj = this.itemTable.gameObject;
		GameObject itemNode = null;
		AssetBundle assetBundle = null;
		Sprite itemIconSprite = null;
		Sprite backgroundSprite = null;
		Sprite buttonSprite = null;
		assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// The background and button sprites are shared by all rows. When a lookup returns null,
		// the prefab's default image is kept.
		backgroundSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_WhitePanel_Short"));
		buttonSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_2"));
		// itemType 1 reads L_EVENT_POINT rows, with icons from the "eventpoint" bundle. Any other
		// value reads L_ITEM_LIST rows, where each item names its own bundle.
		if (this.itemType == 1)
		{
			List<L_EVENT_POINT> eventPoints = Singleton<MC_LocalData>.getInstance.loadData<L_EVENT_POINT>(null, MC_LocalData.E_CONDITION.AND);
			// With no rows the whole table is hidden and no nodes are created.
			if (eventPoints == null || eventPoints.Count == 0)
			{
				this.itemTable.gameObject.SetActive(false);
				return;
			}
			this.itemTable.gameObject.SetActive(true);
			assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("eventpoint");
			for (int i = 0; i < eventPoints.Count; i++)
			{
				itemNode = UnityEngine.Object.Instantiate<GameObject>(this.itemPrefab);
				itemNode.name = "Item" + i;
				itemNode.transform.SetParent(tableObj.transform);
				// Reparenting under a scaled canvas can change the node's scale, so the scale is
				// reset to 1.
				itemNode.transform.localScale = new Vector3(1f, 1f, 1f);
				if (backgroundSprite != null)
				{
					itemNode.GetComponent<Image>().sprite = backgroundSprite;
				}
				if (buttonSprite != null)
				{
					itemNode.transform.Find("DetailBtn").gameObject.GetComponent<Image>().sprite = buttonSprite;
					itemNode.transform.Find("ExtentionBtn").gameObject.GetComponent<Image>().sprite = buttonSprite;
				}
				itemNode.transform.Find("Title").Find("Text").gameObject.GetComponent<Text>().text = eventPoints[i].EVENT_POINT_NAME;
				itemIconSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", eventPoints[i].ASSET_NAME.ToLower()));
				itemNode.transform.Find("ItemImg").gameObject.GetComponent<Image>().sprite = itemIconSprite;
				if (string.IsNullOrEmpty(eventPoints[i].UNIT))
				{
					// Formats with thousands separators, e.g. TOTAL 12345 → "12,345". The fixed
					// counter suffix is used when the row has no UNIT of its own.
					itemNode.transform.Find("Quantity").Find("Text").gameObject.GetComponent<Text>().text = string.Format("{0:#,0}", eventPoints[i].TOTAL) + "個";
				}
				else
				{
					itemNode.transform.Find("Quantity").Find("Text").gameObject.GetComponent<Text>().text = string.Format("{0:#,0}", eventPoints[i].TOTAL) + eventPoints[i].UNIT;
				}
				// Buttons appear only when both dates are set, the server's event-point "now" lies
				// strictly between start and end, and MOVE_LABEL is non-empty. DateTime.Parse
				// throws on a date string it cannot read.
				if (!string.IsNullOrEmpty(eventPoints[i].BUTTON_START_DATE) && !string.IsNullOrEmpty(eventPoints[i].BUTTON_END_DATE) && DateTime.Parse(eventPoints[i].BUTTON_START_DATE) < DateTime.Parse(Singleton<MC_GameMaster>.getInstance.sEventPointNowDate) && DateTime.Parse(Singleton<MC_GameMaster>.getInstance.sEventPointNowDate) < DateTime.Parse(eventPoints[i].BUTTON_END_DATE) && !string.IsNullOrEmpty(eventPoints[i].MOVE_LABEL))
				{
					int _itemId = 0;
					// MOVE_LABEL and MOVE_VALUE are parallel comma lists. Index 0 goes to
					// ExtentionBtn and index 1 to DetailBtn, e.g. "Get,Info" with "Gacha,news/1"
					// gives ExtentionBtn "Get"→"Gacha" and DetailBtn "Info"→"news/1".
					string[] moveLabels = eventPoints[i].MOVE_LABEL.Split(new char[]
					{
						','
					});
					string[] _listMoveValue = eventPoints[i].MOVE_VALUE.Split(new char[]
					{
						','
					});
					// Both lists need two entries for the two-button layout. Otherwise only the
					// first label and value are used, on a single DetailBtn.
					if (moveLabels.Length >= 2 && _listMoveValue.Length >= 2)
					{
						itemNode.transform.Find("ExtentionBtn").Find("Text").gameObject.GetComponent<Text>().text = moveLabels[0];
						// The delegate captures the variable _itemId, not its current value. It is
						// assigned just below, before any click can happen, so both buttons pass
						// the row's ID. Each loop pass declares a fresh _itemId, so rows don't
						// share it.
						UnityEngine.Events.UnityAction extentionBtnAction = delegate()
						{
							this.OnClickTryButton(_itemId, _listMoveValue[0]);
						};
						itemNode.transform.Find("ExtentionBtn").gameObject.GetComponent<Button>().onClick.AddListener(extentionBtnAction);
						itemNode.transform.Find("DetailBtn").Find("Text").gameObject.GetComponent<Text>().text = moveLabels[1];
						_itemId = eventPoints[i].EVENT_POINT_ID;
						UnityEngine.Events.UnityAction detailBtnAction = delegate()
						{
							this.OnClickTryButton(_itemId, _listMoveValue[1]);
						};
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<Button>().onClick.AddListener(detailBtnAction);
					}
					else
					{
						itemNode.transform.Find("DetailBtn").Find("Text").gameObject.GetComponent<Text>().text = moveLabels[0];
						_itemId = eventPoints[i].EVENT_POINT_ID;
						UnityEngine.Events.UnityAction detailBtnAction = delegate()
						{
							this.OnClickTryButton(_itemId, _listMoveValue[0]);
						};
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<Button>().onClick.AddListener(detailBtnAction);
						// With one button, DetailBtn is moved to the position the hidden
						// ExtentionBtn would take. Both localPosition and anchoredPosition are set
						// to the same offset.
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<RectTransform>().localPosition = new Vector3(215f, -17.5f, 0f);
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(215f, -17.5f);
						itemNode.transform.Find("ExtentionBtn").gameObject.SetActive(false);
					}
				}
				else
				{
					itemNode.transform.Find("DetailBtn").gameObject.SetActive(false);
					itemNode.transform.Find("ExtentionBtn").gameObject.SetActive(false);
				}
			}
		}
		else
		{
			List<L_ITEM_LIST> items = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(null, MC_LocalData.E_CONDITION.AND);
			if (items == null || items.Count == 0)
			{
				this.itemTable.gameObject.SetActive(false);
				return;
			}
			this.itemTable.gameObject.SetActive(true);
			for (int j = 0; j < items.Count; j++)
			{
				itemNode = UnityEngine.Object.Instantiate<GameObject>(this.itemPrefab);
				itemNode.name = "Item" + j;
				itemNode.transform.SetParent(tableObj.transform);
				itemNode.transform.localScale = new Vector3(1f, 1f, 1f);
				if (backgroundSprite != null)
				{
					itemNode.GetComponent<Image>().sprite = backgroundSprite;
				}
				if (buttonSprite != null)
				{
					itemNode.transform.Find("DetailBtn").gameObject.GetComponent<Image>().sprite = buttonSprite;
					itemNode.transform.Find("ExtentionBtn").gameObject.GetComponent<Image>().sprite = buttonSprite;
				}
				itemNode.transform.Find("Title").Find("Text").gameObject.GetComponent<Text>().text = items[j].ITEM_NAME;
				// Each normal item picks its icon bundle from ASSET_PATH, lowercased the same way
				// as the asset name.
				assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(items[j].ASSET_PATH.ToLower());
				itemIconSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", items[j].ASSET_NAME.ToLower()));
				itemNode.transform.Find("ItemImg").gameObject.GetComponent<Image>().sprite = itemIconSprite;
				// Unlike event points, there is no fallback suffix here: an empty UNIT just leaves
				// the bare number.
				itemNode.transform.Find("Quantity").Find("Text").gameObject.GetComponent<Text>().text = string.Format("{0:#,0}", items[j].NUM) + items[j].UNIT;
				// Same button rule as for event points, including the use of the event-point "now"
				// date from MC_GameMaster.
				if (!string.IsNullOrEmpty(items[j].BUTTON_START_DATE) && !string.IsNullOrEmpty(items[j].BUTTON_END_DATE) && DateTime.Parse(items[j].BUTTON_START_DATE) < DateTime.Parse(Singleton<MC_GameMaster>.getInstance.sEventPointNowDate) && DateTime.Parse(Singleton<MC_GameMaster>.getInstance.sEventPointNowDate) < DateTime.Parse(items[j].BUTTON_END_DATE) && !string.IsNullOrEmpty(items[j].MOVE_LABEL))
				{
					int itemId = 0;
					string[] moveLabels = items[j].MOVE_LABEL.Split(new char[]
					{
						','
					});
					string[] _listMoveValue = items[j].MOVE_VALUE.Split(new char[]
					{
						','
					});
					if (moveLabels.Length >= 2 && _listMoveValue.Length >= 2)
					{
						itemNode.transform.Find("ExtentionBtn").Find("Text").gameObject.GetComponent<Text>().text = moveLabels[0];
						UnityEngine.Events.UnityAction extentionBtnAction = delegate()
						{
							this.OnClickTryButton(itemId, _listMoveValue[0]);
						};
						itemNode.transform.Find("ExtentionBtn").gameObject.GetComponent<Button>().onClick.AddListener(extentionBtnAction);
						itemNode.transform.Find("DetailBtn").Find("Text").gameObject.GetComponent<Text>().text = moveLabels[1];
						// As above, the closure sees the ITEM_ID assigned after the ExtentionBtn
						// delegate was created.
						itemId = items[j].ITEM_ID;
						UnityEngine.Events.UnityAction detailBtnAction = delegate()
						{
							this.OnClickTryButton(itemId, _listMoveValue[1]);
						};
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<Button>().onClick.AddListener(detailBtnAction);
					}
					else
					{
						itemNode.transform.Find("DetailBtn").Find("Text").gameObject.GetComponent<Text>().text = moveLabels[0];
						itemId = items[j].ITEM_ID;
						UnityEngine.Events.UnityAction detailBtnAction = delegate()
						{
							this.OnClickTryButton(itemId, _listMoveValue[0]);
						};
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<Button>().onClick.AddListener(detailBtnAction);
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<RectTransform>().localPosition = new Vector3(215f, -17.5f, 0f);
						itemNode.transform.Find("DetailBtn").gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(215f, -17.5f);
						itemNode.transform.Find("ExtentionBtn").gameObject.SetActive(false);
					}
				}
				else
				{
					itemNode.transform.Find("DetailBtn").gameObject.SetActive(false);
					itemNode.transform.Find("ExtentionBtn").gameObject.SetActive(false);
				}
			}
		}
		itemIconSprite = null;
		backgroundSprite = null;
		buttonSprite = null;
	}

	/// <summary>
	/// Styles the header and tabs, adds the back listener and sets itemType from MC_GameMaster. It
	/// then asks the server for the list of that type; the callback builds the rows.
	/// </summary>
	public void InitializeScene()
	{
		GameObject navigationBar = base.gameObject.transform.Find("NavigationBar").gameObject;
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite titleBackgroundSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (titleBackgroundSprite != null)
		{
			navigationBar.GetComponent<Image>().sprite = titleBackgroundSprite;
		}
		// The title text comes from the "Title_EventPoint" key whichever item type is shown.
		navigationBar.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_EventPoint", new string[0]);
		GameObject backButton = navigationBar.transform.Find("BackButton").gameObject;
		assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite backButtonSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (backButtonSprite != null)
		{
			backButton.GetComponent<Image>().sprite = backButtonSprite;
		}
		UnityEngine.Events.UnityAction backButtonAction = delegate()
		{
			this.OnBackButtonClick();
		};
		backButton.GetComponent<Button>().onClick.AddListener(backButtonAction);
		// itemType must be set here before changeTab and the API call below, since both depend on
		// it. The field's initial value of 1 is overwritten.
		this.itemType = (int)Singleton<MC_GameMaster>.getInstance.eItemEventType;
		// Registers the "MC_SP_Mission" sprite sheet so the getSprite calls below can find the tab
		// images by name.
		Singleton<GX_Sprite>.getInstance.add("MC_SP_Mission", Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAssetWithSubAssets<Sprite>("MC_SP_Mission"), GX_Sprite.E_LOAD_TYPE.GAME);
		GameObject tab = base.gameObject.transform.Find("TabContainer").gameObject.transform.Find("Tab").gameObject;
		GameObject tabBackground = base.gameObject.transform.Find("TabContainer").gameObject.transform.Find("Background").gameObject;
		GameObject border = base.gameObject.transform.Find("border").gameObject;
		tab.transform.Find("daily_off").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_daily_off.png");
		tab.transform.Find("normal_off").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_normal_off.png");
		tab.transform.Find("event_off").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_event_off.png");
		tab.transform.Find("border").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_top.png");
		tab.transform.Find("daily_on").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_daily.png");
		tab.transform.Find("normal_on").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_normal.png");
		tab.transform.Find("event_on").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_event.png");
		tabBackground.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_bg.png");
		border.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "tab_top.png");
		this.changeTab();
		// The list request is sent with the current itemType. _onGetEventPointListAPI then builds
		// the rows.
		GetEventPointListAPI api = new GetEventPointListAPI(this.itemType, new MC_ApiBase.OnSuccess(this._onGetEventPointListAPI));
		Singleton<MC_ApiMng>.getInstance.createApi("GetEventPointListAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("GetEventPointListAPI");
	}

	/// <summary>
	/// The flag ignores repeated taps. After ACT_OUT the HIDE phase sees it and changes to MY_PAGE.
	/// </summary>
	public void OnBackButtonClick()
	{
		if (!this.isBackButton)
		{
			this.isBackButton = true;
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
			this.ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	/// <summary>
	/// Handles a row button. It looks the row up again by ID to get its MOVE_TYPE, then acts on the
	/// button's own move value.
	/// </summary>
	private void OnClickTryButton(int itemId, string sMoveValue)
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
		Home home = base.GetComponentInParent<Home>();
		int moveType;
		string moveValue;
		if (this.itemType == 1)
		{
			Dictionary<string, object> eventPointCondition = new Dictionary<string, object>();
			eventPointCondition.Add("EVENT_POINT_ID", itemId);
			List<L_EVENT_POINT> eventPoints = Singleton<MC_LocalData>.getInstance.loadData<L_EVENT_POINT>(eventPointCondition, MC_LocalData.E_CONDITION.AND);
			// Takes the first row with this ID. There is no guard, so a missing row throws.
			L_EVENT_POINT eventPoint = eventPoints[0];
			moveType = eventPoint.MOVE_TYPE;
			moveValue = sMoveValue;
		}
		else
		{
			Dictionary<string, object> itemCondition = new Dictionary<string, object>();
			itemCondition.Add("ITEM_ID", itemId);
			List<L_ITEM_LIST> items = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(itemCondition, MC_LocalData.E_CONDITION.AND);
			L_ITEM_LIST item = items[0];
			moveType = item.MOVE_TYPE;
			moveValue = sMoveValue;
		}
		// This runs for every move type. int.Parse throws if the stored user ID is not numeric,
		// even when only move type 9 uses the result.
		string dispUserId = MC_User.ConvertDispUserID(int.Parse(Singleton<MC_Config>.getInstance.sUserId));
		string sUuId = Singleton<MC_Config>.getInstance.sUuId;
		Dictionary<string, string> webViewParams = new Dictionary<string, string>();
		string url;
		// A value starting with "http" is used as the full URL. Anything else is appended to the
		// configured web URL, e.g. "news/1" → sWebUrl + "/news/1".
		if (moveValue.StartsWith("http"))
		{
			url = moveValue;
		}
		else
		{
			url = Singleton<MC_Config>.getInstance.sWebUrl + "/" + moveValue;
		}
		switch (moveType)
		{
		case 1:
		case 3:
		case 4:
			// Types 1, 3 and 4 hand the URL to the system with Application.OpenURL.
			Application.OpenURL(url);
			break;
		case 2:
		case 8:
			// Types 2 and 8 open the in-app web view window, but only when no window is already
			// shown; otherwise the click does nothing.
			if (Singleton<MC_WindowMng>.getInstance.isDrawWindow())
			{
				return;
			}
			webViewParams = new Dictionary<string, string>
			{
				{
					"WebViewURL",
					url
				}
			};
			Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", webViewParams, null, null, null, null);
			break;
		case 9:
			webViewParams = new Dictionary<string, string>();
			// Type 9 treats the URL as a format string: {0} becomes the display user ID and {1}
			// the UUID, then it opens in the web view. Unlike types 2 and 8, there is no
			// open-window check.
			url = string.Format(url, new object[]
			{
				dispUserId,
				sUuId
			});
			webViewParams.Add("WebViewURL", url);
			Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", webViewParams, null, null, null, null);
			break;
		case 5:
			// Type 5 maps the move value to an app page, with alias pairs sharing a page. Any
			// unknown value falls to the normal quest area select.
			switch (moveValue)
			{
			case "CardMenu":
			case "CardMix":
			case "CardStrengthen":
				home.changePage(Home.E_PAGE.CARD_MENU, null);
				break;
			case "Gacha":
				home.changePage(Home.E_PAGE.GACHA, null);
				break;
			case "GachaTypeSelection":
			case "GachaMenu":
				home.changePage(Home.E_PAGE.GACHA_MENU, null);
				break;
			case "PremiumGachaMenu":
			case "OtherGachaMenu":
				home.changePage(Home.E_PAGE.GACHA_MENU, null);
				break;
			case "BoxGacha":
				home.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
				break;
			case "MikucoinShop":
			case "StoneShop":
				home.changePage(Home.E_PAGE.MIKUCOIN_SHOP, null);
				break;
			case "Exchange":
				home.changePage(Home.E_PAGE.EXCHANGE, null);
				break;
			case "MissionList":
			case "Mission":
				home.changePage(Home.E_PAGE.MISSION_LIST, null);
				break;
			case "PresentBox":
			case "Present":
				home.changePage(Home.E_PAGE.PRESENT_BOX, null);
				break;
			case "GachaTicket":
			case "LimitedGachaTicket":
				// The item ID is stored so the ticket list page knows which item was chosen.
				Singleton<MC_GameMaster>.getInstance.nLimitedGachaTicketItemId = itemId;
				home.changePage(Home.E_PAGE.LIMITED_GACHA_TICKET_LIST, null);
				break;
			case "PvP":
				home.changePage(Home.E_PAGE.PVP_MENU, null);
				break;
			case "EventAreaSelect":
			case "EventQuestAreaSelect":
			case "EventQuest":
				// The quest type is written before the page change so the area select page opens
				// in event mode.
				UserSelectQuestInfo.QuestType = QuestTypes.EventQuest;
				home.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
				break;
			case "QuestAreaSelect":
			case "Quest":
			default:
				UserSelectQuestInfo.QuestType = QuestTypes.NormalQuest;
				home.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
				break;
			}
			break;
		case 6:
			UserSelectQuestInfo.QuestType = QuestTypes.EventQuest;
			home.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
			break;
		case 7:
		{
			CommunityBridge communityBridge = new CommunityBridge();
			communityBridge.officialCommunityHandler();
			break;
		}
		// Type 0 and any unlisted type do nothing beyond the click sound.
		case 0:
			break;
		}
	}

	/// <summary>
	/// Stores the current itemType back into MC_GameMaster, so the reopened page shows that type,
	/// then starts the animate-out. The flag lets this happen only once per page instance.
	/// </summary>
	public void reload()
	{
		if (!this.isReload)
		{
			this.isReload = true;
			if (this.itemType == 0)
			{
				Singleton<MC_GameMaster>.getInstance.eItemEventType = ItemList.E_ITEM_TYPES.Normal;
			}
			else if (this.itemType == 1)
			{
				Singleton<MC_GameMaster>.getInstance.eItemEventType = ItemList.E_ITEM_TYPES.EventPoint;
			}
			this.ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	/// <summary>
	/// The list callback does nothing on a failed connection, or if the table object no longer
	/// exists (Unity's overloaded bool is false for destroyed objects).
	/// </summary>
	private void _onGetEventPointListAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
		if (!this.itemTable)
		{
			return;
		}
		this.createItems();
	}

	private void _onGetMasterAssetBundleAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
		this.eSubPhaseDataDL = ItemList.E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT;
	}

	/// <summary>
	/// A null bundle leaves the sub-phase at WAIT, so the page stays in CONNECTING and never
	/// animates in.
	/// </summary>
	private void _onGetAssetBundleEventpoint(string sKey, AssetBundle assetBundle)
	{
		if (null == assetBundle)
		{
			return;
		}
		this.eSubPhaseDataDL = ItemList.E_SUB_PHASE_DATADL.END;
	}

	/// <summary>
	/// Only the two "on" overlays are toggled: 1 shows the event tab, and 0 or any other value
	/// shows the normal tab.
	/// </summary>
	private void changeTab()
	{
		GameObject tab = base.gameObject.transform.Find("TabContainer").gameObject.transform.Find("Tab").gameObject;
		if (this.itemType == 0)
		{
			tab.transform.Find("normal_on").gameObject.SetActive(true);
			tab.transform.Find("event_on").gameObject.SetActive(false);
		}
		else if (this.itemType == 1)
		{
			tab.transform.Find("normal_on").gameObject.SetActive(false);
			tab.transform.Find("event_on").gameObject.SetActive(true);
		}
		else
		{
			tab.transform.Find("normal_on").gameObject.SetActive(true);
			tab.transform.Find("event_on").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Switches the list type by tab. The flag blocks repeated taps and later sends HIDE back to
	/// ITEM_LIST. Values other than 0 and 1 keep the current type but still reload.
	/// </summary>
	public void OnOptionButtonClick(int nNextItemEventType)
	{
		if (this.isOptionButton)
		{
			return;
		}
		this.isOptionButton = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
		if (nNextItemEventType == 0)
		{
			this.itemType = 0;
			Singleton<MC_GameMaster>.getInstance.eItemEventType = ItemList.E_ITEM_TYPES.Normal;
		}
		else if (nNextItemEventType == 1)
		{
			this.itemType = 1;
			Singleton<MC_GameMaster>.getInstance.eItemEventType = ItemList.E_ITEM_TYPES.EventPoint;
		}
		this.reload();
	}

	/// <summary>
	/// Download sub-step. It is advanced by _updateConnecting and by the asset bundle callback.
	/// </summary>
	private ItemList.E_SUB_PHASE_DATADL eSubPhaseDataDL;

	/// <summary>
	/// Platform folder in the bundle download path, set in Start.
	/// </summary>
	private string platform;

	private const string ItemPrefabPath = "Graphics/Home/Prefab/ItemNode";

	private const string ItemDialogContent = "Graphics/Home/Prefab/ItemNode";

	private const string NoItemDialogBackgroundSprite = "_UI_Dialog_S_Background";

	private const string UIAssetPath = "uiparts";

	private GameObject itemScrollView;

	private GameObject itemTable;

	private GameObject itemPrefab;

	/// <summary>
	/// 0 means normal items and 1 means event points. It starts as 1 but is replaced from
	/// MC_GameMaster in InitializeScene.
	/// </summary>
	private int itemType = 1;

	/// <summary>
	/// Set by the back button. It blocks repeated clicks and makes HIDE go to MY_PAGE.
	/// </summary>
	private bool isBackButton;

	/// <summary>
	/// Set by a tab click. HIDE clears it and reopens ITEM_LIST.
	/// </summary>
	private bool isOptionButton;

	/// <summary>
	/// Set once by reload, so later calls on this page instance are ignored.
	/// </summary>
	private bool isReload;
}
