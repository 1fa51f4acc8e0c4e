/*
 * Builds a scrolling list of friend rows with NGUI and Unity asset bundles, for one of several
 * friend screens picked by the static TargetMode. InitLoad is a coroutine. It drops entries with
 * STATEID 3 to 6 from FriendList and caps the row count. It builds and skins one row in full,
 * clones that row for each further entry, and loads each needed avatar icon once. It then lays out
 * the panel and calls laodFriendObj, which fills each row from the FriendList entry at the same
 * index and wires the tap callbacks. settingUIButton is shared by both passes: it sets a button's
 * label, its colours, its click handler and its drag-to-scroll target.
 */
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// フレンドリストコントローラ
/// </summary>
public class FriendListView : ArcMonoBehaviour
{
    /// <summary>
    /// Static, so every FriendListView reads the same mode. It must be set before InitLoad runs,
    /// because the empty-list text, the buttons, the anchoring and the row cap all branch on it.
    /// </summary>
    public static FriendMode TargetMode;

    /// <summary>
    /// Signature for the background tap handlers. The GameObject passed is the row's "Background"
    /// child, not the row root.
    /// </summary>
    public delegate void FriendButtonTapEvent(GameObject friendButton);

    public GameObject friendCountLabel;
    /// <summary>
    /// The button callbacks are handed to settingUIButton only when the first row is built. Assign
    /// them before InitLoad reaches the row loop, or the first row is wired with whatever value
    /// they hold then.
    /// </summary>
    public EventDelegate.Callback ApproveButtonClickEvent;  // 承認ボタンクリック処理
    public EventDelegate.Callback RejectButoonClickEvent;   // 拒否ボタンクリック処理
    public EventDelegate.Callback RemoveButtonClickEvent;   // 取下ボタンクリック処理
    public EventDelegate.Callback RequestButtonClickEvent;  // 申請ボタンクリック処理
    public EventDelegate.Callback CancelButtonClickEvent;  // 解除ボタンクリック処理
    public EventDelegate.Callback SelectButtonClickEvent;  // 選択ボタンクリック処理

    /// <summary>
    /// Called through a lambda set in laodFriendObj. The field is read at tap time, so it may be
    /// assigned after InitLoad finishes.
    /// </summary>
    public FriendButtonTapEvent OnBackgroundTapEvent;      // 背景領域クリック処理
    public FriendButtonTapEvent OnBackgroundLongTapEvent;  // ロングタップ処理
    /// <summary>
    /// Copied onto each row's CardSpriteComponent in laodFriendObj, so later reassignment does not
    /// reach rows that are already built.
    /// </summary>
    public CardSpriteComponent.CardSpriteTapEvent OnCardSpriteTapEvent;  // カード領域クリック処理
    public CardSpriteComponent.CardSpriteTapEvent OnCardSpriteLongTapEvent;  // ロングタップ処理

    /// <summary>
    /// Row cap for every mode except FriendMode.List, which always shows every remaining entry.
    /// </summary>
    private const int MAXFRIENDLIST = 100;
    /// <summary>
    /// Asset bundle names passed to LoadSprite. UiAssetPath02 is used only for the comment bubble
    /// sprite.
    /// </summary>
    private const string UiAssetPath = "UIParts";
    private const string UiAssetPath02 = "UIParts02";
    private const string UiAssetCardPath = "Card";

    /// <summary>
    /// Avatar sprites cached per TYPE code. Each one is loaded at most once per component, the
    /// first time an entry of that TYPE appears, and then shared by every row of that TYPE.
    /// </summary>
    private Sprite mikuIcon;
    private Sprite rinIcon;
    private Sprite lenIcon;
    private Sprite meikoIcon;
    private Sprite lukaIcon;
    private Sprite kaitoIcon;
    /// <summary>
    /// Found under this object's "ScrollView" child before any row is built. settingUIButton and
    /// laodFriendObj give it to each UIDragScrollView, so drags on buttons, cards and backgrounds
    /// scroll the list.
    /// </summary>
    private UIScrollView friendListUiScrollView = null;

    /// <summary>
    /// Set to true just before laodFriendObj runs in the same coroutine step. Main-thread code that
    /// polls this flag therefore sees fully populated rows.
    /// </summary>
    public bool isInitEnd = false;
    public float yPos = 260;
    /// <summary>
    /// Maximum characters shown from the first line of a user comment. NextText is appended when
    /// that line is cut.
    /// </summary>
    public int CommentLength = 20;
    public string NextText = "・・・";
    /// <summary>
    /// Sprite names looked up in the UiAssetPath or UiAssetPath02 bundles.
    /// </summary>
    public struct ResourceName
    {
        public const string CardDetailBackground = "_UI_WhitePanel_Tall";
        public const string CostumeRecycleIconLock = "Costume_Recycle_Icon_Lock";
        public const string CostumeDetailUnlock = "Costume_Detail_Unlock";
        public const string UIDialogSButtonYes = "_UI_Title_Button";
        public const string UIDialogSButton_No = "_UI_Title_Button_2";
        public const string CostumeRecycleBackground = "_UI_Number_Background";
        public const string CardDeckFormationDeckStatus = "Card_Detail_Background_Cost";
        public const string UIDialogSBackground = "_UI_Dialog_S_Background";
        public const string BlankWhite = "_Blank_White";

