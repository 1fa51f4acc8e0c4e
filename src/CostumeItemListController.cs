/*
 * Drives a paged costume list: SetSort reads the user's avatar items from local data, filters them
 * by the saved character and item-type settings, and orders them; three 15-slot grids of icons
 * then show the previous, current and next page side by side. ItemListTable maps each position key
 * to one of the three grid objects. Paging tweens two grids and then rotates the keys, so a grid
 * object moves between positions while its icon dictionaries stay tied to its own name. Fill
 * coroutines report progress through isCenterEnd, isRightEnd and isLeftEnd, and the slide
 * coroutines wait on these before moving the incoming grid. isTapStatus blocks swipes and button
 * paging while a slide, a reload or the sort menu is in progress.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using Object = UnityEngine.Object;


/// <summary>
/// 衣装選択画面 基礎管理
/// </summary>
public class CostumeItemListController : SceneController
{
	//アイテムリストPosition
	protected const string ITEMLIST_POSITION_CENTER = "Center";
	/// <summary>
	/// These three strings are the keys of ItemListTable and the Place argument of
	/// CreateItemTables; any other Place falls back to the center grid name and position.
	/// </summary>
	protected const string ITEMLIST_POSITION_LEFT = "Left";
	protected const string ITEMLIST_POSITION_RIGHT = "Right";

	//1ページの表示アイテム数
	protected const int ITEMLIST_PAGE_ITEM_CNT = 15;
	
	//テーブル座標
	public Vector3 LeftPosition = new Vector3(-1136, 200, 0);
	/// <summary>
	/// Local positions of the grid objects in each slot; SetRightItemList and SetLeftItemList
	/// re-apply these, and the slide coroutines put the recycled grid back on one of them.
	/// </summary>
	public Vector3 RightPosition = new Vector3(650, 200, 0);
	public Vector3 CenterPosition = new Vector3(-240, 200, 0);


	public GameObject SortBoxPrefab;
	public GameObject ListItemPrefab;

	/// <summary>
	/// Page count derived from the filtered item count by SetPageInfo; it is never less than 1.
	/// </summary>
	private int TotalPage;

	/// <summary>
	/// Slot objects for each grid, keyed "ItemIcon001" to "ItemIcon015". The fill coroutines pick a
	/// dictionary by the parent grid's object name, not by its position key, because the grids
	/// change positions after every slide.
	/// </summary>
	private Dictionary<string,GameObject> Table02Objects = new Dictionary<string, GameObject>();
	private Dictionary<string,GameObject> Table03Objects = new Dictionary<string, GameObject>();
	private Dictionary<string,GameObject> Table01Objects = new Dictionary<string, GameObject>();

	private Dictionary<string,UI2DSprite> Table02Sprites = new Dictionary<string, UI2DSprite>();
	private Dictionary<string,UI2DSprite> Table03Sprites = new Dictionary<string, UI2DSprite>();
	private Dictionary<string,UI2DSprite> Table01Sprites = new Dictionary<string, UI2DSprite>();
	
	/// <summary>
	/// Icon sprites cached by asset name and shared by all three grids, so an icon is loaded from
	/// the asset bundle only once while this component lives.
	/// </summary>
	private Dictionary<string,Sprite> ItemIconSprites = new Dictionary<string, Sprite>();
	
	/// <summary>
	/// Slots per page and items per page; the page math in SetPageInfo and the fill coroutines all
	/// divide or multiply by this value.
	/// </summary>
	protected int PAGE_MAX = ITEMLIST_PAGE_ITEM_CNT;

	/// <summary>
	/// Current position-to-grid mapping. Entries are added once by CreateItemTables and rearranged
	/// by SlideNextPage and SlidePrevPage; SetCenterItemList expects a Center entry to exist.
	/// </summary>
	public Dictionary<string,GameObject> ItemListTable = new Dictionary<string, GameObject>();

	/// <summary>
	/// One-based page shown in the center grid; the right grid shows nowPage + 1 and the left grid
	/// shows nowPage - 1.
	/// </summary>
	protected int nowPage = 1;

	/// <summary>
	/// Only the x components are used, as iTween target x values for the grid leaving the center
	/// and for the grid arriving there.
	/// </summary>
	public Vector3 NextTweenPos = new Vector3(-2f, 0, 0);
	public Vector3 PrevTweenPos = new Vector3(2f, 0, 0);
	public Vector3 CurrentTweenPos = new Vector3(-0.425f, 0, 0);

	/// <summary>
	/// False while the matching fill coroutine is running; the slide coroutines and InitLoad poll
	/// these, and RestartCreateTables resumes the first one that is still false.
	/// </summary>
	private bool isCenterEnd = true;
	private bool isRightEnd = true;
	private bool isLeftEnd = true;
	
	public CostumeBoxSort costumeBoxSort;
	public CostumeBoxSort costumeBoxSortSaveData;
	public bool isFinalize;
	
	private bool isTap = false;

	/// <summary>
	/// The filtered and sorted list from the last SetSort call; every fill coroutine indexes into
	/// this same list, so page contents stay consistent between grids.
	/// </summary>
	private List<BrireFen.WebApi.L_USER_AVATAR_ITEM> vUserAvatarItem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

	public List<GameObject> ItemList = new List<GameObject>();

	private string OptionButtomLabel = string.Empty;

	public int userId;
	
	private UserModel uModel = new UserModel();

	private bool isSwipeEvent  = true;

	private GameObject CostumeBoxSortMenu;
	/// <summary>
	/// Total item count of the first SetSort after a reset; it is set only while it is 0 and is
	/// cleared in OnDisable.
	/// </summary>
	private int CostumeMax;
	public bool isCostSort;
	public bool isTapStatus;
	public bool isInitEnd;

	/// <summary>
	/// Makes costumeBoxSort a working copy of the settings held by AvatarController, so the sort
	/// menu can change it without touching the saved copy until SetSortMenuClose.
	/// </summary>
	void Awake()
	{
		//ソート設定の初期化
		costumeBoxSort = new CostumeBoxSort();
		costumeBoxSortSaveData = SingletonMonoBehaviour<AvatarController>.Instance.GetCostumeBoxSort();
		CopyCostumeBoxSort(costumeBoxSort,costumeBoxSortSaveData);

	}
	
	/// <summary>
	/// Caches the local user's id; isInitEnd stays false until InitLoad has filled the center page.
	/// </summary>
	void Start()
	{
		BrireFen.WebApi.U_STATUS us = uModel.GetLocalUserStatus();
		userId = us.USERID;

		isInitEnd = false;
	}


	/// <summary>
	/// ひもつきアイテムリスト削除
	/// </summary>
	public IEnumerator ItemListFinalize()
	{
		// Destroys every object registered through AddItemList. Destroy takes effect later in the
		// frame, so the loop yields until the object reports itself destroyed before moving on,
		// and the list is cleared only after all of them are gone.
		foreach (var obj in ItemList)
		{
			Destroy(obj);
			while (obj)
			{
				yield return 0;
			}
		}
		ItemList.Clear();
		yield break;
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// SetEndDetails returns true when a detail screen is found, and in that case the detail screen
	/// is told to end. Unsubscribing the swipe handler and finalizing the scene happen only when no
	/// detail screen was open and isFinalize is not already set.
	/// </summary>
	void OnDisable()
	{
		CostumeMax = 0;
		bool isDetailEnd = SetEndDetails(true);
		if (!isDetailEnd)
		{
			isSwipeEvent = false;
			Gesture.onDraggingEndE -= OnSwipeWindowPaging;
			if (!isFinalize)
			{
				FinalizeScene();
			}
		}
	}

	/// <summary>
	/// Builds the PAGE_MAX slot objects of one grid the first time that position is requested, then
	/// marks the position's create flag done and runs the callback. If ItemListTable already has
	/// the position, nothing is built and the callback runs at once; after a slide this path just
	/// triggers the refill of the recycled grid.
	/// </summary>
	protected System.Collections.IEnumerator CreateItemTables(string Place,System.Action callback)
	{
		Log4u.CheckRapTime("@@@@__ CreateItemTables 開始");
		
		string ParentName = string.Empty;
		Vector3 pos;
		if (Place == ITEMLIST_POSITION_CENTER){
			isCreateCenterTableEnd = false;
			ParentName = "ItemListTable02";
			pos = CenterPosition;
		}else if (Place == ITEMLIST_POSITION_RIGHT){
			isCreateRightTableEnd = false;
			ParentName = "ItemListTable03";
			pos = RightPosition;
		}else if (Place == ITEMLIST_POSITION_LEFT){
			isCreateLeftTableEnd = false;
			ParentName = "ItemListTable01";
			pos = LeftPosition;
		}else{
			ParentName = "ItemListTable02";
			pos = CenterPosition;
		}

		GameObject ParentObj;
		// A missing key leaves ParentObj null, which is what selects the build path below.
		ItemListTable.TryGetValue(Place, out ParentObj);
		if (ParentObj == null){
			ParentObj = gameObject.SearchChild(ParentName);
			// Slots are named ItemIcon001 through ItemIcon015 with D3 zero padding. A name already
			// in the grid's dictionary is skipped, so a restarted build does not duplicate slots.
			for (int i = 0; i < PAGE_MAX; i++){
				int Cnt = i + 1;
				string CloneName = "ItemIcon" + Cnt.ToString("D3");

				if(Place == ITEMLIST_POSITION_CENTER){
					if (!Table02Objects.ContainsKey(CloneName)) {
						GameObject Clone = Instantiate(ListItemPrefab, ParentObj);
						Clone.SetActive(true);
						Clone.name = CloneName;
						Table02Objects.Add(CloneName, Clone);
						Table02Sprites.Add(CloneName, Clone.GetComponent<UI2DSprite>());
					}
				}else if(Place == ITEMLIST_POSITION_RIGHT){
					if (!Table03Objects.ContainsKey(CloneName)) {
						GameObject Clone = Instantiate(ListItemPrefab, ParentObj);
						Clone.SetActive(true);
						Clone.name = CloneName;
						Table03Objects.Add(CloneName, Clone);
						Table03Sprites.Add(CloneName, Clone.GetComponent<UI2DSprite>());
					}
				}else if(Place == ITEMLIST_POSITION_LEFT){
					if (!Table01Objects.ContainsKey(CloneName)) {
						GameObject Clone = Instantiate(ListItemPrefab, ParentObj);
						Clone.SetActive(true);
						Clone.name = CloneName;
						Table01Objects.Add(CloneName, Clone);
						Table01Sprites.Add(CloneName, Clone.GetComponent<UI2DSprite>());
					}
				}

				while (CloneName == null)
				{
					yield return 0;
				}


				// The grid is re-laid out and placed after every slot, so the partly built grid is
				// already arranged if the coroutine is interrupted.
				ParentObj.GetComponent<UIGrid>().Reposition();
				ParentObj.transform.localPosition = pos;

			}
			// Add throws if the key already exists, so this line is reached only on the build
			// path, where the lookup above found no entry.
			ItemListTable.Add(Place, ParentObj);
		}

		// Clearing these flags at the start and setting them here lets RestartCreateTables detect
		// and repeat a build that did not finish.
		if (Place == ITEMLIST_POSITION_CENTER){
			isCreateCenterTableEnd = true;
		}else if (Place == ITEMLIST_POSITION_RIGHT){
			isCreateRightTableEnd = true;
		}else if (Place == ITEMLIST_POSITION_LEFT){
			isCreateLeftTableEnd = true;
		}

		Log4u.CheckRapTime("@@@@__ CreateCenterItemTables 終了");
		callback();
	}

	/// <summary>
	/// Returns the user's avatar items filtered and ordered by costumeBoxSort, and as side effects
	/// sets isCostSort, OptionButtomLabel and, when it is 0, CostumeMax.
	/// </summary>
	public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> SetSort()
	{
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> lAvatarItemDatas;
		SqlCondition sqlCon = new SqlCondition ();
		// Reloads the working settings from the saved copy first, so edits left in costumeBoxSort
		// by an open or cancelled menu never affect the query.
		CopyCostumeBoxSort(costumeBoxSort,costumeBoxSortSaveData);

		// Maps the seven character check flags to character ids: flags 0 to 5 give ids 1 to 6 and
		// flag 6 gives id 20. For example, flags {1,0,1,0,0,0,1} give the list {1,3,20}.
		List<int> sortCharactorList = new List<int>();
		if(costumeBoxSort.SortCharacter[0] == 1){
			sortCharactorList.Add(1);
		}
		if(costumeBoxSort.SortCharacter[1] == 1){
			sortCharactorList.Add(2);
		}
		if(costumeBoxSort.SortCharacter[2] == 1){
			sortCharactorList.Add(3);
		}
		if(costumeBoxSort.SortCharacter[3] == 1){
			sortCharactorList.Add(4);
		}
		if(costumeBoxSort.SortCharacter[4] == 1){
			sortCharactorList.Add(5);
		}
		if(costumeBoxSort.SortCharacter[5] == 1){
			sortCharactorList.Add(6);
		}
		if(costumeBoxSort.SortCharacter[6] == 1){
			sortCharactorList.Add(20);
		}

		int[] AddableTargetSetId = AvatarItemModel.GetCharactarIdToTargetSetIds(sortCharactorList);
		// An empty result is replaced with a one-element array, so the TARGET_SET_ID condition is
		// never built from an empty list.
		if(AddableTargetSetId.Length == 0 ){
			AddableTargetSetId = new int[1];
		}
		sqlCon.Where("TARGET_SET_ID",AddableTargetSetId);

		// Maps the item-type flags to AVATAR_ITEM_TYPE values: flag 0 gives 1, flag 1 gives 2, and
		// flag 2 adds both 3 and 4. With no flag set, the single value 0 is used instead of an
		// empty list.
		List<int> sortItemList = new List<int>();
		if(costumeBoxSort.SortItme[0] == 1){ //--------------------衣装ソートのチェックボタンが立っているとき
			sortItemList.Add(1);
		}
		if(costumeBoxSort.SortItme[1] == 1){ //--------------------装飾ソートのチェックボタンが立っているとき
			sortItemList.Add(2);
		}
		if(costumeBoxSort.SortItme[2] == 1){ //---------------------アクセサリーソートのチェックボタンが立っているとき
			sortItemList.Add(3);
			sortItemList.Add(4);
		}
		if (sortItemList.Count <= 0){
			sortItemList.Add(0);
		}
		sqlCon.Where("AVATAR_ITEM_TYPE",sortItemList.ToArray());

		lAvatarItemDatas = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(sqlCon);
		// Because CostumeMax is only set while it is 0, later re-sorts in the same session keep
		// the first count.
		if (CostumeMax == 0){
			CostumeMax = lAvatarItemDatas.Count;
		}

		// SortSetting 0 means ascending; any other value means descending.
		Order sortOrder = Order.Asc;
		if (costumeBoxSort.SortSetting == 0 /*昇順*/)
		{
			sortOrder = Order.Asc;
		}
		else
		{
			sortOrder = Order.Desc;
		}
		
		string SortTxt = CommonText.Get("Sort") + "\n";
		string ColumnTxt = string.Empty;
		isCostSort = false;
		// Each column sorts by AVATARITEMID and then sorts again by the chosen key, so the chosen
		// key decides the final order. A SortColumn outside 0 to 3 leaves the query order as it
		// is, with an empty column label. Only the cost column sets isCostSort, which later
		// reaches SetUiSprite.
		switch (costumeBoxSort.SortColumn)
		{
			case 0: /*入手日*/
				ColumnTxt = CommonText.Get("GotDateSort");
				if (sortOrder == Order.Asc){
					// Column 0 uses the record ID as its key, and its label is the
					// acquisition-date text.
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.AVATARITEMID - mca2.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.ID - mca2.ID; });
				}else{
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.AVATARITEMID - mca1.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.ID - mca1.ID; });
				}
				break;
			case 1: /*コスト*/
				ColumnTxt = CommonText.Get("Costume_Cost");
				isCostSort = true;
				if (sortOrder == Order.Asc){
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.AVATARITEMID - mca2.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.ITEMCOST - mca2.ITEMCOST; });
				}else{
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.AVATARITEMID - mca1.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.ITEMCOST - mca1.ITEMCOST; });
				}
				break;
			case 2: /*装着ランク*/
				ColumnTxt = CommonText.Get("Costume_Rank");
				if (sortOrder == Order.Asc){
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.AVATARITEMID - mca2.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.RANK - mca2.RANK; });
				}else{
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.AVATARITEMID - mca1.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.RANK - mca1.RANK; });
				}
				break;
			case 3: /*お気に入り度順*/
				ColumnTxt = CommonText.Get("Favorite");
				if (sortOrder == Order.Asc){
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.AVATARITEMID - mca2.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca1.FAVORITE - mca2.FAVORITE; });
				}else{
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.AVATARITEMID - mca1.AVATARITEMID; });
					lAvatarItemDatas.Sort(delegate(BrireFen.WebApi.L_USER_AVATAR_ITEM mca1, BrireFen.WebApi.L_USER_AVATAR_ITEM mca2) { return mca2.FAVORITE - mca1.FAVORITE; });
				}
				break;
		}
		
		// For example, with column 1 the label is the "Sort" text, a newline, and then the cost
		// text; InitLoad later shows it on the option button.
		OptionButtomLabel = SortTxt + ColumnTxt;

		return lAvatarItemDatas;
	}

	/// <summary>
	/// Writes "page/total" into the page label, for example "2/3".
	/// </summary>
	private void chengePageInfo()
	{
		var PageLael = gameObject.SearchChild("CostumeListPageInfo").SearchChild("Label").GetComponent<UILabel>();
		PageLael.text = nowPage + "/" + TotalPage;
	}

	/// <summary>
	/// Rounds up: 31 items with PAGE_MAX 15 gives 31/15 = 2 with remainder 1, so 3 pages. 0 items
	/// gives 0 pages, which is raised to 1 so the "1/1" page still exists. The local TotalPage
	/// hides the field, and the caller stores the result.
	/// </summary>
	private int SetPageInfo(int dataCnt)
	{
		int TotalPage = dataCnt / PAGE_MAX;
		int OddNum = dataCnt % PAGE_MAX;
		if (OddNum > 0){
			TotalPage++;
		}
		if (TotalPage == 0){
			TotalPage = 1;
		}

		return TotalPage;
	}
	
	/// <summary>
	/// Re-queries and re-sorts the items, fills the center grid and waits for it, then updates the
	/// labels. After half a second it shows the option button and starts building and filling the
	/// right and left grids. It is the first-load path and also the reload path after the sort
	/// menu.
	/// </summary>
	public IEnumerator InitLoad()
	{
		isInitEnd = false;

		GameObject uiRoot = gameObject.SearchChild("UIRoot");
		
		// On reload the left grid is hidden and the whole UI root is moved off screen at x 10000,
		// so the refill is not seen; it is tweened back to x 0 further down.
		if (isReloadInit){
			var orgPos = Vector3.zero;
			orgPos = uiRoot.transform.localPosition;
			
			GameObject lObj;
			ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out lObj);
			if (lObj != null)
			{
				lObj.SetActive(false);
			}
			
			uiRoot.transform.localPosition = new Vector3(10000,0,0);
		}
		
		int MaxItem = 0;

		BrireFen.WebApi.U_STATUS userStatus = uModel.GetLocalUserStatus();
		int UserMax = userStatus.COSTUMEMAX;

		vUserAvatarItem = SetSort();
		MaxItem = vUserAvatarItem.Count;
		
		TotalPage = SetPageInfo(MaxItem);
		
		SetButtonAction(true);
		StartCoroutine(SetCenterItemList(vUserAvatarItem));
		// The center fill must finish before the labels and the reload tween, because those show
		// its results.
		while (!isCenterEnd){yield return 0;}
		
		gameObject.SearchChild("Costume_Number_Background").SearchChild("Label").GetComponent<UILabel>().text =
			CommonText.Get("Costume_ItemNum") + MaxItem + "/" + UserMax;
		
		chengePageInfo();

		// The one-frame yield lets the refilled center grid settle before the UI root is tweened
		// back into view.
		if (isReloadInit){
			yield return 0;
			
			iTween.Init(uiRoot);
			iTween.MoveTo(uiRoot, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutExpo , "time", 0.2));
			
			isReloadInit = false;
			
			GameObject lObj;
			ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out lObj);
			if (lObj != null)
			{
				lObj.SetActive(true);	
			}
			
		}

		isInitEnd = true;
		
		// isTapStatus is cleared only after this delay, so paging stays blocked while the page is
		// reloading.
		yield return new WaitForSeconds(0.5f);
		// Showing and labelling the option button is skipped once, on the load right after a
		// rank-up; the flag is then cleared so later loads show it.
		if (!isRankUpNext)
		{
			SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
			SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(OptionButtomLabel);
		}
		isRankUpNext = false;

		isTapStatus = false;

		// The right and left grids are built and filled in parallel; each fill starts from its
		// build's callback, so it never runs before its grid exists in ItemListTable.
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_RIGHT,()=>{
			StartCoroutine(SetRightItemList(vUserAvatarItem));
		}));
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_LEFT,()=>{
			StartCoroutine(SetLeftItemList(vUserAvatarItem));
		}));

		yield break;
	}

	/// <summary>
	/// Hook called after each slot's icon is set, receiving the slot object, its item record, the
	/// icon sprite and the isCostSort flag from SetSort; the base version only waits one frame.
	/// </summary>
	public virtual IEnumerator SetUiSprite(GameObject Obj,BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem,Sprite image,bool isCostSort)
	{
		yield return 0;
	}

	/// <summary>
	/// isReloadInit selects the hide-and-tween path in InitLoad and is set by SetSortMenuClose;
	/// isRankUpNext suppresses the option button on the next InitLoad only.
	/// </summary>
	public bool isReloadInit = false;
	public bool isRankUpNext = false;

	/// <summary>
	/// オプションボタンが押された
	/// </summary>
	public override void OnOptionButtonClick()
	{

		//カバー表示
		SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
		
		//タップ中はタップを受け付けない
		isTapStatus = true;

		// The sort menu is parented under "DialogManager", or under "DialogGadgets" when no
		// DialogManager object exists.
		GameObject DialogManager = GameObject.Find("DialogManager");
		if (DialogManager == null)
		{
			DialogManager = GameObject.Find("DialogGadgets");
		}
		CostumeBoxSortMenu = Instantiate(SortBoxPrefab, DialogManager);
	
		CostumeBoxSortMenu.GetComponent<CostumeBoxSortMenuController>().pageParent = gameObject.name;
		CostumeBoxSortMenu.name = "CostumeBoxSortMenu";
		CostumeBoxSortMenu.SetActive(true);
		CostumeBoxSortMenu.transform.localPosition -= new Vector3(0,45,0);
		
		
	}

	/// <summary>
	/// isSort true applies the menu's edits: costumeBoxSort is copied into the saved settings and
	/// the list reloads from page 1, and isTapStatus stays set until InitLoad clears it. isSort
	/// false only unblocks taps.
	/// </summary>
	public void SetSortMenuClose(bool isSort)
	{
		if (isSort){
			CopyCostumeBoxSort(costumeBoxSortSaveData,costumeBoxSort);
			
			isReloadInit = true;
			nowPage = 1;
			StartCoroutine(InitLoad());
		}else{
			isTapStatus = false;
		}


		// After either branch the working copy is reset from the saved copy, so a cancelled menu's
		// edits are discarded; the saved copy is then handed back to AvatarController.
		CopyCostumeBoxSort(costumeBoxSort,costumeBoxSortSaveData);
		
		SingletonMonoBehaviour<AvatarController>.Instance.SetCostumeBoxSort(costumeBoxSortSaveData);
		
		CostumeLog("costumeBoxSort" + costumeBoxSort);
		
		GameObject.Destroy(CostumeBoxSortMenu);//シーン破壊
		SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
		return;
	}


	/// <summary>
	/// Appends num to name, zero-padded to two digits: ("Icon", 5) gives "Icon05" and ("Icon", 12)
	/// gives "Icon12".
	/// </summary>
	private string GetNumName(string name, int num)
	{
		if (num >= 10)
		{
			name += num;
		}
		else
		{
			name = name + "0" + num;
		}
		return name;
	}
	
	/// <summary>
	/// Fills the grid at the Center key with page nowPage. Slots past the end of the data are
	/// hidden. Each other slot gets its item id, a back-reference to this scene, and the icon,
	/// which is loaded on a cache miss. isCenterEnd is false until the last slot is done.
	/// </summary>
	private IEnumerator SetCenterItemList(List<BrireFen.WebApi.L_USER_AVATAR_ITEM> lAvatarItemDatas)
	{
		isCenterEnd = false;

		// dataCnt is the index of the page's first item and dataMax is how many items remain from
		// there. For example, with 31 items on page 3, dataCnt is 30 and dataMax is 1, so only
		// slot 0 is shown.
		int dataCnt  = PAGE_MAX * (nowPage - 1);
		int dataMax  = lAvatarItemDatas.Count - (PAGE_MAX * (nowPage - 1));
		
		GameObject ParentObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out ParentObj);
		
		for (int i = 0; i < PAGE_MAX; i++)
		{
			int cnt = i + 1;
			string ObjName = "ItemIcon" + cnt.ToString("D3");
			
			GameObject ItemObj;
			UI2DSprite ItemSprite;
			
			// The grid's own name picks its slot dictionaries, because the grid under the Center
			// key changes after each slide.
			if (ParentObj.name == "ItemListTable02")
			{
				Table02Objects.TryGetValue(ObjName, out ItemObj);
				Table02Sprites.TryGetValue(ObjName, out ItemSprite);
			}
			else if (ParentObj.name == "ItemListTable03")
			{
				Table03Objects.TryGetValue(ObjName, out ItemObj);
				Table03Sprites.TryGetValue(ObjName, out ItemSprite);
			}
			else
			{
				Table01Objects.TryGetValue(ObjName, out ItemObj);
				Table01Sprites.TryGetValue(ObjName, out ItemSprite);
			}

			// Slot i shows the item at dataCnt while i is below dataMax; dataCnt advances only for
			// shown slots.
			if (i >= dataMax)
			{
				if (ItemObj != null)
				{
					ItemObj.SetActive(false);
				}
			}
			else
			{
				ItemObj.SetActive(true);
				
				if (ItemObj == null)
				{
					ItemObj = Instantiate(ListItemPrefab, ParentObj);
					ItemObj.name = ObjName;
					ItemObj.SetActive(true);
					ItemSprite = ItemObj.GetComponent<UI2DSprite>();
					
					if (ParentObj.name == "ItemListTable02")
					{
						Table02Objects.Add(ObjName, ItemObj);
						Table02Sprites.Add(ObjName, ItemSprite);
					}
					else if (ParentObj.name == "ItemListTable03")
					{
						Table03Objects.Add(ObjName, ItemObj);
						Table03Sprites.Add(ObjName, ItemSprite);
					}
					else
					{
						Table01Objects.Add(ObjName, ItemObj);
						Table01Sprites.Add(ObjName, ItemSprite);
					}
					ParentObj.GetComponent<UIGrid>().Reposition();
				}

				ItemObj.GetComponent<CostumeBoxItemController>().ItemId =
					lAvatarItemDatas[dataCnt].ID;

                ItemObj.GetComponent<CostumeBoxItemController>().ParentSceneName = gameObject.name;
                ItemObj.GetComponent<CostumeBoxItemController>().costumeParentScene = gameObject;

				Sprite tempst = null;
				string assetPath = lAvatarItemDatas[dataCnt].ICONASSETPATH;
				string assetName = string.Empty;
					// An item at its maximum rank uses the "_Max_Icon" asset. For example,
					// AVATARITEMID 1203 at max rank gives "1203_Max_Icon", and below max rank it
					// gives "1203_Icon".
					if(lAvatarItemDatas[dataCnt].RANK == lAvatarItemDatas[dataCnt].MAXRANK){
						assetName = lAvatarItemDatas[dataCnt].AVATARITEMID + "_Max_Icon";
					}else{
						assetName = lAvatarItemDatas[dataCnt].AVATARITEMID + "_Icon";
					}
                // On a cache miss the coroutine yields until LoadSprite delivers the sprite
                // through the callback.
                if(ItemIconSprites.ContainsKey(assetName)){
					ItemIconSprites.TryGetValue(assetName,out tempst);
                }else{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath,assetName,r => { tempst = r; }));
					// Checked again after the load because the right and left fills run at the
					// same time and may have cached the same icon during the wait; Add would throw
					// on a duplicate key.
					if(ItemIconSprites.ContainsKey(assetName) == false){
						ItemIconSprites.Add(assetName,tempst);
					}
                }
					ItemSprite.sprite2D = tempst;
					ItemSprite.sprite2D.name = tempst.name;

				// Started without waiting, so any extra decoration done by a subclass does not
				// hold up the rest of the page.
				StartCoroutine(SetUiSprite(ItemObj ,lAvatarItemDatas[dataCnt],tempst,isCostSort));
				dataCnt++;
			}
		}
		
		isCenterEnd = true;
	}
	
	
	/// <summary>
	/// Fills the grid at the Right key with page nowPage + 1 and moves it back to RightPosition. It
	/// returns at once with isRightEnd set when the center already shows the last page, so
	/// SlideNextPage never waits for a page that does not exist.
	/// </summary>
	private IEnumerator SetRightItemList(List<BrireFen.WebApi.L_USER_AVATAR_ITEM> lAvatarItemDatas)
	{
		if (nowPage == TotalPage)
		{
			isRightEnd = true;
			yield break;
		}
		
		isRightEnd = false;

		// This is the same math as the center fill, shifted one page ahead: with 31 items on page
		// 2, dataCnt is 30 and dataMax is 1.
		int dataCnt  = PAGE_MAX * (nowPage);
		int dataMax  = lAvatarItemDatas.Count - (PAGE_MAX * (nowPage));
		
		GameObject ParentObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_RIGHT, out ParentObj);
		
		ParentObj.transform.localPosition = RightPosition;
		
		for (int i = 0; i < PAGE_MAX; i++)
		{
			int cnt = i + 1;
			string ObjName = "ItemIcon" + cnt.ToString("D3");
			
			GameObject ItemObj;
			UI2DSprite ItemSprite;

			if (ParentObj.name == "ItemListTable02")
			{
				Table02Objects.TryGetValue(ObjName, out ItemObj);
				Table02Sprites.TryGetValue(ObjName, out ItemSprite);
			}
			else if (ParentObj.name == "ItemListTable03")
			{
				Table03Objects.TryGetValue(ObjName, out ItemObj);
				Table03Sprites.TryGetValue(ObjName, out ItemSprite);
			}
			else
			{
				Table01Objects.TryGetValue(ObjName, out ItemObj);
				Table01Sprites.TryGetValue(ObjName, out ItemSprite);
			}

			if (i >= dataMax)
			{
				if (ItemObj != null)
				{
					ItemObj.SetActive(false);
				}
			}
			else
			{
				ItemObj.SetActive(true);
				
				if (ItemObj == null)
				{
					ItemObj = Instantiate(ListItemPrefab, ParentObj);
					ItemObj.name = ObjName;
					ItemObj.SetActive(true);
					ItemSprite = ItemObj.GetComponent<UI2DSprite>();

					if (ParentObj.name == "ItemListTable02")
					{
						Table02Objects.Add(ObjName, ItemObj);
						Table02Sprites.Add(ObjName, ItemSprite);
					}
					else if (ParentObj.name == "ItemListTable03")
					{
						Table03Objects.Add(ObjName, ItemObj);
						Table03Sprites.Add(ObjName, ItemSprite);
					}
					else
					{
						Table01Objects.Add(ObjName, ItemObj);
						Table01Sprites.Add(ObjName, ItemSprite);
					}
					ParentObj.GetComponent<UIGrid>().Reposition();
				}

				ItemObj.GetComponent<CostumeBoxItemController>().ItemId =
					lAvatarItemDatas[dataCnt].ID;

				ItemObj.GetComponent<CostumeBoxItemController>().ParentSceneName = this.gameObject.name;
                ItemObj.GetComponent<CostumeBoxItemController>().costumeParentScene = this.gameObject;

				Sprite tempst = null;
				string assetPath = lAvatarItemDatas[dataCnt].ICONASSETPATH;
				string assetName = string.Empty;
					if(lAvatarItemDatas[dataCnt].RANK == lAvatarItemDatas[dataCnt].MAXRANK){
						assetName = lAvatarItemDatas[dataCnt].AVATARITEMID + "_Max_Icon";
					}else{
						assetName = lAvatarItemDatas[dataCnt].AVATARITEMID + "_Icon";
					}
                if(ItemIconSprites.ContainsKey(assetName)){
					ItemIconSprites.TryGetValue(assetName,out tempst);
                }else{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath,assetName,r => { tempst = r; }));
					if(ItemIconSprites.ContainsKey(assetName) == false){
						ItemIconSprites.Add(assetName,tempst);
					}
                }
					ItemSprite.sprite2D = tempst;
					ItemSprite.sprite2D.name = tempst.name;
				
				StartCoroutine(SetUiSprite(ItemObj ,lAvatarItemDatas[dataCnt],tempst,isCostSort));
				dataCnt++;

			}
		}

		isRightEnd = true;
		
	}
	
	/// <summary>
	/// Fills the grid at the Left key with page nowPage - 1 and moves it back to LeftPosition; on
	/// page 1 it returns at once with isLeftEnd set.
	/// </summary>
	private IEnumerator SetLeftItemList(List<BrireFen.WebApi.L_USER_AVATAR_ITEM> lAvatarItemDatas)
	{
		if (nowPage == 1)
		{
			isLeftEnd = true;
			yield break;
		}
		
		isLeftEnd = false;

		// Starts one page behind the center: on page 3, dataCnt is 15 * (3 - 2) = 15, so it shows
		// items 15 to 29.
		int dataCnt  = PAGE_MAX * (nowPage - 2);
		int dataMax  = lAvatarItemDatas.Count - (PAGE_MAX * (nowPage - 2));
		
		GameObject ParentObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out ParentObj);
		
		ParentObj.transform.localPosition = LeftPosition;
		
		for (int i = 0; i < PAGE_MAX; i++)
		{
			int cnt = i + 1;
			string ObjName = "ItemIcon" + cnt.ToString("D3");
			
			GameObject ItemObj;
			UI2DSprite ItemSprite;
			
			if (ParentObj.name == "ItemListTable02")
			{
				Table02Objects.TryGetValue(ObjName, out ItemObj);
				Table02Sprites.TryGetValue(ObjName, out ItemSprite);
			}
			else if (ParentObj.name == "ItemListTable03")
			{
				Table03Objects.TryGetValue(ObjName, out ItemObj);
				Table03Sprites.TryGetValue(ObjName, out ItemSprite);
			}
			else
			{
				Table01Objects.TryGetValue(ObjName, out ItemObj);
				Table01Sprites.TryGetValue(ObjName, out ItemSprite);
			}

			if (i >= dataMax)
			{
				if (ItemObj != null)
				{
					ItemObj.SetActive(false);
				}
			}
			else
			{
				ItemObj.SetActive(true);
				
				if (ItemObj == null)
				{
					ItemObj = Instantiate(ListItemPrefab, ParentObj);
					ItemObj.name = ObjName;
					ItemObj.SetActive(true);
					ItemSprite = ItemObj.GetComponent<UI2DSprite>();

					if (ParentObj.name == "ItemListTable02")
					{
						Table02Objects.Add(ObjName, ItemObj);
						Table02Sprites.Add(ObjName, ItemSprite);
					}
					else if (ParentObj.name == "ItemListTable03")
					{
						Table03Objects.Add(ObjName, ItemObj);
						Table03Sprites.Add(ObjName, ItemSprite);
					}
					else
					{
						Table01Objects.Add(ObjName, ItemObj);
						Table01Sprites.Add(ObjName, ItemSprite);
					}
					ParentObj.GetComponent<UIGrid>().Reposition();
				}

				ItemObj.GetComponent<CostumeBoxItemController>().ItemId =
					lAvatarItemDatas[dataCnt].ID;

				ItemObj.GetComponent<CostumeBoxItemController>().ParentSceneName = this.gameObject.name;
				ItemObj.GetComponent<CostumeBoxItemController>().costumeParentScene = this.gameObject;

				Sprite tempst = null;
				string assetPath = lAvatarItemDatas[dataCnt].ICONASSETPATH;
				string assetName = string.Empty;
					if(lAvatarItemDatas[dataCnt].RANK == lAvatarItemDatas[dataCnt].MAXRANK){
						assetName = lAvatarItemDatas[dataCnt].AVATARITEMID + "_Max_Icon";
					}else{
						assetName = lAvatarItemDatas[dataCnt].AVATARITEMID + "_Icon";
					}
                if(ItemIconSprites.ContainsKey(assetName)){
					ItemIconSprites.TryGetValue(assetName,out tempst);
                }else{
					yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath,assetName,r => { tempst = r; }));
					if(ItemIconSprites.ContainsKey(assetName) == false){
						ItemIconSprites.Add(assetName,tempst);
					}
                }
					ItemSprite.sprite2D = tempst;
					ItemSprite.sprite2D.name = tempst.name;
				
				StartCoroutine(SetUiSprite(ItemObj ,lAvatarItemDatas[dataCnt],tempst,isCostSort));
				dataCnt++;

			}
		}
		
		isLeftEnd = true;
	}


	public void AddItemList(GameObject obj)
	{
		ItemList.Add(obj);
	}

	/// <summary>
	/// Looks up both detail screens by object name and tells each one found to end. The costume
	/// detail gets isFinalizeEnd and the enhance detail always gets false. The result is true if
	/// either screen was found.
	/// </summary>
	public bool SetEndDetails(bool isFinalizeEnd)
	{
		bool end = false;

		GameObject cDetail = GameObject.Find("CostumeDetail");
		if (cDetail != null)
		{
			cDetail.GetComponent<CostumeDetailSceneController>().SetEnd(isFinalizeEnd);
			end = true;
		}
		
		cDetail = GameObject.Find("CostumeEnhanceDetail");		
		if (cDetail != null)
		{
			cDetail.GetComponent<CostumeEnhanceDetailSceneController>().SetEnd(false);
			end = true;
		}
		
		return end;
	}
	
	public string getOptionButtomLabel()
	{
		return OptionButtomLabel;
	}

	/// <summary>
	/// Copies field by field from the second argument into the first, using the source's array
	/// lengths; the target arrays must be at least as long.
	/// </summary>
	private void CopyCostumeBoxSort(CostumeBoxSort newData,CostumeBoxSort oldData)
	{
		for (int i =0; i< oldData.SortCharacter.Length; i++){
			newData.SortCharacter[i] = oldData.SortCharacter[i];
		}
		newData.SortSetting = oldData.SortSetting;
		for (int i =0; i< oldData.SortItme.Length; i++){
			newData.SortItme[i] = oldData.SortItme[i];
		}
		newData.SortColumn = oldData.SortColumn;
	}

	public void SetIsTap(bool tapFlg)
	{
		isTapStatus = tapFlg;
	}

	public bool GetIsTap()
	{
		return isTapStatus;
	}

	/// <summary>
	/// Swipe handler for drag-end gestures. Only flicks are considered. When UICamera has no
	/// current camera the flick is accepted directly; otherwise it is accepted only if a physics
	/// raycast from the flick position hits a collider named like one of the three grids. It is
	/// ignored while paging is blocked or a costume detail screen is open.
	/// </summary>
	protected void OnSwipeWindowPaging(DragInfo info)
	{
		if (isTapStatus)
			return;

		if (info.isFlick){
			if (UICamera.currentCamera == null){
				if (isTapStatus)
				{
					return;
				}
				//詳細表示中はタップを受け付けない
				if (GameObject.Find("CostumeDetail") != null)
				{
					return;
				}
				StopCoroutine ("onLongTapDuration");

				isTapStatus = true;

				StartCoroutine(SwipeViewAction(info));
			}else{
				// info.pos is treated as a screen point here, so the ray goes from the UI camera
				// through the flick position.
				Ray ray = UICamera.currentCamera.ScreenPointToRay(info.pos);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit)){
					string name = hit.collider.name;
					if (name == "ItemListTable01" || name == "ItemListTable02" || name == "ItemListTable03"){
						if (isTapStatus)
						{
							return;
						}
						//詳細表示中はタップを受け付けない
						if (GameObject.Find("CostumeDetail") != null)
						{
							return;
						}
						StopCoroutine ("onLongTapDuration");

						isTapStatus = true;

						StartCoroutine(SwipeViewAction(info));
						
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Chooses the direction from the flick's x delta: a negative delta goes to the next page and a
	/// positive one to the previous page. At the first or last page, or with a zero delta or only
	/// one page, it clears isTapStatus so later input is not blocked.
	/// </summary>
	private IEnumerator SwipeViewAction(DragInfo info)
	{
		GameObject Obj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out Obj);
		if (Obj == null)
			yield break;

		

			if (TotalPage > 1){
				// The clamps below adjust nowPage into range before sliding.
				if (info.delta.x < 0){
					if (nowPage == TotalPage)
					{
						isTapStatus = false;
						yield break;
					}

					if (nowPage > TotalPage){
						nowPage = TotalPage;
					}
                    SetButtonAction(false);
					StartCoroutine(SlideNextPage());
					
				}else if (info.delta.x > 0){
					if (nowPage == 1)
					{
						isTapStatus = false;
						yield break;
					}

					if (nowPage < 1){
						nowPage = 1;
					}

					SetButtonAction(false);
					StartCoroutine(SlidePrevPage());
				}else{
					isTapStatus = false;
				}
			}else{
				isTapStatus = false;
			}
		yield break;
	}

	/// <summary>
	/// Button handler for the next page. It applies the same guards as the swipe handler, blocks
	/// further input, and hides both paging buttons before the slide.
	/// </summary>
	public void SlideNext()
	{
		if (isTapStatus)
			return;
		//詳細表示中はタップを受け付けない
		if (GameObject.Find("CostumeDetail") != null)
		{
			return;
		}
		StopCoroutine ("onLongTapDuration");

		isTapStatus = true;
		
		SlidePageOff();

		StartCoroutine(SlideNextPage());
	}
	
	/// <summary>
	/// Advances nowPage, tweens the center grid out, and waits for the right grid to be filled
	/// before tweening it into the center. After the tweens it rotates the three grids, then
	/// rebuilds the new right page.
	/// </summary>
	private IEnumerator SlideNextPage()
	{
		Log4u.CheckRapTime("@@@@__ SlideNextPage");
		nowPage += 1;

		GameObject cObj,rObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out cObj);
		ItemListTable.TryGetValue(ITEMLIST_POSITION_RIGHT, out rObj);
		Log4u.CheckRapTime("@@@@__ CenterObject : " + cObj.name);
		Log4u.CheckRapTime("@@@@__ RightObject : " + rObj.name);

		// iTween moves only x; the grids keep their y and z.
		iTween.MoveTo(cObj, iTween.Hash("x", NextTweenPos.x, "easeType", iTween.EaseType.easeOutExpo , "time", 0.2));
		// The incoming grid must not move until SetRightItemList has finished, or it would slide
		// in half filled.
		while (!isRightEnd){yield return 0;}
		iTween.MoveTo(rObj, iTween.Hash("x", CurrentTweenPos.x, "easeType", iTween.EaseType.easeOutExpo , "time", 0.2));

		yield return new WaitForSeconds(0.3f);
		
		// Rotation: the old right grid becomes the center and the old center becomes the left. The
		// old left grid is reused as the new right grid after it is moved to RightPosition.
		ItemListTable.Remove(ITEMLIST_POSITION_CENTER);
		ItemListTable.Remove(ITEMLIST_POSITION_RIGHT);

		GameObject lObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out lObj);
		ItemListTable.Remove(ITEMLIST_POSITION_LEFT);
		lObj.transform.localPosition = RightPosition;
		
		ItemListTable.Add(ITEMLIST_POSITION_CENTER, rObj);
		ItemListTable.Add(ITEMLIST_POSITION_LEFT, cObj);
		ItemListTable.Add(ITEMLIST_POSITION_RIGHT, lObj);

		chengePageInfo();
		
		SetButtonAction(true);

		isTapStatus = false;

		// Right is already in ItemListTable, so CreateItemTables builds nothing and runs its
		// callback at once, refilling the recycled grid with the new next page.
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_RIGHT,()=>{
			StartCoroutine(SetRightItemList(vUserAvatarItem));
		}));

	}
	
	public void SlidePrev()
	{
		if (isTapStatus)
			return;

		//詳細表示中はタップを受け付けない
		if (GameObject.Find("CostumeDetail") != null)
		{
			return;
		}
		StopCoroutine ("onLongTapDuration");

		isTapStatus = true;
		
		SlidePageOff();

		StartCoroutine(SlidePrevPage());
		
	}
	
	
	
	/// <summary>
	/// Mirror of SlideNextPage: it moves back one page, waits on isLeftEnd, and reuses the old
	/// right grid as the new left grid, then refills it with the new previous page.
	/// </summary>
	private IEnumerator SlidePrevPage()
	{
		Log4u.CheckRapTime("@@@@__ SlidePrevPage");
		nowPage -= 1;
		
		GameObject cObj,lObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out cObj);
		ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out lObj);
		
		Log4u.CheckRapTime("@@@@__ CenterObject : " + cObj.name);
		Log4u.CheckRapTime("@@@@__ LeftObject : " + lObj.name);
		
		iTween.MoveTo(cObj, iTween.Hash("x", PrevTweenPos.x, "easeType", iTween.EaseType.easeOutExpo , "time", 0.2));
		while (!isLeftEnd) { yield return 0; }
		iTween.MoveTo(lObj, iTween.Hash("x", CurrentTweenPos.x, "easeType", iTween.EaseType.easeOutExpo , "time", 0.2));

		yield return new WaitForSeconds(0.3f);
		
		ItemListTable.Remove(ITEMLIST_POSITION_CENTER);
		ItemListTable.Remove(ITEMLIST_POSITION_LEFT);

		GameObject rObj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_RIGHT, out rObj);
		ItemListTable.Remove(ITEMLIST_POSITION_RIGHT);
		rObj.transform.localPosition = LeftPosition;
		
		ItemListTable.Add(ITEMLIST_POSITION_CENTER, lObj);
		ItemListTable.Add(ITEMLIST_POSITION_RIGHT, cObj);
		ItemListTable.Add(ITEMLIST_POSITION_LEFT, rObj);
		
		chengePageInfo();
		
		SetButtonAction(true);

		isTapStatus = false;

		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_LEFT,()=>{
			StartCoroutine(SetLeftItemList(vUserAvatarItem));

		}));


	}
	
	/// <summary>
	/// Hides only the paging buttons; unlike SetButtonAction(false), it leaves the footer menu
	/// unchanged.
	/// </summary>
	private void SlidePageOff()
	{
		gameObject.SearchChild("NextButton").SetActive(false);
		gameObject.SearchChild("PrevButton").SetActive(false);
	}
	
	
	/// <summary>
	/// Set false and then true by CreateItemTables for their position; RestartCreateTables checks
	/// them first.
	/// </summary>
	public bool isCreateCenterTableEnd = true;
	public bool isCreateRightTableEnd = true;
	public bool isCreateLeftTableEnd = true;
	
	/// <summary>
	/// Shows or hides the footer menu when a FooterController instance exists. With isView true, it
	/// shows Prev only above page 1 and Next only below the last page; with isView false, it hides
	/// both.
	/// </summary>
	private void SetButtonAction(bool isView)
	{
		if (SingletonMonoBehaviour<FooterController>.Instance != null)
		{
			SingletonMonoBehaviour<FooterController>.Instance.SwitchFooterMenu(isView);
		}
		if (isView)
		{
			// A single page (nowPage 1 and TotalPage 1) shows neither button.
			if (nowPage == 1 && nowPage == TotalPage)
			{
				gameObject.SearchChild("PrevButton").SetActive(false);
				gameObject.SearchChild("NextButton").SetActive(false);
			}
			else if (nowPage == 1)
			{
				gameObject.SearchChild("PrevButton").SetActive(false);
				gameObject.SearchChild("NextButton").SetActive(true);	
			}
			else if (nowPage == TotalPage)
			{
				gameObject.SearchChild("PrevButton").SetActive(true);
				gameObject.SearchChild("NextButton").SetActive(false);						
			}
			else
			{
				gameObject.SearchChild("PrevButton").SetActive(true);
				gameObject.SearchChild("NextButton").SetActive(true);								
			}
		}
		else
		{
			gameObject.SearchChild("PrevButton").SetActive(false);
			gameObject.SearchChild("NextButton").SetActive(false);
		}

	}

	/// <summary>
	/// Resumes at most one interrupted step, in this order: a grid build first (center, right,
	/// left), then a fill (center, right, left). A build restarted here also starts the matching
	/// fill through its callback.
	/// </summary>
	public void RestartCreateTables()
	{
		if (!isCreateCenterTableEnd)
		{
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_CENTER,()=>{
				StartCoroutine(SetCenterItemList(vUserAvatarItem));
			}));
		}
		else if (!isCreateRightTableEnd)
		{
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_RIGHT,()=>{
				StartCoroutine(SetRightItemList(vUserAvatarItem));
			}));
		}
		else if (!isCreateLeftTableEnd)
		{
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_LEFT,()=>{
				StartCoroutine(SetLeftItemList(vUserAvatarItem));
			}));
		}

		else if (!isCenterEnd)
		{
			StartCoroutine(SetCenterItemList(vUserAvatarItem));
		}
		else if (!isRightEnd)
		{
			StartCoroutine(SetRightItemList(vUserAvatarItem));
		}
		else if (!isLeftEnd)
		{
			StartCoroutine(SetLeftItemList(vUserAvatarItem));
		}
		
		
	}

	/// <summary>
	/// Unsubscribes the swipe handler; isSwipeEvent makes this happen only once, even across calls
	/// from OnDisable.
	/// </summary>
	public void isSwipEventOFF()
	{
		if (isSwipeEvent)
		{
			isSwipeEvent = false;
			
			Gesture.onDraggingEndE -= OnSwipeWindowPaging;	
		}
	}

	/// <summary>
	/// Clears the new flag on every cached item record with this id; the database and the shown
	/// icons are not changed here.
	/// </summary>
	public void SetOffNew(int itemId)
	{
		for (int i = 0 ; i < vUserAvatarItem.Count; i++)
		{
			if (vUserAvatarItem[i].ID == itemId)
			{
				vUserAvatarItem[i].ISNEW = 0;
			}
		}
	}

    public void CostumeLog(string message)
    {
    }
    
}
