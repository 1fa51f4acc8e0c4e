/*
 * Runs a costume-change page for the user's avatar. The user picks head, clothes and two hand
 * items for one character, sees the running cost against a user maximum, and commits the outfit.
 * Start skins the UI, enables icons only for characters the user owns, restores the sort settings
 * and calls Init, which builds the per-slot item lists through SetCostumeItems and SetSort.
 * ChangeCostume handles taps on list entries: it updates the per-slot selectors, the running cost
 * through CalcCost, and the preview avatar, and IsSetExecButton then decides whether committing is
 * allowed. Dialog results all arrive in onWindowClick, which continues a pending back, home,
 * character switch or in-place refresh. The OnTapping and isTapStatus flags block overlapping taps
 * while coroutines and dialogs are pending.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

/// <summary>
/// Page driven by the inherited ePhase state machine in Update; most state lives in fields shared
/// by the tap handlers and the dialog callback.
/// </summary>
public class AvatarChange : PageBase
{
	/// <summary>
	/// Avatar rows. Start fills this with every stored avatar; SetCostumeItems narrows it to the
	/// user plus character (or the active avatar). Element 0 is then read as the saved outfit, so
	/// it must not be empty.
	/// </summary>
	List<L_USER_AVATAR> avatarList = new List<L_USER_AVATAR> ();
	/// <summary>
	/// Every avatar of the user; checkItemWearOn scans it to find items already worn by another
	/// character.
	/// </summary>
	List<L_USER_AVATAR> allAvatarList = new List<L_USER_AVATAR> ();
	/// <summary>
	/// The list shown on the current tab. It refers to one of the four slot lists and is reassigned
	/// whenever those lists are rebuilt.
	/// </summary>
	List<L_USER_AVATAR_ITEM> nowCostume = new List<L_USER_AVATAR_ITEM> ();
	/// <summary>
	/// Slot lists rebuilt by SetCostumeItems from the sorted items. Item type 1 goes to heads, 2 to
	/// clothes, 3 to lefts and 4 to rights.
	/// </summary>
	List<L_USER_AVATAR_ITEM> costumeHeads = new List<L_USER_AVATAR_ITEM> ();
	List<L_USER_AVATAR_ITEM> costumeClothes = new List<L_USER_AVATAR_ITEM> ();
	List<L_USER_AVATAR_ITEM> costumeLefts = new List<L_USER_AVATAR_ITEM> ();
	List<L_USER_AVATAR_ITEM> costumeRights = new List<L_USER_AVATAR_ITEM> ();

	/// <summary>
	/// Current tab, 1 to 4. Tab 3 shows costumeRights and tab 4 shows costumeLefts; Init resets any
	/// other value to 2.
	/// </summary>
	private int TabPage = 2;
	/// <summary>
	/// Cost of the current pick in each slot that is already included in nowCost, or -1 when no
	/// pick has been made in that slot yet.
	/// </summary>
	private int hAddCost = -1;  
	private int cAddCost = -1;
	private int lAddCost = -1;
	private int rAddCost = -1;  
	
	private GameObject oHeader;
	private Home cHome = null;
	private Footer cFooter = null;
	private int userId;
	private int avatarId;
	public  int characterId;
	/// <summary>
	/// Character that was active when the page opened; a character switch compares against it to
	/// set isChangeCharacter.
	/// </summary>
	private int SetOncharacterId;
	private bool isChangeCharacter;
	
	/// <summary>
	/// Last selected item id and its type; SetChange and SetChangeExec work on this pair.
	/// </summary>
	private int itemId;
	private int itemType;
	/// <summary>
	/// Option-button caption built by SetSort as the word for sort, a newline, then the current
	/// sort key.
	/// </summary>
	string OptionButtomLabel = string.Empty;
	
	private GameObject CostumeBoxSortMenu;
	/// <summary>
	/// Filter and sort settings: SortCharacter flags, SortSetting (0 ascending), SortColumn,
	/// SortItme and a one-hot SortType matching the tab.
	/// </summary>
	public AvatarBoxSort costumeBoxSort = null;
	public AvatarBoxSort costumeBoxSortSaveData = null;
	private GameObject worldObj;
	
	/// <summary>
	/// False while Init rebuilds the page, true once it is done.
	/// </summary>
	public bool isInitEnd;
	private bool isChange = false;
	
	/// <summary>
	/// Busy flag set during tab changes, the sort menu and a commit; tab, back and option taps are
	/// ignored while it is set.
	/// </summary>
	private bool isTapStatus;
	
	Avatar avatarController = null;
	MC_AvatarItem AvatarItemModel = null;
	
	/// <summary>
	/// Set while a character switch or a costume change is pending, and cleared in the coroutine
	/// callbacks or the dialog handler.
	/// </summary>
	bool OnTapping = false;
    public bool isFirstSortEnd;
	
	public bool SoundToClick = true;            //出力音選択
	public ClickSoundType ButtonClickSoundType = ClickSoundType.OK;        //ボタンクリックで出力する音
    private struct ClickSoundAssetPath
    {
        public const string OK = "Sound/ClickSound_OK";
        public const string Cancel = "Sound/ClickSound_Cancel";
    }

    /// <summary>
    /// Number of item taps since the last commit or reset; SetExec does nothing while it is 0.
    /// </summary>
    private int isSelect = 0;
    /// <summary>
    /// Current tab's items keyed by ID, rebuilt after every tab or list change; SetItemLabel reads
    /// it. Add would throw on a repeated ID, which SetSort's de-duplication prevents.
    /// </summary>
    public Dictionary<int, L_USER_AVATAR_ITEM> nowSetItems = new Dictionary<int, L_USER_AVATAR_ITEM>();
    /// <summary>
    /// Item list objects keyed by item id; SetLockView does nothing for an id that is missing here.
    /// </summary>
    public Dictionary<int, GameObject> nowSetItemObjs = new Dictionary<int, GameObject>();
	
	/// <summary>
	/// maxCost comes from the user status row; nowCost is the running outfit cost that CalcCost
	/// adjusts and SetExec checks against maxCost.
	/// </summary>
	private int maxCost;
	private int nowCost;

	/// <summary>
	/// Character whose outfit is being edited. While it is 0, SetCostumeItems selects the active
	/// avatar and then takes that avatar's character.
	/// </summary>
	private int avatarCharacterId;
	/// <summary>
	/// Item id currently chosen in each slot; 0 means nothing is chosen, which only the hand slots
	/// can reach.
	/// </summary>
	public int hSelector;
	public int cSelector;
	public int lSelector;
	public int rSelector;
	/// <summary>
	/// Item id saved on the avatar for each slot; IsSetExecButton compares these with the
	/// selectors.
	/// </summary>
	private int hWearOn;
	private int cWearOn;
	private int lWearOn;
	private int rWearOn;
	public bool isReload;
	private bool isBackButton;
	private bool isDestroy;
	public bool isBack;
	public bool isHome;
	/// <summary>
	/// A character switch held back while the unsaved-change dialog is open; onWindowClick resumes
	/// it.
	/// </summary>
	private bool isCharachange;
	private int ChangeCharacterId;
	/// <summary>
	/// Highlight sprites for the selected tab, keyed "tab01" to "tab04" by InitLoad and read by
	/// SetTabPageView.
	/// </summary>
	private Dictionary<string, Sprite> dictTabImage;
	private GameObject tabSelect;
	private Text ItemDataLabel;
	
	// Use this for initialization
	void Start()
	{
        // The shared header is moved out of view while this page is open; the HIDE phase moves it
        // back to -110.
        oHeader = GameObject.Find("Header");
		if ( oHeader != null) {
			oHeader.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 500f);
		}

		isDestroy = false;
		
		isBack = false;
		isHome = false;
		isCharachange = false;
		
		// The 3D costume world is hidden while the sort menu is open and shown again when it
		// closes.
		worldObj = GameObject.Find("3DWorld_Costume");
		cHome = GetComponentInParent<Home>();
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();

		cHome.setEnableMenuBtn (true);
		
		// Places the shared avatar model for this page; the ChangeCostume and character-switch
		// callbacks restore the same 0.95 height.
		GameObject userAvatarObj = GameObject.Find("UserAvatar");
		userAvatarObj.transform.localPosition = new Vector3(0f, 0.95f, 0f);
		userAvatarObj.transform.localScale    = new Vector3(0.45f, 0.45f, 0.45f);
		
		// Registers the costume sprite sheet under "MC_Costume", which the icon and change-button
		// getSprite calls below depend on.
		Singleton<GX_Sprite>.getInstance.add(
			"MC_Costume", 
			Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAssetWithSubAssets<Sprite>("MC_Costume"),
			GX_Sprite.E_LOAD_TYPE.GAME);
		
		GameObject navigation = base.gameObject.transform.Find("NavigationBar").gameObject;
		AssetBundle uiAsset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// Each navigation sprite is applied only when the bundle returns it, so the prefab's own
		// image stays otherwise.
		Sprite titleBack = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background") );
		if(titleBack != null) {
			navigation.GetComponent<Image>().sprite  = titleBack;
		}
		
		GameObject backButton = navigation.transform.Find("BackButton").gameObject;
		titleBack = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back") );
		if(titleBack != null) {
			backButton.GetComponent<Image>().sprite  = titleBack;
		}
		
		GameObject optionButton = navigation.transform.Find("OptionButton").gameObject;
		titleBack = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button") );
		if(titleBack != null) {
			optionButton.GetComponent<Image>().sprite  = titleBack;
		}
		
		GameObject characterChange = base.gameObject.transform.Find("CharacterChange").gameObject;
		characterChange.transform.Find("Miku").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "icon_miku.png");
		characterChange.transform.Find("Rin").GetComponent<Image>().sprite  = Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "icon_rin.png");
		characterChange.transform.Find("Len").GetComponent<Image>().sprite  = Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "icon_len.png");
		characterChange.transform.Find("Luka").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "icon_luka.png");
		characterChange.transform.Find("Kaito").GetComponent<Image>().sprite= Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "icon_kaito.png");
		characterChange.transform.Find("Meiko").GetComponent<Image>().sprite= Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "icon_meiko.png");

		// Every icon is first made gray and untappable; the loop below re-enables only characters
		// that have an avatar row.
		turnIconsDisplay( characterChange.transform.Find("Miku").gameObject, false);
		turnIconsDisplay( characterChange.transform.Find("Rin").gameObject, false);
		turnIconsDisplay( characterChange.transform.Find("Len").gameObject, false);
		turnIconsDisplay( characterChange.transform.Find("Luka").gameObject, false);
		turnIconsDisplay( characterChange.transform.Find("Kaito").gameObject, false);
		turnIconsDisplay( characterChange.transform.Find("Meiko").gameObject, false);
		// Character ids 1 to 6 map to the six icons; any other id enables nothing. When several
		// rows are active, the last one decides avatarId and the character fields.
		avatarList = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(null, MC_LocalData.E_CONDITION.AND);
		if(avatarList != null) {
			foreach (var item in avatarList)
			{
				switch(item.CHARACTER_ID){
				case 1:
					turnIconsDisplay( characterChange.transform.Find("Miku").gameObject, true);
					break;
				case 2:
					turnIconsDisplay( characterChange.transform.Find("Rin").gameObject, true);
					break;
				case 3:
					turnIconsDisplay( characterChange.transform.Find("Len").gameObject, true);
					break;
				case 4:
					turnIconsDisplay( characterChange.transform.Find("Luka").gameObject, true);
					break;
				case 5:
					turnIconsDisplay( characterChange.transform.Find("Kaito").gameObject, true);
					break;
				case 6:
					turnIconsDisplay( characterChange.transform.Find("Meiko").gameObject, true);
					break;
				default:
					break;
				}
				if (item.IS_ACTIVE == 1) {
					avatarId = item.ID;
					characterId = item.CHARACTER_ID;
					avatarCharacterId = item.CHARACTER_ID;
					SetOncharacterId = item.CHARACTER_ID;
				}
			}
		}
		
		// Both components sit on this page object and are required by the selection and commit
		// paths.
		AvatarItemModel = this.GetComponent<MC_AvatarItem>();
		avatarController = this.GetComponent<Avatar>();
		
        isInitEnd = false;

        // 並び順取得 
        string setLoadBoxSort = PlayerPrefs.GetString("avatarChangeSort", string.Empty);

        // The saved sort is used when it deserializes. Otherwise defaults are created. On the
        // success path costumeBoxSortSaveData is created with defaults.
        if(setLoadBoxSort != string.Empty) {
			Singleton<MC_Config>.getInstance.avatarBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<AvatarBoxSort>(
				                                                                        PlayerPrefs.GetString("avatarChangeSort", string.Empty));
			if(Singleton<MC_Config>.getInstance.avatarBoxSort != null) {
				costumeBoxSort = Singleton<MC_Config>.getInstance.avatarBoxSort;
				costumeBoxSortSaveData = new AvatarBoxSort();
			} else {
				costumeBoxSort         = new AvatarBoxSort();
				costumeBoxSortSaveData = new AvatarBoxSort();
			}
		} else {
			costumeBoxSort         = new AvatarBoxSort();
			costumeBoxSortSaveData = new AvatarBoxSort();
        }

        // Item filters are cleared on every visit, so only the character, column, order and type
        // settings survive from the saved data.
        costumeBoxSort.SortItme[0] = 0;
        costumeBoxSort.SortItme[1] = 0;
        costumeBoxSort.SortItme[2] = 0;
        costumeBoxSortSaveData.SortItme[0] = 0;
        costumeBoxSortSaveData.SortItme[1] = 0;
        costumeBoxSortSaveData.SortItme[2] = 0;

		// An absent or empty SortType becomes {0,1,0,0}, the same one-hot pattern TabChange writes
		// for tab 2, the default tab.
		if(costumeBoxSort.SortType == null) {
			costumeBoxSort.SortType = new int[]{ 0, 1, 0, 0 };
		}
		if(costumeBoxSort.SortType != null && costumeBoxSort.SortType.Length == 0) {
			costumeBoxSort.SortType = new int[]{ 0, 1, 0, 0 };
		}
		if(costumeBoxSortSaveData.SortType == null) {
			costumeBoxSortSaveData.SortType = new int[]{ 0, 1, 0, 0 };
		}
		if(costumeBoxSortSaveData.SortType != null && costumeBoxSortSaveData.SortType.Length == 0) {
			costumeBoxSortSaveData.SortType = new int[]{ 0, 1, 0, 0 };
		}
		
		// Forces the first SetSort call to run SetCostumeBoxSort once.
		isFirstSortEnd = false;

        // The shared list component must be configured for this page before Init triggers any list
        // building.
        MC_AvatarList cAvatarList = this.GetComponent<MC_AvatarList> ();
		cAvatarList.eAvatarListType = MC_AvatarList.AvatarListType.AvatarChange;
		cAvatarList.IsShowStockAvatarNumHeader = true;
		cAvatarList.cSceneName = SceneNames.AvatarChange;
		cAvatarList.sSceneName = "AvatarChange";
		Init();
        Singleton<MC_Navigation>.getInstance.drawNavigation("CostumeChange", string.Empty, false);
    }
	
	// Update is called once per frame
	void Update()
	{
		// ACT_IN runs once and moves to CONNECTING; CONNECTING waits for the navigation bar and
		// then goes to DRAW, where nothing happens. HIDE runs its cleanup once, after the part
		// animations finish.
		switch( ePhase )
		{
		case E_PHASE.CONNECTING:
			if( Singleton<MC_Navigation>.getInstance.isLoading() ) {
				return;	// ナビゲーションバー書き換え中は何も動かない
			}
			this._updateConnecting();
			break;
		case E_PHASE.WAIT:
			this._updateWait();
			break;
		case E_PHASE.ACT_IN:
			this.updateActIn();
			ePhase = E_PHASE.CONNECTING;
			break;
		case E_PHASE.DRAW:
			break;
		case E_PHASE.ACT_OUT:
			this.updateActOut();
			break;
		case E_PHASE.HIDE:
			if( this.isPartsAnimComplete() ) {
				// Setting NONE first means the cleanup below runs only on the first frame after
				// the animations complete.
				ePhase = E_PHASE.NONE;
				Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
				
				if ( oHeader != null) {
					oHeader.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, -110f);
				}
				
				// The shared avatar model is moved back and then destroyed; the page that follows
				// is left without it.
				var userAvatarObj = GameObject.Find("UserAvatar");
				if(userAvatarObj != null) {
					userAvatarObj.transform.localPosition = new Vector3(0f, -0.2f, 0f);
				}
				Destroy(GameObject.Find("UserAvatar"));
				cFooter.bFooterButtonName = string.Empty;
			}
			break;
		}
	}
	
	void OnDestroy() {
		isDestroy = true;
	}

	/// <summary>
	/// Back tap. With uncommitted changes (the commit button is enabled) it asks for confirmation
	/// and sets isBack so the completion dialog continues the exit; otherwise it leaves at once.
	/// </summary>
	public void OnBackButtonClick() 
	{
		if( OnTapping ) {
			return;
		}
		if ( checkSetExecButton() == true ) {
			isBack = true;
			createDialog();
		} else {
			// isBackButton blocks a second back tap until this one has been handled.
			if (isBackButton == false) {
				isBackButton = true;
				// Ignored while another action is busy, with the guard released so a later tap
				// works.
				if (isTapStatus == true) {
					isBackButton = false;
					return;
				}
				Home cHome = GetComponentInParent<Home>();
				cHome.GetComponent<Home>().playSe_Button(true);
				
				// When the avatar detail view exists, back only returns to the avatar view and
				// stays on this page.
				bool isSetEndDetails = SetEndDetails(false);
				if ( isSetEndDetails == true) {
					isBackButton = false;
					this.GetComponent<Avatar>().avatarView(true);
				} else {
					// The destination depends on where the page was opened from: stage select,
					// otherwise the avatar menu.
					if(Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
						cHome.changePage(Home.E_PAGE.QUEST_STAGE_SELECT);
                    } else {
						cHome.changePage(Home.E_PAGE.AVATAR_MENU);
					}					
					isBackButton = false;
					this.ePhase = E_PHASE.ACT_OUT;
				}
			}
		}
	}

	void Init() {
		// Commit stays disabled while the state is rebuilt; IsSetExecButton at the end decides its
		// final state.
		SetExecButton(false);
		
		isInitEnd = false;
		// -1 tells CalcCost that no slot has been picked yet, so the first pick subtracts the worn
		// item's cost. A reload keeps the picks, so it keeps their costs too.
		if(isReload == false) {
			hAddCost = -1;
			cAddCost = -1;
			lAddCost = -1;
			rAddCost = -1;
		}
		
		// 初期化
		if(TabPage < 1 || TabPage > 4) {
			TabPage = 2;
		}
		
		InitLoad(isReload);
		
		isBackButton = false;

        // Clears the list box label.
        string label = string.Empty;
        SetLavelOnSort(label);

        // Takes the first status row, so at least one must exist; its cost maximum bounds nowCost
        // in SetExec.
        U_STATUS userStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
		
		userId = userStatus.USER_ID;
		maxCost = userStatus.AVATAR_COST_MAX;
	
		GameObject costume = base.gameObject.transform.Find("Content").gameObject;
		// On a reload the content is pushed far off to the right and slides back in below.
		if(isReload == true) {
			costume.transform.localPosition = new Vector3(10000f, 0f, 0f);
		}
		
		// Rebuilds the slot lists and, unless picks survive a reload, resets nowCost to the
		// avatar's saved cost.
		SetCostumeItems();
		SetCoitWindowText(nowCost, maxCost);
		
		List<L_USER_AVATAR_ITEM> setPageItem = new List<L_USER_AVATAR_ITEM>();
		int selectedId = 0;
		// Maps the tab to its slot list and to the selector whose item is highlighted; tab 3 uses
		// rights and tab 4 lefts.
		switch(TabPage){
		case 1:
			setPageItem = costumeHeads;
			selectedId = hSelector;
			break;
		case 2:
			setPageItem = costumeClothes;
			selectedId = cSelector;
			break;
		case 3:
			setPageItem = costumeRights;
			selectedId = rSelector;
			break;
		case 4:
			setPageItem = costumeLefts;
			selectedId = lSelector;
			break;
		}

		// itemType takes the tab number here, while ChangeCostume stores the item type (4 for tab
		// 3, 3 for tab 4).
		itemType = TabPage;

		itemId = selectedId;
		nowCostume = setPageItem;

		// Rebuilt because the slot lists were just recreated, so the old entries would point to
		// stale items.
		nowSetItems.Clear();
		for (int i = 0; i < nowCostume.Count; i++) {
			nowSetItems.Add(nowCostume[i].ID, nowCostume[i]);
		}

        this.GetComponent<MC_AvatarList>().SelectedId = itemId;

		SetItemLabel(itemId);
		SetTabPageView(TabPage);
		SetChange();
		
		SetItemLabel(selectedId);
		if(isReload == true) {
			iTween.Init(costume);
			// Slides the content back to x 0 in 0.2 s with an exponential ease, then clears
			// isReload so later calls act as first loads.
			iTween.MoveTo(costume, iTween.Hash(
				"x", 0f,
				"easeType", iTween.EaseType.easeOutExpo,
				"time", 0.2
				));
			isReload = false;
		}
		
		isInitEnd = true;

		// Enables commit only when a selector differs from the worn item and no other character
		// wears the new item.
		IsSetExecButton();
		
		isTapStatus = false;
	}
	
	/// <summary>
	/// Loads and applies the page's static sprites. The parameter hides the field of the same name,
	/// and a reload skips all of this because the sprites are already in place.
	/// </summary>
	public void InitLoad(bool isReload) {
		AssetBundle uiAsset;
		Sprite sprite;
		
		if(isReload == false) {
			uiAsset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
			// Found by global name here; SetTabPageView falls back to a child lookup if this
			// returns nothing.
			tabSelect = GameObject.Find("tabSelect");
            // このページで使用する画像を格納しておく領域
            dictTabImage = new Dictionary<string, Sprite>();

            // Tab01 to Tab04 are highlight images keyed for SetTabPageView; Tab05 to Tab08 below
            // are the default tab images.
            sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab01") );
			dictTabImage.Add("tab01", sprite);	// 画像を登録

            sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab02") );
			dictTabImage.Add("tab02", sprite);	// 画像を登録

            sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab03") );
			dictTabImage.Add("tab03", sprite);	// 画像を登録

            sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab04") );
			dictTabImage.Add("tab04", sprite);	// 画像を登録

			//タブ（下地は、条件によって差し替える）
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab05") );
			GameObject.Find("tab01").gameObject.GetComponent<Image>().sprite = sprite;			// 先にデフォルト表示させとく
			
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab06") );
			GameObject.Find("tab02").gameObject.GetComponent<Image>().sprite = sprite;
			
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab07") );
			GameObject.Find("tab03").gameObject.GetComponent<Image>().sprite = sprite;
			
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab08") );
			GameObject.Find("tab04").gameObject.GetComponent<Image>().sprite = sprite;


			//実行ボタン
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Button_Circle") );
			base.gameObject.transform.Find("Button").gameObject.GetComponent<Image>().sprite = sprite;
			
			base.gameObject.transform.Find("Button").transform.Find("Text").GetComponent<Text>().text 
				= Singleton<MC_CommonText>.getInstance.Get("Costume_Commit");
			
			//コストについて
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Cost") );
			base.gameObject.transform.Find("Cost").gameObject.GetComponent<Image>().sprite = sprite;
			
			//アイテム名について
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Change_Text_Background") );
			base.gameObject.transform.Find("ItemData").gameObject.GetComponent<Image>().sprite = sprite;

            //リストボックス下地
            sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Tab09") );
			// The list background is set only when the tabView child exists.
			if(base.gameObject.transform.Find("tabView") != null) {
				base.gameObject.transform.Find("tabView").Find("Background").gameObject.GetComponent<Image>().sprite = sprite;
			}

			//変更ボタン
			sprite = uiAsset.LoadAsset<Sprite>(string.Format("{0}.png", "change_clothes") );
			base.gameObject.transform.Find("ChangeButton").gameObject.GetComponent<Image>().sprite = sprite;
		}
	}

	/// <summary>
	/// Two-button confirmation named "CanBeAvatarChange"; the answer is handled in onWindowClick
	/// under that name.
	/// </summary>
	private void createDialog() {
		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic.Add(MC_WindowMng.KEY_L_BTN,   Singleton<MC_CommonText>.getInstance.Get("Costume_No"));
		dic.Add(MC_WindowMng.KEY_R_BTN,   Singleton<MC_CommonText>.getInstance.Get("Costume_Yes"));
		dic.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Costume_Title"));
		dic.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("CostumeCanBeChange"));
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "CanBeAvatarChange", dic, MC_WindowMng.E_BTN_TYPE.TWO, 0,
		                                                    onWindowClick, onWindowClick, onWindowClick, onWindowClick );
	}
	
	/// <summary>
	/// Loads the user's avatars and the current character's avatar, sets nowCost and the worn and
	/// selected ids from its outfit, and splits the sorted items into the four slot lists.
	/// </summary>
	public void SetCostumeItems() {
		
		Dictionary<string, System.Object> _dic = new Dictionary<string, System.Object>();
		_dic.Add("USER_ID", userId);
		
		// Filtered by user only, before the dictionary is extended below.
		allAvatarList = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(_dic, MC_LocalData.E_CONDITION.AND);
		
		// The same dictionary gains a second condition, so avatarList matches the user AND the
		// character, or the user AND the active flag.
		if (avatarCharacterId != 0) {
			_dic.Add("CHARACTER_ID", avatarCharacterId);
		} else {
			_dic.Add("IS_ACTIVE", 1);
		}
		avatarList = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(_dic, MC_LocalData.E_CONDITION.AND);
	
		// アバターから現在のアイテム取得
		if(isReload == false || (hAddCost < 0 && cAddCost < 0 && lAddCost < 0 && rAddCost < 0)) {
			nowCost = avatarList[0].AVATAR_COSTS;
		}
		
		// With no character chosen yet, the character comes from the active avatar just loaded.
		if (avatarCharacterId == 0) {
			avatarCharacterId = avatarList[0].CHARACTER_ID;
		}
		
		// アバター変更用データ初期化
		costumeHeads    = new List<L_USER_AVATAR_ITEM>();
		costumeClothes  = new List<L_USER_AVATAR_ITEM>();
		costumeLefts    = new List<L_USER_AVATAR_ITEM>();
		costumeRights   = new List<L_USER_AVATAR_ITEM>();

        List<L_USER_AVATAR_ITEM> sortList = SetSort();
		foreach (var item in sortList)
		{
			// Selectors and worn ids are written for every item of a type, all with the same
			// value. A slot with no items in the sorted list keeps its previous values.
			switch(item.AVATAR_ITEM_TYPE) {
			case 1:
				costumeHeads.Add(item);
				// On a reload the selectors keep the user's unsaved picks. On a first load they
				// come from the avatar's saved outfit, and the WearOn values always do.
				if(isReload == false) {
					hSelector = avatarList[0].HAIR_ID;
				}
				hWearOn = avatarList[0].HAIR_ID;
				break;
			case 2:
				costumeClothes.Add(item);
				if(isReload == false) {
					cSelector = avatarList[0].CLOTHE_ID;
				}
				cWearOn = avatarList[0].CLOTHE_ID;
				break;
			case 3:
				costumeLefts.Add(item);
				if(isReload == false) {
					lSelector = avatarList[0].LEFT_ID;
				}
				lWearOn = avatarList[0].LEFT_ID;
				break;
			case 4:
				costumeRights.Add(item);
				if(isReload == false) {
					rSelector = avatarList[0].RIGHT_ID;
				}
				rWearOn = avatarList[0].RIGHT_ID;
				break;
			}
		}
	}
	
	/// <summary>
	/// Collects the items allowed by the character filter without duplicates, orders them by the
	/// chosen column and direction, and refreshes the option-button caption.
	/// </summary>
	public List<L_USER_AVATAR_ITEM> SetSort() {
		
		List<L_USER_AVATAR_ITEM> items  = new List<L_USER_AVATAR_ITEM>();
		List<int>                ids    = new List<int>();
		
		if(costumeBoxSort == null) {
			costumeBoxSort = new AvatarBoxSort();
		}
		if(costumeBoxSortSaveData == null) {
			costumeBoxSortSaveData = new AvatarBoxSort();
		}

        if (isFirstSortEnd == false) {
			SetCostumeBoxSort();
            isFirstSortEnd = true;
		}
		
		// ヘッド/クロス/右手/左手 対象のID取得(キャラクター)
		List<int> charactorIds = new List<int>();
		// SortCharacter indexes 0 to 5 map to character ids 1 to 6 and index 6 maps to id 20, so
		// the array needs at least seven entries.
		if(costumeBoxSort.SortCharacter[0] == 1) {
			charactorIds.Add(1);
		}
		if(costumeBoxSort.SortCharacter[1] == 1) {
			charactorIds.Add(2);
		}
		if(costumeBoxSort.SortCharacter[2] == 1) {
			charactorIds.Add(3);
		}
		if(costumeBoxSort.SortCharacter[3] == 1) {
			charactorIds.Add(4);
		}
		if(costumeBoxSort.SortCharacter[4] == 1) {
			charactorIds.Add(5);
		}
		if(costumeBoxSort.SortCharacter[5] == 1) {
			charactorIds.Add(6);
		}
		if(costumeBoxSort.SortCharacter[6] == 1) {
			charactorIds.Add(20);
		}
		
		int[] setIds = AvatarItemModel.GetCharactarIdToTargetSetIds(charactorIds);
		
		// With no matching set ids, a single set id 0 is used, so only items with TARGET_SET_ID 0
		// are collected.
		if(setIds.Length == 0) {
			setIds = new int[1];
		}
		
		List<L_USER_AVATAR_ITEM> allList = new List<L_USER_AVATAR_ITEM>();
		
		// The in-memory item list is used when it has entries; otherwise, or when it is null,
		// everything is loaded from local data.
		if(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem != null) {
			if(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count > 0) {
				allList = Singleton<MC_GameData>.getInstance.listL_UserAvatarItem;
			} else {
				allList = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
			}
		} else {
			allList = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		}
		
		// ヘッド/クロス/右手/左手を抽出して取得
		for(int i = 0; i < setIds.Length; i++) {
			List<L_USER_AVATAR_ITEM> setList = new List<L_USER_AVATAR_ITEM>();
			for(int j = 0; j < allList.Count; j++) {
				if(allList[j].TARGET_SET_ID == setIds[i]) {
					setList.Add(allList[j]);
				}
			}
			foreach (var item in setList)
			{
				if(! ids.Contains(item.ID)) {
					ids.Add(item.ID);
					items.Add(item);
				}
			}
		}
		
		// 表示順設定(ASC:0 DESC:1)
        Order sortOrder;
        if (costumeBoxSort.SortSetting == 0) {
			sortOrder = Order.Asc;
		} else {
			sortOrder = Order.Desc;
		}

        string res = Singleton<MC_CommonText>.getInstance.Get("Sort") + "\n";
        string sortKey = string.Empty;

        // Column 0 sorts by ID, 1 by cost, 2 by rank and 3 by favorite; any other value leaves the
        // collected order and an empty sort key. For example, ascending cost turns costs 30, 10,
        // 20 into 10, 20, 30. List.Sort is not stable, so items with equal keys may end up in any
        // order.
        switch (costumeBoxSort.SortColumn){
		case 0:
			sortKey = Singleton<MC_CommonText>.getInstance.Get("GotDateSort");
			if( sortOrder == Order.Asc ) {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca1.ID - mca2.ID;
					});
			} else {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca2.ID - mca1.ID;
					});
			}
			break;
		case 1:
			sortKey = Singleton<MC_CommonText>.getInstance.Get("Costume_Cost");
			if( sortOrder == Order.Asc ) {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca1.ITEM_COST - mca2.ITEM_COST;
					});
			} else {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca2.ITEM_COST - mca1.ITEM_COST;
					});
			}
			break;
		case 2:
			sortKey = Singleton<MC_CommonText>.getInstance.Get("Costume_Rank");
			if( sortOrder == Order.Asc ) {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca1.RANK - mca2.RANK;
					});
			} else {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca2.RANK - mca1.RANK;
					});
			}
			break;
		case 3:
			sortKey = Singleton<MC_CommonText>.getInstance.Get("Favorite");
			if( sortOrder == Order.Asc ) {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca1.FAVORITE - mca2.FAVORITE;
					});
			} else {
				items.Sort(
					delegate (L_USER_AVATAR_ITEM mca1, 
					          L_USER_AVATAR_ITEM mca2) {
						return mca2.FAVORITE - mca1.FAVORITE;
					});
			}
			break;
		}
		
		// The caption is the word for sort, a newline, then the key name.
		OptionButtomLabel = res + sortKey;
		
		ViewOptionButton();
		return items;
	}
	
	/// <summary>
	/// One-button success dialog named "AvatarChangeComplete". SetExec hands this method to the
	/// avatar as its result callback, so what follows a commit happens in onWindowClick.
	/// </summary>
	private void Reload() {
		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic.Add(MC_WindowMng.KEY_C_BTN,   Singleton<MC_CommonText>.getInstance.Get("Close"));
		dic.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Costume_Change"));
		dic.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Costume_Change") +
		        Singleton<MC_CommonText>.getInstance.Get("Message_Success") );
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "AvatarChangeComplete", dic, MC_WindowMng.E_BTN_TYPE.ONE, 0,
		                                                    onWindowClick, onWindowClick, onWindowClick, onWindowClick );
	}
	
	/// <summary>
	/// Returns whether an object named AvatarDetail exists; callers then return to the avatar view
	/// instead of leaving the page.
	/// </summary>
	public bool SetEndDetails(bool isFinalize) {
		bool isDetailOpen = false;
		GameObject obj = GameObject.Find("AvatarDetail");
		if(obj != null) {
			isDetailOpen = true;
		}
		return isDetailOpen;
	}
	
	/// <summary>
	/// Tab tap: switches the shown slot, writes the one-hot SortType for that tab, resets the
	/// current item to that slot's selector and refreshes the list.
	/// </summary>
	public void TabChange(GameObject obj) {
		if( OnTapping ) {
			return;
		}		
		if(isTapStatus == true) {
			return;
		}
		
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);
		
		isTapStatus = true;
		
		// Refers to the list component's sort settings, so the SortType writes below change them
		// directly.
		AvatarBoxSort beforeSortData = this.GetComponent<MC_AvatarList>().costumeBoxSort;
		
		// Button names "tab1" to "tab4" select the tab; any other name keeps TabPage and still
		// refreshes the current tab.
		switch(obj.name){
		case "tab1":
			TabPage = 1;
			SetTabPageView(1);
			beforeSortData.SortType[0] = 1;
			beforeSortData.SortType[1] = 0;
			beforeSortData.SortType[2] = 0;
			beforeSortData.SortType[3] = 0;
			break;
		case "tab2":
			TabPage = 2;
			SetTabPageView(2);
			beforeSortData.SortType[0] = 0;
			beforeSortData.SortType[1] = 1;
			beforeSortData.SortType[2] = 0;
			beforeSortData.SortType[3] = 0;
			break;
		case "tab3":
			TabPage = 3;
			SetTabPageView(3);
			beforeSortData.SortType[0] = 0;
			beforeSortData.SortType[1] = 0;
			beforeSortData.SortType[2] = 1;
			beforeSortData.SortType[3] = 0;
			break;
		case "tab4":
			TabPage = 4;
			SetTabPageView(4);
			beforeSortData.SortType[0] = 0;
			beforeSortData.SortType[1] = 0;
			beforeSortData.SortType[2] = 0;
			beforeSortData.SortType[3] = 1;
			break;
		}
		
		switch(TabPage){
		case 1:
			nowCostume = costumeHeads;
			itemId = hSelector;
			break;
		case 2:
			nowCostume = costumeClothes;
			itemId = cSelector;
			break;
		case 3:
			nowCostume = costumeRights;
			itemId = rSelector;
			break;
		case 4:
			nowCostume = costumeLefts;
			itemId = lSelector;
			break;
		}
		
		// Runs after itemId is reassigned so the change button reflects this tab's selected item.
		SetChange();
		
		nowSetItems.Clear();
		for (int i = 0; i < nowCostume.Count; i++) {
			nowSetItems.Add(nowCostume[i].ID, nowCostume[i]);
		}
		
		// アバターソートのstatus値を更新
		Singleton<MC_Config>.getInstance.avatarBoxSort.SortType = beforeSortData.SortType;
		
		this.GetComponent<MC_AvatarList>().SelectedId = itemId;
		SetItemLabel(itemId);
		
		// リストボックスの項目を更新
		StartCoroutine(this.GetComponent<MC_AvatarList>().setupSort());
		this.GetComponent<MC_AvatarList>().ResetScrollBarValue();

		isTapStatus = false;
	}
	
	/// <summary>
	/// Toggles the change flag of the selected item in the stored change records, or creates a
	/// record with the flag set. It saves all records and re-applies the costume.
	/// </summary>
	public void SetChangeExec() {
		
		// アバターアイテム変更実行
		Dictionary<string, System.Object> _dic = new Dictionary<string, System.Object>();
		_dic.Add("ID", itemId);
		
		List<L_USER_AVATAR_CHANGE> itemData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(_dic, MC_LocalData.E_CONDITION.AND);
		List<L_USER_AVATAR_CHANGE> setData  = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(null, MC_LocalData.E_CONDITION.AND);
		List<L_USER_AVATAR_ITEM>   setItem  = new List<L_USER_AVATAR_ITEM>();
		Dictionary<string, System.Object> param = new Dictionary<string, System.Object>();
		
		if(setData != null) {
			if(setData.Count > 0) {
				foreach (var item in setData)
				{
					// An existing record flips between 0 and 1; flag 1 shows the "off" image on
					// the change button and 0 the normal one.
					if(item.ID == itemId) {
						if(item.IS_CHANGE == 0) {
							item.IS_CHANGE = 1;
							SetImageChangeExecButton(false);
						} else {
							item.IS_CHANGE = 0;
							SetImageChangeExecButton(true);
						}
						break;
					}
				}

				// A new record is added only when the item exists for this user; it stores the
				// item's avatar-item id with the flag set.
				if(itemData.Count == 0) {
					L_USER_AVATAR_CHANGE data = new L_USER_AVATAR_CHANGE();
					param = new Dictionary<string, System.Object>();
					param.Add("USER_ID", userId);
					param.Add("ID", itemId);
					setItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);

					if(setItem != null && setItem.Count > 0) {
						data.ID = itemId;
						data.AVATAR_ID = setItem[0].AVATAR_ITEM_ID;
						data.IS_CHANGE = 1;
						setData.Add(data);
						
						SetImageChangeExecButton(false);
					}
				}
			} else {
				// The same creation step is used when there are no records at all, starting a new
				// list.
				setData = new List<L_USER_AVATAR_CHANGE>();
				L_USER_AVATAR_CHANGE data = new L_USER_AVATAR_CHANGE();
				param = new Dictionary<string, System.Object>();
				param.Add("USER_ID", userId);
				param.Add("ID", itemId);
				setItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);

				if(setItem != null && setItem.Count > 0) {
					data.ID = itemId;
					data.AVATAR_ID = setItem[0].AVATAR_ITEM_ID;
					data.IS_CHANGE = 1;
					setData.Add(data);
					
					SetImageChangeExecButton(false);
				}
			}
		} else {
			setData = new List<L_USER_AVATAR_CHANGE>();
			L_USER_AVATAR_CHANGE data = new L_USER_AVATAR_CHANGE();
			param = new Dictionary<string, System.Object>();
			param.Add("USER_ID", userId);
			param.Add("ID", itemId);
			setItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);

			if(setItem != null && setItem.Count > 0) {
				data.ID = itemId;
				data.AVATAR_ID = setItem[0].AVATAR_ITEM_ID;
				data.IS_CHANGE = 1;
				setData.Add(data);
				
				SetImageChangeExecButton(false);
			}
		}
		// Saves the whole record list, including records for other items.
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_CHANGE>(setData);

		// アバター再表示
		param = new Dictionary<string, System.Object>();
		param.Add("USER_ID", userId);
		param.Add("ID", itemId);
		setItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);
		
		// Re-applies only when the item is found, passing all four selectors so the other slots
		// keep their picks.
		if (setItem.Count > 0) {
			avatarController.changeCostume(itemType, avatarId, setItem[0], hSelector, cSelector, lSelector, rSelector);
		}

		_dic        = null;
		itemData    = null;
		setData     = null;
		setItem     = null;
		param = null;
		
		// Tells Home that the avatar must be redrawn.
		cHome.bReloadAvatar = true;
	}

	/// <summary>
	/// Commit tap. It needs at least one selection since the last reset and a pending change; over
	/// the limit it shows an error and saves nothing.
	/// </summary>
	public void SetExec() {
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);
		
		if(isSelect > 0 && isChange == true) {
			// For example, nowCost 105 with maxCost 100 shows the over-cost dialog and keeps the
			// picks.
			if (nowCost > maxCost) {
				Dictionary<string, string> dic = new Dictionary<string, string>();
				dic.Add(MC_WindowMng.KEY_C_BTN,   Singleton<MC_CommonText>.getInstance.Get("Close"));
				dic.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel") + 
				        Singleton<MC_CommonText>.getInstance.Get("Over"));
				dic.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeOverCost"));
				Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "AvatarOverCost", dic, MC_WindowMng.E_BTN_TYPE.ONE, 0,
				                                                    onWindowClick, onWindowClick, onWindowClick, onWindowClick );
			} else {
				isTapStatus = true;

				//アバター保存
				avatarController.OnResult = Reload;
				avatarController.CommitAvatarItem(avatarCharacterId);
				
				isChange = false;
				isSelect = 0;

				// アイテムのNew表示解除
				int[] nowWearingIds = avatarController.getChanginItemIds();
				AvatarItemModel.UpdateIsNewOff(nowWearingIds);
			}
			isChange = false;
		}
	}

	/// <summary>
	/// Looks up a dialog parent by name, falling back to a second name, then loads the sort-menu
	/// prefab asset and sets its name and active flag.
	/// </summary>
	public void SetViewSort() {
		GameObject objDialogManager = GameObject.Find("DialogManager");
		if(objDialogManager == null) {
			objDialogManager = GameObject.Find("DialogGadgets");
		}
		
		CostumeBoxSortMenu = (GameObject)Resources.Load("Graphics/Avatar/Prefab/AvatarBoxSortMenu");
		CostumeBoxSortMenu.name = "AvatarBoxSortMenu";
		
		CostumeBoxSortMenu.SetActive(true);
	}

	/// <summary>
	/// Item tap. tabPage is the tab and cnt the index of the tapped list sprite
	/// "AvatarSprite{cnt}", which is also used as the index into the slot list for the cost. It
	/// updates the selector, cost, preview and buttons, then finishes in a coroutine callback.
	/// </summary>
	public void ChangeCostume(int tabPage, int cnt, bool isList) {
		
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);
		
		Dictionary<string, System.Object> _dic = new Dictionary<string, System.Object>();
		L_USER_AVATAR_ITEM _tmp = new L_USER_AVATAR_ITEM();
		
		// Counted before the early returns below, so tapping the current head or clothes item
		// still counts as a selection.
		isSelect++;
        string avaterSpriteName = "AvatarSprite" + cnt.ToString();
		
		int SelectId = 0;
		int ItemType = 0;
		bool isOff = false;
		switch(tabPage){
		case 1:
			SelectId = GameObject.Find("AvatarTable").transform.Find(avaterSpriteName).GetComponent<AvatarBoxItem>().ItemId;
			// Head and clothes cannot be removed: tapping the current item returns without
			// changes.
			if(SelectId == hSelector) {
				isOff = true;
				return;
			}
			hSelector = SelectId;
			// Picking the worn item again clears the pending-change flag; IsSetExecButton in the
			// callback recomputes the commit button.
			if(hWearOn == SelectId) {
				isChange = false;
			}
			if(! isOff) {
				hAddCost = CalcCost(costumeHeads, cnt, hAddCost, isOff);
			}
			ItemType = 1;
			break;
		case 2:
			SelectId = GameObject.Find("AvatarTable").transform.Find(avaterSpriteName).GetComponent<AvatarBoxItem>().ItemId;
			if(SelectId == cSelector) {
				isOff = true;
				return;
			}
			cSelector = SelectId;
			if(cWearOn == SelectId) {
				isChange = false;
			}
			if(! isOff) {
				cAddCost = CalcCost(costumeClothes, cnt, cAddCost, isOff);
			}
			ItemType = 2;
			break;
		case 3:
			SelectId = GameObject.Find("AvatarTable").transform.Find(avaterSpriteName).GetComponent<AvatarBoxItem>().ItemId;
			// A hand item tapped again is removed (selector 0); any other tap selects it.
			if(SelectId == rSelector) {
				isOff = true;
				rSelector = 0;
			} else {
				rSelector = SelectId;
			}
			if(rWearOn == SelectId && isOff != true) {
				isChange = false;
			}
			rAddCost = CalcCost(costumeRights, cnt, rAddCost, isOff);
			// Tab 3 is the right hand and uses item type 4; tab 4 is the left hand and uses type
			// 3.
			ItemType = 4;
			break;
		case 4:
			SelectId = GameObject.Find("AvatarTable").transform.Find(avaterSpriteName).GetComponent<AvatarBoxItem>().ItemId;
			if(SelectId == lSelector) {
				isOff = true;
				lSelector = 0;
			} else {
				lSelector = SelectId;
			}
			if(lWearOn == SelectId && isOff != true) {
				isChange = false;
			}
			lAddCost = CalcCost(costumeLefts, cnt, lAddCost, isOff);
			// For the left hand the id used below becomes the selector, 0 after a removal; for the
			// right hand it stays the tapped id.
			SelectId = lSelector;
			ItemType = 3;
			break;
		}
		
		this.GetComponent<MC_AvatarList>().SelectedId = SelectId;

		SetItemLabel(SelectId);

		if(isOff == true) {
			// A removal takes the hand item off the preview; any other pick puts the chosen item
			// on it.
			if(ItemType == 3 || ItemType == 4) {
				SetExecButton(false);
				avatarController.SetOffAvatarItem(ItemType);
			} else {
				isOff = false;
			}
		} else {
			SetExecButton(false);
			avatarController.ChangeAvatarItem(SelectId, ItemType);
		}
		
		itemId   = SelectId;
		itemType = ItemType;
		
		// Same change-button rules as SetChange, but the item is always read from local data by
		// the new itemId.
		Dictionary<string, System.Object> param = new Dictionary<string, System.Object>();
		param.Add("ID", itemId);
		
		List<L_USER_AVATAR_ITEM> itemData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);
		List<L_USER_AVATAR_CHANGE> setData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(param, MC_LocalData.E_CONDITION.AND);
		
		if(itemData != null) {
			if(itemData.Count > 0) {
				if(itemData[0].RANK == itemData[0].MAX_RANK) {
					SetChangeExecButton(true);				// チェイン状態
				} else {
					SetChangeExecButton(false);				// チェイン状態
				}
			} else {
				SetChangeExecButton(false);
			}
			
			if(setData != null) {
				if(setData.Count > 0) {
					if(setData[0].IS_CHANGE == 1) {
						SetImageChangeExecButton(false);
					} else {
						SetImageChangeExecButton(true);
					}
				} else {
					SetImageChangeExecButton(true);
				}
			} else {
				SetChangeExecButton(false);
			}
		} else {
			SetChangeExecButton(false);
		}
		
		// Moves the selection marker to the tapped entry, or hides it on a removal.
		SetTabPageSelector(cnt, SelectId, isOff);
		
		// Runs once the preview has finished changing: it releases the tap guards, recomputes
		// commit, re-applies the costume and restores the model position.
		StartCoroutine(avatarController.checkChangeAvatar(
			delegate() {
				OnTapping = false;
				
				IsSetExecButton();
	
				isTapStatus = false;
				// 選び直した場合は、アイテム取得しにいかない
				if(isOff == true) {
					// A removed hand item is applied as null so that slot is drawn empty.
					if(ItemType == 3) {
						avatarController.changeCostume(ItemType, avatarId, null, hSelector, cSelector, lSelector, rSelector);
					} else if (ItemType == 4) {
						avatarController.changeCostume(ItemType, avatarId, null, hSelector, cSelector, lSelector, rSelector);
					} 
					isChange = true;
					SetChangeExecButton(false);
				} else {
					_dic.Add("ID", SelectId);
					// Takes the first match, so the selected id must exist in local data.
					_tmp = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(_dic, MC_LocalData.E_CONDITION.AND)[0];
					avatarController.changeCostume(ItemType, avatarId, _tmp, hSelector, cSelector, lSelector, rSelector);
					
					isChange = true;
				}
				
				avatarController.userAvatar.transform.localPosition = new Vector3(0f, 0.95f, 0f);
		    })
		);
	}
	
	/// <summary>
	/// Sets isChange when any selector differs from the worn item and enables commit unless another
	/// character already wears one of the new items. For example, hWearOn 10 and hSelector 12 give
	/// setOnId {12,0,0,0}.
	/// </summary>
	public void IsSetExecButton() {
		isChange = false;
		int[] setOnId = new int[4];
		// A head or clothes worn id of 0 means nothing is saved there, so that slot never counts
		// as changed; hand slots also count a removal (selector 0).
		if(hWearOn != 0 && hWearOn != hSelector) {
			isChange = true;
			setOnId[0] = hSelector;
		}
		if(cWearOn != 0 && cWearOn != cSelector) {
			isChange = true;
			setOnId[1] = cSelector;
		}
		if(lWearOn != lSelector) {
			isChange = true;
			setOnId[2] = lSelector;
		}
		if(rWearOn != rSelector) {
			isChange = true;
			setOnId[3] = rSelector;
		}
		
		bool isItemOn = checkItemWearOn(setOnId);
		if(isItemOn) {
			SetExecButton(false);
		} else {
			SetExecButton(isChange);
		}
	}
	
	/// <summary>
	/// The commit button's interactable state stands for "uncommitted changes" in the back and
	/// character-icon handlers.
	/// </summary>
	public bool checkSetExecButton() {
		return base.gameObject.transform.Find("Button").GetComponent<Button>().interactable;
	}
	
	/// <summary>
	/// Returns true at the first avatar of another character that has one of the chosen ids in the
	/// same slot. Hand slots skip avatars whose id there is 0; unchanged slots pass 0.
	/// </summary>
	private bool checkItemWearOn(int[] setOnIds) {
		bool isOn = false;
		
		foreach (var item in allAvatarList)
		{
			if(item.HAIR_ID == setOnIds[0] && item.CHARACTER_ID != avatarCharacterId) {
				isOn = true;
				break;
			}
			if(item.CLOTHE_ID == setOnIds[1] && item.CHARACTER_ID != avatarCharacterId) {
				isOn = true;
				break;
			}
			if(item.LEFT_ID != 0 && item.LEFT_ID == setOnIds[2] && item.CHARACTER_ID != avatarCharacterId) {
				isOn = true;
				break;
			}
			if(item.RIGHT_ID != 0 && item.RIGHT_ID == setOnIds[3] && item.CHARACTER_ID != avatarCharacterId) {
				isOn = true;
				break;
			}
		}
		return isOn;
	}
	
	public bool checkStatus() {
		return OnTapping;
	}
	
	/// <summary>
	/// Updates nowCost for a pick in one slot and returns the cost to remember for that slot. On
	/// the first pick (beforeAddCost below 0) it removes the cost of the slot's worn item;
	/// afterwards it removes the previous pick's cost.
	/// </summary>
	private int CalcCost(List<L_USER_AVATAR_ITEM> datas, int area, int beforeAddCost, bool isOff) {
		
		List<int> charactorIds = new List<int>();
		charactorIds.Add(avatarCharacterId);
		
		if(beforeAddCost < 0) {
			foreach (var item in datas)
			{
				// Any item in this slot list that matches one of the avatar's four saved ids
				// counts as worn, which in practice is the slot's own worn item.
				if(avatarList[0].HAIR_ID == item.ID || avatarList[0].CLOTHE_ID == item.ID || avatarList[0].LEFT_ID == item.ID || avatarList[0].RIGHT_ID == item.ID) {
					nowCost -= item.ITEM_COST;
				}
			}
		} else {
			nowCost -= beforeAddCost;
		}
		
		// Example: nowCost 50 with a worn head costing 20 and a pick costing 35 gives 65 and
		// returns 35; a next pick costing 10 gives 65 - 35 + 10 = 40.
		if(isOff == false) {
			// When area is past the end of the list nothing is added, and the incoming value is
			// returned unchanged.
			if(datas.Count > area) {
				nowCost += datas[area].ITEM_COST;
				beforeAddCost = datas[area].ITEM_COST;
			}
		} else {
			beforeAddCost = 0;
		}
		// The total never drops below 0 on screen or in the limit check.
		if(nowCost < 0) {
			nowCost = 0;
		}
		
		SetCoitWindowText(nowCost, maxCost);
		return beforeAddCost;
	}
	
	/// <summary>
	/// When the settings are marked isFirst, the character filter is narrowed to the current
	/// character. For example, id 3 gives {0,0,1,0,0,0,0}; the id-20 flag is always cleared.
	/// </summary>
	public void SetCostumeBoxSort() {
		if(costumeBoxSort.isFirst == true) {
			for ( int i = 0; i < costumeBoxSort.SortCharacter.Length; i++) {
				if (avatarCharacterId == i+1) {
					costumeBoxSort.SortCharacter[i] = 1;
				} else {
					costumeBoxSort.SortCharacter[i] = 0;
				}
			}
		}
		
		isFirstSortEnd = true;
	}
	
	/// <summary>
	/// Copies element by element, so newData's arrays must be at least as long as oldData's;
	/// SortType is assigned, so both objects then share one array.
	/// </summary>
	public void CopyCostumeBoxSort(AvatarBoxSort newData, AvatarBoxSort oldData) {
		for ( int i = 0; i < oldData.SortCharacter.Length; i++) {
			newData.SortCharacter[i] = oldData.SortCharacter[i];
		}
		newData.SortSetting = oldData.SortSetting;
		for ( int i = 0; i < oldData.SortItme.Length; i++) {
			newData.SortItme[i] = oldData.SortItme[i];
		}
		newData.SortColumn  = oldData.SortColumn;
		newData.SortType    = oldData.SortType;
	}
	
	/// <summary>
	/// Sets the favorite flag on the matching item in the current tab's list and updates its lock
	/// icon; nothing is saved here.
	/// </summary>
	public void SetLockData(int itemId, bool isLock) {
		List<L_USER_AVATAR_ITEM> setPageItem = new List<L_USER_AVATAR_ITEM>();
		switch(TabPage){
		case 1:
			setPageItem = costumeHeads;
			break;
		case 2:
			setPageItem = costumeClothes;
			break;
		case 3:
			setPageItem = costumeRights;
			break;
		case 4:
			setPageItem = costumeLefts;
			break;
		}
		for (int i = 0; i < setPageItem.Count; i++) {
			if(setPageItem[i].ID == itemId) {
				if(isLock == true) {
					setPageItem[i].FAVORITE = 1;
				} else {
					setPageItem[i].FAVORITE = 0;
				}
				SetLockView(itemId, isLock);
			}
		}
	}
	
	/// <summary>
	/// Clears the New flag on the matching item in the current tab's list only.
	/// </summary>
	public void SetOffNew(int itemId) {
		List<L_USER_AVATAR_ITEM> setPageItem = new List<L_USER_AVATAR_ITEM>();
		switch(TabPage){
		case 1:
			setPageItem = costumeHeads;
			break;
		case 2:
			setPageItem = costumeClothes;
			break;
		case 3:
			setPageItem = costumeRights;
			break;
		case 4:
			setPageItem = costumeLefts;
			break;
		}
		for (int i = 0; i < setPageItem.Count; i++) {
			if(setPageItem[i].ID == itemId) {
				setPageItem[i].IS_NEW = 0;
			}
		}
	}
	
	/// <summary>
	/// Opens the sort menu: it hides the 3D world, marks the page busy and blocks back, and places
	/// a new menu instance under this page, 45 units lower.
	/// </summary>
	public void OnOptionButtonClick() {
		if(isTapStatus == true) {
			return;
		}
		
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);
		
		worldObj.SetActive(false);
		StopCoroutine("onLongTapDuration");
		isBackButton = true;
		isTapStatus = true;

		var parentObj = gameObject;
		GameObject objBoxSortMenuPrefab = (GameObject)Resources.Load("Graphics/Avatar/Prefab/AvatarBoxSortMenu");
		CostumeBoxSortMenu = (GameObject)GameObject.Instantiate(objBoxSortMenuPrefab);

        CostumeBoxSortMenu.GetComponent<AvatarBoxSortMenu>().pageParent = this.gameObject.name;
		CostumeBoxSortMenu.name = "AvatarBoxSortMenu";
		
		CostumeBoxSortMenu.SetActive (true);
		
		CostumeBoxSortMenu.transform.SetParent (parentObj.transform);
		CostumeBoxSortMenu.transform.localPosition -= new Vector3 (0f, 45f, 0f);
		CostumeBoxSortMenu.transform.localScale = Vector3.one;
	}
	
	public void ViewOptionButton() {
		GameObject navigation = base.gameObject.transform.Find("NavigationBar").gameObject;
		GameObject optionButton = navigation.transform.Find("OptionButton").gameObject;
		optionButton.transform.Find("Text").GetComponent<Text>().text = OptionButtomLabel;
	}
	
	public string getOptionButtomLabel() {
		return OptionButtomLabel;
	}
	
	/// <summary>
	/// Called when the sort menu closes. An applied sort reruns Init as a reload, which keeps the
	/// picks and clears the busy flag at its end; a cancel clears it here.
	/// </summary>
	public void SetSortMenuClose(bool isSort) {
		if(isSort == true) {
			isReload = true;
			Init();
		} else {
			isTapStatus = false;
		}
		
		isBackButton = false;

		Destroy(CostumeBoxSortMenu);
		worldObj.SetActive(true);
	}
	
	/// <summary>
	/// The selected tab gets its highlight sprite and becomes untappable; the other tabs stay
	/// tappable. dictTabImage must already be filled by InitLoad.
	/// </summary>
	public void SetTabPageView(int tabPage) {
		if(tabSelect == null) {
			tabSelect = base.gameObject.transform.Find("tabSelect").gameObject;
		}
		
		for (int idx = 1; idx <= 4; idx++) {
			var subName = "tab" + idx;

			var tmpKey = "tab" + idx.ToString( "D2" );
			if ( idx == tabPage ) {
				tabSelect.GetComponent<Image>().sprite = dictTabImage[tmpKey];			// タグスプライトの変更
				GameObject.Find ("tab").transform.Find (subName).GetComponent<Button> ().interactable = false;
			} else {
				GameObject.Find ("tab").transform.Find (subName).GetComponent<Button> ().interactable = true;
			}
		}
	}
	
	/// <summary>
	/// Hides the marker on every list sprite, then shows it on the tapped one only when it was not
	/// removed and its item id equals a nonzero SelectId.
	/// </summary>
	public void SetTabPageSelector(int cnt, int SelectId, bool isOff) {
        string avatarSpriteName = "AvatarSprite" + cnt.ToString();
		// Returns early when the tapped sprite has no marker child.
		if(GameObject.Find ("AvatarTable").transform.Find ( avatarSpriteName).transform.Find ("select") == null ) {
			return;
		}

		for (int i = 0; i < this.GetComponent<MC_AvatarList>().AvatarSpriteComponentList.Count; i++) {
			if(this.GetComponent<MC_AvatarList>().AvatarSpriteComponentList[i].gameObject.transform.Find("select") != null) {
				this.GetComponent<MC_AvatarList>().AvatarSpriteComponentList[i].gameObject.transform.Find("select").gameObject.SetActive(false);
			}
		}
		
		int itemId = GameObject.Find ("AvatarTable").transform.Find ( avatarSpriteName).GetComponent<ChangeItem>().ItemId;

		if (isOff == true) {
			GameObject.Find ("AvatarTable").transform.Find ( avatarSpriteName).transform.Find ("select").gameObject.SetActive (false);
		} else if (SelectId != 0 && itemId == SelectId) {
			GameObject.Find ("AvatarTable").transform.Find ( avatarSpriteName).transform.Find ("select").gameObject.SetActive (true);
		} else {
			GameObject.Find ("AvatarTable").transform.Find ( avatarSpriteName).transform.Find ("select").gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Shows the label, a space, then "current/max", for example 65/100.
	/// </summary>
	public void SetCoitWindowText(int min, int max) {
		string label = Singleton<MC_CommonText>.getInstance.Get("Costume_Cost") + " " + min + "/" + max;
		base.gameObject.transform.Find("Cost").transform.Find("Text").GetComponent<Text>().text = label;
	}
	
	/// <summary>
	/// This interactable state is also the flag read by checkSetExecButton.
	/// </summary>
	public void SetExecButton(bool isView) {
		base.gameObject.transform.Find ("Button").GetComponent<Button>().interactable = isView;
	}
	
	public void SetChangeExecButton(bool isView) {
		base.gameObject.transform.Find("ChangeButton").gameObject.SetActive(isView);
	}
	
	public void SetImageChangeExecButton(bool isView) {
		Sprite sprite = null;
		if(isView == true) {
			sprite = Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "change_clothes.png");
		} else {
			sprite = Singleton<GX_Sprite>.getInstance.getSprite ("MC_Costume", "change_clothes_off.png");
		}
		base.gameObject.transform.Find("ChangeButton").gameObject.GetComponent<Image>().sprite = sprite;
	}
	
	/// <summary>
	/// Sets the change button for itemId. It is visible only when the item is found at its maximum
	/// rank, and shows the "off" image when a change record with flag 1 exists.
	/// </summary>
	public void SetChange() {
		
		Dictionary<string, System.Object> param = new Dictionary<string, System.Object>();
		param.Add("ID", itemId);
		List<L_USER_AVATAR_ITEM> itemData = new List<L_USER_AVATAR_ITEM>();
		List<L_USER_AVATAR_CHANGE> setData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(param, MC_LocalData.E_CONDITION.AND);
		
		// The in-memory list is searched first and stops at the first match; local data is used
		// only when that list is null or empty.
		if(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem != null) {
			if(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count > 0) {
				for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count; i++) {
					if(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID == itemId) {
						itemData.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
						break;
					}
				}
			} else {
				itemData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);
			}
		} else {
			itemData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(param, MC_LocalData.E_CONDITION.AND);
		}
		
		if(itemData != null) {
			if(itemData.Count > 0) {
				if(itemData[0].RANK == itemData[0].MAX_RANK) {
					SetChangeExecButton(true);				// チェイン状態
				} else {
					SetChangeExecButton(false);				// チェイン状態
				}
			} else {
				SetChangeExecButton(false);
			}
			
			if(setData != null) {
				if(setData.Count > 0) {
					if(setData[0].IS_CHANGE == 1) {
						SetImageChangeExecButton(false);
					} else {
						SetImageChangeExecButton(true);
					}
				} else {
					SetImageChangeExecButton(true);
				}
			} else {
				SetChangeExecButton(false);
			}
		} else {
			SetChangeExecButton(false);
		}
	}

    public void SetLavelOnSort(string label) {
        base.gameObject.transform.Find("ListBox").transform.Find("Text").GetComponent<Text>().text = label;
	}
	
	public void SetLockView(int itemId, bool isView) {
		GameObject obj;
		nowSetItemObjs.TryGetValue(itemId, out obj);
		
		if(obj != null) {
			obj.transform.Find("Lock").gameObject.SetActive(isView);
		}
	}
	
	/// <summary>
	/// Shows the item name plus, for head and clothes, the skill explanation, or for hand items,
	/// the skill name. Id 0 or an id not in the current tab gives an empty label.
	/// </summary>
	public void SetItemLabel(int itemId) {
		if(ItemDataLabel == null) {
			// The text component is looked up once and cached.
			ItemDataLabel = GameObject.Find("ItemDataText").GetComponent<Text>();
		}
		
		string itemLabel;
		
		if(itemId == 0) {
			itemLabel = string.Empty;
		} else {
			L_USER_AVATAR_ITEM setItem;
			nowSetItems.TryGetValue(itemId, out setItem);
			
			if(setItem == null) {
				itemLabel = string.Empty;
			} else if(setItem.AVATAR_ITEM_TYPE == 1 || 
			          setItem.AVATAR_ITEM_TYPE == 2) {
				itemLabel = setItem.ITEM_NAME + "\n" + setItem.PRIMARY_SKILL_EXPLAIN;
			} else {
				itemLabel = setItem.ITEM_NAME + "\n" + setItem.PRIMARY_SKILL_NAME;
			}
		}
		ItemDataLabel.text = itemLabel;
	}
	
	/// <summary>
	/// Character icon tap. With uncommitted changes it stores the target and asks first, with
	/// OnTapping left set until the dialog is answered. Otherwise it switches the preview to that
	/// character's avatar and rebuilds the page in a callback.
	/// </summary>
	public void OnButtonCharacterIconClick(int characterId) {
		if( OnTapping ) {
			return;
		}
		OnTapping = true;
		
		if ( checkSetExecButton() == true ) {
			ChangeCharacterId = characterId;
			isCharachange = true;
			createDialog();
		} else {
			// Tapping the character already being edited only releases the guard.
			if (avatarCharacterId == characterId) {
				OnTapping = false;
				return;
			}
			
			// Lets the next SetSort re-narrow the character filter to the new character.
			isFirstSortEnd = false;
			avatarCharacterId = characterId;
			Singleton<MC_GameMaster>.getInstance.avatarCharacterId = avatarCharacterId;
			List<L_USER_AVATAR> tmpAvatarList = null;
			
			// Selections and worn ids are cleared before the new avatar loads; SetCostumeItems
			// refills them from that avatar's outfit.
			hSelector  = 0;
			cSelector  = 0;
			lSelector  = 0;
			rSelector  = 0;
			isSelect   = 0;
			hWearOn    = 0;
			cWearOn    = 0;
			lWearOn    = 0;
			rWearOn    = 0;
			this.GetComponent<MC_AvatarList>().SelectedId = 0;
			// The first returned avatar is used, so a non-null list must have at least one entry.
			tmpAvatarList = avatarController.GetAvatarList(characterId);
			
			if(tmpAvatarList != null) {
				SetExecButton(false);
				avatarId = tmpAvatarList[0].ID;
				if (SetOncharacterId == tmpAvatarList[0].CHARACTER_ID) {
					isChangeCharacter = false;
				} else {
					isChangeCharacter = true;
				}
				this.characterId = tmpAvatarList[0].CHARACTER_ID;
				avatarCharacterId = characterId;
				Singleton<MC_GameMaster>.getInstance.avatarCharacterId = avatarCharacterId;
				
				//アバター切り替え
				isChange = true;
				avatarController.ChangeAvatarChara(avatarId);
				StartCoroutine(avatarController.checkChangeAvatar(
					delegate() {
						// Runs when the preview switch finishes and repeats Init's rebuild steps
						// for the new character.
						OnTapping = false;
						
						avatarController.userAvatar.transform.localPosition = new Vector3(0f, 0.95f, 0f);
						
						//所持コスト再計算
						//自分の持っているアバターようのデータを使って計算（UserID/CharacterId）
						SetCostumeItems();
						SetCoitWindowText(nowCost, maxCost);
						
						//アバター表示
						List<L_USER_AVATAR_ITEM> setPageItem = new List<L_USER_AVATAR_ITEM>();
						int selectedId = 0;
						switch(TabPage){
						case 1:
							setPageItem = costumeHeads;
							selectedId = hSelector;
							break;
						case 2:
							setPageItem = costumeClothes;
							selectedId = cSelector;
							break;
						case 3:
							setPageItem = costumeRights;
							selectedId = rSelector;
							break;
						case 4:
							setPageItem = costumeLefts;
							selectedId = lSelector;
							break;
						}

						itemType = TabPage;
						itemId = selectedId;
						
						// nowCostumeの更新
						nowCostume = setPageItem;

						nowSetItems.Clear();
						for (int i = 0; i < nowCostume.Count; i++) {
							nowSetItems.Add(nowCostume[i].ID, nowCostume[i]);
						}

						SetItemLabel(itemId);
						SetTabPageView(TabPage);
						
						//現在着中しているアイテムによって、実行ボタンをデフォルトで変更
						SetChange();
						
						// リストボックスの項目を更新
						StartCoroutine(this.GetComponent<MC_AvatarList>().setupSort());
						this.GetComponent<MC_AvatarList>().ResetScrollBarValue();
					})
				);
			}
		}
	}

	/// <summary>
	/// Enabled icons are tappable and white; disabled ones are gray and not tappable.
	/// </summary>
	public void turnIconsDisplay(GameObject targetGameObj, bool enableFlag){
		if (enableFlag) {
			targetGameObj.GetComponent<Button> ().interactable = true;
			targetGameObj.GetComponent<Image> ().color = Color.white;
		} else {
			targetGameObj.GetComponent<Button> ().interactable = false;
			targetGameObj.GetComponent<Image> ().color = Color.gray;
		}
	}
	
	/// <summary>
	/// Leaves CONNECTING for DRAW at once.
	/// </summary>
	private void _updateConnecting() {
		this.ePhase = E_PHASE.DRAW;
	}

	private void _updateWait()
	{	
	}

	/// <summary>
	/// Routes dialog results by window name; every branch closes the top window first.
	/// </summary>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		switch( go.name ){
		case "CanBeAvatarChange":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			
			// Disabled before acting, so checkSetExecButton reads false during the steps that
			// follow.
			SetExecButton(false);
			
			// はいボタン押下時
			if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE) {
				//実行
				SetExec();
			} else {
				// Declined while a character switch was pending: the guards are cleared and the
				// switch is retried. With commit now disabled it goes ahead, and the unsaved picks
				// are dropped.
				if(isCharachange == true) {
					isCharachange = false;
					OnTapping = false;
					OnButtonCharacterIconClick (ChangeCharacterId);
					ChangeCharacterId = 0;
				} else {
					// 戻るボタン押下時
					Home cHome = GetComponentInParent<Home>();
					cHome.GetComponent<Home>().playSe_Button(true);
					
					// アバター変更かどうか判定
					bool isSetEndDetails = SetEndDetails(false);
					if ( isSetEndDetails == true) {
						// アバター変更ならば、ボタンアクションはデフォルトのまま
						isBackButton = false;
						this.GetComponent<Avatar>().avatarView(true);
					} else {
						if(Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
							cHome.changePage(Home.E_PAGE.QUEST_STAGE_SELECT);
                        } else {
							cHome.changePage(Home.E_PAGE.AVATAR_MENU);
						}						
						isBackButton = false;
						this.ePhase = E_PHASE.ACT_OUT;
					}
				}
			}
			break;
		case "Message_NoSelectCard":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		// After a successful commit, the pending action continues in this order: back, home,
		// character switch, otherwise an in-place refresh.
		case "AvatarChangeComplete":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			if(isBack == true) {
				// 戻るボタン押下時
				Home cHome = GetComponentInParent<Home>();
				cHome.GetComponent<Home>().playSe_Button(true);
				
				bool isSetEndDetails = SetEndDetails(false);
				if ( isSetEndDetails == true) {
					isBackButton = false;
					this.GetComponent<Avatar>().avatarView(true);
				} else {
					if(Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
						cHome.changePage(Home.E_PAGE.QUEST_STAGE_SELECT);
					} else {
						cHome.changePage(Home.E_PAGE.AVATAR_MENU);
					}
					isBackButton = false;
					this.ePhase = E_PHASE.ACT_OUT;
				}
			} else if(isHome == true) {
				// ホーム遷移（キャラクター共通処理を呼ぶ）
				Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
				
				// A temporary object carries only the stored footer button name into the footer
				// handler and is destroyed right after.
				GameObject footerBtn = new GameObject();
				footerBtn.name = cFooter.bFooterButtonName;
				cFooter.cbFooterButton(footerBtn);
				Destroy (footerBtn);
				
			} else if(isCharachange == true) {
				// キャラクター変更系
				isCharachange = false;
				OnTapping = false;
				isTapStatus = false;
				OnButtonCharacterIconClick (ChangeCharacterId);
				ChangeCharacterId = 0;
			} else {
				// 更新
				hAddCost = -1;
				cAddCost = -1;
				lAddCost = -1;
				rAddCost = -1;
				hWearOn = 0;
				cWearOn = 0;
				lWearOn = 0;
				rWearOn = 0;
				isSelect = 0;
				costumeHeads.Clear();
				costumeClothes.Clear();
				costumeLefts.Clear();
				costumeRights.Clear();
				
				isReload = false;
				OnTapping = false;
				isTapStatus = false;
				
				this.GetComponent<MC_AvatarList>().SelectedId = 0;
				SetCostumeItems();
				SetCoitWindowText(nowCost, maxCost);
				StartCoroutine(this.GetComponent<MC_AvatarList>().setupSort());
				SetExecButton(false);
			}
			// Uses the Home reference cached in Start, since the branch locals are out of scope
			// here.
			cHome.bReloadAvatar = true;
			break;
		// Only closes the window; the picks and cost stay as they were.
		case "AvatarOverCost":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		default:
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		}
	}

}
