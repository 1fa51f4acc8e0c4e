/*
 * Drives one reusable card-list screen that serves the card box, the card book, deck editing,
 * strengthening, limit break, power and selling. Callers set the public flags, the list type and
 * the scene id, then call Init, which shapes the header, the tabs and the footers and starts
 * setupSort. setupSort filters and sorts ActiveUserCard into ShowCardList, sizes the
 * ItemControllerLimited table, and then the setup coroutine binds ShowCardList entries to the
 * pooled CardSprite cells and applies the selection, deck and cost gray-out rules. Taps are routed
 * by list type either to another screen component or into SelectCardTapEvent, which updates
 * SelectedUserCardList, SelectedUserMaterialList and the remaining AllowCardCost; the footers then
 * recompute gold, EXP, level and sell totals from those shared lists. The material tab (nTabId 2)
 * swaps ShowCardList for material card masters and selects them by count through the plus/minus
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using StringOperationUtil;


/// <summary>
/// MonoBehaviour on the card list root; it expects siblings MC_CardSort and MC_CardSell on the same
/// GameObject and scene objects such as CardTable, CardSelectBox and NavigationBar to exist with
/// fixed names, because every lookup is by name.
/// </summary>
public class MC_CardList : MonoBehaviour
{
	#region member variables

	private Home cHome;

	/// <summary>
	/// カード詳細オブジェクト参照
	/// </summary>
	GameObject CardDetailObj = null;
	/// <summary>
	/// カード詳細オブジェクトプレファブ参照パス
	/// </summary>
	const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";
	/// <summary>
	/// UI 画像を読み込むアセットバンドル名
	/// </summary>
	const string UIAssetPath = "uiparts";

	/// <summary>
	/// Value held in eSceneId; setup and setupCardListObject choose the STRENGTHEN, LIMITBREAK or
	/// POWER gray-out rules from it, and the *_SELECT values change how selected material units are
	/// counted and which materials ChangeMaterialList offers.
	/// </summary>
	public enum E_CARD_SCENE {
		/// <summary>
		/// none
		/// </summary>
		None = 0,
		/// <summary>
		/// デッキ編成
		/// </summary>
		EDIT,
		/// <summary>
		/// 強化
		/// </summary>
		STRENGTHEN,
		/// <summary>
		/// 強化選択
		/// </summary>
		STRENGTHEN_SELECT,
		/// <summary>
		/// 限界突破
		/// </summary>
		LIMITBREAK,
		/// <summary>
		/// 限界突破選択
		/// </summary>
		LIMITBREAK_SELECT,
		/// <summary>
		/// おつかい
		/// </summary>
		POWER,
		/// <summary>
		/// おつかい選択
		/// </summary>
		POWER_SELECT,
		/// <summary>
		/// 売却
		/// </summary>
		SELL,
		/// <summary>
		/// カードボックス
		/// </summary>
		BOX,
		/// <summary>
		/// 終端
		/// </summary>
		MAX,
	};

	/// <summary>
	/// Set from the inspector; Awake reads its child named "Text" into stockCardNumLabel, Init
	/// assigns its background sprite and the TurnOn/TurnOff methods toggle it, so it must be
	/// assigned before Init runs.
	/// </summary>
	public GameObject StockCardNumLabelsObject = null;
	/// <summary>
	/// カードの持数表示ラベルオブジェクト名
	/// </summary>
	const string StockCardNumLabelObjectName = "Text";
	/// <summary>
	/// カードの持数表示ラベルテキスト
	/// </summary>
	const string StockCardNumText = "StockCardNumText";
	/// <summary>
	/// カードの持数表示ラベル
	/// </summary>
	Text stockCardNumLabel = null;
	/// <summary>
	/// Looked up by Init under this object; on the card box and book screens its anchored y is
	/// nudged by one unit on screens taller than MC_Def.SCREEN_SIZE_ASPECT_MAX.
	/// </summary>
	GameObject SceneHeader = null;
	public GameObject CardInfoFooter = null;
	public GameObject CardSelectFooter = null;
	/// <summary>
	/// These value labels are static, so every MC_CardList instance shares them; settingObjects
	/// fills them only on the first Init, and each Set*Value method does nothing while its label is
	/// still null.
	/// </summary>
	static Text cardInfoFooterLabel = null;
	static Text cardSelectExpenseValueLabel = null;
	static Text cardSelectGetExpValueLabel = null;
	static Text cardSelectAfterLevelValueLabel = null;
	/// <summary>
	/// Replaced inside settingObjects by a GameObject.Find for "CardSellFooter", so the inspector
	/// value only matters when that scene lookup finds nothing.
	/// </summary>
	public GameObject CardSellFooter = null;
	static Text cardSellPriceValueLabel = null;
	static Text cardSellSelectValueLabel = null;
	static Text cardSellMedalValueLabel = null;
	/// <summary>
	/// Inspector reference for the multi-select footer; its label text comes from the common text
	/// table in settingObjects and can be changed later with SetDeckMultiSelectFooterMessage.
	/// </summary>
	public GameObject DeckMultiSelectFooter = null;
	static Text deckMultiSelectLabel = null;

	// カードスクロールビュー参照
	private GameObject CardScrollViewObj = null;
	// カードテーブル参照
	private GameObject CardTableObj = null;
	// カードデッキへの追加、燃料として吸収を選ばせるウィンドウ
	private GameObject CardSelectObj = null;
	// 確認画面用背景
	private GameObject BackgroundObj = null;

	private GameObject CardWindowBox = null;
	/// <summary>
	/// Original anchored position of the ButtonWindow captured in Awake before any tap moves it;
	/// SelectCardTapEvent subtracts its x when placing the plus/minus window beside a tapped
	/// material.
	/// </summary>
	private Vector2 startSelectBoxPosition = Vector2.zero;
	// カードオプションボタン
	private GameObject OptionButtonObj = null;
	// デッキから外すボタン
	private GameObject removeDeckButton = null;
	// カードの最大所持数
	private int stockCardMaxNum = 0;

	/// <summary>
	/// These four references and uiScrollBar are filled lazily by the check* methods, which cache
	/// the first successful GameObject.Find so later calls skip the search.
	/// </summary>
	private GameObject cardDetailWindow = null;
	private GameObject dragScrollView = null;
	private GameObject noCardDialog = null;
	private GameObject uiTable = null;
	private Scrollbar uiScrollBar = null;

	/// <summary>
	/// 素材の選択ウィンドウを開いているカード
	/// </summary>
	private CardSprite tmpCardSprite = null;

	/// <summary>
	/// 表示中のタブ (1: カード, 2: 素材)
	/// </summary>
	public int nTabId = 1;

	/// <summary>
	/// 最終スクロールビューバー値
	/// </summary>
	private float lastScrollValue = 1.0f;

	/// <summary>
	/// Debounce flag for footer buttons: each handler sets it false when it acts and LateUpdate
	/// sets it back to true, so at most one footer click per frame is processed.
	/// </summary>
	private bool isAllowClick = true;

	/// <summary>
	/// 長押しでカード詳細を表示中かどうかのフラグ
	/// </summary>
	private bool IsAllowTap;

	/// <summary>
	/// Whether the selected cards' costs are already taken from AllowCardCost.
	/// </summary>
	private bool isSelectedCostApplied = false;

	/// <summary>
	/// Both controllers are fetched from this same GameObject in Awake; Start and Init call into
	/// the sort controller, so a missing MC_CardSort stops the screen from building.
	/// </summary>
	public MC_CardSort CardSortControllerInstance = null;
	public MC_CardSell CardSellDialogControllerInstance = null;

	/// <summary>
	/// カード一覧で選択されたカードのリスト
	/// </summary>
	public List<int> tmpSelectedUserCardList = null;
	/// <summary>
	/// カード一覧で選択された砂のインスタンスのリスト
	/// </summary>
	public Dictionary<int, int> tmpSelectedUserMaterialList = null;

	/// <summary>
	/// 表示している CardSprite の Id をキー、 UserCard を値とするディクショナリ
	/// </summary>
	public Dictionary<int, UserCard> selectedUserCardDic = new Dictionary<int, UserCard>();
	/// <summary>
	/// 表示している UserCard の Id をキー、 CardSprite を値とするディクショナリ
	/// </summary>
	public Dictionary<int, CardSprite> selectedCardSpriteComponentDic = new Dictionary<int, CardSprite>();
	/// <summary>
	/// 選択された CardSprite のインスタンスのリスト
	/// </summary>
	public List<CardSprite> SelectedCardSpriteComponentList { get; private set; }
	/// <summary>
	/// カードテーブルに並ぶカードスプライトのリスト
	/// </summary>
	public List<CardSprite> CardSpriteComponentList { get; private set; }

	/// <summary>
	/// カードのカテゴリを表現する列挙。
	/// </summary>
	/// <remarks>このリストの順番は MC_CardSort.cs 内にあるボタンオブジェクトの名前に対応しています。</remarks>
	public enum CardCategory : int{
		/// <summary>
		/// 通常カード
		/// </summary>
		Normal = 0,
		/// <summary>
		/// 限界突破
		/// </summary>
		LimitBreak,
		/// <summary>
		/// 合成用カード
		/// </summary>
		Mix,
		/// <summary>
		/// おつかい
		/// </summary>
		Gold,
	}

	/// <summary>
	/// カードの属性を表現する列挙。
	/// </summary>
	/// <remarks>このリストの順番は MC_CardSort.cs 内にあるボタンオブジェクトの名前に対応しています。</remarks>
	public enum CardAttribute : int{
		/// <summary>
		/// 未選択
		/// </summary>
		None = 0,
		/// <summary>
		/// 火属性
		/// </summary>
		Red,
		/// <summary>
		/// 水属性
		/// </summary>
		Blue,
		/// <summary>
		/// 木属性
		/// </summary>
		Green,
		/// <summary>
		/// 光属性
		/// </summary>
		Yellow,
		/// <summary>
		/// 闇属性
		/// </summary>
		Black,
	}

	/// <summary>
	/// カードのレア度を表現する列挙
	/// CARD.CSV に定義されている「レア度 (RARITY)」と一致します。
	/// </summary>
	public enum CardRarity : int {
		/// <summary>
		/// none
		/// </summary>
		None = 0,
		/// <summary>
		/// N
		/// </summary>
		Normal,
		/// <summary>
		/// N+
		/// </summary>
		NormalPlus,
		/// <summary>
		/// R
		/// </summary>
		Rare,
		/// <summary>
		/// R+
		/// </summary>
		RarePlus,
		/// <summary>
		/// SR
		/// </summary>
		SRare,
		/// <summary>
		/// SR+
		/// </summary>
		SRarePlus,
		/// <summary>
		/// SSR
		/// </summary>
		SSRare,
		/// <summary>
		/// SSR+
		/// </summary>
		SSRarePlus,
		/// <summary>
		/// 終端
		/// </summary>
		MAX
	}

	/// <summary>
	/// Chosen by the caller and held in eCardListType; it selects the navigation title in Init,
	/// whether the card/material tabs are visible, which component receives a cell tap in
	/// _setShortAction, and how book cells are drawn.
	/// </summary>
	public enum CardListType : int {
		CardBook = 0,
		CardBox,
		CardLimitBreak,
		CardLimitBreakConfirm,
		CardLimitBreakSelect,
		CardSelect,
		CardSell,
		CardStrengthen,
		CardStrengthenConfirm,
		CardStrengthenSelect,
		CardPower,
		CardPowerConfirm,
		CardPowerSelect,
		EditDeck,
		EditDeckMulti,
		EditDeckSelect,
		DeckSelect,
		PvPEditDeck,
		PvPEditDeckMulti,
		PvPEditDeckSelect,
		PvPMenu,
		RaidEditDeck,
		RaidEditDeckMulti,
		RaidEditDeckSelect,
		RaidMenu,
	}

	/// <summary>
	/// カードリスト上に表示するカードパラメータの値ラベル表現の列挙
	/// </summary>
	public enum CardViewLabelType : int {
		/// <summary>
		/// カードパラメータ非表示
		/// </summary>
		None,
		/// <summary>
		/// 攻撃力
		/// </summary>
		Attack,
		/// <summary>
		/// 防御力
		/// </summary>
		Defense,
		/// <summary>
		/// HP
		/// </summary>
		HP,
		/// <summary>
		/// コスト
		/// </summary>
		Cost,
		/// <summary>
		/// レア度
		/// </summary>
		Rarity,
		/// <summary>
		/// お気に入り
		/// </summary>
		Favorite,
		/// <summary>
		/// 獲得日時
		/// </summary>
		GotDate,
		/// <summary>
		/// レベル
		/// </summary>
		Level,
		/// <summary>
		/// カード図鑑ID(未入手は非表示)
		/// </summary>
		BookId,
		/// <summary>
		/// カード図鑑ID
		/// </summary>
		Id,
		/// <summary>
		/// カードネーム
		/// </summary>
		Name,
		/// <summary>
		/// カードキャラ種別
		/// </summary>
		Type,
	}

	/// <summary>
	/// setupCardSpriteComponent assigns None to cards whose owner state is unknown and OK to every
	/// other card, so unknown book entries stay silent when tapped.
	/// </summary>
	public enum ClickSoundType : int {
		None = 0,
		OK,
		Cancel,
	}

	/// <summary>
	/// UserCard の配列の参照
	/// </summary>
	/// <remarks>CardStockScene.cs が管理しているインスタンスです。
	/// 所有カードをソートやフィルタを適用して CardListScene.cs で利用するための中間的な配列です。</remarks>
	public List<UserCard> ActiveUserCard { get; set; }
	/// <summary>
	/// CardBookScene.cs で表示するためのカードリスト
	/// </summary>
	public List<UserCard> ShowCardList { get; set; }

	/// <summary>
	/// 外部から受け取った選択済みの UserCard の配列の参照。
	/// </summary>
	public List<UserCard> SelectedUserCardList { get; set; }
	/// <summary>
	/// 外部から受け取った選択済みの砂のディクショナリ
	/// </summary>
	public Dictionary<int, int> SelectedUserMaterialList { get; set; }

	/// <summary>
	/// Owned material items keyed by item id (the ReinforcedMaterialItem values); NUM is the owned
	/// count. Init loads it once when null, ChangeMaterialList reloads it on every switch to the
	/// material tab, and GetItemList, setCardSelectPlus and the limit-break checks read from it.
	/// </summary>
	public Dictionary<int, L_ITEM_LIST> materialList { get; set; }

	/// <summary>
	/// デッキ編成でセットされているデッキのID
	/// </summary>
	public int SelectedDeckId { get; set; }
	/// <summary>
	/// PvPデッキ編成でセットされているデッキのID
	/// </summary>
	public int SelectedPvPDeckId { get; set; }
	/// <summary>
	/// PvPデッキ編成でセットされているデッキのGroupID
	/// </summary>
	public int SelectedPvPGroupId { get; set; }
	/// <summary>
	/// レイドデッキ編成でセットされているデッキのID
	/// </summary>
	public int SelectedRaidDeckId { get; set; }

	/// <summary>
	/// "NEW"状態にあるカードの表示に利用する画像
	/// </summary>
	public Sprite NewMark { get; set; }
	/// <summary>
	/// デッキに編成済みのカードの表示、または未選択だが編成済みの表示に利用する画像
	/// </summary>
	public Sprite UsedInDeckMark { get; set; }
	/// <summary>
	/// 選択済みで編成済みのカードの表示に利用する画像
	/// </summary>
	public Sprite SelectUsedInDeckMark { get; set; }
	/// <summary>
	/// お気に入りカードの表示に利用する画像
	/// </summary>
	public Sprite FavoriteMark { get; set; }
	/// <summary>
	/// カード一覧画面のカードにチェック済みの表示を行う画像
	/// </summary>
	public Sprite CheckedMark { get; set; }
	/// <summary>
	/// カード一覧画面のカードにチェック済みの表示を行う画像(砂材料用)
	/// </summary>
	public Sprite CheckedMarkMaterial { get; set; }
	/// <summary>
	/// デッキ編成で選択しているカード
	/// </summary>
	public UserCard SelectedCardInDeck { get; set; }
	/// <summary>
	/// PvPデッキ編成で選択しているカード
	/// </summary>
	public UserCard SelectedCardInPvPDeck { get; set; }
	/// <summary>
	/// 強化・限界突破の対象として選択しているカード
	/// </summary>
	public UserCard SelectedCardInStrengthen { get; set; }

	/// <summary>
	/// カードデッキ選択時に、選択できるカードの上限枚数に利用する変数
	/// </summary>
	public int SelectedCardMaxCount { get; set; }

	/// <summary>
	/// カードの削除ボタンに登録するイベント
	/// </summary>
	public System.Action OnRemoveDeckButtonClickEvent { get; set; }

	/// <summary>
	/// カード選択フッタの OK ボタンタップ時に呼び出すデリゲート
	/// </summary>
	public System.Action OnCardSelectOkButtonClickAction = null;
	/// <summary>
	/// カード選択フッタのリセットボタンタップ時に呼び出すデリゲート
	/// </summary>
	public System.Action OnCardSelectClearButtonClickAction = null;
	public System.Action OnCardSellSelectClearButtonClickAction = null;
	public System.Action OnCardSellButtonClickAction = null;
	public System.Action OnDeckMultiSelectOkButtonClickAction = null;

	/// <summary>
	/// 選択済みのデッキ中のカードに色付けを行うかどうか
	/// </summary>
	public bool IsShowSelectedDeckMark { get; set; }
	/// <summary>
	/// 選択済みのPvPデッキ中のカードに色付けを行うかどうか
	/// </summary>
	public bool IsShowSelectedPvPDeckMark { get; set; }
	/// <summary>
	/// デッキで既に利用しているカードに色付けを行うかどうか
	/// </summary>
	/// <remarks>この値は同時に DeckEdit 上で IsMultiDeck を true にしないと画像が読み込まれない。</remarks>
	public bool IsShowUsedDeckMark { get; set; }
	/// <summary>
	/// PvPデッキで既に利用しているカードに色付けを行うかどうか
	/// </summary>
	/// <remarks>この値は同時に PvPDeckEdit 上で IsPvPMultiDeck を true にしないと画像が読み込まれない。</remarks>
	public bool IsShowUsedPvPDeckMark { get; set; }
	/// <summary>
	/// 残りコスト値に応じてカードをグレーアウトさせるかどうか
	/// </summary>
	public bool IsCostCheck { get; set; }
	/// <summary>
	/// 外部から受け取った残りコスト値
	/// </summary>
	public int AllowCardCost { get; set; }

	/// <summary>
	/// 編成が複数枚行える画面かを判定するプロパティ
	/// </summary>
	public bool IsMultiDeck { get; set; }

	/// <summary>
	/// カードデッキの削除ボタンをシーンに応じて表示する場合に利用するフラグ
	/// </summary>
	public bool IsShowRemoveDeckButton { get; set; }
	/// <summary>
	/// 指定した枚数までカード選択を許可するかどうか
	/// </summary>
	public bool IsGrayOutCardToSelectLimit { get; set; }
	/// <summary>
	/// スクロールビュー(RectTransform-ScrollRect)の参照を返すプロパティ
	/// </summary>
	public UnityEngine.UI.ScrollRect UiScrollView { get; private set; }
	/// <summary>
	/// お気に入りに登録などのカードを選択できないようにする場合に利用するフラグ
	/// </summary>
	public bool DenySelectFavoriteCards { get; set; }
	/// <summary>
	/// デッキに編成中のカードを選択できないようにする場合に利用するフラグ
	/// </summary>
	public bool DenySelectUsedDeckCards { get; set; }
	/// <summary>
	/// PvPデッキに編成中のカードを選択できないようにする場合に利用するフラグ
	/// </summary>
	public bool DenySelectUsedPvPDeckCards { get; set; }

	/// <summary>
	/// StockCardNumHeader の表示制御フラグ(カードリスト【所持カード】)
	/// </summary>
	public bool IsShowStockCardNumHeader { get; set; }
	/// <summary>
	/// CardBookHeader の表示制御フラグ(カードリスト【全てのカード】)
	/// </summary>
	public bool IsShowCardBookHeader { get; set; }

	/// <summary>
	/// CardInfoFooter の表示制御フラグ(カードリスト)
	/// </summary>
	public bool IsShowCardInfoFooter { get; set; }
	/// <summary>
	/// CardSelectFooter の表示制御フラグ(カードリスト、戦力強化)
	/// </summary>
	public bool IsShowCardSelectFooter { get; set; }
	/// <summary>
	/// CardSellFooter の表示制御フラグ(カードリスト【所持カード】)
	/// </summary>
	public bool IsShowCardSellFooter { get; set; }
	/// <summary>
	/// DeckMultiSelectFooter の表示制御フラグ(カードリスト、戦力強化)
	/// </summary>
	public bool IsShowDeckMultiSelectFooter { get; set; }

	/// <summary>
	/// シーン再起前に CardList を破棄する場合に利用するフラグ
	/// </summary>
	public bool IsClearSelectCards { get; set; }

	/// <summary>
	/// カードリストのタイプ
	/// </summary>
	public string ListType { get; set; }

	/// <summary>
	/// 戦力強化にてカード選択数制限超え時にカード選択不可にするフラグ
	/// </summary>
	public bool IsSelectCardLimit { get; set; }
	/// <summary>
	/// 遷移時フラグ
	/// </summary>
	public bool IsTempMoveScene { get; set; }

	/// <summary>
	/// カードボックスからカード詳細のお気に入り登録 button を見せるかどうかのフラグ
	/// </summary>
	public bool IsShowCardDetailFavoriteButton { get; set; }

	/// <summary>
	/// Screen purpose that picks the gray-out rules; None applies only the generic selection,
	/// favorite, deck and cost rules.
	/// </summary>
	public E_CARD_SCENE eSceneId = E_CARD_SCENE.None;
	/// <summary>
	/// Defaults to CardBox, so a caller that never sets it gets the card box title, hidden tabs and
	/// the detail-window tap handler.
	/// </summary>
	public CardListType eCardListType = CardListType.CardBox;

	/// <summary>
	/// Card ids of the material cards; ChangeMaterialList narrows it per scene, and the selection
	/// counters use Array.IndexOf against it to leave material cards out of the count of ordinary
	/// selected cards.
	/// </summary>
	private int[] materialArray = new int[]{
		(int) ReinforcedMaterialCard.GoldJaxy,
		(int) ReinforcedMaterialCard.HighGoldJaxy,
		(int) ReinforcedMaterialCard.KingGoldJaxy,
		(int) ReinforcedMaterialCard.MetalJaxy,
		(int) ReinforcedMaterialCard.HighMetalJaxy,
		(int) ReinforcedMaterialCard.KingMetalJaxy,
		(int) ReinforcedMaterialCard.SrHighAngelJaxy,
		(int) ReinforcedMaterialCard.SrPlusHighAngelJaxy,
		(int) ReinforcedMaterialCard.SsrQueenAngelJaxy,
		(int) ReinforcedMaterialCard.SsrPlusQueenAngelJaxy,
		(int) ReinforcedMaterialCard.GodMetalJaxy
	};

	/// <summary>
	/// 初回表示 ?
	/// </summary>
	private bool isInit = true;

	// 砂の種類
	public enum ReinforcedMaterialCard : int {
		/// <summary>
		/// Card master ids of the material cards; each name pairs with the ReinforcedMaterialItem
		/// value of the same name, and GetItemList, setCardSelectPlus and setCardSelectMinus
		/// convert a card id to its item id through that pairing.
		/// </summary>
		MetalJaxy				= 1000007,
		HighMetalJaxy			= 1000008,
		KingMetalJaxy			= 1000009,
		GodMetalJaxy			= 1000018,
		GoldJaxy				= 1000004,
		HighGoldJaxy			= 1000005,
		KingGoldJaxy			= 1000006,
		SrHighAngelJaxy			= 1000010,
		SrPlusHighAngelJaxy		= 1000011,
		SsrQueenAngelJaxy		= 1000012,
		SsrPlusQueenAngelJaxy	= 1000013
	};

	/// <summary>
	/// 強化用カードEXP定義
	/// </summary>
	public enum ReinforcedMaterialExp : int {
		/// <summary>
		/// EXP granted per unit in the dictionary overload of CalcMixExp, before any bonus; for
		/// example two HighMetalJaxy with a bonus of 1.5 give floor(720 × 2 × 1.5) = 2160.
		/// </summary>
		MetalJaxy				= 360,
		HighMetalJaxy			= 720,
		KingMetalJaxy			= 1800,
		GodMetalJaxy			= 18000,
		GoldJaxy				= 192,
		HighGoldJaxy			= 428,
		KingGoldJaxy			= 1713,
		SrHighAngelJaxy			= 720,
		SrPlusHighAngelJaxy		= 1080,
		SsrQueenAngelJaxy		= 1800,
		SsrPlusQueenAngelJaxy	= 7200
	};

	/// <summary>
	/// 強化用アイテムID定義
	/// </summary>
	public enum ReinforcedMaterialItem : int {
		/// <summary>
		/// Item ids used as keys of materialList and SelectedUserMaterialList;
		/// GetMaterialIdtoCardId and GetCardIdtoMaterialId hard-code the same pairs with the card
		/// ids above.
		/// </summary>
		MetalJaxy				= 810,
		HighMetalJaxy			= 811,
		KingMetalJaxy			= 812,
		GodMetalJaxy			= 813,
		GoldJaxy				= 820,
		HighGoldJaxy			= 821,
		KingGoldJaxy			= 822,
		SrHighAngelJaxy			= 830,
		SrPlusHighAngelJaxy		= 831,
		SsrQueenAngelJaxy		= 832,
		SsrPlusQueenAngelJaxy	= 833
	};

	#endregion

	#region structure

	/// <summary>
	/// Sprite base names; every load appends ".png" and reads them from the "uiparts" asset bundle
	/// held by AssetBundleMng.
	/// </summary>
	private struct ResourceName
	{
		public const string NewMarkFile = "_UI_StatusIcon_New";
		public const string UsedInDeckMarkFile = "_UI_StatusIcon_Active";
		public const string SelectUsedInDeckMarkFile = "_UI_StatusIcon_Select";
		public const string FavoriteMarkFile = "Costume_Recycle_Icon_Lock";
		public const string CheckedMarkFile = "Card_Enhance_Select_CardFrame";
		public const string ChekedMarkFileMaterial = "Card_Enhance_Select_CardFrame_Material";
		public const string RemoveDeckButtonFile = "Card_CardSelect_Cancel";
		public const string ScrollBarBackground = "_UI_ScrollBar_Black";
		public const string ScrollBarForeground = "_UI_ScrollBar_White";
		public const string StockCardNumBackground = "_UI_Number_Background";
		public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";
		public const string CardFooterBackground = "_UI_Dialog_S_Background";
		public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";
		public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";
		public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";
		public const string CardEnhanceCardIconEXP = "Card_Enhance_Card_Icon_EXP";
		public const string CardBoxSecret = "Card_Card_Box_Secret";
		public const string UIHeaderGaugeBackground = "_UI_Header_Gauge_Background";
		public const string UIHeaderGaugeStamina = "_UI_Header_Gauge_Stamina";
		public const string UIHeaderGaugeStaminaForeground = "_UI_Header_Gauge_Stamina_Foreground";
	}

	private struct TextName
	{
		public const string Sort = "Sort";
		public const string SortButton = "SortButtonText";
	}

	#endregion

	#region MonoBehaviours

	/// <summary>
	/// Caches scene references and hides the material plus/minus window and its background.
	/// GameObject.Find only returns active objects, so "Scroll View", "CardTable" and
	/// "CardSelectBox" must be active when Awake runs, and CardSelectBox must have a ButtonWindow
	/// child or the position read throws.
	/// </summary>
	void Awake()
	{
		// The count label is optional here; when the object or its "Text" child is missing,
		// SetStockCardNumLabelText simply writes nothing.
		if( StockCardNumLabelsObject != null ) {
			Transform labelTransform = StockCardNumLabelsObject.gameObject.transform.Find( StockCardNumLabelObjectName );
			if( labelTransform != null ) {
				stockCardNumLabel = labelTransform.GetComponent<Text>();
			}
		}

		// The tab id is mirrored into the MC_GameMaster singleton, so other components reading the
		// global value see the card tab as well.
		nTabId = 1;
		Singleton< MC_GameMaster >.getInstance.nTabId = 1;
		IsSelectCardLimit = false;
		CardSortControllerInstance = gameObject.GetComponent<MC_CardSort>();
		CardSellDialogControllerInstance = gameObject.GetComponent<MC_CardSell>();
		// Each of these Find results is later dereferenced without a check, so a rename in the
		// scene shows up as a NullReferenceException in Start or Init.
		CardScrollViewObj = GameObject.Find( "Scroll View" );
		CardTableObj = GameObject.Find( "CardTable" );
		CardSelectObj = GameObject.Find( "CardSelectBox" );
		BackgroundObj = transform.Find( "Background" ).gameObject;
		// Read before anything moves the window, so it is the prefab layout position that
		// SelectCardTapEvent measures from.
		startSelectBoxPosition = CardSelectObj.transform.Find( "ButtonWindow" ).GetComponent< RectTransform >().anchoredPosition;
		CardWindowBox = CardSelectObj.transform.Find( "ButtonWindow" ).gameObject;
		// The window and its dimming background stay hidden until a material is tapped on the
		// material tab.
		CardSelectObj.SetActive( false );
		BackgroundObj.SetActive( false );
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	public void Start() {
		// A caller may hand in ActiveUserCard before Start; only when it is still null does the
		// screen load its own source, the book list for ListType "CardBook" and otherwise the
		// owned cards with their deck membership.
		if( ActiveUserCard == null ) {
			if( ListType == "CardBook" ) {
				ActiveUserCard = GetCardBookList();
			} else {
				ActiveUserCard = GetUserCardList();
			}
			// The virtualized table is sized to the whole source list here; setupCardList later
			// resizes it to the filtered count.
			if( CardTableObj.GetComponent<ItemControllerLimited>() != null ) {
				CardTableObj.GetComponent<ItemControllerLimited>().max = ActiveUserCard.Count;
			}

			// Cached once here; setupCardList and the tab switches fetch it again only while the
			// cached value is 0.
			stockCardMaxNum = GetCardMaxStockCount();
		}

		// Sell screens take the selection limit from the CARD_SELL_LIMIT_NUM common setting;
		// int.Parse throws when the setting is missing or not numeric, and a value of 0 is
		// replaced by 100.
		if( ListType == "CardSell" ) {
			string cardSellLimitNum = Singleton< MC_CommonSetting >.getInstance.Get( "CARD_SELL_LIMIT_NUM" );
			SelectedCardMaxCount = int.Parse( cardSellLimitNum );
			if( SelectedCardMaxCount == 0 ) {
				SelectedCardMaxCount = 100;
			}
		}

		// この画面の起動直後には確定していないものとして処理を行う

		selectedUserCardDic = new Dictionary<int, UserCard>();
		// Selection lookups are rebuilt empty on every Start so sprite references from an earlier
		// run are not kept.
		selectedCardSpriteComponentDic = new Dictionary<int, CardSprite>();
		SelectedCardSpriteComponentList = new List<CardSprite>();

		// Lists handed in by a caller are kept as they are; only missing ones are created, so an
		// external selection survives into setup.
		if( SelectedUserCardList == null ) {
			SelectedUserCardList = new List<UserCard>();
		}

		if( SelectedUserMaterialList == null ) {
			SelectedUserMaterialList = new Dictionary<int, int>();
		}

		if( tmpSelectedUserCardList == null ) {
			tmpSelectedUserCardList = new List<int>();
		}

		if( tmpSelectedUserMaterialList == null ) {
			tmpSelectedUserMaterialList = new Dictionary<int, int>();
		}

		CardSpriteComponentList = new List<CardSprite>();

        // The UI bundle is fetched once and reused below for the remove-deck button sprite.
        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = null;

		//テキスト情報登録
		GameObject obj = transform.Find ("Content").transform.Find ("NoCardDialog").gameObject;
		// Writes the localized "no card" message into the first Text under Content/NoCardDialog.
		if (obj != null) {
			//オブジェクトテキスト検索
			setLabelText (obj, Singleton< MC_CommonText >.getInstance.Get( "Message_NoCard" ));
		}
		// Listeners are cleared before one is added so that repeated Start calls do not stack
		// handlers; the button stays hidden until Init finds IsShowRemoveDeckButton set.
		removeDeckButton = GameObject.Find ("CardTable").transform.Find ("RemoveDeckButton").gameObject;
		if (removeDeckButton != null) {
			removeDeckButton.GetComponent<Button> ().onClick.RemoveAllListeners ();
			removeDeckButton.GetComponent<Button> ().onClick.AddListener (() => {
				onRemoveDeckButtonClickEvent (removeDeckButton);
			}
			);
			sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.RemoveDeckButtonFile) );
			removeDeckButton.GetComponent<Image> ().sprite = sprite;
			removeDeckButton.SetActive (false);
		}

		// SetSort applies the stored sort settings before the first build, and the sort window's
		// OK callback reruns setupSort so a new filter or order rebuilds the list.
		CardSortControllerInstance.Init ();
		CardSortControllerInstance.SetSort ();
		CardSortControllerInstance.OnOkButtonClickCallBackAction  = () => {
			StartCoroutine( setupSort () );
		};

		// Only sell screens initialise the sell confirmation dialog; elsewhere the dialog object
		// is deactivated when it can be found.
		if ( IsShowCardSellFooter ) {
			CardSellDialogControllerInstance.Init ();
		} else {
			//UIParnetを取得して表示を消す
			if (GameObject.Find ("CardSellConfirmDialog") != null) {
				GameObject.Find ("CardSellConfirmDialog").SetActive (false);
			}
		}

		// Preloads the mark sprites so they are ready before any cell is drawn.
		loadCardModelAsset ();
	}

	/// <summary>
	/// Main reconfiguration entry, called by each screen after setting its flags, list type and
	/// scene id. Its order matters: mark sprites, title, tab sprites and visibility, material list,
	/// cached lookups, sprite pool, one-time footer text, header position, footers, optional
	/// selection clearing, and finally either the no-card dialog or setupSort.
	/// </summary>
	public void Init() {

		AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.StockCardNumBackground) );
		//各表示を更新
		isAllowClick = true;
		loadCardModelAsset ();

		// Sets the navigation title from the list type; types without a case keep whatever title
		// text was already shown.
		switch (eCardListType) {
		case CardListType.CardStrengthen:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardStrengthen" );
			break;
		case CardListType.CardStrengthenSelect:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardSelect" );
			break;
		case CardListType.CardLimitBreak:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardLimitBreak" );
			break;
		case CardListType.CardLimitBreakSelect:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardSelect" );
			break;
		case CardListType.CardSell:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardSell" );
			break;
		case CardListType.CardBook:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardBook" );
			break;
		case CardListType.CardBox:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardBox" );
			break;
		case CardListType.EditDeck:
		case CardListType.EditDeckMulti:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_EditDeck" );
			break;
		case CardListType.PvPEditDeck:
		case CardListType.PvPEditDeckMulti:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_EditPvPDeck" );
			break;
		case CardListType.CardPower:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text> ().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardPower" );
			break;
		case CardListType.CardPowerSelect:
			gameObject.transform.Find ( "NavigationBar" ).transform.Find (StockCardNumLabelObjectName).GetComponent<Text>().text = Singleton< MC_CommonText >.getInstance.Get( "Title_CardSelect" );
			break;
		}

		// The off sprite becomes the button image and the on sprite becomes its disabled sprite;
		// the active tab is made non-interactable below, so it is the one drawn with the on
		// sprite.
		var tabSpriteState = new UnityEngine.UI.SpriteState();
		sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "card_tab_off") );
		transform.Find ("CardButton").GetComponent<Image> ().sprite = sprite;
		tabSpriteState.disabledSprite = sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "card_tab_on") );
		transform.Find ("CardButton").GetComponent<Button> ().spriteState = tabSpriteState;

		sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "sozai_tab_off") );
		transform.Find ("MaterialButton").GetComponent<Image> ().sprite = sprite;
		tabSpriteState.disabledSprite = sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "sozai_tab_on") );
		transform.Find ("MaterialButton").GetComponent<Button> ().spriteState = tabSpriteState;


		// Card tab (1) disables CardButton and material tab (2) disables MaterialButton, which
		// both blocks re-selecting the current tab and shows it as selected.
		if (nTabId == 1) {
			transform.Find ("CardButton").GetComponent<Button> ().interactable = false;
			transform.Find ("MaterialButton").GetComponent<Button> ().interactable = true;

		} else if (nTabId == 2) {
			transform.Find ("CardButton").GetComponent<Button> ().interactable = true;
			transform.Find ("MaterialButton").GetComponent<Button> ().interactable = false;
		}

		// The listed types fall through to one shared branch that hides both tab buttons; every
		// other type, such as the select and sell screens, shows them.
		switch (eCardListType) {
		case CardListType.CardPower:
		case CardListType.EditDeck:
		case CardListType.EditDeckMulti:
		case CardListType.PvPEditDeck:
		case CardListType.PvPEditDeckMulti:

		case CardListType.CardBook:
		case CardListType.CardBox:
		case CardListType.CardLimitBreak:
		case CardListType.CardStrengthen:
			transform.Find ("CardButton").gameObject.SetActive (false);
			transform.Find ("MaterialButton").gameObject.SetActive (false);
			break;
		default:
			transform.Find ("CardButton").gameObject.SetActive (true);
			transform.Find ("MaterialButton").gameObject.SetActive (true);
			break;
		}

		// Loaded only when no caller supplied a list, so an externally assigned material list is
		// kept across Init calls.
		if (materialList == null) {
			materialList = gameObject.GetComponent<MC_CardSort> ().getMaterialList ();
		}

		// Each check call caches its scene object on first success; later calls cost nothing.
		checkUiScrollView();
		checkNoCardDialog();
		checkCardDetailWindow();
		checkDragScrollView();
		checkUiTable();
		checkUiScrollBar();

		// Fills the CardSprite pool from the table's children on first use; later Init calls reuse
		// the same pooled cells.
		instantiateMemberVariable();

		// StockCardNumLabelsObject is dereferenced without a check, so it must be assigned in the
		// inspector.
		sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.StockCardNumBackground) );
		StockCardNumLabelsObject.GetComponent<Image>().sprite = sprite;
		//再起動時
		if (isInit) {
			//プレハブにテキストGSON仕込みにくかったのでここで設定
			settingObjects();
			// Footer button sprites, texts and the static value labels are set up only on the
			// first Init; later Init calls reuse them.
			isInit = false;
		}

		// Reapplies the plus and minus sprites of the material window and hides it with its
		// background so no old material selection window stays open.
		if (CardSelectObj != null) {
			((Image)CardSelectObj.transform.Find ("ButtonWindow").transform.Find ("Plus").GetComponent<Image> ()).sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "plus_btn") );
			((Image)CardSelectObj.transform.Find ("ButtonWindow").transform.Find ("Minus").GetComponent<Image> ()).sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "minus_btn") );
			CardSelectObj.SetActive (false);
			BackgroundObj.SetActive (false);
		}
		// CardInfoFooter is looked up again under SceneFooter, which replaces any inspector
		// reference.
		SceneHeader = gameObject.transform.Find ("SceneHeader").gameObject;
		CardInfoFooter = gameObject.transform.Find ("SceneFooter").transform.Find ("CardInfoFooter").gameObject;
		// Header placement is adjusted only for the card box and book screens, using height
		// divided by width compared against MC_Def.SCREEN_SIZE_ASPECT_MAX.
		if (eCardListType == CardListType.CardBox || eCardListType == CardListType.CardBook) {
			float aspect = (float)Screen.height / (float)Screen.width;

			if (MC_Def.SCREEN_SIZE_ASPECT_MAX < aspect) {
				//3:4未満縦長
				SceneHeader.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (114, 188);
			} else {
				//16:9など
				SceneHeader.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (114, 187);
			}
		}
		// Every footer and the sort window is switched off first, then the flags below switch on
		// just the ones this screen wants.
		TurnOffCardInfoFooter ();
		TurnOffCardSelectFooter ();
		TurnOffCardSellFooter ();
		gameObject.GetComponent<MC_CardSort> ().HideCardSortWindow ();

		// Deck and strengthen targets are dropped when the screen does not show them, so setup
		// does not append a card that this screen will not mark.
		if( IsShowSelectedDeckMark == false ) {
			SelectedCardInDeck = null;
		}
		if( IsShowSelectedPvPDeckMark == false ) {
			SelectedCardInPvPDeck = null;
		}
		if( IsShowCardSelectFooter == false ) {
			SelectedCardInStrengthen = null;
		}

		// Either count header shows the same label object; only the owned-card header refreshes
		// the stock maximum, since the book header counts owned over listed cards.
		if( (IsShowStockCardNumHeader || IsShowCardBookHeader) ) {
			TurnOnStockCardNumLabel();
			if( IsShowStockCardNumHeader ) {
				stockCardMaxNum = GetCardMaxStockCount();
			}
		} else {
			TurnOffStockCardNumLabel();
		}
		// SetScrollViewBottomAnchor is called with each visible footer; it searches for
		// "ScrollView" and changes nothing else.
		if( IsShowCardInfoFooter ) {
			TurnOnCardInfoFooter();
			SetScrollViewBottomAnchor( CardInfoFooter );
		} else {
			TurnOffCardInfoFooter();
		}
		if( IsShowCardSelectFooter ) {
			TurnOnCardSelectFooter();
			SetScrollViewBottomAnchor( CardSelectFooter );
		} else {
			TurnOffCardSelectFooter();
		}
		if( IsShowCardSellFooter ) {
			TurnOnCardSellFooter();
			SetScrollViewBottomAnchor( CardSellFooter );
		} else {
			TurnOffCardSellFooter();
		}
		if( IsShowDeckMultiSelectFooter ) {
			TurnOnDeckMultiSelectFooter();
		} else {
			TurnOffDeckMultiSelectFooter();
		}

		// Selections are cleared for a fresh entry but kept when the screen is shown again after a
		// temporary move, which IsTempMoveScene marks.
		if( IsClearSelectCards && IsTempMoveScene == false ) {
			ClearSelectedCards();
		}

		// An empty pool means there are no cells to fill, so the no-card dialog is shown and no
		// sort runs.
		if( CardSpriteComponentList == null || CardSpriteComponentList.Count == 0 ) {
			ShowNoCardDialog();
		} else {

			// The sort button label embeds the current sort type's name through the SortButtonText
			// template.
			string buttonText = Singleton< MC_CommonText >.getInstance.Get( "SortButtonText", MC_CardSort.GetCardSortLabelText( CardSortControllerInstance.SelectedSortType ) );
			gameObject.transform.Find ( "NavigationBar" ).transform.Find ("OptionButton").transform.Find (StockCardNumLabelObjectName).GetComponent< Text > ().text = buttonText;
			OptionButtonObj = gameObject.transform.Find( "NavigationBar" ).transform.Find ("OptionButton").gameObject;
			HideNoCardDialog();

			// The button is activated and then set from the same flag, so inside this branch it
			// always ends up visible.
			if( IsShowRemoveDeckButton ) {
				removeDeckButton.SetActive( true );
				if( removeDeckButton != null ) {
					removeDeckButton.SetActive( this.IsShowRemoveDeckButton );
				}
			}

			// Clearing the flag lets the setup coroutine take the selected cards' costs from
			// AllowCardCost once more for this build.
			isSelectedCostApplied = false;
			StartCoroutine( setupSort() );
		}

		// The temporary-move flag lasts for one Init only.
		IsTempMoveScene = false;
	}

	/// <summary>
	/// 配列を初期化する。
	/// </summary>
	private void instantiateMemberVariable()
	{
		// Creates whichever collections are still null; the selected lists may already come from a
		// caller.
		if( SelectedCardSpriteComponentList == null ) {
			SelectedCardSpriteComponentList = new List<CardSprite>();
		}
		if( SelectedUserCardList == null ) {
			SelectedUserCardList = new List<UserCard>();
		}
		if( SelectedUserMaterialList == null ) {
			SelectedUserMaterialList = new Dictionary<int, int>();
		}

		if( CardSpriteComponentList == null ) {
			CardSpriteComponentList = new List<CardSprite>();
		}
		// GetComponentsInChildren without the include-inactive argument returns only active cells,
		// so cells hidden when the pool is first filled are not added to it.
		if( CardSpriteComponentList.Count == 0 ) {
			var components = CardTableObj.GetComponentsInChildren<CardSprite>();
			for( int i = 0; i < components.Length; i ++ ) {
				CardSpriteComponentList.Add( components[i] );
			}
		}

		IsTempMoveScene = false;
	}

	/// <summary>
	/// Destroys the pooled cells, stores the scroll position and hides the footers that this screen
	/// had enabled.
	/// </summary>
	void OnDestroy(){
		disposeMemberVariable();
		SaveScrollBarValue();
		if( IsShowCardInfoFooter ) {
			TurnOffCardInfoFooter();
		}
		if( IsShowCardSelectFooter ) {
			TurnOffCardSelectFooter();
		}
		if( IsShowCardSellFooter ) {
			TurnOffCardSellFooter();
		}
		if( IsShowDeckMultiSelectFooter ) {
			TurnOffDeckMultiSelectFooter();
		}
	}

	/// <summary>
	/// Runs after every Update in the frame, so a footer button disabled by a click becomes usable
	/// again on the next frame.
	/// </summary>
	void LateUpdate() {
		if(isAllowClick == false) {
			isAllowClick = true;
		}
	}

	/// <summary>
	/// Returns every display and selection flag to its default, forces the card tab and clears the
	/// current selection, so the next screen can configure this list from a known state before
	/// calling Init.
	/// </summary>
	public void Initialize()
	{
		nTabId = 1;
		Singleton< MC_GameMaster >.getInstance.nTabId = 1;
		TurnOnStockCardNumLabel();
		IsShowSelectedDeckMark = false;
		IsShowSelectedPvPDeckMark = false;
		IsShowUsedDeckMark = false;
		IsShowUsedPvPDeckMark = false;
		IsCostCheck = false;
		IsShowRemoveDeckButton = false;
		IsGrayOutCardToSelectLimit = false;
		DenySelectFavoriteCards = false;
		DenySelectUsedDeckCards = false;
		DenySelectUsedPvPDeckCards = false;
		IsShowStockCardNumHeader = false;
		IsShowCardBookHeader = false;
		IsShowCardInfoFooter = false;
		IsShowCardSelectFooter = false;
		IsShowCardSellFooter = false;
		IsShowDeckMultiSelectFooter = false;
		IsClearSelectCards = false;

		// Clearing first means the footer refreshes below compute from empty selections.
		ClearSelectedCards();
		SetCardSelectFooterLabel( 0 );
		SetCardSellFooterLabel ();

		if( OptionButtonObj != null ) {
			OptionButtonObj.SetActive( true );
		}

		if( IsShowCardInfoFooter ) {
			TurnOffCardInfoFooter();
		}
		if( IsShowCardSelectFooter ) {
			TurnOffCardSelectFooter();
		}
		if ( IsShowCardSellFooter ) {
			TurnOffCardSellFooter();
		}
		if( IsShowDeckMultiSelectFooter ) {
			TurnOffDeckMultiSelectFooter();
		}
	}

	/// <summary>
	/// Shows or hides the list by sliding it with iTween over 0.2 seconds, to the origin or to x =
	/// 2000, instead of deactivating the GameObject, so Awake-time lookups and cached references
	/// stay valid.
	/// </summary>
	public void SetActive(bool isActive){
        if( isActive ){
			iTween.MoveTo(this.gameObject, new Vector3(0,0,0), 0.2f);
		}else {
			iTween.MoveTo(this.gameObject, new Vector3(2000,0,0), 0.2f);
		}
        // Every show or hide returns to the card tab, both locally and in MC_GameMaster.
        nTabId = 1;
        Singleton< MC_GameMaster >.getInstance.nTabId = 1;
	}
	#endregion

	#region private and protected methods
	/// <summary>
	/// Setups the sort.
	/// </summary>
	/// <returns>The sort.</returns>
	public IEnumerator setupSort() {
		// On multi-card deck screens with cost checking, the allowance is reloaded from the deck
		// editor's maximum cost, and the flag is cleared so setup takes the selected cards' costs
		// from it again.
		if( IsCostCheck && IsMultiDeck ) {
			GameObject deckEdit = GameObject.Find( "DeckEdit" );
			if( deckEdit != null ) {
				AllowCardCost = deckEdit.GetComponent< MC_Deck >().DeckMaxCost;
				isSelectedCostApplied = false;
			}
		}
		// A saved scroll value of 0 resets the bar to 1 before rebuilding, and
		// RecoveryScrollBarValue sets it back after the frame ends.
		if( lastScrollValue == 0 ) {
			ResetScrollBarValue();
		}
		// Filtering and sorting run at once; binding to cells happens in setup after the end of
		// the frame.
		setupCardList();

		StartCoroutine( setup() );

		if( lastScrollValue == 0 ) {
			StartCoroutine( RecoveryScrollBarValue() );
		}

		yield break;
	}

	/// <summary>
	/// Setups the card list.
	/// </summary>
	public void setupCardList() {
		// ソート処理
		CharacterType[] characterFilters = CardSortControllerInstance.selectedCardTypes;
		// The filters, the sort type and the order all come from the sort controller's current
		// state.
		CardAttribute[] attributeFilters = CardSortControllerInstance.selectedCardAttributeTypes;
		MC_CardSort.CardSortType cardSortType = CardSortControllerInstance.SelectedSortType;
		MC_CardSort.SortOrder sortOrder = CardSortControllerInstance.SelectedSortOrder;
        // Filters first and then sorts the filtered list, so the sort never touches cards that are
        // filtered out.
        ShowCardList = ApplyCardTypeFilter(ActiveUserCard, characterFilters, attributeFilters);
		ShowCardList = gameObject.GetComponent< MC_CardSort >().SortCardList( ShowCardList, cardSortType, sortOrder );

		//告知マーク処理
		if( IsShowCardBookHeader ) {
            // The book header counts owned entries over all listed ones, for example 12 owned of
            // 40 listed entries passes (12, 40) to the label.
            SetStockCardNumLabelText( ShowCardList.FindAll((UserCard cardData) => { return (MC_Def.CardOwnType)cardData.OwnType == MC_Def.CardOwnType.Owned; }).Count, ShowCardList.Count );
		} else if( IsShowStockCardNumHeader ) {
			// A cached maximum of 0 means it was never read, so it is fetched on demand; -1, which
			// means no status row, is kept and shown as "???".
			if( stockCardMaxNum == 0 ) {
				stockCardMaxNum = GetCardMaxStockCount();
			}
            SetStockCardNumLabelText( ShowCardList.Count, stockCardMaxNum );
		}
		// The table's item count follows the filtered list, not the full source list.
		CardTableObj.GetComponent<ItemControllerLimited>().max = ShowCardList.Count;
		CardTableObj.GetComponent<ItemControllerLimited>().OnPostSetupItems();
	}

	/// <summary>
	/// Setups the card list component.
	/// </summary>
	public void setupCardListComponent() {
		// Redraws the value labels and reapplies the limit and cost gray-outs on the existing
		// cells without rebinding card data.
		SetCardSpriteComponents( CardSpriteComponentList.ToArray (), IsShowRemoveDeckButton ? removeDeckButton : null, gameObject.GetComponent< MC_CardSort > ().GetCardViewLabelType ( gameObject.GetComponent< MC_CardSort > ().SelectedSortType ) );
		CheckGrayOutCardToSelectLimit();
		if( IsCostCheck ) {
			CheckCostGrayOut();
		}
	}

	/// <summary>
	/// Draws one card-book cell: known cards get their small card image and long press, unknown
	/// ones get the secret image, no interaction, no long press, and their loading icon removed.
	/// </summary>
	public void setupCardListBook( int index,GameObject cardObject )
	{
        AssetBundle ab;

		if (this.eCardListType == CardListType.CardBook)
		{
            cardObject.GetComponent<CardSprite> ().sSceneName = "CardBook";
			cardObject.GetComponent<Image> ().sprite = null;
			// OwnType Unkown marks book entries the player has never obtained; every other state
			// uses the real card art from AssetName, which int.Parse must be able to read.
			if ((MC_Def.CardOwnType)ShowCardList [index].OwnType != MC_Def.CardOwnType.Unkown) {
				cardObject.GetComponent<MC_Card> ().setup (MC_Def.E_CARD_TYPE.CARD_S, int.Parse (ShowCardList [index].AssetName));
				cardObject.GetComponent<LongPress>().enabled = true;
			} else {

                ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                Sprite sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CardBoxSecret) );
				cardObject.GetComponent<Image> ().sprite = sprite;
				cardObject.GetComponent<CardSprite> ().interactable = false;
				cardObject.GetComponent<LongPress>().enabled = false;
				cardObject.GetComponent<Image> ().color = new Color( cardObject.GetComponent<Image> ().color.r,cardObject.GetComponent<Image> ().color.g,cardObject.GetComponent<Image> ().color.b,255);

				Transform loadingIcon = cardObject.transform.Find("Loading");
				if( loadingIcon != null ) {
					GameObject.Destroy( loadingIcon.gameObject );
				}
			}
		}
	}

	/// <summary>
	/// カード一覧用のテーブルに登録されているカードオブジェクトのスクリプトにデータを渡して書き換えるメソッド
	/// </summary>
	/// <param name="cardObject">テーブルに登録されている UI オブジェクト</param>
	public void setupCardListObject( GameObject cardObject ) {
		// Rebinds tap and long-press handlers, restores the checked state from
		// SelectedUserCardList, runs the generic per-cell rules and then adds the scene-specific
		// gray-outs; setup calls it for every pooled cell.
		_setShortAction( cardObject );
		_setLongPressAction( cardObject );

		CardSprite cardSprite = cardObject.GetComponent< CardSprite >();

		cardSprite.sSceneName = "CardList";

		// Empty cells get their handlers but no state.
		if( cardSprite.CardData == null )
			return;

		//選択済み設定確認
		for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
			if( SelectedUserCardList[i].Id == cardSprite.CardData.Id ) {
				cardSprite.IsSelected = true;
				cardSprite.CardData.IsSelected = true;
				break;
			}
		}

		// On the card tab the checked mark is drawn with the card's position in
		// SelectedUserCardList as its index; unselected cards have their mark removed. The
		// material tab draws counts instead.
		if( this.nTabId != 2 ) {
			if( cardSprite.CardData.IsSelected ) {
				if( SelectedUserCardList != null ) {
					for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
						if( SelectedUserCardList[i].Id == cardSprite.CardData.Id ) {
							cardSprite.IsSelected = true;
							cardSprite.CardData.IsSelected = true;
							cardObject.GetComponent<MC_Card>().SetCheckedMark( cardObject, CheckedMark, i, true );
							break;
						}
					}
				}
			} else {
				cardSprite.IsSelected = false;
				cardSprite.CardData.IsSelected = false;
				cardObject.GetComponent<MC_Card>().SetCheckedMark( cardObject, CheckedMark, 0, false );
			}
		}

		setupCardSpriteComponent( cardSprite );



		// Strengthening greys out cards of a special category (Category > 0) and cards already at
		// MaxLevel.
		if( eSceneId == E_CARD_SCENE.STRENGTHEN ) {
			if( cardSprite.CardData != null ) {
				if( cardSprite.CardData.Category > 0 || cardSprite.CardData.Level == cardSprite.CardData.MaxLevel ) {
					cardSprite.gameObject.GetComponent< MC_Card >().setGrayout( true );
					cardSprite.AllowSelect = false;
				}
			}
		} else if( eSceneId == E_CARD_SCENE.LIMITBREAK ) {

			// Limit break needs fodder: it counts limit-break cards per rarity, adds owned angel
			// materials for SR, SR+, SSR and SSR+, and counts copies per CardId. A card is greyed
			// out if it is special, cannot limit break, is already at its maximum, or has no
			// same-rarity limit-break card or material and no second copy; for example an SSR with
			// one copy, no SSR limit-break card and no SsrQueenAngelJaxy item is greyed out.
			int cardId, rareId;
			int[] cardRareCount;
			Dictionary< int,int > cardCountDir = null;

			cardCountDir = new Dictionary<int, int>();

			// Nine slots cover rarity values 0 (None) through 8 (SSRarePlus).
			cardRareCount = new int[9]{ 0,0,0,0,0,0,0,0,0 };

			for( int i = 0; i < ShowCardList.Count; i ++ ) {
				if( (CardCategory)ShowCardList[i].Category == MC_CardList.CardCategory.LimitBreak ) {
					cardRareCount[(int)ShowCardList[i].Rarity] ++;
				}
				cardId = ShowCardList[i].CardId;
				if( cardCountDir.ContainsKey( cardId ) == false ) {
					cardCountDir.Add( cardId, 1 );
				} else {
					cardCountDir[cardId]++;
				}
			}

			//砂も利用可能にする
			for( int i = 0; i < cardRareCount.Length; i ++ ) {
				switch( i ) {
				case (int) CardRarity.SRare:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SrHighAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SrHighAngelJaxy ].NUM;
					}
					break;
				case (int) CardRarity.SRarePlus:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy ].NUM;
					}
					break;
				case (int) CardRarity.SSRare:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SsrQueenAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SsrQueenAngelJaxy ].NUM;
					}
					break;
				case (int) CardRarity.SSRarePlus:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy ].NUM;
					}
					break;
				}
			}

			// Rarity indexes cardRareCount, and cardCountDir has every CardId in ShowCardList, so
			// the cell's card is expected to be one of the listed cards.
			cardId = cardSprite.CardData.CardId;
			rareId = (int)cardSprite.CardData.Rarity;
			if( cardSprite.CardData != null ) {
				if( cardSprite.CardData.Category > 0 ||
					cardSprite.CardData.MaxLimitBreakCount == 0 ||
					cardSprite.CardData.MaxLimitBreakCount <= cardSprite.CardData.LimitBreakCount ||
					( cardRareCount[rareId] == 0 && cardCountDir[cardId] <= 1 )	 ) {

					cardSprite.gameObject.GetComponent< MC_Card >().setGrayout( true );
					cardSprite.AllowSelect = false;
				}
			}
		} else if( eSceneId == E_CARD_SCENE.POWER ) {
			// Power screens grey out special-category cards, matching ShowCardList entries to
			// cells by position i.
			for( int i = 0; i < ShowCardList.Count; i ++ ) {
				if( ShowCardList[i] == null ) {
					continue;
				}
				if( ShowCardList[i].Category > 0 ) {
					if( CardSpriteComponentList.Count > i ) {
						CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().setGrayout( true );
						CardSpriteComponentList[i].AllowSelect = false;
					}
				}
			}
		}

		// PvP deck screens mark cards whose PvPEffectType is non-zero and clear the mark on the
		// rest.
		if( eCardListType == CardListType.PvPEditDeck || eCardListType == CardListType.PvPEditDeckMulti ) {
			if( cardSprite.CardData.PvPEffectType != 0 ) {
				cardObject.GetComponent< MC_Card >().setSpecialMarkPvP( cardObject );
			} else {
				cardObject.GetComponent< MC_Card >().unsetSpecialMarkPvP( cardObject );
			}
		}
	}

	/// <summary>
	/// 表示するカードリストをカードテーブルのカードスプライトに割り当てる
	/// </summary>
	public IEnumerator setup() {
		// Binds ShowCardList to the pooled cells after the current frame ends, so the table sizing
		// requested in setupCardList is issued first.
		yield return new WaitForEndOfFrame();

		// Highest cell index that received a card; cells above it are hidden afterwards.
		int lastIndex = 0;

		// Rebuilt on every run so the deck marks reflect the current selection; Ids of -1 are
		// never added.
		selectedUserCardDic = new Dictionary<int, UserCard>();
		for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
			// selectedCardSpriteComponentDic only gets placeholder null values here; the Id keys
			// are what matter.
			if( selectedUserCardDic.ContainsKey( SelectedUserCardList[i].Id ) == false && SelectedUserCardList[i].Id != -1 ) {
				selectedUserCardDic.Add( SelectedUserCardList[i].Id, SelectedUserCardList[i] );
			}
			if( selectedCardSpriteComponentDic.ContainsKey( SelectedUserCardList[i].Id ) == false && SelectedUserCardList[i].Id != -1 ) {
				selectedCardSpriteComponentDic.Add( SelectedUserCardList[i].Id, null );
			}
			// The cost of every already selected card is taken from the remaining cost once after
			// the allowance is set, except on the PvP screen where ClearSelectedCards sets the
			// allowance on its own.
			if( IsCostCheck && IsShowSelectedPvPDeckMark == false && isSelectedCostApplied == false ) {
				AllowCardCost -= SelectedUserCardList[i].Cost;
			}
		}
		// Set after the loop, so on a rebuild the selected cards' costs are not taken from the
		// allowance a second time unless a caller clears the flag.
		isSelectedCostApplied = true;

		// Adds a shown entry for a selected Id only if the first loop did not already add that Id.
		if( SelectedUserCardList != null ) {
			UserCard tmpUserCard = null;
			for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
				tmpUserCard = ShowCardList.Find( (UserCard cardData) => { return (cardData != null) && (cardData.Id == SelectedUserCardList[i].Id); } );
				if( tmpUserCard != null && selectedUserCardDic.ContainsKey( tmpUserCard.Id ) == false ) {
					selectedUserCardDic.Add( tmpUserCard.Id, tmpUserCard );
					if( selectedCardSpriteComponentDic.ContainsKey( tmpUserCard.Id ) == false ) {
						selectedCardSpriteComponentDic.Add( tmpUserCard.Id, null );
					}
				}
			}
		}

		// 選択済みのカードを先頭に並べる
		if( selectedUserCardDic != null && this.nTabId != 2 && selectedUserCardDic.Count > 0 ) {
			// Selected cards go first, followed by the remaining shown cards that are not
			// selected, so selections stay at the top of the list whatever the sort.
			List< UserCard > cardList = new List< UserCard >();
			foreach( int key in selectedUserCardDic.Keys ) {
				cardList.Add( selectedUserCardDic[key] );
			}
			foreach( UserCard row in ShowCardList ) {
				if( cardList.Exists( (UserCard obj) => { return obj.Id == row.Id; } ) == false ) {
					cardList.Add( row );
				}
			}
			ShowCardList = cardList;
		}

		// The deck slot's current card is appended when the filters removed it, so it can still be
		// seen and swapped.
		if( SelectedCardInDeck != null && ShowCardList.Find( (UserCard cardData) => { return cardData.Id == SelectedCardInDeck.Id; } ) == null ) {
			ShowCardList.Add( SelectedCardInDeck );
		}
		if( SelectedCardInPvPDeck != null && ShowCardList.Find( (UserCard cardData) => { return cardData.Id == SelectedCardInPvPDeck.Id; } ) == null ) {
			ShowCardList.Add( SelectedCardInPvPDeck );
		}

		// Each pooled cell's number comes from its GameObject name, "CardSprite7" showing
		// ShowCardList[7], so cells depend on that naming; int.Parse throws for a cell without a
		// trailing number.
		for( int i = 0; i < ShowCardList.Count; i ++ ) {
			if( i < CardSpriteComponentList.Count ) {
				GameObject cardObject = CardSpriteComponentList[i].gameObject;
				// Replace removes "CardSprite" and the rest of the name must parse as a number.
				int index = int.Parse( CardSpriteComponentList[i].gameObject.name.Replace( "CardSprite", string.Empty ) );
				if( index < ShowCardList.Count && index >= 0 ) {
					cardObject.SetActive( true );
					CardSpriteComponentList[i].CardSize = MC_Def.CardSpriteSize.Small;
					AssetBundle ab = null;
					Sprite sprite = null;
					cardObject.GetComponent<Image>().sprite = null;
					// Book cells separate known cards from never-obtained ones, which get the
					// secret image and no interaction.
					if( eCardListType == CardListType.CardBook ) {
						if( (MC_Def.CardOwnType)ShowCardList[index].OwnType != MC_Def.CardOwnType.Unkown ) {
							cardObject.GetComponent<MC_Card>().setup( MC_Def.E_CARD_TYPE.CARD_S, int.Parse( ShowCardList[index].AssetName ) );
							cardObject.GetComponent<LongPress>().enabled = true;
						} else {
							cardObject.GetComponent<MC_Card>().setup( MC_Def.E_CARD_TYPE.CARD_S, 0 );
							ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
							sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CardBoxSecret) );
							cardObject.GetComponent<Image>().sprite = sprite;
							cardObject.GetComponent<Image>().enabled = true;
							cardObject.GetComponent<CardSprite>().interactable = false;
							cardObject.GetComponent<LongPress>().enabled = false;
							cardObject.GetComponent<Image>().color = new Color( cardObject.GetComponent<Image>().color.r, cardObject.GetComponent<Image>().color.g, cardObject.GetComponent<Image>().color.b, 255 );
						}
					} else {
						// Owned cards get their art, an attribute icon at the top left and the PvP
						// special mark only on PvP deck screens.
						cardObject.GetComponent<MC_Card>().setup( MC_Def.E_CARD_TYPE.CARD_S, int.Parse( ShowCardList[index].AssetName ) );
						MC_Master.createAttributeIcon( (int)ShowCardList[index].Attribute, "s", cardObject, SpriteAlignment.TopLeft, 0, 0, 26 );
						if( eCardListType == CardListType.PvPEditDeck || eCardListType == CardListType.PvPEditDeckMulti ) {
							if( ShowCardList[index].PvPEffectType != 0 ) {
								cardObject.GetComponent<MC_Card>().setSpecialMarkPvP( cardObject );
							} else {
								cardObject.GetComponent<MC_Card>().unsetSpecialMarkPvP( cardObject );
							}
						} else {
							cardObject.GetComponent<MC_Card>().unsetSpecialMarkPvP( cardObject );
						}
					}
					// Card data is assigned before the handlers are rebound, so the closures read
					// the new data when tapped.
					CardSpriteComponentList[i].SetCardData( ShowCardList[index] );
					_setShortAction( cardObject );
					_setLongPressAction( cardObject );

					ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
					// Count badge and owned-number label start hidden; only the material tab turns
					// them back on below.
					cardObject.transform.Find( "Count" ).GetComponent<Image>().sprite = sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", "item_number_bg") );
					cardObject.transform.Find( "Count" ).gameObject.SetActive( false );
					cardObject.transform.Find( "Num" ).gameObject.SetActive( false );

					setupCardSpriteComponent( CardSpriteComponentList[i] );

					// 素材の所持数表示
					L_ITEM_LIST item = GetItemList( CardSpriteComponentList[i].CardData.CardId );
					int itemNum = item.NUM;
					// Owned materials on the material tab show "x N" and stay selectable.
					if( itemNum > 0 && nTabId == 2 ) {
						cardObject.transform.Find( "Num" ).gameObject.SetActive( true );
						cardObject.transform.Find( "Num" ).gameObject.GetComponent<Text>().text = "x " + itemNum.ToString();
						CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().setGrayout( false );
						CardSpriteComponentList[i].AllowSelect = true;
					} else if( eCardListType != CardListType.CardBook ) {
						// Greying here applies to the card tab as well; the later
						// setupCardListObject pass decides the final state for card cells.
						CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().setGrayout( true );
						CardSpriteComponentList[i].AllowSelect = false;
					}
					// A material with a selected count above zero shows that count in its badge
					// and the material checked frame.
					if( SelectedUserMaterialList.ContainsKey( item.ITEM_ID ) && SelectedUserMaterialList[item.ITEM_ID] > 0 ) {
						cardObject.transform.Find( "Count" ).gameObject.SetActive( true );
						cardObject.transform.Find( "Count" ).transform.Find( StockCardNumLabelObjectName ).GetComponent<Text>().text = SelectedUserMaterialList[item.ITEM_ID].ToString();
						cardObject.GetComponent<MC_Card>().SetCheckedMark( cardObject, CheckedMarkMaterial, -1, true );
					}
				}
				// Tracks the largest cell index that was in range during this pass.
				if( lastIndex < index ) {
					lastIndex = index;
				}
			}
		}

		// On these list types every ShowCardList position counts as in range, so cells are hidden
		// only when their index passes the end of the list.
		if( eCardListType == CardListType.CardLimitBreakSelect || eCardListType == CardListType.CardSell || eCardListType == CardListType.CardStrengthenSelect ) {
			lastIndex = ShowCardList.Count - 1;
		}
		if( eCardListType == CardListType.CardStrengthen ) {
			lastIndex = ShowCardList.Count - 1;
		}

		// 表示しないカードスプライトを隠す
		for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
			// Cells past the last index, with a negative index, or with nothing to show lose their
			// data and are deactivated.
			int index = int.Parse( CardSpriteComponentList[i].gameObject.name.Replace( "CardSprite", string.Empty ) );
			if( index > lastIndex || index < 0 || ShowCardList.Count == 0 ) {
				CardSpriteComponentList[i].SetCardData( null );
				CardSpriteComponentList[i].gameObject.SetActive( false );
			}
		}

		// Limit and cost checks run before the labels are redrawn.
		CheckGrayOutCardToSelectLimit();
		if( IsCostCheck ) {
			CheckCostGrayOut();
		}

		string optionText = Singleton< MC_CommonText >.getInstance.Get( "SortButtonText", MC_CardSort.GetCardSortLabelText( CardSortControllerInstance.SelectedSortType ) );
		gameObject.transform.Find( "NavigationBar" ).transform.Find( "OptionButton" ).transform.Find( StockCardNumLabelObjectName ).GetComponent< Text >().text = optionText;

		// Redraws each cell's value label for the current sort type, and shows the remove-deck
		// button only when the screen asked for it.
		SetCardSpriteComponents( CardSpriteComponentList.ToArray(), IsShowRemoveDeckButton ? removeDeckButton : null, gameObject.GetComponent< MC_CardSort >().GetCardViewLabelType( gameObject.GetComponent< MC_CardSort >().SelectedSortType ) );

		// Second scene pass over all cells: strengthen greys out special categories only, limit
		// break reapplies the fodder rule by list position, power greys out special categories.
		if( eSceneId == E_CARD_SCENE.STRENGTHEN ) {
			for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
				if( CardSpriteComponentList[i].CardData != null && CardSpriteComponentList[i].CardData.Category > 0 ) {
					CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().setGrayout( true );
					CardSpriteComponentList[i].AllowSelect = false;
				}
			}
		} else if( eSceneId == E_CARD_SCENE.LIMITBREAK ) {
			int cardId, rareId;
			int[] cardRareCount;
			Dictionary< int,int > cardCountDir = null;

			cardCountDir = new Dictionary<int, int>();

			// Same nine-rarity table as in setupCardListObject, rebuilt here from the current
			// ShowCardList.
			cardRareCount = new int[9];

			for( int i = 0; i < ShowCardList.Count; i ++ ) {
				if( ShowCardList[i] == null ) {
					continue;
				}
				if( (CardCategory)ShowCardList[i].Category == MC_CardList.CardCategory.LimitBreak ) {
					cardRareCount[(int)ShowCardList[i].Rarity] ++;
				}
				cardId = ShowCardList[i].CardId;
				if( cardCountDir.ContainsKey( cardId ) == false ) {
					cardCountDir.Add( cardId, 1 );
				} else {
					cardCountDir[cardId]++;
				}
			}

			//砂も利用可能にする
			for( int i = 0; i < cardRareCount.Length; i ++ ) {
				switch( i ) {
				case (int) CardRarity.SRare:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SrHighAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SrHighAngelJaxy ].NUM;
					}
					break;
				case (int) CardRarity.SRarePlus:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy ].NUM;
					}
					break;
				case (int) CardRarity.SSRare:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SsrQueenAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SsrQueenAngelJaxy ].NUM;
					}
					break;
				case (int) CardRarity.SSRarePlus:
					if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy ) ) {
						cardRareCount[i] += materialList[ (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy ].NUM;
					}
					break;
				}
			}

			// ShowCardList entry i is matched to CardSpriteComponentList[i] by position, not by
			// the index parsed from the cell's name.
			for( int i = 0; i < ShowCardList.Count; i ++ ) {
				if( ShowCardList[i] == null ) {
					continue;
				}
				cardId = ShowCardList[i].CardId;
				rareId = (int)ShowCardList[i].Rarity;
				if( ShowCardList[i].Category > 0 ||
					ShowCardList[i].MaxLimitBreakCount == 0 ||
					ShowCardList[i].MaxLimitBreakCount <= ShowCardList[i].LimitBreakCount ||
					( cardRareCount[rareId] == 0 && cardCountDir[cardId] <= 1 ) ) {
					if( CardSpriteComponentList.Count > i ) {
						CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().setGrayout( true );
						CardSpriteComponentList[i].AllowSelect = false;
					}
				}
			}
		} else if( eSceneId == E_CARD_SCENE.POWER ) {
			// Special categories are not usable on the power screen.
			for( int i = 0; i < ShowCardList.Count; i ++ ) {
				if( ShowCardList[i] == null ) {
					continue;
				}
				if( ShowCardList[i].Category > 0 && CardSpriteComponentList.Count > i ) {
					CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().setGrayout( true );
					CardSpriteComponentList[i].AllowSelect = false;
				}
			}
		}

		// Book lists skip this per-cell pass because their cells were fully drawn above and need
		// no selection state.
		for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
			if( ListType == "CardBook" ) {
				continue;
			}
			setupCardListObject( CardSpriteComponentList[i].gameObject );
		}
	}

	///	UserCard のリスト情報を取る
	public List<UserCard> GetUserCardList() {

		// Builds UserCard wrappers for every owned card, preferring the in-memory listL_Card from
		// MC_GameData and reading L_CARD from local data when that list is missing or empty.
		List< UserCard > userCardList = new List< UserCard >();

		List<L_CARD> l_cardList = new List<L_CARD>();
		// A null or empty game-data list both lead to the local storage read.
		if( Singleton< MC_GameData >.getInstance.listL_Card != null )
		{
			if( Singleton< MC_GameData >.getInstance.listL_Card.Count > 0 ) {
				l_cardList = Singleton< MC_GameData >.getInstance.listL_Card;
			} else {
				l_cardList = Singleton< MC_LocalData >.getInstance.loadData< L_CARD >( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );
			}
		}
		else
		{
			l_cardList = Singleton< MC_LocalData >.getInstance.loadData< L_CARD >( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );
		}

		// A null or empty result leaves an empty list, which Start treats as no cards.
		if( l_cardList != null && l_cardList.Count > 0 ) {
			for( int i = 0; i < l_cardList.Count; i ++ ) {
				userCardList.Add( new UserCard( l_cardList[i] ) );
			}
		}

		// Deck, PvP deck and raid deck membership are written onto the new wrappers before any
		// caller sees them.
		updateDeckInfo( ref userCardList );

		return userCardList;
	}

    //------------------ 外部連携用のメソッド ------------------//
    /// <summary>
    /// 限界突破の素材にできるカードのリストを取る
    /// </summary>
    /// <returns></returns>
    public List<UserCard> GetUserLimitBreakTargetCardList(int targetUserCardId,int cardId,MC_CardList.CardRarity rare)
    {
        // Limit-break fodder candidates for a target card: only cards in no deck and no PvP deck
        // (both bits -1) qualify, either a Normal-category copy of the same CardId other than the
        // target itself, or any LimitBreak-category card of the given rarity.
        List<UserCard> userCardList = new List<UserCard>();

        List<UserCard> allCards = GetUserCardList();

        if (allCards != null && allCards.Count > 0)
        {
            for (int i = 0; i < allCards.Count; i++)
            {
                // Raid deck membership is not checked here, only deck and PvP deck.
                if (allCards[i].DeckIdBit == -1 && allCards[i].PvPDeckIdBit == -1)
                {
                    // The target's own user card Id is excluded so it cannot be chosen as its own
                    // fodder.
                    if (allCards[i].CardId == cardId && (CardCategory)allCards[i].Category == CardCategory.Normal && allCards[i].Id != targetUserCardId)
                    {
                        userCardList.Add(allCards[i]);
                    }
                    else if ((CardCategory)allCards[i].Category == CardCategory.LimitBreak && (CardRarity)allCards[i].Rarity == rare)
                    {
                        userCardList.Add(allCards[i]);
                    }
                }
            }
        }

        return userCardList;
    }

	/// <summary>
	/// Wraps every L_BOOK row from local data as a UserCard for the card book; ownership comes from
	/// each row's OwnType.
	/// </summary>
	public List<UserCard> GetCardBookList() {

		List< UserCard > userCardList = new List< UserCard >();

		List<L_BOOK> l_cardList = new List<L_BOOK>();

		l_cardList = Singleton< MC_LocalData >.getInstance.loadData< L_BOOK >( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );

		if( l_cardList != null && l_cardList.Count > 0 ) {
			foreach( var row in l_cardList ) {
				userCardList.Add( new UserCard( row ) );
			}
		}
		return userCardList;
	}

	public void ClearSelectedCards() {
		// Resets every pooled cell: checked and material marks removed, selected flags cleared,
		// selection allowed again and count badges emptied and hidden.
		if( SelectedCardSpriteComponentList != null && SelectedUserCardList != null ) {
			for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
				CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().SetCheckedMark( CardSpriteComponentList[i].gameObject, CheckedMark, i, false );
				CardSpriteComponentList[i].IsSelected = false;
				if( CardSpriteComponentList[i].CardData != null ) {
					CardSpriteComponentList[i].CardData.IsSelected = false;
				}
				CardSpriteComponentList[i].AllowSelect = true;
				CardSpriteComponentList[i].transform.Find("Count").Find(StockCardNumLabelObjectName).GetComponent< Text >().text = string.Empty;
				CardSpriteComponentList[i].transform.Find("Count").gameObject.SetActive( false );
				CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().SetCheckedMark( CardSpriteComponentList[i].gameObject, CheckedMarkMaterial, -1, false );
			}
			// Book and card data in ShowCardList lose their selected flag too, so a rebuild does
			// not mark them again.
			for( int i = 0; i < ShowCardList.Count; i ++ ) {
				ShowCardList[i].IsSelected = false;
			}
			// The allowance is reset from whichever deck editor is present; when several exist the
			// later ones overwrite it, raid last.
			GameObject deckEdit = GameObject.Find( "DeckEdit" );
			if( deckEdit != null ) {
				AllowCardCost = deckEdit.GetComponent< MC_Deck >().DeckMaxCost;
			}
			GameObject pvpDeckEdit = GameObject.Find( "PvPDeckEdit" );
			if( pvpDeckEdit != null ) {
				// The PvP allowance is the editor's DeckCost plus the cost of every card still
				// selected; it must be added before SelectedUserCardList is cleared below, for
				// example DeckCost 10 with selected costs 3 and 4 gives 17.
				int deckCost = 0;
                pvpDeckEdit.GetComponent<PvPDeckEdit>().SetDeckCost();
				for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
					if( SelectedUserCardList[i] != null ) {
						deckCost += SelectedUserCardList[i].Cost;
					}
				}
				// SetDeckCost is called first so DeckCost is refreshed before the sum is used.
				AllowCardCost = pvpDeckEdit.GetComponent<PvPDeckEdit>().DeckCost + deckCost;
			}
			GameObject raidDeckEdit = GameObject.Find( "RaidDeckEdit" );
			if( raidDeckEdit != null ) {
				AllowCardCost = raidDeckEdit.GetComponent< MC_RaidDeck >().DeckMaxCost;
			}
			// All selection collections are emptied after the costs are read from them.
			selectedCardSpriteComponentDic.Clear();
			SelectedCardSpriteComponentList.Clear();
			SelectedUserCardList.Clear();
			SelectedUserMaterialList.Clear ();
			if( IsCostCheck ) {
				CheckCostGrayOut();
			}
		}
		// Runs even when the lists were null, so limit gray-outs are always recomputed.
		CheckGrayOutCardToSelectLimit();
	}

	// カードオブジェクトの破壊
	public void disposeMemberVariable() {
		// Destroys every pooled cell object and empties the pool; Unity defers Destroy to the end
		// of the frame, so SetCardData(null) still reaches a live component.
		SelectedCardSpriteComponentList = null;
		if( CardSpriteComponentList != null ) {
			for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
				Destroy( CardSpriteComponentList[i].gameObject );
				CardSpriteComponentList[i].SetCardData( null );
			}
			CardSpriteComponentList.Clear();
			CardSpriteComponentList = null;
		}
	}

	/// <summary>
	/// カードの表示形式変更ボタンタップ時の処理
	/// </summary>
	public void OnSortButtonClick() {
		// Toggles the sort window by the sort controller's own active state.
		if( CardSortControllerInstance.gameObject.activeSelf ) {
			CardSortControllerInstance.HideCardSortWindow();
		} else {
			CardSortControllerInstance.ShowCardSortWindow();
		}
	}

	/// <summary>
	/// カード選択フッタの合成情報テキスト値を設定する。
	/// </summary>
	/// <param name="mixGold">1 枚あたりの合成ゴールド</param>
	public void SetCardSelectFooterLabel( int mixGold ) {

		// Fills the strengthen footer: gold = mixGold × (selected cards + selected material
		// units), EXP = material EXP plus card EXP, and the level after from GetLevel. For example
		// mixGold 100, two cards and {810: 3} cost 100 × 2 + 100 × 3 = 500. The zero-value early
		// returns happen only when the material dictionary is null.
		if (SelectedUserMaterialList != null) {
		} else if (SelectedUserCardList != null) {
			if(SelectedUserCardList.Count > 0) {
			} else {
				SetCardSelectExpenseValue( 0 );
				SetCardSelectGetExpValue( 0 );
				if (SelectedCardInStrengthen != null) {
					SetCardSelectAfterLevelValue(SelectedCardInStrengthen.Level);
				} else {
					SetCardSelectAfterLevelValue(1);
				}
				return;
			}
		} else {
			SetCardSelectExpenseValue( 0 );
			SetCardSelectGetExpValue( 0 );
			SetCardSelectAfterLevelValue( 1 );
			return;
		}

		// 1 枚あたりの合成ゴールドから、合成ゴールド値を計算する
		int expenseGold = mixGold * SelectedUserCardList.Count;
		int materialCount = 0;
		// Units are summed over all materials, so three of one material count as three.
		if (SelectedUserMaterialList != null && SelectedUserMaterialList.Count > 0) {
			foreach (KeyValuePair<int, int> id2num in SelectedUserMaterialList) {
				materialCount += id2num.Value;
			}
			expenseGold += mixGold * materialCount;

		}
		SetCardSelectExpenseValue( expenseGold );

		// 獲得経験値を計算する
		int getExp = 0;
		if (SelectedUserMaterialList != null && SelectedUserMaterialList.Count > 0) {
			// Material EXP needs a target card; the dictionary overload returns 0 when
			// SelectedCardInStrengthen is null.
			getExp = CalcMixExp (SelectedCardInStrengthen, SelectedUserMaterialList);
		}
		// Card fodder EXP is added to the material EXP.
		getExp += CalcMixExp( SelectedCardInStrengthen, SelectedUserCardList );
		SetCardSelectGetExpValue( getExp );

		// 強化後のレベルを求める
		if( SelectedCardInStrengthen != null ) {
			// Current EXP plus gained EXP gives the total passed to GetLevel; a total of zero
			// shows level 1.
			if (getExp+SelectedCardInStrengthen.Exp != 0) {
				int[] levelData = GetLevel (SelectedCardInStrengthen, getExp+SelectedCardInStrengthen.Exp);
				SetCardSelectAfterLevelValue (levelData [0]);
			} else {
				SetCardSelectAfterLevelValue( 1 );
			}
		} else {
			SetCardSelectAfterLevelValue( 1 );
		}
	}

	/// <summary>
	/// Fills the sell footer and returns the selected cards' sell price. Material units add their
	/// master SELL_PRICE and SELL_CARD_MEDAL per unit to the labels but not to the return value;
	/// for example cards priced 100 and 150 plus three units worth 50 each show 400 and return 250.
	/// </summary>
	public int SetCardSellFooterLabel()
	{
        // Only both lists being null ends early; a null material dictionary with a card list, or
        // the reverse, goes on.
        if( SelectedUserCardList == null && SelectedUserMaterialList== null)
        {
            return 0;
        }

        int matSellMedal = 0;
        int matSellGold = 0;
        int sellMatCount = 0;

        // Counts units and prices each material by its card master; the item-to-card switch
        // repeats the pairs in ReinforcedMaterialItem and ReinforcedMaterialCard.
        foreach (KeyValuePair<int, int> id2num in SelectedUserMaterialList) {
            sellMatCount += id2num.Value;
            M_CARD mCard = new M_CARD();
            int cardId = 0;
            // Unknown item ids keep cardId 0 and are priced only if the master dictionary has an
            // entry keyed "0".
            switch (id2num.Key) {
            case 820:
                cardId = 1000004;
                break;
            case 821:
                cardId = 1000005;
                break;
            case 822:
                cardId = 1000006;
                break;
            case 810:
                cardId = 1000007;
                break;
            case 811:
                cardId = 1000008;
                break;
            case 812:
                cardId = 1000009;
                break;
            case 813:
                cardId = 1000018;
                break;
            case 830:
                cardId = 1000010;
                break;
            case 831:
                cardId = 1000011;
                break;
            case 832:
                cardId = 1000012;
                break;
            case 833:
                cardId = 1000013;
                break;
            }
            // dicM_Card is keyed by the card id as a string.
            if( Singleton< MC_GameData >.getInstance.dicM_Card.ContainsKey(cardId.ToString()))
            {
                mCard = Singleton< MC_GameData >.getInstance.dicM_Card[cardId.ToString()];
                matSellGold += mCard.SELL_PRICE * id2num.Value;
                matSellMedal += mCard.SELL_CARD_MEDAL * id2num.Value;
            }
		}

        // Selected count is cards plus material units, so {810: 3} with two cards shows 5.
        SetCardSellSelectValue( SelectedUserCardList.Count + sellMatCount);

        //売却勲章値
		int sellMedal = 0;
		for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
			sellMedal += SelectedUserCardList[i].SellMedal;
		}

        // Medal total is card medals plus material medals.
        SetCardSellMedalValue(sellMedal + matSellMedal);

		//売却価格
		int sellPrice = 0;
		for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
			sellPrice += SelectedUserCardList[i].SellPrice;
		}


        SetCardSellPriceValue(sellPrice + matSellGold);

        // Returned price covers cards only.
        return sellPrice;
	}

	/// <summary>
	/// 砂のカードIDから所持している素材アイテム情報を取得する
	/// </summary>
	/// <param name="nCardId">砂のカードID</param>
	public L_ITEM_LIST GetItemList( int nCardId )
	{
		// Returns the owned item record for a material card id, or a newly constructed L_ITEM_LIST
		// when the id is not a material or the player owns none; callers read NUM > 0 as owned.
		L_ITEM_LIST kind = new L_ITEM_LIST();
		// Each case converts a ReinforcedMaterialCard id to the ReinforcedMaterialItem id of the
		// same name and looks it up in materialList.
		switch( nCardId ) {
		case (int)ReinforcedMaterialCard.GoldJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.GoldJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.GoldJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.HighGoldJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.HighGoldJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.HighGoldJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.KingGoldJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.KingGoldJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.KingGoldJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.MetalJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.MetalJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.MetalJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.HighMetalJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.HighMetalJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.HighMetalJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.KingMetalJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.KingMetalJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.KingMetalJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.GodMetalJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.GodMetalJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.GodMetalJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.SrHighAngelJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SrHighAngelJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.SrHighAngelJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.SrPlusHighAngelJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.SsrQueenAngelJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SsrQueenAngelJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.SsrQueenAngelJaxy ];
			}
			break;
		case (int)ReinforcedMaterialCard.SsrPlusQueenAngelJaxy:
			if( materialList.ContainsKey( (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy ) ) {
				kind = materialList[ (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy ];
			}
			break;
		}
		// Non-material ids fall through every case and keep the empty record.
		return kind;
	}

	/// <summary>
	/// カードタブに切り替える
	/// </summary>
	public void ChangeCardList()
	{
		// Switching to the current tab does nothing; otherwise it restores the count header, tab
		// states and sort button and rebuilds the card list.
		if( nTabId == 1 ) {
			return;
		}
		nTabId = 1;
		Singleton< MC_GameMaster >.getInstance.nTabId = 1;
		TurnOnStockCardNumLabel();
		transform.Find( "CardButton" ).GetComponent<Button>().interactable = false;
		transform.Find( "MaterialButton" ).GetComponent<Button>().interactable = true;
		OptionButtonObj.SetActive( true );

		CharacterType[] characterFilters = CardSortControllerInstance.selectedCardTypes;
		// The first filter equal to CharacterType.Other becomes Enemy before filtering, writing
		// into the array returned by selectedCardTypes.
		for( int i = 0; i < characterFilters.Length; i ++ ) {
			if( characterFilters[i] == CharacterType.Other ) {
				characterFilters[i] = CharacterType.Enemy;
				break;
			}
		}
		CardAttribute[] attributeFilters = CardSortControllerInstance.selectedCardAttributeTypes;
		MC_CardSort.CardSortType cardSortType = CardSortControllerInstance.SelectedSortType;
		MC_CardSort.SortOrder sortOrder = CardSortControllerInstance.SelectedSortOrder;
		// The same filter-then-sort as setupCardList, followed by header and table updates.
		ShowCardList = ApplyCardTypeFilter( ActiveUserCard, characterFilters, attributeFilters );
		ShowCardList = gameObject.GetComponent< MC_CardSort >().SortCardList( ShowCardList, cardSortType, sortOrder );

		if( IsShowCardBookHeader ) {
			SetStockCardNumLabelText( ShowCardList.FindAll((UserCard cardData) => { return (MC_Def.CardOwnType)cardData.OwnType == MC_Def.CardOwnType.Owned; }).Count, ShowCardList.Count );
		} else if( IsShowStockCardNumHeader ) {
			if( stockCardMaxNum == 0 ) {
				stockCardMaxNum = GetCardMaxStockCount();
			}
			SetStockCardNumLabelText( ShowCardList.Count, stockCardMaxNum );
		}
		// The table is resized before setup binds cells.
		CardTableObj.GetComponent<ItemControllerLimited>().max = ShowCardList.Count;
		CardTableObj.GetComponent<ItemControllerLimited>().OnPostSetupItems();

		StartCoroutine( setup() );
		// The card tab opens scrolled to bar value 1, applied after the end of the frame.
		lastScrollValue = 1.0f;
		StartCoroutine( RecoveryScrollBarValue() );
	}

	/// <summary>
	/// 素材タブに切り替える
	/// </summary>
	public void ChangeMaterialList()
	{
		// Switches to the material tab: hides the count header and sort button, resets the scroll,
		// reloads owned materials and replaces ShowCardList with master entries for the materials
		// this scene allows.
		if( nTabId == 2 ) {
			return;
		}
		nTabId = 2;
		Singleton< MC_GameMaster >.getInstance.nTabId = 2;
		TurnOffStockCardNumLabel();
		ResetScrollBarValue();
		transform.Find( "CardButton" ).GetComponent<Button>().interactable = true;
		transform.Find( "MaterialButton" ).GetComponent<Button>().interactable = false;
		OptionButtonObj.SetActive( false );

		// Reloaded on every switch so owned counts are current.
		materialList = gameObject.GetComponent<MC_CardSort>().getMaterialList();

		// Strengthen screens offer the gold and metal materials; limit break offers only the angel
		// material matching the target's rarity, for example SSRare gives SsrQueenAngelJaxy, and
		// any other rarity gives an empty list.
		if( eSceneId == E_CARD_SCENE.STRENGTHEN || eSceneId == E_CARD_SCENE.STRENGTHEN_SELECT ) {
			materialArray = new int[]{
				(int) ReinforcedMaterialCard.GoldJaxy,
				(int) ReinforcedMaterialCard.HighGoldJaxy,
				(int) ReinforcedMaterialCard.KingGoldJaxy,
				(int) ReinforcedMaterialCard.MetalJaxy,
				(int) ReinforcedMaterialCard.HighMetalJaxy,
				(int) ReinforcedMaterialCard.KingMetalJaxy,
				(int) ReinforcedMaterialCard.GodMetalJaxy
			};
		} else if( eSceneId == E_CARD_SCENE.LIMITBREAK || eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT ) {
			// Without a target card the previous materialArray is kept.
			if( SelectedCardInStrengthen != null ) {
				switch( (CardRarity)SelectedCardInStrengthen.Rarity ) {
				case CardRarity.SRare:
					materialArray = new int[]{ (int) ReinforcedMaterialCard.SrHighAngelJaxy };
					break;
				case CardRarity.SRarePlus:
					materialArray = new int[]{ (int) ReinforcedMaterialCard.SrPlusHighAngelJaxy };
					break;
				case CardRarity.SSRare:
					materialArray = new int[]{ (int) ReinforcedMaterialCard.SsrQueenAngelJaxy };
					break;
				case CardRarity.SSRarePlus:
					materialArray = new int[]{ (int) ReinforcedMaterialCard.SsrPlusQueenAngelJaxy };
					break;
				default:
					materialArray = new int[0];
					break;
				}
			}
		}

		// Entries follow the master dictionary's enumeration, wrapping each M_CARD whose CARD_ID
		// is in materialArray.
		List<UserCard> materialCardList = new List<UserCard>();
		foreach( KeyValuePair<string, M_CARD> row in Singleton< MC_GameData >.getInstance.dicM_Card ) {
			// Array.IndexOf returns -1 for ids outside the allowed set.
			if( Array.IndexOf( materialArray, row.Value.CARD_ID ) != -1 ) {
				materialCardList.Add( new UserCard( row.Value ) );
			}
		}
		ShowCardList = materialCardList;

		// Card-tab checked marks are cleared so they do not show on material cells.
		for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
			CardSpriteComponentList[i].gameObject.GetComponent<MC_Card>().SetCheckedMark( CardSpriteComponentList[i].gameObject, CheckedMark, 0, false );
		}

		if( IsShowCardBookHeader ) {
			SetStockCardNumLabelText( ShowCardList.FindAll((UserCard cardData) => { return (MC_Def.CardOwnType)cardData.OwnType == MC_Def.CardOwnType.Owned; }).Count, ShowCardList.Count );
		} else if( IsShowStockCardNumHeader ) {
			if( stockCardMaxNum == 0 ) {
				stockCardMaxNum = GetCardMaxStockCount();
			}
			SetStockCardNumLabelText( ShowCardList.Count, stockCardMaxNum );
		}
		CardTableObj.GetComponent<ItemControllerLimited>().max = ShowCardList.Count;
		CardTableObj.GetComponent<ItemControllerLimited>().OnPostSetupItems();

		StartCoroutine( setup() );
		lastScrollValue = 1.0f;
		StartCoroutine( RecoveryScrollBarValue() );
	}

    #region 内部内容
    /// <summary>
    /// カードリスト上のカード表示をを行うためのメソッド
    /// </summary>
    /// <param name="cardObjects">CardSprite の配列</param>
    /// <param name="removeDeckButton">デッキから削除ボタン</param>
    /// <param name="viewLabelType">カードのパラメータ表示切替フラグ</param>
    public void SetCardSpriteComponents(CardSprite[] cardObjects, GameObject removeDeckButton, MC_CardList.CardViewLabelType viewLabelType) {
        // Draws each cell's value and level labels. Book cells hide the value label and show the
        // sort value in the Lv label; other cells show the value in "Text" (blank on the material
        // tab) and "Lv.N" in Lv. The last label handled per cell is hidden on the material tab and
        // shown otherwise.
        if (removeDeckButton != null) {
            removeDeckButton.SetActive(true);
        }

        GameObject labelObject;
        Text label;
        for (int i = 0; i < cardObjects.Length; i++) {
            if (cardObjects[i] != null) {
                // Unknown book entries go through getUserCardLabelText too, which returns "???" or
                // "No.N".
                if (this.eCardListType != CardListType.CardBook) {
                    labelObject = cardObjects[i].gameObject.transform.Find(StockCardNumLabelObjectName).gameObject;
                    if (labelObject != null) {
                        if (viewLabelType == CardViewLabelType.None) {
                            labelObject.SetActive(false);
                        } else {
                            labelObject.SetActive(true);
                            label = labelObject.gameObject.GetComponent<Text>();
                            if (label != null) {
                                // Material cells show no parameter value.
                                if (nTabId == 2) {
                                    label.text = string.Empty;
                                } else {
                                    label.text = getUserCardLabelText( cardObjects[i].CardData, viewLabelType );
                                }
                            }
                        }
                    }

                    // Lv表示
                    if (cardObjects[i].CardData != null) {
                        // A level label is written only for cells with card data.
                        labelObject = cardObjects[i].gameObject.transform.Find("Lv").gameObject;
                        if (labelObject != null) {
                            labelObject.SetActive(true);
                            label = labelObject.gameObject.GetComponent<Text>();
                            if (label != null) {
                                label.text = (string)(StringOperationUtil.OptimizedStringOperation.i + "Lv." + cardObjects[i].CardData.Level.ToString());
                            }
                        }
                    }

                } else {
                    // Book cells put the sort value in the Lv slot and hide the value slot.
                    labelObject = cardObjects[i].gameObject.transform.Find(StockCardNumLabelObjectName).gameObject;
                    if (labelObject != null) {
                        labelObject.SetActive(false);
                    }
                    labelObject = cardObjects[i].gameObject.transform.Find("Lv").gameObject;
                    if (labelObject != null) {
                        if (viewLabelType == CardViewLabelType.None) {
                            labelObject.SetActive(false);
                        } else {
                            labelObject.SetActive(true);
                            label = labelObject.gameObject.GetComponent<Text>();
                            if (label != null) {
                                label.text = getUserCardLabelText( cardObjects[i].CardData, viewLabelType );
                            }
                        }
                    }
                }
                // labelObject now refers to the Lv object, so that is what gets toggled per tab.
                if( nTabId == 2 ) {
                    labelObject.SetActive( false );
                } else {
                    labelObject.SetActive( true );
                }
            }
        }
    }

	/// <summary>
	/// Looks up the localized title "Title_" + listType.
	/// </summary>
	private string getCardListTitle ( string listType ) {
		return Singleton< MC_CommonText >.getInstance.Get( "Title_" + listType );
	}

	/// <summary>
	/// True only when used-deck marks are on and the card is in a deck: with SelectedDeckId -1 any
	/// deck membership counts, otherwise the card must be in the selected deck.
	/// </summary>
	private bool isUsedDeck( CardSprite cardSpriteComponent ) {
		if( cardSpriteComponent == null )
			return false;
		if( cardSpriteComponent.CardData == null )
			return false;
		// DeckIdBit > 0 means the card is in at least one deck.
		return IsShowUsedDeckMark
			&& ( SelectedDeckId == -1 && cardSpriteComponent.CardData.DeckIdBit > 0
				|| SelectedDeckId != -1 && cardSpriteComponent.CardData.DeckIdBit > 0 && cardSpriteComponent.CardData.IsExistDeck(SelectedDeckId) );
	}

	/// <summary>
	/// PvP counterpart of isUsedDeck; for a specific PvP deck it asks the PvP editor whether the
	/// user card Id is in that deck.
	/// </summary>
	private bool isUsedPvPDeck( CardSprite cardSpriteComponent ) {
		if( cardSpriteComponent == null )
			return false;
		if( cardSpriteComponent.CardData == null )
			return false;
		// IsExistPvPDeck receives the user card Id, not the master CardId.
		return IsShowUsedPvPDeckMark
			&& ( SelectedPvPDeckId == -1 && cardSpriteComponent.CardData.PvPDeckIdBit > 0
				|| SelectedPvPDeckId != -1 && cardSpriteComponent.CardData.PvPDeckIdBit > 0 && IsExistPvPDeck( cardSpriteComponent.CardData.Id ) );
	}


	/// <summary>
	/// Raid counterpart; it is gated by the same IsShowUsedDeckMark flag as ordinary decks and
	/// checks RaidDeckIdBit and IsExistRaidDeck.
	/// </summary>
	private bool isUsedRaidDeck( CardSprite cardSpriteComponent ) {
		if( cardSpriteComponent == null )
			return false;
		if( cardSpriteComponent.CardData == null )
			return false;
		return IsShowUsedDeckMark
			&& ( SelectedRaidDeckId == -1 && cardSpriteComponent.CardData.RaidDeckIdBit > 0
				|| SelectedRaidDeckId != -1 && cardSpriteComponent.CardData.RaidDeckIdBit > 0 && cardSpriteComponent.CardData.IsExistRaidDeck(SelectedRaidDeckId) );
	}

	/// <summary>
	/// Looks for the user card Id in MC_PvPDeck.UserPvPDeckCardIds on the active "PvPDeckEdit"
	/// object; false when that object is absent.
	/// </summary>
	private bool IsExistPvPDeck( int cardId )
	{
        List<int> pvpList = new List<int>();
        GameObject pvpDeckEdit = GameObject.Find( "PvPDeckEdit" );
		bool isExist = false;
		if( pvpDeckEdit != null ) {
            pvpList = pvpDeckEdit.GetComponent< MC_PvPDeck >().UserPvPDeckCardIds;
		} else {
			return isExist;
		}
        for(int i=0;i< pvpList.Count; i++)
        {
            if(pvpList[i] == cardId)
            {
                isExist = true;
                break;
            }
        }
		return isExist;
	}


	/// <summary>
	/// フッタのゴールドラベルを初期化する
	/// </summary>
	private void footerValIni(){
		// Resets the three sell footer values to zero.
		SetCardSellSelectValue( 0 );
		SetCardSellPriceValue( 0 );
		SetCardSellMedalValue( 0 );
	}

	/// <summary>
	/// detect UiScrollView
	/// </summary>
	/// <returns>検知</returns>
	private bool checkUiScrollView() {
		// Each check method caches the found object; GameObject.Find only sees active objects, so
		// a search while the target is inactive fails and is retried on the next call.
		if( UiScrollView == null ) {
			GameObject cardTable = GameObject.Find( "CardTable" );
			UiScrollView = cardTable.GetComponent<UnityEngine.UI.ScrollRect>();
		}
		return (UiScrollView != null);
	}
	/// <summary>
	/// detect NoCardDialog
	/// </summary>
	/// <returns>検知</returns>
	private bool checkNoCardDialog() {
		if( noCardDialog == null ) {
			noCardDialog = GameObject.Find( "NoCardDialog" );
		}
		return (noCardDialog != null);
	}
	/// <summary>
	/// detect CardDetail
	/// </summary>
	/// <returns>検知</returns>
	private bool checkCardDetailWindow() {
		if( cardDetailWindow == null ) {
			cardDetailWindow = GameObject.Find( "CardDetail" );
		}
		return (cardDetailWindow != null);
	}
	/// <summary>
	/// detect DragScrollView
	/// </summary>
	/// <returns>検知</returns>
	private bool checkDragScrollView() {
		if( dragScrollView == null ) {
			dragScrollView = GameObject.Find( "DragScrollView" );
		}
		return (dragScrollView != null);
	}
	/// <summary>
	/// detect UiTable
	/// </summary>
	/// <returns>検知</returns>
	private bool checkUiTable() {
		// The table is searched as a child of the scroll view's GameObject, and only after the
		// scroll view check succeeds.
		if( uiTable == null && checkUiScrollView() ) {
			uiTable = UiScrollView.gameObject.transform.Find("CardTable").gameObject;
		}
		return (uiTable != null);
	}
	/// <summary>
	/// detect UiScrollBar
	/// </summary>
	/// <returns>検知</returns>
	private bool checkUiScrollBar() {
		// The scroll bar is optional; the Show/Hide and save methods do nothing without it.
		if( uiScrollBar == null ) {
            GameObject cardList = GameObject.Find("CardListScrollbar");
            if (cardList != null) {
                uiScrollBar = cardList.GetComponent<Scrollbar>();
            }
        }
		return (uiScrollBar != null);
	}

	/// <summary>
	/// カード表示のラベル表示機能のための文字列化メソッド。
	/// </summary>
	/// <param name="cardData">カードのパラメータを保持する UserCard</param>
	/// <param name="viewLabelType">カードリスト画面のカードのパラメータを表示する種類のフラグを保持する列挙型</param>
	/// <returns>文字列化したカードのパラメータ</returns>
	private string getUserCardLabelText( UserCard cardData, CardViewLabelType viewLabelType ) {
		// Turns a card parameter into label text; unknown book entries show "No." plus their
		// BookId in BookId mode and "???" otherwise, and null cards give an empty string.
		if( (cardData != null) ) {
            if ((MC_Def.CardOwnType)cardData.OwnType == MC_Def.CardOwnType.Unkown)
            {
                if (viewLabelType == CardViewLabelType.BookId)
                {
                    return "No." + cardData.BookId.ToString();
                }
                return "???";
            }
			// Favorite, GotDate, Level, Rarity and None give empty text here; Level is shown
			// separately in the Lv label.
			switch( viewLabelType ) {
			case CardViewLabelType.Attack:
				return cardData.Attack.ToString();
			case CardViewLabelType.Cost:
				return cardData.Cost.ToString();
			case CardViewLabelType.Defense:
				return cardData.Defense.ToString();
			case CardViewLabelType.Favorite:
				return string.Empty;
			case CardViewLabelType.GotDate:
				return string.Empty;
			case CardViewLabelType.HP:
				return cardData.Hp.ToString();
			case CardViewLabelType.Id:
                    return "No." + cardData.CardId.ToString();
            case CardViewLabelType.BookId:
                return "No." + cardData.BookId.ToString();
            case CardViewLabelType.Level:
				return string.Empty;
			case CardViewLabelType.Name:
				return cardData.Name;
			case CardViewLabelType.None:
				return string.Empty;
			case CardViewLabelType.Rarity:
				return string.Empty;
			case CardViewLabelType.Type:
				return MC_Card.ConvertCardType( cardData.Type );
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// 保存されているデッキ情報から各カードのデッキ編成状態を更新するメソッド
	/// </summary>
	/// <param name="userCardList"></param>
	private void updateDeckInfo( ref List<UserCard> userCardList ) {
		// Copies saved deck membership and order onto the cards: for each row of U_DECK,
		// U_PVP_DECK and U_RAID_DECK it finds the card by user Id and sets the matching bit and
		// order. Rows whose card is not in the list are skipped.
		if( (userCardList != null) && (userCardList.Count > 0) ) {
			List<U_DECK> uDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK> ( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );
			if( uDeckList != null && uDeckList.Count>0) {
				for( int i = 0; i < uDeckList.Count; i ++ ) {
					// Each row does a linear Find over the card list, so the cost grows with rows
					// times cards.
					UserCard userCardData = userCardList.Find((UserCard obj) => obj.Id == uDeckList[i].ID_CARD_ID);
					if (userCardData != null) {
						userCardData.SetDeckIdBit(uDeckList[i].DECK_ID);
						userCardData.SetDeckOrder(uDeckList[i].DECK_ID, uDeckList[i].DECK_ORDER);
					}
				}
			}

			List<U_PVP_DECK> uPvPDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK> ( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );
			if( uPvPDeckList != null && uPvPDeckList.Count>0) {
				for( int i = 0; i < uPvPDeckList.Count; i ++ ) {
					UserCard userCardData = userCardList.Find((UserCard obj) => obj.Id == uPvPDeckList[i].ID_CARD_ID);
					if (userCardData != null) {
						userCardData.SetPvPDeckIdBit(uPvPDeckList[i].DECK_ID);
						userCardData.SetPvPDeckOrder(uPvPDeckList[i].DECK_ID, uPvPDeckList[i].DECK_ORDER);
					}
				}
			}

			List<U_RAID_DECK> uRaidDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_RAID_DECK> ( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );
			if( uRaidDeckList != null && uRaidDeckList.Count>0) {
				for( int i = 0; i < uRaidDeckList.Count; i ++ ) {
					UserCard userCardData = userCardList.Find((UserCard obj) => obj.Id == uRaidDeckList[i].ID_CARD_ID);
					if (userCardData != null) {
						userCardData.SetRaidDeckIdBit(uRaidDeckList[i].DECK_ID);
						userCardData.SetRaidDeckOrder(uRaidDeckList[i].DECK_ID, uRaidDeckList[i].DECK_ORDER);
					}
				}
			}
		}
	}

	/// <summary>
	/// Sell screen tap: plays the button sound, toggles the card's selection through the shared
	/// selection logic and refreshes the sell totals.
	/// </summary>
	public void onCardTap(GameObject cardSpriteComponent) {
		Home homeObject = gameObject.GetComponentInParent< Home >();

		homeObject.GetComponent<Home>().playSe_Button (true);

		SelectCardTapEvent( cardSpriteComponent.GetComponent< CardSprite >() );

		// Totals are recomputed after every tap so they always match SelectedUserCardList.
		SetCardSellFooterLabel ();
    }
    #endregion

    /// <summary>
    /// カード詳細を閉じた際の処理
    /// </summary>
	public void onCardDetailClose() {
		// Clears the long-press flag so the next long press plays its sound again.
		IsAllowTap = false;
    }

    /// <summary>
    /// 消費素材のIDを取得
    /// </summary>
    public int GetMaterialIdtoCardId(int nMaterialId)
    {
        // Converts a material item id to its material card id using the same pairs as the enums;
        // other ids give 0.
        int CardId = 0;
        switch (nMaterialId)
        {
        case 820:
            CardId = 1000004;
            break;
        case 821:
            CardId = 1000005;
            break;
        case 822:
            CardId = 1000006;
            break;
        case 810:
            CardId = 1000007;
            break;
        case 811:
            CardId = 1000008;
            break;
        case 812:
            CardId = 1000009;
            break;
        case 813:
            CardId = 1000018;
            break;
        case 830:
            CardId = 1000010;
            break;
        case 831:
            CardId = 1000011;
            break;
        case 832:
            CardId = 1000012;
            break;
        case 833:
            CardId = 1000013;
            break;
        }
        return CardId;
    }

    /// <summary>
    /// ゲームカードから砂を取得
    /// </summary>
    public int GetCardIdtoMaterialId(int nCardId)
    {
        // Inverse of GetMaterialIdtoCardId; non-material card ids give 0.
        // CheckGrayOutCardToSelectLimit uses it to test cells against SelectedUserMaterialList.
        int nMaterialId = 0;
        switch (nCardId)
        {
        case 1000004:
            nMaterialId = 820;
            break;
        case 1000005:
            nMaterialId = 821;
            break;
        case 1000006:
            nMaterialId = 822;
            break;
        case 1000007:
            nMaterialId = 810;
            break;
        case 1000008:
            nMaterialId = 811;
            break;
        case 1000009:
            nMaterialId = 812;
            break;
        case 1000018:
            nMaterialId = 813;
            break;
        case 1000010:
            nMaterialId = 830;
            break;
        case 1000011:
            nMaterialId = 831;
            break;
        case 1000012:
            nMaterialId = 832;
            break;
        case 1000013:
            nMaterialId = 833;
            break;
        }
        return nMaterialId;
    }

    /// <summary>
    /// カードタップ時の処理。
    /// 遅延生成したカード詳細プレファブインスタンスに情報を渡す。
    /// </summary>
    /// <param name="go">カードスプライト</param>
	private void _onShortTap( GameObject go ) {
		Home homeObject = gameObject.GetComponentInParent< Home >();

		homeObject.GetComponent<Home>().playSe_Button (true);

		// The detail prefab is instantiated from Resources on first use under Home's layout, then
		// reused and only reactivated.
		if( CardDetailObj == null ) {
			CardDetailObj = GameObject.Instantiate( (GameObject)Resources.Load( prefabCardDetail ) );
			CardDetailObj.transform.SetParent( homeObject.goLayout.transform );
			CardDetailObj.transform.localScale = Vector3.one;
			CardDetailObj.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 0);
		}

		CardDetailObj.SetActive( true );

		// The detail receives this list's type and favorite-button flag; book cards open with
		// false as the second argument, all others with true.
		CardDetail cardDetail = CardDetailObj.GetComponent< CardDetail > ();
		UserCard cardData = go.GetComponent<CardSprite> ().CardData;
        cardDetail.eCardListType = eCardListType;
        cardDetail.IsShowFavoriteButton = IsShowCardDetailFavoriteButton;
        // Book entries open with the second ShowCardDetail argument false.
        if (this.eCardListType == CardListType.CardBook)
        {
			cardDetail.ShowCardDetail(cardData, false);
		} else {
			cardDetail.ShowCardDetail( cardData, true );
		}
	}

	/// <summary>
	/// カードスプライトを長押し時に指定したメソッドを実行する。
	/// </summary>
	/// <param name="go">カードスプライトオブジェクト</param>
	private void _onLongTap( GameObject go ) {
		// Long press on the material tab does nothing. The sound plays only for the first long
		// press until onCardDetailClose resets the flag.
		if( nTabId == 2 ) {
			return;
		}
		Home homeObject = gameObject.GetComponentInParent< Home >();

		// IsAllowTap stays true after the first long press, so repeated long presses while the
		// detail is open are silent.
		if( IsAllowTap == false ) {
			homeObject.GetComponent<Home>().playSe_Button (true);
		}

		IsAllowTap = true;

		// Cells without an image, or with an unnamed one, are not opened.
		if( go.GetComponent<Image>().sprite == null ) {
			return;
		}
		if( string.IsNullOrEmpty( go.GetComponent<Image>().sprite.name ) ) {
			return;
		}

		if( CardDetailObj == null ) {
			CardDetailObj = GameObject.Instantiate( (GameObject)Resources.Load( prefabCardDetail ) );
			CardDetailObj.transform.SetParent( homeObject.goLayout.transform );
			CardDetailObj.transform.localScale = Vector3.one;
			CardDetailObj.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 0);
		}
		CardDetailObj.SetActive( true );

		CardDetail cardDetail = CardDetailObj.GetComponent< CardDetail >();
		UserCard cardData = go.GetComponent<CardSprite> ().CardData;
        // Deck edit types are reported to the detail as their *Select variants, so the detail
        // knows it was opened from a selection list.
        if(eCardListType == CardListType.EditDeck || eCardListType == CardListType.EditDeckMulti)
        {
            cardDetail.eCardListType = CardListType.EditDeckSelect;
        }
        else if (eCardListType == CardListType.PvPEditDeck || eCardListType == CardListType.PvPEditDeckMulti)
        {
            cardDetail.eCardListType = CardListType.PvPEditDeckSelect;
        }
        else
        {
            cardDetail.eCardListType = eCardListType;
        }
		cardDetail.IsShowFavoriteButton = IsShowCardDetailFavoriteButton;
        if (this.eCardListType == CardListType.CardBook) {
			cardDetail.ShowCardDetail( cardData, false );
		} else {
			cardDetail.ShowCardDetail( cardData, true );
		}
    }

    /// <summary>
    /// カードテーブル内カードスプライトのタップ処理を設定し直すメソッド
    /// </summary>
    /// <param name="go">テーブル表示用カードスプライト</param>
    private void _setShortAction(GameObject go) {
        //デリゲートのリセット
        go.GetComponent<Button>().onClick.RemoveAllListeners();

        // Routes a cell tap by list type. The targets are found by name at click time, so
        // "DeckEdit", "PvPDeckEdit", "RaidDeckEdit", "CardLimitBreak", "CardMix" or "CardPower"
        // must be active then; CardBook and other unlisted types get no tap handler.
        switch (eCardListType) {
            case CardListType.CardBox:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        _onShortTap(go);
                });

                break;
            case CardListType.EditDeck:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        GameObject.Find("DeckEdit").GetComponent<DeckEdit>().onCardTap(go);
                });

                break;
            case CardListType.EditDeckMulti:
			go.GetComponent<Button>().onClick.AddListener(() => {
				GameObject.Find("DeckEdit").GetComponent<DeckEdit>().onCardTap(go);
			});

			break;
            case CardListType.PvPEditDeck:
                go.GetComponent<Button>().onClick.AddListener(() => {
					GameObject.Find("PvPDeckEdit").GetComponent<PvPDeckEdit>().onCardTap(go);
                });
                break;
            case CardListType.PvPEditDeckMulti:
                go.GetComponent<Button>().onClick.AddListener(() => {
					GameObject.Find("PvPDeckEdit").GetComponent<PvPDeckEdit>().onCardTap(go);
                });
                break;
            case CardListType.RaidEditDeck:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        GameObject.Find("RaidDeckEdit").GetComponent<RaidDeckEdit>().onCardTap(go);
					});

			break;
            case CardListType.RaidEditDeckMulti:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        GameObject.Find("RaidDeckEdit").GetComponent<RaidDeckEdit>().onCardTap(go);
                });
                break;
            case CardListType.CardLimitBreak:
                go.GetComponent<Button>().onClick.AddListener(() => {
					GameObject.Find ( "CardLimitBreak" ).GetComponent< CardLimitBreak >().onSelectCardTap( go );
				});

			break;
            case CardListType.CardLimitBreakSelect:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        GameObject.Find("CardLimitBreak").GetComponent<CardLimitBreak>().onCardTap(go);
                });
                break;
            case CardListType.CardStrengthen:
                go.GetComponent<Button>().onClick.AddListener(() => {
					GameObject.Find ( "CardMix" ).GetComponent< CardMix >().onSelectCardTap( go );
				});

			break;
            case CardListType.CardStrengthenSelect:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        GameObject.Find("CardMix").GetComponent<CardMix>().onCardTap(go);
                });
                break;
            case CardListType.CardPower:
                go.GetComponent<Button>().onClick.AddListener(() => {
					GameObject.Find ( "CardPower" ).GetComponent< CardPower >().onSelectCardTap( go );
				});

			break;
            case CardListType.CardPowerSelect:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        GameObject.Find("CardPower").GetComponent<CardPower>().onCardTap(go);
                });
                break;
            case CardListType.CardSell:
                go.GetComponent<Button>().onClick.AddListener(() => {
                        onCardTap(go);
                });
                break;
        // Remaining types, including CardBook, leave the button with no listener.
        default:
            break;
        }
    }

    /// <summary>
    /// カードテーブル内カードスプライトの長押し処理を設定し直すメソッド
    /// </summary>
    /// <param name="go">テーブル表示用カードスプライト</param>
	private void _setLongPressAction(GameObject go) {
		// Replaces any earlier long-press listener with one that opens the detail.
		go.GetComponent<LongPress>().onLongPress.RemoveAllListeners();

		go.GetComponent<LongPress>().onLongPress.AddListener(() => {
			_onLongTap( go );
		});
	}
	#endregion

	#region カードリスト画面内に設置したプレハブ内のテキストデータ読み込みメソッド
	/// <summary>
	/// One-time footer setup: button sprites and localized texts for the select, sell and
	/// multi-select footers, background images, and the static value labels that the Set*Value
	/// methods write to.
	/// </summary>
	private void settingObjects(){
        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite sprite = null;

		// Expense, GetExp and AfterLevel groups each provide a "Value" text cached as a static
		// label and a "Text" caption.
		if ( CardSelectFooter != null ) {
			//決定ボタン設置
			GameObject child = null;
			child = CardSelectFooter.transform.Find("OkButton").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UIDialogSButtonYes) );
                child.GetComponent<Image>().sprite = sprite;
				child = child.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("OK");
					}
				}
			}
			//取消ボタン設置
			child = CardSelectFooter.transform.Find("ClearButton").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UIDialogSButtonNo) );
                child.GetComponent<Image>().sprite = sprite;
				child = child.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("Reset");
					}
				}
			}
			//背景画像設置
			child = CardSelectFooter.transform.Find("Background").gameObject;
			if ( child != null ) {
                 sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CardFooterBackground) );
                  child.GetComponent<Image>().sprite = sprite;
			}
			// Transform.Find returns null for a missing group, so absent groups are skipped, while
			// missing buttons or backgrounds throw at .gameObject.
			Transform expense = CardSelectFooter.transform.Find("Expense");
			if (expense != null) {
				child = expense.transform.Find("Value").gameObject;
				if ( child != null ) {
					cardSelectExpenseValueLabel = child.GetComponentInChildren<Text>();
				}
				child = expense.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("ComposeExpense");
					}
				}
			}
			Transform getExp = CardSelectFooter.transform.Find("GetExp");
			if (getExp != null) {
				child = getExp.transform.Find("Value").gameObject;
				if ( child != null ) {
					cardSelectGetExpValueLabel = child.GetComponentInChildren<Text>();
				}
				child = getExp.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("GetExp");
					}
				}
			}
			Transform afterLevel = CardSelectFooter.transform.Find("AfterLevel");
			if (afterLevel != null) {
				child = afterLevel.transform.Find("Value").gameObject;
				if ( child != null ) {
					cardSelectAfterLevelValueLabel = child.GetComponentInChildren<Text>();
				}
				child = afterLevel.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead");
					}
				}
			}
		}
		// The info footer only gets its message label and background here.
		if ( CardInfoFooter != null ) {
			GameObject child = null;
			child = CardInfoFooter.transform.Find(StockCardNumLabelObjectName).gameObject;
			if ( child != null ) {
				cardInfoFooterLabel = child.GetComponent<Text>();
			}
			//背景画像設置
			child = CardInfoFooter.transform.Find("Background").gameObject;
			if ( child != null ) {
				sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CardFooterBackground) );
				child.GetComponent<Image>().sprite = sprite;
			}

		}
		// The sell footer reference is replaced by a scene search before it is configured.
		CardSellFooter = GameObject.Find ("CardSellFooter");
		if ( CardSellFooter != null ) {
			GameObject child = null;
			//決定ボタン設置
			child = CardSellFooter.transform.Find("OkButton").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UIDialogSButtonYes) );
                child.GetComponent<Image>().sprite = sprite;
				child = child.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("OK");
					}
				}
			}
			//取消ボタン設置
			child = CardSellFooter.transform.Find("ClearButton").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UIDialogSButtonNo) );
                child.GetComponent<Image>().sprite = sprite;
				child = child.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("Reset");
					}
				}
			}
			//背景画像設置
			child = CardSellFooter.transform.Find("Background").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CardFooterBackground) );
                child.GetComponent<Image>().sprite = sprite;
			}
			Transform cardSelect = CardSellFooter.transform.Find("CardSelect");
			if (cardSelect != null) {
				child = cardSelect.transform.Find("Value").gameObject;
				if ( child != null ) {
					cardSellSelectValueLabel = child.GetComponentInChildren<Text>();
				}
				child = cardSelect.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("SelectCnt");
					}
				}
			}
			Transform cardSellPrice = CardSellFooter.transform.Find("CardSellPrice");
			if (cardSellPrice != null) {
				child = cardSellPrice.transform.Find("Value").gameObject;
				if ( child != null ) {
					cardSellPriceValueLabel = child.GetComponentInChildren<Text>();
				}
				child = cardSellPrice.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("CardSellPrice");
					}
				}
			}
			Transform cardSellMedal = CardSellFooter.transform.Find("CardSellMedal");
			if (cardSellMedal != null) {
				child = cardSellMedal.transform.Find("Value").gameObject;
				if ( child != null ) {
					cardSellMedalValueLabel = child.GetComponentInChildren<Text>();
				}
				child = cardSellMedal.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("CardSellMedal");
					}
				}
			}
		}
		// The multi-select footer's message comes from "Message_Deck_MultiSelectFooter" and can be
		// changed later with SetDeckMultiSelectFooterMessage.
		if ( DeckMultiSelectFooter != null ) {
			GameObject child = null;
			//決定ボタン設置
			child = DeckMultiSelectFooter.transform.Find("OkButton").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UIDialogSButtonYes) );
                child.GetComponent<Image>().sprite = sprite;
				child = child.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("OK");
					}
				}
			}
			//取消ボタン設置
			child = DeckMultiSelectFooter.transform.Find("ClearButton").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UIDialogSButtonNo) );
                child.GetComponent<Image>().sprite = sprite;
				child = child.transform.Find(StockCardNumLabelObjectName).gameObject;
				if ( child != null ) {
					Text label = child.GetComponentInChildren<Text>();
					if ( label != null ) {
                        label.text = Singleton<MC_CommonText>.getInstance.Get("Reset");
					}
				}
			}
			//背景画像設置
			child = DeckMultiSelectFooter.transform.Find("Background").gameObject;
			if ( child != null ) {
                sprite = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CardFooterBackground) );
                child.GetComponent<Image>().sprite = sprite;
			}
			child = DeckMultiSelectFooter.transform.Find(StockCardNumLabelObjectName).gameObject;
			if ( child != null ) {
				deckMultiSelectLabel = child.GetComponentInChildren<Text>();

				if ( deckMultiSelectLabel != null ) {
                    deckMultiSelectLabel.text = Singleton<MC_CommonText>.getInstance.Get("Message_Deck_MultiSelectFooter");
				}
			}
		}

		ab = null;
        sprite = null;
	}

	private void loadCardModelAsset() {
        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

		// Only missing sprites are loaded, so sprites assigned from outside are kept.
		if( NewMark == null ) {
            NewMark = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.NewMarkFile) );
		}
		if( FavoriteMark == null ) {
            FavoriteMark = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.FavoriteMarkFile) );
		}
		if( UsedInDeckMark == null ) {
            UsedInDeckMark = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.UsedInDeckMarkFile) );
		}
		if( SelectUsedInDeckMark == null ) {
            SelectUsedInDeckMark = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.SelectUsedInDeckMarkFile) );
		}
		if( CheckedMark == null ) {
            CheckedMark = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.CheckedMarkFile) );
		}
		if( CheckedMarkMaterial == null ) {
            CheckedMarkMaterial = ab.LoadAsset<Sprite>( string.Format("{0}.png", ResourceName.ChekedMarkFileMaterial) );
        }

        ab = null;
	}

	/// <summary>
	/// 選択したカードを削除ボタンのクリックイベント
	/// </summary>
	/// <param name="dummy">削除ボタンイメージ</param>
	private void onRemoveDeckButtonClickEvent( GameObject dummy ) {
		// Forwards the remove-deck button click to whatever handler the current screen assigned;
		// nothing happens when none is set.
		if( OnRemoveDeckButtonClickEvent != null ) {
			OnRemoveDeckButtonClickEvent();
		}
	}

	/// <summary>
	/// 指定した座標にあるカードスプライトを取得する
	/// </summary>
	/// <param name="worldPos">ワールド座標</param>
	private CardSprite getCardSpriteObjectFromPosition( Vector2 worldPos ) {
		CardSprite sprite = null;
		// Uses the 2D physics overlap at a world point, so only cells with a Collider2D can be
		// found.
		Collider2D col = Physics2D.OverlapPoint( worldPos );
		if( col != null ) {
			sprite = col.gameObject.GetComponent<CardSprite>();
		}
		return sprite;
	}

	/// <summary>
	/// オブジェクト内の Text に文字列を設定する
	/// </summary>
	/// <param name="obj">文字列の入れ替えを行うオブジェクト</param>
	/// <param name="text">設定する文字列</param>
	private void setLabelText( GameObject obj, string text ) {
		//オブジェクトテキスト検索
		if( obj != null ) {
			// Writes to the first Text found in the object's hierarchy.
			Text label = obj.GetComponentInChildren<Text>();
			if( label != null ) {
				label.text = text;
			}
		}
	}

	/// <summary>
	/// CardSprite をセットアップするメソッド
	/// </summary>
	/// <param name="cardSpriteComponent">CardSprite</param>
	public void setupCardSpriteComponent(CardSprite cardSpriteComponent)
	{
		// Applies the per-cell rules in order: re-enable if no selection limit is reached,
		// favorite mark and deny, selected-in-deck mark, used-deck mark and deny, then cost
		// gray-out. The later steps only grey out, so a cell that ends selectable passed each
		// check. The material tab clears all marks and keeps only the cost check.
		if (cardSpriteComponent.CardData == null) {
			return;
		}
		// Unknown book entries stay silent when tapped.
		if ((MC_Def.CardOwnType)cardSpriteComponent.CardData.OwnType == MC_Def.CardOwnType.Unkown) {
			cardSpriteComponent.ButtonClickSoundType = ClickSoundType.None;
		} else {
			cardSpriteComponent.ButtonClickSoundType = ClickSoundType.OK;
		}
		// While the selection limit is reached, this does not re-enable cells, which keeps the
		// limit gray-out from CheckGrayOutCardToSelectLimit.
		if (nTabId != 2) {
			if (IsSelectCardLimit == false) {
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().setGrayout (false);
				cardSpriteComponent.AllowSelect = true;
			}
			if( eCardListType != CardListType.CardBook ) {
				MC_Master.createAttributeIcon( (int)cardSpriteComponent.CardData.Attribute, "s", cardSpriteComponent.gameObject, SpriteAlignment.TopLeft, 0, 0, 26 );
			}

			// favorite、usedDeck マークを選択可能な CardSprite に表示する
			if (cardSpriteComponent.CardData.Favorite) {
				// Favorites are always marked and greyed out only when the screen denies selecting
				// favorites.
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetFavoriteMark (cardSpriteComponent.gameObject, FavoriteMark, true);
				if (DenySelectFavoriteCards) {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().setGrayout (true);
					cardSpriteComponent.AllowSelect = false;
				}
			} else {
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetFavoriteMark (cardSpriteComponent.gameObject, FavoriteMark, false);
			}
			// Deck and PvP deck screens mark cards that are in the current selection; other
			// screens clear that mark.
			if (IsShowSelectedDeckMark && selectedUserCardDic != null) {
				if (selectedUserCardDic.ContainsKey (cardSpriteComponent.CardData.Id)) {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetSelectUsedInDeckMark (cardSpriteComponent.gameObject, SelectUsedInDeckMark, true, false);
				} else {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetSelectUsedInDeckMark (cardSpriteComponent.gameObject, SelectUsedInDeckMark, false, false);
				}
			} else if ( (IsShowSelectedPvPDeckMark) && selectedUserCardDic != null) {
				if (selectedUserCardDic.ContainsKey (cardSpriteComponent.CardData.Id)) {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetSelectUsedInDeckMark (cardSpriteComponent.gameObject, SelectUsedInDeckMark, true, false);
				} else {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetSelectUsedInDeckMark (cardSpriteComponent.gameObject, SelectUsedInDeckMark, false, false);
				}
			} else {
				cardSpriteComponent.gameObject.GetComponent<MC_Card>().SetSelectUsedInDeckMark( cardSpriteComponent.gameObject, SelectUsedInDeckMark, false, false );
			}
			// PvP deck membership takes precedence over ordinary deck membership for the used
			// mark.
			if (isUsedPvPDeck (cardSpriteComponent)) {
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetUsedInDeckMark (cardSpriteComponent.gameObject, UsedInDeckMark, true);
				if (DenySelectUsedPvPDeckCards) {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().setGrayout (true);
					cardSpriteComponent.AllowSelect = false;
				}
			} else if (isUsedDeck (cardSpriteComponent)) {
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetUsedInDeckMark (cardSpriteComponent.gameObject, UsedInDeckMark, true);
				if (DenySelectUsedDeckCards) {
					cardSpriteComponent.gameObject.GetComponent<MC_Card> ().setGrayout (true);
					cardSpriteComponent.AllowSelect = false;
				}
			} else {
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().SetUsedInDeckMark (cardSpriteComponent.gameObject, UsedInDeckMark, false);
			}
			// An unselected card costing more than what remains is greyed out unless it is already
			// in the used deck; for example AllowCardCost 5 and Cost 7 greys out the card.
			if (IsCostCheck && cardSpriteComponent.IsSelected == false && cardSpriteComponent.CardData.Cost > AllowCardCost && isUsedDeck (cardSpriteComponent) == false) {
				cardSpriteComponent.gameObject.GetComponent<MC_Card> ().setGrayout (true);
				cardSpriteComponent.AllowSelect = false;
			}
			// Screens that clear selections also clear the flags on each drawn card.
			if (IsClearSelectCards) {
				cardSpriteComponent.IsSelected = false;
				cardSpriteComponent.CardData.IsSelected = false;
			}
		} else {
			// Material cells never show favorite or deck marks.
			cardSpriteComponent.gameObject.GetComponent<MC_Card>().SetFavoriteMark( cardSpriteComponent.gameObject, FavoriteMark, false );
			cardSpriteComponent.gameObject.GetComponent<MC_Card>().SetSelectUsedInDeckMark( cardSpriteComponent.gameObject, SelectUsedInDeckMark, false, false );
			cardSpriteComponent.gameObject.GetComponent<MC_Card>().SetUsedInDeckMark( cardSpriteComponent.gameObject, UsedInDeckMark, false );
			if( IsCostCheck && cardSpriteComponent.IsSelected == false && cardSpriteComponent.CardData.Cost > AllowCardCost && isUsedDeck( cardSpriteComponent ) == false ) {
				cardSpriteComponent.gameObject.GetComponent< MC_Card >().setGrayout( true );
				cardSpriteComponent.AllowSelect = false;
			}
		}
	}

	/// <summary>
	/// カードの選択状態を判定するメソッド
	/// </summary>
	/// <param name="cardSpriteComponent">選択するカードスプライトイメージを保持するオブジェクト</param>
	public void SelectCardTapEvent( CardSprite cardSpriteComponent ) {
		// Handles a tap on a card or material. Only selectable cards with a known owner state act.
		// Material cells open the plus/minus window and add one unit when under the limit; other
		// cells toggle selection when under SelectedCardMaxCount. Gray-outs are then recomputed.
		if( cardSpriteComponent == null ) {
			return;
		}
		if( cardSpriteComponent.CardData == null ) {
			return;
		}
		// Disallowed or unknown cells fall to the else branch, which only closes the material
		// window on the material tab.
		if( cardSpriteComponent.AllowSelect && (MC_Def.CardOwnType)cardSpriteComponent.CardData.OwnType != MC_Def.CardOwnType.Unkown ) {
			// SelectCount counts selected cards that are not materials; matCount counts material
			// units on the limit-break select screen and distinct materials elsewhere. With {810:
			// 3, 811: 1} and two cards, limit break counts 6 and other screens 4.
			int matCount = 0;
            int SelectCount = 0;
            for( int i=0;i< SelectedUserCardList.Count;i++) {
                if (Array.IndexOf(materialArray, SelectedUserCardList[i].CardId) == -1)
                {
                    SelectCount++;
                }
            }
            // Only limit break sums units, so there each unit counts toward the limit.
            if (eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT)
            {
                foreach (KeyValuePair<int, int> id2num in SelectedUserMaterialList)
                {
                    matCount += id2num.Value;
                }
            }
            else
            {
                matCount = SelectedUserMaterialList.Count;
            }
			// Material cells have type Other; both branches below apply the same strict limit
			// test.
			if( nTabId == 2 && cardSpriteComponent.CardData.Type == CharacterType.Other ) {
				bool allowSelectCount = false;
                if (eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT){
                    if (SelectCount + matCount < SelectedCardMaxCount)
                    {
                        allowSelectCount = true;
                    }
                }
                else {
                    if (SelectCount + matCount < SelectedCardMaxCount)
                    {
                        allowSelectCount = true;
                    }
                }

				// Remembers the material so the plus and minus buttons act on it.
				tmpCardSprite = cardSpriteComponent;

				if ( CardSelectObj != null ) {
					CardSelectObj.SetActive( true );
					BackgroundObj.SetActive (true);
					// Taller screens (aspect above MC_Def.SCREEN_SIZE_ASPECT_MAX) place the window
					// 266 units above the cell instead of 196.
					float aspect = (float)Screen.height / (float)Screen.width;
					float posY = 196;
					if (MC_Def.SCREEN_SIZE_ASPECT_MAX < aspect) {
						//3:4未満縦長
						posY = 266;
					} else {
						posY = 196;
					}
					// The window x is the cell x minus the window's original x, and the y adds the
					// table's scroll offset so the window follows a scrolled cell.
					Vector2 boxPos = new Vector2 (cardSpriteComponent.gameObject.GetComponent<RectTransform>().anchoredPosition.x - startSelectBoxPosition.x, cardSpriteComponent.gameObject.GetComponent<RectTransform>().anchoredPosition.y + CardTableObj.GetComponent<RectTransform>().anchoredPosition.y + posY);
					CardSelectObj.transform.Find ("ButtonWindow").GetComponent<RectTransform> ().anchoredPosition = boxPos;
					setMaterialGrayOut( cardSpriteComponent, true );
				}

				// Opening the window also adds one unit when the limit allows it.
				if ( allowSelectCount ) {
					SelectPlusTapEvent();
				}
			} else {
				// Looks up the card by user Id; a selected card is always removable, while a new
				// one needs room under the limit.
				bool isSelected = false;
                for(int i = 0; i < SelectedUserCardList.Count; i++)
                {
                    if(SelectedUserCardList[i].Id == cardSpriteComponent.CardData.Id)
                    {
                        isSelected = true;
                        break;
                    }
                }
				// Removing returns the card's cost and renumbers the remaining marks.
				if( isSelected ) {
					unsetCardSelectMark( cardSpriteComponent );
				}else if (SelectCount + matCount < SelectedCardMaxCount) {
					setCardSelectMark(cardSpriteComponent);
				}
			}

			// Both gray-outs are recomputed after any change.
			CheckGrayOutCardToSelectLimit();
			CheckCostGrayOut();
		} else {
			// Tapping a disabled cell on the material tab closes the window and restores the
			// material gray-outs.
			if( nTabId == 2 ) {
				if ( CardSelectObj != null ) {
					CardSelectObj.SetActive( false );
					BackgroundObj.SetActive (false);
					setMaterialGrayOut( cardSpriteComponent, false );
				}
			}
		}
	}

	/// <summary>
	/// カード選択状態変更ウィンドウ (イメージ) の + ボタンタップ時の処理
	/// </summary>
	public void SelectPlusTapEvent()
	{
		// Plus button: adds one unit of the remembered material when allowed.
		if( tmpCardSprite == null ) {
			return;
		}
		if( tmpCardSprite.CardData == null ) {
			return;
		}
		if( tmpCardSprite.AllowSelect && (MC_Def.CardOwnType)tmpCardSprite.CardData.OwnType != MC_Def.CardOwnType.Unkown ) {
            // On strengthen select, adding stops once the footer's after-level equals MaxLevel; an
            // unreadable label falls back to the current level.
            if (eSceneId == E_CARD_SCENE.STRENGTHEN_SELECT)
            {
				int lv = SelectedCardInStrengthen.Level;
				// The footer's level text is parsed, and a parse failure is ignored.
				try {
					if ( (cardSelectAfterLevelValueLabel != null)  && cardSelectAfterLevelValueLabel.text != string.Empty) {
						lv = int.Parse( cardSelectAfterLevelValueLabel.text );
					}
				} catch {
				}
                // Units may still be added while the predicted level is below the maximum.
                if (SelectedCardInStrengthen.MaxLevel != lv)
                {
                    setCardSelectPlus(tmpCardSprite);
                    CheckGrayOutCardToSelectLimit();
                    CheckCostGrayOut();
                }
            }
            else
            {
                // Elsewhere the limit uses the non-material card count plus all material units.
                bool isSelect = false;
                int matCount = 0;
                foreach (KeyValuePair<int, int> id2num in SelectedUserMaterialList)
                {
                    matCount += id2num.Value;
                }
                int SelectCount = 0;
                for (int i = 0; i < SelectedUserCardList.Count; i++)
                {
                    if (Array.IndexOf(materialArray, SelectedUserCardList[i].CardId) == -1)
                    {
                        SelectCount++;
                    }
                }
                // For example with a limit of 5, two cards and three units give 5, which blocks
                // the add.
                if (SelectCount + matCount < SelectedCardMaxCount)
                {
                    isSelect = true;
                }
                if (isSelect)
                {
                    setCardSelectPlus(tmpCardSprite);
                    CheckGrayOutCardToSelectLimit();
                    CheckCostGrayOut();
                }
            }
		}
	}

	/// <summary>
	/// カード選択状態変更ウィンドウ (イメージ) の - ボタンタップ時の処理
	/// </summary>
	public void SelectMinusTapEvent()
	{
		// Minus button: removes one unit of the remembered material.
		if( tmpCardSprite == null ) {
			return;
		}
		if( tmpCardSprite.CardData == null ) {
			return;
		}
		if( tmpCardSprite.AllowSelect && (MC_Def.CardOwnType)tmpCardSprite.CardData.OwnType != MC_Def.CardOwnType.Unkown ) {
			setCardSelectMinus( tmpCardSprite );
			CheckGrayOutCardToSelectLimit();
			CheckCostGrayOut();
		}
	}

	/// <summary>
	/// 選択状態ウィンドウ (イメージ) のキャンセルボタンタップ時のメソッド
	/// </summary>
	public void CloseSelectBox() {
		// Releases the plus and minus long-press repeats before hiding, so a held button stops
		// adding or removing.
		if ( CardSelectObj.transform.Find ("ButtonWindow").transform.Find ("Plus") != null) {
			CardSelectObj.transform.Find ("ButtonWindow").transform.Find ("Plus").GetComponent<LongPress>().pressed = false;
		}
		if ( CardSelectObj.transform.Find ("ButtonWindow").transform.Find ("Minus") != null) {
			CardSelectObj.transform.Find ("ButtonWindow").transform.Find ("Minus").GetComponent<LongPress>().pressed = false;
		}
		// Hides the window, restores each material's enabled state by owned count and reapplies
		// the selection limit.
		CardSelectObj.SetActive( false );
		BackgroundObj.SetActive (false);
		setMaterialGrayOut( tmpCardSprite, false );
		CheckGrayOutCardToSelectLimit();
	}

	/// <summary>
	/// 素材タブで、所持数に応じて素材のグレーアウト表示を替えるメソッド
	/// </summary>
	/// <param name="isGrayout">選択中の素材以外をグレーアウトする場合は true / otherwise false</param>
	public void setMaterialGrayOut(CardSprite cardSpriteComponent, bool isGrayout)
	{
		// Material tab gray-out: with isGrayout true only the tapped material stays selectable,
		// and only if owned; with false each material is enabled when owned and greyed out
		// otherwise. Cells without card data are not touched.
		L_ITEM_LIST kind = new L_ITEM_LIST();
		// True is used while the plus/minus window is open.
		if (isGrayout) {
			for (int i = 0; i < CardSpriteComponentList.Count; i++) {

				if (cardSpriteComponent != null && cardSpriteComponent.CardData != null && CardSpriteComponentList [i].CardData != null) {
					if (cardSpriteComponent.CardData.CardId == CardSpriteComponentList [i].CardData.CardId) {
						if (cardSpriteComponent != null && cardSpriteComponent.CardData != null) {
							kind = GetItemList (cardSpriteComponent.CardData.CardId);
						}
						if (kind.NUM > 0) {
							CardSpriteComponentList [i].AllowSelect = true;
							CardSpriteComponentList [i].gameObject.GetComponent<MC_Card> ().setGrayout (false);
						} else {
							CardSpriteComponentList [i].AllowSelect = false;
							CardSpriteComponentList [i].gameObject.GetComponent<MC_Card> ().setGrayout (true);
						}
					} else {
						CardSpriteComponentList [i].AllowSelect = false;
						CardSpriteComponentList [i].gameObject.GetComponent<MC_Card> ().setGrayout (true);
					}
				}
			}
		} else {
			for (int i = 0; i < CardSpriteComponentList.Count; i++) {

				if (cardSpriteComponent != null && cardSpriteComponent.CardData != null && CardSpriteComponentList [i].CardData != null) {
					if (cardSpriteComponent != null && cardSpriteComponent.CardData != null) {
						kind = GetItemList (CardSpriteComponentList [i].CardData.CardId);
					}
					if (kind.NUM > 0) {
						CardSpriteComponentList [i].AllowSelect = true;
						CardSpriteComponentList [i].gameObject.GetComponent<MC_Card> ().setGrayout (false);
					} else {
						CardSpriteComponentList [i].AllowSelect = false;
						CardSpriteComponentList [i].gameObject.GetComponent<MC_Card> ().setGrayout (true);
					}
				}
			}
		}
	}

	/// <summary>
	/// 素材の選択数を 1 増やす
	/// </summary>
	/// <param name="cardSpriteComponent">選択するカード</param>
	public void setCardSelectPlus(CardSprite cardSpriteComponent)
	{
		// Adds one unit of a material. The new count must not pass the owned NUM; on the
		// limit-break select screen a further unit must also fit in the target's remaining limit
		// breaks. For example MaxLimitBreakCount 4, LimitBreakCount 1 and three selected leave the
		// count at 3.
		int matCount = 0;
		bool alreadySelected = false;
		L_ITEM_LIST kind = new L_ITEM_LIST();
		// The card id is mapped to its item record; ids not in materialList keep an empty record
		// and nothing is added.
		switch (cardSpriteComponent.CardData.CardId) {
		case 1000004:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.GoldJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.GoldJaxy];
			}
			break;
		case 1000005:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.HighGoldJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.HighGoldJaxy];
			}
			break;
		case 1000006:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.KingGoldJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.KingGoldJaxy];
			}
			break;
		case 1000007:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.MetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.MetalJaxy];
			}
			break;
		case 1000008:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.HighMetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.HighMetalJaxy];
			}
			break;
		case 1000009:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.KingMetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.KingMetalJaxy];
			}
			break;
		case 1000018:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.GodMetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.GodMetalJaxy];
			}
			break;
		case 1000010:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SrHighAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SrHighAngelJaxy];
			}
			break;
		case 1000011:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SrPlusHighAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SrPlusHighAngelJaxy];
			}
			break;
		case 1000012:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SsrQueenAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SsrQueenAngelJaxy];
			}
			break;
		case 1000013:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy];
			}
			break;
		}
		// Finds the current count for this item id.
		foreach( KeyValuePair< int,int > pair in SelectedUserMaterialList)
		{
			if(pair.Key == kind.ITEM_ID)
			{
				alreadySelected = true;
				matCount = pair.Value;
			}
		}
		// A first selection needs one owned unit; on limit break it only checks that the remaining
		// limit-break count is not negative.
		if( alreadySelected == false ) {
			matCount += 1;
			if( materialList.ContainsKey( kind.ITEM_ID ) ) {
				if( eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT ) {
					// MaxLimitBreakCount minus LimitBreakCount is the number of limit breaks still
					// possible.
					if( materialList[kind.ITEM_ID].NUM >= matCount && (SelectedCardInStrengthen.MaxLimitBreakCount - SelectedCardInStrengthen.LimitBreakCount) >= 0 ) {
						SelectedUserMaterialList.Add (kind.ITEM_ID, matCount);
					} else {
						matCount -= 1;
					}
				} else {
					if( materialList[kind.ITEM_ID].NUM >= matCount ) {
						SelectedUserMaterialList.Add (kind.ITEM_ID, matCount);
					} else {
						matCount -= 1;
					}
				}
			} else {
				matCount -= 1;
			}
		} else {
			// Later units must satisfy both the owned count and, on limit break, the remaining
			// limit breaks.
			matCount += 1;
			if( materialList.ContainsKey( kind.ITEM_ID ) ) {
				if( eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT ) {
					// A rejected add reverts matCount so the badge below keeps the old value.
					if( materialList[kind.ITEM_ID].NUM >= matCount && (SelectedCardInStrengthen.MaxLimitBreakCount - SelectedCardInStrengthen.LimitBreakCount) >= matCount ) {
						SelectedUserMaterialList[kind.ITEM_ID] = matCount;
					} else {
						matCount -= 1;
					}
				} else {
					if( materialList[kind.ITEM_ID].NUM >= matCount ) {
						SelectedUserMaterialList[kind.ITEM_ID] = matCount;
					} else {
						matCount -= 1;
					}
				}
			} else {
				matCount -= 1;
			}
		}

		// Footer totals are recomputed after the change on strengthen and sell screens.
		if( SelectedCardInStrengthen != null ) {
			SetCardSelectFooterLabel( SelectedCardInStrengthen.MixGold );
		}
		if( eCardListType == CardListType.CardSell ) {
			SetCardSellFooterLabel ();
		}

		// The count badge and material frame appear once at least one unit is selected.
		if( matCount > 0 ) {
			cardSpriteComponent.transform.Find( "Count" ).gameObject.SetActive( true );
			cardSpriteComponent.transform.Find( "Count" ).Find( StockCardNumLabelObjectName ).GetComponent< Text >().text = matCount.ToString();
			cardSpriteComponent.gameObject.GetComponent< MC_Card >().SetCheckedMark( cardSpriteComponent.gameObject, CheckedMarkMaterial, -1, true);
		}
	}

	/// <summary>
	/// 素材の選択数を 1 減らす
	/// </summary>
	/// <param name="cardSpriteComponent">選択するカード</param>
	public void setCardSelectMinus(CardSprite cardSpriteComponent)
	{
		// Removes one unit; reaching zero removes the material from the selection, removes the
		// first selected card with the same CardId, hides the badge and closes the window.
		int matCount = 0;
		bool alreadySelected = false;
		L_ITEM_LIST kind = new L_ITEM_LIST();
		switch (cardSpriteComponent.CardData.CardId) {
		case 1000004:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.GoldJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.GoldJaxy];
			}
			break;
		case 1000005:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.HighGoldJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.HighGoldJaxy];
			}
			break;
		case 1000006:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.KingGoldJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.KingGoldJaxy];
			}
			break;
		case 1000007:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.MetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.MetalJaxy];
			}
			break;
		case 1000008:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.HighMetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.HighMetalJaxy];
			}
			break;
		case 1000009:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.KingMetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.KingMetalJaxy];
			}
			break;
		case 1000018:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.GodMetalJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.GodMetalJaxy];
			}
			break;
		case 1000010:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SrHighAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SrHighAngelJaxy];
			}
			break;
		case 1000011:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SrPlusHighAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SrPlusHighAngelJaxy];
			}
			break;
		case 1000012:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SsrQueenAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SsrQueenAngelJaxy];
			}
			break;
		case 1000013:
			if (materialList.ContainsKey ((int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy)) {
				kind = materialList [(int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy];
			}
			break;
		}
		foreach( KeyValuePair< int,int > pair in SelectedUserMaterialList)
		{
			if(pair.Key == kind.ITEM_ID)
			{
				alreadySelected = true;
				matCount = pair.Value;
			}
		}
		// Only an existing count above zero is decremented and written back, followed by a footer
		// refresh.
		if( alreadySelected == true ) {
			if( matCount > 0 ) {
				matCount -= 1;
				SelectedUserMaterialList[kind.ITEM_ID] = matCount;
				if ( SelectedCardInStrengthen != null ) {
					SetCardSelectFooterLabel( SelectedCardInStrengthen.MixGold );
				}
				if ( eCardListType == CardListType.CardSell ) {
					SetCardSellFooterLabel ();
				}
			}
		}

		cardSpriteComponent.transform.Find( "Count" ).Find( StockCardNumLabelObjectName ).GetComponent< Text >().text = matCount.ToString();
		// A material that was never selected also has a count of 0 here, so the cleanup and window
		// close run for it as well.
		if( matCount == 0 ) {
			for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
				if( SelectedUserCardList[i].CardId == cardSpriteComponent.CardData.CardId ) {
					SelectedUserCardList.RemoveAt (i);
					break;
				}
			}
			// Removing the key makes later count sums ignore this material.
			SelectedUserMaterialList.Remove( kind.ITEM_ID );
			cardSpriteComponent.transform.Find( "Count" ).gameObject.SetActive( false );
			cardSpriteComponent.gameObject.GetComponent< MC_Card >().SetCheckedMark( cardSpriteComponent.gameObject, CheckedMarkMaterial, -1, false);
			CloseSelectBox();
		}
	}

	/// <summary>
	/// カードのチェック状態に更新する
	/// </summary>
	/// <param name="cardSpriteComponent"></param>
	public void setCardSelectMark(CardSprite cardSpriteComponent)
	{

		// Selects a card: it is appended to both selection lists if missing, its checked mark is
		// drawn with its position in SelectedUserCardList, and with cost checking the card's cost
		// is taken from AllowCardCost.
		bool alreadySelected = false;
		int markIndex = 0;
		for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
			if( SelectedUserCardList[i].Id == cardSpriteComponent.CardData.Id ) {
				alreadySelected = true;
				markIndex = i;
				break;
			}
		}
		// New selections are allowed and marked selected on both the cell and its card data.
		if( alreadySelected == false ) {
			CardSprite selectedSprite = cardSpriteComponent;
			selectedSprite.IsSelected = true;
			selectedSprite.CardData.IsSelected = true;
			selectedSprite.AllowSelect = true;

			SelectedCardSpriteComponentList.Add( selectedSprite );
			SelectedUserCardList.Add( selectedSprite.CardData );

			// Index of the new entry, which is the last position.
			markIndex = SelectedUserCardList.Count - 1;
		}

		cardSpriteComponent.gameObject.GetComponent< MC_Card >().SetCheckedMark( cardSpriteComponent.gameObject, CheckedMark, markIndex, true );

		// The cost leaves the allowance so CheckCostGrayOut can grey out cards that no longer fit.
		if( IsCostCheck ) {
			AllowCardCost -= cardSpriteComponent.CardData.Cost;
		}
	}

	/// <summary>
	/// カードのチェック状態を未チェック状態に更新する
	/// </summary>
	/// <param name="cardSpriteComponent">未チェック状態にするカード</param>
	private void unsetCardSelectMark(CardSprite cardSpriteComponent) {
		// Deselects a card: returns its cost, removes its checked mark and its entry in
		// SelectedUserCardList, then redraws the marks of the remaining selected cells with their
		// new positions; removing B from [A, B, C] moves C's mark index from 2 to 1.
		if( cardSpriteComponent != null ) {
			// The cell is located in the pool by reference; cells outside the pool are ignored.
			int index = CardSpriteComponentList.FindIndex ((CardSprite obj) => obj.Equals (cardSpriteComponent));
			if ( index != -1 ) {

				// Returning the cost lets more cards fit under the remaining allowance.
				if( IsCostCheck ) {
					AllowCardCost += CardSpriteComponentList[index].CardData.Cost;
				}

				CardSpriteComponentList[index].gameObject.GetComponent< MC_Card >().SetCheckedMark( CardSpriteComponentList[index].gameObject, CheckedMark, index, false );

				//SelectedUserCardList を更新する
				index = SelectedUserCardList.FindIndex ((UserCard obj) => obj.Id == cardSpriteComponent.CardData.Id);

				// Flags are cleared on both the cell and its card data so setup does not mark it
				// again.
				cardSpriteComponent.IsSelected = false;
				cardSpriteComponent.CardData.IsSelected = false;

				if( SelectedUserCardList.Count > index && index != -1 ) {
					SelectedUserCardList.RemoveAt( index );
				}

				// Each remaining selected card gets resetCheckedMark with its current list index,
				// so the marks stay in selection order.
				for( int i = 0; i < SelectedUserCardList.Count; i ++ ) {
					for( int j = 0; j < CardSpriteComponentList.Count; j ++ ) {
						if( CardSpriteComponentList[j].CardData != null && CardSpriteComponentList[j].CardData.Id == SelectedUserCardList[i].Id ) {
							CardSpriteComponentList[j].IsSelected = true;
							CardSpriteComponentList[j].CardData.IsSelected = true;
							CardSpriteComponentList[j].AllowSelect = true;
							CardSpriteComponentList[j].gameObject.GetComponent< MC_Card >().resetCheckedMark( CardSpriteComponentList[j].gameObject, CheckedMark, i );
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// カードのチェック状態を更新し終えるたびにシーン上に表示する選択枚数の制限超え枚数に応じてカードを選択できないようにするメソッド
	/// </summary>
	public void CheckGrayOutCardToSelectLimit() {
		// Enforces SelectedCardMaxCount when the screen asks for it. The count is ordinary
		// selected cards plus material units on limit break, or plus distinct materials elsewhere;
		// reaching the limit sets IsSelectCardLimit and greys out everything except the current
		// selections, while falling below it re-enables all cells and reapplies
		// setupCardSpriteComponent.
		int count = 0;
		// Screens without this flag never set IsSelectCardLimit here.
		if( IsGrayOutCardToSelectLimit ) {
			if (SelectedUserCardList != null) {
				count = SelectedUserCardList.Count;
			}
			// These first counts are replaced by the combined counts below whenever both
			// collections exist.
			if ( SelectedUserMaterialList != null ) {
                if (eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT)
                {
                    foreach (KeyValuePair<int, int> id2num in SelectedUserMaterialList)
                    {
                        count += id2num.Value;
                    }
                }
                else
                {
                    count = SelectedUserMaterialList.Count;
                }
			}
			// Material cards in SelectedUserCardList are left out so they are not counted twice
			// with the material dictionary.
			if(  SelectedUserCardList != null && SelectedUserMaterialList != null ) {
                if (eSceneId == E_CARD_SCENE.LIMITBREAK_SELECT)
                {
                    int matCount = 0;
                    int SelectCount = 0;
                    for (int i = 0; i < SelectedUserCardList.Count; i++)
                    {
                        if (Array.IndexOf(materialArray, SelectedUserCardList[i].CardId) == -1)
                        {
                            SelectCount++;
                        }
                    }
                    foreach (KeyValuePair<int, int> id2num in SelectedUserMaterialList)
                    {
                        matCount += id2num.Value;
                    }
                    count = SelectCount + matCount;
                }
                else{
                    int SelectCount = 0;
                    for (int i = 0; i < SelectedUserCardList.Count; i++)
                    {
                        if (Array.IndexOf(materialArray, SelectedUserCardList[i].CardId) == -1)
                        {
                            SelectCount++;
                        }
                    }
                    count = SelectCount + SelectedUserMaterialList.Count;
                }
			}
			if( SelectedUserCardList != null ) {
				// The limit is reached only on exact equality.
				IsSelectCardLimit = ( count == SelectedCardMaxCount );
			}

			// At the limit, selected materials (material tab) or selected cards (card tab) stay
			// usable so they can still be removed; every other cell is greyed out.
			if( IsSelectCardLimit ) {
				if( SelectedUserCardList != null ) {
					if( count < SelectedCardMaxCount ) {
						for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
							if( CardSpriteComponentList[i].IsSelected == false ) {
								CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( false );
								CardSpriteComponentList[i].AllowSelect = true;
							}
						}
					} else if ( count == SelectedCardMaxCount ) {
						// Material cells are matched by converting their card id to the item id
						// used as the dictionary key.
						if ( nTabId == 2 ) {
							for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
								bool stayEnabled = false;
								if( SelectedUserMaterialList != null && CardSpriteComponentList [i].CardData != null && SelectedUserMaterialList.ContainsKey( GetCardIdtoMaterialId(CardSpriteComponentList [i].CardData.CardId) ) ) {
									stayEnabled = true;
									CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( false );
									CardSpriteComponentList[i].AllowSelect = true;
								}
								if( stayEnabled == false ) {
									CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( true );
									CardSpriteComponentList[i].AllowSelect = false;
								}
							}
						} else {
							// Card cells are matched by user card Id against the selection list.
							for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
								bool stayEnabled = false;
								for( int j = 0; j < SelectedUserCardList.Count; j ++ ) {
									if( CardSpriteComponentList[i].CardData != null && SelectedUserCardList[j].Id == CardSpriteComponentList[i].CardData.Id ) {
										stayEnabled = true;
										CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( false );
										CardSpriteComponentList[i].AllowSelect = true;
										break;
									}
								}
								if( stayEnabled == false ) {
									CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( true );
									CardSpriteComponentList[i].AllowSelect = false;
								}
							}
						}
					}
				}
			} else if( CardSpriteComponentList != null && nTabId != 2)
			{
				// Below the limit on the card tab every cell is re-enabled and then rerun through
				// the normal rules, which restores favorite, deck and cost gray-outs.
				for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
					CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( false );
					CardSpriteComponentList[i].AllowSelect = true;
					setupCardSpriteComponent( CardSpriteComponentList[i] );
				}
			}
		}
	}

	/// <summary>
	/// 残りコストを超えるカードをグレーアウトする
	/// </summary>
	public void CheckCostGrayOut() {
		// Greys out unselected cards whose cost exceeds AllowCardCost and re-enables those that
		// fit. PvP screens skip cards in the PvP deck, other screens skip cards in the used deck,
		// and nothing changes while the selection limit is reached.
		if( IsShowSelectedPvPDeckMark ) {
			// Skipping at the limit keeps the limit gray-out from being undone by cards that would
			// fit by cost.
			if( IsCostCheck && IsSelectCardLimit == false && CardSpriteComponentList != null ) {
				for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
					if( CardSpriteComponentList[i] != null && CardSpriteComponentList[i].IsSelected == false && CardSpriteComponentList[i].CardData != null && isUsedPvPDeck( CardSpriteComponentList[i] ) == false ) {
						if( CardSpriteComponentList[i].CardData.Cost > AllowCardCost ) {
							CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( true );
							CardSpriteComponentList[i].AllowSelect = false;
						} else {
							CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( false );
							CardSpriteComponentList[i].AllowSelect = true;
						}
					}
				}
			}
		} else if( IsCostCheck && IsSelectCardLimit == false && CardSpriteComponentList != null ) {
			for( int i = 0; i < CardSpriteComponentList.Count; i ++ ) {
				if( CardSpriteComponentList[i] != null && CardSpriteComponentList[i].IsSelected == false && CardSpriteComponentList[i].CardData != null && isUsedDeck( CardSpriteComponentList[i] ) == false ) {
					if( CardSpriteComponentList[i].CardData.Cost > AllowCardCost ) {
						CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( true );
						CardSpriteComponentList[i].AllowSelect = false;
					} else {
						CardSpriteComponentList[i].gameObject.GetComponent< MC_Card >().setGrayout( false );
						CardSpriteComponentList[i].AllowSelect = true;
					}
				}
			}
		}
	}

	#region ボタンタップ処理
	/// <summary>
	/// カード選択フッタの OK ボタンタップ時の処理
	/// </summary>
	public void OnCardSelectOkButtonClick() {

		// The click is accepted at most once per frame; the tab returns to cards before the
		// screen's OK action runs, and that action must be assigned.
		if(isAllowClick) {
            nTabId = 1;
            Singleton< MC_GameMaster >.getInstance.nTabId = 1;
			// LateUpdate reopens the gate at the end of this frame.
			isAllowClick = false;
			Home homeObject = gameObject.GetComponentInParent< Home >();
			homeObject.GetComponent<Home>().playSe_Button (true);
			// The OK action is supplied by the calling screen.
			OnCardSelectOkButtonClickAction();
		}
	}

	/// <summary>
	/// カード選択フッタのリセットボタンタップ時の処理
	/// </summary>
	public void OnCardSelectClearButtonClick() {

		// Reset button: clears every selection and zeroes the strengthen footer; the level after
		// falls back to the target's current level, or 1 without a target.
		if(isAllowClick) {
			isAllowClick = false;
			Home homeObject = gameObject.GetComponentInParent< Home >();
			homeObject.GetComponent<Home>().playSe_Button (true);
			// ClearSelectedCards also restores AllowCardCost from the deck editor found in the
			// scene.
			ClearSelectedCards();
			SetCardSelectExpenseValue( 0 );
			SetCardSelectGetExpValue( 0 );
            if (SelectedCardInStrengthen != null)
            {
                SetCardSelectAfterLevelValue(SelectedCardInStrengthen.Level);
            }
            else
            {
                SetCardSelectAfterLevelValue(1);
            }
            if(nTabId == 2) {
				CloseSelectBox();
			}
		}
	}

	/// <summary>
	/// 売却フッタのリセットボタンタップ時の処理
	/// </summary>
	public void OnCardSellSelectClearButtonClick() {

		// Sell reset: clears the selection and sets the sell footer values back to zero.
		if(isAllowClick) {
			isAllowClick = false;
			Home homeObject = gameObject.GetComponentInParent< Home >();
			homeObject.GetComponent<Home>().playSe_Button (true);
			ClearSelectedCards();
			footerValIni ();
		}
	}

	/// <summary>
	/// 売却フッタの OK ボタンタップ時の処理
	/// </summary>
	public void OnCardSellButtonClick() {

		// Sell OK: plays the sound and runs the sell action assigned by the calling screen.
		if(isAllowClick) {
			isAllowClick = false;
			Home homeObject = gameObject.GetComponentInParent< Home >();
			homeObject.GetComponent<Home>().playSe_Button (true);
			// The sell action must be assigned before the button is used.
			OnCardSellButtonClickAction();
		}
	}

	/// <summary>
	/// 複数選択フッタの OK ボタンタップ時の処理
	/// </summary>
	public void OnDeckMultiSelectOkButtonClick() {

		// Multi-select OK is forwarded to each deck editor present in the scene: normal, PvP and
		// raid.
		if(isAllowClick) {
			isAllowClick = false;
			Home homeObject = gameObject.GetComponentInParent< Home >();
			homeObject.GetComponent<Home>().playSe_Button (true);
			// Several editors may exist together, and each present one is notified.
			if ( GameObject.Find ("DeckEdit") != null ) {
				GameObject.Find ("DeckEdit").GetComponent<DeckEdit>().onDeckMultiSelectFooterOkButtonClick();
			}
			if ( GameObject.Find ("PvPDeckEdit") != null ) {
				GameObject.Find ("PvPDeckEdit").GetComponent<PvPDeckEdit>().onDeckMultiSelectFooterOkButtonClick();
			}
			if ( GameObject.Find ("RaidDeckEdit") != null ) {
				GameObject.Find ("RaidDeckEdit").GetComponent<RaidDeckEdit>().onDeckMultiSelectFooterOkButtonClick();
			}
		}
	}

	#endregion

	#region UI 表示/非表示設定メソッド
	/// <summary>
	/// シーン上のカード一覧の UI 表示を変更する
	/// </summary>
	public void ShowCardScrollView() {
		// Toggles the whole ScrollRect object found on CardTable.
		if( checkUiScrollView() ) {
			UiScrollView.gameObject.SetActive( true );
		}
	}

	/// <summary>
	/// シーン上のカード一覧の UI 表示を変更する
	/// </summary>
	public void HideCardScrollView() {
		if( checkUiScrollView() ) {
			UiScrollView.gameObject.SetActive( false );
		}
	}

	public void SetScrollViewTopAnchor( GameObject obj ) {
		GameObject scrollView = GameObject.Find("ScrollView");
		if (scrollView != null)
		{
		}
	}

	public void SetScrollViewBottomAnchor( GameObject obj ) {
		GameObject scrollView = GameObject.Find("ScrollView");
		if (scrollView != null)
		{
		}
	}

	/// <summary>
	/// シーン上にカードがない場合に表示する NoCardDialog の表示を切り替えるメソッド
	/// </summary>
	public void ShowNoCardDialog() {
		if( checkNoCardDialog() ) {
			noCardDialog.SetActive( true );
		}
	}
	/// <summary>
	/// シーン上にカードがない場合に表示する NoCardDialog の表示を切り替えるメソッド
	/// </summary>
	public void HideNoCardDialog() {
		if( checkNoCardDialog() ) {
			noCardDialog.SetActive( false );
		}
	}

	/// <summary>
	/// シーン上のカードのスクロールバー表示を切り替えるメソッド
	/// </summary>
	public void ShowScrollBar() {
		if( checkUiScrollBar() ) {
			uiScrollBar.gameObject.SetActive( true );
		}
	}
	/// <summary>
	/// シーン上のカードのスクロールバー表示を切り替えるメソッド
	/// </summary>
	public void HideScrollBar() {
		if( checkUiScrollBar() ) {
			uiScrollBar.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// Returns 0 when no scroll bar was found.
	/// </summary>
	public float GetScrollBarValue() {
		if( uiScrollBar != null ) {
			return uiScrollBar.value;
		}
		return 0;
	}

	/// <summary>
	/// Stored on destroy and restored by RecoveryScrollBarValue.
	/// </summary>
	public void SaveScrollBarValue() {
		if( uiScrollBar != null ) {
			lastScrollValue = uiScrollBar.value;
		}
	}

	/// <summary>
	/// Applies the saved position after the end of the frame in which the list was rebuilt.
	/// </summary>
	public IEnumerator RecoveryScrollBarValue() {
		// Assumes checkUiScrollBar found a scroll bar earlier.
		yield return new WaitForEndOfFrame();
		uiScrollBar.value = lastScrollValue;
	}

	public void RecoveryScrollBar( float value ) {
		uiScrollBar.value = value;
	}

	/// <summary>
	/// Sets the bar to 1; setupSort restores the saved value afterwards when it was 0.
	/// </summary>
	public void ResetScrollBarValue() {
		uiScrollBar.value = 1.0f;
	}

	/// <summary>
	/// Shows the count header; Initialize and ChangeCardList call it, ChangeMaterialList hides it.
	/// </summary>
	public void TurnOnStockCardNumLabel() {
		StockCardNumLabelsObject.SetActive( true );
	}

	public void TurnOffStockCardNumLabel() {
		StockCardNumLabelsObject.SetActive( false );
	}

	/// <summary>
	/// カードの所持数ラベルを設定する
	/// </summary>
	/// <param name="stockCount">表示枚数</param>
	/// <param name="max">最大枚数 (-1 は不明)</param>
	public void SetStockCardNumLabelText( int stockCount, int max ) {
		// Writes "count / max" into the header using the StockCardNumText template; a max of -1
		// shows "???".
		if( stockCardNumLabel != null ) {
			// The "???" text is used only by the unfiltered branch.
			string maxText = ( max == -1 ) ? "???" : max.ToString();
			// When the shown count differs from the total owned (a filter is active) outside the
			// book and material tab, a filter notice is appended.
			if( ActiveUserCard.Count != stockCount && eCardListType != CardListType.CardBook && nTabId != 2 ) {
				stockCardNumLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + Singleton< MC_CommonText >.getInstance.Get( StockCardNumText, stockCount.ToString(), max.ToString() ) + "（絞り込み検索中）");
			} else {
				// The count is padded to the width of the max text, for example 7 of 200 becomes "
				// 7".
				stockCardNumLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + Singleton< MC_CommonText >.getInstance.Get( StockCardNumText, stockCount.ToString().PadLeft( maxText.Length, ' ' ), maxText ));
			}
		}
	}

	public void TurnOnCardInfoFooter() {
		if( CardInfoFooter != null ) {
			CardInfoFooter.SetActive( true );
		}
	}

	public void TurnOffCardInfoFooter() {
		if( CardInfoFooter != null ) {
			CardInfoFooter.SetActive( false );
		}
	}

	public void TurnOnCardSelectFooter() {
		if( CardSelectFooter != null ) {
			CardSelectFooter.SetActive( true );
		}
	}

	public void TurnOffCardSelectFooter() {
		if( CardSelectFooter != null ) {
			CardSelectFooter.SetActive( false );
		}
	}

	public void TurnOnCardSellFooter() {
		if( CardSellFooter != null ) {
			CardSellFooter.SetActive( true );
		}
	}

	public void TurnOffCardSellFooter() {
		if( CardSellFooter != null ) {
			CardSellFooter.SetActive( false );
		}
	}

	public void TurnOnDeckMultiSelectFooter() {
		if( DeckMultiSelectFooter != null ) {
			DeckMultiSelectFooter.SetActive( true );
		}
	}

	public void TurnOffDeckMultiSelectFooter() {
		if( DeckMultiSelectFooter != null ) {
			DeckMultiSelectFooter.SetActive( false );
		}
	}

	/// <summary>
	/// Each footer setter appends a localized unit to the number and does nothing while its static
	/// label is null.
	/// </summary>
	public void SetCardSelectExpenseValue( int expense ) {
		if( cardSelectExpenseValueLabel != null ) {
			cardSelectExpenseValueLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + expense.ToString() + Singleton< MC_CommonText >.getInstance.Get( "Unit_Gp" ));
		}
	}

	public void SetCardSelectGetExpValue( int getExp ) {
		if( cardSelectGetExpValueLabel != null ) {
			cardSelectGetExpValueLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + getExp.ToString() + Singleton< MC_CommonText >.getInstance.Get( "Unit_Exp" ));
		}
	}

	public void SetCardSelectAfterLevelValue( int afterLevel ) {
		if( cardSelectAfterLevelValueLabel != null ) {
			cardSelectAfterLevelValueLabel.text = afterLevel.ToString();
		}
	}

	/// <summary>
	/// Both the selected count and the medal total use the Unit_Per suffix.
	/// </summary>
	public void SetCardSellSelectValue( int selectCount ) {
		if( cardSellSelectValueLabel != null ) {
			cardSellSelectValueLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + selectCount.ToString() + Singleton< MC_CommonText >.getInstance.Get( "Unit_Per" ));
		}
	}

	public void SetCardSellPriceValue( int sellPrice ) {
		if( cardSellPriceValueLabel != null ) {
			cardSellPriceValueLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + sellPrice.ToString() + Singleton< MC_CommonText >.getInstance.Get( "Unit_Gp" ));
		}
	}

	public void SetCardSellMedalValue( int sellMedal ) {
		if( cardSellMedalValueLabel != null ) {
			cardSellMedalValueLabel.text = (string)(StringOperationUtil.OptimizedStringOperation.i + sellMedal.ToString() + Singleton< MC_CommonText >.getInstance.Get( "Unit_Per" ));
		}
	}

	public void SetCardInfoFooterMessage( string text ) {
		if( cardInfoFooterLabel != null ) {
			cardInfoFooterLabel.text = text;
		}
	}

	public void SetDeckMultiSelectFooterMessage( string text ) {
		if( deckMultiSelectLabel != null ) {
			deckMultiSelectLabel.text = text;
		}
	}
	#endregion

	#endregion

	#region 計算処理

	/// <summary>
	/// カードの最大所持数を取得する (取得できない場合は -1)
	/// </summary>
	public int GetCardMaxStockCount() {
		// Reads CARD_MAX from the first U_STATUS row in local data; -1 means no status row.
		int cardMax = -1;
		// Only the first status row is used.
		List<U_STATUS> statusList = Singleton< MC_LocalData >.getInstance.loadData< U_STATUS >( (Dictionary< string, object >)null, MC_LocalData.E_CONDITION.AND );
		if( statusList != null && statusList.Count > 0 ) {
			cardMax = statusList[0].CARD_MAX;
		}
		return cardMax;
	}

	/// <summary>
	/// 合成で得られる経験値を計算する
	/// </summary>
	public int CalcMixExp( UserCard targetCardData, List<UserCard> materialCardDataList ) {
		// List overload: null target or list gives 0, otherwise delegates to the array overload.
		if( targetCardData == null || materialCardDataList == null ) {
			return 0;
		}
		return CalcMixExp( targetCardData, materialCardDataList.ToArray() );
	}

	/// <summary>
	/// 合成で得られる経験値を計算する
	/// </summary>
	public int CalcMixExp( UserCard targetCardData, List<CardSprite> cardSpriteComponentList ) {
		// Sprite overload: collects each cell's card data and delegates to the array overload.
		if( targetCardData == null || cardSpriteComponentList == null ) {
			return 0;
		}
		UserCard[] materialCardDatas = new UserCard[cardSpriteComponentList.Count];
		for( int i = 0; i < cardSpriteComponentList.Count; i ++ ) {
			materialCardDatas[i] = cardSpriteComponentList[i].CardData;
		}
		return CalcMixExp( targetCardData, materialCardDatas );
	}

	/// <summary>
	/// 砂の選択数から合成で得られる経験値を計算する
	/// </summary>
	public int CalcMixExp( UserCard targetCardData, Dictionary<int, int> materialCardDataList ) {
		// Material overload: sums EXP per unit times count, flooring each entry after applying a
		// bonus. Gold materials use a bonus of 1.0 and metal materials re-read
		// BONUS_MIX_CHARACTER; for example {811: 2, 820: 1} with a setting of 1.5 gives 2160 + 192
		// = 2352.
		if( targetCardData == null || materialCardDataList == null ) {
			return 0;
		}
		// Totals are integer EXP; each entry is floored separately.
		int totalExp = 0;
		float bonus;
		// The bonus starts at 1.0 when the setting cannot be parsed.
		if( float.TryParse( Singleton< MC_CommonSetting >.getInstance.Get( "BONUS_MIX_CHARACTER" ), out bonus ) == false ) {
			bonus = 1.0f;
		}
		// Unknown item ids keep exp 0 and add nothing.
		foreach( KeyValuePair<int, int> id2num in materialCardDataList ) {
			int exp = 0;
			int count = id2num.Value;
			switch( id2num.Key ) {
			case (int)ReinforcedMaterialItem.GoldJaxy:
				exp = (int)ReinforcedMaterialExp.GoldJaxy;
				bonus = 1.0f;
				break;
			case (int)ReinforcedMaterialItem.HighGoldJaxy:
				exp = (int)ReinforcedMaterialExp.HighGoldJaxy;
				bonus = 1.0f;
				break;
			case (int)ReinforcedMaterialItem.KingGoldJaxy:
				exp = (int)ReinforcedMaterialExp.KingGoldJaxy;
				bonus = 1.0f;
				break;
			case (int)ReinforcedMaterialItem.MetalJaxy:
				exp = (int)ReinforcedMaterialExp.MetalJaxy;
				float.TryParse( Singleton< MC_CommonSetting >.getInstance.Get( "BONUS_MIX_CHARACTER" ), out bonus );
				break;
			case (int)ReinforcedMaterialItem.HighMetalJaxy:
				exp = (int)ReinforcedMaterialExp.HighMetalJaxy;
				float.TryParse( Singleton< MC_CommonSetting >.getInstance.Get( "BONUS_MIX_CHARACTER" ), out bonus );
				break;
			case (int)ReinforcedMaterialItem.KingMetalJaxy:
				exp = (int)ReinforcedMaterialExp.KingMetalJaxy;
				float.TryParse( Singleton< MC_CommonSetting >.getInstance.Get( "BONUS_MIX_CHARACTER" ), out bonus );
				break;
			case (int)ReinforcedMaterialItem.GodMetalJaxy:
				exp = (int)ReinforcedMaterialExp.GodMetalJaxy;
				float.TryParse( Singleton< MC_CommonSetting >.getInstance.Get( "BONUS_MIX_CHARACTER" ), out bonus );
				break;
			case (int)ReinforcedMaterialItem.SrHighAngelJaxy:
				exp = (int)ReinforcedMaterialExp.SrHighAngelJaxy;
				break;
			case (int)ReinforcedMaterialItem.SrPlusHighAngelJaxy:
				exp = (int)ReinforcedMaterialExp.SrPlusHighAngelJaxy;
				break;
			case (int)ReinforcedMaterialItem.SsrQueenAngelJaxy:
				exp = (int)ReinforcedMaterialExp.SsrQueenAngelJaxy;
				break;
			case (int)ReinforcedMaterialItem.SsrPlusQueenAngelJaxy:
				exp = (int)ReinforcedMaterialExp.SsrPlusQueenAngelJaxy;
				break;
			}
			// Count times per-unit EXP times bonus, floored once for the entry.
			totalExp += Mathf.FloorToInt( (float)exp * (float)count * bonus );
		}
		return totalExp;
	}

	/// <summary>
	/// 素材カードから合成で得られる経験値を計算する
	/// </summary>
	public int CalcMixExp( UserCard targetCardData, UserCard[] materialCardDatas ) {
		// Card fodder overload: a Mix-category card gets the BONUS_MIX_CHARACTER bonus when its
		// type matches the target or is Other, for example MixExp 100 with a bonus of 1.5 gives
		// 150; every other card adds its plain MixExp.
		int totalExp = 0;
		if( targetCardData == null || materialCardDatas != null ) {
			float bonus;
			if( float.TryParse( Singleton< MC_CommonSetting >.getInstance.Get( "BONUS_MIX_CHARACTER" ), out bonus ) == false ) {
				bonus = 1.0f;
			}
			for( int i = 0; i < materialCardDatas.Length; i ++ ) {
				// The bonus path floors the product; the plain path adds MixExp unchanged.
				if( (CardCategory)materialCardDatas[i].Category == CardCategory.Mix ) {
					if( targetCardData.Type == materialCardDatas[i].Type || materialCardDatas[i].Type == CharacterType.Other ) {
						totalExp += Mathf.FloorToInt( materialCardDatas[i].MixExp * bonus );
						continue;
					}
				}
				totalExp += materialCardDatas[i].MixExp;
			}
		}
		return totalExp;
	}

	/// <summary>
	/// 経験値からレベル情報を求める
	/// </summary>
	/// <returns>[0] レベル, [1] 次レベルまでの必要経験値幅, [2] レベル上限経験値幅, [3] 現在レベル内の経験値</returns>
	public int[] GetLevel( UserCard userCard, int after_exp ) {
		// Lower EXP bound of each level; index i is level i + 1, so level 1 starts at 0 and level
		// 5 at 29.
		List<int> minExpTable = new List<int> {
			0, 5, 10, 18, 29, 44, 64, 91, 125, 169,
			219, 282, 358, 447, 553, 677, 821, 986, 1176, 1391,
			1633, 1906, 2212, 2551, 2927, 3343, 3799, 4298, 4843, 5435,
			6050, 6700, 7350, 8000, 8650, 9300, 9950, 10600, 11250, 11900,
			12550, 13200, 13850, 14500, 15150, 15900, 16650, 17400, 18150, 18900,
			19650, 20400, 21150, 21900, 22750, 23600, 24450, 25300, 26150, 27000,
			27850, 28700, 29550, 30400, 31250, 32100, 32950, 33800, 34650, 35650,
			36650, 37650, 38650, 39650, 40650, 41650, 42650, 43650, 44650, 45650,
			46650, 47650, 48650, 49650, 50650, 51650, 52650, 53650, 54650, 55650,
			56650, 57650, 58650, 59650, 60650, 61650, 62650, 63650, 64650, 65650,
			66650, 67650, 68650, 69650, 70650, 72150, 73650, 75150, 76650, 78150,
			79650, 81150, 82650, 84150, 85650, 87650, 89650, 91650, 93650, 95650,
			97650, 99650, 101650, 103650, 105650, 107650, 109650, 111650, 113650, 115650,
			117650, 119650, 121650, 123650, 125650, 128650, 131650, 134650, 137650, 140650
		};
		// Upper EXP bound of each level, one below the next level's lower bound; the final entry
		// closes the table.
		List<int> maxExpTable = new List<int> {
			4, 9, 17, 28, 43, 63, 90, 124, 168, 218,
			281, 357, 446, 552, 676, 820, 985, 1175, 1390, 1632,
			1905, 2211, 2550, 2926, 3342, 3798, 4297, 4842, 5434, 6049,
			6699, 7349, 7999, 8649, 9299, 9949, 10599, 11249, 11899, 12549,
			13199, 13849, 14499, 15149, 15899, 16649, 17399, 18149, 18899, 19649,
			20399, 21149, 21899, 22749, 23599, 24449, 25299, 26149, 26999, 27849,
			28699, 29549, 30399, 31249, 32099, 32949, 33799, 34649, 35649, 36649,
			37649, 38649, 39649, 40649, 41649, 42649, 43649, 44649, 45649, 46649,
			47649, 48649, 49649, 50649, 51649, 52649, 53649, 54649, 55649, 56649,
			57649, 58649, 59649, 60649, 61649, 62649, 63649, 64649, 65649, 66649,
			67649, 68649, 69649, 70649, 72149, 73649, 75149, 76649, 78149, 79649,
			81149, 82649, 84149, 85649, 87649, 89649, 91649, 93649, 95649, 97649,
			99649, 101649, 103649, 105649, 107649, 109649, 111649, 113649, 115649, 117649,
			119649, 121649, 123649, 125649, 128649, 131649, 134649, 137649, 140649, 140650
		};

		// Returns [level, band size from the lower bounds, band size from the upper bounds, EXP
		// inside the level]. For a level 3 card and after_exp 20: 20 + 10 = 30 falls in 29..43, so
		// level 5, band sizes 29 − 18 = 11 and 43 − 28 = 15, and current EXP 30 − 29 = 1.
		int[] levelData = new int[4];
		int level = 0;
		int levelExpRange = 0;
		int levelExpMax = 0;
		int currentExp = 0;

		// For cards below MaxLevel the lower bound of the current level is added to the given EXP;
		// Level must be at least 1 for that index.
		if( userCard.MaxLevel != userCard.Level ) {
			after_exp += minExpTable[userCard.Level - 1];
		}
		// Finds the first band containing the EXP; a value past the table leaves level 0.
		for( int i = 0; i < minExpTable.Count; i ++ ) {
			if( after_exp >= minExpTable[i] && after_exp <= maxExpTable[i] ) {
				level = i + 1;
				currentExp += maxExpTable[i];
				break;
			}
		}
		// Reaching MaxLevel or passing the table caps the result at MaxLevel with that level's
		// table values.
		if( userCard.MaxLevel <= level || level == 0 ) {
			level = userCard.MaxLevel;
			levelExpRange = minExpTable[userCard.MaxLevel - 1];
			levelExpMax = maxExpTable[userCard.MaxLevel - 1];
			currentExp = maxExpTable[userCard.MaxLevel - 1];
		} else {
			// Band sizes are differences between adjacent table entries, with 0 before level 1.
			levelExpRange = minExpTable[level - 1] - ( level > 1 ? minExpTable[level - 2] : 0 );
			levelExpMax = maxExpTable[level - 1] - ( level > 1 ? maxExpTable[level - 2] : 0 );
			currentExp = after_exp - minExpTable[level - 1];
		}
		levelData[0] = level;
		levelData[1] = levelExpRange;
		levelData[2] = levelExpMax;
		levelData[3] = currentExp;
		return levelData;
	}

	/// <summary>
	/// キャラ種別・属性などでカードリストを絞り込む
	/// </summary>
	public List<UserCard> ApplyCardTypeFilter( List<UserCard> cardList, CharacterType[] characterFilters, CardAttribute[] attributeFilters ) {
		// Returns the input list unchanged when it or the character filters are null; otherwise
		// FindAll builds new lists, so the input list itself is not modified.
		if( cardList == null || characterFilters == null ) {
			return cardList;
		}
		// Every card must match a character filter, where CharacterType.All matches any card.
		List<UserCard> filteredList = cardList;
		// An empty character filter array removes every card.
		filteredList = filteredList.FindAll( (UserCard obj) => {
			bool isMatch = false;
			for( int i = 0; i < characterFilters.Length; i ++ ) {
				if( characterFilters[i] == CharacterType.All || obj.Type == characterFilters[i] ) {
					isMatch = true;
					break;
				}
			}
			return isMatch;
		} );
		// The card book ignores attribute filters; elsewhere a card must match one listed
		// attribute, so an empty array removes every card.
		if( eCardListType != CardListType.CardBook && attributeFilters != null ) {
			filteredList = filteredList.FindAll( (UserCard obj) => {
				bool isMatch = false;
				for( int i = 0; i < attributeFilters.Length; i ++ ) {
					if( obj.Attribute == attributeFilters[i] ) {
						isMatch = true;
						break;
					}
				}
				return isMatch;
			} );
		}
		// The power screen drops cards whose power record has ATT_ADD, DEF_ADD and HP_ADD all
		// equal to 1000; cards without a record stay.
		if( eCardListType == CardListType.CardPower ) {
			filteredList = filteredList.FindAll( (UserCard obj) => {
				bool isMatch = true;
				if( Singleton< MC_GameData >.getInstance.dicL_CardPower.ContainsKey( obj.Id.ToString() ) ) {
					L_CARD_POWER cardPower = Singleton< MC_GameData >.getInstance.dicL_CardPower[obj.Id.ToString()];
					if( cardPower.ATT_ADD == 1000 && cardPower.DEF_ADD == 1000 && cardPower.HP_ADD == 1000 ) {
						isMatch = false;
					}
				}
				return isMatch;
			} );
		}
		return filteredList;
	}

	#endregion
}
