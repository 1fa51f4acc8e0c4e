/*
 * Holds the raid deck data read from local storage and drives the deck screen: a horizontally
 * snapping row of deck pages, a status panel with total attack, defense, HP and cost, page dots,
 * and quest-limit grey-out. Init loads the user status, a card array per deck and a status per
 * deck into dictionaries keyed by deck id. It then binds scene objects through settingObjects,
 * fills every page with SetDeckCards and snaps to the chosen deck. The Register and Update methods
 * take server rows, merge them into local storage and reload the matching cache. When a page snap
 * ends, OnEndSnap updates SelectDeckId and refreshes the labels; in stage select mode it also runs
 * SetLimitDeckCards, which greys cards or whole decks and toggles the quest start button and its
 * mask. Most UI fields are assigned only in settingObjects, so the label, grey-out and page
 * methods depend on it having run first.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// デッキデータの保持、デッキ画面の管理を行うクラス
/// </summary>
public class MC_RaidDeck : MonoBehaviour {
    /// <summary>
    /// デッキ画面の表示Indexの保存用
    /// </summary>
    public int initViewDeckId { get; private set; }

    /// <summary>
    /// 現在編集しているデッキID
    /// </summary>
    public int SelectDeckId { get; private set; }

    /// <summary>
    /// 現在選択中のメインデッキ
    /// </summary>
    public int MainDeckId { get; private set; }

    /// <summary>
    /// デッキコスト
    /// </summary>
    public int DeckMaxCost { get; private set; }

    /// <summary>
    /// 一時デッキのカード
    /// </summary>
    public UserCard[] UserCards { get; private set; }

    /// <summary>
    /// デッキデータ
    /// </summary>
    private Dictionary<int, UserCard[]> userDeckCardDataDic = null;

    /// <summary>
    /// デッキステータス
    /// </summary>
    private Dictionary<int, DeckStatus> userDeckStatusDic = null;

    /// <summary>
    /// デッキステータス
    /// </summary>
    private Dictionary<int, DeckStatus> customDeckStatusDic = null;

    // Editor上のデッキ表示エリア用GameObject
    private GameObject deckScrollViewObject = null;

    // Editor上のデッキGameObject用配列
    public GameObject[] DeckObjects;

    // Editor上のデッキ変更ボタン左用GameObject
    private GameObject deckChangeLeftButton = null;

    // Editor上のデッキ変更ボタン右用GameObject
    private GameObject deckChangeRightButton = null;

    // Editor上のデッキ名用Text
    private Text deckNameLabel = null;

    // Editor上のデッキ番号用Text
    private Text deckNoLabel = null;

    // Editor上のデッキ合計ATT数用Text
    private Text valueAttTotalLabel = null;

    // Editor上の合計DEF数用Text
    private Text valueDefTotalLabel = null;

    // Editor上の合計HP数用Text
    private Text valueHPTotalLabel = null;

    // Editor上の合計Cost数用Text
    private Text valueCostTotalLabel = null;

    // Editor上のメインデッキ変更ボタン用GameObject
    private GameObject changeMainDeckButton = null;

    /// <summary>
    /// OK button under the DebugDialog object, bound in settingObjects, which gives it a localized
    /// GoToQuest label and the dialog OK sprite.
    /// </summary>
    private GameObject buttonOK = null;

    // Editor上のデッキドットスプライト用配列
    private Image[] deckDotSprites = null;

    // Editor上デッキ表示エリアの横スクロールSnap用
    private HorizontalScrollSnap HorizontalScrollSnap;

    // デッキドット有効時のスプライト
    private Sprite selectDeckDotEnableSprite;

    // デッキドット無効時のスプライト
    private Sprite selectDeckDotDisableSprite;

    // メインデッキ変更ボタン有効時のスプライト
    private Sprite switchMainDeckEnableSprite;

    // メインデッキ変更ボタン無効時のスプライト
    private Sprite switchMainDeckDisableSprite;

    // クエスト開始ボタンのGameObject
    private GameObject gotoQuestButton = null;

    // クエスト開始ボタンのUIButton
    private Button gotoQuestButtonUIButton = null;

    // マスクラベル
    private Text limitLabel = null;

    // DeckSelect
    private DeckSelect deckSelect = null;

    // デバッグウィンドウ
    private GameObject debugObj = null;

    // デバッグボタン
    private GameObject debugButtonObj = null;

    // デバッグの画面スクロースさせるオブジェクト
    private GameObject debugScrollView = null;

    // マスクオブジェクト
    private GameObject debugMask = null;

    /// <summary>
    /// Scene object names. SetDeckCards uses DeckParentObjectName, DeckScrollViewObjectName and
    /// DeckObjectName to reach a deck page, appending the deck id to DeckObjectName, so "Deck" plus
    /// 3 gives "Deck3".
    /// </summary>
    private const string DeckParentObjectName = "DeckView";

    private const string DeckScrollViewObjectName = "DeckScrollView";

    private const string DeckObjectName = "Deck";

    private const string DeckCardObjectName = "Card";

    private const string DeckStatusObjectName = "DeckStatus";

    private const string ChangeLeftObjectName = "ChangeLeft";

    private const string ChangeRightObjectName = "ChangeRight";

    private const string FriendCardObjectName = "FriendCard";

    private const string CardFrameObjectName = "Frame";

    /// <summary>
    /// Asset bundle key passed to AssetBundleMng for the shared UI sprites. settingObjects uses it
    /// whenever SelectAreaId is 0 and switches to the "questselect" bundle otherwise.
    /// </summary>
    private const string UiPartsAssetPath = "uiparts";

    /// <summary>
    /// デッキIDの開始番号
    /// </summary>
    public int DeckIdStartNum = 1;

    /// <summary>
    /// デッキカード番号 (0 ~ 9 か 1 ~ 10)
    /// </summary>
    public int DeckCardIdStartNum = 1;

    /// <summary>
    /// デッキ数
    /// </summary>
    public int DeckMaxCount = 9;

    /// <summary>
    /// デッキ内のカード数
    /// </summary>
    public int DeckCardMaxCount = 9;

    // デッキ変更ボタンをタップした時にデッキのフレームに入れるカードの順を決める配列 
    private int[] deckQueue = new int[] { 0, 0, 1, 2, 3, 4, 6, 7, 8, 9, 5 };

    /// <summary>
    /// アセットバンドルデータの保存名
    /// </summary>
    private struct ResourceName {
        /// <summary>
        /// UI素材のアセットバンドル保存名
        /// </summary>
        public const string UiParts = "Parts_640x1136px";

        /// <summary>
        /// カード編集用素材のアセットバンドル保存名
        /// </summary>
        public const string UiCardSelectParts = "Parts_CardSelectMock";

        /// <summary>
        /// "_UI_PageDot_Disable".png
        /// </summary>
        public const string PageDotDisable = "_UI_PageDot_Disable";

        /// <summary>
        /// "_UI_PageDot_Enable".png
        /// </summary>
        public const string PageDotEnable = "_UI_PageDot_Enable";

        /// <summary>
        /// "_UI_Arrow_Lsize_L".png
        /// </summary>
        public const string UIArrowLsizeL = "_UI_Arrow_Lsize_L";

        /// <summary>
        /// "_UI_Arrow_Lsize_R".png
        /// </summary>
        public const string UIArrowLsizeR = "_UI_Arrow_Lsize_R";

        /// <summary>
        /// Sprite names for the main deck switch button: the gray variant for the disabled state
        /// and the Yes variant for the enabled one. settingObjects loads the same names as string
        /// literals into switchMainDeckDisableSprite and switchMainDeckEnableSprite.
        /// </summary>
        public const string SwitchMainDeckGrayButton = "_UI_Dialog_S_Button_No";

        public const string SwitchMainDeckButton = "_UI_Dialog_S_Button_Yes";

        /// <summary>
        /// Sprite that settingObjects puts on the DebugDialog OK button.
        /// </summary>
        public const string UIDialogButtonOK = "_UI_Dialog_Button_OK";

        /// <summary>
        /// "Card_Deck_Formation_BackGround_info".png
        /// </summary>
        public const string DeckStatusBackground = "Card_Deck_Formation_BackGround_info";

        /// <summary>
		/// "Card_Deck_Formation_BackGround_Card".png
		/// </summary>
        public const string DeckBackground = "Card_Deck_Formation_BackGround_Card";

        /// <summary>
        /// "Card_Deck_Formation_DeckNumber".png
        /// </summary>
        public const string DeckInfoBackground = "Card_Deck_Formation_DeckNumber";

        /// <summary>
        /// "Card_Deck_Parameter".png
        /// </summary>
        public const string DeckStatusHeadBackground = "Card_Deck_Parameter";

        /// <summary>
        /// "Card_SelectDeck_Leader".png
        /// </summary>
        public const string LeaderCardFrame = "Card_SelectDeck_Leader";

        /// <summary>
        /// "Card_SelectDeck_Friend".png
        /// </summary>
        public const string FriendCardFrame = "Card_SelectDeck_Friend";

        /// <summary>
        /// "_UI_Dialog_S_Button_No.png"
        /// </summary>
        public const string MultiSelectButton = "_UI_Dialog_S_Button_No";

        /// <summary>
        /// "Icon_Special".png
        /// </summary>
        public const string SpecialMark = "Icon_Special";

        /// <summary>
        /// "Costume_Change_Text_Background".png
        /// </summary>
        public const string Costume_Change_Text_Background = "Costume_Change_Text_Background";

        /// <summary>
        /// "Sort_Card_Background".png
        /// </summary>
        public const string WindowBackground = "Sort_Card_Background";

        /// <summary>
        /// "_UI_Header_AvatarIcon_Miku".png
        /// </summary>
        public const string MikuIcon = "_UI_Header_AvatarIcon_Miku";

        /// <summary>
        /// "_UI_Header_AvatarIcon_Kaito".png
        /// </summary>
        public const string KaitoIcon = "_UI_Header_AvatarIcon_Kaito";

        /// <summary>
        /// "_UI_Header_AvatarIcon_Len".png
        /// </summary>
        public const string LenIcon = "_UI_Header_AvatarIcon_Len";

        /// <summary>
        /// "_UI_Header_AvatarIcon_Luka".png
        /// </summary>
        public const string LukaIcon = "_UI_Header_AvatarIcon_Luka";

        /// <summary>
        /// "_UI_Header_AvatarIcon_Meiko".png
        /// </summary>
        public const string MeikoIcon = "_UI_Header_AvatarIcon_Meiko";

        /// <summary>
        /// "_UI_Header_AvatarIcon_Rin".png
        /// </summary>
        public const string RinIcon = "_UI_Header_AvatarIcon_Rin";

        /// <summary>
        /// "_UI_Header_AvatarIcon_GroupCard".png
        /// </summary>
        public const string GroupIcon = "_UI_Header_AvatarIcon_GroupCard";

        /// <summary>
        /// "Sort_Card_Button_Green".png
        /// </summary>
        public const string SortTypeButton = "Sort_Card_Button_Green";

        /// <summary>
        /// "Sort_Card_Button_White".png
        /// </summary>
        public const string OrderTypeButton = "Sort_Card_Button_White";

        /// <summary>
        /// "Sort_Button_OK".png
        /// </summary>
        public const string OkButton = "Sort_Button_OK";

        /// <summary>
        /// "Sort_Card_Button_Close".png
        /// </summary>
        public const string CloseButton = "Sort_Card_Button_Close";

        /// <summary>
        /// "Sort_Checker".png
        /// </summary>
        public const string CheckIcon = "Sort_Checker";
    }

    /// <summary>
    /// 「特殊」UI表示種別
    /// </summary>
    private enum SpEffectType {
        /// <summary>特殊のみ</summary>
        None = 0,
        /// <summary>イベント獲得ポイント獲得量アップ</summary>
        EventPoint = 1,
        /// <summary>イベント獲得チケット獲得量アップ</summary>
        EventTicket = 2,
        /// <summary>イベント獲得交換ポイント獲得量アップ</summary>
        ExchangePoint = 3,
        /// <summary>獲得ポイント・イベント獲得チケット獲得量アップ</summary>
        PointTicket = 4,
        /// <summary>獲得ポイント・イベント交換ポイント獲得量アップ</summary>
        PointExchange = 5,
        /// <summary>イベント獲得チケット・※交換ポイント獲得量アップ</summary>
        TicketExchange = 6,
        /// <summary>すべて</summary>
        All = 99
    }

    /// <summary>
    /// テキストの保存名
    /// </summary>
    private struct TextName {
        /// <summary>
        /// "DeckName"
        /// </summary>
        public const string DeckName = "DeckName";

        /// <summary>
        /// "DeckNo"
        /// </summary>
        public const string DeckNo = "DeckNo";
    }

    /// <summary>
    /// Limit kinds that SetLimitDeckCards gets by casting each parsed limit id. Character,
    /// RarityMore, RarityLess and LimitBreak are checked card by card. The rest are checked against
    /// the whole deck, the player or the friend list. An id with no case in either switch falls to
    /// default and is ignored.
    /// </summary>
    private enum isLimitQuest {
        /// <summary>
        /// The card's Type must equal the value, or must match one entry of a comma list of values.
        /// </summary>
        Character = 1,
        /// <summary>
        /// The deck must hold a listed card id, optionally at a minimum level written as id:level.
        /// </summary>
        Card = 2,
        RarityMore = 3,
        RarityLess = 4,
        DeckNumMore = 5,
        DeckNumLess = 6,
        DeckCostMore = 7,
        DeckCostLess = 8,
        /// <summary>
        /// Each card's LimitBreakCount must be at least the value.
        /// </summary>
        LimitBreak = 9,
        LevelMore = 10,
        LevelLess = 11,
        HpMore = 12,
        HpLess = 13,
        AttackMore = 14,
        AttackLess = 15,
        DeffenceMore = 16,
        DeffenceLess = 17,
        /// <summary>
        /// One of the active avatar's hair, clothe, left or right items must match the value or one
        /// of the listed ids.
        /// </summary>
        Avatar = 18,
        /// <summary>
        /// The player's local friend list of type 1 must have at least as many entries as the
        /// value.
        /// </summary>
        Friend = 19,
        /// <summary>
        /// GPMore and GP both require the player's GOLD to be at least the value.
        /// </summary>
        GPMore = 20,
        GP = 21,
    }


    /// <summary>
    /// Hooks OnEndSnap to the scroll snap, so every settled swipe updates SelectDeckId. The object
    /// is looked up by name before Init runs. ChangeDeck relies on this field to move between
    /// pages.
    /// </summary>
    void Awake() {
        if (GameObject.Find("DeckScrollView") != null)
        {
            HorizontalScrollSnap = GameObject.Find("DeckScrollView").GetComponent<HorizontalScrollSnap>();
            HorizontalScrollSnap.onEndSnap = OnEndSnap;
        }
    }

    // Use this for initialization
    void Start() {
    }

    /// <summary>
    /// Convenience overload that runs the full Init with no status or special-card lists. The inner
    /// coroutine has no yield before its end, so Unity runs it to completion inside StartCoroutine.
    /// </summary>
    public IEnumerator Init(int initViewDeckId) {
        StartCoroutine(Init(initViewDeckId, null, null, null));
        yield break;
    }

    /// <summary>
    /// Loads the cached deck data, picks the deck to show and builds the screen, and the order of
    /// steps matters. MainDeckId must be loaded before it can stand in for initViewDeckId 0. The
    /// card and status caches must exist before SetDeckCards reads them. settingObjects must bind
    /// DeckObjects and the scroll view before SetDeckCards and ChangeDeck look them up. Null lists
    /// mean no custom status and no special marks, except in stage select mode.
    /// </summary>
    public IEnumerator Init(int initViewDeckId, List<L_DECK_STATUS> lDeckStatusList, List<L_DECK_SPECIAL_CARD> lDeckSpecialCardList, List<L_DECK_EVENT_SPECIAL_CARD> lDeckEventSpecialCardList) {
        // ローカルからデッキ情報と選択中のデッキ番号と選択中のLeaderカードの読み込み
        loadUserDeckData();
        loadUserDeckCardData();
        loadUserDeckStatus();
        // Temporary deck from L_TEMP_RAID_DECK, laid out by getDeckCards; null when that table is
        // empty.
        UserCards = getDeckCards();

        // デッキ画面の初期表示を指定して無い場合は、選択中のデッキ情報を初期表示にする
        if (initViewDeckId == 0) {
            // A value of 0 means no deck was requested, so the main deck is shown; for example,
            // Init(0) with MAIN_DECK_ID 4 opens deck 4.
            initViewDeckId = MainDeckId;
        }

        // In stage select mode the caller's lists are replaced with every row stored locally, so
        // lists passed in are not used there.
        if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
            lDeckStatusList = Singleton<MC_LocalData>.getInstance.loadData<L_DECK_STATUS>(null, MC_LocalData.E_CONDITION.AND);
            lDeckSpecialCardList = Singleton<MC_LocalData>.getInstance.loadData<L_DECK_SPECIAL_CARD>(null, MC_LocalData.E_CONDITION.AND);
            lDeckEventSpecialCardList = Singleton<MC_LocalData>.getInstance.loadData<L_DECK_EVENT_SPECIAL_CARD>(null, MC_LocalData.E_CONDITION.AND);
        }

        // When status rows are given, they form customDeckStatusDic, which SetDeckTotalParameter
        // then prefers over the user's own deck status. Dictionary.Add throws on a repeated
        // DECK_ID, so each deck may appear only once in the list.
        if (lDeckStatusList != null) {
            customDeckStatusDic = new Dictionary<int, DeckStatus>();
            for (int i = 0; i < lDeckStatusList.Count; i++) {
                DeckStatus tmpDeckStatus = new DeckStatus()
                {
                    TotalAttack = lDeckStatusList[i].ATT_TOTAL,
                    TotalDefense = lDeckStatusList[i].DEF_TOTAL,
                    TotalHp = lDeckStatusList[i].HP_TOTAL,
                    BonusAttack = lDeckStatusList[i].ATT_BONUS,
                    BonusDefense = lDeckStatusList[i].DEF_BONUS,
                    BonusHp = lDeckStatusList[i].HP_BONUS,
                    TotalCost = lDeckStatusList[i].COST_TOTAL,
                };
                customDeckStatusDic.Add(lDeckStatusList[i].DECK_ID, tmpDeckStatus);
            }
        }

        // Runs synchronously to its end because it has no earlier yield, so the UI fields it
        // assigns are ready for SetDeckCards and ChangeDeck below.
        StartCoroutine(settingObjects());

        // デッキに所属するカードの反映
        SetDeckCards(lDeckSpecialCardList, lDeckEventSpecialCardList);

        // デッキ画面の初期化
        if (initViewDeckId < DeckIdStartNum || initViewDeckId > (DeckIdStartNum + DeckMaxCount) - 1) {
            // Ids outside DeckIdStartNum..DeckIdStartNum+DeckMaxCount-1 (1..9 with the defaults)
            // fall back to the main deck; for example, 12 becomes MainDeckId.
            SelectDeckId = MainDeckId;
        }
        else {
            SelectDeckId = initViewDeckId;
        }
        // Snaps the scroll view to the chosen page; with the default start of 1, deck 5 is screen
        // 4.
        StartCoroutine(ChangeDeck(SelectDeckId));

        yield break;
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Called by HorizontalScrollSnap when a swipe or jump settles. screen is zero-based, so with
    /// DeckIdStartNum 1, screen 0 is deck 1 and screen 8 is deck 9.
    /// </summary>
    void OnEndSnap(int screen) {
        SelectDeckId = screen + DeckIdStartNum;

        // Makes sure the status cache is loaded, then writes the labels from it.
        UpdateDeckTotalParameter();
        SetDeckTotalParameter();

        // メインデッキ変更ボタンの更新
        updateMainDeckButtonEnable();

        // クエスト制限の確認
        if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
            // Limits are re-checked for each deck, because each page can pass or fail on its own.
            // The totals are then redrawn from storage with the friend card's stats added.
            SetLimitDeckCards(SelectDeckId, false);
            ReloadDeckTotalParameter();
        }
        // Stored on the game master so that other code can read the last deck shown.
        Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = SelectDeckId;
    }

    #region Deck Data Management

    /// <summary>
    /// サーバーから取得したデッキ情報を登録する
    /// </summary>
    /// <param name="userDeckList">サーバーから送られてきたデッキ情報</param>
    public void RegisterUserDeckList(List<U_RAID_DECK> userDeckList) {
        // Merges server rows into the stored deck table, keyed by the pair (DECK_ID, DECK_ORDER).
        List<U_RAID_DECK> localDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK>(null);

        // サーバーから送られてきたデッキ情報でローカルのデッキ情報の更新をする
        int cardId = 0;
        int deckId = 0;
        int deckOrder = 0;
        for (int i = 0; i < userDeckList.Count; i++) {
            cardId = userDeckList[i].ID_CARD_ID;
            deckId = userDeckList[i].DECK_ID;
            deckOrder = userDeckList[i].DECK_ORDER;
            // An ID_CARD_ID of -1 clears the slot: the old row for that deck and order is removed
            // and nothing is added. Any other id replaces the slot's row. For example, {DECK_ID 2,
            // DECK_ORDER 3, ID_CARD_ID -1} empties slot 3 of deck 2, while {2, 3, 57} removes the
            // old row and adds the new one. Either way, a touched slot ends with at most one row.
            if (cardId != -1) {
                // 対象カードが存在しているので、ローカルのデッキ情報を対象カードを登録する情報に書き換える。
                // ローカルに登録されているデッキに基づくカードID・デッキID・デッキ番号を削除する
                localDeckList.RemoveAll(x =>
                {
                    // deckId and deckOrder are variables shared across iterations and captured by
                    // the lambda. This works because RemoveAll runs the lambda immediately, before
                    // the next iteration changes them.
                    return (x.DECK_ID == deckId) && (x.DECK_ORDER == deckOrder);
                });
                localDeckList.Add(userDeckList[i]);
            }
            else {
                // 対象カードが存在していないので、ローカルのデッキ情報修正
                // ローカルに登録されているデッキに基づくカードID・デッキID・デッキ番号を削除する
                localDeckList.RemoveAll(x =>
                {
                    return (x.DECK_ID == deckId) && (x.DECK_ORDER == deckOrder);
                });
            }
        }
        // Writes the full merged table back, then rebuilds MainDeckId, DeckMaxCost and the card
        // cache from it. The deck status cache is not reloaded here.
        Singleton<MC_LocalData>.getInstance.saveData(localDeckList);

        // ローカルのデッキ情報をもとにデッキ情報の再ロードを行う
        loadUserDeckData();
        loadUserDeckCardData();
    }

    /// <summary>
    /// 渡された情報から更新するデッキIDのデータを置き換える
    /// </summary>
    /// <param name="deckId">デッキID</param>
    /// <param name="userDeckList">置き換えるデッキ情報</param>
    public void RegisterUserDeckList(int deckId, List<U_RAID_DECK> userDeckList) {
        // Replaces every stored row of one deck: all rows with that DECK_ID are removed, then the
        // given rows are appended unchanged. An empty list therefore leaves the deck with no rows.
        // The given rows' own DECK_ID values are not compared with deckId.
        List<U_RAID_DECK> localDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK>(null);

        // 指定したデッキに紐ずくデータを削除
        localDeckList.RemoveAll(x =>
        {
            return (x.DECK_ID == deckId);
        });

        // 指定したデッキに紐ずくデータを使い入れ替え
        for (int i = 0; i < userDeckList.Count; i++) {
            localDeckList.Add(userDeckList[i]);
        }
        Singleton<MC_LocalData>.getInstance.saveData(localDeckList);

        // ローカルのデッキ情報をもとにデッキ情報の再ロードを行う
        loadUserDeckData();
        loadUserDeckCardData();
    }


    /// <summary>
    /// サーバーから取得したデッキ情報を登録する
    /// </summary>
    /// <param name="userDeck">サーバーから送られてきたデッキ情報</param>
    public void RegisterUserDeck(U_RAID_DECK userDeck) {
        // Overwrites the stored row that has the same DECK_ID and DECK_ORDER, in place. When no
        // such row exists the table is saved unchanged, so this method cannot add a card to a slot
        // that has no row.
        List<U_RAID_DECK> localDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK>(null);
        for (int i = 0; i < localDeckList.Count; i++) {
            if (localDeckList[i].DECK_ID == userDeck.DECK_ID &&
                localDeckList[i].DECK_ORDER == userDeck.DECK_ORDER) {
                localDeckList[i] = userDeck;
            }
        }
        Singleton<MC_LocalData>.getInstance.saveData(localDeckList);

        // Rebuilds only this deck's array in the card cache, reusing the same array object.
        loadUserDeckCardData(userDeck.DECK_ID);
    }

    /// <summary>
    /// サーバーから取得したデッキステータス情報を登録する
    /// </summary>
    /// <param name="userDeckStatusList">サーバーから送られてきたデッキステータス情報</param>
    public void RegisterUserDeckStatusList(List<U_RAID_DECK_STATUS> userDeckStatusList) {
        // Same merge as RegisterUserDeckList, but keyed only by DECK_ID: each incoming row
        // replaces every stored row for its deck.
        List<U_RAID_DECK_STATUS> localDeckStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK_STATUS>(null);

        // サーバーから送られてきたデッキステータス情報でローカルのデッキステータス情報の更新をする
        int deckId = 0;
        for (int i = 0; i < userDeckStatusList.Count; i++) {
            deckId = userDeckStatusList[i].DECK_ID;
            // Rows with DECK_ID -1 are not added to the stored table.
            if (deckId != -1) {
                // 対象のデッキステータスがローカルに存在しているので削除しておく
                localDeckStatusList.RemoveAll(x =>
                {
                    return x.DECK_ID == deckId;
                });
                localDeckStatusList.Add(userDeckStatusList[i]);
            }
            else {
                // デッキステータスが存在していないのでローカルのデッキステータス情報を削除しておく
                localDeckStatusList.RemoveAll(x =>
                {
                    return x.DECK_ID == deckId;
                });
            }
        }
        // Saves the table, then rebuilds the whole status cache from storage.
        Singleton<MC_LocalData>.getInstance.saveData(localDeckStatusList);

        // ローカルのデッキステータス情報をもとにデッキステータス情報の再ロードを行う
        loadUserDeckStatus();
    }

    /// <summary>
    /// サーバーから取得したデッキステータス情報を登録する
    /// </summary>
    /// <param name="userDeckStatus">サーバーから送られてきたデッキステータス情報</param>
    public void RegisterUserDeckStatus(U_RAID_DECK_STATUS userDeckStatus) {
        // Saves the single status row through MC_LocalData, then refreshes only that deck's cache
        // entry from storage.
        Singleton<MC_LocalData>.getInstance.saveData(userDeckStatus);
        loadUserDeckStatus(userDeckStatus.DECK_ID);
    }

    /// <summary>
    /// サーバーから取得したメインデッキ情報を登録する
    /// </summary>
    /// <param name="mainDeckId">サーバーから送られてきたメインデッキ番号</param>
    public void UpdateUserMainDeck(int mainDeckId) {
        // The in-memory id changes even when no U_STATUS row exists. The stored value is written
        // only when a row is found, through MC_User.SetU_Status on the first row.
        MainDeckId = mainDeckId;
        List<U_STATUS> uStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null);
        if (uStatusList != null && uStatusList.Count > 0) {
            uStatusList[0].MAIN_DECK_ID = mainDeckId;
            MC_User.SetU_Status(uStatusList[0]);
        }
    }

    /// <summary>
    /// 指定した番号のデッキにリーダーカードが存在するかどうかをbooleanで返す
    /// </summary>
    /// <param name="deckId">確認したいデッキ番号</param>
    /// <returns></returns>
    public bool CheckExistDeckLeaderCard(int deckId) {
        // Slot 0 of a deck array is the leader slot, the row whose DECK_ORDER equals
        // DeckCardIdStartNum. Returns false when the cache was never loaded, when the deck has no
        // stored rows, or when that slot holds no owned card.
        if (userDeckCardDataDic != null && userDeckCardDataDic.ContainsKey(deckId)) {
            return userDeckCardDataDic[deckId][0] != null ? true : false;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Reads MainDeckId and DeckMaxCost from the first U_STATUS row; with no row both become 0. A
    /// MainDeckId of 0 lies outside the deck id range, so Init then sets SelectDeckId to 0 and
    /// ChangeDeck leaves the scroll view where it is.
    /// </summary>
    private void loadUserDeckData() {
        List<U_STATUS> uStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null);
        if (uStatusList == null || uStatusList.Count == 0) {
            MainDeckId = 0;
            DeckMaxCost = 0;
        } else {
            MainDeckId = uStatusList[0].MAIN_DECK_ID;
            DeckMaxCost = uStatusList[0].CARD_COST_MAX;
		}
    }

    /// <summary>
    /// Rebuilds userDeckStatusDic. Every deck id from DeckIdStartNum to DeckMaxCount (1..9 by
    /// default) first gets a zeroed status, so lookups for those ids don't return null. Stored rows
    /// then overwrite the fields of their deck, and rows whose DECK_ID is outside that range are
    /// ignored. Clearing keeps the same dictionary object, but every DeckStatus entry is a new
    /// object.
    /// </summary>
    private void loadUserDeckStatus() {
        if (userDeckStatusDic == null) {
            userDeckStatusDic = new Dictionary<int, DeckStatus>();
        } else {
            userDeckStatusDic.Clear();
        }
        List<U_RAID_DECK_STATUS> uDeckStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK_STATUS>(null);

        // デッキのステータスを初期値で登録しておく
        for (int deckId = DeckIdStartNum; deckId <= DeckMaxCount; deckId++) {
            userDeckStatusDic.Add(deckId, new DeckStatus() {
                TotalAttack = 0,
                TotalCost = 0,
                TotalDefense = 0,
                TotalHp = 0
            });
        }

        // ローカルディスクから指定したデッキのステータス情報を読み込む
        if (uDeckStatusList != null) {
            int deckId = 0;
            for (int i = 0; i < uDeckStatusList.Count; i++) {
                deckId = uDeckStatusList[i].DECK_ID;
                if (userDeckStatusDic.ContainsKey(deckId)) {
                    userDeckStatusDic[deckId].TotalAttack = uDeckStatusList[i].ATT_TOTAL;
                    userDeckStatusDic[deckId].TotalDefense = uDeckStatusList[i].DEF_TOTAL;
                    userDeckStatusDic[deckId].TotalHp = uDeckStatusList[i].HP_TOTAL;
                    userDeckStatusDic[deckId].TotalCost = uDeckStatusList[i].COST_TOTAL;
                    userDeckStatusDic[deckId].BonusAttack = uDeckStatusList[i].ATT_BONUS;
                    userDeckStatusDic[deckId].BonusDefense = uDeckStatusList[i].DEF_BONUS;
                    userDeckStatusDic[deckId].BonusHp = uDeckStatusList[i].HP_BONUS;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes one deck's entry from storage. It expects userDeckStatusDic to exist already,
    /// which the parameterless overload ensures, and ignores ids outside
    /// DeckIdStartNum..DeckMaxCount. When a row is found, its values are copied into the existing
    /// DeckStatus, so references callers already hold see them. When no row is found, the entry is
    /// replaced by a new zeroed object, and earlier references keep the old values.
    /// </summary>
    private void loadUserDeckStatus(int deckId) {
        if (DeckIdStartNum <= deckId && deckId <= DeckMaxCount) {
            if (!userDeckStatusDic.ContainsKey(deckId)) {
                userDeckStatusDic.Add(deckId, new DeckStatus());
            }

            // ローカルディスクから指定したデッキのステータス情報を読み込む
            Dictionary<string, object> cond = new Dictionary<string, object>();
            cond.Add("DECK_ID", deckId);
            // Queries on DECK_ID and uses only the first returned row.
            List<U_RAID_DECK_STATUS> uDeckStatusList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK_STATUS>(cond, MC_LocalData.E_CONDITION.AND);
            if (uDeckStatusList != null && uDeckStatusList.Count > 0) {
                userDeckStatusDic[deckId].TotalAttack = uDeckStatusList[0].ATT_TOTAL;
                userDeckStatusDic[deckId].TotalDefense = uDeckStatusList[0].DEF_TOTAL;
                userDeckStatusDic[deckId].TotalHp = uDeckStatusList[0].HP_TOTAL;
                userDeckStatusDic[deckId].TotalCost = uDeckStatusList[0].COST_TOTAL;
                userDeckStatusDic[deckId].BonusAttack = uDeckStatusList[0].ATT_BONUS;
                userDeckStatusDic[deckId].BonusDefense = uDeckStatusList[0].DEF_BONUS;
                userDeckStatusDic[deckId].BonusHp = uDeckStatusList[0].HP_BONUS;
            } else {
                // 対象デッキにカードが存在していなかったのでデッキのステータスを初期値にしておく
                userDeckStatusDic[deckId] = new DeckStatus() {
                    TotalAttack = 0,
                    TotalCost = 0,
                    TotalDefense = 0,
                    TotalHp = 0
                };
            }
        }
    }

    /// <summary>
    /// Rebuilds userDeckCardDataDic from all stored deck rows. It returns with an empty dictionary
    /// when there are no deck rows or no owned cards, and GetUserDeckCardDatas then returns null
    /// for every deck. Each deck gets a DeckCardMaxCount-slot array when its first row is read;
    /// decks with no rows get no entry at all.
    /// </summary>
    private void loadUserDeckCardData() {
        if (userDeckCardDataDic == null) {
            userDeckCardDataDic = new Dictionary<int, UserCard[]>();
        } else {
            userDeckCardDataDic.Clear();
        }
        List<U_RAID_DECK> userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK>(null);
        if (userDeckList == null || userDeckList.Count == 0) {
            return;
        }

        // GetUserCardList builds new UserCard objects from L_CARD on every call, so the cards in
        // this cache are separate objects from those returned by other calls.
        List<UserCard> userCardList = GetUserCardList();
        if (userCardList == null || userCardList.Count == 0) {
            return;
        }

        int cardIndex = 0;
        for (int i = 0; i < userDeckList.Count; i++) {
            if (!userDeckCardDataDic.ContainsKey(userDeckList[i].DECK_ID)) {
                userDeckCardDataDic.Add(userDeckList[i].DECK_ID, new UserCard[DeckCardMaxCount]);
            }
            // DECK_ORDER counts from DeckCardIdStartNum, so with the default of 1, order 1 goes to
            // slot 0 and order 9 to slot 8. An order outside that range makes the array index
            // throw.
            cardIndex = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
            // Only an empty slot is filled, so when two rows share a slot, the first one naming an
            // owned card wins. A card id that is not in the owned list leaves the slot null.
            if (userDeckCardDataDic[userDeckList[i].DECK_ID][cardIndex] == null) {
                userDeckCardDataDic[userDeckList[i].DECK_ID][cardIndex] = userCardList.Find(card => card.Id == userDeckList[i].ID_CARD_ID);
            }
        }
    }

    /// <summary>
    /// Refreshes one deck in the card cache. It ignores ids outside DeckIdStartNum..DeckMaxCount
    /// and expects the dictionary to exist. An existing array is cleared and refilled in place, so
    /// arrays handed out earlier by GetUserDeckCardDatas show the new cards. Unlike the full
    /// reload, a later row for the same slot overwrites an earlier one.
    /// </summary>
    private void loadUserDeckCardData(int deckId) {
        if (DeckIdStartNum <= deckId && deckId <= DeckMaxCount) {
            if (userDeckCardDataDic.ContainsKey(deckId)) {
                // userDeckCardDataDicに対象のデッキIDのデータが存在しているので、デッキIDは残してデータにnullを入れておく
                for (int i = 0; i < userDeckCardDataDic[deckId].Length; i++) {
                    userDeckCardDataDic[deckId][i] = null;
                }
            } else {
                // 新規にデッキIDを追加して配列を作成しておく
                userDeckCardDataDic.Add(deckId, new UserCard[DeckCardMaxCount]);
            }

            List<UserCard> userCardList = GetUserCardList();
            // With no owned cards, the deck is left with every slot null.
            if (userCardList == null || userCardList.Count == 0) {
                return;
            }

            // ローカルディスクから指定したデッキに紐ずくカードのデータを読み込む
            Dictionary<string, object> cond = new Dictionary<string, object>();
            cond.Add("DECK_ID", deckId);
            List<U_RAID_DECK> userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK>(cond, MC_LocalData.E_CONDITION.AND);
            if (userDeckList != null) {
                int cardIndex = 0;
                for (int i = 0; i < userDeckList.Count; i++) {
                    // DECK_ORDERとDeckCardIdStartnumの整合性を取る
                    cardIndex = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
                    userDeckCardDataDic[deckId][cardIndex] = userCardList.Find(card => card.Id == userDeckList[i].ID_CARD_ID);
                }
            }
        }
    }

    /// <summary>
    /// Builds the 10-slot temporary deck from L_TEMP_RAID_DECK rows, placing each row at
    /// deckQueue[DECK_ORDER] rather than at DECK_ORDER itself. With the table { 0, 0, 1, 2, 3, 4,
    /// 6, 7, 8, 9, 5 }, order 1 goes to slot 0, order 5 to slot 4, order 6 to slot 6 and order 10
    /// to slot 5. Orders 0 and 1 share slot 0, so the later row wins. An order above 10 falls
    /// outside the table and throws.
    /// </summary>
    private UserCard[] getDeckCards() {
        List<L_TEMP_RAID_DECK> lTempRaidDecks = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_RAID_DECK>(null);
        if (lTempRaidDecks == null || lTempRaidDecks.Count == 0) {
            return null;
        }

        UserCard[] userCards = new UserCard[10];
        for (int i = 0; i < lTempRaidDecks.Count; i++) {
            userCards[deckQueue[lTempRaidDecks[i].DECK_ORDER]] = new UserCard(lTempRaidDecks[i]);
        }
        return userCards;
    }

    /// <summary>
    /// Loads the cache on first use. Returns null for an unknown id.
    /// </summary>
    public DeckStatus GetUserDeckStatus(int deckId) {
        // The returned DeckStatus is the cache entry itself, so later in-place refreshes by
        // loadUserDeckStatus(int) show through it.
        if (userDeckStatusDic == null) {
            loadUserDeckStatus();
        }
        DeckStatus ud = null;
        if (userDeckStatusDic.TryGetValue(deckId, out ud)) {
        }
        return ud;
    }

    /// <summary>
    /// Returns the cached array for a deck, loading the cache on first use; returns null when the
    /// deck has no stored rows. The array is shared with the cache, so writes to it change what
    /// SetDeckCards and the limit checks see.
    /// </summary>
    public UserCard[] GetUserDeckCardDatas(int deckId) {
        if (userDeckCardDataDic == null) {
            loadUserDeckCardData();
        }
        UserCard[] ud = null;
        if (userDeckCardDataDic.TryGetValue(deckId, out ud)) {
        }
        return ud;
    }

    /// <summary>
    /// Returns a new list on every call, empty rather than null when there are no L_CARD rows.
    /// updateDeckInfo fills in each card's deck membership.
    /// </summary>
    public List<UserCard> GetUserCardList() {
        List<UserCard> userCardList = new List<UserCard>();

        List<L_CARD> lCardList = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null);
        if (lCardList != null && lCardList.Count > 0) {
            for (int i = 0; i < lCardList.Count; i++) {
                userCardList.Add(new UserCard(lCardList[i]));
            }
        }
        updateDeckInfo(ref userCardList);

        return userCardList;
    }

    /// <summary>
    /// For each stored deck row, finds the owned card whose Id equals ID_CARD_ID and records the
    /// row's deck id and DECK_ORDER on it. Rows for cards that are not owned are skipped. Both
    /// setters are called once per row, so a card used in several decks is marked for each of them.
    /// </summary>
    private void updateDeckInfo(ref List<UserCard> userCardList) {
        // userCardListに格納されているカードにdeckIdのビットを立てる
        if (userCardList != null && userCardList.Count > 0) {
            List<U_RAID_DECK> uDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK>(null);
            if (uDeckList != null && uDeckList.Count > 0) {
                for (int i = 0; i < uDeckList.Count; i++) {
                    UserCard userCard = userCardList.Find(obj => obj.Id == uDeckList[i].ID_CARD_ID);
                    if (userCard != null) {
                        userCard.SetDeckIdBit(uDeckList[i].DECK_ID);
                        userCard.SetDeckOrder(uDeckList[i].DECK_ID, uDeckList[i].DECK_ORDER);
                    }
                }
            }
        }
    }

    #region Deck Object Management

    /// <summary>
    /// The left arrow shows only past the first deck; the right arrow shows only while SelectDeckId
    /// &lt;= DeckMaxCount - DeckIdStartNum. With the defaults of 1 and 9, deck 1 hides the left
    /// arrow, deck 9 hides the right one (9 &lt;= 8 is false), and decks 2..8 show both.
    /// </summary>
    private void updateChangeDeckButonEnable() {
        SetEnableChangeDeckButton(SelectDeckId > DeckIdStartNum, SelectDeckId <= (DeckMaxCount - DeckIdStartNum));
    }

    // サーバーから取得した選択中のデッキ情報を登録する
    public void UpdateDeckTotalParameter() {
        // Only makes sure the status cache is loaded; the returned status is discarded, and
        // SetDeckTotalParameter writes the labels.
        GetUserDeckStatus(SelectDeckId);
    }

    // サーバーから取得したメインデッキ情報を登録する 
    public void UpdateMainDeck(int deckId) {
        // Forwards to UpdateUserMainDeck; the switch button's look is not refreshed here.
        UpdateUserMainDeck(deckId);
    }

    private void updateMainDeckButtonEnable() {
        // The switch button is disabled while the page shown is already the main deck.
        if (MainDeckId == SelectDeckId) {
            DisaleChangeMainDeckButton();
        }
        else {
            EnabaleChangeMainDeckButton();
        }
    }

    /// <summary>
    /// Plays the button sound and does not change SelectDeckId itself. In stage select mode, the
    /// limit check here runs on the deck that was selected when the button was tapped.
    /// </summary>
    public void OnChangeLeftButtonClick() {
        Home homeInstance = GetComponentInParent<Home>();

        homeInstance.GetComponent<Home>().playSe_Button(true);

        if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
            SetLimitDeckCards(SelectDeckId, false);
        }
    }

    /// <summary>
    /// 右にいるデッキに切替
    /// </summary>
    public void OnChangeRightButtonClick() {
        // Same as the left button: the button sound, then in stage select mode a limit check on
        // the current SelectDeckId.
        Home homeInstance = GetComponentInParent<Home>();
        homeInstance.GetComponent<Home>().playSe_Button(true);

        if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
            SetLimitDeckCards(SelectDeckId, false);
        }
    }

	#endregion

	#region Editor Object Management

	/// <summary>
	/// Editor上のオブジェクトとスクリプトを紐ずける
	/// </summary>
	/// <returns></returns>
	public IEnumerator settingObjects() {
        GameObject tmp = null;
        Text text = null;
        // Two bundles are used below: the uiparts bundle when SelectAreaId is 0, and "questselect"
        // otherwise. ab is reassigned before most loads, so each sprite comes from the bundle
        // chosen just above it.
        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
        Sprite tmpImage = null;
        #region デッキ情報画面

        // The scene must contain DeckContents with a DeckView child. Likewise, each child path
        // looked up below must exist under its parent.
        GameObject deckView = GameObject.Find("DeckContents").transform.Find("DeckView").gameObject;
        if (deckView != null) {
            Image img = deckView.GetComponent<Image>();
            // The background is replaced only in the default area (SelectAreaId 0); other areas
            // keep the sprites set in the scene.
            if (img != null && UserSelectQuestInfo.SelectAreaId == 0) {
                tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckBackground));
                deckView.GetComponent<Image>().sprite = tmpImage;
                deckView.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
            }

            deckScrollViewObject = deckView.transform.Find("DeckScrollView").gameObject;
            if (deckScrollViewObject != null) {
                // One entry per deck page. The loop starts at DeckCardIdStartNum but indexes by
                // DeckIdStartNum; with both at 1, it fills DeckObjects[0..8] with Deck1..Deck9.
                DeckObjects = new GameObject[DeckMaxCount];
                for (int i = DeckCardIdStartNum; i < DeckIdStartNum + DeckMaxCount; i++) {
                    DeckObjects[i - DeckIdStartNum] = deckScrollViewObject.transform.Find("Content").transform.Find("Deck" + i.ToString()).gameObject;
                }
            }

            // In the default area the arrows use the left and right arrow sprites from uiparts;
            // other areas use the single "area_yajirushi" sprite on both sides.
            deckChangeLeftButton = deckView.transform.Find("ChangeDeck").transform.Find("ChangeLeft").gameObject;
            if (deckChangeLeftButton != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIArrowLsizeL));
                    deckChangeLeftButton.GetComponent<Image>().sprite = tmpImage;
                    deckChangeLeftButton.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);

                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "area_yajirushi"));
                    deckChangeLeftButton.GetComponent<Image>().sprite = tmpImage;
                    deckChangeLeftButton.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                }
            }

            deckChangeRightButton = deckView.transform.Find("ChangeDeck").transform.Find("ChangeRight").gameObject;
            if (deckChangeRightButton != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIArrowLsizeR));
                    deckChangeRightButton.GetComponent<Image>().sprite = tmpImage;
                    deckChangeRightButton.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "area_yajirushi"));
                    deckChangeRightButton.GetComponent<Image>().sprite = tmpImage;
                    deckChangeRightButton.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                }
            }
        }

        #endregion

        #region デッキステータス画面

        // Back to the uiparts bundle, since the arrow branches above may have left ab on
        // "questselect".
        ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
        GameObject deckStatusObject = GameObject.Find("DeckContents").transform.Find("DeckStatus").gameObject;
        if (deckStatusObject != null) {
            if (UserSelectQuestInfo.SelectAreaId == 0) {
                tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusBackground));
                deckStatusObject.GetComponent<Image>().sprite = tmpImage;
                deckStatusObject.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
            }


            #region UI

            // Enabled and disabled sprites for the main deck switch button, which
            // setChangeMainDeckButton applies.
            tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
            switchMainDeckEnableSprite = tmpImage;
            tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_No"));
            switchMainDeckDisableSprite = tmpImage;

            #endregion
            // The deck number and deck name labels sit under DeckInfoTop; SetDeckTotalParameter
            // and ReloadDeckTotalParameter write them.
            UnityEngine.GameObject DeckStatusTopGo = deckStatusObject.transform.Find("DeckInfoTop").gameObject;
            if (DeckStatusTopGo != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckInfoBackground));
                    DeckStatusTopGo.GetComponent<Image>().sprite = tmpImage;
                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_deckname"));
                    DeckStatusTopGo.GetComponent<Image>().sprite = tmpImage;
                }
                DeckStatusTopGo.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);

                tmp = DeckStatusTopGo.transform.Find("DeckName").gameObject;
                if (tmp != null) {
                    deckNameLabel = tmp.GetComponent<Text>();
                }

                tmp = DeckStatusTopGo.transform.Find("DeckNo").gameObject;
                if (tmp != null) {
                    deckNoLabel = tmp.GetComponent<Text>();
                }
            }

            // Each stat row (DeckAtt, DeckDef, DeckHP, DeckCost) is set up the same way. It gets a
            // background chosen by area and a localized caption in its Label child, with an icon
            // from "questselect" when that child has an Image. The Text of its Value child is
            // stored for later updates.
            tmp = deckStatusObject.transform.Find("DeckAtt").gameObject;
            if (tmp != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);

                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_textbg"));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                }

                // エディタで設定しているTextはAssetから取得の対象にしない。
                tmp = tmp.transform.Find("LabelAttTotal").gameObject;
                if (tmp != null) {
                    text = tmp.GetComponent<Text>();
                    if (text != null) {
                        // The caption comes from MC_CommonText by key.
                        text.text = Singleton<MC_CommonText>.getInstance.Get("AttackTotal");
                    }
                    // The icon is set only when the label object itself also carries an Image.
                    Image icon = tmp.GetComponent<Image>();
                    if (icon != null) {
                        ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                        tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_power"));
                        icon.sprite = tmpImage;
                    }
                }

                tmp = deckStatusObject.transform.Find("DeckAtt").transform.Find("ValueAttTotal").gameObject;
                if (tmp != null) {
                    // GetComponentInChildren also checks ValueAttTotal itself before its children.
                    valueAttTotalLabel = tmp.GetComponentInChildren<Text>();
                }
            }

            tmp = deckStatusObject.transform.Find("DeckDef").gameObject;
            if (tmp != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_textbg"));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                }

                // エディタで設定しているTextはAssetから取得の対象にしない。
                tmp = tmp.transform.Find("LabelDefTotal").gameObject;
                if (tmp != null) {
                    text = tmp.GetComponent<Text>();
                    if (text != null) {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("DefenseTotal");
                    }
                    Image icon = tmp.GetComponent<Image>();
                    if (icon != null) {
                        ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                        tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_defense"));
                        icon.sprite = tmpImage;
                    }
                }

                tmp = deckStatusObject.transform.Find("DeckDef").transform.Find("ValueDefTotal").gameObject;
                if (tmp != null) {
                    valueDefTotalLabel = tmp.GetComponentInChildren<Text>();
                }
            }

            tmp = deckStatusObject.transform.Find("DeckHP").gameObject;
            if (tmp != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_textbg"));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                }

                // エディタで設定しているTextはAssetから取得の対象にしない。
                tmp = tmp.transform.Find("LabelHPTotal").gameObject;
                if (tmp != null) {
                    text = tmp.GetComponent<Text>();
                    if (text != null) {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("HpTotal");
                    }
                    Image icon = tmp.GetComponent<Image>();
                    if (icon != null) {
                        ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                        tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_hp"));
                        icon.sprite = tmpImage;
                    }
                }

                tmp = deckStatusObject.transform.Find("DeckHP").transform.Find("ValueHPTotal").gameObject;
                if (tmp != null) {
                    valueHPTotalLabel = tmp.GetComponentInChildren<Text>();
                }
            }
            tmp = deckStatusObject.transform.Find("DeckCost").gameObject;
            if (tmp != null) {
                if (UserSelectQuestInfo.SelectAreaId == 0) {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.DeckStatusHeadBackground));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                } else {
                    ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_textbg"));
                    tmp.GetComponent<Image>().sprite = tmpImage;
                    tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                }

                // エディタで設定しているTextはAssetから取得の対象にしない。
                tmp = tmp.transform.Find("LabelCostTotal").gameObject;
                if (tmp != null) {
                    text = tmp.GetComponent<Text>();
                    if (text != null) {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("CostTotal");
                    }
                    Image icon = tmp.GetComponent<Image>();
                    if (icon != null) {
                        ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("questselect");
                        tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", "deck_st_cost"));
                        icon.sprite = tmpImage;
                    }
                }

                tmp = deckStatusObject.transform.Find("DeckCost").transform.Find("ValueCostTotal").gameObject;
                if (tmp != null) {
                    valueCostTotalLabel = tmp.GetComponentInChildren<Text>();
                }
            }

            // One dot per deck, found as DeckDots1..DeckDots{DeckMaxCount}. Each dot's Background
            // shows the disabled sprite and its Checkmark child shows the enabled one. The
            // Background Image is kept in deckDotSprites for SetPageDot. Both sprite fields are
            // reloaded on each pass with the same sprite names.
            deckDotSprites = new Image[DeckMaxCount];
            ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiPartsAssetPath);
            for (int i = 0; i < DeckMaxCount; i++) {
                tmp = deckStatusObject.transform.Find("DeckDots").transform.Find("DeckDots" + (i + 1)).gameObject;
                if (tmp != null) {
                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PageDotDisable));
                    tmp.transform.Find("Background").GetComponent<Image>().sprite = tmpImage;
                    selectDeckDotDisableSprite = tmpImage;
                    deckDotSprites[i] = tmp.transform.Find("Background").GetComponent<Image>();

                    tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PageDotEnable));
                    selectDeckDotEnableSprite = tmpImage;
                    tmp.transform.Find("Background").transform.Find("Checkmark").GetComponent<Image>().sprite = tmpImage;
                }
            }
        }
        #endregion

        // Optional debug dialog: when present, its OK button gets the GoToQuest label and the OK
        // sprite from the uiparts bundle, which ab holds at this point.
        if (GameObject.Find("DebugDialog") != null) {
            tmp = GameObject.Find("DebugDialog").transform.Find("OK").gameObject;
            if (tmp != null) {
                buttonOK = tmp;
                UnityEngine.UI.Text _buttonText = tmp.GetComponentInChildren<UnityEngine.UI.Text>();
                if (_buttonText != null) {
                    _buttonText.text = Singleton<MC_CommonText>.getInstance.Get("GoToQuest");
                }
                tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIDialogButtonOK));
                buttonOK.GetComponent<Image>().sprite = tmpImage;
            }
        }

        // カードの複数選択ボタン
        if (GameObject.Find("MultiSelectButton") != null) {
            // Found by name anywhere in the scene; gets a localized label and the
            // MultiSelectButton sprite.
            tmp = GameObject.Find("MultiSelectButton");
            if (tmp != null) {
                UnityEngine.UI.Text multiSelectText = tmp.GetComponentInChildren<UnityEngine.UI.Text>();
                if (multiSelectText != null) {
                    multiSelectText.text = Singleton<MC_CommonText>.getInstance.Get("DeckMultiSelectButton");

                }
                tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.MultiSelectButton));
                tmp.GetComponent<Image>().sprite = tmpImage;
                tmp.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
            }
        }

        // The quest start button is optional; when it is missing, EnableGoButton and
        // DisableGoButton do nothing.
        if (GameObject.Find("GotoQuestButton") != null) {
            gotoQuestButton = GameObject.Find("GotoQuestButton");
            if (gotoQuestButton != null) {
                gotoQuestButtonUIButton = gotoQuestButton.GetComponent<UnityEngine.UI.Button>();
            }
        }

        // The mask over the start button is bound only when both the DeckSelect and Mask objects
        // exist. Its label starts with a fixed message, which SetLimitDeckCards later replaces
        // with the quest's limit text when a deck fails.
        if (GameObject.Find("DeckSelect") != null && GameObject.Find("Mask") != null) {
            debugMask = GameObject.Find("Mask");
            if (debugMask != null) {
                tmpImage = ab.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.Costume_Change_Text_Background));
                debugMask.GetComponent<Image>().sprite = tmpImage;
                debugMask.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);

                limitLabel = debugMask.transform.Find("Text").GetComponent<Text>();
                if (limitLabel != null) {
                    limitLabel.text = "このままの編成だとクエストに出発できないよ";
                }
            }
        }

        // Starts with every deck ungreyed; this needs deckScrollViewObject, which is bound above.
        ResetGrayOutCard();

        yield break;
    }

    /// <summary>
    /// クエスト開始ボタンを有効にする
    /// </summary>
    public void EnableGoButton() {
        // Makes the start button clickable; does nothing when settingObjects found no
        // GotoQuestButton.
        if (gotoQuestButtonUIButton != null) {
            gotoQuestButtonUIButton.interactable = true;
        }
    }

    /// <summary>
    /// クエスト開始ボタンを無効にする
    /// </summary>
    public void DisableGoButton() {
        if (gotoQuestButtonUIButton != null) {
            gotoQuestButtonUIButton.interactable = false;
        }
    }

    /// <summary>
    /// クエスト開始ボタンのマスク有効
    /// </summary>
    public void EnableGoButtonMask() {
        // Shows the mask and its message over the start button; SetLimitDeckCards calls this when
        // a limit fails.
        if (debugMask != null) {
            debugMask.SetActive(true);
        }
    }

    /// <summary>
    /// クエスト開始ボタンのマスク無効
    /// </summary>
    public void DisableGoButtonMask() {
        if (debugMask != null) {
            debugMask.SetActive(false);
        }
    }

    ///<summary>
    ///デッキ情報ビューのDrag参照用
    /// </summary>
    private void DragDeckView(GameObject obj) {
    }

    /// <summary>
    /// Clears any earlier grey-out, then checks the shown deck against limits read from PlayerPrefs
    /// instead of the quest's limit data.
    /// </summary>
    public void DebugDeckView() {
        ResetGrayOutCard();
        SetLimitDeckCards(SelectDeckId, true);
    }

    /// <summary>
    /// Shows the debug window when one is set and splits the stored limit ids on ';', the same
    /// format SetLimitDeckCards reads in debug mode.
    /// </summary>
    public void OpenDebugDeckView() {
        if (debugObj != null) {
            debugObj.SetActive(true);

            string[] LimitId = PlayerPrefs.GetString("eventLimitId", "0").Split(';');
            for (int i = 0; i < LimitId.Length; i++) {
                if ((LimitId[i] != null) && (LimitId[i] != string.Empty)) {
                }
            }
        }
    }

    public void CloseDebugDeckView() {
    }

	#endregion

	#region Card Object Management

	/// <summary>
	/// デッキにカードをセットする
	/// </summary>
	public void SetDeckCards() {
        // Fills every deck page without special-card marks.
        SetDeckCards(null, null);
    }
    /// <summary>
    /// Redraws every deck page from the card cache. For each deck id from DeckIdStartNum to
    /// DeckMaxCount, it walks slots Card1..Card{DeckCardMaxCount}. Empty slots get a blank sprite;
    /// filled slots get card art, an attribute icon and tap handlers that depend on the mode.
    /// Listeners are cleared before new ones are added, so calling this again does not stack
    /// handlers on filled slots or on tappable empty slots.
    /// </summary>
    public void SetDeckCards(List<L_DECK_SPECIAL_CARD> lDeckSpecialCardList, List<L_DECK_EVENT_SPECIAL_CARD> lDeckEventSpecialCardList) {
        int deckIndex;
        int cardIndex;
        int orderIndex;

        bool isEmptyDeck = false;
        UserCard[] cards = null;
        for (deckIndex = DeckIdStartNum; deckIndex <= DeckMaxCount; deckIndex++) {
            cards = GetUserDeckCardDatas(deckIndex);
            // A deck with no stored rows has no array, so all of its slots are drawn empty.
            isEmptyDeck = (cards == null);

            Transform deck = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).transform.Find(DeckScrollViewObjectName).transform.Find("Content").transform.Find(DeckObjectName + deckIndex.ToString());
            if (deck != null) {
                // orderIndex is the zero-based array slot, while cardIndex is the 1-based object
                // number and DECK_ORDER. With the defaults, Card1 shows cards[0], the card whose
                // DECK_ORDER is 1.
                orderIndex = 0;
                for (cardIndex = DeckCardIdStartNum; cardIndex <= DeckCardMaxCount; cardIndex++) {
                    GameObject cardObject = deck.transform.Find("Card" + cardIndex.ToString()).gameObject;
                    if (cardObject != null) {
                        CardSprite cardSprite = cardObject.GetComponent<CardSprite>();
                        if (cardSprite == null) {
                            cardSprite = cardObject.AddComponent<CardSprite>();
                        }

                        // Empty slot: in stage select mode it cannot be tapped; in other modes a
                        // tap goes to RaidDeckEdit._onShortTap.
                        if (isEmptyDeck || cards[orderIndex] == null) {
                            cardSprite.SetCardData(null);
                            cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, 0); // 0 はNull画像
                            cardSprite.GetComponent<MC_Card>().SetAttributeIcon(cardSprite.gameObject, 0, MC_Def.CardSpriteSize.Small, false);
                            cardSprite.SetNoSelectCardbackground();
                            if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
                                cardObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                            } else {
                                cardObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                                // The listener looks up RaidDeckEdit at tap time. cardObject is
                                // declared inside the loop, so each listener refers to its own
                                // slot.
                                cardObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => this.gameObject.GetComponent<RaidDeckEdit>()._onShortTap(cardObject));
                            }
                        } else {
                            cardSprite.SetCardData(cards[orderIndex]);
                            // カードの種別をセット

                            //リーダーカードだけ特殊UIの出し方違うので分けます
                            if (orderIndex == 0 && Singleton<MC_GameMaster>.getInstance.TargetMode != FriendMode.StageSelect) {
                                // Outside stage select mode, the leader slot is drawn at the
                                // medium card size with a larger attribute icon (46). Every other
                                // case uses the small size with icon size 20. AssetName must parse
                                // as an int.
                                cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(cards[orderIndex].AssetName));

                                //デッキ編成画面の初期化時は呼ばれないので、ここで呼び出しが必要
                                MC_Master.createAttributeIcon((int)cards[orderIndex].Attribute, "m", cardSprite.gameObject, SpriteAlignment.TopLeft, 0.0f, 0.0f, 46.0f);
                            }
                            else {
                                cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cards[orderIndex].AssetName));
                                //デッキ編成画面の初期化時は呼ばれないので、ここで呼び出しが必要
                                if (Singleton<MC_GameMaster>.getInstance.TargetMode != FriendMode.StageSelect) {
                                    MC_Master.createAttributeIcon((int)cards[orderIndex].Attribute, "s", cardSprite.gameObject, SpriteAlignment.TopLeft, 0.0f, 0.0f, 20.0f);
                                } else {
                                    MC_Master.createAttributeIcon((int)cards[orderIndex].Attribute, "s", cardSprite.gameObject, SpriteAlignment.TopLeft, 0.0f, 0.0f, 20.0f);
                                }
                            }

                            // Old handlers are removed first, so repeated calls leave one handler
                            // per event.
                            cardObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                            cardObject.GetComponent<LongPress>().onLongPress.RemoveAllListeners();


                            // In stage select mode the card cannot be tapped, but a long press
                            // goes to DeckSelect.onLongTapCardSprite when that component is on
                            // this object. In other modes, short and long taps go to RaidDeckEdit.
                            if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect) {
                                cardObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                                if (this.gameObject.GetComponent<DeckSelect>() != null) {
                                    cardObject.GetComponent<LongPress>().onLongPress.AddListener(() => this.gameObject.GetComponent<DeckSelect>().onLongTapCardSprite(cardObject));
                                }
                            } else {
                                cardObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
                                // 短タップ・長タップの実装
                                if (this.gameObject.GetComponent<RaidDeckEdit>() != null) {
                                    cardObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => this.gameObject.GetComponent<RaidDeckEdit>()._onShortTap(cardObject));
                                    cardObject.GetComponent<LongPress>().onLongPress.AddListener(() => this.gameObject.GetComponent<RaidDeckEdit>()._onLongTap(cardObject));
                                }
                            }

                            // Special marks match on DECK_ID and on the 1-based cardIndex as
                            // DECK_ORDER; for example, a row {DECK_ID 3, DECK_ORDER 1} marks the
                            // leader slot of deck 3. Exists runs at once, so the captured loop
                            // variables still hold this slot's values.
                            if (lDeckSpecialCardList != null && lDeckSpecialCardList.Exists(specialCard => specialCard.DECK_ID == deckIndex && specialCard.DECK_ORDER == cardIndex)) {
                                cardObject.GetComponent<MC_Card>().setSpecialMark(cardObject);
                            }
                            if (lDeckEventSpecialCardList != null && lDeckEventSpecialCardList.Exists(specialCard => specialCard.DECK_ID == deckIndex && specialCard.DECK_ORDER == cardIndex)) {
                                cardObject.GetComponent<MC_Card>().setEventSpecialMark(cardObject);
                            }
                        }
                    }
                    orderIndex++;
                }
            }
        }
    }

    /// <summary>
    /// クエスト進捗・限定クエスト制限チェック
    /// </summary>
    /// <param name="deckIndex"></param>
    /// <param name="debug"></param>
    public void SetLimitDeckCards(int deckIndex, bool debug) {
        // Checks one deck against the quest's entry limits in two passes. Limits come as parallel
        // arrays: LimitId[k] holds a number cast to isLimitQuest, and LimitValue[k] holds a comma
        // list of values, each optionally written as number:extra. The first pass greys single
        // cards that fail a card-level limit. Only if no card fails does the second pass check
        // deck-wide and player-wide limits, greying the whole deck on failure. The outcome enables
        // or blocks the start button.
        List<QUEST_LIMIT_CHECK_DATA> limitList = Singleton<MC_GameMaster>.getInstance.nQuestLimitCheckData;

        String limitText = string.Empty;

        string[] LimitId = null;
        string[] LimitValue = null;
        if (!debug) {
            if (limitList != null) {
                LimitId = new string[limitList.Count];
                LimitValue = new string[limitList.Count];
                for (int i = 0; i < limitList.Count; i++) {
                    LimitId[i] = limitList[i].EVENT_QUEST_LIMIT_ID;
                    LimitValue[i] = limitList[i].EVENT_QUEST_LIMIT_VALUE;
                    // Only the first non-empty limit text is kept; it becomes the mask message
                    // when the deck fails. In debug mode no text is collected, so a failure sets
                    // the label to an empty string.
                    if ((limitText == string.Empty) && (limitList[i].EVENT_QUEST_LIMIT_TEXT != null) && (limitList[i].EVENT_QUEST_LIMIT_TEXT != string.Empty)) {
                        limitText = limitList[i].EVENT_QUEST_LIMIT_TEXT;
                    }
                }
            }
        }
        else {
            // Debug mode reads ';'-separated ids and values from PlayerPrefs. For example,
            // eventLimitId "3;7" with eventLimitValue "4;30" means rarity at least 4 and deck cost
            // at least 30. LimitValue needs at least as many entries as LimitId, since both are
            // read with the same index.
            LimitId = PlayerPrefs.GetString("eventLimitId", "0").Split(';');
            LimitValue = PlayerPrefs.GetString("eventLimitValue", "0").Split(';');
        }

        bool result = true;
        bool vocalTypeFlg = false;

        // When there is no limit data (a null list outside debug mode), the method returns and
        // leaves the button and the grey-out untouched.
        if (LimitId == null) {
            return;
        }
        // 各デッキの指定したデッキIndex番目のカードにグレーアウトさせる
        int index;
        // deckIndex here is a deck id, so "Deck" plus deckIndex names the page object.
        Transform deck = deckScrollViewObject.transform.Find("Content").transform.Find("Deck" + deckIndex.ToString());
        if (deck != null) {
            index = 0;
            for (int i = DeckCardIdStartNum; i <= DeckCardMaxCount; i++) {
                GameObject cardObject = deck.transform.Find("Card" + i.ToString()).gameObject;
                if (cardObject != null) {
                    CardSprite cardSprite = cardObject.GetComponent<CardSprite>();
                    if (cardSprite == null) {
                        cardSprite = cardObject.AddComponent<CardSprite>();
                    }

                    // Every slot is checked against every limit. Only the card-level cases below
                    // act in this pass; deck-wide ids fall through the switch untouched here.
                    for (int j = 0; j < LimitId.Length; j++) {
                        int id = 0;
                        // An empty LimitId[k] leaves id at 0, which matches no case, and leaves
                        // strValue as an array of nulls that the loop skips.
                        string[] strValue = new string[LimitValue[j].Split(',').Length];
                        if (LimitId[j] != string.Empty) {
                            id = int.Parse(LimitId[j]);
                            strValue = LimitValue[j].Split(',');
                        }

                        for (int j2 = 0; j2 < strValue.Length; j2++) {
                            if ((strValue[j2] != null) && (strValue[j2] != string.Empty)) {
                                // Only the part before ':' is used in this pass, so "5:20" gives
                                // 5; int.Parse throws on non-numeric text.
                                int value = int.Parse(strValue[j2].Split(':')[0]);

                                switch ((isLimitQuest)id) {
                                    case isLimitQuest.Character: //指定キャラカード制限
                                        {
                                            if (cardSprite.CardData != null) {
                                                if (strValue.Length >= 2) {
                                                    // With a list, the card's Type must equal one whole
                                                    // entry as text: value "1,3" accepts types 1 and 3
                                                    // and greys a type 2 card. With a single entry, the
                                                    // parsed number is compared instead. The grey keeps
                                                    // the Image's alpha.
                                                    if (Array.IndexOf(strValue, ((int)cardSprite.CardData.Type).ToString()) == -1) {
                                                        cardObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardObject.GetComponent<Image>().color.a);
                                                        result = false;
                                                    }
                                                    else {
                                                        // Once set, vocalTypeFlg stays true for the rest of
                                                        // the call and ends each later value loop after its
                                                        // first value.
                                                        vocalTypeFlg = true;
                                                    }
                                                }
                                                else if ((int)cardSprite.CardData.Type != value) {
                                                    cardObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardObject.GetComponent<Image>().color.a);
                                                    result = false;
                                                }
                                            }
                                            break;
                                        }

                                    case isLimitQuest.RarityMore:    //以上レアリティ制限
                                        {
                                            // For example, RarityMore with value 4 greys a card
                                            // whose Rarity is 3. Empty slots have no CardData and
                                            // never fail a card-level limit.
                                            if (cardSprite.CardData != null && (int)cardSprite.CardData.Rarity < value) {
                                                cardObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardObject.GetComponent<Image>().color.a);
                                                result = false;
                                            }
                                        }
                                        break;

                                    case isLimitQuest.RarityLess:    //以下レアリティ制限
                                        {
                                            if (cardSprite.CardData != null && (int)cardSprite.CardData.Rarity > value) {
                                                cardObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardObject.GetComponent<Image>().color.a);
                                                result = false;
                                            }
                                        }
                                        break;

                                    case isLimitQuest.LimitBreak:    //リミットブレイカー制限
                                        {
                                            // A LimitBreakCount below the value greys the card;
                                            // for example, value 2 fails a card that was broken
                                            // once.
                                            if (cardSprite.CardData != null && cardSprite.CardData.LimitBreakCount < value) {
                                                cardObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardObject.GetComponent<Image>().color.a);
                                                result = false;
                                            }
                                        }
                                        break;
                                }
                            }
                            if (vocalTypeFlg) {
                                break;
                            }
                        }

                    }
                }
                index++;
            }
        }

        // Deck-wide limits run only when every card passed the first pass.
        if (result) {
            // A deck with no stored rows returns here, which also skips the button update at the
            // end.
            UserCard[] cards = GetUserDeckCardDatas(deckIndex);
            if (cards == null) {
                return;
            }
            //クエスト進捗制限用
            int deckNumbers = 0;
            // deckNumbers counts filled slots; for example, 6 cards in a 9-slot deck gives 6.
            for (int i = 0; i < cards.Length; i++) {
                if (cards[i] != null) {
                    deckNumbers++;
                }
            }
            // The player's level and GOLD come from the first U_STATUS row, which must exist.
            U_STATUS user = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null)[0];

            for (int masters = 0; masters < LimitId.Length; masters++) {
                int id = 0;
                int masters_value = 0;
                string[] strValue = new string[LimitValue[masters].Split(',').Length];   //カンマ区切りの数値群

                if (LimitId[masters] != string.Empty) {
                    id = int.Parse(LimitId[masters]);
                    strValue = LimitValue[masters].Split(',');
                }
                // A single value becomes masters_value: "30" gives 30 and "1200:30" gives 1200.
                // For a comma list, masters_value stays 0, and only the Card and Avatar cases read
                // the list itself.
                if (strValue.Length <= 1) {
                    if (LimitValue[masters] != string.Empty && LimitValue[masters] != null) {
                        string[] strValue2 = LimitValue[masters].Split(':');
                        if (strValue2.Length > 1) {
                            masters_value = int.Parse(strValue2[0]);
                        } else {
                            masters_value = int.Parse(LimitValue[masters]);
                        }
                    }
                }
                switch ((isLimitQuest)id) {
                    case isLimitQuest.Card:     //カード制限(終了クエストに基づいたリーダー・フレンド)
                        {
                            // cards_int and cards_lv hold each slot's card id and level, with 0
                            // for empty slots. limits_int and limits_lv hold each entry's card id
                            // and minimum level, with level 0 when an entry has no ':' part.
                            int[] limits_int = new int[strValue.Length];
                            int[] limits_lv = new int[strValue.Length];
                            int[] cards_int = new int[cards.Length];
                            int[] cards_lv = new int[cards.Length];

                            for (int _carcount = 0; _carcount < cards.Length; _carcount++) {
                                if (cards[_carcount] != null) {
                                    cards_int[_carcount] = cards[_carcount].CardId;
                                    cards_lv[_carcount] = cards[_carcount].Level;
                                }
                            }
                            for (int parse = 0; parse < strValue.Length; parse++) {
                                string[] parse_value = strValue[parse].Split(':');
                                if (parse_value.Length > 1) {
                                    limits_int[parse] = int.Parse(parse_value[0]);
                                    limits_lv[parse] = int.Parse(parse_value[1]);
                                } else {
                                    limits_int[parse] = int.Parse(strValue[parse]);
                                }
                            }

                            // With several entries, the deck passes when any listed card is
                            // present at its level or higher. For example, "101:20,102" passes
                            // with card 102 at any level or with card 101 at level 20 or more.
                            // Array.IndexOf looks only at the first slot holding that id.
                            if (limits_int.Length > 1) {
                                bool isUserCard = false;

                                if (limits_lv.Length > 1) {
                                    //LVも同時に比較するのは用法が異なる為専用のブロックを立てて比較
                                    for (int _loop = 0; _loop < limits_int.Length; _loop++) {
                                        if (Array.IndexOf(cards_int, limits_int[_loop]) != -1) {
                                            if (cards_lv[(Array.IndexOf(cards_int, limits_int[_loop]))] >= limits_lv[_loop]) {
                                                isUserCard = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!isUserCard) {
                                        result = false;
                                        setGrayOutCard(deckIndex);
                                    }
                                } else {
                                    for (int i = 0; i < limits_int.Length; i++) {
                                        if (Array.IndexOf(cards_int, limits_int[i]) != -1) {
                                            isUserCard = true;
                                            break;
                                        }
                                    }
                                    if (!isUserCard) {
                                        result = false;
                                        setGrayOutCard(deckIndex);
                                    }
                                }
                            }

                            else {
                                // With one entry, "101:20" needs card 101 at level 20 or more, and
                                // "101" needs card 101 at any level; a miss greys the whole deck.
                                string[] idAndLevel = LimitValue[masters].Split(':');
                                if (idAndLevel.Length > 1) {
                                    int limitCardId = int.Parse(idAndLevel[0]);
                                    int lv = int.Parse(idAndLevel[1]);
                                    if (Array.IndexOf(cards_int, limitCardId) != -1 && cards_lv[Array.IndexOf(cards_int, limitCardId)] >= lv) {

                                    } else {
                                        result = false;
                                        setGrayOutCard(deckIndex);
                                    }
                                } else {
                                    int limitCardId = int.Parse(idAndLevel[0]);
                                    if (Array.IndexOf(cards_int, limitCardId) != -1) {

                                    } else {
                                        result = false;
                                        setGrayOutCard(deckIndex);
                                    }
                                }

                            }
                            break;
                        }

                    case isLimitQuest.DeckNumMore:   //デッキのカード枚数以上制限
                        {
                            // For example, value 5 fails a deck of 4 cards. The Less cases mirror
                            // this check with <=.
                            if (deckNumbers >= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.DeckNumLess:   //デッキのカード枚数以下制限
                        {
                            if (deckNumbers <= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.DeckCostMore:   //デッキのコスト以上制限
                        {
                            // The cost, HP, attack and defense limits compare this deck's stored
                            // totals from the status cache. They do not include the friend card's
                            // stats, which ReloadDeckTotalParameter adds to the labels.
                            if (GetUserDeckStatus(deckIndex).TotalCost >= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.DeckCostLess:   //デッキのコスト以下制限
                        {
                            if (GetUserDeckStatus(deckIndex).TotalCost <= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.LevelMore:
                        {
                            // LevelMore and LevelLess compare the player's level, not card levels.
                            if (user.LV >= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.LevelLess:
                        {
                            if (user.LV <= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.HpMore:
                        {
                            if (GetUserDeckStatus(deckIndex).TotalHp >= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.HpLess:
                        {
                            if (GetUserDeckStatus(deckIndex).TotalHp <= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.AttackMore:
                        {
                            if (GetUserDeckStatus(deckIndex).TotalAttack >= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.AttackLess:
                        {
                            if (GetUserDeckStatus(deckIndex).TotalAttack <= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.DeffenceMore:
                        {
                            if (GetUserDeckStatus(deckIndex).TotalDefense >= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.DeffenceLess:
                        {
                            if (GetUserDeckStatus(deckIndex).TotalDefense <= masters_value) {
                                if (strValue.Length > 1) {

                                }
                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.Avatar:
                        // Reads the current user's active avatar (sUserId parsed as an int) and
                        // the items in its hair, clothe, left and right slots.
                        L_USER_AVATAR nowAvatar = Singleton<MC_GameMaster>.getInstance.GetUserActiveAvatar(int.Parse(Singleton<MC_Config>.getInstance.sUserId));
                        L_USER_AVATAR_ITEM hhair = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(nowAvatar.HAIR_ID);
                        L_USER_AVATAR_ITEM hclothe = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(nowAvatar.CLOTHE_ID);
                        L_USER_AVATAR_ITEM hleft = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(nowAvatar.LEFT_ID);
                        L_USER_AVATAR_ITEM hright = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(nowAvatar.RIGHT_ID);

                        // With a list value one equipped listed item is enough; if none is
                        // equipped, the deck fails and is greyed.
                        if (strValue.Length > 1) {
                            bool hasAvatarItem = false;
                            for (int haveitem = 0; haveitem < strValue.Length; haveitem++) {
                                if (hhair.AVATAR_ITEM_ID == int.Parse(strValue[haveitem]) ||
                                    hclothe.AVATAR_ITEM_ID == int.Parse(strValue[haveitem]) ||
                                    hleft.AVATAR_ITEM_ID == int.Parse(strValue[haveitem]) ||
                                    hright.AVATAR_ITEM_ID == int.Parse(strValue[haveitem])) {
                                    hasAvatarItem = true;
                                    break;
                                }
                            }
                            if (!hasAvatarItem) {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        } else {
                            // With a single value, the check passes when any of the four items has
                            // that id.
                            if (hhair.AVATAR_ITEM_ID == masters_value ||
                                hclothe.AVATAR_ITEM_ID == masters_value ||
                                hleft.AVATAR_ITEM_ID == masters_value ||
                                hright.AVATAR_ITEM_ID == masters_value) {

                            } else {
                                result = false;
                                setGrayOutCard(deckIndex);
                            }
                        }
                        break;

                    case isLimitQuest.Friend:
                        // Counts local friends of type 1; the deck needs at least the value.
                        int friendtype = 1;
                        List<L_FRIEND> localfriend = MC_Friend.GetInstance().GetLocalUserFriend(friendtype);
                        if (localfriend.Count >= masters_value) {
                            if (strValue.Length > 1) {

                            }
                        } else {
                            result = false;
                            setGrayOutCard(deckIndex);
                        }
                        break;

                    case isLimitQuest.GPMore:
                        // GPMore and GP apply the same check: GOLD must be at least the value.
                        if (user.GOLD >= masters_value) {
                            if (strValue.Length > 1) {

                            }
                        } else {
                            result = false;
                            setGrayOutCard(deckIndex);
                        }
                        break;

                    case isLimitQuest.GP:
                        if (user.GOLD >= masters_value) {
                            if (strValue.Length > 1) {

                            }
                        } else {
                            result = false;
                            setGrayOutCard(deckIndex);
                        }
                        break;

                    default:
                        break;
                }
            }
        }


        // On a pass, the grey-out is cleared on every deck, not only this one, and the start
        // button is enabled. On a failure, the button is blocked and the mask shows the quest's
        // limit text.
        if (result) {
            // グレーアウトを解除してクエスト開始ボタンを有効にする
            EnableGoButton();
            DisableGoButtonMask();
            ResetGrayOutCard();
        } else {
            // クエスト開始ボタンを無効にして、マスク表示用ラベルにメッセージを表示する
            DisableGoButton();
            EnableGoButtonMask();

            if (limitLabel != null) {
                limitLabel.text = limitText;
            }
        }
    }

    /// <summary>
    /// クエスト進捗・限定クエスト制限によるグレーアウトを解除する
    /// </summary>
    public void ResetGrayOutCard() {
        // Sets every card slot and the FriendCard on every deck page back to full colour, keeping
        // each Image's alpha. It needs deckScrollViewObject from settingObjects; slots missing
        // from a page are skipped.
        int count;
        for (int deckIndex = DeckIdStartNum; deckIndex <= DeckMaxCount; deckIndex++) {
            Transform deck = deckScrollViewObject.transform.Find("Content").transform.Find("Deck" + deckIndex.ToString());
            if (deck != null) {
                count = 0;
                for (int i = DeckCardIdStartNum; i <= DeckCardMaxCount; i++) {
                    Transform cardObject = deck.transform.Find("Card" + i.ToString());
                    if (cardObject != null) {
                        cardObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, cardObject.GetComponent<Image>().color.a);
                    }
                    count++;
                }

                // フレンドカードBase部分
                if (deck.transform.Find("FriendCard") != null) {
                    GameObject friendCardget = deck.transform.Find("FriendCard").gameObject;
                    if (friendCardget != null) {
                        friendCardget.GetComponent<Image>().color = new Color(1f, 1f, 1f, friendCardget.GetComponent<Image>().color.a);
                    }
                }
            }
        }
    }

    /// <summary>
    /// クエスト進捗・限定クエスト制限フラグに合わせてデッキのカードにグレーアウトをかける
    /// </summary>
    /// <param name="deckIndex"></param>
    public void setGrayOutCard(int deckIndex) {
        // Dims every card slot and the FriendCard of one page to half brightness, keeping alpha.
        // deckIndex is the deck id used in the page name, so 3 means Deck3.
        Transform deck = deckScrollViewObject.transform.Find("Content").transform.Find("Deck" + deckIndex.ToString());
        if (deck != null) {
            int count = 0;
            for (int i = DeckCardIdStartNum; i <= DeckCardMaxCount; i++) {
                Transform cardObject = deck.transform.Find("Card" + i.ToString());
                if (cardObject != null) {
                    cardObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardObject.GetComponent<Image>().color.a);
                }
                count++;
            }

            Transform friendcard = deck.transform.Find("FriendCard");
            if (friendcard != null) {
                friendcard.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, friendcard.GetComponent<Image>().color.a);
            }
        }
    }

    /// <summary>
    /// フレンドカードを別カードとして表示する
    /// </summary>
    /// <param name="cardData"></param>
    /// <param name="isSpecial"></param>
    public void SetFriendCard(UserCard cardData, bool isSpecial, bool isEventSpecial) {
        // Puts the same friend card on the FriendCard object of every deck page; with null data,
        // only the empty background is shown. The card cannot be tapped, but a long press goes to
        // DeckSelect on this object. The special and event marks follow the two flags.
        for (int deckIndex = DeckIdStartNum; deckIndex <= DeckMaxCount; deckIndex++) {
            Transform deck = deckScrollViewObject.transform.Find("Content").transform.Find("Deck" + deckIndex.ToString());
            if (deck != null) {
                GameObject friendCardObject = deck.transform.Find("FriendCard").gameObject;
                if (friendCardObject != null) {
                    CardSprite cardSprite = friendCardObject.GetComponent<CardSprite>();
                    if (cardSprite == null) {
                        cardSprite = friendCardObject.AddComponent<CardSprite>();
                    }

                    if (cardData == null) {
                        cardSprite.SetNoSelectCardbackground();
                    }
                    else {
                        cardSprite.SetCardData(cardData);
                        cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cardData.AssetName));
                        MC_Master.createAttributeIcon((int)cardData.Attribute, "s", cardSprite.gameObject, SpriteAlignment.TopLeft, 0.0f, 0.0f, 20.0f);
                    }
                    friendCardObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                    // 上記で取得したカードのスプライトに対して長押しイベントを設定する
                    friendCardObject.GetComponent<LongPress>().onLongPress.AddListener(() => this.gameObject.GetComponent<DeckSelect>().onLongTapCardSprite(friendCardObject));

                    if (isSpecial) {
                        friendCardObject.GetComponent<MC_Card>().setSpecialMark(friendCardObject);
                    }
                    if (isEventSpecial) {
                        friendCardObject.GetComponent<MC_Card>().setEventSpecialMark(friendCardObject);
                    }
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// デッキ情報ビューを表示
    /// </summary>
    public IEnumerator ChangeDeck(int deckId) {
        new WaitForEndOfFrame();
        // If settingObjects has not bound DeckObjects yet, waits one frame before reading it.
        if (DeckObjects == null) {
            yield return null;
        }
        // Inverse of OnEndSnap: the deck id minus DeckIdStartNum gives the zero-based screen, so
        // deck 4 is screen 3. Ids outside the page range are ignored.
        int index = deckId - DeckIdStartNum;
        if (index >= 0 && index < DeckObjects.Length) {
            HorizontalScrollSnap.GoToScreen(index);
        }
        yield break;
    }

    public void TurnOnChangeMainDeckButton() {
        // Shows or hides the switch button as a whole; does nothing when the button isn't bound.
        if (changeMainDeckButton != null) {
            changeMainDeckButton.SetActive(true);
        }
    }

    public void TurnOffChangeMainDeckButton() {
        if (changeMainDeckButton != null) {
            changeMainDeckButton.SetActive(false);
        }
    }

    public void EnabaleChangeMainDeckButton() {
        setChangeMainDeckButton(switchMainDeckEnableSprite, true);
    }

    public void DisaleChangeMainDeckButton() {
        setChangeMainDeckButton(switchMainDeckDisableSprite, false);
    }

    /// <summary>
    /// Sets the sprite and the interactable flag together so the look matches the state; does
    /// nothing when the button isn't bound.
    /// </summary>
    private void setChangeMainDeckButton(Sprite sprite, bool isEnabled) {
        if (changeMainDeckButton != null) {
            Image img = changeMainDeckButton.GetComponent<Image>();
            if (img != null) {
                changeMainDeckButton.GetComponent<Image>().sprite = sprite;
            }
            changeMainDeckButton.GetComponent<Button>().interactable = isEnabled;
        }
    }

    /// <summary>
    /// デッキ切替ボタンの表示状態を外部から指定
    /// </summary>
    /// <param name="isEnableLeft"></param>
    /// <param name="isEnableRight"></param>
    public void SetEnableChangeDeckButton(bool isEnableLeft, bool isEnableRight) {
        // Hides the arrows rather than disabling them, so a deck at either end shows no arrow on
        // that side.
        if (deckChangeLeftButton != null) {
            deckChangeLeftButton.SetActive(isEnableLeft);
        }
        if (deckChangeRightButton != null) {
            deckChangeRightButton.SetActive(isEnableRight);
        }
    }

    /// <summary>
    /// デッキドットの色付け
    /// </summary>
    /// <param name="beforeDeckId"></param>
    /// <param name="afterDeckId"></param>
    public void SetPageDot(int beforeDeckId, int afterDeckId) {
        // Deck ids are 1-based and dots are zero-based, so deck 2 is dot 1; SetPageDot(2, 3) dims
        // dot 1 and lights dot 2. Only the upper bound is checked, so both ids must be at least 1.
        if (deckDotSprites != null) {
            if (deckDotSprites.Length > beforeDeckId - 1) {
                deckDotSprites[beforeDeckId - 1].sprite = selectDeckDotDisableSprite;
            }
            if (deckDotSprites.Length > afterDeckId - 1) {
                // If the enabled sprite isn't loaded yet, a coroutine applies it later.
                if (selectDeckDotEnableSprite == null) {
                    StartCoroutine(setPageDotEnableSprite(deckDotSprites[afterDeckId - 1]));
                } else {
                    deckDotSprites[afterDeckId - 1].sprite = selectDeckDotEnableSprite;
                }
            }
        }
    }

    //デッキドット有効スプライト設定（タイミング対策あり）
    private IEnumerator setPageDotEnableSprite(Image image) {
        // Waits one frame at a time until settingObjects has loaded the dot sprites. It watches
        // the disabled sprite, which is loaded in the same pass just before the enabled one.
        while (selectDeckDotDisableSprite == null) {
            yield return null;
        }
        image.sprite = selectDeckDotEnableSprite;
    }

    // デッキ情報ビューのパラメータを設定
    public void SetDeckTotalParameter() {
        // Outside the default area, the number label shows a fixed word and the name label shows
        // the deck number. In the default area both come from MC_CommonText, with the deck number
        // passed as an argument for DeckNo.
        if (UserSelectQuestInfo.SelectAreaId != 0) {
            deckNoLabel.text = "デッキ";
            deckNameLabel.text = SelectDeckId.ToString();
        } else {
            deckNoLabel.text = Singleton<MC_CommonText>.getInstance.Get("DeckNo", SelectDeckId.ToString());
            deckNameLabel.text = Singleton<MC_CommonText>.getInstance.Get("DeckName");
        }

        DeckStatus tds = null;
        // Custom status from Init takes precedence. When customDeckStatusDic exists but has no row
        // for this deck, the stat labels keep their previous values. Otherwise the user's cached
        // status is used.
        if (customDeckStatusDic != null) {
            if (customDeckStatusDic.ContainsKey(SelectDeckId)) {
                tds = customDeckStatusDic[SelectDeckId];
            }
        }
        else {
            tds = GetUserDeckStatus(SelectDeckId);
        }
        if (tds != null) {
            int att = tds.TotalAttack;
            int def = tds.TotalDefense;
            int hp = tds.TotalHp;
            int cost = tds.TotalCost;

            // The format is total(signed bonus): attack 1200 with bonus 50 gives "1200(+50)", with
            // -30 gives "1200(-30)" and with 0 gives "1200(+0)". Cost shows as total/max, for
            // example "35/60".
            valueAttTotalLabel.text = att.ToString() + "(" + (tds.BonusAttack >= 0 ? "+" : string.Empty) + tds.BonusAttack + ")";
            valueDefTotalLabel.text = def.ToString() + "(" + (tds.BonusDefense >= 0 ? "+" : string.Empty) + tds.BonusDefense + ")";
            valueHPTotalLabel.text = hp.ToString() + "(" + (tds.BonusHp >= 0 ? "+" : string.Empty) + tds.BonusHp + ")";
            valueCostTotalLabel.text = cost.ToString()+"/"+DeckMaxCost;

		}
	}

	public void ReloadDeckTotalParameter() {
        // Unlike SetDeckTotalParameter, this always uses the localized labels and always reads the
        // user's own status, reloading it from storage first.
        deckNoLabel.text = Singleton<MC_CommonText>.getInstance.Get("DeckNo", SelectDeckId.ToString());
        deckNameLabel.text = Singleton<MC_CommonText>.getInstance.Get("DeckName");

        DeckStatus tds = null;
        loadUserDeckStatus(SelectDeckId);
        // SelectDeckId must be a key of the cache, which after a full load means an id from
        // DeckIdStartNum to DeckMaxCount; the indexer throws otherwise.
        tds = userDeckStatusDic[SelectDeckId];
        UserCard friendcarddata = UserSelectQuestInfo.SelectFriendCardData;

        if (tds != null) {
            // The friend card's attack, defense and HP are added to the deck totals, so
            // SelectFriendCardData must be set; cost and bonuses are unchanged. For example, deck
            // attack 1200 plus a friend's 300, with bonus 50, shows "1500(+50)".
            int att = tds.TotalAttack + friendcarddata.Attack;
            int def = tds.TotalDefense + friendcarddata.Defense;
            int hp = tds.TotalHp + friendcarddata.Hp;
            int cost = tds.TotalCost;

            valueAttTotalLabel.text = att.ToString() + "(" + (tds.BonusAttack >= 0 ? "+" : string.Empty) + tds.BonusAttack + ")";
            valueDefTotalLabel.text = def.ToString() + "(" + (tds.BonusDefense >= 0 ? "+" : string.Empty) + tds.BonusDefense + ")";
            valueHPTotalLabel.text = hp.ToString() + "(" + (tds.BonusHp >= 0 ? "+" : string.Empty) + tds.BonusHp + ")";
            valueCostTotalLabel.text = cost.ToString()+"/"+DeckMaxCost;
		}
	}

	public int GetDeckObjectIndex(GameObject target) {

        if (target != null && DeckObjects != null) {
            // Returns the zero-based page index of a deck object, or -1 when it isn't found or
            // nothing is bound; add DeckIdStartNum to get the deck id.
            return Array.FindIndex(DeckObjects, obj => obj.Equals(target));
        }

        return -1;
    }
}