        public const string MikuIcon = "Costume_Detail_Icon_Miku";
        public const string KaitoIcon = "Costume_Detail_Icon_Kaito";
        public const string LenIcon = "Costume_Detail_Icon_Len";
        public const string LukaIcon = "Costume_Detail_Icon_Luka";
        public const string MeikoIcon = "Costume_Detail_Icon_Meiko";
        public const string RinIcon = "Costume_Detail_Icon_Rin";
        public const string FriendIcon = "Card_SelectDeck_Friend";

        public const string BubbleUserComment = "Bubble_UserComment";
    }

    /// <summary>
    /// RowObj is the row template. Its clones are parented to ParentObj and anchored left and right
    /// to ContentsObj, and the UIScrollView on ContentsObj is reset after layout.
    /// </summary>
    public GameObject RowObj { get; set; }
    public GameObject ParentObj { get; set; }
    public GameObject ContentsObj { get; set; }

    /// <summary>
    /// TableObj must carry a UITable and ContentsObj a UIScrollView when they are non-null, because
    /// GetComponent results are used without a check.
    /// </summary>
    public GameObject TableObj { get; set; }
    public GameObject NoFriendDialogObj { get; set; }
    /// <summary>
    /// Mutated by InitLoad, which removes entries in place. laodFriendObj indexes it in parallel
    /// with the built rows, so it must not change between the two.
    /// </summary>
    public System.Collections.Generic.List<BrireFen.WebApi.L_FRIEND> FriendList { get; set; }

    // Use this for initialization
    public void Start()
    {
    }

    /// <summary>
    /// Coroutine, so run it with StartCoroutine. Each sprite load for the first row is awaited in
    /// turn, so the method spans several frames. Rows are only created and filled after those loads
    /// finish, and laodFriendObj runs at the very end.
    /// </summary>
    public IEnumerator InitLoad()
    {
        int count = 0;
        GameObject rowObj = null;
        UI2DSprite uiSprite = null;
        UILabel textLabel = null;

        // Prepares the empty-list dialog while it stays hidden. It is shown only if no entries
        // remain after filtering.
        if (NoFriendDialogObj != null)
        {
            uiSprite = NoFriendDialogObj.SearchChild("_Background").GetComponent<UI2DSprite>();
            if (uiSprite != null)
            {
                // Started without yield, so the background loads alongside the rest of InitLoad
                // instead of delaying it.
                StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.UIDialogSBackground, obj => uiSprite.sprite2D = obj));
            }

