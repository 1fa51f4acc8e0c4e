/*
 * Drives the pooled grid of avatar costume slots shared by the book, box, change, rank-up and
 * recycle screens, chosen by eAvatarListType and cSceneName. Start restores the saved filter and
 * sort settings and loads the data. Init wires headers and footers, then setupSort builds
 * ShowAvatarList with SetSort or SetSortMaster, and setup binds each entry to the slot whose name
 * carries its index. Taps open detail views or the rank-up detail, go to ChangeItem, or toggle the
 * recycle selection in SelectedUserAvatarList. Recycling sends RecycleAvatarItemAPI and fills a
 * result dialog with cloned rows; a GetUserAvatarItemAPI reply removes those rows and rebuilds the
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance serves one list screen. It uses a sibling MC_AvatarItem for target-set lookups and
/// new-flag updates, AvatarChange and Avatar siblings on the change screen, and a Home component in
/// a parent for button sounds and the layout that detail views are attached to.
/// </summary>
public class MC_AvatarList : MonoBehaviour
{
	/// <summary>
	/// Footer whose end-tap callback Start points at OnEndTap; on the AvatarChange scene no Footer
	/// is looked up, so this stays as assigned in the inspector.
	/// </summary>
	public Footer cFooter;

	/// <summary>
	/// Passed on to ItemControllerLimited and to the sort menu as pageParent; the scene checks
	/// inside this class compare cSceneName instead.
	/// </summary>
	public string sSceneName;

	/// <summary>
	/// Compared with SceneNames values to choose the PlayerPrefs sort key, the change-screen and
	/// recycle or rank-up drawing branches, and whether a Footer is hooked up.
	/// </summary>
	public string cSceneName;

	/// <summary>
	/// Prefab that OnOptionButtonClick clones into AvatarBoxSortMenu; SetSortMenuClose destroys the
	/// clone again.
	/// </summary>
	public GameObject SortBoxPrefab;

	private GameObject AvatarBoxSortMenu;

	private GameObject AvatarTableObj;

	/// <summary>
	/// Found by name in Start before InitLoadView hides it, because GameObject.Find only returns
	/// active objects.
	/// </summary>
	private GameObject RecycleConfirmDialogClusterObj;

	private GameObject RecycleResultDialogClusterObj;

	/// <summary>
	/// Parent of the cloned result rows; _onGetUserAvatarItemAPI finds each name from
	/// ResultItemNames under it to destroy the row.
	/// </summary>
	private GameObject GridForStoreTheResultObj;

	/// <summary>
	/// Template row for the result dialog: Success shows it while InstantiateResultObject clones
	/// it, then hides it again.
	/// </summary>
	private GameObject RecycleInsentiveClusterObj;

	public AvatarBoxSortMenu AvatarSortControllerInstance;

	/// <summary>
	/// Current filter and sort settings read by SetSort and SetSortMaster: SortCharacter flags,
	/// SortItme or SortType type flags, SortColumn, and SortSetting, where 0 means ascending and
	/// any other value descending.
	/// </summary>
	public AvatarBoxSort costumeBoxSort;

	public AvatarListType eAvatarListType;

	/// <summary>
	/// COSTUME_MAX from the first U_STATUS row, or -1 when there is no row; -1 makes the header
	/// show ??? as the maximum.
	/// </summary>
	private int stockAvatarMaxNum;

	private GameObject noAvatarDialog;

	private UnityEngine.UI.Scrollbar uiScrollBar;

	public GameObject StockAvatarNumLabelsObject;

	private UnityEngine.UI.Text stockAvatarNumLabel;

	public GameObject AvatarInfoFooter;

	public GameObject AvatarSelectFooter;

	public GameObject AvatarSellFooter;

	/// <summary>
	/// These three labels are static, so every MC_AvatarList shares them; settingObjects assigns
	/// them from the sell footer, and the SetAvatarSell*Value methods skip writing while they are
	/// null.
	/// </summary>
	private static UnityEngine.UI.Text cardSellPriceValueLabel = null;

	private static UnityEngine.UI.Text cardSellSelectValueLabel;

	private static UnityEngine.UI.Text cardSellMedalValueLabel;

	/// <summary>
	/// Number of book rows that pass the current filter, set by SetSortMaster and shown as the
	/// collected count in the book header.
	/// </summary>
	private int getItemCnt;

	/// <summary>
	/// Maximum shown in the book header. SetSortMaster sets it to the unfiltered master item count;
	/// SetSort only fills it while it is still 0, with its first filtered count.
	/// </summary>
	private int CostumeMax;

	/// <summary>
	/// True while the sort column is cost (column 1); SetUiSprite then writes ItemCost on each slot
	/// instead of a star and the rank.
	/// </summary>
	public bool isCostSort;

	/// <summary>
	/// Set true when the sort menu or the recycle confirm dialog opens, and false on cancel or when
	/// the recycle result is an error.
	/// </summary>
	public bool isTapStatus;

	/// <summary>
	/// Id of the item carrying the select mark on the change screen; 0 means none, and SetUiSprite
	/// seeds it with the first worn item of the current character.
	/// </summary>
	public int SelectedId;

	/// <summary>
	/// Set at the end of OnDestroy so that a footer end tap arriving afterwards is ignored.
	/// </summary>
	private bool isDestroy;

	/// <summary>
	/// User book rows keyed by AVATAR_ITEM_ID, keeping the first row per id; filled once in Start
	/// on the AvatarBook scene and read by setupAvatarListBook.
	/// </summary>
	private Dictionary<int, L_USER_AVATAR_BOOK> lAvatarItemBooks = new Dictionary<int, L_USER_AVATAR_BOOK>();

	public Dictionary<int, GameObject> RecycleItems = new Dictionary<int, GameObject>();

	/// <summary>
	/// Names of the result rows cloned by InstantiateResultObject, kept so _onGetUserAvatarItemAPI
	/// can find and destroy them.
	/// </summary>
	private List<string> ResultItemNames = new List<string>();

	private const string StockAvatarNumLabelObjectName = "Text";

	private const string StockAvatarNumText = "StockCardNumText";

	private const string UIAssetPath = "uiparts";

	/// <summary>
	/// Denominator of the sell selection label, so 3 selected reads 3/20; the confirm thumbnail
	/// loops also walk 20 positions.
	/// </summary>
	private const int RECYCLE_LIMIT_NUM = 20;

	/// <summary>
	/// Positions of the INT_LIST rows; Success reads rows 0 (stone), 1 (gold) and 2 (yell point) by
	/// literal index.
	/// </summary>
	private const int INT_LIST_STONE = 0;

	private const int INT_LIST_GOLD = 1;

	private const int INT_LIST_YELL_POINT = 2;

	private const int INT_LIST_CARD = 3;

	private const int INT_LIST_AVATAR_ITEM = 4;

	private const int INT_LIST_AVATAR_MATERIAL = 5;

	/// <summary>
	/// Rebuilt by setup from SelectedUserAvatarList and keyed by avatar Id, so selected avatars
	/// missing from the filtered list can be appended to ShowAvatarList.
	/// </summary>
	public Dictionary<int, UserAvatar> selectedUserAvatarDic = new Dictionary<int, UserAvatar>();

	/// <summary>
	/// Keyed by avatar Id; setup adds ids that are missing with a null value, and
	/// ClearSelectedAvatars empties it.
	/// </summary>
	public Dictionary<int, AvatarSprite> selectedAvatarSpriteComponentDic = new Dictionary<int, AvatarSprite>();

	/// <summary>
	/// Click gate for the footer buttons: a handler clears it and LateUpdate sets it again, so at
	/// most one of those handlers acts per frame.
	/// </summary>
	private bool isAllowClick = true;

	/// <summary>
	/// Scrollbar value saved on a long tap and written back by RecoveryScrollBarValue when the list
	/// returns from a detail view; starts at 1.
	/// </summary>
	private float lastScrollValue = 1f;

	/// <summary>
	/// Lets Init run settingObjects on its first call only.
	/// </summary>
	private bool isInit = true;

	/// <summary>
	/// Option button text: the localized Sort word, a line break and the current column name,
	/// written by SetSort or SetSortMaster.
	/// </summary>
	private string OptionButtomLabel = string.Empty;

	/// <summary>
	/// Filtered and sorted entries bound to the slots by setup; selected avatars outside the filter
	/// are appended at its end.
	/// </summary>
	public List<UserAvatar> ShowAvatarList
	{
		get;
		set;
	}

	/// <summary>
	/// All user avatar rows; SetStockAvatarNumLabelText reloads it on every call to compare its
	/// count with the shown count.
	/// </summary>
	public List<L_USER_AVATAR_ITEM> ActiveUserAvatar
	{
		get;
		set;
	}

	/// <summary>
	/// Book rows loaded in Start and after a reload on the book list type, only while still null.
	/// </summary>
	public List<L_USER_AVATAR_BOOK> ActiveUserBook
	{
		get;
		set;
	}

	/// <summary>
	/// Recycle selection in tap order; an avatar's position in this list is the number given to its
	/// checked mark.
	/// </summary>
	public List<UserAvatar> SelectedUserAvatarList
	{
		get;
		set;
	}

	/// <summary>
	/// Slot components found under AvatarTable; each slot's name, AvatarSpriteN, carries the
	/// ShowAvatarList index it displays.
	/// </summary>
	public List<AvatarSprite> AvatarSpriteComponentList
	{
		get;
		private set;
	}

	/// <summary>
	/// Slot components in selection order, appended by setAvatarSelectMark and emptied by
	/// ClearSelectedAvatars.
	/// </summary>
	public List<AvatarSprite> SelectedAvatarSpriteComponentList
	{
		get;
		private set;
	}

	public Sprite NewMark
	{
		get;
		set;
	}

	public Sprite FavoriteMark
	{
		get;
		set;
	}

	public Sprite CheckedMark
	{
		get;
		set;
	}

	/// <summary>
	/// Cap on SelectedUserAvatarList; a tap on an unselected avatar is ignored once the count
	/// reaches it.
	/// </summary>
	public int SelectedAvatarMaxCount
	{
		get;
		set;
	}

	/// <summary>
	/// When true, favorite avatars are grayed and made unselectable by setupAvatarSpriteComponent.
	/// </summary>
	public bool DenySelectFavoriteAvatars
	{
		get;
		set;
	}

	/// <summary>
	/// Turns CheckGrayOutAvatarToSelectLimit on; while false that method changes nothing.
	/// </summary>
	public bool IsGrayOutAvatarToSelectLimit
	{
		get;
		set;
	}

	/// <summary>
	/// The header and footer switches below are read by Init, and Initialize sets them all to
	/// false.
	/// </summary>
	public bool IsShowStockAvatarNumHeader
	{
		get;
		set;
	}

	public bool IsShowAvatarBookHeader
	{
		get;
		set;
	}

	public bool IsShowAvatarInfoFooter
	{
		get;
		set;
	}

	public bool IsShowAvatarSelectFooter
	{
		get;
		set;
	}

	public bool IsShowAvatarSellFooter
	{
		get;
		set;
	}

	public bool IsShowDeckMultiSelectFooter
	{
		get;
		set;
	}

	public int AllowAvatarCost
	{
		get;
		set;
	}

	/// <summary>
	/// When true, setupAvatarSpriteComponent drops each slot's selected flags, and Init clears the
	/// selection unless the list is returning from a detail view.
	/// </summary>
	public bool IsClearSelectAvatars
	{
		get;
		set;
	}

	/// <summary>
	/// Compared with "AvatarBook" to choose between loading book rows and user avatar rows in Start
	/// and after a reload.
	/// </summary>
	public string ListType
	{
		get;
		set;
	}

	/// <summary>
	/// True while the selection count equals SelectedAvatarMaxCount, as computed by
	/// CheckGrayOutAvatarToSelectLimit; setupAvatarSpriteComponent leaves slots grayed while it
	/// holds.
	/// </summary>
	public bool IsSelectAvatarLimit
	{
		get;
		set;
	}

	/// <summary>
	/// Set by a long tap before a detail view opens; Init then keeps the selection, and
	/// updateAvatarListScrollView restores the scroll position and clears it.
	/// </summary>
	public bool IsTempMoveScene
	{
		get;
		set;
	}

	public UnityEngine.UI.ScrollRect UiScrollView
	{
		get;
		private set;
	}

	private void Awake()
	{
	}

	/// <summary>
	/// Loads the saved sort settings for this scene, finds the recycle dialogs, registers the
	/// sprite group, loads the avatar or book rows and resets the selection containers. Init is
	/// expected to run afterwards to bind the slots.
	/// </summary>
	public void Start()
	{

		// This draw call is paired with the hide call at the end of Start, around all of the
		// loading below.
		Singleton<MC_IconConnect>.getInstance.draw();
		if (this.cSceneName != SceneNames.AvatarChange)
		{
			this.cFooter = GameObject.Find("Footer").GetComponent<Footer>();
			this.cFooter.onEndTap = new Footer.OnEndTapCallback(this.OnEndTap);
		}
		// The book screen and the other screens keep their settings under separate PlayerPrefs
		// keys, avatarBookSort and avatarBoxSort.
		if (this.cSceneName == SceneNames.AvatarBook)
		{
			string bookSort = UnityEngine.PlayerPrefs.GetString("avatarBookSort", string.Empty);
			if (bookSort != string.Empty)
			{
				// The deserialized settings are also stored in MC_Config.avatarBoxSort; when
				// deserialization gives null, a fresh AvatarBoxSort is used instead.
				Singleton<MC_Config>.getInstance.avatarBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<AvatarBoxSort>(UnityEngine.PlayerPrefs.GetString("avatarBookSort", string.Empty));
				if (Singleton<MC_Config>.getInstance.avatarBoxSort != null)
				{
					this.costumeBoxSort = Singleton<MC_Config>.getInstance.avatarBoxSort;
				}
				else
				{
					this.costumeBoxSort = new AvatarBoxSort();
				}
			}
			else if (this.costumeBoxSort == null)
			{
				this.costumeBoxSort = new AvatarBoxSort();
			}
			// Book rows are indexed once per instance; the dictionary is never cleared later.
			if (this.lAvatarItemBooks.Count == 0)
			{
				this.GetAvatarItemBook();
			}
		}
		else
		{
			string boxSort = UnityEngine.PlayerPrefs.GetString("avatarBoxSort", string.Empty);
			if (boxSort != string.Empty)
			{
				Singleton<MC_Config>.getInstance.avatarBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<AvatarBoxSort>(UnityEngine.PlayerPrefs.GetString("avatarBoxSort", string.Empty));
				if (Singleton<MC_Config>.getInstance.avatarBoxSort != null)
				{
					this.costumeBoxSort = Singleton<MC_Config>.getInstance.avatarBoxSort;
					// A missing or empty SortType becomes the default four flags {0,1,0,0}, which
					// SetSort reads on the change screen as item type 2 only.
					if (this.costumeBoxSort.SortType == null)
					{
						this.costumeBoxSort.SortType = new int[4];
						this.costumeBoxSort.SortType[0] = 0;
						this.costumeBoxSort.SortType[1] = 1;
						this.costumeBoxSort.SortType[2] = 0;
						this.costumeBoxSort.SortType[3] = 0;
					}
					if (this.costumeBoxSort.SortType != null && this.costumeBoxSort.SortType.Length == 0)
					{
						this.costumeBoxSort.SortType = new int[4];
						this.costumeBoxSort.SortType[0] = 0;
						this.costumeBoxSort.SortType[1] = 1;
						this.costumeBoxSort.SortType[2] = 0;
						this.costumeBoxSort.SortType[3] = 0;
					}
				}
				else
				{
					this.costumeBoxSort = new AvatarBoxSort();
				}
				// The change screen ignores SortItme: it is zeroed so that SetSort takes item
				// types from SortType alone.
				if (this.cSceneName == SceneNames.AvatarChange)
				{
					this.costumeBoxSort.SortItme[0] = 0;
					this.costumeBoxSort.SortItme[1] = 0;
					this.costumeBoxSort.SortItme[2] = 0;
					if (this.costumeBoxSort.SortType == null)
					{
						this.costumeBoxSort.SortType = new int[4];
						this.costumeBoxSort.SortType[0] = 0;
						this.costumeBoxSort.SortType[1] = 1;
						this.costumeBoxSort.SortType[2] = 0;
						this.costumeBoxSort.SortType[3] = 0;
					}
					if (this.costumeBoxSort.SortType != null && this.costumeBoxSort.SortType.Length == 0)
					{
						this.costumeBoxSort.SortType = new int[4];
						this.costumeBoxSort.SortType[0] = 0;
						this.costumeBoxSort.SortType[1] = 1;
						this.costumeBoxSort.SortType[2] = 0;
						this.costumeBoxSort.SortType[3] = 0;
					}
				}
			}
			else
			{
				this.costumeBoxSort = new AvatarBoxSort();
			}
			// Applies the same change-screen normalisation when nothing was saved and a new
			// AvatarBoxSort was just created.
			if (this.cSceneName == SceneNames.AvatarChange)
			{
				this.costumeBoxSort.SortItme[0] = 0;
				this.costumeBoxSort.SortItme[1] = 0;
				this.costumeBoxSort.SortItme[2] = 0;
				if (this.costumeBoxSort.SortType == null)
				{
					this.costumeBoxSort.SortType = new int[4];
					this.costumeBoxSort.SortType[0] = 0;
					this.costumeBoxSort.SortType[1] = 1;
					this.costumeBoxSort.SortType[2] = 0;
					this.costumeBoxSort.SortType[3] = 0;
				}
				if (this.costumeBoxSort.SortType != null && this.costumeBoxSort.SortType.Length == 0)
				{
					this.costumeBoxSort.SortType = new int[4];
					this.costumeBoxSort.SortType[0] = 0;
					this.costumeBoxSort.SortType[1] = 1;
					this.costumeBoxSort.SortType[2] = 0;
					this.costumeBoxSort.SortType[3] = 0;
				}
			}
		}
		// These lookups come before InitLoadView, which hides two of the clusters, and
		// GameObject.Find cannot find them once inactive.
		this.RecycleConfirmDialogClusterObj = GameObject.Find("RecycleConfirmDialogCluster");
		this.RecycleResultDialogClusterObj = GameObject.Find("RecycleResultDialogCluster");
		this.GridForStoreTheResultObj = GameObject.Find("GridForStoreTheResult");
		this.RecycleInsentiveClusterObj = GameObject.Find("RecycleInsentiveCluster");
		// Registers the MC_Costume sprite group from the uiparts bundle; loadAvatarModelAsset
		// later reads the new, lock and check marks from it.
		Singleton<GX_Sprite>.getInstance.add("MC_Costume", Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAssetWithSubAssets<Sprite>("MC_Costume"), GX_Sprite.E_LOAD_TYPE.GAME);
		this.InitLoadView();
		if (this.StockAvatarNumLabelsObject != null)
		{
			Transform stockNumTextTransform = this.StockAvatarNumLabelsObject.gameObject.transform.Find("Text");
			if (stockNumTextTransform != null)
			{
				this.stockAvatarNumLabel = stockNumTextTransform.GetComponent<UnityEngine.UI.Text>();
			}
		}
		this.IsTempMoveScene = false;
		this.IsSelectAvatarLimit = false;
		this.AvatarTableObj = GameObject.Find("AvatarTable");
		// Lists are loaded only when nothing was assigned from outside, and the slot controller's
		// max is set to the row count.
		if (this.ListType == "AvatarBook")
		{
			if (this.ActiveUserBook == null)
			{
				this.ActiveUserBook = this.GetAvatarBookList();
				if (this.AvatarTableObj.GetComponent<ItemControllerLimited>() != null)
				{
					this.AvatarTableObj.GetComponent<ItemControllerLimited>().max = this.ActiveUserBook.Count;
					this.AvatarTableObj.GetComponent<ItemControllerLimited>().sSceneName = this.sSceneName;
				}
			}
		}
		else if (this.ActiveUserAvatar == null)
		{
			this.ActiveUserAvatar = this.GetUserAvatarList();
			if (this.AvatarTableObj.GetComponent<ItemControllerLimited>() != null)
			{
				this.AvatarTableObj.GetComponent<ItemControllerLimited>().max = this.ActiveUserAvatar.Count;
				this.AvatarTableObj.GetComponent<ItemControllerLimited>().sSceneName = this.sSceneName;
			}
		}
		this.stockAvatarMaxNum = this.GetAvatarMaxStockCount();
		this.selectedUserAvatarDic = new Dictionary<int, UserAvatar>();
		this.selectedAvatarSpriteComponentDic = new Dictionary<int, AvatarSprite>();
		this.SelectedAvatarSpriteComponentList = new List<AvatarSprite>();
		// A selection supplied from outside is kept; the other selection containers always start
		// empty here.
		if (this.SelectedUserAvatarList == null)
		{
			this.SelectedUserAvatarList = new List<UserAvatar>();
		}
		this.AvatarSpriteComponentList = new List<AvatarSprite>();
		// Content and its child NoAvatarDialog must exist under this object, because the Find
		// results are used directly.
		GameObject noAvatarDialogObj = base.gameObject.transform.Find("Content").transform.Find("NoAvatarDialog").gameObject;
		if (noAvatarDialogObj != null)
		{
			this.setLabelText(noAvatarDialogObj, Singleton<MC_CommonText>.getInstance.Get("Message_NoAvatar", new string[0]));
		}
		// The sell confirm dialog is hidden on screens that do not show the sell footer.
		if (!this.IsShowAvatarSellFooter && GameObject.Find("AvatarSellConfirmDialog") != null)
		{
			GameObject.Find("AvatarSellConfirmDialog").SetActive(false);
		}
		this.loadAvatarModelAsset();
		Singleton<MC_IconConnect>.getInstance.hide(false);
	}

	/// <summary>
	/// Prepares the screen each time it is shown: title for the list type, cached scroll and dialog
	/// objects, slot collection, one-time footer styling, headers and footers by the IsShow flags,
	/// then either the empty dialog or setupSort. Set the IsShow and selection flags before calling
	/// it.
	/// </summary>
	public void Init()
	{
		this.isAllowClick = true;
		// AvatarChange and List types leave the title text unchanged.
		switch (this.eAvatarListType)
		{
		case AvatarListType.AvatarBook:
			base.gameObject.transform.Find("NavigationBar").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_CostumeBook", new string[0]);
			break;
		case AvatarListType.AvatarBox:
			base.gameObject.transform.Find("NavigationBar").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_CostumeBox", new string[0]);
			break;
		case AvatarListType.AvatarRankup:
			base.gameObject.transform.Find("NavigationBar").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_CostumeEnhance", new string[0]);
			break;
		case AvatarListType.AvatarRecycle:
			base.gameObject.transform.Find("NavigationBar").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_CostumeRecycle", new string[0]);
			break;
		}
		this.checkUiScrollView();
		this.checkNoAvatarDialog();
		this.checkUiScrollBar();
		// Slots are collected here; setupSort binds data to them later, so no slots means no setup
		// runs.
		this.instantiateMemberVariable();
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite numberBackgroundSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Number_Background"));
		if (this.StockAvatarNumLabelsObject != null)
		{
			this.StockAvatarNumLabelsObject.GetComponent<UnityEngine.UI.Image>().sprite = numberBackgroundSprite;
		}
		if (this.isInit)
		{
			this.settingObjects();
			this.isInit = false;
		}
		if (base.gameObject.transform.Find("SceneFooter") != null)
		{
			this.AvatarInfoFooter = base.gameObject.transform.Find("SceneFooter").transform.Find("AvatarInfoFooter").gameObject;
		}
		// Every footer is switched off first and then on again by its flag, so a footer left on by
		// an earlier configuration does not stay visible.
		this.TurnOffAvatarInfoFooter();
		this.TurnOffAvatarSelectFooter();
		this.TurnOffAvatarSellFooter();
		// Both headers use the same label object; only the stock header needs the stock maximum
		// refreshed.
		if (this.IsShowStockAvatarNumHeader || this.IsShowAvatarBookHeader)
		{
			this.TurnOnStockAvatarNumLabel();
			if (this.IsShowStockAvatarNumHeader)
			{
				this.stockAvatarMaxNum = this.GetAvatarMaxStockCount();
			}
		}
		else
		{
			this.TurnOffStockAvatarNumLabel();
		}
		if (this.IsShowAvatarInfoFooter)
		{
			this.TurnOnAvatarInfoFooter();
		}
		else
		{
			this.TurnOffAvatarInfoFooter();
		}
		if (this.IsShowAvatarSelectFooter)
		{
			this.TurnOnAvatarSelectFooter();
		}
		else
		{
			this.TurnOffAvatarSelectFooter();
		}
		if (this.IsShowAvatarSellFooter)
		{
			this.TurnOnAvatarSellFooter();
		}
		else
		{
			this.TurnOffAvatarSellFooter();
		}
		// A selection survives a return from a long-tap detail view (IsTempMoveScene), even when
		// IsClearSelectAvatars is set.
		if (this.IsClearSelectAvatars && !this.IsTempMoveScene)
		{
			this.ClearSelectedAvatars();
		}
		// With no slots there is nothing to bind, so the empty dialog is shown instead of running
		// setupSort.
		if (this.AvatarSpriteComponentList == null || this.AvatarSpriteComponentList.Count == 0)
		{
			this.ShowNoAvatarDialog();
		}
		else
		{
			this.HideNoAvatarDialog();
			base.StartCoroutine(this.setupSort());
		}
	}

	/// <summary>
	/// Skins the recycle confirm dialog with uiparts sprites and localized texts, then hides both
	/// recycle clusters. When RecycleConfirmDialog is not in the scene nothing happens, and the
	/// clusters stay as they are.
	/// </summary>
	private void InitLoadView()
	{
		GameObject recycleConfirmDialog = GameObject.Find("RecycleConfirmDialog");
		if (recycleConfirmDialog == null)
		{
			return;
		}
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_L_Background"));
		recycleConfirmDialog.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		recycleConfirmDialog.transform.Find("Label01RecyleDialogTitle").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_Recycle_MessageConfirmation", new string[0]);
		recycleConfirmDialog.transform.Find("Label02RecyleDialogMessage").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_Recycle_DialogMessage", new string[0]);
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_No"));
		recycleConfirmDialog.transform.Find("Button01Cancel").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		recycleConfirmDialog.transform.Find("Button01Cancel").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Cancel", new string[0]);
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
		recycleConfirmDialog.transform.Find("Button02OK").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		recycleConfirmDialog.transform.Find("Button02OK").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK", new string[0]);
		// Uses the cluster objects found in Start; hiding them here is why those lookups must
		// happen first.
		this.RecycleResultDialogClusterObj.SetActive(false);
		this.RecycleConfirmDialogClusterObj.SetActive(false);
	}

	/// <summary>
	/// Creates any missing list and gathers the AvatarSprite slots under AvatarTable only while the
	/// slot list is empty, so later calls keep the first set.
	/// </summary>
	private void instantiateMemberVariable()
	{
		if (this.SelectedAvatarSpriteComponentList == null)
		{
			this.SelectedAvatarSpriteComponentList = new List<AvatarSprite>();
		}
		if (this.SelectedUserAvatarList == null)
		{
			this.SelectedUserAvatarList = new List<UserAvatar>();
		}
		if (this.AvatarSpriteComponentList == null)
		{
			this.AvatarSpriteComponentList = new List<AvatarSprite>();
		}
		if (this.AvatarSpriteComponentList.Count == 0)
		{
			// GetComponentsInChildren without includeInactive skips inactive children, so the
			// slots must be active when this first runs.
			AvatarSprite[] avatarSprites = this.AvatarTableObj.GetComponentsInChildren<AvatarSprite>();
			for (int i = 0; i < avatarSprites.Length; i++)
			{
				this.AvatarSpriteComponentList.Add(avatarSprites[i]);
			}
		}
	}

	/// <summary>
	/// Destroys the slot objects and switches off the footers this list turned on; isDestroy then
	/// stops OnEndTap from acting.
	/// </summary>
	private void OnDestroy()
	{
		this.disposeMemberVariable();
		if (this.IsShowAvatarInfoFooter)
		{
			this.TurnOffAvatarInfoFooter();
		}
		if (this.IsShowAvatarSelectFooter)
		{
			this.TurnOffAvatarSelectFooter();
		}
		if (this.IsShowAvatarSellFooter)
		{
			this.TurnOffAvatarSellFooter();
		}
		this.isDestroy = true;
	}

	/// <summary>
	/// Reopens the click gate at the end of any frame in which a footer handler closed it.
	/// </summary>
	private void LateUpdate()
	{
		if (!this.isAllowClick)
		{
			this.isAllowClick = true;
		}
	}

	/// <summary>
	/// Resets every display flag and the selection to defaults and reactivates each slot; the sell
	/// footer label then reads 0/20 because the selection was just cleared.
	/// </summary>
	public void Initialize()
	{
		this.IsGrayOutAvatarToSelectLimit = false;
		this.DenySelectFavoriteAvatars = false;
		this.IsShowStockAvatarNumHeader = false;
		this.IsShowAvatarBookHeader = false;
		this.IsShowAvatarInfoFooter = false;
		this.IsShowAvatarSelectFooter = false;
		this.IsShowAvatarSellFooter = false;
		this.IsShowDeckMultiSelectFooter = false;
		this.IsTempMoveScene = false;
		this.ClearSelectedAvatars();
		this.SetAvatarSellFooterLabel();
		if (this.IsShowAvatarInfoFooter)
		{
			this.TurnOffAvatarInfoFooter();
		}
		if (this.IsShowAvatarSelectFooter)
		{
			this.TurnOffAvatarSelectFooter();
		}
		if (this.IsShowAvatarSellFooter)
		{
			this.TurnOffAvatarSellFooter();
		}
		if (this.AvatarSpriteComponentList != null)
		{
			for (int i = 0; i < this.AvatarSpriteComponentList.Count; i++)
			{
				this.AvatarSpriteComponentList[i].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Footer end-tap handler: destroys this list object and rebuilds the list data once more.
	/// Object.Destroy takes effect after the current frame, so setupAvatarList still runs on live
	/// objects.
	/// </summary>
	private void OnEndTap(string menuname)
	{
		if (this.isDestroy)
		{
			return;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		this.setupAvatarList();
	}

	/// <summary>
	/// Points the footer's end-tap callback at OnEndTap again; needs cFooter, which Start sets
	/// except on the AvatarChange scene.
	/// </summary>
	public void SetEndTap()
	{
		this.cFooter.onEndTap = new Footer.OnEndTapCallback(this.OnEndTap);
	}

	/// <summary>
	/// Shows or hides the list by moving it with iTween to (0,0,0) or (2000,0,0) over 0.2 seconds,
	/// so the object and its state stay alive while hidden.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if (isActive)
		{
			iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
		}
		else
		{
			iTween.MoveTo(base.gameObject, new Vector3(2000f, 0f, 0f), 0.2f);
		}
	}

	public string getOptionButtomLabel()
	{
		return this.OptionButtomLabel;
	}

	/// <summary>
	/// Opens a new sort menu as a child of this list, 45 units below its prefab position;
	/// SetSortMenuClose destroys it.
	/// </summary>
	public void OnOptionButtonClick()
	{
		this.isTapStatus = true;
		GameObject listObject = base.gameObject;
		this.AvatarBoxSortMenu = UnityEngine.Object.Instantiate<GameObject>(this.SortBoxPrefab);
		this.AvatarBoxSortMenu.GetComponent<AvatarBoxSortMenu>().pageParent = this.sSceneName;
		this.AvatarBoxSortMenu.name = "AvatarBoxSortMenu";
		this.AvatarBoxSortMenu.SetActive(true);
		this.AvatarBoxSortMenu.transform.SetParent(listObject.transform);
		this.AvatarBoxSortMenu.transform.localScale = Vector3.one;
		this.AvatarBoxSortMenu.transform.localPosition -= new Vector3(0f, 45f, 0f);
	}

	/// <summary>
	/// Closes the sort menu; the list is rebuilt only when isSort is true, so closing without a
	/// change keeps the current order.
	/// </summary>
	public void SetSortMenuClose(bool isSort)
	{
		if (isSort)
		{
			base.StartCoroutine(this.setupSort());
		}
		UnityEngine.Object.Destroy(this.AvatarBoxSortMenu);
	}

	/// <summary>
	/// Builds the user avatar list for every screen but the book: maps the character flags to
	/// target set ids through MC_AvatarItem, maps the type flags to item types, keeps rows matching
	/// both, then sorts by SortColumn and writes OptionButtomLabel. Rows come from
	/// MC_GameData.listL_UserAvatarItem when it has entries, otherwise from local data.
	/// </summary>
	public List<UserAvatar> SetSort()
	{
		List<UserAvatar> avatarList = new List<UserAvatar>();
		List<L_USER_AVATAR_ITEM> userAvatarItems = new List<L_USER_AVATAR_ITEM>();
		if (this.cSceneName == SceneNames.AvatarChange)
		{
			if (this.costumeBoxSort == null)
			{
				this.costumeBoxSort = new AvatarBoxSort();
			}
			// The first call on the change screen asks AvatarChange to prepare its sort settings;
			// isFirstSortEnd keeps that to one call.
			if (!base.GetComponent<AvatarChange>().isFirstSortEnd)
			{
				base.GetComponent<AvatarChange>().SetCostumeBoxSort();
				base.GetComponent<AvatarChange>().isFirstSortEnd = true;
			}
			this.costumeBoxSort.SortItme[0] = 0;
			this.costumeBoxSort.SortItme[1] = 0;
			this.costumeBoxSort.SortItme[2] = 0;
			if (this.costumeBoxSort.SortType == null)
			{
				this.costumeBoxSort.SortType = new int[4];
				this.costumeBoxSort.SortType[0] = 0;
				this.costumeBoxSort.SortType[1] = 1;
				this.costumeBoxSort.SortType[2] = 0;
				this.costumeBoxSort.SortType[3] = 0;
			}
			if (this.costumeBoxSort.SortType != null && this.costumeBoxSort.SortType.Length == 0)
			{
				this.costumeBoxSort.SortType = new int[4];
				this.costumeBoxSort.SortType[0] = 0;
				this.costumeBoxSort.SortType[1] = 1;
				this.costumeBoxSort.SortType[2] = 0;
				this.costumeBoxSort.SortType[3] = 0;
			}
			// After normalising its own settings object, the list adopts AvatarChange's
			// costumeBoxSort, so the filtering below reads AvatarChange's flags.
			this.costumeBoxSort = base.GetComponent<AvatarChange>().costumeBoxSort;
		}
		// SortCharacter flags 0 to 5 map to character ids 1 to 6, and flag 6 maps to id 20; for
		// example, flags {1,0,1,0,0,0,0} give ids [1,3].
		List<int> characterIds = new List<int>();
		if (this.costumeBoxSort.SortCharacter[0] == 1)
		{
			characterIds.Add(1);
		}
		if (this.costumeBoxSort.SortCharacter[1] == 1)
		{
			characterIds.Add(2);
		}
		if (this.costumeBoxSort.SortCharacter[2] == 1)
		{
			characterIds.Add(3);
		}
		if (this.costumeBoxSort.SortCharacter[3] == 1)
		{
			characterIds.Add(4);
		}
		if (this.costumeBoxSort.SortCharacter[4] == 1)
		{
			characterIds.Add(5);
		}
		if (this.costumeBoxSort.SortCharacter[5] == 1)
		{
			characterIds.Add(6);
		}
		if (this.costumeBoxSort.SortCharacter[6] == 1)
		{
			characterIds.Add(20);
		}
		int[] charactarIdToTargetSetIds = base.GetComponent<MC_AvatarItem>().GetCharactarIdToTargetSetIds(characterIds);
		// When no target set matches, the filter falls back to an array holding one 0, so only
		// rows with TARGET_SET_ID 0 pass.
		if (charactarIdToTargetSetIds.Length == 0)
		{
			charactarIdToTargetSetIds = new int[1];
		}
		// Outside the change screen, SortItme flags 0, 1 and 2 select item type 1, type 2, and
		// types 3 and 4 together.
		List<int> itemTypes = new List<int>();
		if (this.cSceneName != SceneNames.AvatarChange)
		{
			if (this.costumeBoxSort.SortItme[0] == 1)
			{
				itemTypes.Add(1);
			}
			if (this.costumeBoxSort.SortItme[1] == 1)
			{
				itemTypes.Add(2);
			}
			if (this.costumeBoxSort.SortItme[2] == 1)
			{
				itemTypes.Add(3);
				itemTypes.Add(4);
			}
		}
		// On the change screen, SortType flags 0 to 3 select types 1, 2, 4 and 3 in that order;
		// the default {0,1,0,0} selects type 2 only.
		if (this.cSceneName == SceneNames.AvatarChange && this.costumeBoxSort.SortType != null)
		{
			if (this.costumeBoxSort.SortType[0] == 1)
			{
				itemTypes.Add(1);
			}
			if (this.costumeBoxSort.SortType[1] == 1)
			{
				itemTypes.Add(2);
			}
			if (this.costumeBoxSort.SortType[2] == 1)
			{
				itemTypes.Add(4);
			}
			if (this.costumeBoxSort.SortType[3] == 1)
			{
				itemTypes.Add(3);
			}
		}
		// When no type is selected, the fallback is type 0, which keeps only rows whose
		// AVATAR_ITEM_TYPE is 0.
		if (itemTypes.Count <= 0)
		{
			itemTypes.Add(0);
		}
		if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem != null)
		{
			if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count > 0)
			{
				userAvatarItems = Singleton<MC_GameData>.getInstance.listL_UserAvatarItem;
			}
			else
			{
				userAvatarItems = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
			}
		}
		else
		{
			userAvatarItems = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		}
		foreach (L_USER_AVATAR_ITEM item in userAvatarItems)
		{
			// A row needs both its target set and its item type in the chosen sets; each match
			// becomes a new UserAvatar.
			if (Array.IndexOf<int>(charactarIdToTargetSetIds, item.TARGET_SET_ID) != -1 && itemTypes.IndexOf(item.AVATAR_ITEM_TYPE) != -1)
			{
				avatarList.Add(new UserAvatar(item));
			}
		}
		// Filled only while 0, so CostumeMax keeps the first filtered count this instance sees.
		if (this.CostumeMax == 0)
		{
			this.CostumeMax = avatarList.Count;
		}
		Order order;
		if (this.costumeBoxSort.SortSetting == 0)
		{
			order = Order.Asc;
		}
		else
		{
			order = Order.Desc;
		}
		string sortLabel = Singleton<MC_CommonText>.getInstance.Get("Sort", new string[0]) + "\n";
		string columnLabel = string.Empty;
		this.isCostSort = false;
		// Each column sorts by AvatarItemId first and then by its key; the second Sort call sets
		// the final order. Column 0 keys on Id, 1 on ItemCost, 2 on Rank and 3 on Favorite. Any
		// other value keeps load order and an empty column name.
		switch (this.costumeBoxSort.SortColumn)
		{
		case 0:
			columnLabel = Singleton<MC_CommonText>.getInstance.Get("GotDateSort", new string[0]);
			if (order == Order.Asc)
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.AvatarItemId - mca2.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.Id - mca2.Id);
			}
			else
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.AvatarItemId - mca1.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.Id - mca1.Id);
			}
			break;
		case 1:
			columnLabel = Singleton<MC_CommonText>.getInstance.Get("Costume_Cost", new string[0]);
			this.isCostSort = true;
			if (order == Order.Asc)
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.AvatarItemId - mca2.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.ItemCost - mca2.ItemCost);
			}
			else
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.AvatarItemId - mca1.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.ItemCost - mca1.ItemCost);
			}
			break;
		case 2:
			columnLabel = Singleton<MC_CommonText>.getInstance.Get("Costume_Rank", new string[0]);
			if (order == Order.Asc)
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.AvatarItemId - mca2.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.Rank - mca2.Rank);
			}
			else
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.AvatarItemId - mca1.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.Rank - mca1.Rank);
			}
			break;
		case 3:
			columnLabel = Singleton<MC_CommonText>.getInstance.Get("Favorite", new string[0]);
			if (order == Order.Asc)
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.AvatarItemId - mca2.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.Favorite - mca2.Favorite);
			}
			else
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.AvatarItemId - mca1.AvatarItemId);
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.Favorite - mca1.Favorite);
			}
			break;
		}
		this.OptionButtomLabel = sortLabel + columnLabel;
		return avatarList;
	}

	/// <summary>
	/// Builds the book list from master avatar items filtered by the same character and type flags
	/// as SetSort, and counts the filtered user book rows for the header. Only SortColumn 0 sorts,
	/// by BookId; other columns keep load order. The column label is SortMenu_CostumeID in every
	/// case.
	/// </summary>
	public List<UserAvatar> SetSortMaster()
	{
		List<UserAvatar> avatarList = new List<UserAvatar>();
		List<M_AVATAR_ITEM> masterItems = new List<M_AVATAR_ITEM>();
		List<L_USER_AVATAR_BOOK> filteredBooks = new List<L_USER_AVATAR_BOOK>();
		List<int> characterIds = new List<int>();
		if (this.costumeBoxSort.SortCharacter[0] == 1)
		{
			characterIds.Add(1);
		}
		if (this.costumeBoxSort.SortCharacter[1] == 1)
		{
			characterIds.Add(2);
		}
		if (this.costumeBoxSort.SortCharacter[2] == 1)
		{
			characterIds.Add(3);
		}
		if (this.costumeBoxSort.SortCharacter[3] == 1)
		{
			characterIds.Add(4);
		}
		if (this.costumeBoxSort.SortCharacter[4] == 1)
		{
			characterIds.Add(5);
		}
		if (this.costumeBoxSort.SortCharacter[5] == 1)
		{
			characterIds.Add(6);
		}
		if (this.costumeBoxSort.SortCharacter[6] == 1)
		{
			characterIds.Add(20);
		}
		int[] charactarIdToTargetSetIds = base.GetComponent<MC_AvatarItem>().GetCharactarIdToTargetSetIds(characterIds);
		if (charactarIdToTargetSetIds.Length == 0)
		{
			charactarIdToTargetSetIds = new int[1];
		}
		List<int> itemTypes = new List<int>();
		if (this.costumeBoxSort.SortItme[0] == 1)
		{
			itemTypes.Add(1);
		}
		if (this.costumeBoxSort.SortItme[1] == 1)
		{
			itemTypes.Add(2);
		}
		if (this.costumeBoxSort.SortItme[2] == 1)
		{
			itemTypes.Add(3);
			itemTypes.Add(4);
		}
		if (itemTypes.Count <= 0)
		{
			itemTypes.Add(0);
		}
		masterItems = Singleton<MC_LocalData>.getInstance.loadData<M_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		// Book rows are read from local data here only to count them; lAvatarItemBooks supplies
		// the rows used for drawing.
		List<L_USER_AVATAR_BOOK> userBooks = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null, MC_LocalData.E_CONDITION.AND);
		if (masterItems != null)
		{
			foreach (M_AVATAR_ITEM masterItem in masterItems)
			{
				if (Array.IndexOf<int>(charactarIdToTargetSetIds, masterItem.TARGET_SET_ID) != -1 && itemTypes.IndexOf(masterItem.AVATAR_ITEM_TYPE) != -1)
				{
					avatarList.Add(new UserAvatar(masterItem));
				}
			}
		}
		if (userBooks != null)
		{
			foreach (L_USER_AVATAR_BOOK userBook in userBooks)
			{
				if (Array.IndexOf<int>(charactarIdToTargetSetIds, userBook.TARGET_SET_ID) != -1 && itemTypes.IndexOf(userBook.AVATAR_ITEM_TYPE) != -1)
				{
					filteredBooks.Add(userBook);
				}
			}
		}
		// CostumeMax counts every master row regardless of the filter, while getItemCnt counts
		// only filtered book rows; 300 master rows and 40 matching book rows give a header of
		// 40/300.
		this.CostumeMax = masterItems.Count;
		this.getItemCnt = filteredBooks.Count;
		Order order;
		if (this.costumeBoxSort.SortSetting == 0)
		{
			order = Order.Asc;
		}
		else
		{
			order = Order.Desc;
		}
		string sortLabel = Singleton<MC_CommonText>.getInstance.Get("Sort", new string[0]) + "\n";
		string columnLabel = string.Empty;
		int sortColumn = this.costumeBoxSort.SortColumn;
		if (sortColumn == 0)
		{
			columnLabel = Singleton<MC_CommonText>.getInstance.Get("SortMenu_CostumeID", new string[0]);
			if (order == Order.Asc)
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca1.BookId - mca2.BookId);
			}
			else
			{
				avatarList.Sort((UserAvatar mca1, UserAvatar mca2) => mca2.BookId - mca1.BookId);
			}
		}
		else
		{
			columnLabel = Singleton<MC_CommonText>.getInstance.Get("SortMenu_CostumeID", new string[0]);
		}
		this.OptionButtomLabel = sortLabel + columnLabel;
		return avatarList;
	}

	/// <summary>
	/// Rebuilds and binds the list, updates the option button text, and restores the scroll
	/// position after a detail view. All work runs before the yield break, so it finishes in the
	/// coroutine's first step.
	/// </summary>
	public IEnumerator setupSort()
	{
		this.setupAvatarList();
		this.setup();
		GameObject navigationBar = base.gameObject.transform.Find("NavigationBar").gameObject;
		GameObject sortButton = navigationBar.transform.Find("OptionButton").gameObject;
		sortButton.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = this.OptionButtomLabel;
		this.updateAvatarListScrollView();
		yield break;
	}

	/// <summary>
	/// Chooses the data source by list type, refreshes the header count, and resizes the slot
	/// controller to the new list.
	/// </summary>
	public void setupAvatarList()
	{
		if (this.eAvatarListType == AvatarListType.AvatarBook)
		{
			this.ShowAvatarList = this.SetSortMaster();
		}
		else
		{
			this.ShowAvatarList = this.SetSort();
		}
		// The book header shows filtered collected count against total; the stock header shows the
		// shown count against the stock maximum, fetched again while it is 0.
		if (this.IsShowAvatarBookHeader)
		{
			this.SetStockAvatarNumLabelText(this.getItemCnt, this.CostumeMax);
		}
		else if (this.IsShowStockAvatarNumHeader)
		{
			if (this.stockAvatarMaxNum == 0)
			{
				this.stockAvatarMaxNum = this.GetAvatarMaxStockCount();
			}
			this.SetStockAvatarNumLabelText(this.ShowAvatarList.Count, this.stockAvatarMaxNum);
		}
		// The slot controller's item count follows ShowAvatarList so the table covers every shown
		// entry before OnPostSetupItems runs.
		this.AvatarTableObj.GetComponent<ItemControllerLimited>().max = this.ShowAvatarList.Count;
		this.AvatarTableObj.GetComponent<ItemControllerLimited>().OnPostSetupItems();
	}

	public void setupAvatarListComponent()
	{
		this.CheckGrayOutAvatarToSelectLimit();
	}

	/// <summary>
	/// On the book screen, binds the entry at index to a slot and draws it with the book overload
	/// of SetUiSprite.
	/// </summary>
	public void setupAvatarListBook(int index, GameObject cardObject)
	{
		if (this.eAvatarListType == AvatarListType.AvatarBook)
		{
			cardObject.GetComponent<UnityEngine.UI.Image>().sprite = null;
			string iconName = string.Empty;
			iconName = this.ShowAvatarList[index].AvatarItemId.ToString() + "_Icon";
			cardObject.GetComponent<AvatarBoxItem>().ItemId = this.ShowAvatarList[index].AvatarItemId;
			cardObject.GetComponent<AvatarBoxItem>().ParentSceneName = base.gameObject.name;
			cardObject.GetComponent<MC_AvatarIcon>().setup(this.ShowAvatarList[index].AvatarItemId.ToString(), iconName, SceneNames.AvatarBook);
			cardObject.GetComponent<LongPress>().enabled = true;
			L_USER_AVATAR_BOOK uAvatarBook = new L_USER_AVATAR_BOOK();
			// TryGetValue stores null when the id is not in lAvatarItemBooks, so uncollected
			// entries reach SetUiSprite with a null book and are drawn as the secret card.
			this.lAvatarItemBooks.TryGetValue(this.ShowAvatarList[index].AvatarItemId, out uAvatarBook);
			this.SetUiSprite(cardObject, this.ShowAvatarList[index], uAvatarBook);
		}
	}

	/// <summary>
	/// Syncs one slot's selection flags with SelectedUserAvatarList, applies the selection and rank
	/// rules, and draws its badges. A slot without AvatarData is left untouched.
	/// </summary>
	public void setupAvatarListObject(GameObject cardObject)
	{
		AvatarSprite avatarSprite = cardObject.GetComponent<AvatarSprite>();
		if (avatarSprite.AvatarData == null)
		{
			return;
		}
		for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
		{
			if (this.SelectedUserAvatarList[i].Id == avatarSprite.AvatarData.Id)
			{
				avatarSprite.IsSelected = true;
				avatarSprite.AvatarData.IsSelected = true;
				avatarSprite.AllowSelect = true;
				break;
			}
		}
		// A selected avatar gets a checked mark numbered by its position in the selection; the
		// third avatar tapped gets 2.
		if (avatarSprite.AvatarData.IsSelected)
		{
			if (this.SelectedUserAvatarList != null)
			{
				for (int j = 0; j < this.SelectedUserAvatarList.Count; j++)
				{
					if (this.SelectedUserAvatarList[j].Id == avatarSprite.AvatarData.Id)
					{
						avatarSprite.IsSelected = true;
						avatarSprite.AvatarData.IsSelected = true;
						avatarSprite.AllowSelect = true;
						cardObject.GetComponent<MC_AvatarIcon>().SetCheckedMark(cardObject, this.CheckedMark, j, true);
						break;
					}
				}
			}
		}
		else
		{
			avatarSprite.IsSelected = false;
			avatarSprite.AvatarData.IsSelected = false;
			avatarSprite.AllowSelect = true;
			cardObject.GetComponent<MC_AvatarIcon>().SetCheckedMark(cardObject, this.CheckedMark, 0, false);
		}
		this.setupAvatarSpriteComponent(avatarSprite);
		// On the rank-up screen an avatar already at MaxRank is grayed out.
		if (this.cSceneName == SceneNames.AvatarRankup)
		{
			if (avatarSprite.AvatarData != null && avatarSprite.AvatarData.Rank == avatarSprite.AvatarData.MaxRank)
			{
				avatarSprite.gameObject.GetComponent<MC_AvatarIcon>().setGrayout(true);
			}
		}
		this.SetUiSprite(cardObject, avatarSprite.AvatarData, this.isCostSort);
	}

	/// <summary>
	/// Draws one avatar slot outside the book. The change screen uses its own child objects and
	/// registers the item in AvatarChange.nowSetItems and nowSetItemObjs. Other screens show the
	/// equipment, new and lock icons from uiparts and gray out entries that cannot be picked there.
	/// isCostSort picks cost or star rank for the label.
	/// </summary>
	public void SetUiSprite(GameObject Obj, UserAvatar vAvatarItem, bool isCostSort)
	{
		bool isGrayOut = false;
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		Obj.GetComponent<UnityEngine.UI.Button>().interactable = true;
		if (this.cSceneName == SceneNames.AvatarChange)
		{
			Obj.transform.Find("Lock").gameObject.SetActive(false);
			Obj.transform.Find("select").gameObject.SetActive(false);
			Obj.transform.Find("curtain").gameObject.SetActive(false);
			Obj.transform.Find("Wear").gameObject.SetActive(false);
			Obj.transform.Find("Outline").gameObject.SetActive(false);
			Obj.transform.Find("New").gameObject.SetActive(false);
			// Registration is keyed by avatar Id, and only the first object per id is kept.
			if (!base.GetComponent<AvatarChange>().nowSetItems.ContainsKey(vAvatarItem.Id))
			{
				base.GetComponent<AvatarChange>().nowSetItems.Add(vAvatarItem.Id, new L_USER_AVATAR_ITEM(vAvatarItem));
			}
			if (!base.GetComponent<AvatarChange>().nowSetItemObjs.ContainsKey(vAvatarItem.Id))
			{
				base.GetComponent<AvatarChange>().nowSetItemObjs.Add(vAvatarItem.Id, Obj);
			}
			Obj.transform.Find("CostRankLabel").gameObject.SetActive(true);
			if (isCostSort)
			{
				Obj.transform.Find("CostRankLabel").GetComponent<UnityEngine.UI.Text>().text = vAvatarItem.ItemCost.ToString();
			}
			else
			{
				Obj.transform.Find("CostRankLabel").GetComponent<UnityEngine.UI.Text>().text = "★" + vAvatarItem.Rank;
			}
			Obj.transform.Find("New").gameObject.SetActive(false);
			// On the change screen the New mark shows only for Status 1 rows flagged Isnew.
			if (vAvatarItem.Status == 1 && vAvatarItem.Isnew == 1)
			{
				Obj.transform.Find("New").gameObject.SetActive(true);
			}
			if (vAvatarItem.Favorite == 1)
			{
				Obj.transform.Find("Lock").gameObject.SetActive(true);
			}
			else
			{
				Obj.transform.Find("Lock").gameObject.SetActive(false);
			}
			List<int> targetSetIds = new List<int>();
			targetSetIds.Add(vAvatarItem.TargetSetId);
			int[] targetSetIdToCharacterIds = base.GetComponent<MC_AvatarItem>().GetTargetSetIdToCharacterIds(targetSetIds.ToArray());
			// fitsCharacter becomes true when the item's target set includes AvatarChange's current
			// character.
			bool fitsCharacter = false;
			for (int i = 0; i < targetSetIdToCharacterIds.Length; i++)
			{
				if (targetSetIdToCharacterIds[i] == base.GetComponent<AvatarChange>().characterId)
				{
					fitsCharacter = true;
					break;
				}
			}
			Obj.GetComponent<UnityEngine.UI.Image>().enabled = true;
			targetSetIdToCharacterIds = new int[0];
			// Status 2 rows show Wear and the character icon. turnIconsDisplay is on only when the
			// wearing character returned by SetCharacterIcon is AvatarChange's current one, and
			// the first such item becomes SelectedId.
			if (vAvatarItem.Status == 2)
			{
				Obj.transform.Find("Wear").gameObject.SetActive(true);
				Obj.transform.Find("Character").gameObject.SetActive(true);
				int wornCharacterId = Obj.GetComponent<MC_AvatarIcon>().SetCharacterIcon(vAvatarItem.AvatarItemType, vAvatarItem.Id);
				if (wornCharacterId == base.GetComponent<AvatarChange>().characterId)
				{
					base.GetComponent<AvatarChange>().turnIconsDisplay(Obj, true);
					if (this.SelectedId == 0)
					{
						this.SelectedId = vAvatarItem.Id;
					}
				}
				else
				{
					base.GetComponent<AvatarChange>().turnIconsDisplay(Obj, false);
				}
			}
			else if (vAvatarItem.Status == 1)
			{
				// Status 1 rows hide Wear and Character and are displayed as usable only when
				// fitsCharacter holds.
				Obj.transform.Find("Wear").gameObject.SetActive(false);
				Obj.transform.Find("Character").gameObject.SetActive(false);
				if (fitsCharacter)
				{
					base.GetComponent<AvatarChange>().turnIconsDisplay(Obj, true);
				}
				else
				{
					base.GetComponent<AvatarChange>().turnIconsDisplay(Obj, false);
				}
			}
			// SelectedId 0 means nothing is selected, so no slot gets the select mark then.
			if (vAvatarItem.Id == this.SelectedId && this.SelectedId != 0)
			{
				Obj.transform.Find("select").gameObject.SetActive(true);
			}
			else
			{
				Obj.transform.Find("select").gameObject.SetActive(false);
			}
		}
		else
		{
			// Every badge starts hidden and is switched on below as needed, since slots are reused
			// for different avatars.
			Obj.transform.Find("Character").gameObject.SetActive(false);
			Obj.transform.Find("SetOn").gameObject.SetActive(false);
			Obj.transform.Find("New").gameObject.SetActive(false);
			Obj.transform.Find("Lock").gameObject.SetActive(false);
			Obj.transform.Find("SelectorNo").gameObject.SetActive(false);
			Obj.transform.Find("CostRankText").gameObject.SetActive(false);
			// Status 2 takes priority over the New icon, and on the recycle screen such rows are
			// grayed out.
			if (vAvatarItem.Status == 2)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StatusIcon_Equipment"));
				Obj.transform.Find("SetOn").gameObject.SetActive(true);
				Obj.transform.Find("SetOn").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				Obj.transform.Find("SetOn").GetComponent<UnityEngine.UI.Image>().sprite.name = sprite.name;
				Obj.transform.Find("Character").gameObject.SetActive(true);
				Obj.GetComponent<MC_AvatarIcon>().SetCharacterIcon(vAvatarItem.AvatarItemType, vAvatarItem.Id);
				if (this.cSceneName == SceneNames.AvatarRecycle)
				{
					isGrayOut = true;
				}
			}
			else if (vAvatarItem.Isnew == 1)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StatusIcon_New"));
				Obj.transform.Find("New").gameObject.SetActive(true);
				Obj.transform.Find("New").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				Obj.transform.Find("New").GetComponent<UnityEngine.UI.Image>().sprite.name = sprite.name;
			}
			if (vAvatarItem.Favorite == 1)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Recycle_Icon_Lock"));
				Obj.transform.Find("Lock").gameObject.SetActive(true);
				Obj.transform.Find("Lock").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				Obj.transform.Find("Lock").GetComponent<UnityEngine.UI.Image>().sprite.name = sprite.name;
				// Favorite rows, shown with the lock icon, are grayed out on the recycle screen as
				// well.
				if (this.cSceneName == SceneNames.AvatarRecycle)
				{
					isGrayOut = true;
				}
			}
			if (this.cSceneName == SceneNames.AvatarRankup && vAvatarItem.Rank == vAvatarItem.MaxRank)
			{
				isGrayOut = true;
			}
			Obj.transform.Find("CostRankText").gameObject.SetActive(true);
			if (isCostSort)
			{
				Obj.transform.Find("CostRankText").GetComponent<UnityEngine.UI.Text>().text = vAvatarItem.ItemCost.ToString();
			}
			else
			{
				Obj.transform.Find("CostRankText").GetComponent<UnityEngine.UI.Text>().text = "★" + vAvatarItem.Rank;
			}
			// A grayed slot's button is also made non-interactable, so taps on it do nothing.
			if (isGrayOut)
			{
				Obj.GetComponent<UnityEngine.UI.Button>().interactable = false;
				Obj.GetComponent<MC_AvatarIcon>().setGrayout(true);
			}
			else
			{
				Obj.GetComponent<UnityEngine.UI.Button>().interactable = true;
				Obj.GetComponent<MC_AvatarIcon>().setGrayout(false);
			}
		}
		assetBundle = null;
		sprite = null;
	}

	/// <summary>
	/// Draws one book entry. Without a book row it uses Card_Card_Box_Secret from uiparts, with the
	/// button disabled and long press off. With a row it uses the item icon, or its _Max_Icon
	/// variant when IS_MAX_RANK is 1, from the row's asset path in lower case. The label always
	/// reads No. plus BookId.
	/// </summary>
	public void SetUiSprite(GameObject Obj, UserAvatar mItem, L_USER_AVATAR_BOOK uBook)
	{
		string assetPath = "uiparts";
		string iconName = "Card_Card_Box_Secret";
		if (uBook != null)
		{
			assetPath = uBook.ICON_ASSET_PATH.ToLower();
			if (uBook.IS_MAX_RANK == 1)
			{
				iconName = uBook.AVATAR_ITEM_ID.ToString() + "_Max_Icon";
			}
			else
			{
				iconName = uBook.AVATAR_ITEM_ID.ToString() + "_Icon";
			}
		}
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(assetPath);
		Sprite sprite = null;
		// A missing bundle or sprite leaves the slot image unchanged.
		if (assetBundle != null)
		{
			sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", iconName));
		}
		if (sprite != null)
		{
			Obj.GetComponent<UnityEngine.UI.Image>().enabled = true;
			Obj.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
			Obj.GetComponent<UnityEngine.UI.Image>().color = new Color(255f, 255f, 255f, 255f);
		}
		if (uBook == null)
		{
			Obj.GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
		else
		{
			Obj.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if (iconName == "Card_Card_Box_Secret")
		{
			Obj.GetComponent<LongPress>().enabled = false;
			if (Obj.transform.Find("Loading") != null)
			{
				GameObject loadingObj = Obj.transform.Find("Loading").gameObject;
				if (loadingObj != null)
				{
					UnityEngine.Object.Destroy(loadingObj);
				}
			}
		}
		else
		{
			Obj.GetComponent<LongPress>().enabled = true;
		}
		Obj.transform.Find("Text").gameObject.SetActive(true);
		Obj.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "No." + mItem.BookId;
		// The New badge shows only for collected entries with IS_NEW 1; lock, equipment, character
		// and cost or rank children are always hidden on the book.
		if (uBook != null && uBook.IS_NEW == 1)
		{
			assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
			sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StatusIcon_New"));
			Obj.transform.Find("New").gameObject.SetActive(true);
			Obj.transform.Find("New").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		}
		else
		{
			Obj.transform.Find("New").gameObject.SetActive(false);
		}
		Obj.transform.Find("Lock").gameObject.SetActive(false);
		Obj.transform.Find("SetOn").gameObject.SetActive(false);
		Obj.transform.Find("Character").gameObject.SetActive(false);
		Obj.transform.Find("CostRankText").gameObject.SetActive(false);
	}

	/// <summary>
	/// Binds ShowAvatarList to the slots. A slot's target index is the number in its name, so
	/// AvatarSprite7 shows entry 7 wherever it sits in AvatarSpriteComponentList. It then reapplies
	/// grayout and draws every slot with setupAvatarListBook or setupAvatarListObject.
	/// </summary>
	public void setup()
	{
		int highestIndex = 0;
		// Selected avatars are indexed by Id so that those filtered out of ShowAvatarList can be
		// appended at its end and still get a slot.
		this.selectedUserAvatarDic = new Dictionary<int, UserAvatar>();
		for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
		{
			if (!this.selectedUserAvatarDic.ContainsKey(this.SelectedUserAvatarList[i].Id))
			{
				this.selectedUserAvatarDic.Add(this.SelectedUserAvatarList[i].Id, this.SelectedUserAvatarList[i]);
			}
			if (!this.selectedAvatarSpriteComponentDic.ContainsKey(this.SelectedUserAvatarList[i].Id))
			{
				this.selectedAvatarSpriteComponentDic.Add(this.SelectedUserAvatarList[i].Id, null);
			}
		}
		if (this.selectedUserAvatarDic != null)
		{
			using (Dictionary<int, UserAvatar>.KeyCollection.Enumerator enumerator = this.selectedUserAvatarDic.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int key = enumerator.Current;
					if (!this.ShowAvatarList.Exists((UserAvatar obj) => obj.Id == key))
					{
						this.ShowAvatarList.Add(this.selectedUserAvatarDic[key]);
					}
				}
			}
		}
		// Only the first ShowAvatarList.Count positions of the slot list are visited, and a slot
		// is filled only when the number in its name is a valid index.
		for (int j = 0; j < this.ShowAvatarList.Count; j++)
		{
			if (j < this.AvatarSpriteComponentList.Count)
			{
				GameObject slotObject = this.AvatarSpriteComponentList[j].gameObject;
				// Slot names must be AvatarSprite followed by an integer; int.Parse throws on any
				// other name.
				int slotIndex = int.Parse(this.AvatarSpriteComponentList[j].gameObject.name.Replace("AvatarSprite", string.Empty));
				if (slotIndex < this.ShowAvatarList.Count && slotIndex >= 0)
				{
					slotObject.SetActive(true);
					slotObject.GetComponent<UnityEngine.UI.Image>().sprite = null;
					slotObject.GetComponent<AvatarBoxItem>().ParentSceneName = base.gameObject.name;
					if (this.eAvatarListType == AvatarListType.AvatarBook)
					{
						string iconName = string.Empty;
						iconName = this.ShowAvatarList[slotIndex].AvatarItemId.ToString() + "_Icon";
						slotObject.GetComponent<AvatarBoxItem>().ItemId = this.ShowAvatarList[slotIndex].AvatarItemId;
						slotObject.GetComponent<MC_AvatarIcon>().setup(this.ShowAvatarList[slotIndex].AvatarItemId.ToString(), iconName, SceneNames.AvatarBook);
						slotObject.GetComponent<LongPress>().enabled = true;
					}
					else
					{
						string iconName = string.Empty;
						// Entries at MaxRank use the _Max_Icon asset, so item 1005 at max rank
						// loads 1005_Max_Icon.
						if (this.ShowAvatarList[slotIndex].Rank == this.ShowAvatarList[slotIndex].MaxRank)
						{
							iconName = this.ShowAvatarList[slotIndex].AvatarItemId.ToString() + "_Max_Icon";
						}
						else
						{
							iconName = this.ShowAvatarList[slotIndex].AvatarItemId.ToString() + "_Icon";
						}
						string sceneNames = SceneNames.AvatarBox;
						switch (this.eAvatarListType)
						{
						case AvatarListType.AvatarBox:
							sceneNames = SceneNames.AvatarBox;
							break;
						// On the change screen a ChangeItem component is added on first use, and
						// its ItemId is kept equal to the slot avatar's Id.
						case AvatarListType.AvatarChange:
							sceneNames = SceneNames.AvatarChange;
							if (slotObject.GetComponent<ChangeItem>() == null)
							{
								slotObject.AddComponent<ChangeItem>();
								slotObject.GetComponent<ChangeItem>().ItemId = this.ShowAvatarList[slotIndex].Id;
							}
							else
							{
								slotObject.GetComponent<ChangeItem>().ItemId = this.ShowAvatarList[slotIndex].Id;
							}
							break;
						case AvatarListType.AvatarRankup:
							sceneNames = SceneNames.AvatarRankup;
							break;
						case AvatarListType.AvatarRecycle:
							sceneNames = SceneNames.AvatarRecycle;
							break;
						}
						// Non-book slots carry the user avatar Id, while book slots carry the
						// AvatarItemId.
						slotObject.GetComponent<AvatarBoxItem>().ItemId = this.ShowAvatarList[slotIndex].Id;
						slotObject.GetComponent<MC_AvatarIcon>().setup(this.ShowAvatarList[slotIndex].AvatarItemId.ToString(), iconName, sceneNames);
					}
					this.AvatarSpriteComponentList[j].SetAvatarData(this.ShowAvatarList[slotIndex]);
					// Tap listeners are replaced on every binding, so a reused slot calls back for
					// its current data only.
					this._setShortAction(slotObject);
					this._setLongPressAction(slotObject);
					this.setupAvatarSpriteComponent(this.AvatarSpriteComponentList[j]);
					if (highestIndex < slotIndex)
					{
						highestIndex = slotIndex;
					}
				}
			}
		}
		for (int k = 0; k < this.AvatarSpriteComponentList.Count; k++)
		{
			int slotIndex = int.Parse(this.AvatarSpriteComponentList[k].gameObject.name.Replace("AvatarSprite", string.Empty));
			// Slots above the highest index filled in the loop above are emptied and hidden, and
			// so is every slot when the list is empty. Example: five avatars fill AvatarSprite0 to
			// AvatarSprite4, highestIndex ends at 4, and AvatarSprite5 and higher are hidden.
			if (slotIndex > highestIndex || slotIndex < 0 || this.ShowAvatarList.Count == 0)
			{
				this.AvatarSpriteComponentList[k].SetAvatarData(null);
				this.AvatarSpriteComponentList[k].gameObject.SetActive(false);
			}
		}
		this.CheckGrayOutAvatarToSelectLimit();
		if (this.cSceneName == SceneNames.AvatarRankup)
		{
			for (int l = 0; l < this.AvatarSpriteComponentList.Count; l++)
			{
				if (this.AvatarSpriteComponentList[l].AvatarData != null && this.AvatarSpriteComponentList[l].AvatarData.Rank == this.AvatarSpriteComponentList[l].AvatarData.MaxRank)
				{
					this.AvatarSpriteComponentList[l].gameObject.GetComponent<MC_AvatarIcon>().setGrayout(true);
				}
			}
		}
		// Book slots are drawn by their position m in the component list, not by the number in
		// their name.
		for (int m = 0; m < this.AvatarSpriteComponentList.Count; m++)
		{
			if (this.cSceneName == SceneNames.AvatarBook)
			{
				if (m < this.ShowAvatarList.Count)
				{
					this.setupAvatarListBook(m, this.AvatarSpriteComponentList[m].gameObject);
				}
			}
			else
			{
				this.setupAvatarListObject(this.AvatarSpriteComponentList[m].gameObject);
			}
		}
	}

	/// <summary>
	/// Skins the select, info and sell footers once per instance with uiparts sprites and localized
	/// captions, and caches the sell footer's value labels in the static fields. The sell OK button
	/// starts non-interactable when nothing is selected.
	/// </summary>
	private void settingObjects()
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		if (this.AvatarSelectFooter != null)
		{
			GameObject footerPart = null;
			footerPart = this.AvatarSelectFooter.transform.Find("OkButton").gameObject;
			if (footerPart != null)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				footerPart = footerPart.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text buttonText = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (buttonText != null)
					{
						buttonText.text = Singleton<MC_CommonText>.getInstance.Get("Costume_RecycleShortName", new string[0]);
					}
				}
			}
			footerPart = this.AvatarSelectFooter.transform.Find("ClearButton").gameObject;
			if (footerPart != null)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_No"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				footerPart = footerPart.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text buttonText = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (buttonText != null)
					{
						buttonText.text = Singleton<MC_CommonText>.getInstance.Get("Reset", new string[0]);
					}
				}
			}
			footerPart = this.AvatarSelectFooter.transform.Find("Background").gameObject;
			if (footerPart != null)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
			}
		}
		if (this.AvatarInfoFooter != null)
		{
			GameObject footerPart;
			footerPart = this.AvatarInfoFooter.transform.Find("Background").gameObject;
			if (footerPart != null)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
			}
		}
		// AvatarSellFooter is looked up by name here, replacing any inspector value;
		// GameObject.Find only returns an active object.
		this.AvatarSellFooter = GameObject.Find("AvatarSellFooter");
		if (this.AvatarSellFooter != null)
		{
			GameObject footerPart;
			footerPart = this.AvatarSellFooter.transform.Find("OkButton").gameObject;
			if (footerPart != null)
			{
				if (this.SelectedUserAvatarList.Count == 0)
				{
					footerPart.GetComponent<UnityEngine.UI.Button>().interactable = false;
					footerPart.transform.Find("Text").GetComponent<UnityEngine.UI.Outline>().enabled = false;
				}
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				footerPart = footerPart.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text buttonText = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (buttonText != null)
					{
						buttonText.text = Singleton<MC_CommonText>.getInstance.Get("OK", new string[0]);
					}
				}
			}
			footerPart = this.AvatarSellFooter.transform.Find("ClearButton").gameObject;
			if (footerPart != null)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_No"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
				footerPart = footerPart.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text buttonText = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (buttonText != null)
					{
						buttonText.text = Singleton<MC_CommonText>.getInstance.Get("Reset", new string[0]);
					}
				}
			}
			footerPart = this.AvatarSellFooter.transform.Find("Background").gameObject;
			if (footerPart != null)
			{
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
				footerPart.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
			}
			Transform avatarSelect = this.AvatarSellFooter.transform.Find("AvatarSelect");
			if (avatarSelect != null)
			{
				footerPart = avatarSelect.transform.Find("Value").gameObject;
				if (footerPart != null)
				{
					cardSellSelectValueLabel = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
				}
				footerPart = avatarSelect.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text selectCaption = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (selectCaption != null)
					{
						selectCaption.text = Singleton<MC_CommonText>.getInstance.Get("SelectCnt", new string[0]) + " : ";
					}
				}
			}
			Transform avatarSellPrice = this.AvatarSellFooter.transform.Find("AvatarSellPrice");
			if (avatarSellPrice != null)
			{
				footerPart = avatarSellPrice.transform.Find("Value").gameObject;
				if (footerPart != null)
				{
					cardSellPriceValueLabel = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
				}
				footerPart = avatarSellPrice.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text priceCaption = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (priceCaption != null)
					{
						priceCaption.text = Singleton<MC_CommonText>.getInstance.Get("AvatarSellPrice", new string[0]);
					}
				}
			}
			Transform avatarSellMedal = this.AvatarSellFooter.transform.Find("AvatarSellMedal");
			if (avatarSellMedal != null)
			{
				footerPart = avatarSellMedal.transform.Find("Value").gameObject;
				if (footerPart != null)
				{
					cardSellMedalValueLabel = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
				}
				footerPart = avatarSellMedal.transform.Find("Text").gameObject;
				if (footerPart != null)
				{
					UnityEngine.UI.Text medalCaption = footerPart.GetComponentInChildren<UnityEngine.UI.Text>();
					if (medalCaption != null)
					{
						medalCaption.text = Singleton<MC_CommonText>.getInstance.Get("AvatarSellMedal", new string[0]);
					}
				}
			}
		}
		assetBundle = null;
		sprite = null;
	}

	/// <summary>
	/// Fills NewMark, FavoriteMark and CheckedMark from the MC_Costume sprite group registered in
	/// Start, keeping marks that are already assigned.
	/// </summary>
	private void loadAvatarModelAsset()
	{
		if (this.NewMark == null)
		{
			this.NewMark = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "_UI_StatusIcon_New.png");
		}
		if (this.FavoriteMark == null)
		{
			this.FavoriteMark = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Recycle_Icon_Lock.png");
		}
		if (this.CheckedMark == null)
		{
			this.CheckedMark = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_ChangeOfClothes_Select.png");
		}
	}

	/// <summary>
	/// Returns the AvatarSprite on the 2D collider at worldPos, or null when there is no collider
	/// there or it carries no AvatarSprite.
	/// </summary>
	private AvatarSprite getAvatarSpriteObjectFromPosition(Vector2 worldPos)
	{
		AvatarSprite result = null;
		Collider2D hitCollider = Physics2D.OverlapPoint(worldPos);
		if (hitCollider != null)
		{
			result = hitCollider.gameObject.GetComponent<AvatarSprite>();
		}
		return result;
	}

	/// <summary>
	/// Writes text into the first Text in obj or its children; a null obj or a missing Text is
	/// ignored.
	/// </summary>
	private void setLabelText(GameObject obj, string text)
	{
		if (obj != null)
		{
			UnityEngine.UI.Text label = obj.GetComponentInChildren<UnityEngine.UI.Text>();
			if (label != null)
			{
				label.text = text;
			}
		}
	}

	/// <summary>
	/// Applies selection rules to one slot. Below the selection limit, a slot not at Status 2 is
	/// un-grayed and selectable. With DenySelectFavoriteAvatars, a favorite is grayed and locked
	/// out; this runs after the un-gray step, so it wins. IsClearSelectAvatars drops the selected
	/// flags.
	/// </summary>
	public void setupAvatarSpriteComponent(AvatarSprite cardSpriteComponent)
	{
		if (cardSpriteComponent.AvatarData != null)
		{
			cardSpriteComponent.ButtonClickSoundType = ClickSoundType.OK;
		}
		if (!this.IsSelectAvatarLimit && cardSpriteComponent.AvatarData.Status != 2)
		{
			cardSpriteComponent.gameObject.GetComponent<MC_AvatarIcon>().setGrayout(false);
			cardSpriteComponent.AllowSelect = true;
		}
		if (cardSpriteComponent.AvatarData != null && this.DenySelectFavoriteAvatars && cardSpriteComponent.AvatarData.Favorite == 1)
		{
			cardSpriteComponent.gameObject.GetComponent<MC_AvatarIcon>().setGrayout(true);
			cardSpriteComponent.AllowSelect = false;
		}
		if (this.IsClearSelectAvatars)
		{
			cardSpriteComponent.IsSelected = false;
			cardSpriteComponent.AvatarData.IsSelected = false;
		}
	}

	/// <summary>
	/// After a long-tap detail trip, restores the saved scroll value once and clears
	/// IsTempMoveScene, so later rebuilds keep the current position.
	/// </summary>
	private void updateAvatarListScrollView()
	{
		bool isTempMoveScene = this.IsTempMoveScene;
		if (isTempMoveScene)
		{
			this.RecoveryScrollBarValue();
			this.IsTempMoveScene = false;
		}
	}

	/// <summary>
	/// Looks up the localized text for Title_ plus listType, so AvatarBox reads Title_AvatarBox.
	/// </summary>
	private string getAvatarListTitle(string listType)
	{
		return Singleton<MC_CommonText>.getInstance.Get("Title_" + listType, new string[0]);
	}

	/// <summary>
	/// Resets the sell footer to 0/20 and zero price and medal values.
	/// </summary>
	private void footerValIni()
	{
		this.SetAvatarSellSelectValue(0);
		this.SetAvatarSellPriceValue(0);
		this.SetAvatarSellMedalValue(0);
	}

	/// <summary>
	/// Caches the ScrollRect on AvatarTable on first use and reports whether one was found;
	/// AvatarTable itself must exist in the scene.
	/// </summary>
	private bool checkUiScrollView()
	{
		if (this.UiScrollView == null)
		{
			GameObject avatarTable = GameObject.Find("AvatarTable");
			this.UiScrollView = avatarTable.GetComponent<UnityEngine.UI.ScrollRect>();
		}
		return this.UiScrollView != null;
	}

	/// <summary>
	/// Caches the NoAvatarDialog object on first use; false means it could not be found, and the
	/// show and hide methods then do nothing.
	/// </summary>
	private bool checkNoAvatarDialog()
	{
		if (this.noAvatarDialog == null)
		{
			this.noAvatarDialog = GameObject.Find("NoAvatarDialog");
		}
		return this.noAvatarDialog != null;
	}

	/// <summary>
	/// Caches the scrollbar of AvatarListScrollbar when that object exists and reports whether one
	/// is cached.
	/// </summary>
	private bool checkUiScrollBar()
	{
		if (this.uiScrollBar == null)
		{
			GameObject scrollbarObject = GameObject.Find("AvatarListScrollbar");
			if (scrollbarObject != null)
			{
				this.uiScrollBar = scrollbarObject.GetComponent<UnityEngine.UI.Scrollbar>();
			}
		}
		return this.uiScrollBar != null;
	}

	/// <summary>
	/// Returns MC_GameData's in-memory list itself when it has entries and falls back to reading
	/// local data otherwise; callers share the returned list.
	/// </summary>
	public List<L_USER_AVATAR_ITEM> GetUserAvatarList()
	{
		List<L_USER_AVATAR_ITEM> list = new List<L_USER_AVATAR_ITEM>();
		if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem != null)
		{
			if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count > 0)
			{
				list = Singleton<MC_GameData>.getInstance.listL_UserAvatarItem;
			}
			else
			{
				list = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
			}
		}
		else
		{
			list = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		}
		return list;
	}

	/// <summary>
	/// Same source rule as GetUserAvatarList, applied to the user book rows.
	/// </summary>
	public List<L_USER_AVATAR_BOOK> GetAvatarBookList()
	{
		List<L_USER_AVATAR_BOOK> list = new List<L_USER_AVATAR_BOOK>();
		if (Singleton<MC_GameData>.getInstance.listL_UserAvatarBook != null)
		{
			if (Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count > 0)
			{
				list = Singleton<MC_GameData>.getInstance.listL_UserAvatarBook;
			}
			else
			{
				list = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null, MC_LocalData.E_CONDITION.AND);
			}
		}
		else
		{
			list = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null, MC_LocalData.E_CONDITION.AND);
		}
		return list;
	}

	/// <summary>
	/// Indexes the local book rows by AVATAR_ITEM_ID; a duplicate id keeps its first row, and no
	/// rows leaves the dictionary unchanged.
	/// </summary>
	private void GetAvatarItemBook()
	{
		List<L_USER_AVATAR_BOOK> list = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null, MC_LocalData.E_CONDITION.AND);
		if (list != null && list.Count > 0)
		{
			foreach (L_USER_AVATAR_BOOK userBook in list)
			{
				if (!this.lAvatarItemBooks.ContainsKey(userBook.AVATAR_ITEM_ID))
				{
					this.lAvatarItemBooks.Add(userBook.AVATAR_ITEM_ID, userBook);
				}
			}
		}
	}

	/// <summary>
	/// Clears every selection flag and mark, empties the selection containers and disables the sell
	/// OK button, then reapplies grayout. Clearing runs only when both selection lists exist.
	/// AvatarSellFooter must be set, since it is used whenever the selection is empty.
	/// </summary>
	public void ClearSelectedAvatars()
	{
		if (this.SelectedAvatarSpriteComponentList != null && this.SelectedUserAvatarList != null)
		{
			for (int i = 0; i < this.AvatarSpriteComponentList.Count; i++)
			{
				this.AvatarSpriteComponentList[i].gameObject.GetComponent<MC_AvatarIcon>().SetCheckedMark(this.AvatarSpriteComponentList[i].gameObject, this.CheckedMark, i, false);
				this.AvatarSpriteComponentList[i].IsSelected = false;
				if (this.AvatarSpriteComponentList[i].AvatarData != null)
				{
					this.AvatarSpriteComponentList[i].AvatarData.IsSelected = false;
				}
				this.AvatarSpriteComponentList[i].AllowSelect = true;
			}
			for (int j = 0; j < this.ShowAvatarList.Count; j++)
			{
				this.ShowAvatarList[j].IsSelected = false;
			}
			this.selectedAvatarSpriteComponentDic.Clear();
			this.SelectedAvatarSpriteComponentList.Clear();
			this.SelectedUserAvatarList.Clear();
		}
		if (this.SelectedUserAvatarList.Count == 0)
		{
			this.AvatarSellFooter.transform.Find("OkButton").GetComponent<UnityEngine.UI.Button>().interactable = false;
			this.AvatarSellFooter.transform.Find("OkButton").Find("Text").GetComponent<UnityEngine.UI.Outline>().enabled = false;
		}
		this.CheckGrayOutAvatarToSelectLimit();
	}

	/// <summary>
	/// Destroys every slot GameObject and drops the slot lists. Object.Destroy takes effect after
	/// the current frame, so SetAvatarData(null) right after still reaches a live component.
	/// </summary>
	public void disposeMemberVariable()
	{
		this.SelectedAvatarSpriteComponentList = null;
		if (this.AvatarSpriteComponentList != null)
		{
			for (int i = 0; i < this.AvatarSpriteComponentList.Count; i++)
			{
				UnityEngine.Object.Destroy(this.AvatarSpriteComponentList[i].gameObject);
				this.AvatarSpriteComponentList[i].SetAvatarData(null);
			}
			this.AvatarSpriteComponentList.Clear();
			this.AvatarSpriteComponentList = null;
		}
	}

	public void OnSortButtonClick()
	{
		if (this.AvatarSortControllerInstance.gameObject.activeSelf)
		{
		}
	}

	/// <summary>
	/// Shows the selection count as count/20 and returns it; without a selection list it returns 0
	/// and leaves the label as it is.
	/// </summary>
	public int SetAvatarSellFooterLabel()
	{
		if (this.SelectedUserAvatarList == null)
		{
			return 0;
		}
		this.SetAvatarSellSelectValue(this.SelectedUserAvatarList.Count);
		return this.SelectedUserAvatarList.Count;
	}

	/// <summary>
	/// Toggles the tapped avatar: a selected one is removed, and an unselected one is added only
	/// while below SelectedAvatarMaxCount. With a cap of 20 and 20 selected, tapping a new avatar
	/// changes nothing. Slots with AllowSelect false ignore taps.
	/// </summary>
	public void SelectAvatarTapEvent(AvatarSprite cardSpriteComponent)
	{
		if (cardSpriteComponent == null)
		{
			return;
		}
		if (cardSpriteComponent.AvatarData == null)
		{
			return;
		}
		if (cardSpriteComponent.AllowSelect)
		{
			bool alreadySelected = false;
			for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
			{
				if (this.SelectedUserAvatarList[i].Id == cardSpriteComponent.AvatarData.Id)
				{
					alreadySelected = true;
					break;
				}
			}
			if (alreadySelected)
			{
				this.unsetAvatarSelectMark(cardSpriteComponent);
			}
			else if (this.SelectedUserAvatarList.Count < this.SelectedAvatarMaxCount)
			{
				this.setAvatarSelectMark(cardSpriteComponent);
			}
			this.CheckGrayOutAvatarToSelectLimit();
		}
	}

	/// <summary>
	/// Adds the avatar to both selection lists when it is new and marks it with its position;
	/// re-marking an avatar already selected keeps its old number. Any selection enables the sell
	/// OK button.
	/// </summary>
	public void setAvatarSelectMark(AvatarSprite cardSpriteComponent)
	{
		bool alreadySelected = false;
		int markNumber = 0;
		for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
		{
			if (this.SelectedUserAvatarList[i].Id == cardSpriteComponent.AvatarData.Id)
			{
				alreadySelected = true;
				markNumber = i;
				break;
			}
		}
		if (!alreadySelected)
		{
			AvatarSprite avatarSprite = cardSpriteComponent;
			avatarSprite.IsSelected = true;
			avatarSprite.AvatarData.IsSelected = true;
			avatarSprite.AllowSelect = true;
			this.SelectedAvatarSpriteComponentList.Add(avatarSprite);
			this.SelectedUserAvatarList.Add(avatarSprite.AvatarData);
			markNumber = this.SelectedUserAvatarList.Count - 1;
		}
		cardSpriteComponent.gameObject.GetComponent<MC_AvatarIcon>().SetCheckedMark(cardSpriteComponent.gameObject, this.CheckedMark, markNumber, true);
		if (this.SelectedUserAvatarList.Count > 0)
		{
			this.AvatarSellFooter.transform.Find("OkButton").GetComponent<UnityEngine.UI.Button>().interactable = true;
			this.AvatarSellFooter.transform.Find("OkButton").Find("Text").GetComponent<UnityEngine.UI.Outline>().enabled = true;
		}
	}

	/// <summary>
	/// Removes the avatar from SelectedUserAvatarList and renumbers the remaining marks in
	/// selection order: with A, B and C selected, removing B resets C's mark to 1. An empty
	/// selection disables the sell OK button.
	/// </summary>
	private void unsetAvatarSelectMark(AvatarSprite cardSpriteComponent)
	{
		if (cardSpriteComponent != null)
		{
			int index = this.AvatarSpriteComponentList.FindIndex((AvatarSprite obj) => obj.Equals(cardSpriteComponent));
			if (index != -1)
			{
				this.AvatarSpriteComponentList[index].gameObject.GetComponent<MC_AvatarIcon>().SetCheckedMark(this.AvatarSpriteComponentList[index].gameObject, this.CheckedMark, index, false);
				// The selection index is found by avatar Id; -1 means the avatar was not selected,
				// and nothing is removed.
				index = this.SelectedUserAvatarList.FindIndex((UserAvatar obj) => obj.Id == cardSpriteComponent.AvatarData.Id);
				cardSpriteComponent.IsSelected = false;
				cardSpriteComponent.AvatarData.IsSelected = false;
				if (this.SelectedUserAvatarList.Count > index && index != -1)
				{
					this.SelectedUserAvatarList.RemoveAt(index);
				}
				for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
				{
					for (int j = 0; j < this.AvatarSpriteComponentList.Count; j++)
					{
						if (this.AvatarSpriteComponentList[j].AvatarData != null && this.AvatarSpriteComponentList[j].AvatarData.Id == this.SelectedUserAvatarList[i].Id)
						{
							this.AvatarSpriteComponentList[j].IsSelected = true;
							this.AvatarSpriteComponentList[j].AvatarData.IsSelected = true;
							this.AvatarSpriteComponentList[j].AllowSelect = true;
							this.AvatarSpriteComponentList[j].gameObject.GetComponent<MC_AvatarIcon>().resetCheckedMark(this.AvatarSpriteComponentList[j].gameObject, this.CheckedMark, i);
							break;
						}
					}
				}
			}
		}
		if (this.SelectedUserAvatarList.Count == 0)
		{
			this.AvatarSellFooter.transform.Find("OkButton").GetComponent<UnityEngine.UI.Button>().interactable = false;
			this.AvatarSellFooter.transform.Find("OkButton").Find("Text").GetComponent<UnityEngine.UI.Outline>().enabled = false;
		}
	}

	/// <summary>
	/// When grayout at the limit is on, recomputes IsSelectAvatarLimit. At the limit, every slot
	/// outside the selection is grayed; below it, slots not at Status 2 are un-grayed and
	/// setupAvatarSpriteComponent reapplies the favorite rule. With a cap of 3 and 3 selected, all
	/// other slots gray; deselecting one un-grays them.
	/// </summary>
	public void CheckGrayOutAvatarToSelectLimit()
	{
		if (this.IsGrayOutAvatarToSelectLimit)
		{
			if (this.SelectedUserAvatarList != null)
			{
				this.IsSelectAvatarLimit = (this.SelectedUserAvatarList.Count == this.SelectedAvatarMaxCount);
			}
			if (this.IsSelectAvatarLimit)
			{
				if (this.SelectedUserAvatarList != null)
				{
					if (this.SelectedUserAvatarList.Count < this.SelectedAvatarMaxCount)
					{
						for (int i = 0; i < this.AvatarSpriteComponentList.Count; i++)
						{
							if (!this.AvatarSpriteComponentList[i].IsSelected)
							{
								this.AvatarSpriteComponentList[i].gameObject.GetComponent<MC_AvatarIcon>().setGrayout(false);
							}
						}
					}
					else if (this.SelectedUserAvatarList.Count == this.SelectedAvatarMaxCount)
					{
						for (int j = 0; j < this.AvatarSpriteComponentList.Count; j++)
						{
							bool isInSelection = false;
							for (int k = 0; k < this.SelectedUserAvatarList.Count; k++)
							{
								if (this.AvatarSpriteComponentList[j].AvatarData != null && this.SelectedUserAvatarList[k].Id == this.AvatarSpriteComponentList[j].AvatarData.Id)
								{
									isInSelection = true;
									this.AvatarSpriteComponentList[j].gameObject.GetComponent<MC_AvatarIcon>().setGrayout(false);
									break;
								}
							}
							if (!isInSelection)
							{
								this.AvatarSpriteComponentList[j].gameObject.GetComponent<MC_AvatarIcon>().setGrayout(true);
							}
						}
					}
				}
			}
			else if (this.AvatarSpriteComponentList != null)
			{
				for (int l = 0; l < this.AvatarSpriteComponentList.Count; l++)
				{
					if (this.AvatarSpriteComponentList[l].AvatarData != null && this.AvatarSpriteComponentList[l].AvatarData.Status != 2)
					{
						this.AvatarSpriteComponentList[l].gameObject.GetComponent<MC_AvatarIcon>().setGrayout(false);
						this.setupAvatarSpriteComponent(this.AvatarSpriteComponentList[l]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays the button sound once per frame through the click gate and takes no further action.
	/// </summary>
	public void OnAvatarSelectOkButtonClick()
	{
		if (this.isAllowClick)
		{
			this.isAllowClick = false;
			Home home = base.GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button(true);
		}
	}

	/// <summary>
	/// Clears the selection and resets the selection count label to 0/20.
	/// </summary>
	public void OnAvatarSelectClearButtonClick()
	{
		if (this.isAllowClick)
		{
			this.isAllowClick = false;
			Home home = base.GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button(true);
			this.ClearSelectedAvatars();
			this.SetAvatarSellSelectValue(0);
		}
	}

	/// <summary>
	/// Clears the selection and zeroes the select, price and medal values in the sell footer.
	/// </summary>
	public void OnAvatarSellSelectClearButtonClick()
	{
		if (this.isAllowClick)
		{
			this.isAllowClick = false;
			Home home = base.GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button(true);
			this.ClearSelectedAvatars();
			this.footerValIni();
		}
	}

	/// <summary>
	/// Plays the button sound and opens the recycle confirmation through OnRecycleViewButton.
	/// </summary>
	public void OnAvatarSellButtonClick()
	{
		if (this.isAllowClick)
		{
			this.isAllowClick = false;
			Home home = base.GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button(true);
			this.OnRecycleViewButton();
		}
	}

	/// <summary>
	/// Shows the confirm dialog listing the selected avatars; an empty selection does nothing. The
	/// item rows come from MC_AvatarItem.GetAvatarItemsData for the selected Ids, and
	/// SetSelectItems fills the thumbnails. Its callback puts the cluster back at the position read
	/// when it was shown.
	/// </summary>
	public void OnRecycleViewButton()
	{
		if (this.SelectedUserAvatarList.Count == 0)
		{
			return;
		}
		this.RecycleConfirmDialogClusterObj.SetActive(true);
		Vector3 pos = this.RecycleConfirmDialogClusterObj.transform.localPosition;
		this.isTapStatus = true;
		List<int> selectedIds = new List<int>();
		for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
		{
			selectedIds.Add(this.SelectedUserAvatarList[i].Id);
		}
		MC_AvatarItem avatarItem = base.GetComponent<MC_AvatarItem>();
		int userId = 0;
		if (userId == 0)
		{
			// userId is still 0 at this check, so the user id always comes from the first U_STATUS
			// row. U_STATUS must hold at least one row.
			U_STATUS userStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
			userId = userStatus.USER_ID;
		}
		List<L_USER_AVATAR_ITEM> avatarItemsData = avatarItem.GetAvatarItemsData(userId, selectedIds.ToArray(), true);
		this.SetSelectItems(this.RecycleConfirmDialogClusterObj, avatarItemsData, delegate
		{
			this.RecycleConfirmDialogClusterObj.transform.localPosition = pos;
		});
		// Resets the result dialog's vertical scrollbar to 1 before the result view is filled.
		this.RecycleResultDialogClusterObj.transform.Find("RecycleResultDialog").transform.Find("Scroll View").transform.Find("Scrollbar Vertical").GetComponent<UnityEngine.UI.Scrollbar>().value = 1f;
	}

	/// <summary>
	/// Sends the recycle request for the selected Ids and hides the confirm dialog; results arrive
	/// through _onRecycleAvatarItemAPI. An empty selection does nothing.
	/// </summary>
	public void OnRecycleButton()
	{
		if (this.SelectedUserAvatarList.Count == 0)
		{
			return;
		}
		List<int> selectedIds = new List<int>();
		for (int i = 0; i < this.SelectedUserAvatarList.Count; i++)
		{
			selectedIds.Add(this.SelectedUserAvatarList[i].Id);
		}
		this.RankUpAvatarItemApi(selectedIds);
		this.RecycleConfirmDialogClusterObj.SetActive(false);
	}

	/// <summary>
	/// Resets the 20 thumbnails CostumeThumbnail01 to CostumeThumbnail20 to the _UI_CardShadow_S
	/// sprite, then hides obj. Each of those names must exist under GridforCostumeThumbnails.
	/// </summary>
	public void InitRecycleConfirmDialogCluster(GameObject obj)
	{
		GameObject thumbnailGrid = GameObject.Find("GridforCostumeThumbnails");
		string thumbnailName = string.Empty;
		for (int i = 0; i < 20; i++)
		{
			int thumbnailNo = i + 1;
			thumbnailName = "CostumeThumbnail" + thumbnailNo.ToString("D2");
			UnityEngine.UI.Image image = thumbnailGrid.transform.Find(thumbnailName).GetComponent<UnityEngine.UI.Image>();
			if (image != null)
			{
				AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
				image.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_CardShadow_S"));
			}
		}
		obj.SetActive(false);
	}

	/// <summary>
	/// Clears the thumbnails, hides the confirm cluster and resets isTapStatus.
	/// </summary>
	public void OnRecycleCancelButton()
	{
		this.InitRecycleConfirmDialogCluster(GameObject.Find("RecycleConfirmDialogCluster"));
		this.isTapStatus = false;
	}

	/// <summary>
	/// Registers a RecycleAvatarItemAPI for itemIds with MC_ApiMng under the key
	/// RecycleAvatarItemAPI and starts it; success reaches _onRecycleAvatarItemAPI.
	/// </summary>
	public void RankUpAvatarItemApi(List<int> itemIds)
	{
		RecycleAvatarItemAPI api = new RecycleAvatarItemAPI(itemIds, new MC_ApiBase.OnSuccess(this._onRecycleAvatarItemAPI));
		Singleton<MC_ApiMng>.getInstance.createApi("RecycleAvatarItemAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("RecycleAvatarItemAPI");
	}

	/// <summary>
	/// Requests the user's avatar items again; _onGetUserAvatarItemAPI handles the reply by
	/// clearing the result rows and rebuilding the list.
	/// </summary>
	public void doReload()
	{
		GetUserAvatarItemAPI api = new GetUserAvatarItemAPI(new MC_ApiBase.OnSuccess(this._onGetUserAvatarItemAPI));
		Singleton<MC_ApiMng>.getInstance.createApi("GetUserAvatarItemAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("GetUserAvatarItemAPI");
	}

	/// <summary>
	/// Reads nAvatarErrCode after a recycle request. 0 runs Success with the returned items. 100
	/// counts as success but first shows a RecycleResult window, whose button runs Success through
	/// onWindowClick. 608, 609 and any other code build their messages and reset isTapStatus.
	/// </summary>
	public void ResultRecycle()
	{
		string message = string.Empty;
		string title = Singleton<MC_CommonText>.getInstance.Get("Costume_Recycle", new string[0]) + Singleton<MC_CommonText>.getInstance.Get("Error", new string[0]);
		bool isSuccess = false;
		bool isLimitOver = false;
		switch (Singleton<MC_GameMaster>.getInstance.nAvatarErrCode)
		{
		case 0:
			isSuccess = true;
			break;
		case 100:
			isSuccess = true;
			isLimitOver = true;
			message = Singleton<MC_CommonText>.getInstance.Get("Message_QuestClear_SystemLimitOver", new string[0]);
			break;
		case 608:
			message = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeRecycleIsSetOn", new string[0]);
			break;
		case 609:
			message = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeRecycleIsLock", new string[0]);
			break;
		default:
			message = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeRecycleNG", new string[0]) + " ErrorCode : " + Singleton<MC_GameMaster>.getInstance.nAvatarErrCode;
			break;
		}
		if (isSuccess)
		{
			if (isLimitOver)
			{
				Dictionary<string, string> p_dic = new Dictionary<string, string>();
				p_dic.Add(MC_WindowMng.KEY_TITLE, title);
				p_dic.Add(MC_WindowMng.KEY_MESSAGE, message);
				p_dic.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK", new string[0]));
				Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "RecycleResult", p_dic, MC_WindowMng.E_BTN_TYPE.ONE, 0f, new MC_WindowMng.OnButtonClick(this.onWindowClick), new MC_WindowMng.OnButtonClick(this.onWindowClick), new MC_WindowMng.OnButtonClick(this.onWindowClick), new MC_WindowMng.OnButtonClick(this.onWindowClick));
			}
			else
			{
				// Avatar rows come from MC_GameMaster.listU_AvatarItem; the materials, INT_LIST
				// and CNT_LIST come from local data.
				base.StartCoroutine(this.Success(Singleton<MC_GameMaster>.getInstance.listU_AvatarItem, Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(null, MC_LocalData.E_CONDITION.AND), Singleton<MC_LocalData>.getInstance.loadData<INT_LIST>(null, MC_LocalData.E_CONDITION.AND), Singleton<MC_LocalData>.getInstance.loadData<CNT_LIST>(null, MC_LocalData.E_CONDITION.AND)));
			}
		}
		else
		{
			this.isTapStatus = false;
		}
	}

	/// <summary>
	/// Fills the result dialog with one cloned row per reward, in this order: stone, avatar items
	/// with ENABLE 1, materials with a nonzero count in cntList, yell points, then gold. TotalCnt
	/// counts rows and EndCnt counts finished row callbacks. When INT_LIST or CNT_LIST has rows, it
	/// waits frame by frame until they match, then hides the confirm dialog.
	/// </summary>
	private IEnumerator Success(List<L_USER_AVATAR_ITEM> uAvatarItem, List<L_USER_AVATAR_MATERIAL> uAvatarMaterial, List<INT_LIST> intList, List<CNT_LIST> cntList)
	{
		this.RecycleResultDialogClusterObj.SetActive(true);
		this.RecycleInsentiveClusterObj.SetActive(true);
		GameObject ResultObj = this.RecycleResultDialogClusterObj;
		GameObject RetObj = GameObject.Find("RecycleResultDialog").gameObject;
		GameObject Obj = GameObject.Find("GridForStoreTheResult").gameObject;
		int TotalCnt = -1;
		int EndCnt = 0;
		this.SetResultView(ResultObj, delegate
		{
			string AssetPath = string.Empty;
			string AssetName = string.Empty;
			string Name = string.Empty;
			int Cnt = 0;
			// INT_LIST row 0 holds the stone amount, and a positive KEY adds a row; TotalCnt
			// starts at -1 so that the first row is numbered 1.
			if (intList.Count > 0 && intList[0].KEY > 0)
			{
				if (TotalCnt < 0)
				{
					TotalCnt = 1;
				}
				else
				{
					TotalCnt++;
				}
				GameObject stoneRow = this.InstantiateResultObject(Obj, TotalCnt);
				AssetPath = "uiparts";
				AssetName = "_UI_Item_MikuCoin_L";
				Name = Singleton<MC_CommonText>.getInstance.Get("Stone", new string[0]);
				Cnt = intList[0].KEY;
				this.SetResultViewDetail(stoneRow, AssetPath, AssetName, Name, Cnt, true, string.Empty, delegate
				{
					EndCnt++;
				});
			}
			// Each enabled avatar gets a row with count 1 and its icon, using _Max_Icon when RANK
			// equals MAX_RANK.
			if (uAvatarItem.Count > 0 && uAvatarItem.Count > 0)
			{
				foreach (L_USER_AVATAR_ITEM avatarItem in uAvatarItem)
				{
					if (avatarItem.ENABLE == 1)
					{
						if (TotalCnt < 0)
						{
							TotalCnt = 1;
						}
						else
						{
							TotalCnt++;
						}
						GameObject avatarRow = this.InstantiateResultObject(Obj, TotalCnt);
						AssetPath = avatarItem.ICON_ASSET_PATH;
						if (avatarItem.RANK == avatarItem.MAX_RANK)
						{
							AssetName = avatarItem.AVATAR_ITEM_ID.ToString() + "_Max_Icon";
						}
						else
						{
							AssetName = avatarItem.AVATAR_ITEM_ID.ToString() + "_Icon";
						}
						Name = avatarItem.ITEM_NAME;
						Cnt = 1;
						EndCnt++;
						this.SetResultViewDetail(avatarRow, AssetPath, AssetName, Name, Cnt, false, "avatar", delegate
						{
							EndCnt++;
						});
					}
				}
			}
			// Materials are listed only when at least one has ENABLE 1. Each material's count is
			// then the CNT of the CNT_LIST row with the same ID, and a row is created only when
			// that count is nonzero.
			if (uAvatarMaterial.Count > 0)
			{
				List<int> enabledMaterialIds = new List<int>();
				foreach (L_USER_AVATAR_MATERIAL material in uAvatarMaterial)
				{
					if (material.ENABLE == 1)
					{
						enabledMaterialIds.Add(material.MATERIAL_ID);
					}
				}
				if (enabledMaterialIds.Count > 0)
				{
					foreach (L_USER_AVATAR_MATERIAL material in uAvatarMaterial)
					{
						Cnt = 0;
						if (TotalCnt < 0)
						{
							TotalCnt = 1;
						}
						else
						{
							TotalCnt++;
						}
						foreach (CNT_LIST countRow in cntList)
						{
							if (countRow.ID == material.ID)
							{
								Cnt = countRow.CNT;
								break;
							}
						}
						if (Cnt != 0)
						{
							GameObject materialRow = this.InstantiateResultObject(Obj, TotalCnt);
							AssetPath = material.ASSET_PATH;
							AssetName = material.ASSET_NAME;
							Name = material.MATERIAL_NAME;
							this.SetResultViewDetail(materialRow, AssetPath, AssetName, Name, Cnt, false, string.Empty, delegate
							{
								EndCnt++;
							});
						}
					}
				}
			}
			// INT_LIST rows 2 and 1 hold yell points and gold, so whenever INT_LIST has any rows
			// it needs at least three.
			if (intList.Count > 0 && intList[2].KEY > 0)
			{
				if (TotalCnt < 0)
				{
					TotalCnt = 1;
				}
				else
				{
					TotalCnt++;
				}
				GameObject yellPointRow = this.InstantiateResultObject(Obj, TotalCnt);
				AssetPath = "UIParts";
				AssetName = "_UI_Item_YellP_L";
				Name = Singleton<MC_CommonText>.getInstance.Get("YellP", new string[0]);
				Cnt = intList[2].KEY;
				this.SetResultViewDetail(yellPointRow, AssetPath, AssetName, Name, Cnt, true, string.Empty, delegate
				{
					EndCnt++;
				});
			}
			if (intList.Count > 0 && intList[1].KEY > 0)
			{
				if (TotalCnt < 0)
				{
					TotalCnt = 1;
				}
				else
				{
					TotalCnt++;
				}
				GameObject goldRow = this.InstantiateResultObject(Obj, TotalCnt);
				AssetPath = "uiparts";
				AssetName = "_UI_Item_GP_L";
				Name = Singleton<MC_CommonText>.getInstance.Get("Gold", new string[0]);
				Cnt = intList[1].KEY;
				// Gold values carry the GP suffix, so 500 shows as 500GP.
				this.SetResultViewDetail(goldRow, AssetPath, AssetName, Name, Cnt, true, "GP", delegate
				{
					EndCnt++;
				});
			}
		});
		this.RecycleInsentiveClusterObj.SetActive(false);
		// With only stone and gold, TotalCnt is 2 and, after both SetResultViewDetail callbacks,
		// EndCnt is 2, so the wait ends at once.
		if (intList.Count > 0 || cntList.Count > 0)
		{
			while (TotalCnt != EndCnt)
			{
				yield return 0;
			}
			this.RecycleConfirmDialogClusterObj.SetActive(false);
		}
		base.StartCoroutine(this.SetScrollBarValue());
		yield break;
	}

	/// <summary>
	/// Waits for the end of the frame in which the rows were added, then sets the result scrollbar
	/// to 1.
	/// </summary>
	private IEnumerator SetScrollBarValue()
	{
		yield return new WaitForEndOfFrame();
		this.RecycleResultDialogClusterObj.transform.Find("RecycleResultDialog").transform.Find("Scroll View").transform.Find("Scrollbar Vertical").GetComponent<UnityEngine.UI.Scrollbar>().value = 1f;
		yield break;
	}

	/// <summary>
	/// Skins the result dialog's background, title and OK button, then runs callback synchronously,
	/// so the rows exist before SetResultView returns.
	/// </summary>
	public void SetResultView(GameObject Obj, Action callback)
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_L_Background"));
		Obj.transform.Find("RecycleResultDialog").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		Obj.transform.Find("RecycleResultDialog").transform.Find("Label01RecyleDialogTitle").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_RecycleShortName", new string[0]) + Singleton<MC_CommonText>.getInstance.Get("Result", new string[0]);
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_OK"));
		Obj.transform.Find("RecycleResultDialog").transform.Find("ButtonOK").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		Obj.transform.Find("RecycleResultDialog").transform.Find("ButtonOK").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK", new string[0]);
		callback();
	}

	/// <summary>
	/// Fills one result row with its icon, name and amount. The bundle is looked up by AssetPath in
	/// lower case, so UIParts and uiparts reach the same bundle; unit chooses both the icon route
	/// and the amount suffix.
	/// </summary>
	public void SetResultViewDetail(GameObject GmObj, string AssetPath, string AssetName, string Name, int Cnt, bool isValue, string unit, Action callback)
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AssetPath.ToLower());
		Sprite sprite = null;
		if (unit == "avatar")
		{
			// For avatar rows, the id passed to MC_AvatarIcon is the part of AssetName before the
			// first underscore, so 1005_Max_Icon gives 1005.
			GmObj.transform.Find("MaterialImage").gameObject.GetComponent<MC_AvatarIcon>().setup(AssetName.Split('_')[0], AssetName, SceneNames.AvatarRecycle);
		}
		else
		{
			sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", AssetName));
			GmObj.transform.Find("MaterialImage").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
			GmObj.transform.Find("MaterialImage").GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
		GmObj.transform.Find("Label1MaterialName").GetComponent<UnityEngine.UI.Text>().text = Name;
		// Value rows read Cnt plus unit, such as 500GP; count rows read ThreeDots and Cnt plus the
		// Unit_Number text.
		if (isValue)
		{
			GmObj.transform.Find("Label2threeDots").gameObject.SetActive(false);
			GmObj.transform.Find("Label3Amount").gameObject.SetActive(false);
			GmObj.transform.Find("Label4Value").gameObject.SetActive(true);
			GmObj.transform.Find("Label4Value").GetComponent<UnityEngine.UI.Text>().text = Cnt.ToString() + unit;
		}
		else
		{
			GmObj.transform.Find("Label2threeDots").GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_CommonText>.getInstance.Get("ThreeDots", new string[0]);
			GmObj.transform.Find("Label3Amount").GetComponent<UnityEngine.UI.Text>().text = Cnt.ToString() + Singleton<MC_CommonText>.getInstance.Get("Unit_Number", new string[0]);
		}
		callback();
	}

	/// <summary>
	/// Clones the template row under GridForStoreTheResult and names it RecycleInsentiveCluster
	/// plus the row number in three digits, so row 7 becomes RecycleInsentiveCluster007. The name
	/// is recorded in ResultItemNames for later removal.
	/// </summary>
	private GameObject InstantiateResultObject(GameObject parent, int ResultCnt)
	{
		GameObject resultGrid = GameObject.Find("GridForStoreTheResult");
		GameObject resultRow = null;
		resultRow = UnityEngine.Object.Instantiate<GameObject>(this.RecycleInsentiveClusterObj);
		resultRow.transform.parent = resultGrid.transform;
		resultRow.transform.localScale = Vector3.one;
		resultRow.name = "RecycleInsentiveCluster" + ResultCnt.ToString("D3");
		this.ResultItemNames.Add(resultRow.name);
		return resultRow;
	}

	/// <summary>
	/// Fills the 20 confirm thumbnails: positions past vItems.Count get the _UI_CardShadow_S
	/// sprite, the others the item icon, or _Max_Icon at MAX_RANK. When the icon's bundle is loaded
	/// the sprite is set directly; otherwise MC_AvatarIcon.setup loads it. Three items fill
	/// thumbnails 01 to 03 and shade 04 to 20.
	/// </summary>
	public void SetSelectItems(GameObject Obj, List<L_USER_AVATAR_ITEM> vItems, Action callback)
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		GameObject thumbnailGrid = GameObject.Find("GridforCostumeThumbnails");
		string thumbnailName = string.Empty;
		string assetPath = string.Empty;
		string iconName = string.Empty;
		int rank = 0;
		for (int i = 0; i < 20; i++)
		{
			int thumbnailNo = i + 1;
			thumbnailName = "CostumeThumbnail" + thumbnailNo.ToString("D2");
			assetPath = string.Empty;
			iconName = string.Empty;
			rank = 0;
			sprite = null;
			if (thumbnailNo > vItems.Count)
			{
				assetPath = "uiparts";
				iconName = "_UI_CardShadow_S";
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_CardShadow_S"));
			}
			else
			{
				rank = vItems[i].RANK;
				assetPath = vItems[i].ICON_ASSET_PATH;
				if (vItems[i].RANK == vItems[i].MAX_RANK)
				{
					iconName = vItems[i].AVATAR_ITEM_ID.ToString() + "_Max_Icon";
				}
				else
				{
					iconName = vItems[i].AVATAR_ITEM_ID.ToString() + "_Icon";
				}
			}
			if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(assetPath.ToLower()))
			{
				assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(assetPath.ToLower());
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", iconName));
				UnityEngine.UI.Image image = thumbnailGrid.transform.Find(thumbnailName).GetComponent<UnityEngine.UI.Image>();
				if (image != null)
				{
					image.sprite = sprite;
					image.enabled = true;
				}
			}
			else
			{
				thumbnailGrid.transform.Find(thumbnailName).gameObject.GetComponent<MC_AvatarIcon>().setup(vItems[i].AVATAR_ITEM_ID.ToString(), iconName, SceneNames.AvatarRecycle);
			}
		}
		callback();
	}

	/// <summary>
	/// Shows the empty-list dialog when it can be found.
	/// </summary>
	public void ShowNoAvatarDialog()
	{
		if (this.checkNoAvatarDialog())
		{
			this.noAvatarDialog.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the empty-list dialog when it can be found.
	/// </summary>
	public void HideNoAvatarDialog()
	{
		if (this.checkNoAvatarDialog())
		{
			this.noAvatarDialog.SetActive(false);
		}
	}

	/// <summary>
	/// Stores the scrollbar value; without a cached scrollbar the previous value is kept.
	/// </summary>
	public void SaveScrollBarValue()
	{
		if (this.uiScrollBar != null)
		{
			this.lastScrollValue = this.uiScrollBar.value;
		}
	}

	/// <summary>
	/// Needs uiScrollBar, which checkUiScrollBar caches during Init.
	/// </summary>
	public void RecoveryScrollBarValue()
	{
		this.uiScrollBar.value = this.lastScrollValue;
	}

	/// <summary>
	/// Sets the scrollbar to 1, the same value lastScrollValue starts with.
	/// </summary>
	public void ResetScrollBarValue()
	{
		this.uiScrollBar.value = 1f;
	}

	public void TurnOnStockAvatarNumLabel()
	{
		this.StockAvatarNumLabelsObject.SetActive(true);
	}

	public void TurnOffStockAvatarNumLabel()
	{
		this.StockAvatarNumLabelsObject.SetActive(false);
	}

	/// <summary>
	/// Writes the header text, reloading ActiveUserAvatar on each call. The book shows
	/// Costume_BookColects with val/max; other lists format StockCardNumText with val and max.
	/// </summary>
	public void SetStockAvatarNumLabelText(int val, int max)
	{
		if (this.stockAvatarNumLabel != null)
		{
			this.ActiveUserAvatar = this.GetUserAvatarList();
			// A max of -1, meaning no status row, shows ??? as the maximum.
			string maxText = (max != -1) ? max.ToString() : "???";
			if (this.eAvatarListType == AvatarListType.AvatarBook)
			{
				this.stockAvatarNumLabel.text = Singleton<MC_CommonText>.getInstance.Get("Costume_BookColects", new string[0]) + val + "/" + maxText;
			}
			else if (this.ActiveUserAvatar.Count != val)
			{
				this.stockAvatarNumLabel.text = Singleton<MC_CommonText>.getInstance.Get(StockAvatarNumText, new string[]
				{
					val.ToString(),
					max.ToString()
				}) + "（絞り込み検索中）";
			}
			else
			{
				// Unfiltered, val is padded on the left to the width of the maximum, so 5 with a
				// maximum of 200 becomes two spaces and 5.
				this.stockAvatarNumLabel.text = Singleton<MC_CommonText>.getInstance.Get(StockAvatarNumText, new string[]
				{
					val.ToString().PadLeft(maxText.Length, ' '),
					maxText
				});
			}
		}
	}

	public void TurnOnAvatarInfoFooter()
	{
		if (this.AvatarInfoFooter != null)
		{
			this.AvatarInfoFooter.SetActive(true);
		}
	}

	public void TurnOffAvatarInfoFooter()
	{
		if (this.AvatarInfoFooter != null)
		{
			this.AvatarInfoFooter.SetActive(false);
		}
	}

	public void TurnOnAvatarSelectFooter()
	{
		if (this.AvatarSelectFooter != null)
		{
			this.AvatarSelectFooter.SetActive(true);
		}
	}

	public void TurnOffAvatarSelectFooter()
	{
		if (this.AvatarSelectFooter != null)
		{
			this.AvatarSelectFooter.SetActive(false);
		}
	}

	public void TurnOnAvatarSellFooter()
	{
		if (this.AvatarSellFooter != null)
		{
			this.AvatarSellFooter.SetActive(true);
		}
	}

	public void TurnOffAvatarSellFooter()
	{
		if (this.AvatarSellFooter != null)
		{
			this.AvatarSellFooter.SetActive(false);
		}
	}

	/// <summary>
	/// Shows val/20, so 4 selected reads 4/20.
	/// </summary>
	public void SetAvatarSellSelectValue(int val)
	{
		if (cardSellSelectValueLabel != null)
		{
			cardSellSelectValueLabel.text = val + "/" + RECYCLE_LIMIT_NUM;
		}
	}

	public void SetAvatarSellPriceValue(int val)
	{
		if (cardSellPriceValueLabel != null)
		{
			cardSellPriceValueLabel.text = val + Singleton<MC_CommonText>.getInstance.Get("Unit_Gp", new string[0]);
		}
	}

	public void SetAvatarSellMedalValue(int val)
	{
		if (cardSellMedalValueLabel != null)
		{
			cardSellMedalValueLabel.text = val + Singleton<MC_CommonText>.getInstance.Get("Unit_Per", new string[0]);
		}
	}

	/// <summary>
	/// Returns COSTUME_MAX of the first U_STATUS row, or -1 when there are no rows.
	/// </summary>
	public int GetAvatarMaxStockCount()
	{
		int result = -1;
		List<U_STATUS> list = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
		if (list != null && list.Count > 0)
		{
			result = list[0].COSTUME_MAX;
		}
		return result;
	}

	/// <summary>
	/// Recycle-screen tap: plays the sound, toggles the selection and refreshes the count label.
	/// </summary>
	public void onAvatarTap(GameObject cardSpriteComponent)
	{
		Home home = base.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		this.SelectAvatarTapEvent(cardSpriteComponent.GetComponent<AvatarSprite>());
		this.SetAvatarSellFooterLabel();
	}

	/// <summary>
	/// Handles a normal tap by list type. The change screen hides the avatar view and continues to
	/// the detail; recycle returns at once; rank-up shows AvatarRankupDetail and returns; the
	/// others open the AvatarDetail prefab. Opening a detail clears the new flag through the
	/// MC_AvatarItem on the GameObject named after the list type.
	/// </summary>
	private void _onShortTap(GameObject go)
	{
		Home home = base.GetComponentInParent<Home>();
		string listName = string.Empty;
		int itemId = 0;
		itemId = go.GetComponent<AvatarBoxItem>().ItemId;
		if (this.eAvatarListType == AvatarListType.AvatarChange)
		{
			base.GetComponent<Avatar>().avatarView(false);
		}
		else
		{
			if (this.eAvatarListType == AvatarListType.AvatarRecycle)
			{
				return;
			}
			if (this.eAvatarListType == AvatarListType.AvatarRankup)
			{
				// An existing AvatarRankupDetail is reused, or a new one is loaded from Resources.
				// Both it and AvatarRankup are placed at local x 3000, and the detail's Init takes
				// over.
				GameObject existingDetail = GameObject.Find("AvatarRankupDetail");
				GameObject rankupDetailObj;
				if (existingDetail == null)
				{
					rankupDetailObj = (UnityEngine.Object.Instantiate(Resources.Load("Graphics/Avatar/Prefab/AvatarRankupDetail")) as GameObject);
				}
				else
				{
					rankupDetailObj = existingDetail;
				}
				rankupDetailObj.transform.SetParent(home.goLayout.transform);
				rankupDetailObj.transform.localPosition = new Vector3(3000f, 0f, 0f);
				rankupDetailObj.transform.localScale = Vector3.one;
				rankupDetailObj.name = "AvatarRankupDetail";
				GameObject.Find("AvatarRankup").transform.localPosition = new Vector3(3000f, 0f, 0f);
				AvatarRankupDetail avatarRankupDetail = rankupDetailObj.GetComponent<AvatarRankupDetail>();
				if (avatarRankupDetail == null)
				{
					avatarRankupDetail = rankupDetailObj.AddComponent<AvatarRankupDetail>();
				}
				avatarRankupDetail.ItemId = itemId;
				avatarRankupDetail.Type = "AvatarRankup";
				avatarRankupDetail.Init();
				return;
			}
		}
		switch (this.eAvatarListType)
		{
		case AvatarListType.AvatarBook:
			listName = "AvatarBook";
			break;
		case AvatarListType.AvatarBox:
			listName = "AvatarBox";
			break;
		case AvatarListType.AvatarChange:
			listName = "AvatarChange";
			break;
		case AvatarListType.AvatarRankup:
			listName = "AvatarRankup";
			break;
		case AvatarListType.AvatarRecycle:
			listName = "AvatarRecycle";
			break;
		}
		GameObject detailObj = UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Graphics/Avatar/Prefab/AvatarDetail") as GameObject);
		detailObj.GetComponent<AvatarDetail>().ItemId = itemId;
		detailObj.GetComponent<AvatarDetail>().Type = listName;
		detailObj.transform.SetParent(home.goLayout.transform);
		detailObj.transform.localScale = Vector3.one;
		detailObj.name = "AvatarDetail";
		// A GameObject named like the list type, such as AvatarBox, must exist and carry an
		// MC_AvatarItem.
		MC_AvatarItem avatarItem = GameObject.Find(listName).GetComponent<MC_AvatarItem>();
		if (this.eAvatarListType == AvatarListType.AvatarBook)
		{
			avatarItem.UpdateBookIsNewOff(itemId);
		}
		else
		{
			avatarItem.UpdateIsNewOff(itemId);
		}
	}

	/// <summary>
	/// Opens AvatarDetail for the pressed slot unless one is already open. It sets IsTempMoveScene
	/// and saves the scroll value first, so on return Init keeps the selection and the scroll
	/// position is restored.
	/// </summary>
	private void _onLongTap(GameObject go)
	{
		Home home = base.GetComponentInParent<Home>();
		GameObject openDetail = GameObject.Find("AvatarDetail");
		if (openDetail != null)
		{
			return;
		}
		this.IsTempMoveScene = true;
		this.SaveScrollBarValue();
		if (this.eAvatarListType == AvatarListType.AvatarChange)
		{
			base.GetComponent<Avatar>().avatarView(false);
		}
		string listName = string.Empty;
		int itemId = 0;
		switch (this.eAvatarListType)
		{
		case AvatarListType.AvatarBook:
			listName = "AvatarBook";
			break;
		case AvatarListType.AvatarBox:
			listName = "AvatarBox";
			break;
		case AvatarListType.AvatarChange:
			listName = "AvatarChange";
			break;
		case AvatarListType.AvatarRankup:
			listName = "AvatarRankup";
			break;
		case AvatarListType.AvatarRecycle:
			listName = "AvatarRecycle";
			break;
		}
		itemId = go.GetComponent<AvatarBoxItem>().ItemId;
		GameObject detailObj = UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Graphics/Avatar/Prefab/AvatarDetail") as GameObject);
		detailObj.GetComponent<AvatarDetail>().ItemId = itemId;
		detailObj.GetComponent<AvatarDetail>().Type = listName;
		detailObj.transform.SetParent(home.goLayout.transform);
		detailObj.transform.localScale = Vector3.one;
		detailObj.name = "AvatarDetail";
		MC_AvatarItem avatarItem = GameObject.Find(listName).GetComponent<MC_AvatarItem>();
		if (this.eAvatarListType == AvatarListType.AvatarBook)
		{
			avatarItem.UpdateBookIsNewOff(itemId);
		}
		else
		{
			avatarItem.UpdateIsNewOff(itemId);
		}
	}

	/// <summary>
	/// Replaces the slot's click listeners with the handler for the list type: ChangeItem.ShortTap
	/// on the change screen, onAvatarTap on recycle, and _onShortTap otherwise. Removing the old
	/// listeners first keeps one handler per slot across rebuilds.
	/// </summary>
	private void _setShortAction(GameObject go)
	{
		go.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
		switch (this.eAvatarListType)
		{
		case AvatarListType.AvatarBox:
			go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate()
			{
				this._onShortTap(go);
			});
			break;
		case AvatarListType.AvatarBook:
			go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate()
			{
				this._onShortTap(go);
			});
			break;
		case AvatarListType.AvatarChange:
			go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate()
			{
				go.GetComponent<ChangeItem>().ShortTap(go);
			});
			break;
		case AvatarListType.AvatarRankup:
			go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate()
			{
				this._onShortTap(go);
			});
			break;
		case AvatarListType.AvatarRecycle:
			go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate()
			{
				this.onAvatarTap(go);
			});
			break;
		}
	}

	/// <summary>
	/// Replaces the long-press listeners so each slot opens the detail through _onLongTap exactly
	/// once per press.
	/// </summary>
	private void _setLongPressAction(GameObject go)
	{
		go.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
		go.GetComponent<LongPress>().onLongPress.AddListener(delegate()
		{
			this._onLongTap(go);
		});
	}

	/// <summary>
	/// Only the RecycleResult window reacts: it closes and runs Success with every avatar row in
	/// local data.
	/// </summary>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		if (go.name == "RecycleResult")
		{
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			base.StartCoroutine(this.Success(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND), Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(null, MC_LocalData.E_CONDITION.AND), Singleton<MC_LocalData>.getInstance.loadData<INT_LIST>(null, MC_LocalData.E_CONDITION.AND), Singleton<MC_LocalData>.getInstance.loadData<CNT_LIST>(null, MC_LocalData.E_CONDITION.AND)));
		}
	}

	/// <summary>
	/// After a successful reload, destroys the result rows, hides both recycle dialogs, clears the
	/// selection, refreshes the user status, reloads lists that are still null, and runs Init and
	/// setupSort again. A failed connection changes nothing.
	/// </summary>
	private void _onGetUserAvatarItemAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
		foreach (string rowName in this.ResultItemNames)
		{
			// Each name in ResultItemNames must still be a child of GridForStoreTheResult.
			UnityEngine.Object.Destroy(this.GridForStoreTheResultObj.transform.Find(rowName).gameObject);
		}
		this.ResultItemNames.Clear();
		this.RecycleResultDialogClusterObj.SetActive(false);
		this.RecycleConfirmDialogClusterObj.SetActive(false);
		this.ClearSelectedAvatars();
		this.SetAvatarSellSelectValue(0);
		Home home = base.GetComponentInParent<Home>();
		home.UpdateUserStatus();
		if (this.ListType == "AvatarBook")
		{
			if (this.ActiveUserBook == null)
			{
				this.ActiveUserBook = this.GetAvatarBookList();
				if (this.AvatarTableObj.GetComponent<ItemControllerLimited>() != null)
				{
					this.AvatarTableObj.GetComponent<ItemControllerLimited>().max = this.ActiveUserBook.Count;
					this.AvatarTableObj.GetComponent<ItemControllerLimited>().sSceneName = this.sSceneName;
				}
			}
		}
		else if (this.ActiveUserAvatar == null)
		{
			this.ActiveUserAvatar = this.GetUserAvatarList();
			if (this.AvatarTableObj.GetComponent<ItemControllerLimited>() != null)
			{
				this.AvatarTableObj.GetComponent<ItemControllerLimited>().max = this.ActiveUserAvatar.Count;
				this.AvatarTableObj.GetComponent<ItemControllerLimited>().sSceneName = this.sSceneName;
			}
		}
		this.stockAvatarMaxNum = this.GetAvatarMaxStockCount();
		this.Init();
		base.StartCoroutine(this.setupSort());
	}

	/// <summary>
	/// On success, makes sure the asset bundle named material is loaded before ResultRecycle runs.
	/// When it is missing, it is fetched with GetAssetBundleAPI using the dicM_AssetBundleList2
	/// entry, and ResultRecycle runs from that download's callback.
	/// </summary>
	private void _onRecycleAvatarItemAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
		if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("material"))
		{
			M_ASSET_BUNDLE_LIST_2 materialBundle = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2["material"];
			GetAssetBundleAPI api = new GetAssetBundleAPI(materialBundle, new MC_ApiBase.OnAssetSuccess(this._onGetAssetBundleMaterial));
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_Material", api);
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_Material");
		}
		else
		{
			this.ResultRecycle();
		}
	}

	private void _onGetAssetBundleMaterial(string sKey, AssetBundle assetBundle)
	{
		this.ResultRecycle();
	}

	/// <summary>
	/// Screen the list serves; Init, setup, _setShortAction and the tap handlers switch on it, and
	/// List has no case in any of those switches.
	/// </summary>
	public enum AvatarListType
	{
		AvatarBook,
		AvatarBox,
		AvatarChange,
		AvatarRankup,
		AvatarRecycle,
		List
	}

	/// <summary>
	/// Asset names kept by name; the methods above spell the same names as literals.
	/// </summary>
	private struct ResourceName
	{
		public const string NewMarkFile = "_UI_StatusIcon_New.png";

		public const string FavoriteMarkFile = "Costume_Recycle_Icon_Lock.png";

		public const string CheckedMarkFile = "Costume_ChangeOfClothes_Select.png";

		public const string StockAvatarNumBackground = "_UI_Number_Background";

		public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";

		public const string AvatarFooterBackground = "_UI_Dialog_S_Background";

		public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";

		public const string AvatarBoxSecret = "Card_Card_Box_Secret";
	}

	/// <summary>
	/// Text keys kept by name; the methods above pass their keys as literals.
	/// </summary>
	private struct TextName
	{
		public const string Sort = "Sort";

		public const string SortButton = "SortButtonText";
	}

	/// <summary>
	/// Click sound kinds; setupAvatarSpriteComponent gives OK to every slot that has data.
	/// </summary>
	public enum ClickSoundType
	{
		None,
		OK,
		Cancel
	}
}
