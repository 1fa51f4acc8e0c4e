/*
 * Keeps the player's decks in memory, draws them on a horizontally snapping deck screen, and in
 * stage-select mode checks the shown deck against quest entry conditions. Init reads the main deck
 * and cost cap, the per-deck card arrays and the per-deck status totals from MC_LocalData, then
 * settingObjects caches UI references and SetDeckCards fills every card slot. Both of those
 * coroutines contain no yield before their end, so StartCoroutine runs each of them through before
 * returning. When a snap ends, OnEndSnap updates SelectDeckId and the labels and reruns
 * SetLimitDeckCards, which enables or disables the go button and grays out cards. The Register
 * methods write rows back to local storage and then reload the matching cache, so the dictionaries
 * follow storage only through them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using System;

/// <summary>
/// デッキのロードやデータの管理をおこなうクラス。
/// </summary>
public class MC_Deck : MonoBehaviour
{
	/// <summary id="StringName">デッキ、カード、ステータス画面の文字列 </summary>
	private struct TextName
	{
		/// <summary id="DeckName">デッキ名 </summary>
		public const string DeckName = "DeckName";
		/// <summary id="DeckNo">NoデッキNo.</summary>
		public const string DeckNo   = "DeckNo";
	}
	
	/// <summary>
	/// Sprite asset names; each loader appends ".png" before calling LoadAsset on an asset bundle.
	/// </summary>
	private struct ResourceName
	{
		/// <summary id="UiParts">画面UIパーツパック </summary>
		public const string UiParts           = "Parts_640x1136px";
		public const string UiCardSelectParts = "Parts_CardSelectMock";
		
		/// <summary id="PageDotDisable">ページャドットリソース名(off)</summary>
		public const string PageDotDisable = "_UI_PageDot_Disable";
		/// <summary id="PageDotEnable">ページャドットリソース名(on)</summary>
		public const string PageDotEnable = "_UI_PageDot_Enable";
		/// <summary id="UIArrowLsizeL">デッキチェンジボタンリソース名(左)</summary>
		public const string UIArrowLsizeL = "_UI_Arrow_Lsize_L";
		/// <summary id="UIArrowLsizeR">デッキチェンジボタンリソース名(右)</summary>
		public const string UIArrowLsizeR = "_UI_Arrow_Lsize_R";
		/// <summary id="SwitchMainDeckGrayButton">メインデッキ変更ボタンリソース(control:false)</summary>
		public const string SwitchMainDeckGrayButton = "_UI_Dialog_S_Button_No";
		/// <summary id="SwitchMainDeckButton">メインデッキ変更ボタンリソース</summary>
		public const string SwitchMainDeckButton = "_UI_Dialog_S_Button_Yes";
		
		/// <summary id="UIDialogButtonOK">OKボタンリソース名(debug用) </summary>
		public const string UIDialogButtonOK = "_UI_Dialog_Button_OK";
		
		/// <summary id="DeckStatusBackground">デッキステータス表示枠</summary>
		public const string DeckStatusBackground = "Card_Deck_Formation_BackGround_info";
		/// <summary id="DeckBackground">デッキカード描画エリアの枠画像</summary>
		public const string DeckBackground = "Card_Deck_Formation_BackGround_Card";
		/// <summary id="DeckInfoBackground">デッキ番号の入っている枠</summary>
		public const string DeckInfoBackground = "Card_Deck_Formation_DeckNumber";
		/// <summary id="DeckStatusHeadBackground">ステータス情報の見た目情報の入っている枠</summary>
		public const string DeckStatusHeadBackground = "Card_Deck_Parameter";
		
		/// <summary id="LeaderCardFrame">リーダーカード枠リソース名</summary>
		public const string LeaderCardFrame = "Card_SelectDeck_Leader";
		/// <summary id="FriendCardFrame">フレンドカード枠リソース名</summary>
		public const string FriendCardFrame = "Card_SelectDeck_Friend";
		
		/// <summary>
		/// Shares its asset name with SwitchMainDeckGrayButton, so the multi-select button and the
		/// disabled main-deck button load the same sprite.
		/// </summary>
		public const string MultiSelectButton = "_UI_Dialog_S_Button_No";
		
		/// <summary>
		/// Child object name that SetDeckCards and SetFriendCard look up and destroy before adding
		/// special marks again.
		/// </summary>
		public const string SpecialMark = "Icon_Special";
		
		public const string Costume_Change_Text_Background = "Costume_Change_Text_Background";
		
		public const string WindowBackground = "Sort_Card_Background";
		
		/// <summary>
		/// Header avatar icon sprite names.
		/// </summary>
		public const string MikuIcon  = "_UI_Header_AvatarIcon_Miku";
		public const string KaitoIcon = "_UI_Header_AvatarIcon_Kaito";
		public const string LenIcon   = "_UI_Header_AvatarIcon_Len";
		public const string LukaIcon  = "_UI_Header_AvatarIcon_Luka";
		public const string MeikoIcon = "_UI_Header_AvatarIcon_Meiko";
		public const string RinIcon   = "_UI_Header_AvatarIcon_Rin";
		public const string GroupIcon = "_UI_Header_AvatarIcon_GroupCard";
		
		/// <summary>
		/// Sprite names for the sort window's buttons and check mark.
		/// </summary>
		public const string SortTypeButton = "Sort_Card_Button_Green";
		public const string OrderTypeButton = "Sort_Card_Button_White";
		public const string OkButton = "Sort_Button_OK";
		public const string CloseButton = "Sort_Card_Button_Close";
		public const string CheckIcon = "Sort_Checker";
	}

	/// <summary>
	/// デッキクラスでのみ使用するオーバーレイ値の定義
	/// オブジェクトの名前等
	/// </summary>
	private const string DeckParentObjectName = "DeckView";
	/// <summary>
	/// Child names looked up with transform.Find; deck pages and card slots get a 1-based number
	/// appended, as in "Deck3" or "Card9".
	/// </summary>
	private const string DeckScrollViewObjectName = "DeckScrollView";
	private const string DeckObjectName = "Deck";
	private const string DeckCardObjectName = "Card";
	private const string DeckStatusObjectName = "DeckStatus";
	private const string ChangeLeftObjectName = "ChangeLeft";
	private const string ChangeRightObjectName = "ChangeRight";
	/// <summary>
	/// Each deck page has one child by this name, which shows the friend card and is grayed and
	/// reset together with the deck's slots.
	/// </summary>
	private const string FriendCardObjectName = "FriendCard";
	private const string CardFrameObjectName = "Frame";
	/// <summary>
	/// Bundle name passed to AssetBundleMng.getAssetBundle for the default UI sprites; the
	/// area-select skin loads from the "questselect" bundle instead.
	/// </summary>
	private const string UiPartsAssetPath = "uiparts";
	/// <summary>
	/// Maps an L_TEMP_DECK DECK_ORDER to a slot of the 10-element array built by getDeckCards:
	/// orders 0 and 1 both go to slot 0, order 5 goes to slot 4, and order 10 goes to slot 5. An
	/// order above 10 is past the end of this table and throws.
	/// </summary>
	private int[] deckQueue = {0, 0, 1, 2, 3, 4, 6, 7, 8, 9, 5};
	/// <summary>
	/// Deck ids run from DeckIdStartNum to DeckMaxCount; with 1 and 9 that is decks 1 to 9.
	/// </summary>
	public int DeckIdStartNum = 1;
	/// <summary>
	/// Card slots are 1-based: DECK_ORDER n is stored at array index n - DeckCardIdStartNum, so
	/// orders 1 to 9 fill indexes 0 to 8.
	/// </summary>
	public int DeckCardIdStartNum = 1;
	/// <summary>
	/// Several loops stop at DeckMaxCount inclusive while Init and settingObjects use
	/// DeckIdStartNum + DeckMaxCount - 1, so the two agree only while DeckIdStartNum is 1.
	/// </summary>
	public int DeckMaxCount = 9;
	/// <summary>
	/// Length of every per-deck card array and the last numbered card slot child in each deck page.
	/// </summary>
	public int DeckCardMaxCount = 9;

	/// <summary id="SpEffectType">演出タイプの定義 </summary>
	private enum SpEffectType
	{
		None = 0,
		EventPoint,
		EventTicket,
		ExchangePoint,
		PointTicket,
		PointExchange,
		TicketExchange,
		All = 99,
	}

	/// <summary>
	/// クエスト挑戦条件
	/// 1:character 2:カード 3:レアリティ以上 4:レアリティ以下 5:カード枚数以上 6:カード枚数以下
	/// 7:デッキコスト以上 8:デッキコスト以下 9:リミットブレイク回数 10:レベル以上 11:レベル以下
	/// 12:HP以上 13:HP以下 14:攻撃力以上 15:攻撃力以下 16:防御力以上 17:防御力以下
	/// 18:装着アバター選択 19:フレンドカード選択 20:GP以上 21:GP所持
	/// </summary>
	private enum isLimitQuest
	{
		/// <summary>
		/// Numeric condition ids parsed from EVENT_QUEST_LIMIT_ID. SetLimitDeckCards checks
		/// Character, RarityMore, RarityLess and LimitBreak card by card in its first pass, and
		/// checks the other ids against the whole deck or user in its second pass.
		/// </summary>
		Character = 1,
		Card,
		RarityMore,
		RarityLess,
		DeckNumMore,
		DeckNumLess,
		DeckCostMore,
		DeckCostLess,
		LimitBreak,
		LevelMore,
		LevelLess,
		HpMore,
		HpLess,
		AttackMore,
		AttackLess,
		DeffenceMore,
		DeffenceLess,
		Avatar,
		Friend,
		GPMore,
		GP,
	}

	#region Variable

	//=======================================
	// 内部データ
	//=======================================

	/// <summary id="userDeckCardDataDic">デッキデータ格納変数 </summary>
	private Dictionary<int, UserCard[]> userDeckCardDataDic;

	/// <summary id="userDeckStatusDic">デッキステータスデータ格納変数 </summary>
	private Dictionary<int, DeckStatus> userDeckStatusDic;

	/// <summary id="customDeckStatusDic">デッキステータス演出格納変数 </summary>
	private Dictionary<int, DeckStatus> customDeckStatusDic;

	/// <summary id="initViewDeckId">デッキ初期表示位置 ID </summary>
	public int initViewDeckId
	{
		// Init's parameter of the same name hides this property, so the assignments inside Init
		// change only the parameter.
		get;
		private set;
	}

	/// <summary id="SelectDeckId">選択しているデッキのインデックス値 </summary>
	public int SelectDeckId
	{
		// Set by Init from the requested or main deck and by OnEndSnap from the snapped page; most
		// UI updates read it.
		get;
		private set;
	}

	/// <summary id="MainDeckId">選択しているメインデッキのインデックス値 </summary>
	public int MainDeckId
	{
		// Read from the first U_STATUS row; it is 0 when there is no status row, which is outside
		// the 1-based deck id range.
		get;
		private set;
	}

	/// <summary id="DeckMaxCost">デッキ内の最大コスト数 </summary>
	public int DeckMaxCost
	{
		// Taken from U_STATUS.CARD_COST_MAX and shown as the denominator of the cost label, for
		// example "35/60".
		get;
		private set;
	}

	/// <summary id="UserCards">ユーザーのデッキに編成されているカード</summary>
	public UserCard[] UserCards
	{
		// Slots from L_TEMP_DECK placed through deckQueue, or null when that table is empty.
		get;
		private set;
	}

	//=======================================
	// 表示物保持変数（UI関係）
	//=======================================
	/// <summary id="deckScrollViewObject">スクロールビューコンポーネント </summary>
	private GameObject deckScrollViewObject;

	/// <summary id="DeckObjects">各デッキのゲームオブジェクト群</summary>
	public GameObject[] DeckObjects;

	/// <summary id="deckChangeLeftButton">デッキ変更左ボタン</summary>
	private GameObject deckChangeLeftButton;

	/// <summary id="deckChangeRightButton">デッキ変更右ボタン</summary>
	private GameObject deckChangeRightButton;

	/// <summary id="deckNameLabel">デッキ名の表示 </summary>
	private Text deckNameLabel;

	/// <summary id="deckNoLabel">デッキ番号の表示 </summary>
	private Text deckNoLabel;

	/// <summary id="valueAttTotalLabel">デッキの総合値の表示 </summary>
	private Text valueAttTotalLabel;

	/// <summary id="valueDefTotalLabel">デッキの防御力の表示 </summary>
	private Text valueDefTotalLabel;

	/// <summary id="valueHPTotalLabel">デッキのHPの表示 </summary>
	private Text valueHPTotalLabel;

	/// <summary id="valueCostTotalLabel">デッキのコストの表示 </summary>
	private Text valueCostTotalLabel;

	/// <summary id="changeMainDeckButton">メインデッキ切り替えボタン </summary>
	private GameObject changeMainDeckButton;

	/// <summary id="buttonOK">OKボタン（Debug用） </summary>
	private GameObject buttonOK;

	/// <summary id="deckDotSprites">下部のデッキドット表示用画像群 </summary>
	private Image[] deckDotSprites;

	/// <summary id="HorizontalScrollSnap"> </summary>
	private HorizontalScrollSnap HorizontalScrollSnap;

	/// <summary id="selectDeckDotEnableSprite">選択しているデッキの場所を表すドットの画像</summary>
	private Sprite selectDeckDotEnableSprite;
	
	/// <summary id="selectDeckDotDisableSprite">非選択状態デッキを表すドットの画像</summary>
	private Sprite selectDeckDotDisableSprite;

	/// <summary id="switchMainDeckEnableSprite">メインデッキ変更ボタン（有効時）</summary>
	private Sprite switchMainDeckEnableSprite;
	
	/// <summary id="switchMainDeckDisableSprite">メインデッキ変更ボタン（無効時）</summary>
	private Sprite switchMainDeckDisableSprite;


	/// <summary id="GoToQuestButton">出発画面に遷移するボタン </summary>
	private GameObject gotoQuestButton;

	/// <summary id="GoToQuestButtonUIButton">出発画面に遷移するボタン </summary>
	private UnityEngine.UI.Button gotoQuestButtonUIButton;

	// debug用表示文字 
	private Text limitLabel;
	
	// Deskselectスクリプトを使いたいため 
	private DeckSelect deckSelect;
	
	// degug用ダイアログ画像
	private GameObject debugObj;
	
	// debug用ボタン 
	private GameObject debugButtonObj;
	
	// debug用ダイアログ画像
	private GameObject debugScrollView;
	
	// debug用ダイアログ画像
	private GameObject debugMask;
	#endregion

	#region MonoMethods

	/// <summary id="Awake">起動時呼び出し </summary>
	void Awake()
	{
		// If the scroll view is not in the scene, HorizontalScrollSnap stays null, and ChangeDeck
		// calls GoToScreen on it without a null check.
		if (GameObject.Find(DeckScrollViewObjectName) != null)
		{
			HorizontalScrollSnap = GameObject.Find(DeckScrollViewObjectName).GetComponent<HorizontalScrollSnap>();
			// Every finished snap calls OnEndSnap, which keeps SelectDeckId in step with the
			// visible page.
			HorizontalScrollSnap.onEndSnap = OnEndSnap;
		}
	}

	/// <summary id="Start">起動時呼び出し </summary>
	void Start()
	{

	}
					
	/// <summary id="Init">
	/// シーン遷移時の初期化処理
	/// </summary>
	public IEnumerator Init(int initViewDeckId)
	{
		// The four-argument overload has no yield before its end, so all of its loading and UI
		// setup is done before this one returns.
		this.StartCoroutine(Init(initViewDeckId, null, null, null));
		yield break;
	}

	/// <summary id="Init">
	/// シーン遷移時の初期化処理
	/// </summary>
	public IEnumerator Init(
		int                               initViewDeckId,
		List<L_DECK_STATUS>               lDeckStatusList,
		List<L_DECK_SPECIAL_CARD>         lDeckSpecialCardList,
		List<L_DECK_EVENT_SPECIAL_CARD>   lDeckEventSpecialCardList
	)
	{
		// デッキ内部データの作成処理
		loadUserDeckData(); 
		// The card load needs GetUserCardList to mark deck membership on cards, and it runs after
		// loadUserDeckData so that MainDeckId is already fresh for the checks below.
		loadUserDeckCardData();
		// デッキのステータス
		loadUserDeckStatus();
		// The temporary deck is read apart from the per-deck dictionaries, and the other methods
		// here do not refresh it.
		UserCards = getDeckCards();

		// A requested id of 0 means "open on the main deck".
		if (initViewDeckId == 0)
		{
			// 選択時の表示デッキページの初期位置
			initViewDeckId = MainDeckId;
		}

		// ステージ選択時はローカルのデッキ情報を読み込む
		if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
		{
			// In stage-select mode the lists passed in are ignored and replaced by the locally
			// stored ones.
			lDeckStatusList               = Singleton<MC_LocalData>.getInstance.loadData<L_DECK_STATUS>();
			lDeckSpecialCardList          = Singleton<MC_LocalData>.getInstance.loadData<L_DECK_SPECIAL_CARD>();
			lDeckEventSpecialCardList     = Singleton<MC_LocalData>.getInstance.loadData<L_DECK_EVENT_SPECIAL_CARD>();
		}
		
		// When a status list is present, SetDeckTotalParameter reads only this dictionary, so a
		// deck id that is missing from the list gets no status labels at all.
		if (lDeckStatusList != null)
		{
			customDeckStatusDic = new Dictionary<int, DeckStatus>();
			for (int i = 0; i < lDeckStatusList.Count; i++)
			{
				var deckStatus = new DeckStatus()
				{
					TotalAttack  = lDeckStatusList[i].ATT_TOTAL,
					TotalDefense = lDeckStatusList[i].DEF_TOTAL,
					TotalHp      = lDeckStatusList[i].HP_TOTAL,
					BonusAttack  = lDeckStatusList[i].ATT_BONUS,
					BonusDefense = lDeckStatusList[i].DEF_BONUS,
					BonusHp      = lDeckStatusList[i].HP_BONUS,
					TotalCost    = lDeckStatusList[i].COST_TOTAL,
				};
				// Dictionary.Add throws ArgumentException if the list holds two rows with the same
				// DECK_ID.
				customDeckStatusDic.Add(lDeckStatusList[i].DECK_ID, deckStatus);
			}
		}
		// デッキ（スタート画面）のデフォルトのデータ取得
		StartCoroutine(settingObjects());

		// Runs after settingObjects, whose final ResetGrayOutCard needs deckScrollViewObject; the
		// special-card lists mark the slots they name.
		SetDeckCards(lDeckSpecialCardList, lDeckEventSpecialCardList);

		// With start 1 and max 9, ids 1 to 9 are kept and anything else falls back to MainDeckId.
		// If MainDeckId is itself 0, SelectDeckId becomes 0 and ChangeDeck leaves the page where
		// it is, because index -1 fails its range check.
		if (initViewDeckId < DeckIdStartNum || initViewDeckId > DeckIdStartNum + DeckMaxCount - 1)
		{
			SelectDeckId = MainDeckId;
		}
		else
		{
			SelectDeckId = initViewDeckId;
		}

		// 指定したデッキを選択状態にする
		StartCoroutine(ChangeDeck(SelectDeckId));

		// Everything above runs synchronously; the coroutine form only lets callers start it with
		// StartCoroutine or yield on it.
		yield break;
	}

	/// <summary id="Update">更新処理 </summary>
	void Update()
	{
	}
	#endregion


	#region LocalMethods

	/// <summary id="OnEndSnap">スロール終了時の処理 </summary>
	private void OnEndSnap(int screen)
	{
		// The page index is offset by DeckIdStartNum to get the deck id.
		// ChangeDeck converts the other way with index = deckId - DeckIdStartNum.
		SelectDeckId = screen + DeckIdStartNum;

		// Only loads the status dictionary if it is still null; the status it fetches is thrown
		// away.
		UpdateDeckTotalParameter();
		// Shows the custom status when Init was given one, otherwise the stored status.
		SetDeckTotalParameter();
		// The main-deck button turns gray and non-interactive when the page shown is already the
		// main deck.
		updateMainDeckButtonEnable();
		// In stage-select mode the snapped deck is checked against the quest conditions, and then
		// its labels are rebuilt from freshly read status plus the selected friend card's stats.
		if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
		{
			SetLimitDeckCards(SelectDeckId, false);
			ReloadDeckTotalParameter();
		}

		// Saved on the game master so that later screens can reopen on this deck.
		Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = SelectDeckId;
	}
	#endregion
	#region Publics
	/// <summary id="RegisterUserDeckList">デッキのリストを登録 ※デッキが存在しなかった場合DB上でINSERT </summary>
	public void RegisterUserDeckList(List<U_DECK> userDeckList)
	{
		// デッキをローカルからロード
		var udList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>();
		
		// Rows are keyed by the pair (DECK_ID, DECK_ORDER); an incoming row replaces whatever
		// stored row has the same pair.
		int cardId = 0;
		int deckId = 0;
		int deckOrder = 0;
		for (int i = 0; i < userDeckList.Count; i++)
		{
			cardId = userDeckList[i].ID_CARD_ID;
			// An ID_CARD_ID of -1 marks an emptied slot: the stored row for that pair is removed
			// and nothing is added in its place.
			if (cardId != -1)
			{
				deckId = userDeckList[i].DECK_ID;
				deckOrder = userDeckList[i].DECK_ORDER;
				// The lambda captures deckId and deckOrder, which are declared outside the loop,
				// but RemoveAll runs at once, so it sees the current row's values.
				udList.RemoveAll(x => x.DECK_ID == deckId && x.DECK_ORDER == deckOrder);
				udList.Add(userDeckList[i]);
			}
			else
			{
				deckId = userDeckList[i].DECK_ID;
				deckOrder = userDeckList[i].DECK_ORDER;
				udList.RemoveAll(x => x.DECK_ID == deckId && x.DECK_ORDER == deckOrder);
			}
		}
		
		// 格納した新しいデッキのデータをローカルに保存
		Singleton<MC_LocalData>.getInstance.saveData<U_DECK>(udList);

		// Reloads the main deck id, the cost cap and every deck's card array; the status
		// dictionary is left as it was.
		loadUserDeckData();
		loadUserDeckCardData();
	}

	/// <summary id="RegisterUserDeckList">デッキのリストを登録（指定したデッキより前が変更されたかもしれないため楽観的更新） </summary>
	public void RegisterUserDeckList(int deckId, List<U_DECK> userDeckList)
	{
		// デッキをローカルからロード
		var udList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>();
		
		// Every stored row of this deck is dropped before the whole given list is appended. Rows
		// in the list that belong to other decks are appended without removing their existing
		// rows, and the full reload then keeps only the first row for each slot.
		udList.RemoveAll(x => x.DECK_ID == deckId);
		
		for (int i = 0; i < userDeckList.Count; i++)
		{
			udList.Add(userDeckList[i]);
		}
		
		// 格納した新しいデッキのデータをローカルに保存
		Singleton<MC_LocalData>.getInstance.saveData<U_DECK>(udList);

		loadUserDeckData();
		loadUserDeckCardData();
	}

	/// <summary id="RegisterUserDeck">デッキをローカルに登録 </summary>
	public void RegisterUserDeck(U_DECK userDeck)
	{
		// デッキをローカルからロード
		var udList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>();
		
		// Only rows that already exist are replaced in place; a U_DECK whose (DECK_ID, DECK_ORDER)
		// pair is not stored yet is not added.
		for (int i = 0; i < udList.Count; i++)
		{
			if (udList[i].DECK_ID == userDeck.DECK_ID && udList[i].DECK_ORDER == userDeck.DECK_ORDER)
			{
				udList[i] = userDeck;
			}
		}
		
		// 格納した新しいデッキのデータをローカルに保存
		Singleton<MC_LocalData>.getInstance.saveData<U_DECK>(udList);

		// Reloads just this deck's array, clearing it in place so arrays handed out earlier show
		// the new slots.
		loadUserDeckCardData(userDeck.DECK_ID);
	}

	/// <summary id="RegisterUserDeckStatusList">デッキのステータスのリストを登録 ※デッキのステータスが存在しなかった場合DB上でINSERT </summary>
	public void RegisterUserDeckStatusList(List<U_DECK_STATUS> userDeckStatusList)
	{
		// Status rows are keyed by DECK_ID alone.
		var uList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK_STATUS>();
		int deckId = 0;
		for (int i = 0; i < userDeckStatusList.Count; i++)
		{
			deckId = userDeckStatusList[i].DECK_ID;
			// A row with DECK_ID -1 is not stored; its branch removes only stored rows whose
			// DECK_ID is -1.
			if (deckId != -1)
			{
				uList.RemoveAll(x => x.DECK_ID == deckId);
				uList.Add(userDeckStatusList[i]);
			}
			else
			{
				uList.RemoveAll(x => x.DECK_ID == deckId);
			}
		}
		
		Singleton<MC_LocalData>.getInstance.saveData<U_DECK_STATUS>(uList);

		// Rebuilds the whole status dictionary, zero-seeding every deck id before applying stored
		// rows.
		loadUserDeckStatus();
	}

	/// <summary id="RegisterUserDeckStatus">デッキのステータスをローカルに登録 </summary>
	public void RegisterUserDeckStatus(U_DECK_STATUS userDeckStatus)
	{
		// Uses the single-row saveData overload, then refreshes only this deck's cached status.
		Singleton<MC_LocalData>.getInstance.saveData<U_DECK_STATUS>(userDeckStatus);

		loadUserDeckStatus(userDeckStatus.DECK_ID);
	}
	
	/// <summary id="RegisterUserDeckStatus">デッキのメインデッキIDの変更をサーバに反映させる。その後ローカルにも反映させる </summary>
	public void UpdateUserMainDeck(int mainDeckId)
	{
		// The property changes first, so MainDeckId is updated in memory even when no U_STATUS row
		// exists to write it to.
		this.MainDeckId = mainDeckId;

		var status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
		if (status != null && status.Count > 0)
		{
			// Only the first status row holds MAIN_DECK_ID; it is modified and passed to
			// MC_User.SetU_Status.
			status[0].MAIN_DECK_ID = mainDeckId;

			MC_User.SetU_Status(status[0]);
		}
	}

	/// <summary id="CheckExistDeckLeaderCard">指定したデッキにリーダーが存在しているか確認する </summary>
	public bool CheckExistDeckLeaderCard(int deckId)
	{
		if (userDeckCardDataDic != null && userDeckCardDataDic.ContainsKey(deckId))
		{
			// The leader is slot index 0, the card whose DECK_ORDER equals DeckCardIdStartNum; the
			// result is false when the dictionary is not loaded yet or the deck has no row.
			return userDeckCardDataDic[deckId][0] == null ? false : true;
		}

		return false;
	}

	#endregion

	#region DataSetting

	/// <summary id="loadUserDeckData">デッキデータを仮表示用データからロードする </summary>
	private void loadUserDeckData()
	{
		// Only the first U_STATUS row is read.
		var u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();

		// メインデッキの設定
		if (u_status == null || u_status.Count == 0)
		{
			MainDeckId   = 0;
			DeckMaxCost  = 0;
		}
		else
		{
			MainDeckId   = u_status[0].MAIN_DECK_ID;
			DeckMaxCost  = u_status[0].CARD_COST_MAX;
		}
	}

	/// <summary id="loadUserDeckStatus">ユーザーのデッキのステータスをロード</summary>
	private void loadUserDeckStatus()
	{
		// The same dictionary instance is reused and cleared so that statuses of deleted decks do
		// not survive a reload.
		if (userDeckStatusDic == null)
		{
			userDeckStatusDic = new Dictionary<int, DeckStatus>();
		}
		else
		{
			userDeckStatusDic.Clear();
		}
		
		var u_deckstatus = Singleton<MC_LocalData>.getInstance.loadData<U_DECK_STATUS>();
		
		// Every id from DeckIdStartNum to DeckMaxCount gets a zeroed entry first, so
		// GetUserDeckStatus returns a non-null status for decks with no stored row; the bonus
		// fields keep DeckStatus's defaults.
		for (int i = DeckIdStartNum; i <= DeckMaxCount; i++)
		{
			userDeckStatusDic.Add(i, new DeckStatus()
			{
				TotalAttack  = 0,
				TotalCost    = 0,
				TotalDefense = 0,
				TotalHp      = 0,
			});
		}

		if (u_deckstatus != null)
		{
			int deckId = 0;
			for (int i = 0; i < u_deckstatus.Count; i++)
			{
				deckId = u_deckstatus[i].DECK_ID;
				// Rows for ids outside the seeded range are ignored, and if two rows share an id,
				// the later row's values win.
				if (userDeckStatusDic.ContainsKey(deckId))
				{
					userDeckStatusDic[deckId].TotalAttack   = u_deckstatus[i].ATT_TOTAL;
					userDeckStatusDic[deckId].TotalDefense  = u_deckstatus[i].DEF_TOTAL;
					userDeckStatusDic[deckId].TotalHp       = u_deckstatus[i].HP_TOTAL;
					userDeckStatusDic[deckId].TotalCost     = u_deckstatus[i].COST_TOTAL;
					userDeckStatusDic[deckId].BonusAttack   = u_deckstatus[i].ATT_BONUS;
					userDeckStatusDic[deckId].BonusDefense  = u_deckstatus[i].DEF_BONUS;
					userDeckStatusDic[deckId].BonusHp       = u_deckstatus[i].HP_BONUS;
				}
			}
		}
	}

	/// <summary id="loadUserDeckStatus">指定したユーザーのデッキのステータスをロード</summary>
	private void loadUserDeckStatus(int deckId)
	{	
		// Ids outside DeckIdStartNum to DeckMaxCount are ignored and leave the dictionary
		// untouched.
		if (DeckIdStartNum <= deckId && deckId <= DeckMaxCount)
		{
			if (!userDeckStatusDic.ContainsKey(deckId))
			{
				userDeckStatusDic.Add(deckId, new DeckStatus());
			}
			
			// The condition dictionary filters the U_DECK_STATUS rows by the DECK_ID column.
			var conditions = new Dictionary<string, object>();
			conditions.Add("DECK_ID", deckId);
			var u_deckstatus = Singleton<MC_LocalData>.getInstance.loadData<U_DECK_STATUS>(conditions);
			
			if (u_deckstatus != null && u_deckstatus.Count > 0)
			{
				// If several rows match, only the first is used.
				userDeckStatusDic[deckId].TotalAttack   = u_deckstatus[0].ATT_TOTAL;
				userDeckStatusDic[deckId].TotalDefense  = u_deckstatus[0].DEF_TOTAL;
				userDeckStatusDic[deckId].TotalHp       = u_deckstatus[0].HP_TOTAL;
				userDeckStatusDic[deckId].TotalCost     = u_deckstatus[0].COST_TOTAL;
				userDeckStatusDic[deckId].BonusAttack   = u_deckstatus[0].ATT_BONUS;
				userDeckStatusDic[deckId].BonusDefense  = u_deckstatus[0].DEF_BONUS;
				userDeckStatusDic[deckId].BonusHp       = u_deckstatus[0].HP_BONUS;
			}
			else
			{
				// The entry is reset to zeroed stats, the same as the full load seeds, so
				// GetUserDeckStatus still returns a status for this id.
				userDeckStatusDic[deckId] = new DeckStatus()
				{
					TotalAttack  = 0,
					TotalCost    = 0,
					TotalDefense = 0,
					TotalHp      = 0,
				};
			}
		}
	}
	
	/// <summary id="loadUserDeckCardData">ユーザーのデッキデータをロードする </summary>
	private void loadUserDeckCardData()
	{
		// Cleared rather than replaced, but the arrays inside are new, so arrays handed out before
		// this call keep their old contents.
		if (userDeckCardDataDic == null)
		{
			userDeckCardDataDic = new Dictionary<int, UserCard[]>();
		}
		else
		{
			userDeckCardDataDic.Clear();
		}

		var userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>();
		// With no deck rows or no owned cards the dictionary stays empty, GetUserDeckCardDatas
		// returns null for every id, and SetDeckCards draws every deck as empty.
		if (userDeckList == null || userDeckList.Count == 0)
		{
			return;
		}
		
		var cardList = GetUserCardList();
		if (cardList == null || cardList.Count == 0)
		{
			return;
		}

		int index = 0;
		for (int i = 0; i < userDeckList.Count; i++)
		{
			// An array is created only for decks that have at least one row, so a deck with no
			// rows has no entry rather than an all-null array.
			if (!userDeckCardDataDic.ContainsKey(userDeckList[i].DECK_ID))
			{
				userDeckCardDataDic.Add(userDeckList[i].DECK_ID, new UserCard[DeckCardMaxCount]);
			}
				
			// For example, DECK_ORDER 1 gives index 0 and 9 gives index 8; an order outside 1 to 9
			// throws IndexOutOfRangeException.
			index = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
			// The first row seen for a slot wins, and later duplicates for the same deck and order
			// are skipped.
			if (userDeckCardDataDic[userDeckList[i].DECK_ID][index] != null)
			{
				continue;
			}
			// Find returns null when the row's card id is not among the owned cards, so the slot
			// shows as empty.
			userDeckCardDataDic[userDeckList[i].DECK_ID][index] = cardList.Find(card =>
				card.Id == userDeckList[i].ID_CARD_ID
			);
		}
	}

	/// <summary id="loadUserDeckCardData">指定したユーザーのデッキデータをロードする </summary>
	private void loadUserDeckCardData(int deckId)
	{
		// Ids outside the configured range are ignored.
		if (DeckIdStartNum <= deckId && deckId <= DeckMaxCount)
		{
			if (userDeckCardDataDic.ContainsKey(deckId))
			{
				for (int i = 0; i < userDeckCardDataDic[deckId].Length; i++)
				{
					// Slots are cleared in place so that any array already returned by
					// GetUserDeckCardDatas sees the reload.
					userDeckCardDataDic[deckId][i] = null;
				}
			}
			else
			{
				userDeckCardDataDic.Add(deckId, new UserCard[DeckCardMaxCount]);
			}
			
			var cardList = GetUserCardList();
			// Without owned cards the deck is left with all slots null.
			if (cardList == null || cardList.Count == 0)
			{
				return;
			}

			var conditions = new Dictionary<string, object>();
			conditions.Add("DECK_ID", deckId);
			
			var userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>(conditions);
			if (userDeckList != null)
			{
				int index = 0;
				for (int i = 0; i < userDeckList.Count; i++)
				{
					// Unlike the full load, a later row for the same order overwrites an earlier
					// one.
					index = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
					userDeckCardDataDic[deckId][index] = cardList.Find(card =>
						card.Id == userDeckList[i].ID_CARD_ID
					);
				}
			}
		}
	}
	
	/// <summary id="getDeckCards">ユーザーの一時デッキ情報を返してUserCard型に変換して返す </summary>
	private UserCard[] getDeckCards()
	{
		// Builds UserCards from the temporary deck table rather than from U_DECK.
		var deckCardList = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_DECK>();
		if (deckCardList == null || deckCardList.Count == 0)
		{
			return null;
		}

		// Ten slots, matching the highest target index 9 in deckQueue.
		var userCards = new UserCard[10];
		for (int i = 0; i < deckCardList.Count; i++)
		{
			// Rows with DECK_ORDER 0 and 1 both go to slot 0, so whichever comes later in the list
			// is kept.
			userCards[deckQueue[deckCardList[i].DECK_ORDER]] = new UserCard(deckCardList[i]);
		}
		
		return userCards;
	}

	/// <summary id="GetUserDeckStatus">利用者のデッキのステータスを格納したリストを返す</summary>
	public DeckStatus GetUserDeckStatus(int deckId)
	{
		// A caller that comes before Init still gets a zero-seeded dictionary.
		if (userDeckStatusDic == null)
		{
			loadUserDeckStatus();
		}

		DeckStatus deckStatus = null;
		// Returns null for an id that was never seeded, that is, one outside DeckIdStartNum to
		// DeckMaxCount.
		userDeckStatusDic.TryGetValue(deckId, out deckStatus);
		
		return deckStatus;
	}

	/// <summary id="GetUserDeckCards">利用者のデッキに存在するカードのデータを返す</summary>
	public UserCard[] GetUserDeckCardDatas(int deckId)
	{
		// Loads lazily on first use.
		if (userDeckCardDataDic == null)
		{
			loadUserDeckCardData();
		}

		UserCard[] cardDatas = null;
		// Returns the cached array itself, not a copy; null means the deck has no stored rows.
		userDeckCardDataDic.TryGetValue(deckId, out cardDatas);

		return cardDatas;
	}

	/// <summary id="GetUserCardList">利用者のカード一覧を格納したリストを返す</summary>
	public List<UserCard> GetUserCardList()
	{
		// Always returns a list, which is empty when no L_CARD rows exist; each call builds new
		// UserCard objects from storage.
		var ret = new List<UserCard>();

		var userCardList = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>();
		if (userCardList != null && userCardList.Count > 0)
		{
			for (int i = 0; i < userCardList.Count; i++)
			{
				ret.Add(new UserCard(userCardList[i]));
			}
		}
		
		// Marks each card with the decks and orders it occupies before the list is used for
		// lookups.
		updateDeckInfo(ref ret);
		
		return ret;
	}

	/// <summary id="updateDeckInfo">デッキ情報を取得して状態を更新</summary>
	private void updateDeckInfo(ref List<UserCard> userCardList)
	{
		if (userCardList == null || userCardList.Count == 0)
		{
			return;
		}

		var uDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>();

		if (uDeckList != null && uDeckList.Count > 0)
		{
			for (int i = 0; i < uDeckList.Count; i++)
			{
				// Rows whose card is not owned are skipped.
				var card = userCardList.Find(obj => obj.Id == uDeckList[i].ID_CARD_ID);
				if (card != null)
				{
					// A card used in several decks gets one pair of calls per U_DECK row, once for
					// each deck and order it sits in.
					card.SetDeckIdBit(uDeckList[i].DECK_ID);
					card.SetDeckOrder(uDeckList[i].DECK_ID, uDeckList[i].DECK_ORDER);
				}
			}
		}
	}
	#endregion

	#region UI
	/// <summary id="updateChangeDeckButonEnable">デッキ切り替えボタンのステータスを更新 </summary>
	private void updateChangeDeckButonEnable()
	{
		// With start 1 and max 9, the left arrow shows on decks 2 to 9 and the right arrow on
		// decks 1 to 8.
		SetEnableChangeDeckButton(
			(SelectDeckId > DeckIdStartNum),
			(SelectDeckId <= DeckMaxCount - DeckIdStartNum)
		);
	}

	/// <summary id="UpdateDeckTotalParameter">表示中のデッキ総合値を更新</summary>
	public void UpdateDeckTotalParameter()
	{
		// Only makes sure the status dictionary is loaded; the value is not kept.
		GetUserDeckStatus(SelectDeckId);
	}

	/// <summary id="UpdateMainDeck">メインデッキの変更をサーバに反映させる</summary>
	public void UpdateMainDeck(int deckId)
	{
		// Only the main deck id and the stored U_STATUS are changed; the button state is refreshed
		// on the next snap.
		UpdateUserMainDeck(deckId);
	}
	
	/// <summary id="updateMainDeckButtonEnable">メインデッキボタンのステータスを更新 </summary>
	private void updateMainDeckButtonEnable()
	{
		// The button is grayed and made non-interactive when the selected deck is already the main
		// deck.
		if (MainDeckId == SelectDeckId)
		{
			DisaleChangeMainDeckButton();
		}
		else
		{
			EnabaleChangeMainDeckButton();
		}
	}

	#region Trigger
	/// <summary id="OnChangeLeftButtonClick">デッキを変更（左へ）ボタン用処理 </summary>
	public void OnChangeLeftButtonClick()
	{
		// GameObject.Find returns null if no active object named "Home" exists, and GetComponent
		// would then throw.
		var home = GameObject.Find("Home").GetComponent<Home>();
		home.playSe_Button();

		// This checks the deck that is selected when the button is clicked; OnEndSnap runs the
		// check again once the snap ends.
		if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
		{
			SetLimitDeckCards(SelectDeckId, false);
		}
	}
	/// <summary id="OnChangeRightButtonClick">デッキを変更（右へ）ボタン用処理 </summary>
	public void OnChangeRightButtonClick()
	{
		var home = GameObject.Find("Home").GetComponent<Home>();
		home.playSe_Button();

		if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
		{
			SetLimitDeckCards(SelectDeckId, false);
		}
	}
	#endregion

	/// <summary id="settingObjects">UIに必要なオブジェクトを準備して必要な値をセットする</summary>
	public IEnumerator settingObjects()
	{

		GameObject obj              = null;
		GameObject deckStatusObject = null;
		Text       label            = null;
		Sprite     sp               = null;

		// Every sprite below is loaded synchronously with LoadAsset from bundles already held by
		// AssetBundleMng.
		var abManager = Singleton<AssetBundleMng>.getInstance;

		AssetBundle ab = abManager.getAssetBundle (UiPartsAssetPath);

		// GameObject.Find throws here through .transform if "DeckContents" is not active in the
		// scene.
		var deckContents = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName);
		if (deckContents != null)
		{
			var deckbackground = deckContents.GetComponent<Image>();
			if (deckbackground != null)
			{
				//ストーリーモード以外の場合のみ背景画像をセットする
				if (UserSelectQuestInfo.SelectAreaId == 0) {
					// A SelectAreaId of 0 selects the default skin from the uiparts bundle; any
					// other value keeps the scene's background and swaps many sprites for ones
					// from "questselect".
					sp = ab.LoadAsset<Sprite>(ResourceName.DeckBackground + ".png");
					deckContents.GetComponent<Image>().sprite = sp;
					deckContents.GetComponent<Image>().color = new Color(255, 255, 255, 255);
				}
			}

			deckScrollViewObject = deckContents.transform.Find(DeckScrollViewObjectName).gameObject;
			if (deckScrollViewObject != null)
			{
				// Deck pages are named Deck1 to Deck9 under Content and stored 0-based. The loop
				// starts at DeckCardIdStartNum but subtracts DeckIdStartNum, so the indexes start
				// at 0 only while both are 1.
				DeckObjects = new GameObject[DeckMaxCount];
				for (int i = DeckCardIdStartNum; i < DeckIdStartNum + DeckMaxCount; i++)
				{
					// .gameObject throws if a numbered deck page is missing, so the scene must
					// hold one child for each id.
					DeckObjects[i - DeckIdStartNum] = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + i).gameObject;
				}
			}
			
			// In area mode both arrows get the same "area_yajirushi" sprite; the default skin has
			// separate left and right arrows.
			deckChangeLeftButton = deckContents.transform.Find("ChangeDeck").transform.Find(ChangeLeftObjectName).gameObject;
			if (deckChangeLeftButton != null)
			{
				if (UserSelectQuestInfo.SelectAreaId != 0) {
					ab = abManager.getAssetBundle ("questselect");
					sp = ab.LoadAsset<Sprite>("area_yajirushi" + ".png");
					deckChangeLeftButton.GetComponent<Image>().sprite = sp;
				}
				else {
					ab = abManager.getAssetBundle (UiPartsAssetPath);
					sp = ab.LoadAsset<Sprite>(ResourceName.UIArrowLsizeL + ".png");
					deckChangeLeftButton.GetComponent<Image>().sprite = sp;
				}
				deckChangeLeftButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);
			}

			deckChangeRightButton = deckContents.transform.Find("ChangeDeck").transform.Find(ChangeRightObjectName).gameObject;
			if (deckChangeRightButton != null)
			{
				if (UserSelectQuestInfo.SelectAreaId != 0) {
					ab = abManager.getAssetBundle ("questselect");
					sp = ab.LoadAsset<Sprite>("area_yajirushi" + ".png");
					deckChangeRightButton.GetComponent<Image>().sprite = sp;
				}
				else {
					ab = abManager.getAssetBundle (UiPartsAssetPath);
					sp = ab.LoadAsset<Sprite>(ResourceName.UIArrowLsizeR + ".png");
					deckChangeRightButton.GetComponent<Image>().sprite = sp;
				}
				deckChangeRightButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);
			}
		}

		// The arrow branches may have switched ab to "questselect", so it is reset before the
		// status sprites are loaded.
		ab = abManager.getAssetBundle (UiPartsAssetPath);
		
		deckStatusObject = GameObject.Find("DeckContents").transform.Find(DeckStatusObjectName).gameObject;
		if (deckStatusObject != null)
		{
			//ストーリーモードの場合には画像を多く入れ替える
			if (UserSelectQuestInfo.SelectAreaId == 0) {
				sp = ab.LoadAsset<Sprite>(ResourceName.DeckStatusBackground + ".png");
				deckStatusObject.GetComponent<Image>().sprite = sp;
				deckStatusObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);
			}
			
			// Both main-deck button sprites are cached here for setChangeMainDeckButton; until
			// this runs, Enabale/DisaleChangeMainDeckButton set a null sprite.
			sp = ab.LoadAsset<Sprite>(ResourceName.SwitchMainDeckButton + ".png");
			switchMainDeckEnableSprite = sp;
			
			sp = ab.LoadAsset<Sprite>(ResourceName.SwitchMainDeckGrayButton + ".png");
			switchMainDeckDisableSprite = sp;

			var cmdbuttonTransform = deckStatusObject.transform.Find("ChangeMainDeckButton");
			if (cmdbuttonTransform != null)
			{
				changeMainDeckButton = cmdbuttonTransform.gameObject;
				sp = ab.LoadAsset<Sprite>(ResourceName.SwitchMainDeckButton + ".png");
				changeMainDeckButton.GetComponent<Image>().sprite = sp;
				changeMainDeckButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);
				// The caption comes from MC_CommonText under the key "SetMainDeck".
				obj = changeMainDeckButton.transform.Find("Text").gameObject;
				if (obj != null)
				{
					label = obj.GetComponent<Text>();
					if (label != null)
					{
						//(JP)「メインデッキに設定」
						label.text = Singleton<MC_CommonText>.getInstance.Get("SetMainDeck");
					}
				}
			}
		}

		// This lookup sits outside the null check above, so it relies on the DeckStatus object
		// existing.
		var deckInfoObj = deckStatusObject.transform.Find("DeckInfoTop").gameObject;
		if (deckInfoObj != null)
		{
			//ストーリーモードの場合には画像を多く入れ替える
			if (UserSelectQuestInfo.SelectAreaId != 0) {
				ab = abManager.getAssetBundle ("questselect");
				sp = ab.LoadAsset<Sprite>("deck_deckname" + ".png");
				deckInfoObj.GetComponent<Image>().sprite = sp;
			}
			else {
				ab = abManager.getAssetBundle (UiPartsAssetPath);
				sp = ab.LoadAsset<Sprite>(ResourceName.DeckInfoBackground + ".png");
				deckInfoObj.GetComponent<Image>().sprite = sp;
			}
			deckInfoObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

			obj = deckInfoObj.transform.Find("DeckName").gameObject;
			if (obj != null)
			{
				// SetDeckTotalParameter and ReloadDeckTotalParameter write the deck number and
				// name into these labels without null checks.
				deckNameLabel = obj.GetComponent<Text>();
			}
			
			obj = deckInfoObj.transform.Find("DeckNo").gameObject;
			if (obj != null)
			{
				deckNoLabel = obj.GetComponent<Text>();
			}
		}

		// The attack, defense, HP and cost blocks share one pattern: pick the frame sprite for the
		// skin, set the caption from MC_CommonText, set the icon, and cache the value label.
		obj = deckStatusObject.transform.Find("DeckAtt").gameObject;
		if (obj != null)
		{
			//ストーリーモードの場合には画像を多く入れ替える
			if (UserSelectQuestInfo.SelectAreaId != 0) {
				ab = abManager.getAssetBundle ("questselect");
				sp = ab.LoadAsset<Sprite>("deck_st_textbg" + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			else {
				ab = abManager.getAssetBundle (UiPartsAssetPath);
				sp = ab.LoadAsset<Sprite>(ResourceName.DeckStatusHeadBackground + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

			var labelATTTransform = obj.transform.Find("LabelAttTotal");
			if (labelATTTransform != null){
				label = labelATTTransform.gameObject.GetComponent<Text>();
				if (label != null)
				{
					//(JP)「総合値」
					label.text = Singleton<MC_CommonText>.getInstance.Get("AttackTotal");
				}

				// The icon sprite comes from "questselect" whatever the value of SelectAreaId.
				var iconObject = labelATTTransform.gameObject.GetComponent<Image>();
				if (iconObject != null) {
					ab = abManager.getAssetBundle ("questselect");
					sp = ab.LoadAsset< Sprite >("deck_st_power" + ".png");
					iconObject.sprite = sp;
				}
			}

			var valueATTTransform = obj.transform.Find("ValueAttTotal");
			if (valueATTTransform != null){
				// GetComponentInChildren also searches the object itself, so the value Text can
				// sit on the object or on any child of it.
				valueAttTotalLabel = valueATTTransform.gameObject.GetComponentInChildren<Text>();
			}

		}

		obj = deckStatusObject.transform.Find("DeckDef").gameObject;
		if (obj != null)
		{
			//ストーリーモードの場合には画像を多く入れ替える
			if (UserSelectQuestInfo.SelectAreaId != 0) {
				ab = abManager.getAssetBundle ("questselect");
				sp = ab.LoadAsset<Sprite>("deck_st_textbg" + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			else {
				ab = abManager.getAssetBundle (UiPartsAssetPath);
				sp = ab.LoadAsset<Sprite>(ResourceName.DeckStatusHeadBackground + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

			var labelDEFTransform = obj.transform.Find("LabelDefTotal");
			if (labelDEFTransform != null){
				label = labelDEFTransform.gameObject.GetComponent<Text>();
				if (label != null)
				{
					//(JP)「守備値」
					label.text = Singleton<MC_CommonText>.getInstance.Get("DefenseTotal");
				}

				var iconObject = labelDEFTransform.gameObject.GetComponent<Image>();
				if (iconObject != null) {
					ab = abManager.getAssetBundle ("questselect");
					sp = ab.LoadAsset< Sprite >("deck_st_defense" + ".png");
					iconObject.sprite = sp;
				}

			}

			// The cached label receives strings such as "800(+20)" from the parameter methods.
			var valueDEFTransform = obj.transform.Find("ValueDefTotal");
			if (valueDEFTransform != null){
				valueDefTotalLabel = valueDEFTransform.gameObject.GetComponentInChildren<Text>();
			}

		}

		obj = deckStatusObject.transform.Find("DeckHP").gameObject;
		if (obj != null)
		{
			//ストーリーモードの場合には画像を多く入れ替える
			if (UserSelectQuestInfo.SelectAreaId != 0) {
				ab = abManager.getAssetBundle ("questselect");
				sp = ab.LoadAsset<Sprite>("deck_st_textbg" + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			else {
				ab = abManager.getAssetBundle(UiPartsAssetPath);
				sp = ab.LoadAsset<Sprite>(ResourceName.DeckStatusHeadBackground + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}			
			obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

			var labelHPTransform = obj.transform.Find("LabelHPTotal");
			if (labelHPTransform != null){
				label = labelHPTransform.gameObject.GetComponent<Text>();
				if (label != null)
				{
				//(JP)「HP総合」
					label.text = Singleton<MC_CommonText>.getInstance.Get("HpTotal");
				}

				// Loads from "questselect" again and leaves ab pointing there for the next block.
				var iconObject = labelHPTransform.gameObject.GetComponent<Image>();
				if (iconObject != null) {
					ab = abManager.getAssetBundle ("questselect");
					sp = ab.LoadAsset< Sprite >("deck_st_hp" + ".png");
					iconObject.sprite = sp;
				}
			}

			var valueHPTransform = obj.transform.Find("ValueHPTotal");
			if (valueHPTransform != null){
				valueHPTotalLabel = valueHPTransform.gameObject.GetComponentInChildren<Text>();
			}
		}

		obj = deckStatusObject.transform.Find("DeckCost").gameObject;
		if (obj != null)
		{
			//ストーリーモードの場合には画像を多く入れ替える
			if (UserSelectQuestInfo.SelectAreaId != 0) {
				ab = abManager.getAssetBundle ("questselect");
				sp = ab.LoadAsset<Sprite>("deck_st_textbg" + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			else {
				ab = abManager.getAssetBundle (UiPartsAssetPath);
				sp = ab.LoadAsset<Sprite>(ResourceName.DeckStatusHeadBackground + ".png");
				obj.GetComponent<Image>().sprite = sp;
			}
			
			obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

			var labelCostTransform = obj.transform.Find("LabelCostTotal");
			if (labelCostTransform != null){
				label = labelCostTransform.gameObject.GetComponent<Text>();
				if (label != null)
				{
					//(JP)「コスト合計」
					label.text = Singleton<MC_CommonText>.getInstance.Get("CostTotal");
				}
				var iconObject = labelCostTransform.gameObject.GetComponent<Image>();
				if (iconObject != null) {
					ab = abManager.getAssetBundle ("questselect");
					sp = ab.LoadAsset< Sprite >("deck_st_cost" + ".png");
					iconObject.sprite = sp;
				}
			}

			// Gets the "total/max" cost string from the parameter methods.
			var valueCostTransform = obj.transform.Find("ValueCostTotal");
			if (valueCostTransform != null){
				valueCostTotalLabel = valueCostTransform.gameObject.GetComponentInChildren<Text>();
			}
		}


		// One dot per deck, named DeckDots1 to DeckDots9; the stored Image is the dot's
		// Background, which SetPageDot swaps between the two sprites.
		deckDotSprites = new Image[DeckMaxCount];
		// Reset because the last icon load left ab on "questselect".
		ab = abManager.getAssetBundle (UiPartsAssetPath);
		for (int i = 0; i < DeckMaxCount; i++)
		{
			obj = deckStatusObject.transform.Find("DeckDots").transform.Find("DeckDots" + (i + 1)).gameObject;
			if (obj != null)
			{
				sp = ab.LoadAsset<Sprite>(ResourceName.PageDotDisable + ".png");
				obj.transform.Find("Background").GetComponent<Image>().sprite = sp;
				deckDotSprites[i] = obj.transform.Find("Background").GetComponent<Image>();
				// Both dot sprites are reassigned on every iteration; they are the same assets
				// each time, so the last assignment is what stays.
				selectDeckDotDisableSprite = sp;

				sp = ab.LoadAsset<Sprite>(ResourceName.PageDotEnable + ".png");
				// The enabled sprite goes on the Checkmark child, and the same sprite is also
				// cached for SetPageDot.
				obj.transform.Find("Background").transform.Find("Checkmark").GetComponent<Image>().sprite = sp;
				selectDeckDotEnableSprite = sp;
			}
		}

		if (GameObject.Find("DebugDialog") != null)
		{
			obj = GameObject.Find("DebugDialog").transform.Find("OK").gameObject;
			if (obj != null)
			{
				buttonOK = obj;
				//(JP)「クエストへ行く」
				label = obj.GetComponentInChildren<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("GoToQuest");
				}

				// ab is still the uiparts bundle here from the reset before the dot loop.
				sp = ab.LoadAsset<Sprite>(ResourceName.UIDialogButtonOK + ".png");
				buttonOK.GetComponent<Image>().sprite = sp;
			}
		}

		if (GameObject.Find("MultiSelectButton") != null)
		{
			obj = GameObject.Find("MultiSelectButton");
			if (obj != null)
			{
				label = obj.GetComponentInChildren<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("DeckMultiSelectButton");
				}

				sp = ab.LoadAsset<Sprite>(ResourceName.MultiSelectButton + ".png");
				obj.GetComponent<Image>().sprite = sp;
				obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
			}
		}

		// This reference is what EnableGoButton and DisableGoButton toggle; when the button is
		// missing they do nothing.
		if (GameObject.Find("GotoQuestButton") != null)
		{
			gotoQuestButton = GameObject.Find("GotoQuestButton");
			if (gotoQuestButton != null)
			{
				gotoQuestButtonUIButton = gotoQuestButton.GetComponent<UnityEngine.UI.Button>();
			}
		}

		// When both a DeckSelect object and a Mask exist, the mask gets its background and a
		// default message. The next block runs as well, because Mask exists, and sets the same
		// label back to empty, so no text shows until SetLimitDeckCards writes one.
		if (GameObject.Find("DeckSelect") != null && GameObject.Find("Mask") != null)
		{
			debugMask = GameObject.Find("Mask");
			if (debugMask != null)
			{
				sp = ab.LoadAsset<Sprite>(ResourceName.Costume_Change_Text_Background + ".png");
				debugMask.GetComponent<Image>().sprite = sp;
				debugMask.GetComponent<Image>().color = new Color(255, 255, 255, 255);
				limitLabel = debugMask.transform.Find("Text").GetComponent<Text>();
				if (limitLabel != null)
				{
					limitLabel.text = "このままの編成だとクエストに出発できないよ";
				}
			}
		}
		
		if (GameObject.Find("Mask") != null)
		{
			debugMask = GameObject.Find("Mask");
			if (debugMask != null)
			{
				if (debugMask.transform.Find("Mask1") != null)
				{
					// Mask1 and Mask2 are tinted black at one-eighth opacity.
					debugMask.transform.Find("Mask1").GetComponent<Image>().color = new Color(0, 0, 0, 0.125f);
				}
				if (debugMask.transform.Find("Mask2") != null)
				{
					debugMask.transform.Find("Mask2").GetComponent<Image>().color = new Color(0, 0, 0, 0.125f);
				}
				if (debugMask.transform.Find("Text") != null)
				{
					limitLabel = debugMask.transform.Find("Text").GetComponent<Text>();
					if (limitLabel != null)
					{
						limitLabel.text = "";
					}
				}
			}
		}

		// Needs deckScrollViewObject, which was set above, and restores full color to every slot
		// of every deck.
		ResetGrayOutCard();
		yield break;
	}
	
	
	/// <summary>
	/// ゴ ーボタンを有効にする
	/// </summary>
	public void EnableGoButton()
	{
		if (gotoQuestButtonUIButton != null)
		{
			// interactable lets the button take clicks again; a missing button makes this a no-op.
			gotoQuestButtonUIButton.interactable = true;
		}
	}
	
	
	/// <summary>
	/// ゴ ーボタンを無効にする
	/// </summary>
	public void DisableGoButton()
	{
		if (gotoQuestButtonUIButton != null)
		{
			gotoQuestButtonUIButton.interactable = false;
		}
	}
	
	
	/// <summary>
	/// ゴ ーボタンのマスクを有効にする
	/// </summary>
	public void EnableGoButtonMask()
	{
		if (debugMask != null)
		{
			// The Mask object covers the go button and shows limitLabel.
			debugMask.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// ゴ ーボタンのマスクを無効にする
	/// </summary>
	public void DisableGoButtonMask()
	{
		if (debugMask != null)
		{
			debugMask.SetActive(false);
		}
	}
	
	
	/// <summary>デッキ画面にドラッグイベントを登録する </summary>
	private void DragDeckView(GameObject obj)
	{
	}

	/// <summary>デバッグ用にデッキ条件を更新してチェックする </summary>
	public void DebugDeckView()
	{
		// Clears earlier gray-outs and then checks the selected deck with the condition ids and
		// values read from PlayerPrefs instead of from the game master.
		ResetGrayOutCard();
		SetLimitDeckCards(SelectDeckId, true);
	}
	
	/// <summary>アラートチェックダイアログを表示する </summary>
	public void OpenDebugDeckView()
	{
		if (debugObj != null)
		{
			debugObj.SetActive(true);
			// The stored ids are separated by ';', and the default "0" gives one id of 0.
			string[] limitId = PlayerPrefs.GetString("eventLimitId", "0").Split(';');
			for (int i = 0; i < limitId.Length; i++)
			{
				if (limitId[i] != null && limitId[i] != string.Empty)
				{
				}
			}
		}
	}
	
	/// <summary>アラートチェックダイアログを閉じる </summary>
	public void CloseDebugDeckView()
	{
	}
	
	
	/// <summary>デッキ画面にカードを割り当てる</summary>
	public void SetDeckCards()
	{
		// Without special-card lists, every existing special mark is removed and none is added.
		SetDeckCards(null, null);
	}
	
	/// <summary>デッキ画面にカードを割り当てる</summary>
	public void SetDeckCards(
		List<L_DECK_SPECIAL_CARD>         lDeckSpecialCardList,
		List<L_DECK_EVENT_SPECIAL_CARD>        lDeckEventSpecialCardList
	)
	{
		// True when the deck has no card array at all; every slot then takes the empty-slot
		// branch.
		bool UserDecks = false;
		UserCard[] UserCard = null;
		for (int i = DeckIdStartNum; i <= DeckMaxCount; i++)
		{
			UserCard = GetUserDeckCardDatas(i);
			UserDecks = UserCard == null ? true : false;

			// The full path is looked up again for each deck, so this does not depend on
			// settingObjects having run.
			var deckTransform = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).transform.Find(DeckScrollViewObjectName).transform.Find("Content").transform.Find(DeckObjectName + i);
			if (deckTransform != null)
			{
				var j = 0;
				// cardIndex is the 1-based child number (Card1 to Card9), and j is the matching
				// 0-based array index.
				for (int cardIndex = DeckCardIdStartNum; cardIndex <= DeckCardMaxCount; cardIndex++)
				{
					GameObject cardObject = deckTransform.transform.Find(DeckCardObjectName + cardIndex).gameObject;

					if (cardObject != null)
					{
						CardSprite card = cardObject.GetComponent<CardSprite>();
						if (card == null)
						{
							// A missing CardSprite is added so that every slot can take card data.
							card = cardObject.AddComponent<CardSprite>();
						}
						// Empty slot: it is cleared to the setup for asset 0 and the no-selection
						// background.
						if (UserDecks || UserCard[j] == null)
						{
							card.SetCardData(null);
							card.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, 0);
							card.GetComponent<MC_Card>().SetAttributeIcon(card.gameObject, 0, MC_Def.CardSpriteSize.Small);
							card.SetNoSelectCardbackground();
							
							if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
							{
								// In stage-select mode empty slots cannot be tapped.
								cardObject.GetComponent<Button>().interactable = false;
							}
							else
							{
								// Listeners are cleared before the tap handler is added so that
								// repeated calls do not stack handlers; long-press listeners are
								// left as they were in this branch.
								cardObject.GetComponent<Button>().onClick.RemoveAllListeners();
								cardObject.GetComponent<Button>().onClick.AddListener(() =>
								{
									gameObject.GetComponent<DeckEdit>()._onShortTap(cardObject);
								});
							}
						}
						else
						{
							card.SetCardData(UserCard[j]);
							// Outside stage-select mode the leader (j == 0) is drawn in the medium
							// CARD_M style with a size-46 attribute icon; every other card, and
							// every card in stage-select mode, uses CARD_S with size 20.
							if (j == 0 && Singleton<MC_GameMaster>.getInstance.TargetMode != FriendMode.StageSelect)
							{
								// AssetName must be an integer string, or int.Parse throws
								// FormatException.
								card.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(UserCard[j].AssetName));
								MC_Master.createAttributeIcon(
									(int)UserCard[j].Attribute,
									"m",
									card.gameObject,
									SpriteAlignment.TopLeft,
									0f, 0f, 46f
								);
							}
							else
							{
								card.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(UserCard[j].AssetName));
								// Both branches of this check make the same icon call.
								if (Singleton<MC_GameMaster>.getInstance.TargetMode != FriendMode.StageSelect)
								{
									MC_Master.createAttributeIcon(
										(int)UserCard[j].Attribute,
										"s",
										card.gameObject,
										SpriteAlignment.TopLeft,
										0f, 0f, 20f
									);
								}
								else
								{
									MC_Master.createAttributeIcon(
										(int)UserCard[j].Attribute,
										"s",
										card.gameObject,
										SpriteAlignment.TopLeft,
										0f, 0f, 20f
									);
								}
							}
							// ボタンイベントの登録
							cardObject.GetComponent<Button>().onClick.RemoveAllListeners();
							// Both click and long-press listeners are cleared before the
							// mode-specific handlers are attached.
							cardObject.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
							if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
							{
								cardObject.GetComponent<Button>().interactable = false;

								// In stage-select mode a long press goes to DeckSelect, when that
								// component is on this object.
								if (gameObject.GetComponent<DeckSelect>() != null)
								{
									cardObject.GetComponent<LongPress>().onLongPress.AddListener(() =>
									{
										gameObject.GetComponent<DeckSelect>().onLongTapCardSprite(cardObject);
									});
								}
							}
							else
							{
								cardObject.GetComponent<Button>().interactable = true;

								// Outside stage-select mode, DeckEdit handles short and long taps,
								// when it is on this object.
								if (gameObject.GetComponent<DeckEdit>() != null)
								{
									cardObject.GetComponent<Button>().onClick.AddListener(() =>
									{
										gameObject.GetComponent<DeckEdit>()._onShortTap(cardObject);
									});
									cardObject.GetComponent<LongPress>().onLongPress.AddListener(() =>
									{
										gameObject.GetComponent<DeckEdit>()._onLongTap(cardObject);
									});
								}
							}
							
							// 特殊枠
							if (cardObject.transform.Find(ResourceName.SpecialMark) != null) {
								// An earlier special mark is destroyed so that redrawing a slot
								// does not stack marks.
								Destroy(cardObject.transform.Find(ResourceName.SpecialMark).gameObject);
							}
							// Entries match on the 1-based deck id i and the 1-based slot number
							// cardIndex, not on the array index j.
							if (lDeckSpecialCardList != null && lDeckSpecialCardList.Exists(specialCard => specialCard.DECK_ID == i && specialCard.DECK_ORDER == cardIndex)){
								cardObject.GetComponent<MC_Card>().setSpecialMark(cardObject);
							}
							
							// イベント特殊枠
							if (lDeckEventSpecialCardList != null && lDeckEventSpecialCardList.Exists(specialCard => specialCard.DECK_ID == i && specialCard.DECK_ORDER == cardIndex))
							{
								// Event special entries are matched the same way, and a slot can
								// carry both marks.
								cardObject.GetComponent<MC_Card>().setEventSpecialMark(cardObject);
							}
						}
					}
					// j advances for every slot so that it stays equal to cardIndex -
					// DeckCardIdStartNum.
					j = j + 1;
				}
			}
		}
	}

	/// <summary>デッキ
	/// </summary>
	/// <param name="deckIndex">デッキNo</param>
	public void SetLimitDeckCards(int deckIndex, bool debug)
	{
		// Each entry pairs a numeric condition id with a value string of comma-separated items,
		// where an item may be "id:level".
		List <QUEST_LIMIT_CHECK_DATA> limitCheckList = Singleton<MC_GameMaster>.getInstance.nQuestLimitCheckData;

		// 条件判定
		bool check = true;
		// 文言を登録する変数
		string limitText = string.Empty;
		
		//debug用
		string[] limitIds = null;
		string[] limitString = null;
		// Outside the PlayerPrefs mode, ids and values are copied into parallel arrays indexed
		// like the condition list.
		if (!debug)
		{
			if (limitCheckList != null)
			{
				limitIds = new string[limitCheckList.Count];
				limitString = new string[limitCheckList.Count];
				
				for (int j = 0; j < limitCheckList.Count; j++)
				{
					limitIds[j]    = limitCheckList[j].EVENT_QUEST_LIMIT_ID;
					limitString[j] = limitCheckList[j].EVENT_QUEST_LIMIT_VALUE;
					// 文言はから文字のときにセットする（2つあったら一つ目を優先する）
					if (limitText == string.Empty && limitCheckList[j].EVENT_QUEST_LIMIT_TEXT != null && limitCheckList[j].EVENT_QUEST_LIMIT_TEXT != string.Empty)
					{
						// The first non-empty condition text becomes the message shown when the
						// check fails.
						limitText = limitCheckList[j].EVENT_QUEST_LIMIT_TEXT;
					}
				}
			}
		}
		else
		{
			// debug用にPrefsの値をとってくる
			limitIds = PlayerPrefs.GetString("eventLimitId", "0").Split(';');
			// Ids and values are ';'-separated and paired by position. The default "0" gives
			// condition id 0, which matches no case, so the deck passes.
			limitString = PlayerPrefs.GetString("eventLimitValue", "0").Split(';');
		}
		
		bool checkCharType = false;
		
		if(limitIds == null){
			// With no condition list the method returns before touching the go button, the mask or
			// any gray-out.
			return;
		}
		
		// Needs deckScrollViewObject from settingObjects; the deck page is found by its 1-based
		// id.
		var deckTransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + deckIndex);
		if (deckTransform != null)
		{
			int j = 0;
			for (int cardIndex = DeckCardIdStartNum; cardIndex <= DeckCardMaxCount; cardIndex++)
			{
				GameObject cardObject = deckTransform.transform.Find(DeckCardObjectName + cardIndex).gameObject;
				
				if (cardObject != null)
				{
					CardSprite card = cardObject.GetComponent<CardSprite>();
					if (card == null)
					{
						card = cardObject.AddComponent<CardSprite>();
					}
					// First pass: conditions tested card by card. A failing card is grayed on its
					// own and clears check.
					for (int i = 0; i < limitIds.Length; i++)
					{
					
						int limit_id = 0;
						// Starts as an array of nulls as long as the split, so when the id string
						// is empty every item is skipped below.
						string[] limit_strings =  new String[limitString[i].Split(',').Length];
						if (limitIds[i] != string.Empty)
						{
							// int.Parse throws FormatException on a non-numeric id.
							limit_id = int.Parse(limitIds[i]);
							limit_strings = limitString[i].Split(',');
						}
						
						for (int k = 0; k < limit_strings.Length; k++)
						{
							if (limit_strings[k] != null && limit_strings[k] != string.Empty)
							{
								// strNum is the part before ':'; for example "3:50" gives 3.
								int strNum = int.Parse(limit_strings[k].Split(':')[0]);

								switch ((int)limit_id)
								{
									// characterの時
								case ((int)isLimitQuest.Character):
									// Empty slots have no CardData and never fail a card-level
									// condition.
									if (card.CardData != null)
									{
										// With several items, the card's Type as a string must
										// equal one of the raw items. With "1,3", type 3 passes
										// and type 2 is grayed; an item written "3:0" would not
										// match type 3.
										if (1 < limit_strings.Length){
											int charaType = (int)card.CardData.Type;
											if (Array.IndexOf(limit_strings, charaType.ToString()) == -1)
											{	
												card.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, card.GetComponent<Image>().color.a);
												check    = false;
											}
											else
											{
												// Once set, checkCharType stays true for the rest of
												// the call, so the break below then ends the item
												// loop after its first item for every later card and
												// condition.
												checkCharType = true;
											}
										}
										else{
											// A single item must equal the card's Type exactly.
											if ((int)card.CardData.Type != strNum)
											{
												card.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, card.GetComponent<Image>().color.a);
												check    = false;
											}
										}
									}
									break;
								case ((int)isLimitQuest.RarityMore):
									if (card.CardData != null)
									{
										// Every item is tested on its own, so with "3,4" a card of
										// rarity 3 fails against 4; in effect the largest item
										// decides.
										if ((int)card.CardData.Rarity < strNum)
										{
											card.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, card.GetComponent<Image>().color.a);
											check    = false;
										}
									}
									break;
									// 指定レアリティ以下
								case ((int)isLimitQuest.RarityLess):
									if (card.CardData != null)
									{
										// Cards of higher rarity than an item are grayed; with
										// several items the smallest decides.
										if ((int)card.CardData.Rarity > strNum)
										{
											card.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, card.GetComponent<Image>().color.a);
											check    = false;
										}
									}
									break;
								case ((int)isLimitQuest.LimitBreak):
									// リミットブレイク回数以上であるか
									if (card.CardData != null)
									{
										// The card needs at least strNum limit breaks.
										if (card.CardData.LimitBreakCount < strNum)
										{
											card.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, card.GetComponent<Image>().color.a);
											check    = false;
										}
									}
									break;
								}
							}
							if(checkCharType){
								break;
							}
						}
					}
				}
				j++;
			}
		}

		// Second pass: deck-level and user-level conditions, tested only when every card passed
		// the first pass.
		if (check)
		{
			//デッキ枚数整理
			UserCard[] cardList = GetUserDeckCardDatas(deckIndex);
			if(cardList == null){
				// Returns without changing the go button or mask when the deck has no stored rows.
				return;
			}
			
			// Counts the filled slots; empty slots are null.
			int cardCount = 0;
			for (int i = 0; i < cardList.Length; i++) {
				if (cardList[i] != null) {
					cardCount++;
				}
			}
			
			// Assumes at least one U_STATUS row; with none, the indexer throws.
			var status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>()[0];
			
			for(int i = 0; i < limitIds.Length; i++){
				
				int limit_id = 0;
				int limit_value = 0;
				string[] limit_strings = new String[limitString[i].Split(',').Length];
				if (limitIds[i] != string.Empty)
				{
					limit_id = int.Parse(limitIds[i]);
					limit_strings = limitString[i].Split(',');
				}
				// limit_value is parsed only when the value has a single item: "5" gives 5 and
				// "5:2" gives 5. A value with several items leaves it at 0.
				if( limit_strings.Length <= 1 && limitString[i] != string.Empty && limitString[i] != null){
					string[] limit_strings2 = limitString[i].Split(':');
					if(1 < limit_strings2.Length){
						limit_value = int.Parse(limit_strings2[0]);
					}else{
						limit_value = int.Parse(limitString[i]);
					}
				}
				
				switch ((int)limit_id)
				{
					
					
				// Card condition: the deck must hold one of the listed card ids, optionally at a
				// minimum level.
				case ((int)isLimitQuest.Card):
				{
					//カード指定
					int[] cardId = new int[limit_strings.Length];
					int[] cardLv = new int[limit_strings.Length];
					// 指定カードが存在するか
					var cardIdList = new int[cardList.Length];
					var cardLvList = new int[cardList.Length];
					// Empty slots leave id 0 and level 0 in these arrays.
					for(int j = 0; j < cardList.Length; j++)
					{
						if(cardList[j] != null){
							cardIdList[j] = cardList[j].CardId;
							cardLvList[j] = cardList[j].Level;
						}
					}
					
					// An item without ":level" leaves its required level at 0, so any level
					// passes.
					for(int j = 0; j < limit_strings.Length; j++)
					{
						string[] strSplit = limit_strings[j].Split(':');
						if (1 < strSplit.Length)
						{
							cardId[j] = int.Parse(strSplit[0]);
							cardLv[j] = int.Parse(strSplit[1]);
						}
						else
						{
							cardId[j] = int.Parse(limit_strings[j]);
						}
					}
					// With several items, a single listed card that is present at its required
					// level is enough. For "101:20,102", the deck passes if card 101 is at level
					// 20 or higher, or if card 102 is in it.
					if(1 < cardId.Length){
						//条件に変数が複数入ったら
						bool checkCardFlag = false;
						//レベル系不条件が指定されたら
						if (1 < cardLv.Length)
						{
							// 指定カードが存在するか
							for(int j = 0; j < cardId.Length; j++)
							{
								if(Array.IndexOf(cardIdList, cardId[j]) != -1)
								{
									// 指定カードが指定レベル以上か
									int index = Array.IndexOf(cardIdList, cardId[j]);
									// IndexOf finds the first slot that holds the id, so when the
									// same card id sits in two slots, only the first one's level
									// is compared.
									if(cardLvList[index] >= cardLv[j]){
										checkCardFlag = true;
										break;
									}
								}
							}
							if (!checkCardFlag)
							{
								check    = false;
								// A failure grays the whole deck at once and clears check for the
								// final step.
								setGrayOutCard(deckIndex);
							}
						}
						else{
							//レベル条件指定なし
							for(int j = 0; j < cardId.Length; j++)
							{
								if(Array.IndexOf(cardIdList, cardId[j]) != -1)
								{
									checkCardFlag = true;
									break;
								}
							}
							if (!checkCardFlag)
							{
								check    = false;
								setGrayOutCard(deckIndex);
							}
						}
					}
					else
					{
						//デッキ内に指定のカードが存在しない :　カードレベルが指定の値より小さい
						//レベル系不条件が指定されたら
						string[] strSplit = limitString[i].Split(':');
						// A single "id:level" item, such as "101:20", needs card 101 at level 20
						// or higher.
						if (1 < strSplit.Length)
						{
							int tmpId = int.Parse(strSplit[0]);
							int Lv = int.Parse(strSplit[1]);
							// 指定カードが存在するか
							int index = Array.IndexOf(cardIdList, tmpId);
							// When the id is absent, index is -1, but the && stops before
							// cardLvList is read.
							if(Array.IndexOf(cardIdList, tmpId) != -1 && cardLvList[index] >= Lv)
							{
								break;
							}
							else
							{
								check    = false;
								setGrayOutCard(deckIndex);
							}
						}
						else
						{
							//レベル条件指定なし
							int tmpId = int.Parse(strSplit[0]);
							// A single item without a level only needs the card to be in the deck.
							if(Array.IndexOf(cardIdList, tmpId) != -1)
							{
								break;
							}
							else
							{
								check    = false;
								setGrayOutCard(deckIndex);
							}
						}
					}
					break;
				}
					
				// The value is compared with the number of filled slots. With "5", a deck of 4
				// cards fails; with several items limit_value is 0, so any deck passes.
				case ((int)isLimitQuest.DeckNumMore):
					//デッキ枚数ｘ以上
					if (cardCount >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					
					break;
					
				// With several items limit_value is 0, so only an empty deck passes.
				case ((int)isLimitQuest.DeckNumLess):
					//デッキ枚数ｘ以下
					if (cardCount <= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				// Uses the stored status total, not a sum recomputed from the current cards.
				case ((int)isLimitQuest.DeckCostMore):
					//デッキコストｘ以上
					if (GetUserDeckStatus(deckIndex).TotalCost >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.DeckCostLess):	//デッキコストｘ以下
					if (GetUserDeckStatus(deckIndex).TotalCost <= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
					
					
				// Compares the player's level from the first status row.
				case ((int)isLimitQuest.LevelMore):
					//ユーザーLVｘ以上
					//ユーザーステータス情報取得

					if (status.LV >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.LevelLess):	//ユーザーLVｘ以下
					//ユーザーステータス情報取得
					if (status.LV <= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
					
				// Uses the stored HP total; the friend card's stats are added only on screen, by
				// ReloadDeckTotalParameter.
				case ((int)isLimitQuest.HpMore):	//デッキHPｘ以上
					if (GetUserDeckStatus(deckIndex).TotalHp >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.HpLess):	//デッキHPｘ以下
					if (GetUserDeckStatus(deckIndex).TotalHp <= limit_value)
					{				
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				// Compared against the stored attack total of the deck.
				case ((int)isLimitQuest.AttackMore):	//デッキ攻撃力ｘ以上
					if (GetUserDeckStatus(deckIndex).TotalAttack >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.AttackLess):	//デッキ攻撃力ｘ以下
					if (GetUserDeckStatus(deckIndex).TotalAttack <= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				// Compared against the stored defense total of the deck.
				case ((int)isLimitQuest.DeffenceMore):	//デッキ防御力ｘ以上
					if (GetUserDeckStatus(deckIndex).TotalDefense >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.DeffenceLess):	//デッキ防御力ｘ以下
					if (GetUserDeckStatus(deckIndex).TotalDefense <= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.Avatar):	// アバターx装着
					// The active avatar is looked up by parsing the configured user id as an
					// integer.
					L_USER_AVATAR userAvatar = Singleton<MC_GameMaster>.getInstance.GetUserActiveAvatar(
						int.Parse(Singleton<MC_Config>.getInstance.sUserId) 
					);

					// All four equipped slots are fetched and each one is compared; any slot that
					// holds a listed item satisfies the condition.
					L_USER_AVATAR_ITEM hairItem  = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(userAvatar.HAIR_ID);
					L_USER_AVATAR_ITEM dressItem = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(userAvatar.CLOTHE_ID);
					L_USER_AVATAR_ITEM leftItem  = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(userAvatar.LEFT_ID);
					L_USER_AVATAR_ITEM rightItem = Singleton<MC_GameMaster>.getInstance.GetUserAvatarItem(userAvatar.RIGHT_ID);

					// In the multi-item branch one equipped listed item is enough; if none is
					// equipped, check is cleared.
					if (1 < limit_strings.Length)
					{
						bool hasAvatarItem = false;
						for (int j = 0; j < limit_strings.Length; j++)
						{
							// Each item is parsed as a whole integer, so the items of this
							// condition cannot carry a ":" suffix.
							if (hairItem.AVATAR_ITEM_ID == int.Parse(limit_strings[j]) || dressItem.AVATAR_ITEM_ID == int.Parse(limit_strings[j]) || leftItem.AVATAR_ITEM_ID == int.Parse(limit_strings[j]) || rightItem.AVATAR_ITEM_ID == int.Parse(limit_strings[j]))
							{
								hasAvatarItem = true;
								break;
							}
						}
						if (!hasAvatarItem)
						{
							check    = false;
							setGrayOutCard(deckIndex);
						}
					}
					else
					{
						// A single item uses limit_value, the part before any ':'.
						if (hairItem.AVATAR_ITEM_ID == limit_value || dressItem.AVATAR_ITEM_ID == limit_value || leftItem.AVATAR_ITEM_ID == limit_value || rightItem.AVATAR_ITEM_ID == limit_value)
						{
							break;
						}
						else
						{
							check    = false;
							setGrayOutCard(deckIndex);
						}
					}

					break;
				case ((int)isLimitQuest.Friend):
					//フレンドが規定以上いるか
					int userId = 1;
					// The friend list is read for user id 1, and the count must reach limit_value.
					List<L_FRIEND> lFriend = MC_Friend.GetInstance().GetLocalUserFriend(userId);
					
					if (lFriend.Count >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
						
					break;

				case ((int)isLimitQuest.GPMore):	//GPｘ以上
					// Compares the first status row's GOLD.
					if (status.GOLD >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
					
				case ((int)isLimitQuest.GP):
					//GPｘ所持
					if (status.GOLD >= limit_value)
					{
						if(1 < limit_strings.Length){ 
						}else{
							break; 
						}
					}
					else
					{
						check    = false;
						setGrayOutCard(deckIndex);
					}
					break;
				}
			}
		}
		

		
		
		// Pass: the go button is enabled, the mask hidden, and every deck's gray-out cleared.
		// Fail: the deck is grayed, the button disabled, the mask shown, and the first condition
		// text put on the mask; in PlayerPrefs mode that text stays empty.
		if (check)
        {
			EnableGoButton();
			DisableGoButtonMask();
			ResetGrayOutCard();
		} else {
			setGrayOutCard(deckIndex);
			DisableGoButton();
			EnableGoButtonMask();
			if (limitLabel != null)
			{
				limitLabel.text = limitText;
			}
			
		}
	}

	/// <summary>カードを綺麗にする</summary>
	public void ResetGrayOutCard()
	{
		// Walks every deck page rather than only the selected one.
		for (int i = DeckIdStartNum; i <= DeckMaxCount; i++)
		{
			var deckTransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + i);
			if (deckTransform != null)
			{
				var j = 0;
				for (int cardIndex = DeckCardIdStartNum; cardIndex <= DeckCardMaxCount; cardIndex++)
				{
					var cardTransform = deckTransform.transform.Find(DeckCardObjectName + cardIndex);
					
					
					if (cardTransform != null)
					{
						// Sets the color back to white while keeping the current alpha.
						cardTransform.GetComponent<Image>().color = new Color(1f, 1f, 1f, cardTransform.GetComponent<Image>().color.a);
					}
					
					// This sits inside the card loop, so the friend card is reset once for each
					// slot, always with the same result.
					if (deckTransform.transform.Find(FriendCardObjectName) != null) {
						var friendTransform = deckTransform.transform.Find(FriendCardObjectName);
					
						if (friendTransform != null)
						{
							friendTransform.GetComponent<Image>().color = new Color(1, 1, 1, friendTransform.GetComponent<Image>().color.a);
						}
					}
					
					j = j + 1;
				}
			}
		}
	}

	/// <summary>特定デッキのカードをグレーアウトする </summary>
	/// <param name="deckIndex">デッキNo</param>
	public void setGrayOutCard(int deckIndex)
	{
		// Grays every numbered slot and the friend card of one deck page at half brightness,
		// whether a slot holds a card or not.
		var deckTransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + deckIndex);
		if (deckTransform != null)
		{
			int j = 0;
			for (int cardIndex = DeckCardIdStartNum; cardIndex <= DeckCardMaxCount; cardIndex++)
			{
				var cardTransform = deckTransform.transform.Find(DeckCardObjectName + cardIndex);
				
				
				if (cardTransform != null)
				{
					cardTransform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, cardTransform.GetComponent<Image>().color.a);
				}
				
				var friendTransform = deckTransform.transform.Find(FriendCardObjectName);
				
				if (friendTransform != null)
				{
					friendTransform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, friendTransform.GetComponent<Image>().color.a);
				}
				
				j = j + 1;
			}
		}
	}

	/// <summary id="SetFriendCardSprite">フレンドカードの画像をセットする </summary>
	public void SetFriendCard(UserCard cardData, bool isSpecial, bool isEventSpecial)
	{
		// The same friend card is drawn on every deck page.
		for (int i = DeckIdStartNum; i <= DeckMaxCount; i++)
		{
			var deckTransform = deckScrollViewObject.transform.Find("Content").transform.Find(DeckObjectName + i);
			if (deckTransform != null)
			{
				// .gameObject throws if a deck page has no FriendCard child.
				GameObject friendCardObject = deckTransform.transform.Find(FriendCardObjectName).gameObject;
				if (friendCardObject != null)
				{
					CardSprite card = friendCardObject.GetComponent<CardSprite>();
					if (card == null)
					{
						card = friendCardObject.AddComponent<CardSprite>();
					}

					if (cardData == null)
					{
						// A null card shows only the no-selection background.
						card.SetNoSelectCardbackground();
					}
					else
					{
						card.SetCardData(cardData);
						// AssetName must be an integer string, as in SetDeckCards.
						card.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cardData.AssetName));
						MC_Master.createAttributeIcon(
							(int)cardData.Attribute,
							"s",
							card.gameObject,
							SpriteAlignment.TopLeft,
							0f, 0f, 20f
						);
					}

					// The friend card cannot be tapped; it only takes long presses through
					// DeckSelect.
					friendCardObject.GetComponent<Button>().interactable = false;

					if (gameObject.GetComponent<DeckSelect>() != null)
					{
						friendCardObject.GetComponent<LongPress>().onLongPress.AddListener(() =>
						{
							gameObject.GetComponent<DeckSelect>().onLongTapCardSprite(friendCardObject);
						});
					}
					
					if (friendCardObject.transform.Find(ResourceName.SpecialMark) != null) {
						// Old marks are destroyed before the flags add new ones.
						Destroy(friendCardObject.transform.Find(ResourceName.SpecialMark).gameObject);
					}
					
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

	/// <summary id="ChangeDeck">デッキ指定</summary>
	public IEnumerator ChangeDeck(int deckId)
	{
		// DeckObjects is null until settingObjects has run, and then nothing happens.
		if (DeckObjects == null)
		{
			yield break;
		}

		// idからページまで移動する
		var index = deckId - DeckIdStartNum;
		if (index >= 0 && index < DeckObjects.Length)
		{
			HorizontalScrollSnap.GoToScreen(index);
		}

		yield break;
	}

	/// <summary id="TurnOnChangeMainDeckButton">メインデッキのボタンを表示する</summary>
	public void TurnOnChangeMainDeckButton()
	{
		if (changeMainDeckButton != null)
		{
			changeMainDeckButton.SetActive(true);
		}
	}

	/// <summary id="TurnOffChangeMainDeckButton">メインデッキのボタンを非表示にする</summary>
	public void TurnOffChangeMainDeckButton()
	{
		if (changeMainDeckButton != null)
		{
			changeMainDeckButton.SetActive(false);
		}
	}

	/// <summary id="EnabaleChangeMainDeckButton">メインデッキに設定ボタンを有効状態にする</summary>
	public void EnabaleChangeMainDeckButton()
	{
		// The sprite is the one cached by settingObjects, so it is null before that method has
		// run.
		setChangeMainDeckButton(switchMainDeckEnableSprite, true);
	}

	/// <summary id="DisaleChangeMainDeckButton">メインデッキに設定ボタンを無効状態にする</summary>
	public void DisaleChangeMainDeckButton()
	{
		setChangeMainDeckButton(switchMainDeckDisableSprite, false);
	}

	/// <summary id="setChangeMainDeckButton">メインデッキのボタンを有効/無効状態にセットする</summary>
	private void setChangeMainDeckButton(Sprite sprite, bool isEnabled)
	{
		// Only the Image component is null-checked; the Button component is expected to exist.
		if (changeMainDeckButton != null)
		{
			var changeMainDeckButtonImage = changeMainDeckButton.GetComponent<Image>();
			if (changeMainDeckButtonImage != null)
			{
				changeMainDeckButton.GetComponent<Image>().sprite = sprite;
			}

			changeMainDeckButton.GetComponent<Button>().interactable = isEnabled;
		}
	}
	/// <summary id="SetEnableChangeDeckButton">デッキのスワイプ制約を切り替える</summary>
	public void SetEnableChangeDeckButton(bool isEnableLeft, bool isEnableRight)
	{
		// Hides an arrow rather than only disabling it.
		if (deckChangeLeftButton != null)
		{
			deckChangeLeftButton.SetActive(isEnableLeft);
		}
		if (deckChangeRightButton != null)
		{
			deckChangeRightButton.SetActive(isEnableRight);
		}
	}

	/// <summary id="SetPageDot">デッキのページドットを切り替える</summary>
	public void SetPageDot(int beforeDeckId, int afterDeckId)
	{
		// Ids map to dots as id - 1, so deck 1 is dot 0. Only the upper bound is checked: id 0
		// gives index -1 and throws.
		if (deckDotSprites != null)
		{
			if (deckDotSprites.Length > beforeDeckId - 1)
			{
				deckDotSprites[beforeDeckId - 1].sprite = selectDeckDotDisableSprite;
			}
			
			if (deckDotSprites.Length > afterDeckId - 1)
			{
				// 変更後のデッキドットSpriteがまだ読みこまれていない場合
				if (selectDeckDotEnableSprite == null)
				{
					// When the enabled sprite is not loaded yet, a coroutine sets it later, so the
					// dot is updated once loading ends.
					StartCoroutine(setPageDotEnableSprite(deckDotSprites[afterDeckId - 1]));
				}
				else
				{
					deckDotSprites[afterDeckId - 1].sprite = selectDeckDotEnableSprite;
				}
			}
		}
	}

	/// <summary id="setPageDotEnableSprite">デッキドット表示用画像を非同期で読み込んで指定された場所にセットする </summary>
	private IEnumerator setPageDotEnableSprite(Image image)
	{
		// Spriteの読み込みが終わるのを待つ
		while (selectDeckDotDisableSprite == null)
		{
			// Polls the disabled sprite, which settingObjects assigns in the same loop step as the
			// enabled one, and then uses the enabled sprite.
			yield return null;
		}

		image.sprite = selectDeckDotEnableSprite;
	}

	/// <summary id="UpdateUserDeckText">デッキ関連テキストを最新に表示させる</summary>
	public void SetDeckTotalParameter()
	{
		// Area mode shows the literal "デッキ" caption next to the bare number; otherwise the number
		// is formatted through the "DeckNo" text.
		if (UserSelectQuestInfo.SelectAreaId != 0) {
			deckNoLabel.text   = "デッキ";
			deckNameLabel.text = SelectDeckId.ToString();
		}
		else {
			deckNoLabel.text   = Singleton<MC_CommonText>.getInstance.Get(TextName.DeckNo, SelectDeckId.ToString());
			deckNameLabel.text = Singleton<MC_CommonText>.getInstance.Get(TextName.DeckName);
		}
		
		DeckStatus deckStatus = null;
		// While a custom status dictionary exists, stored statuses are not used, and a deck
		// missing from it leaves the labels as they were.
		if (customDeckStatusDic != null)
		{
			if (customDeckStatusDic.ContainsKey(SelectDeckId))
			{
				deckStatus = customDeckStatusDic[SelectDeckId];
			}
		}
		else
		{
			deckStatus = GetUserDeckStatus(SelectDeckId);
		}
		if (deckStatus != null)
		{
			int   print_t_total_att     = deckStatus.TotalAttack;
			int   print_t_total_def     = deckStatus.TotalDefense;
			int   print_t_total_hp      = deckStatus.TotalHp;
			int   print_total_cost      = deckStatus.TotalCost;

			// The total is followed by the signed bonus: total 1200 with bonus 50 gives
			// "1200(+50)", with -30 gives "1200(-30)", and a zero bonus gives "1200(+0)".
			valueAttTotalLabel.text  = print_t_total_att.ToString() + "(" + (deckStatus.BonusAttack >= 0 ? "+" : string.Empty ) + deckStatus.BonusAttack.ToString() +")";
			valueDefTotalLabel.text  = print_t_total_def.ToString() + "(" + (deckStatus.BonusDefense >= 0 ? "+" : string.Empty)+ deckStatus.BonusDefense.ToString() +")";
			valueHPTotalLabel.text   = print_t_total_hp.ToString() + "(" + (deckStatus.BonusHp >= 0 ? "+" : string.Empty) + deckStatus.BonusHp.ToString() +")";
			// Cost is shown against the cap, for example "35/60".
			valueCostTotalLabel.text = print_total_cost.ToString() + "/" + DeckMaxCost.ToString();
		}
	}

	/// <summary>
	/// Rebuilds the labels from freshly read storage, always with the default number format and
	/// ignoring customDeckStatusDic.
	/// </summary>
	public void ReloadDeckTotalParameter()
	{
		deckNoLabel.text   = Singleton<MC_CommonText>.getInstance.Get(TextName.DeckNo, SelectDeckId.ToString());
		deckNameLabel.text = Singleton<MC_CommonText>.getInstance.Get(TextName.DeckName);
		
		DeckStatus deckStatus = null;
		
		// The status is reread from storage first so that edits saved elsewhere are shown.
		loadUserDeckStatus(SelectDeckId);
		// The indexer throws KeyNotFoundException if SelectDeckId is outside the seeded id range.
		deckStatus = userDeckStatusDic[SelectDeckId];

		UserCard friendCard = UserSelectQuestInfo.SelectFriendCardData;
		
		if (deckStatus != null)
		{
			if (friendCard == null) {
				int   print_t_total_att     = deckStatus.TotalAttack;
				int   print_t_total_def     = deckStatus.TotalDefense;
				int   print_t_total_hp      = deckStatus.TotalHp;
				int   print_total_cost      = deckStatus.TotalCost;
				
				valueAttTotalLabel.text  = print_t_total_att.ToString() + "(" + (deckStatus.BonusAttack >= 0 ? "+" : string.Empty ) + deckStatus.BonusAttack.ToString() +")";
				valueDefTotalLabel.text  = print_t_total_def.ToString() + "(" + (deckStatus.BonusDefense >= 0 ? "+" : string.Empty ) + deckStatus.BonusDefense.ToString() +")";
				valueHPTotalLabel.text   = print_t_total_hp.ToString() + "(" + (deckStatus.BonusHp >= 0 ? "+" : string.Empty ) + deckStatus.BonusHp.ToString() +")";
				valueCostTotalLabel.text = print_total_cost.ToString() + "/" + DeckMaxCost.ToString();
			}
			//フレンドカードがある場合
			else {
				// The friend card adds its Attack, Defense and Hp to the totals but not to the
				// bonuses or the cost; attack 1200 with bonus 50 and a friend with 300 attack
				// shows "1500(+50)".
				int   print_t_total_att     = deckStatus.TotalAttack + friendCard.Attack;
				int   print_t_total_def     = deckStatus.TotalDefense + friendCard.Defense;
				int   print_t_total_hp      = deckStatus.TotalHp + friendCard.Hp;
				int   print_total_cost      = deckStatus.TotalCost;
				
				valueAttTotalLabel.text  = print_t_total_att.ToString() + "(" + (deckStatus.BonusAttack >= 0 ? "+" : string.Empty ) + deckStatus.BonusAttack.ToString() +")";
				valueDefTotalLabel.text  = print_t_total_def.ToString() + "(" + (deckStatus.BonusDefense >= 0 ? "+" : string.Empty )+ deckStatus.BonusDefense.ToString() +")";
				valueHPTotalLabel.text   = print_t_total_hp.ToString() + "(" + (deckStatus.BonusHp >= 0 ? "+" : string.Empty ) + deckStatus.BonusHp.ToString() +")";
				valueCostTotalLabel.text = print_total_cost.ToString() + "/" + DeckMaxCost.ToString();
			}
		}
	}
	

	/// <summary id="GetDeckObjectIndex">引数に指定したゲームオブジェクトがデッキの何枚目のカードのオブジェクトであるかを配列のインデックスで返す</summary>
	public int GetDeckObjectIndex(GameObject target)
	{
		// Searches DeckObjects, which holds the deck page objects, for the same object, and
		// returns -1 when it is not found or the array is not built yet.
		if (target != null && DeckObjects != null)
		{
			return Array.FindIndex(DeckObjects, obj => obj.Equals(target));
		}
		
		return -1;
	}

	#endregion
}