            textLabel = NoFriendDialogObj.SearchChild("Label").GetComponent<UILabel>();
            if (textLabel != null)
            {
                // Apply and Reservation get their own empty texts. List, StageSelect and
                // QuestClear share "NoFriend", and any other mode leaves the label text unchanged.
                switch (TargetMode)
                {
                    case FriendMode.Apply:
                        textLabel.text = CommonText.Get("NoFriendApply");
                        break;
                    case FriendMode.Reservation:
                        textLabel.text = CommonText.Get("NoFriendReservation");
                        break;
                    case FriendMode.List:
                        textLabel.text = CommonText.Get("NoFriend");
                        break;
                    case FriendMode.StageSelect:
                        textLabel.text = CommonText.Get("NoFriend");
                        break;
                    case FriendMode.QuestClear:
                        textLabel.text = CommonText.Get("NoFriend");
                        break;
                    default: break;
                }
            }
        }

        if (friendCountLabel != null)
        {
            friendCountLabel.SetActive(false);
        }

        if (NoFriendDialogObj != null)
        {
            NoFriendDialogObj.SetActive(false);
        }

        ParentObj.transform.localPosition = new Vector3(1f, 1f, 1f);
        RowObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        // Must run before the row loop, because settingUIButton and laodFriendObj read
        // friendListUiScrollView when they bind drag-scroll targets.
        GameObject scrollObj = gameObject.SearchChild("ScrollView");
        if (scrollObj != null)
        {
            friendListUiScrollView = scrollObj.GetComponent<UIScrollView>();
        }

        // --------------------------------------------------
        // 上限数表示
        // --------------------------------------------------
        FriendList.RemoveAll(
            data => data.STATEID == 3 ||
            data.STATEID == 4 ||
            data.STATEID == 5 ||
            data.STATEID == 6);

        // Row cap: List mode takes FriendList.Count. Other modes take the count when it is at most
        // 100, and 100 otherwise. Example: 150 entries in StageSelect give 100 rows, and in List
        // mode 150 rows.
        var dataCnt = MAXFRIENDLIST;
        if (TargetMode == FriendMode.List ||
            (TargetMode != FriendMode.List && MAXFRIENDLIST >= FriendList.Count))
        {
            dataCnt = FriendList.Count;
        }

        // The count label shows only in List mode. Its text is set separately through
        // SetFriendCountLabel.
        if (friendCountLabel != null)
        {
            if (TargetMode != FriendMode.List)
            {
                friendCountLabel.SetActive(false);
            }
            else
            {
                friendCountLabel.SetActive(true);
            }
        }

        // Rows collected in FriendList order. Because the list was already purged of STATEID 3 to
        // 6, the skip below never fires, so row k pairs with FriendList[k] in laodFriendObj. Keep
        // the purge before this loop to preserve that pairing.
        List<GameObject> friendRowObjectList = new List<GameObject>();
        GameObject friendRowObjectListCoppy = null;

        for (int i = 0; i < dataCnt; i++)
        {
            if (
                FriendList[i].STATEID == 3
                || FriendList[i].STATEID == 4
                || FriendList[i].STATEID == 5
                || FriendList[i].STATEID == 6
            )
            {
                continue;
            }

            // Only the first kept entry builds a row from RowObj and loads all of its sprites.
            // Every later entry clones that finished row, inheriting its visibility, its sprites
            // and its anchors, so the per-row asset work happens once.
            if (rowObj == null)
            {
                rowObj = Instantiate(RowObj, ParentObj) as GameObject;
                rowObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                rowObj.transform.localScale = new Vector3(1f, 1f, 1f);

                var widget = rowObj.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.SetLeftAnchor(ContentsObj, 0f, 0f);
                    widget.SetRightAnchor(ContentsObj, 1f, 0f);
                }

                SetModeDisplay(rowObj);
                // Row names follow the form "USERID#STATEID". Example: user 123 with state 1 gives
                // "123#1".
                rowObj.name = FriendList[i].USERID + "#" + FriendList[i].STATEID;
                    
                // --------------------------------------------------
                // コンポーネント取得
                // --------------------------------------------------
                GameObject avatarSpriteObj = rowObj.SearchChild("AvatarSprite");
                GameObject backgroundObj = rowObj.SearchChild("Background");
                GameObject cardSpriteObj = rowObj.SearchChild("CardSprite");
                GameObject unFavoriteSpriteObj = rowObj.SearchChild("UnFavoriteSprite");
                GameObject favoriteSpriteObj = rowObj.SearchChild("FavoriteSprite");
                GameObject friendNameLabelObj = rowObj.SearchChild("FriendNameLabel");
                GameObject lastLoginLabelObj = rowObj.SearchChild("LastLoginLabel");
                GameObject lastLoginShortLabelObj = rowObj.SearchChild("LastLoginShortLabel");
                GameObject levelLabelObj = rowObj.SearchChild("LevelLabel");
                GameObject yellLabelObj = rowObj.SearchChild("YellLabel");
                GameObject yellSpriteObj = rowObj.SearchChild("YellSprite");
                GameObject attObj = rowObj.SearchChild("ATT");
                GameObject defObj = rowObj.SearchChild("DEF");
                GameObject hpObj = rowObj.SearchChild("HP");
                GameObject friendMarkObj = rowObj.SearchChild("FriendMarkSprite");

                GameObject userCommentObj = rowObj.SearchChild("UserComment");

                GameObject button1Obj = rowObj.SearchChild("Button1");
                GameObject button2Obj = rowObj.SearchChild("Button2");

                // Start from a common baseline. The mode switch below only turns on the parts that
                // mode needs.
                avatarSpriteObj.SetActive(true);
                backgroundObj.SetActive(true);
                cardSpriteObj.SetActive(true);
                unFavoriteSpriteObj.SetActive(false);
                favoriteSpriteObj.SetActive(false);
                friendNameLabelObj.SetActive(true);
                lastLoginLabelObj.SetActive(true);
                lastLoginShortLabelObj.SetActive(false);
                levelLabelObj.SetActive(true);
                yellLabelObj.SetActive(false);
                yellSpriteObj.SetActive(false);
                attObj.SetActive(false);
                defObj.SetActive(false);
                hpObj.SetActive(false);
                friendMarkObj.SetActive(false);
                button1Obj.SetActive(false);
                button2Obj.SetActive(false);

                // Button2 carries the main action in every listed mode. Only Reservation also uses
                // Button1, for approve next to refuse. StageSelect and QuestClear add the ATT, DEF
                // and HP blocks.
                switch (TargetMode)
                {
                    case FriendMode.Apply:
                        button2Obj.SetActive(true);
                        settingUIButton(button2Obj, CommonText.Get("Revert"), RemoveButtonClickEvent);
                        break;
                        
                    case FriendMode.Reservation:
                        button1Obj.SetActive(true);
                        button2Obj.SetActive(true);
                        settingUIButton(button1Obj, CommonText.Get("Approve"), ApproveButtonClickEvent);
                        settingUIButton(button2Obj, CommonText.Get("Refuse"), RejectButoonClickEvent);
                        break;
                        
                    case FriendMode.List:
                        button2Obj.SetActive(true);
                        settingUIButton(button2Obj, CommonText.Get("Release"), CancelButtonClickEvent);
                        unFavoriteSpriteObj.SetActive(true);
                        break;

                    case FriendMode.StageSelect:
                        button2Obj.SetActive(true);
                        settingUIButton(button2Obj, CommonText.Get("Select"), SelectButtonClickEvent);
                        lastLoginLabelObj.SetActive(false);
                        lastLoginShortLabelObj.SetActive(true);
                        yellSpriteObj.SetActive(true);
                        yellLabelObj.SetActive(true);
                        attObj.SetActive(true);
                        defObj.SetActive(true);
                        hpObj.SetActive(true);
                        break;

                    case FriendMode.QuestClear:
                        button2Obj.SetActive(true);
                        settingUIButton(button2Obj, CommonText.Get("Apply"), RequestButtonClickEvent);
                        attObj.SetActive(true);
                        defObj.SetActive(true);
                        hpObj.SetActive(true);
                        lastLoginLabelObj.SetActive(false);
                        userCommentObj.SetActive(false);
                        break;

                    default: break;
                }

                // --------------------------------------------------
                // 背景設定
                // --------------------------------------------------
                if (backgroundObj != null)
                {
                    UI2DSprite backgroundSprite = backgroundObj.GetComponent<UI2DSprite>();
                    if (backgroundSprite == null)
                    {
                        Log4u.Log("Background UI2DSprite is null.", LogErrorLevel.ERROR);
                    }
                    else if (backgroundSprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.CardDetailBackground, obj => backgroundSprite.sprite2D = obj));
                    }
                }

                // --------------------------------------------------
                // ボタン背景設定
                // --------------------------------------------------
                if (button1Obj != null)
                {
                    UI2DSprite button1Sprite = button1Obj.GetComponent<UI2DSprite>();
                    if (button1Sprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.UIDialogSButtonYes, obj => button1Sprite.sprite2D = obj));
                    }
                }
                if (button2Obj != null)
                {
                    UI2DSprite button2Sprite = button2Obj.GetComponent<UI2DSprite>();
                    if (button2Sprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.UIDialogSButton_No, obj => button2Sprite.sprite2D = obj));
                    }
                }

                // --------------------------------------------------
                // お気に入り背景設定
                // --------------------------------------------------
                if (favoriteSpriteObj != null)
                {
                    UI2DSprite favoriteIconSprite = favoriteSpriteObj.GetComponent<UI2DSprite>();
                    if (favoriteIconSprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CostumeRecycleIconLock, obj => favoriteIconSprite.sprite2D = obj));
                    }
                }

                // --------------------------------------------------
                // お気に入り_未登録背景設定
                // --------------------------------------------------
                if (unFavoriteSpriteObj != null)
                {
                    UI2DSprite unFavoriteIconSprite = unFavoriteSpriteObj.GetComponent<UI2DSprite>();
                    if (unFavoriteIconSprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CostumeDetailUnlock, obj => unFavoriteIconSprite.sprite2D = obj));
                    }
                }

                // --------------------------------------------------
                // エールボタン背景設定
                // --------------------------------------------------
                if (yellSpriteObj != null)
                {
                    UI2DSprite yellIconSprite = yellSpriteObj.GetComponent<UI2DSprite>();
                    if (yellIconSprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, "_Blank_White", obj => yellIconSprite.sprite2D = obj));
                    }
                }

                // Repeats the mode check made above, and in List mode also loads the count label's
                // background. This sits inside the first-row branch, so it runs once.
                if (friendCountLabel != null && TargetMode != FriendMode.List)
                {
                    friendCountLabel.SetActive(false);
                }
                else if (friendCountLabel != null)
                {
                    friendCountLabel.SetActive(true);

                    UI2DSprite friendCountUi = friendCountLabel.GetComponent<UI2DSprite>();

                    if (friendCountUi != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.CostumeRecycleBackground, obj => friendCountUi.sprite2D = obj));
                    }
                }

                // --------------------------------------------------
                // カード情報ロード
                // --------------------------------------------------
                Sprite cardCostSprite = null;

                yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath,
                            ResourceName.CardDeckFormationDeckStatus,
                            obj => cardCostSprite = obj));

                // スプライト読み込み
                Sprite commentSprite = null;
                yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath02,
                        FriendListView.ResourceName.BubbleUserComment,
                    obj => commentSprite = obj));

                if (attObj != null)
                {
                    UI2DSprite attSprite = attObj.GetComponent<UI2DSprite>();
                    if (attSprite != null)
                    {
                        attSprite.sprite2D = cardCostSprite;
                    }

                    UILabel attLabel = attObj.SearchChild("Label").GetComponent<UILabel>();
                    if (attLabel != null)
                    {
                        attLabel.text = CommonText.Get("Attack");
                    }
                }
                if (defObj != null)
                {
                    UI2DSprite defSprite = defObj.GetComponent<UI2DSprite>();
                    if (defSprite != null)
                    {
                        defSprite.sprite2D = cardCostSprite;
                    }

                    UILabel defLabel = defObj.SearchChild("Label").GetComponent<UILabel>();
                    if (defLabel != null)
                    {
                        defLabel.text = CommonText.Get("Defense");
                    }
                }
                if (hpObj != null)
                {
                    UI2DSprite hpSprite = hpObj.GetComponent<UI2DSprite>();
                    if (hpSprite != null)
                    {
                        hpSprite.sprite2D = cardCostSprite;
                    }

                    UILabel hpLabel = hpObj.SearchChild("Label").GetComponent<UILabel>();
                    if (hpLabel != null)
                    {
                        hpLabel.text = CommonText.Get("HP");
                    }
                }

                // --------------------------------------------------
                // 相棒マーク背景設定
                // --------------------------------------------------
                if (friendMarkObj != null)
                {
                    UI2DSprite friendMarkSprite = friendMarkObj.GetComponent<UI2DSprite>();
                    if (friendMarkSprite != null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, ResourceName.FriendIcon, obj => friendMarkSprite.sprite2D = obj));
                    }
                }

                // Sets only the bubble sprite. The comment text is filled per row in
                // laodFriendObj.
                if (userCommentObj != null)
                {
                    UI2DSprite commentUi = userCommentObj.GetComponent<UI2DSprite>();
                    if (commentUi != null)
                    {
                        commentUi.sprite2D = commentSprite;
                    }
                }

                friendRowObjectList.Add(rowObj);
            }
            else
            {
                // Later rows are copies of the first finished row, placed at the origin. The
                // UITable repositions them after the loop.
                friendRowObjectListCoppy = Instantiate(rowObj, ParentObj) as GameObject;
                friendRowObjectListCoppy.transform.localPosition = Vector3.zero;
                friendRowObjectListCoppy.transform.localScale = Vector3.one;
                friendRowObjectListCoppy.name = FriendList[i].USERID + "#" + FriendList[i].STATEID;

                friendRowObjectList.Add(friendRowObjectListCoppy);
            }

            // Loads the avatar for this entry's TYPE, codes 1 to 6, unless it is already cached.
            // An unknown TYPE loads nothing, and laodFriendObj hides the avatar for it.
            switch (FriendList[i].TYPE)
            {
                case 1:
                    if (mikuIcon == null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.MikuIcon,
                            obj => mikuIcon = obj));
                    }
                    break;

                case 2:
                    if (rinIcon == null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.RinIcon,
                                obj => rinIcon = obj));
                    }
                    break;

                case 3:
                    if (lenIcon == null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.LenIcon,
                                obj => lenIcon = obj));
                    }
                    break;

                case 6:
                    if (meikoIcon == null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.MeikoIcon,
                                obj => meikoIcon = obj));
                    }
                    break;

                case 4:
                    if (lukaIcon == null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.LukaIcon,
                                obj => lukaIcon = obj));
                    }
                    break;

                case 5:
                    if (kaitoIcon == null)
                    {
                        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath, FriendListView.ResourceName.KaitoIcon,
                                obj => kaitoIcon = obj));
                    }
                    break;
            }
        }

        // Anchors the list panel to the "Widget" child. In List mode the panel top is instead
        // anchored 35 units below the count label, leaving room for it. Neither branch runs when
        // friendCountLabel is null.
        if (friendCountLabel != null && TargetMode != FriendMode.List)
        {
            var friendListObj = gameObject.SearchChild("FriendListObj");
            friendListObj.GetComponent<UIPanel>().SetAnchor(gameObject.SearchChild("Widget"), 0, 0, 0, -30);
        }
        else if (friendCountLabel != null)
        {
            var friendListObj = gameObject.SearchChild("FriendListObj");
            friendListObj.GetComponent<UIPanel>().SetAnchor(gameObject.SearchChild("Widget"), 0, 0, 0, 0);
            friendListObj.GetComponent<UIPanel>().SetTopAnchor(friendCountLabel, 0f, -35f);
        }

        // Tested after filtering, so a list holding only STATEID 3 to 6 entries still shows the
        // empty dialog.
        if (FriendList.Count > 0)
        {
            if (NoFriendDialogObj != null)
            {
                NoFriendDialogObj.SetActive(false);
            }
        }
        else
        {
            if (NoFriendDialogObj != null)
            {
                NoFriendDialogObj.SetActive(true);
            }

            if (friendCountLabel != null)
            {
                friendCountLabel.SetActive(false);
            }
        }

        // Rows were all created at local position zero, and Reposition stacks them through the
        // table. ResetPosition then moves the scroll view back to its start.
        if (TableObj != null)
        {
            TableObj.GetComponent<UITable>().repositionNow = true;
            TableObj.GetComponent<UITable>().Reposition();
        }

        if (ContentsObj != null)
        {
            ContentsObj.GetComponent<UIScrollView>().resetPositionNow = true;
            ContentsObj.GetComponent<UIScrollView>().ResetPosition();
        }

        isInitEnd = true;
        // Fills data synchronously right after layout, using the avatar icons cached during the
        // loop.
        laodFriendObj(friendRowObjectList);
    }

    /// <summary>
    /// Pairs row i with FriendList[i]. It relies on InitLoad having built rows in list order with
    /// no gaps. It sets data that differs per row, because cloned rows share the first row's
    /// content.
    /// </summary>
    private void laodFriendObj(List<GameObject> friendRowObjectList)
    {
        FriendModel friend = new FriendModel();
        GameObject rowObj = null;
        QuestModel quest = new QuestModel();
        // Card master data, searched once per row for the leader card.
        List<BrireFen.WebApi.M_CARD> cardDataList = LocalDataController.GetData<BrireFen.WebApi.M_CARD>();
        BrireFen.WebApi.M_CARD cardData = null;
        for (int i = 0; i < friendRowObjectList.Count; i++)
        {
            rowObj = friendRowObjectList[i];

            // --------------------------------------------------
            // コンポーネント取得
            // --------------------------------------------------
            GameObject avatarSpriteObj = rowObj.SearchChild("AvatarSprite");
            GameObject backgroundObj = rowObj.SearchChild("Background");
            GameObject cardSpriteObj = rowObj.SearchChild("CardSprite");
            GameObject unFavoriteSpriteObj = rowObj.SearchChild("UnFavoriteSprite");
            GameObject favoriteSpriteObj = rowObj.SearchChild("FavoriteSprite");
            GameObject friendNameLabelObj = rowObj.SearchChild("FriendNameLabel");
            GameObject lastLoginLabelObj = rowObj.SearchChild("LastLoginLabel");
            GameObject lastLoginShortLabelObj = rowObj.SearchChild("LastLoginShortLabel");
            GameObject levelLabelObj = rowObj.SearchChild("LevelLabel");
            GameObject yellLabelObj = rowObj.SearchChild("YellLabel");
            GameObject attObj = rowObj.SearchChild("ATT");
            GameObject defObj = rowObj.SearchChild("DEF");
            GameObject hpObj = rowObj.SearchChild("HP");
            GameObject friendMarkObj = rowObj.SearchChild("FriendMarkSprite");

            GameObject button2Obj = rowObj.SearchChild("Button2");

            GameObject userCommentObj = rowObj.SearchChild("UserComment");

            // --------------------------------------------------
            // カード情報表示
            // --------------------------------------------------
            if (cardSpriteObj != null)
            {
                CardSpriteComponent cardSprite = cardSpriteObj.GetComponent<CardSpriteComponent>();
                if (cardSprite != null)
                {
                    if (cardDataList != null && cardDataList.Count > 0)
                    {
                        // Find runs immediately, so the lambda reads the current i. If no card
                        // matches, the card sprite is left unchanged and only the tap handlers are
                        // set.
                        cardData = cardDataList.Find(delegate(BrireFen.WebApi.M_CARD data)
                        {
                            return data.CARDID == FriendList[i].LEADERCARDID;
                        });

                        if (cardData != null)
                        {
                            cardSprite.SetCardSprite(cardData.ASSETPATH, cardData.ASSETNAME, CardSpriteSize.Small);
                        }
                    }

                    cardSprite.OnCardSpriteShortTapAction = OnCardSpriteTapEvent;
                    cardSprite.OnCardSpriteLongTapAction = OnCardSpriteLongTapEvent;
                }

                UIDragScrollView drag = cardSpriteObj.GetComponent<UIDragScrollView>();
                if (drag != null)
                {
                    drag.scrollView = friendListUiScrollView;
                }
            }

            // --------------------------------------------------
            // お気に入り表示判断
            // --------------------------------------------------
            if (TargetMode == FriendMode.List)
            {

                if (FriendList[i].FAVORITE == 1)
                {
                    favoriteSpriteObj.SetActive(true);
                    unFavoriteSpriteObj.SetActive(false);

                    if (TargetMode == FriendMode.List)
                    {
                        button2Obj.SetActive(false);    // 解除ボタンを非表示にする
                    }
                }
                else
                {
                    favoriteSpriteObj.SetActive(false);
                    unFavoriteSpriteObj.SetActive(true);

                    if (TargetMode == FriendMode.List)
                    {
                        button2Obj.SetActive(true);    // 解除ボタンを表示する
                    }
                }
            }

            // --------------------------------------------------
            // アイコン情報設定
            // --------------------------------------------------
            if (avatarSpriteObj != null)
            {
                UI2DSprite avatarSpriteUiSprite = avatarSpriteObj.GetComponent<UI2DSprite>();
                if (avatarSpriteUiSprite != null)
                {
                    // --------------------------------------------------
                    // 種別判断
                    // --------------------------------------------------
                    switch (FriendList[i].TYPE)
                    {
                        case 1:
                            avatarSpriteUiSprite.sprite2D = mikuIcon;
                            break;

                        case 2:
                            avatarSpriteUiSprite.sprite2D = rinIcon;
                            break;

                        case 3:
                            avatarSpriteUiSprite.sprite2D = lenIcon;
                            break;

                        case 6:
                            avatarSpriteUiSprite.sprite2D = meikoIcon;
                            break;

                        case 4:
                            avatarSpriteUiSprite.sprite2D = lukaIcon;
                            break;

                        case 5:
                            avatarSpriteUiSprite.sprite2D = kaitoIcon;
                            break;

                        default:
                            avatarSpriteObj.SetActive(false);
                            break;
                    }
                }

                // Reuses the button helper with no label or callback, so a drag on the avatar
                // still scrolls the list.
                settingUIButton(avatarSpriteObj, null, null);
            }

            // --------------------------------------------------
            // 相棒マーク判断
            // --------------------------------------------------
            if (TargetMode == FriendMode.StageSelect)
            {
                if (FriendList[i].STATEID == 1)
                {
                    friendMarkObj.SetActive(true);
                }
            }

            // --------------------------------------------------
            // 背景
            // --------------------------------------------------
            if (backgroundObj != null)
            {
                var tap = backgroundObj.GetComponent<UITapButton>();
                if (tap != null)
                {
                    // EventDelegate.Set replaces any existing handlers, so rebuilding a row does
                    // not stack duplicate tap calls.
                    EventDelegate.Set(tap.OnTap, () => OnBackgroundTapEvent(tap.gameObject));
                    EventDelegate.Set(tap.OnLongTap, () => OnBackgroundLongTapEvent(tap.gameObject));
                }

                UIDragScrollView drag = backgroundObj.GetComponent<UIDragScrollView>();
                if (drag != null)
                {
                    drag.scrollView = friendListUiScrollView;
                }
            }

            // --------------------------------------------------
            // 名前、最終ログイン日、レベル
            // --------------------------------------------------
            if (friendNameLabelObj != null)
            {
                UILabel friendNameUiLabel = friendNameLabelObj.GetComponent<UILabel>();
                if (friendNameUiLabel != null)
                {
                    friendNameUiLabel.text = FriendList[i].FRIENDNAME;
                }
            }
            if (lastLoginLabelObj != null)
            {
                UILabel lastLoginUiLabel = lastLoginLabelObj.GetComponent<UILabel>();
                if (lastLoginUiLabel != null)
                {
                    // CalDate turns LASTACCESSDATE into display text. The full label wraps it in
                    // "LastAccess", while the short label used in StageSelect shows it bare.
                    lastLoginUiLabel.text = CommonText.Get("LastAccess", friend.CalDate(FriendList[i].LASTACCESSDATE));
                }
            }
            if (lastLoginShortLabelObj != null)
            {
                UILabel lastLoginShortUiLabel = lastLoginShortLabelObj.GetComponent<UILabel>();
                if (lastLoginShortUiLabel != null)
                {
                    lastLoginShortUiLabel.text = friend.CalDate(FriendList[i].LASTACCESSDATE);
                }
            }
            if (levelLabelObj != null)
            {
                UILabel levelUiLabel = levelLabelObj.GetComponent<UILabel>();
                if (levelUiLabel != null)
                {
                    levelUiLabel.text = CommonText.Get("LevelHead") + FriendList[i].LV;
                }
            }

            // --------------------------------------------------
            // エールポイント
            // --------------------------------------------------
            if (yellLabelObj != null)
            {
                var yellSprite = yellLabelObj.GetComponent<UILabel>();
                if (yellSprite != null)
                {
                    var msg = string.Empty;

                    // Yell points: a STATEID 1 entry gets FRIEND_POINT_FRIEND when LASTCHEERDATE
                    // is empty or CheckSameDay returns false. It gets FRIEND_POINT_NORMAL when
                    // CheckSameDay returns true. Every other state always gets
                    // FRIEND_POINT_NORMAL.
                    if (FriendList[i].STATEID == 1)
                    {
                        if (string.IsNullOrEmpty(FriendList[i].LASTCHEERDATE))
                        {
                            Log4u.Log("IsNullOrEmpty" + FriendList[i].LASTCHEERDATE, LogErrorLevel.DEBUG);
                            msg = CommonText.Get("YellPt", CommonSetting.Get("FRIEND_POINT_FRIEND"));
                        }
                        else
                        {
                            Log4u.Log("else" + FriendList[i].LASTCHEERDATE, LogErrorLevel.DEBUG);
                            if (quest.CheckSameDay(FriendList[i].LASTCHEERDATE))
                            {
                                msg = CommonText.Get("YellPt", CommonSetting.Get("FRIEND_POINT_NORMAL"));
                            }
                            else
                            {
                                msg = CommonText.Get("YellPt", CommonSetting.Get("FRIEND_POINT_FRIEND"));
                            }
                        }
                    }
                    else
                    {
                        msg = CommonText.Get("YellPt", CommonSetting.Get("FRIEND_POINT_NORMAL"));
                    }

                    yellSprite.text = msg;
                }
            }

            // --------------------------------------------------
            // StatusATT
            // --------------------------------------------------
            if (attObj != null)
            {
                UILabel attSprite = attObj.SearchChild("Value").GetComponent<UILabel>();
                if (attSprite != null)
                {
                    attSprite.text = FriendList[i].ATT.ToString();
                }
            }

            // --------------------------------------------------
            // StatusDEF
            // --------------------------------------------------
            if (defObj != null)
            {
                UILabel defSprite = defObj.SearchChild("Value").GetComponent<UILabel>();
                if (defSprite != null)
                {
                    defSprite.text = FriendList[i].DEF.ToString();
                }
            }

            // --------------------------------------------------
            // StatusHP
            // --------------------------------------------------
            if (hpObj != null)
            {
                UILabel hpSprite = hpObj.SearchChild("Value").GetComponent<UILabel>();
                if (hpSprite != null)
                {
                    hpSprite.text = FriendList[i].HP.ToString();
                }
            }

            // --------------------------------------------------
            // userCommentObj
            // --------------------------------------------------
            if (userCommentObj != null)
            {
                UILabel leaderMemoUiLabel = userCommentObj.SearchChild("Label").GetComponent<UILabel>();
                if (leaderMemoUiLabel != null)
                {
                    var leaderMemo = FriendList[i].COMMENT;

                    // Normalises CRLF and CR to LF and keeps only the first line, cut to
                    // CommentLength characters plus NextText. Example: "Hi\r\nthere" shows "Hi". A
                    // first line of 25 characters shows its first 20 followed by "・・・". A null
                    // comment leaves the label text null.
                    var replacedLtext = leaderMemo != null ? leaderMemo.Replace("\r\n", "\n").Replace("\r", "\n") : null;

                    var stxt = replacedLtext != null ? replacedLtext.Split('\n') : null;
                    if (stxt != null && stxt.Length > 0)
                    {
                        leaderMemo = (stxt[0].Length > CommentLength) ? stxt[0].Substring(0, CommentLength) + NextText : stxt[0];
                    }

                    leaderMemoUiLabel.text = leaderMemo;
                }
            }
        }
    }

    /// <summary>
    /// Formats "Message_Friend_Count" with cnt first and max second. Example: cnt 12 and max 50
    /// pass "12" and "50".
    /// </summary>
    public void SetFriendCountLabel(int max, int cnt)
    {
        if (friendCountLabel != null)
        {
            UILabel friendCountUi = friendCountLabel.SearchChild("Label").GetComponent<UILabel>();
            friendCountUi.text = CommonText.Get("Message_Friend_Count", cnt.ToString(), max.ToString());
        }
    }

    void SetPrefabs(GameObject obj)
    {

    }

    public void SetModeDisplay(GameObject obj)
    {
        SetPrefabs(obj);
    }

    public void RequestSetActive(bool active)
    {

    }

    /// <summary>
    /// Shared by row buttons and the avatar. Setting all three state colours to white stops NGUI
    /// from tinting the button on hover or press. EventDelegate.Set replaces any earlier click
    /// handler, and the drag binding lets a swipe that starts on the button scroll the list.
    /// </summary>
    private void settingUIButton(GameObject obj, string buttonLabelText, EventDelegate.Callback onClickEvent)
    {
        // ボタンテキスト設定
        GameObject labelObj = obj.SearchChild("Label");
        if (labelObj != null)
        {
            UILabel labelUi = labelObj.GetComponent<UILabel>();
            if (labelUi != null)
            {
                labelUi.text = buttonLabelText;
            }
        }

        // クリック処理
        UIButton button = obj.GetComponent<UIButton>();
        if (button != null)
        {
            button.defaultColor = Color.white;
            button.hover = Color.white;
            button.pressed = Color.white;
            EventDelegate.Set(button.onClick, onClickEvent);
        }

        UIDragScrollView drag = obj.GetComponent<UIDragScrollView>();
        if (drag != null)
        {
            drag.scrollView = friendListUiScrollView;
        }
    }
}
