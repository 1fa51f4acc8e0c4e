/*
 * Runs a costume-change screen for the user's active avatar. It reads the user's avatars and owned
 * avatar items from local data, filters and orders the items by the saved sort settings, splits
 * them into four slot lists (hair, clothes, right, left) and shows them five per page through the
 * view. Tapping one of the five cells toggles the selection for the current tab, updates the
 * running cost, previews the change on the avatar controller and re-evaluates the exec button;
 * exec commits only within the cost limit. Per-slot selector, worn id, added cost and page fields
 * are shared by every method, while isTapStatus and OnTapping block input while coroutines and
 * tweens run. InitializeScene must run first; Reload and a confirmed sort re-run it with isReload
 * set, which keeps the current selections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrireFen.Dialog;
using BrireFen.WebApi;
using BrireFen.Sound;
using UnityEngine;

/// <summary>
/// 着せ替え用SceneController
/// </summary>
public class CostumeChangeSceneController : SceneController
{

    #region Values

    /// <summary>１ページ分の表示数</summary>
    private const int PAGE_VIEW_COUNT = 5;

    /// <summary>アバターコントローラー</summary>
    private const string AVATAR_CONTROLLER = "CommonRoot/CommonGameObject/InstantiateObjects/AvatarController";
    /// <summary>アバターコンポーネント名</summary>
    private const string SCR_AVATAR_COMPONENT = "AvatarComponent";
    /// <summary>アバターコンポーネント名</summary>
    private const string SRC_AVATAR_CONTROLLER = "AvatarController";

    /// <summary>ユーザーID</summary>
    private int userId;

    /// <summary>アイテムプレハブ</summary>
    public GameObject ListItemPrefab;

    /// <summary>ビュー</summary>
    public CostumeChangeView costumeChangeView;

    /// <summary>ソートボックスプレハブ</summary>
    public GameObject SortBoxPrefab;

    /// <summary>
    /// Sort menu created from SortBoxPrefab by SetViewSort or OnOptionButtonClick; SetSortMenuClose
    /// destroys it.
    /// </summary>
    private GameObject CostumeBoxSortMenu;

    /// <summary>
    /// costumeBoxSort is the working copy the menu may edit, and costumeBoxSortSaveData is the copy
    /// taken from AvatarController. The saved copy is written back only when a sort is confirmed,
    /// and CopyCostumeBoxSort keeps the two objects in step.
    /// </summary>
    public CostumeBoxSort costumeBoxSort;
    public CostumeBoxSort costumeBoxSortSaveData;
    /// <summary>
    /// False while InitializeScene rebuilds the list. The list-built callback sets it true, and
    /// SetSelector waits for that.
    /// </summary>
    public bool isInitEnd;

    /// <summary>
    /// True when any slot's selection differs from what the avatar wears. IsSetExecButton
    /// recomputes it, and SetExec requires it.
    /// </summary>
    private bool isChange = false;

    /// <summary>タップ状態</summary>
    private bool isTapStatus = false;

    /// <summary>
    /// Set by SetSort when the cost column is chosen and passed to the view's list builder with
    /// every page render.
    /// </summary>
    private bool isCostSort = false;

    private AvatarComponent avatarComponent;
    private GameObject clothierAvatar;
    private AvatarController avatarController;
    private GameObject TabWindowObj;
    /// <summary>
    /// Held from the start of a tab switch, a swipe page change or a cell tap until its completion
    /// callback runs, so these actions cannot overlap. checkStatus exposes it.
    /// </summary>
    private bool OnTapping = false;
    /// <summary>
    /// Makes SetSort seed the character filter through SetCostumeBoxSort only on its first call.
    /// </summary>
    private bool isFirstSortEnd = false;

    /// <summary>
    /// Holds one of the HsearchId tab values and persists across entries; InitializeScene forces it
    /// back to 2 when it is outside 1..4. WindowPage is 1-based and capped by WindowMaxPage, which
    /// comes from pageCount.
    /// </summary>
    private int TabPage = 2;
    private int WindowPage = 1;
    /// <summary>
    /// Number of pager marks currently built, so the next pager build can delete them first; 0
    /// means none have been built yet.
    /// </summary>
    private int OldWindowMaxPage;
    private int WindowMaxPage = 10;
    private int AvatarPage = 1;
    private int AvatarMaxPage = 1;
    /// <summary>
    /// Index into avatarList that SetAvatarSwitchingLeft and SetAvatarSwitchingRight step through.
    /// </summary>
    private int viewCharacter;
    /// <summary>
    /// Counts cell taps since the last load or commit; SetExec does nothing while it is 0.
    /// </summary>
    private int isSelect = 0;

    /// <summary>
    /// maxCost comes from the user status, and nowCost is the running cost of the avatar with the
    /// current selections.
    /// </summary>
    private int maxCost;
    private int nowCost;
    /// <summary>
    /// Character of the active avatar. It is used to draw the list and to find which target sets
    /// that character can wear.
    /// </summary>
    private int avatarCharacterId;

    /// <summary>
    /// allAvatarList holds every avatar of the user, and checkItemWearOn scans it; avatarList holds
    /// only active rows, and its element 0 is treated as the current avatar throughout.
    /// </summary>
    private List<BrireFen.WebApi.L_USER_AVATAR> avatarList = new List<BrireFen.WebApi.L_USER_AVATAR>();
    private List<BrireFen.WebApi.L_USER_AVATAR> allAvatarList = new List<BrireFen.WebApi.L_USER_AVATAR>();
    /// <summary>
    /// nowCostume refers to the same list object as the current tab's slot list, not a copy.
    /// </summary>
    private List<BrireFen.WebApi.L_USER_AVATAR_ITEM> nowCostume = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
    private List<BrireFen.WebApi.L_USER_AVATAR_ITEM> costumeHeads = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
    private List<BrireFen.WebApi.L_USER_AVATAR_ITEM> costumeClothes = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
    private List<BrireFen.WebApi.L_USER_AVATAR_ITEM> costumeLefts = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
    private List<BrireFen.WebApi.L_USER_AVATAR_ITEM> costumeRights = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

    /// <summary>
    /// Cost last added for each slot by CalcCost. The value -1 means no pick since load, so the
    /// next CalcCost subtracts the worn item's catalog cost instead.
    /// </summary>
    private int hAddCost = -1;
    private int cAddCost = -1;
    private int lAddCost = -1;
    private int rAddCost = -1;

    /// <summary>
    /// Page on which each slot's selection was last made or shown; InitializeScene and SetSelector
    /// only highlight the selection when WindowPage equals it.
    /// </summary>
    private int hWinPage = 1;
    private int cWinPage = 1;
    private int lWinPage = 1;
    private int rWinPage = 1;

    /// <summary>
    /// Item id currently selected per slot. For the right and left slots, 0 means the slot is
    /// emptied.
    /// </summary>
    private int hSelector = 0;
    private int cSelector = 0;
    private int lSelector = 0;
    private int rSelector = 0;

    /// <summary>
    /// Item id worn by the active avatar when the items were read. IsSetExecButton compares it with
    /// the selectors.
    /// </summary>
    private int hWearOn = 0;
    private int cWearOn = 0;
    private int lWearOn = 0;
    private int rWearOn = 0;

    /// <summary>
    /// Set by Reload and by a confirmed sort. It makes InitializeScene keep the selectors and cost,
    /// hide the list while it is rebuilt and slide it back in. The list-built callback and
    /// OnDisable clear it.
    /// </summary>
    public bool isReload = false;
    /// <summary>
    /// Set when a commit is refused for cost, so FinalizeScene reloads the user avatar and drops
    /// the previewed items.
    /// </summary>
    private bool isResetAvatar = false;

    /// <summary>
    /// Guards OnBackButtonClick against re-entry, and is also set while the sort menu opened from
    /// the option button is showing.
    /// </summary>
    private bool isBackButton = false;

    private UserModel uModel = new UserModel();

    /// <summary>
    /// Option button label built by SetSort: the "Sort" text, a newline, then the name of the
    /// chosen column. ViewOptionButton reads it back.
    /// </summary>
    private string OptionButtomLabel = string.Empty;

    /// <summary>
    /// Tracks whether OnSwipeWindowPaging is subscribed to Gesture.onDraggingEndE, so it is added
    /// once per fresh entry and removed at most once by isSwipEventOFF.
    /// </summary>
    private bool isSwipeEvent = true;

    #region 音
    
    /// <summary>クリック時に音声を再生するか</summary>
    public bool SoundToClick = true;
	/// <summary>読み込むクリック音</summary>
	public ClickSoundType ButtonClickSoundType = ClickSoundType.OK;
    /// <summary> クリック音声 </summary>
    private AudioClip clickSoundAudioClip;
	/// <summary>読み込むアセットパス</summary>
	private struct ClickSoundAssetPath
	{
		/// <summary>
		/// Paths are relative to a Resources folder, because InitSoundSet loads them with
		/// Resources.Load.
		/// </summary>
		public const string OK		="Common/Sounds/ClickSound_OK";
		public const string Cancel   ="Common/Sounds/ClickSound_Cancel";
	}
    #endregion

    #endregion

    #region Monobihaviour

    /// <summary>
    /// 初回処理
    /// </summary>
    private void Start()
    {
        // Copies the sort settings held by AvatarController into a fresh working copy, so the
        // first SetSort starts from them. The click sound is loaded one frame later.
        isInitEnd = false;

        costumeBoxSort = new CostumeBoxSort();

        costumeBoxSortSaveData = AvatarController.Instance.GetCostumeChangeSort();
        CopyCostumeBoxSort(costumeBoxSort, costumeBoxSortSaveData);

        StartCoroutine(InitSoundSet());

        isFirstSortEnd = false;
    }

    protected virtual IEnumerator InitSoundSet()
    {
        // Waits one frame before loading the clip.
        yield return null;

        // Skips loading when no sound is wanted or a clip is already set. A type not covered by
        // the switch leaves path null.
        if (ButtonClickSoundType != ClickSoundType.None && clickSoundAudioClip == null)
        {
            string path = null;
            switch (ButtonClickSoundType)
            {
                case ClickSoundType.OK:     path = ClickSoundAssetPath.OK; break;
                case ClickSoundType.Cancel: path = ClickSoundAssetPath.Cancel; break;
            }
            try
            {
                // Resources.Load returns null for a missing asset, so the clip stays null and
                // PlaySoundData then plays nothing.
                clickSoundAudioClip = Resources.Load(path) as AudioClip;

            }
            catch (Exception ex)
            {
                //エラーはログ表示のみ
                Log4u.Log("ButtonScaleComponent: クリック音読み込み失敗\n" + ex.Message, LogErrorLevel.ERROR);
            }
        }
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    private void OnEnable()
    {
    }

    /// <summary>
    /// OnDisable
    /// </summary>
    private void OnDisable()
    {
        // Next entry is a fresh initialization: costs are reset, the swipe handler is subscribed
        // and the page returns to 1.
        isReload = false;
    }

    #endregion

    #region Privateメソッド

    /// <summary>
    /// InitMethod
    /// </summary>
    public override void InitializeScene()
    {
        // Clears isInitEnd first so SetSelector keeps waiting until the new list is drawn.
        // Everything after the view's InitLoad runs inside its completion callback.
        isInitEnd = false;
        CostumeLog("@@@@__================ START CostumeChangeSceneController ================");
        // On a fresh entry every slot's added cost is reset to -1, so cost changes are measured
        // from the worn items. A reload keeps the pending costs.
        if (!isReload)
        {
            hAddCost = -1;
            cAddCost = -1;
            lAddCost = -1;
            rAddCost = -1;
        }

        // Keeps the tab from the previous visit when it is valid.
        if (TabPage < 1 || TabPage > 4)
        {
            TabPage = 2;
        }

        StartCoroutine(costumeChangeView.InitLoad(isReload, () =>
        {
			// Only a fresh entry subscribes the swipe handler; a reload reuses the subscription
			// made at entry.
			if (!isReload) 
			{
				isSwipeEvent = true;
                Gesture.onDraggingEndE += OnSwipeWindowPaging;
			}
			isBackButton = false;
			SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

            string OptionButtomLabel = string.Empty;

            costumeChangeView.SetLavelOnSort(OptionButtomLabel);

            BrireFen.WebApi.U_STATUS us = uModel.GetLocalUserStatus();

            userId = us.USERID;
            maxCost = us.AVATARCOSTMAX;

            TabWindowObj = gameObject.SearchChild("tabView");
            GameObject ItemListArea = gameObject.SearchChild("ItemListArea");

            // On reload the list is parked at x 10000 so the rebuild is not seen, and the iTween
            // move in the list callback slides it back to x 0.
            if (isReload)
            {
                Vector3 listStartPos = Vector3.zero;
                listStartPos = ItemListArea.transform.localPosition;
                ItemListArea.transform.localPosition = new Vector3(10000, 0, 0);
            }

            // Must run before SetCoitWindowText, because it may reset nowCost and it sets
            // avatarCharacterId and the slot lists used below.
            SetCostumeItems();

            costumeChangeView.SetCoitWindowText(nowCost, maxCost);

            List<BrireFen.WebApi.L_USER_AVATAR_ITEM> nextCostume = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

            bool isItem = false;

            // The highlight stays 0 unless the current page is the one on which that slot's pick
            // was made. For example, hair picked on page 2 while WindowPage is 1 shows no
            // highlight. Only the right and left tabs pass isItem as true.
            int selectId = 0;
            switch (TabPage)
            {
                case (int)HsearchId.HEAD_INDEX:
                    nextCostume = costumeHeads;
                    if (WindowPage == hWinPage)
                    {
                        selectId = hSelector;
                    }
                    break;
                case (int)HsearchId.CLOTHE_INDEX:
                    nextCostume = costumeClothes;
                    if (WindowPage == cWinPage)
                    {
                        selectId = cSelector;
                    }
                    break;
                case (int)HsearchId.RIGHT_INDEX:
                    nextCostume = costumeRights;
                    if (WindowPage == rWinPage)
                    {
                        selectId = rSelector;
                    }
                    isItem = true;
                    break;
                case (int)HsearchId.LEFT_INDEX:
                    nextCostume = costumeLefts;
                    if (WindowPage == lWinPage)
                    {
                        selectId = lSelector;
                    }
                    isItem = true;
                    break;
                default:
                    break;
            }

            // A fresh entry always opens on page 1; a reload keeps WindowPage, which Reload and
            // SetSortMenuClose set to 1 beforehand.
            if (!isReload)
            {
                WindowPage = 1;
            }

            nowCostume = nextCostume;
            // Example: 12 items at 5 per page give 3 pages; an empty tab still gives 1.
            WindowMaxPage = pageCount(nextCostume.Count, PAGE_VIEW_COUNT);

            costumeChangeView.SetTabPage(TabPage);

            StartCoroutine(costumeChangeView.SetTabPageList(avatarCharacterId, nowCostume, WindowPage, selectId, isItem, isCostSort, () =>
            {
                // 商品名
                costumeChangeView.SetItemLabel(selectId);
                    // The avatar controller is looked up by object name on first use only, then
                    // cached.
                    if (avatarController == null)
                    {
                        avatarController = GameObject.Find(SRC_AVATAR_CONTROLLER).GetComponent<AvatarController>();
                    }

                    if (isReload)
                    {
                        // reload時のOn
                        iTween.Init(ItemListArea);
                        iTween.MoveTo(ItemListArea, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));
                        isReload = false;
                    }

                    // Releases SetSelector and marks the screen ready before the exec button state
                    // and the avatar stand view are switched on.
                    isInitEnd = true;

                    IsSetExecButton();
                    avatarController.avatarView(true);
                    avatarController.StandView(true);
            }));

            // ページャー
            if (OldWindowMaxPage != 0)
            {
                costumeChangeView.DelPager(OldWindowMaxPage);
            }
            costumeChangeView.SetPager(WindowPage, WindowMaxPage);
            OldWindowMaxPage = WindowMaxPage;

            // Releases the tap lock set by SetTabPage, a swipe, SetExec or the sort menu.
            isTapStatus = false;

            SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
        }));
    }

    /// <summary>
    /// キャラクター判定
    /// </summary>
    /// <param name="characterId">キャラクターID</param>
    /// <param name="targetSetId">ターゲットID</param>
    /// <returns>着用できるか</returns>
    private bool isCheckCharacter(int characterId, int targetSetId)
    {
        // Wraps the single character id in a list, then returns true if targetSetId is among the
        // target sets mapped for that character.
        var characterIds = new List<int>();
        characterIds.Add(characterId);
        int[] targetSetIds = AvatarItemModel.GetCharactarIdToTargetSetIds(characterIds);
        foreach (var targetSet in targetSetIds)
        {
            if (targetSet == targetSetId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// アイテム取得関数
    /// </summary>
    private void SetCostumeItems()  // Readメソッド
    {
        // アバター取得設定
        var sql = new SqlCondition();
        // The second query reuses the same condition object with IS_ACTIVE added, so avatarList is
        // the active subset of allAvatarList. Indexing element 0 below needs at least one active
        // row, and an empty list throws.
        sql.Where("USER_ID", userId);
        allAvatarList = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(sql);

        sql.Where("IS_ACTIVE", 1);
        sql.OrderBy("IS_ACTIVE", Order.Desc);
        avatarList = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(sql);
        // nowCost is taken from the avatar's stored cost on a fresh entry, or on a reload when no
        // slot has a pending added cost. Otherwise the running total from CalcCost is kept, as
        // after a confirmed sort.
        if (!isReload || (hAddCost < 0 && cAddCost < 0 && lAddCost < 0 && rAddCost < 0))
        {
            nowCost = avatarList[0].AVATARCOSTS;
        }
        avatarCharacterId = avatarList[0].CHARACTERID;

        // Rebuilt on every call so a reload or a new sort does not duplicate entries.
        costumeHeads = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
        costumeClothes = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
        costumeLefts = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
        costumeRights = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

        // SetSort applies the character filter and the chosen order; each slot list keeps that
        // order because items are appended in sequence.
        List<BrireFen.WebApi.L_USER_AVATAR_ITEM> avatarItems = SetSort();

        foreach (var item in avatarItems)
        {
            bool isWearable = isCheckCharacter(avatarCharacterId, item.TARGETSETID);
            switch (item.AVATARITEMTYPE)
            {
                case (int)AvatarItemType.HAIR:
                    costumeHeads.Add(item);
                    // Selectors are seeded from the active avatar only on a fresh entry, and only
                    // for slots that have at least one item, because the assignment sits inside
                    // the item loop.
                    if (!isReload)
                    {
                        hSelector = avatarList[0].HAIRID;
                    }
                    // A WearOn value of 0 means "not yet recorded". The worn ID is captured once
                    // from the active avatar and reset to 0 only by Reload and FinalizeScene.
                    if (hWearOn == 0)
                    {
                        hWearOn = avatarList[0].HAIRID;
                    }
                    break;

                case (int)AvatarItemType.CLOTHE:
                    costumeClothes.Add(item);
                    if (!isReload)
                    {
                        cSelector = avatarList[0].CLOTHEID;
                    }
                    if (cWearOn == 0)
                    {
                        cWearOn = avatarList[0].CLOTHEID;
                    }
                    break;

                case (int)AvatarItemType.LEFT:
                    costumeLefts.Add(item);
                    if (!isReload)
                    {
                        lSelector = avatarList[0].LEFTID;
                    }
                    if (lWearOn == 0)
                    {
                        lWearOn = avatarList[0].LEFTID;
                    }
                    break;

                case (int)AvatarItemType.RIGHT:
                    costumeRights.Add(item);
                    if (!isReload)
                    {
                        rSelector = avatarList[0].RIGHTID;
                    }
                    if (rWearOn == 0)
                    {
                        rWearOn = avatarList[0].RIGHTID;
                    }
                    break;
            }

        }

    }

    /// <summary>
    /// ページ数取得
    /// </summary>
    /// <param name="dataCount">総数</param>
    /// <param name="viewCount">一ページ数</param>
    /// <returns>ページ数</returns>
    private int pageCount(int dataCount, int viewCount)
    {
        // Integer division rounded up, with a minimum of 1. For example, 12 and 5 give 2 with
        // remainder 2, so 3; 0 items give 0, then 1. viewCount must be nonzero.
        int page = (dataCount / viewCount);

        if (dataCount % viewCount > 0)
        {
            page++;
        }
        if (page == 0)
        {
            page = 1;
        }

        return page;
    }

    /// <summary>
    /// アイテムソート
    /// </summary>
    public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> SetSort()
    {
        List<BrireFen.WebApi.L_USER_AVATAR_ITEM> avatarItems;

        var sql = new SqlCondition();

        // Recreates either sort object if it is missing, so the copy and array access below have
        // targets.
        if (costumeBoxSort == null)
        {
            costumeBoxSort = new CostumeBoxSort();
        }

        if (costumeBoxSortSaveData == null)
        {
            costumeBoxSortSaveData = new CostumeBoxSort();
        }

        // The first call per Start seeds the character filter from the active avatar, which needs
        // avatarList to be loaded already; SetCostumeItems loads it before calling here.
        if (!isFirstSortEnd)
        {
            SetCostumeBoxSort();
            isFirstSortEnd = true;
        }

        // Resets the working copy from the saved one each time, so edits made in a cancelled menu
        // do not affect the query.
        CopyCostumeBoxSort(costumeBoxSort, costumeBoxSortSaveData);

        // キャラクター
        var characterIds = new List<int>();
        // Flag positions 0 to 5 map to character ids 1 to 6 and position 6 maps to id 20, so
        // SortCharacter needs at least seven entries.
        if (costumeBoxSort.SortCharacter[0] == 1)
        {
            characterIds.Add(1);
        }
        if (costumeBoxSort.SortCharacter[1] == 1)
        {
            characterIds.Add(2);
        }
        if (costumeBoxSort.SortCharacter[2] == 1)
        {
            characterIds.Add(3);
        }
        if (costumeBoxSort.SortCharacter[3] == 1)
        {
            characterIds.Add(4);
        }
        if (costumeBoxSort.SortCharacter[4] == 1)
        {
            characterIds.Add(5);
        }
        if (costumeBoxSort.SortCharacter[5] == 1)
        {
            characterIds.Add(6);
        }
        if (costumeBoxSort.SortCharacter[6] == 1)
        {
            characterIds.Add(20);
        }
        int[] targetSetIds = AvatarItemModel.GetCharactarIdToTargetSetIds(characterIds);
        // With no character selected the mapping yields an empty array; it is replaced by a
        // one-element array so the TARGET_SET_ID condition still receives a value.
        if (targetSetIds.Length == 0) targetSetIds = new int[1];
        sql.Where("TARGET_SET_ID", targetSetIds);

        avatarItems = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(sql);

        // 降順昇順
        Order order;
        // SortSetting 0 sorts ascending; any other value sorts descending.
        if (costumeBoxSort.SortSetting == 0)
        {
            order = Order.Asc;
        }
        else
        {
            order = Order.Desc;
        }
        string sortUnderbar = CommonText.Get("Sort") + "\n";
        string underbarText = string.Empty;

		isCostSort = false;

        // Each comparer subtracts the keys, for example costs 3 and 1 ascending give 1, 3.
        // List.Sort is not stable, so items with equal keys may come out in any order. An unknown
        // column leaves the query order and an empty column label.
        switch (costumeBoxSort.SortColumn)
        {
            // 入手日ソート
            case 0:
                underbarText = CommonText.Get("GotDateSort");
                if (order == Order.Asc)
                {
                    avatarItems.Sort((mca1, mca2) => { return mca1.ID - mca2.ID; });
                }
                else
                {
                    avatarItems.Sort((mca1, mca2) => { return mca2.ID - mca1.ID; });
                }
                break;

            // コストソート
            case 1:
                underbarText = CommonText.Get("Costume_Cost");
                isCostSort = true;
                if (order == Order.Asc)
                {
                    avatarItems.Sort((mca1, mca2) => { return mca1.ITEMCOST - mca2.ITEMCOST; });
                }
                else
                {
                    avatarItems.Sort((mca1, mca2) => { return mca2.ITEMCOST - mca1.ITEMCOST; });
                }
                break;

            // レアリティソート
            case 2:
                underbarText = CommonText.Get("Costume_Rank");

                if (order == Order.Asc)
                {
                    avatarItems.Sort((mca1, mca2) => { return mca1.RANK - mca2.RANK; });
                }
                else
                {
                    avatarItems.Sort((mca1, mca2) => { return mca2.RANK - mca1.RANK; });
                }
                break;

            // お気に入りソート
            case 3:
                underbarText = CommonText.Get("Favorite");

                if (order == Order.Asc)
                {
                    avatarItems.Sort((mca1, mca2) => { return mca1.FAVORITE - mca2.FAVORITE; });
                }
                else
                {
                    avatarItems.Sort((mca1, mca2) => { return mca2.FAVORITE - mca1.FAVORITE; });
                }
                break;

            default:
                break;
        }

        // The label is both stored for ViewOptionButton and shown on the option button at once.
        OptionButtomLabel = sortUnderbar + underbarText;

        SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(sortUnderbar + underbarText);

        return avatarItems;
    }
    #endregion

    #region Publicメソッド

    /// <summary>
    /// リロード(セレクトにあわせてページを更新）
    /// </summary>
    private void Reload()
    {
        // Runs as the avatar controller's OnResult after a commit. It clears pending costs and
        // worn ids so SetCostumeItems recaptures them from the newly saved avatar, while isReload
        // keeps the selectors that were just committed.
        hAddCost = -1;
        cAddCost = -1;
        lAddCost = -1;
        rAddCost = -1;

        hWearOn = 0;
        cWearOn = 0;
        lWearOn = 0;
        rWearOn = 0;

        isSelect = 0;
        WindowPage = 1;
        costumeHeads.Clear();
        costumeClothes.Clear();
        costumeLefts.Clear();
        costumeRights.Clear();
        isReload = true;
        InitializeScene();

    }

    /// <summary>
    /// Waits each frame until InitializeScene's list callback sets isInitEnd, applies the same
    /// page-dependent highlight, then re-renders the current tab. SetTabPage may return early if a
    /// tap lock is still held.
    /// </summary>
    private IEnumerator SetSelector()
    {
        int selectId = 0;
        while (!isInitEnd)
        {
            yield return 0;
        }
        switch (TabPage)
        {
            case (int)HsearchId.HEAD_INDEX:
                if (WindowPage == hWinPage)
                {
                    selectId = hSelector;
                }
                break;
            case (int)HsearchId.CLOTHE_INDEX:
                if (WindowPage == cWinPage)
                {
                    selectId = cSelector;
                }
                break;
            case (int)HsearchId.RIGHT_INDEX:
                if (WindowPage == rWinPage)
                {
                    selectId = rSelector;
                }
                break;
            case (int)HsearchId.LEFT_INDEX:
                if (WindowPage == lWinPage) 
                {
                    selectId = lSelector;
                }
                break;
        }

        costumeChangeView.SetTabPageSelector(selectId);
        SetTabPage(TabPage);
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    public override void FinalizeScene()
    {
        CostumeLog("@@@@__================ FinalizeScene ================");
        // Closes any open detail screen and resets all per-slot pages, selectors and worn ids.
        // TabPage is left as it was, so the next visit reopens the same tab.
        bool isDetailClose = SetEndDetails(true);

        hWinPage = 1;
        cWinPage = 1;
        lWinPage = 1;
        rWinPage = 1;

        hSelector = 0;
        cSelector = 0;
        lSelector = 0;
        rSelector = 0;
        isSelect = 0;

        hWearOn = 0;
        cWearOn = 0;
        lWearOn = 0;
        rWearOn = 0;

        costumeHeads = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
        costumeClothes = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
        costumeLefts = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
        costumeRights = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

        // If a preview was applied or a commit was refused, the user avatar is reloaded before the
        // stand view is hidden, so the previewed items are dropped; otherwise it is hidden at
        // once.
        if (isChange || isResetAvatar)
        {
            StartCoroutine(avatarController.UserAvatarReload(false, () =>
            {
                avatarController.StandView(false);
                avatarController.avatarView(false);
            }));
        }
        else
        {
            avatarController.StandView(false);
            avatarController.avatarView(false);
        }

        isChange = false;
        isResetAvatar = false;
        avatarController.resetChangeAvatarIds();
        isSwipeEvent = false;
        // Removing a handler that is not subscribed is a no-op for a C# event, so this is harmless
        // after isSwipEventOFF.
        Gesture.onDraggingEndE -= OnSwipeWindowPaging;
    }

    /// <summary>
    /// 詳細画面の終了
    /// </summary>
    public bool SetEndDetails(bool isFinalize)
    {
        bool isEnded = false;
        // Finds the detail screen by object name and ends it; returns true only if it was open,
        // which OnBackButtonClick uses to close just the detail.
        GameObject detailObj = GameObject.Find("CostumeDetail");
        if (detailObj != null)
        {
            CostumeDetailSceneController sceneControl = detailObj.GetComponent<CostumeDetailSceneController>();
            sceneControl.SetEnd(isFinalize);
            isEnded = true;
        }
        return isEnded;
    }

    /// <summary>
    /// 着せ替え
    /// </summary>
    public void ChangeClothes()
    {
        avatarComponent = (AvatarComponent)clothierAvatar.GetComponent(SCR_AVATAR_COMPONENT);
        CostumeLog("@@@@__================ START ChangeClothes ================");

        CostumeLog("@@@@__================ END ChangeClothes ================");
    }

    /// <summary>
    /// タブ切り替え０１
    /// </summary>
    public void TabChange01()
    {
        // Each of the four tab buttons maps to one HsearchId tab through SetTabPage, which ignores
        // the tap while another action holds a lock.
        SetTabPage((int)HsearchId.HEAD_INDEX);
    }

    /// <summary>
    /// タブ切り替え０２
    /// </summary>
    public void TabChange02()
    {
        SetTabPage((int)HsearchId.CLOTHE_INDEX);
    }

    /// <summary>
    /// タブ切り替え０３
    /// </summary>
    public void TabChange03()
    {
        SetTabPage((int)HsearchId.RIGHT_INDEX);
    }

    /// <summary>
    /// タブ切り替え０４
    /// </summary>
    public void TabChange04()
    {
        SetTabPage((int)HsearchId.LEFT_INDEX);
    }

    /// <summary>
    /// ページング
    /// </summary>
    /// <param name="page"></param>
    /// 
    private void SetTabPage(int page)
    {
        // Tab switches are ignored while a rebuild, a swipe, another tap or the detail screen is
        // active.
        if (OnTapping) return;

        if (isTapStatus) return;
        if (GameObject.Find("CostumeDetail") != null)
        {
            return;
        }
        // StopCoroutine with a string stops only coroutines that were started by that same method
        // name.
        StopCoroutine("onLongTapDuration");

        isTapStatus = true;

        IsSetExecButton(false);

        GameObject Obj = gameObject.SearchChild("ItemListArea");

        Vector3 pos = Obj.transform.localPosition;
        costumeChangeView.SetItemActive(false);
        // Parks the list at x 800 and hides the cells; the completion callback tweens it back to x
        // 0 and fades the cells in after 0.3 seconds.
        Obj.transform.localPosition = new Vector3(800, 0, 0);

        OnTapping = true;
        CostumeLog("@@_page");
        // TabPage changes before the list is built so that taps handled afterwards use the new
        // tab.
        TabPage = page;

        // 頭のタブビューからの再生
        costumeChangeView.SetTabPage(page);

        List<BrireFen.WebApi.L_USER_AVATAR_ITEM> nextCostume = null;
        int selectId = 0;
        bool isItem = false;
        switch (page)
        {
            case (int)HsearchId.HEAD_INDEX:
                nextCostume = costumeHeads;
                // Unlike InitializeScene, the slot's selection is highlighted here without
                // checking its page, and the list always opens on page 1.
                selectId = hSelector;
                break;
            case (int)HsearchId.CLOTHE_INDEX:
                nextCostume = costumeClothes;
                selectId = cSelector;
                break;
            case (int)HsearchId.RIGHT_INDEX:
                nextCostume = costumeRights;
                selectId = rSelector;
                isItem = true;
                break;
            case (int)HsearchId.LEFT_INDEX:
                nextCostume = costumeLefts;
                selectId = lSelector;
                isItem = true;
                break;
        }

        nowCostume = nextCostume;

        WindowMaxPage = pageCount(nextCostume.Count, PAGE_VIEW_COUNT);

        WindowPage = 1;

        StartCoroutine(costumeChangeView.SetTabPageList(avatarCharacterId, nextCostume, 1, selectId, isItem, isCostSort, () =>
        {
            if (OldWindowMaxPage != 0)
            {
                costumeChangeView.DelPager(OldWindowMaxPage);
            }

            costumeChangeView.SetPager(1, WindowMaxPage);
            OldWindowMaxPage = WindowMaxPage;

            OnTapping = false;

            iTween.MoveTo(Obj, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));
            StartCoroutine(costumeChangeView.SetItemActive(true, 0.3f));

            isTapStatus = false;

            IsSetExecButton();

            // 商品名
            costumeChangeView.SetItemLabel(selectId);
        }));

    }

    /// <summary>
    /// ページング
    /// </summary>
    /// <param name="info"></param>
    private void OnSwipeWindowPaging(DragInfo info)
	{
		if (OnTapping) return;
        // Only flicks page the list. With no current UI camera every flick counts; otherwise the
        // raycast must hit the list area, the list, an item cell or a drag-scroll object, judged
        // by collider name.
        if (info.isFlick)
        {
            if (UICamera.currentCamera == null)
            {
                if (isTapStatus)
                {
                    return;
                }
                if (GameObject.Find("CostumeDetail") != null)
                {
                    return;
                }
                StopCoroutine("onLongTapDuration");

                isTapStatus = true;

                IsSetExecButton(false);
                StartCoroutine(SwipeViewAction(info));
            }
            else
            {
                Ray tapRay = UICamera.currentCamera.ScreenPointToRay(info.pos);

                RaycastHit hit;
                if (Physics.Raycast(tapRay, out hit))
                {
                    string colliderName = hit.collider.name;
                    if (colliderName == "ItemListArea" || colliderName == "ItemList" || colliderName.StartsWith("ChangeItem") || colliderName.StartsWith("DragScrollView"))
                    {
                        if (isTapStatus) return;
                        if (GameObject.Find("CostumeDetail") != null)
                        {
                            return;
                        }
                        StopCoroutine("onLongTapDuration");

                        isTapStatus = true;
                        IsSetExecButton(false);
                        StartCoroutine(SwipeViewAction(info));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Moves one page in the flick direction, rebuilds that page's cells, and slides them in from
    /// the opposite side. Both locks are released at the first or last page, or once the rebuilt
    /// list is shown.
    /// </summary>
    private IEnumerator SwipeViewAction(DragInfo info)
    {
        GameObject Obj = gameObject.SearchChild("ItemListArea");

		Vector3 pos = Obj.transform.localPosition;
		// A negative delta.x moves to the next page and a positive one to the previous page. A
		// flick with zero delta.x skips both branches and rebuilds the same page.
		if (info.delta.x < 0)
        {
            // 右に行くのでゲージ再生
            if (WindowPage == WindowMaxPage)
            {
                isTapStatus = false;
                IsSetExecButton();
                yield break;
            }
            else
            {
                WindowPage++;
                if (WindowPage > WindowMaxPage)
                {
                    WindowPage = WindowMaxPage;
                }
            }

			// Nudges the list, waits 0.3 seconds for the tween, then jumps to the far side so the
			// new page enters from there. For example, the next page jumps to x 800 and slides
			// back to x 0.
			iTween.MoveTo(Obj, iTween.Hash("x", -1.5f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));
            yield return new WaitForSeconds(0.3f);

            Obj.transform.localPosition = new Vector3(800, 0, 0);
        }
		else if (info.delta.x > 0)
        {

            // 左に行くのでゲージ再生
            if (WindowPage == 1)
            {
                isTapStatus = false;
                IsSetExecButton();
                yield break;
            }
            else
            {
                WindowPage--;
                if (WindowPage < 1)
                {
                    WindowPage = 1;
                }
            }

			iTween.MoveTo(Obj, iTween.Hash("x", 1.5f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));
            yield return new WaitForSeconds(0.3f);

            Obj.transform.localPosition = new Vector3(-800, 0, 0);
        }

        OnTapping = true;
        PlaySoundData();
        BoxItemTapOff();

        costumeChangeView.SetItemActive(false);

        int area = 6;
        bool isItem = false;

        // The slot's selected id is passed as the highlight. The new page is also recorded as that
        // slot's page, so a later InitializeScene highlights on this page.
        switch (TabPage)
        {
            case (int)HsearchId.HEAD_INDEX:
                area = hSelector;
                hWinPage = WindowPage;
                break;
            case (int)HsearchId.CLOTHE_INDEX:
                area = cSelector;
                cWinPage = WindowPage;
                break;
            case (int)HsearchId.RIGHT_INDEX:
                area = rSelector;
                rWinPage = WindowPage;
                isItem = true;
                break;
            case (int)HsearchId.LEFT_INDEX:
                area = lSelector;
                lWinPage = WindowPage;
                isItem = true;
                break;
        }

        // Waits one frame after hiding the cells before rebuilding them.
        yield return 0;
        StartCoroutine(costumeChangeView.SetTabPageList(avatarCharacterId, nowCostume, WindowPage, area, isItem, isCostSort, () => 
        {
            costumeChangeView.SetPaging(WindowPage);
            OnTapping = false;
            
            iTween.MoveTo(Obj, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));

            StartCoroutine(costumeChangeView.SetItemActive(true, 0.3f));

            isTapStatus = false;

            IsSetExecButton();

            // 商品名
            costumeChangeView.SetItemLabel(area);
        }));
    }

    /// <summary>
    /// ベストコスタップスイッチオフ
    /// </summary>
    private void BoxItemTapOff()
    {
        // Clears the tap flag on cells ChangeItem01 to ChangeItem05; D2 pads the number to two
        // digits.
        for (int i=1; i <= PAGE_VIEW_COUNT; i++)
        {
            String itemAreaName = "ChangeItem" + i.ToString("D2");
            GameObject itemAreaObj = gameObject.SearchChild(itemAreaName);
            if (itemAreaObj != null)
            {
                itemAreaObj.GetComponent<CostumeBoxItemController>().tapFlg = false;
            }
        }
    }

    /// <summary>
    /// アバター切り替え（左へ）  
    /// </summary>
    public void SetAvatarSwitchingLeft()
    {
        // Steps forward through avatarList and wraps to 0. For example, with 3 avatars, index 2
        // goes to 3, which wraps to 0.
        viewCharacter++;
        if (viewCharacter == avatarList.Count)
        {
            viewCharacter = 0;
        }
    }

    /// <summary>
    /// アバター切り替え（右へ）  
    /// </summary>
    public void SetAvatarSwitchingRight()
    {
        viewCharacter--;
        if (viewCharacter == 0)
        {
            viewCharacter = avatarList.Count - 1;
        }
    }

    /// <summary>
    /// 実行
    /// </summary>
	public void SetExec()
    {
        // Acts only after at least one tap and with a pending difference. Over the cost limit it
        // shows an error dialog and marks the avatar for reset at exit, otherwise it commits.
        if (isSelect > 0 && isChange)
        {
            if (nowCost > maxCost)
            {
                isResetAvatar = true;
                CommonDialogs.CreateOneButtonDialogMedium(
                    CommonText.Get("Costume_CostLabel") + CommonText.Get("Over"),
                    CommonText.Get("CostumeErrCodeOverCost"),
                    CommonText.Get("OK"));
            }
            else
            {
				// Keeps taps locked until Reload, set as OnResult, re-runs InitializeScene, whose
				// callback clears the lock. The changed item ids then have their new marks
				// cleared.
				isTapStatus = true;
                avatarController.OnResult = Reload;

                avatarController.CommitAvatarItem();
                isChange = false;
                isSelect = 0;

                AvatarItemModel avatarItemModel = new AvatarItemModel();
                int[] changingItemIds = avatarController.getChanginItemIds();
                avatarItemModel.UpdateIsNewOff(changingItemIds);
            }
            isChange = false;
        }
    }

    /// <summary>
    /// ソートボタン
    /// </summary>
    public void SetViewSort()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
        CostumeLog("@@_ボタン押されたよ");
        // The menu is parented under DialogManager, or under DialogGadgets when that is absent.
        // This object's name is passed to it as pageParent.
        GameObject gMngr = GameObject.Find("DialogManager");

        if (gMngr == null)
        {
			gMngr = GameObject.Find("DialogGadgets");
        }
        CostumeBoxSortMenu = Instantiate(SortBoxPrefab, gMngr);
        CostumeBoxSortMenu.GetComponent<CostumeBoxSortMenuController>().pageParent = this.gameObject.name;
        CostumeBoxSortMenu.name = "CostumeBoxSortMenu";
        CostumeBoxSortMenu.SetActive(true);
    }

    /// <summary>
    /// SetChange01
    /// </summary>
    public void SetChange01()
    {
        // Each of the five cell buttons passes its zero-based position; OnTapping set here is
        // cleared by the checkChangeAvatar callback in ChangeCostume.
        if (OnTapping) return;
        OnTapping = true;
        ChangeCostume(TabPage, 0);
    }
    /// <summary>
    /// SetChange02
    /// </summary>
    public void SetChange02()
    {
        if (OnTapping) return;
        OnTapping = true;
        ChangeCostume(TabPage, 1);
    }
    /// <summary>
    /// SetChange03
    /// </summary>
    public void SetChange03()
    {
        if (OnTapping) return;

        OnTapping = true;
        ChangeCostume(TabPage, 2);
    }
    /// <summary>
    /// SetChange04
    /// </summary>
    public void SetChange04()
    {
        if (OnTapping) return;
        OnTapping = true;
        ChangeCostume(TabPage, 3);
    }
    public void SetChange05()
    {
        if (OnTapping) return;
        OnTapping = true;
        ChangeCostume(TabPage, 4);
    }


    private void ChangeCostume(int tabPage,int area)
    {
        isSelect++;

        // Converts the cell position into an index in the full slot list. For example, cell 3
        // (area 2) on page 2 gives 2 + 5 * 1 = 7. The literal 5 matches PAGE_VIEW_COUNT.
        int erea = area + (5 * (WindowPage - 1));
        int viewCount = area + 1;
        String itemAreaName = "ChangeItem" + viewCount.ToString("D2");

        int itemId = 0;
        int TabNum = 0;
        bool isOff = false;

        switch (tabPage)
        {
            case (int)HsearchId.HEAD_INDEX:
                // Tapping the item that is already selected marks an off tap. Hair and clothes
                // keep their selector; the right and left slots reset theirs to 0.
                itemId = gameObject.SearchChild(itemAreaName).GetComponent<CostumeChangeItemView>().ItemId;
                if (itemId == hSelector)
                {
                    isOff = true;
                }
                else
                {
                    hSelector = itemId;
                }
                if (hWearOn == itemId)
                {
                    isChange = false;
                }
                hWinPage = WindowPage;
                // For hair and clothes the cost only changes when a different item is picked. The
                // right and left slots always recalculate, so an off tap drops their added cost to
                // 0.
                if (!isOff)
                {
                    hAddCost = CalcCost(costumeHeads, erea, hAddCost, isOff);
                }
                TabNum = (int)AvatarItemType.HAIR;

                break;
            case (int)HsearchId.CLOTHE_INDEX:
                itemId = gameObject.SearchChild(itemAreaName).GetComponent<CostumeChangeItemView>().ItemId;
                if (itemId == cSelector)
                {
                    isOff = true;
                }
                else
                {
                    cSelector = itemId;
                }
                if (cWearOn == itemId)
                {
                    isChange = false;
                }
                cWinPage = WindowPage;
                if (!isOff)
                {
                    cAddCost = CalcCost(costumeClothes, erea, cAddCost, isOff);
                }
                TabNum = (int)AvatarItemType.CLOTHE;

                break;
            case (int)HsearchId.RIGHT_INDEX:
                itemId = gameObject.SearchChild(itemAreaName).GetComponent<CostumeChangeItemView>().ItemId;
                if (itemId == rSelector)
                {
                    isOff = true;
                    rSelector = 0;
                }
                else
                {
                    rSelector = itemId;
                }
                if (rWearOn == itemId && !isOff)
                {
                    isChange = false;
                }
                rWinPage = WindowPage;
                rAddCost = CalcCost(costumeRights, erea, rAddCost, isOff);
                TabNum = (int)AvatarItemType.RIGHT;

                break;
            case (int)HsearchId.LEFT_INDEX:
                itemId = gameObject.SearchChild(itemAreaName).GetComponent<CostumeChangeItemView>().ItemId;
                if (itemId == lSelector)
                {
                    isOff = true;
                    lSelector = 0;
                }
                else
                {
                    lSelector = itemId;
                }
                if (lWearOn == itemId && !isOff)
                {
                    isChange = false;
                }
                lWinPage = WindowPage;
                lAddCost = CalcCost(costumeLefts, erea, lAddCost, isOff);
                itemId = lSelector;
                TabNum = (int)AvatarItemType.LEFT;
                break;
        }

        costumeChangeView.SetItemLabel(itemId);
        // An off tap removes the item only for item types 3 and 4. For other types isOff is
        // cleared, so the cell stays drawn as selected and no avatar change is requested.
        if (isOff)
        {
            if (TabNum == 3 || TabNum == 4)
            {
                IsSetExecButton(false);
                avatarController.SetOffAvatarItem(TabNum);
                isChange = true;
            }
            else
            {
                isOff = false;
            }
        }
        else
        {
            IsSetExecButton(false);
            avatarController.ChangeAvatarItem(itemId, TabNum);
            isChange = true;
        }
		costumeChangeView.SetTabPageSelector(itemId, isOff);

        // When the avatar controller finishes the change, the tap locks are released and the exec
        // button is evaluated again.
        StartCoroutine(avatarController.checkChangeAvatar(() => 
        {
            OnTapping = false;
            IsSetExecButton();
            isTapStatus = false;
        }));

    }

    /// <summary>
    /// 実行ボタンの判定
    /// </summary>
    public void IsSetExecButton()
    {
        // Recomputes isChange from scratch. Hair and clothes count as changed only when a worn id
        // was recorded; right and left compare directly, so emptying a hand counts. setOnIds holds
        // the new id for each changed slot and 0 for unchanged ones.
        isChange = false;
        int[] setOnIds = new int[4];

        if (hWearOn != 0 && hWearOn != hSelector)
        {
            isChange = true;
            setOnIds[0] = hSelector;
        }
        if (cWearOn != 0 && cWearOn != cSelector)
        {
            isChange = true;
            setOnIds[1] = cSelector;
        }
        if (lWearOn != lSelector)
        {
            isChange = true;
            setOnIds[2] = lSelector;
        }
        if (rWearOn != rSelector)
        {
            isChange = true;
            setOnIds[3] = rSelector;
        }

        // The button is disabled when a newly chosen item is already worn by any of the user's
        // avatars. For example, with hWearOn 10 and hSelector 12, any avatar whose HAIRID is 12
        // blocks exec.
        bool isWearOn = checkItemWearOn(setOnIds);

        if (isWearOn)
        {
            costumeChangeView.SetExecButton(false);
        }
        else
        {
            costumeChangeView.SetExecButton(isChange);
        }
       
    }

    /// <summary>
    /// 実行ボタンの判定
    /// </summary>
    public void IsSetExecButton(bool isSet)
    {
        // Sets the button state directly without comparing the slots; used to disable exec while
        // an action runs.
        costumeChangeView.SetExecButton(isSet); ;
    }

    private bool checkItemWearOn(int[] setOnIds) 
    {
        // Scans every avatar, including the active one, and stops at the first match. Left and
        // right ids of 0 are skipped, so an empty hand never counts as worn.
        bool isWear = false;
        foreach(var avatarData in allAvatarList)
        {
            if (avatarData.HAIRID == setOnIds[0]) 
            {
                isWear = true;
                break;
            }
            if (avatarData.CLOTHEID == setOnIds[1])
            {
                isWear = true;
                break;
            }
            if (avatarData.LEFTID != 0 && avatarData.LEFTID == setOnIds[2]) 
            {
                isWear = true;
                break;
            }
            if (avatarData.RIGHTID != 0 && avatarData.RIGHTID == setOnIds[3])
            {
                isWear = true;
                break;
            }
        }
        return isWear;
    }

    /// <summary>
    /// 状態チェック
    /// </summary>
    /// <returns></returns>
    public bool checkStatus()
    {
        // Reports whether a tab switch, page change or cell tap is still in progress.
        return OnTapping;
    }

    /// <summary>
    /// コスト計算
    /// </summary>
    /// <returns></returns>
    private int CalcCost(List<BrireFen.WebApi.L_USER_AVATAR_ITEM> datas, int area, int beforeAddCost, bool isOff)
    {
        var characterIds = new List<int>();

        characterIds.Add(avatarCharacterId);
        int[] targetSetIds = AvatarItemModel.GetCharactarIdToTargetSetIds(characterIds);

        // The first pick in a slot (beforeAddCost -1) subtracts the catalog cost of every list
        // item whose id equals any of the active avatar's four ids; later picks subtract only the
        // previously added cost.
        if (beforeAddCost < 0)
        {
            foreach (var data in datas)
            {
                if (avatarList[0].HAIRID == data.ID ||
                    avatarList[0].CLOTHEID == data.ID ||
                    avatarList[0].LEFTID == data.ID ||
                    avatarList[0].RIGHTID == data.ID)
                {
                    nowCost -= data.ITEMCOST;
                }
            }
        }
        else
        {
            nowCost -= beforeAddCost;
        }

        // Example: nowCost 30, worn hair costing 8, picking hair costing 5 gives 30 - 8 + 5 = 27
        // and returns 5. A further pick costing 9 gives 27 - 5 + 9 = 31. An off tap returns 0, so
        // the next pick subtracts nothing.
        if (!isOff)
        {
            nowCost += datas[area].ITEMCOST;
            beforeAddCost = datas[area].ITEMCOST;
        }
        else
        {
            beforeAddCost = 0;
        }

        // コストマイナスの防止重要
        if (nowCost < 0)
        {
            nowCost = 0;
        }

        costumeChangeView.SetCoitWindowText(nowCost, maxCost);

        return beforeAddCost;


    }

    /// <summary>
    /// ソート画面が初めてか判定して設定する
    /// </summary>
    private void SetCostumeBoxSort()
    {
        // On first use of the saved settings, only the flag for the active avatar's character is
        // set, matching index i to character id i + 1; all other flags are cleared.
        if (costumeBoxSortSaveData.isFirst)
        {
            for (int i = 0; i < costumeBoxSortSaveData.SortCharacter.Length; i++)
            {
                if (avatarList[0].CHARACTERID == (i + 1))
                {
                    costumeBoxSortSaveData.SortCharacter[i] = 1;
                }
                else
                {
                    costumeBoxSortSaveData.SortCharacter[i] = 0;
                }
            }

		}
		
        isFirstSortEnd = true;
    }

    private void CopyCostumeBoxSort(CostumeBoxSort newData, CostumeBoxSort  oldData)
    {
        // Copies element by element into newData's existing arrays, so the two objects never share
        // an array. newData's arrays must be at least as long as oldData's.
        for (int i = 0; i < oldData.SortCharacter.Length; i++)
        {
            newData.SortCharacter[i] = oldData.SortCharacter[i];
        }

        newData.SortSetting = oldData.SortSetting;

        for (int j = 0; j < oldData.SortItme.Length; j++)
        {
            newData.SortItme[j] = oldData.SortItme[j];
        }

        newData.SortColumn = oldData.SortColumn;
    }

	/// <summary>
	/// クリック音声再生
	/// </summary>
	private void PlaySoundData()
	{
        // Plays only when clicking sounds are enabled, a sound player exists and the clip was
        // loaded.
        if (SoundToClick && SoundPlayer.Instance != null && clickSoundAudioClip != null)
        {
            SoundPlayer.Instance.SePlay(clickSoundAudioClip);
        }
	}

    /// <summary>
    /// タップ状態の設定
    /// </summary>
    public void SetIsTap(bool tapFlg)
    {
        // Lets other controllers read and set the tap lock that the guards in this controller
        // check.
        isTapStatus = tapFlg;
    }

    /// <summary>
    /// タップ状態の取得
    /// </summary>
    public bool GetIsTap()
    {
        return isTapStatus;
    }

    /// <summary>
    /// ロック設定
    /// </summary>
    public void SetLockData(int itemId, bool isLock)
    {

        List<BrireFen.WebApi.L_USER_AVATAR_ITEM> allItem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

        // Only the current tab's list is searched. The matching item's FAVORITE becomes 1 or 0 and
        // its lock icon is refreshed, so a favorite sort sees the new value on the next SetSort.
        switch (TabPage)
        {
            case (int)HsearchId.HEAD_INDEX:
                allItem = costumeHeads;
                break;
            case (int)HsearchId.CLOTHE_INDEX:
                allItem = costumeClothes;
                break;
            case (int)HsearchId.RIGHT_INDEX:
                allItem = costumeRights;
                break;
            case (int)HsearchId.LEFT_INDEX:
                allItem = costumeLefts;
                break;
        }

        for (int i = 0; i < allItem.Count; i++)
        {
            if (allItem[i].ID == itemId)
            {
                if (isLock)
                {
                    allItem[i].FAVORITE = 1;
                }
                else
                {
                    allItem[i].FAVORITE = 0;
                }

                costumeChangeView.SetLockView(itemId, isLock);
            }
        }
    }

    /// <summary>
    /// ニューを消す
    /// </summary>
    public void SetOffNew(int itemId)
    {
        // Clears the new mark on the matching item in the current tab's list only; other tabs are
        // not searched.
        List<BrireFen.WebApi.L_USER_AVATAR_ITEM> allItem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

        switch (TabPage)
        {
            case (int)HsearchId.HEAD_INDEX:
                allItem = costumeHeads;
                break;
            case (int)HsearchId.CLOTHE_INDEX:
                allItem = costumeClothes;
                break;
            case (int)HsearchId.RIGHT_INDEX:
                allItem = costumeRights;
                break;
            case (int)HsearchId.LEFT_INDEX:
                allItem = costumeLefts;
                break;
        }

        for (int i = 0; i < allItem.Count; i++)
        {
            if (allItem[i].ID == itemId)
            {
                allItem[i].ISNEW = 0;
            }
        }
    }

	public override void OnOptionButtonClick()
	{
		// Opens the sort menu with the same guards as a tab switch. It locks taps and sets
		// isBackButton so the back button is ignored until SetSortMenuClose, and the menu is
		// shifted down by 45 units.
		if (isTapStatus) return;

		if (GameObject.Find("CostumeDetail") != null)
		{
			return;
		}
		StopCoroutine("onLongTapDuration");

        SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
        isBackButton = true;

        isTapStatus = true;
        GameObject gMngr = GameObject.Find("DialogManager");

		if (gMngr == null)
		{
			gMngr = GameObject.Find("DialogGadgets");
		}
		CostumeBoxSortMenu = Instantiate(SortBoxPrefab, gMngr);
        CostumeBoxSortMenu.GetComponent<CostumeBoxSortMenuController>().pageParent = this.gameObject.name;
        CostumeBoxSortMenu.name = "CostumeBoxSortMenu";
        CostumeBoxSortMenu.SetActive(true);
        CostumeBoxSortMenu.transform.localPosition -= new Vector3(0f, 45f, 0f);

    }

    public void ViewOptionButton()
    {
        // Shows the option button again with the label from the last SetSort.
        string lavelText = getOptionButtomLabel();
        SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
        SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(lavelText);
    }

    public string getOptionButtomLabel()
    {
        return OptionButtomLabel;
    }


    /// <summary>
    /// ソートメニューを開くのを止める
    /// </summary>
    public void SetSortMenuClose(bool isSort)
    {
        // A confirmed sort saves the working copy to AvatarController and rebuilds the screen from
        // page 1; the rebuild releases the tap lock. A cancel releases the lock at once. Either
        // way the working copy is reset from the saved copy and the menu is destroyed.
        if (isSort)
        {
            CopyCostumeBoxSort(costumeBoxSortSaveData, costumeBoxSort);
            AvatarController.Instance.SetCostumeChangeSort(costumeBoxSortSaveData);
            isReload = true;
            WindowPage = 1;
            InitializeScene();
        }
        else
        {
            isTapStatus = false;
        }

        isBackButton = false;
        CopyCostumeBoxSort(costumeBoxSort, costumeBoxSortSaveData);

        CostumeLog("costumeBoxSort" + costumeBoxSort);
        Destroy(CostumeBoxSortMenu);
        SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
        
    }

	public override void OnBackButtonClick()
	{
		// The flag blocks re-entry and is cleared on every path. A locked tap state ignores the
		// press, an open detail screen is closed on its own, and otherwise leaving requires
		// AvatarController to approve.
		if (!isBackButton)
		{
		isBackButton = true;

		if (isTapStatus)
		{
			isBackButton = false;
			return;
		}

		bool isDetailClose = SetEndDetails(false);

		if (isDetailClose)
		{
			isBackButton = false;
			AvatarController.Instance.avatarView(true);

		}
		else
		{
			bool isSaveCheck = AvatarController.Instance.checkEndChangingAvatar();
			if (!isSaveCheck)
			{
				isBackButton = false;
				return;
			}

			bool isChangeGM = false;
			string history = SingletonMonoBehaviour<MainSceneController>.Instance.getHistory();
			// Returns to the deck select screen if that is the recorded history; otherwise it goes
			// to the costume menu.
			if (history == "DeckSelect")
			{
				isChangeGM = SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(history);
			}
			else
			{
				 isChangeGM = SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeMenu");
			}

			if (!isChangeGM)
			{
				isBackButton = false;
			}
			isBackButton = false;
		}}
	}

	/// <summary>
	/// リサイズしてたら
	/// </summary>
	public void isSwipEventOFF()
	{
		// Unsubscribes the swipe handler at most once, so later flicks no longer page the list.
		if (isSwipeEvent)
		{
            isSwipeEvent = false;
			Gesture.onDraggingEndE -= OnSwipeWindowPaging;
		}
	}

    /// <summary>
    /// The body is empty, so every CostumeLog call in this class does nothing.
    /// </summary>
    public void CostumeLog(string message)
    {
    }


    #endregion
}
