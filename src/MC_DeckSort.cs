/*
 * Drives a deck auto-fill popup. Init finds the DeckSortWindow object, moves it under UI_Canvas,
 * skins its buttons from the "uiparts" asset bundle and records the button components it finds.
 * While the window is shown, clicks edit working copies of the character-type filter, attribute
 * filter, sort key and sort order; closing the window or clicking its background only hides it and
 * leaves the committed values alone. OnOkButtonClick commits the working copies, loads every local
 * card, keeps those that pass both filters, orders them with SortCardList and picks cards greedily
 * up to the deck cost cap. It then hands the chosen card IDs to the parent DeckEdit. Init must run
 * before ShowCardSortWindow or any click handler, because they use the lists and button references
 * it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// デッキに配置するカードを自動で選択するソート機能
/// </summary>
/// <remarks>
/// ソート属性、属性による基本ソート、ソート方法(昇順、降順)の3種類でソートを行う。
/// </remarks>
public class MC_DeckSort : MonoBehaviour
{
	/// <summary>
	/// デッキに配置するカードをソートするための属性
	/// </summary>
	public enum DeckSortType : int
	{
		/// <summary>
		/// None matches no case in the comparer of sortCardList, so a None key never decides an
		/// order, and setSortTypeButtons hides any button mapped to None.
		/// </summary>
		None = 0,          // 未指定
		Attack = 1,          // 攻撃力
		Defense = 2,          // 防御力
		HP = 3,          // HP
	}

	/// <summary>
	/// ソート方法
	/// </summary>
	public enum SortOrder : int
	{
		/// <summary>
		/// These numeric values are multiplied into CompareTo results: Asc keeps the sign, while
		/// Desc = -1 flips it so larger values come first.
		/// </summary>
		Desc = -1,   // 降順
		Asc = 1,   // 昇順
	}

	/// <summary>
	/// ソートする属性と、ソート方法を扱うデータクラス
	/// </summary>
	public class DeckSortData
	{
		/// <summary>
		/// One key in the priority array that sortCardList walks; earlier entries take precedence
		/// and later ones only break ties.
		/// </summary>
		public DeckSortType SortType;           // ソート属性
		public SortOrder Order;              // ソート方法
	}

	// オブジェクトの名前
	private const string TextObjectName = "Text";
	private const string WindowObjectName = "Window";
	private const string BackgroundObjectName = "Background";
	private const string TitleTextGroupObjectName = "TitleTextGroup";
	private const string WindowTitleTextObjectName = "WindowTitleText";				// ウィンドウタイトルテキストの名称
	private const string CardTypeTextObjectName = "CardTypeText";					// カードタイプ選択のテキストの名称
	private const string SortTypeTextObjectName = "SortTypeText";					// ソート属性選択のテキストの名称
	private const string CardTypeGroupObjectName = "CardTypeGroup";				// カードタイプボタングループの名称
	private const string CardAttributeTypeGroupObjectName = "CardAttributeTypeGroup";		// カード属性ボタングループの名称
	/// <summary>
	/// Each prefix is looked up only under its own group, CardTypeGroup or CardAttributeTypeGroup,
	/// so sharing "Icon" causes no clash; the setup loops append a number, giving Icon1, Icon2 and
	/// so on for card types and Icon0, Icon1 and so on for attributes.
	/// </summary>
	private const string CardTypeObjectName = "Icon";						// 個別カードタイプボタンの名称（ボタン名と数量を一致させなければならないので注意！！）
	private const string CardAttributeTypeObjectName = "Icon";				// 特定カード属性ボタン（ボタン名と数量を一致させなければならないので注意！！）
	/// <summary>
	/// The setup walks stop at the first missing number, so a gap in the child names leaves every
	/// later button unskinned and unrecorded.
	/// </summary>
	private const int CardTypeObjectStartNum = 1;						// カードタイプボタンのナンバリング開始数
	private const int CardAttributeTypeObjectStartNum = 0;				// カード属性ボタンのナンバリング開始数
	private const string SortTypeGroupObjectName = "SortTypeGroup";				// ソートタイプボタングループの名称
	private const string SortTypeButtonObjectName = "SortTypeButton";				// ソートタイプボタンの名称（ボタン名と数量を一致させなければならないので注意！！）
	/// <summary>
	/// Sort type buttons are searched from SortTypeButton1, and settingSortTypeButtons stops after
	/// the third one.
	/// </summary>
	private const int SortTypeObjectStartNum = 1;						// ソートタイプボタンのナンバリング開始数
	private const string OrderTypeGroupObjectName = "OrderTypeGroup";				// ソート順選択ボタングループの名称
	private const string AscOrderButtonObjectName = "AscOrderButton";				// 昇順ボタンの名称
	private const string DescOrderButtonObjectName = "DescOrderButton";				// 降順ボタンの名称
	private const string ButtonGroupObjectName = "ButtonGroup";						// 配置ボタン・終了ボタングループの名称
	private const string OkButtonObjectName = "OkButton";							// 配置ボタンの名称
	private const string CloseButtonObjectName = "CloseButton";						// 終了ボタンの名称
	private const string CheckIconObjectName = "Checker";							// 選択中アイコンの名称

	// アセットパス
	private const string UIAssetPath = "uiparts";										// UIのアセットパス

	// クエリー用アセット名
	private struct ResourceName
	{
		/// <summary>
		/// Each name is loaded from the "uiparts" bundle as name + ".png", for example
		/// "Sort_Checker.png" for CheckIcon.
		/// </summary>
		public const string WindowBackground = "Sort_deck_Background";			// ウィンドウ背景
		public const string MikuIconOn = "Deck_Icon_Miku_on";					// 指定中のミクアイコン
		public const string KaitoIconOn = "Deck_Icon_Kaito_on";				// 指定中のカイトアイコン
		public const string LenIconOn = "Deck_Icon_Len_on";					// 指定中のレンアイコン
		public const string LukaIconOn = "Deck_Icon_Luka_on";					// 指定中のルカアイコン
		public const string MeikoIconOn = "Deck_Icon_Meiko_on";				// 指定中のメイコアイコン
		public const string RinIconOn = "Deck_Icon_Rin_on";					// 指定中のリンアイコン
		public const string GroupIconOn = "Deck_Icon_Unit_on";					// 指定中のグループアイコン
		public const string MikuIconOff = "Deck_Icon_Miku_off";				// 未指定状態のミクアイコン
		public const string KaitoIconOff = "Deck_Icon_Kaito_off";				// 未指定状態のカイトアイコン
		public const string LenIconOff = "Deck_Icon_Len_off";					// 未指定状態のレンアイコン
		public const string LukaIconOff = "Deck_Icon_Luka_off";				// 未指定状態のルカアイコン
		public const string MeikoIconOff = "Deck_Icon_Meiko_off";				// 未指定状態のメイコアイコン
		public const string RinIconOff = "Deck_Icon_Rin_off";					// 未指定状態のリンアイコン
		public const string GroupIconOff = "Deck_Icon_Unit_off";				// 未指定状態のグループアイコン
		public const string NoneIcon = "0_icon_m";							// 属性:無アイコン
		public const string RedIcon = "1_icon_m";							// 属性:赤アイコン
		public const string BlueIcon = "2_icon_m";							// 属性:青アイコン
		public const string GreenIcon = "3_icon_m";							// 属性:緑アイコン
		public const string YellowIcon = "4_icon_m";							// 属性:黄アイコン
		public const string BlackIcon = "5_icon_m";							// 属性:紫アイコン
		public const string SortTypeButton = "Sort_Card_Button_Green";			// ソートタイプボタン
		public const string OrderTypeButton = "Sort_Card_Button_White";			// ソート順選択ボタン
		public const string AttackIconOn = "Deck_Icon_atk_on";					// 指定中の攻撃力アイコン
		public const string DefIconOn = "Deck_Icon_def_on";					// 指定中の防御力アイコン
		public const string HpIconOn = "Deck_Icon_hp_on";						// 指定中のHPアイコン
		public const string AttackIconOff = "Deck_Icon_atk_off";				// 未指定状態の攻撃力アイコン
		public const string DefIconOff = "Deck_Icon_def_off";					// 未指定状態の防御力アイコン
		public const string HpIconOff = "Deck_Icon_hp_off";					// 未指定状態のHPアイコン
		public const string OkButton = "Sort_Button_OK";						// OKボタン
		public const string CloseButton = "Sort_Card_Button_Close";				// キャンセルボタン
		public const string CheckIcon = "Sort_Checker";						// 選択中を表すチェックアイコン
	}

	// テキスト表示名定義部分
	private const string WindowTitleLabelTextName = "CardSort_WindowTitle";			// ウィンドウのタイトルテキスト
	private const string CardTypeLabelTextName = "CardSort_CardTypeTitle";			// 指定するカードタイプラベルテキスト
	private const string SortTypeLabelTextName = "CardSort_SortTypeTitle";			// ソートタイプラベルテキスト
	private const string OkButtonTextName = "OkButtonText";							// 配置ボタンテキスト
	private const string CloseButtonTextName = "CloseButtonText";					// キャンセルボタンテキスト
	// ソート順選択肢の名前
	private const string AttackSortTypeTextName = "AttackSort";							// ソートタイプ：ATK
	private const string DefenseSortTypeTextName = "DefenseSort";							// ソートタイプ：DEF
	private const string HpSortTypeTextName = "HpSort";									// ソートタイプ：HP
	private const string StrengthenDeckSortTypeTextName = "StrengthenCardSort";					// ソートタイプ：強化デッキ
	private const string CostSortTypeTextName = "CostSort";								// ソートタイプ：コスト
	private const string RaritySortTypeTextName = "RaritySort";							// ソートタイプ：レアリティ
	private const string FavoriteSortTypeTextName = "FavoriteSort";						// ソートタイプ：お気に入り
	private const string GotDateSortTypeTextName = "GotDateSort";							// ソートタイプ：取得順
	private const string LevelSortTypeTextName = "LevelSort";								// ソートタイプ：レベル
	private const string CardIdSortTypeTextName = "CardIdSort";							// ソートタイプ：カードNo
	private const string BookIdSortTypeTextName = "CardIdSort";							// ソートタイプ：No順

	// 表示用カラー定義部分
	private readonly Color SelectedCardTypeButtonColor = new Color(1.0f, 1.0f, 1.0f);			// 選択済み
	/// <summary>
	/// These two tints are applied only to attribute buttons; card type and sort type buttons show
	/// their state with the checker child and on/off sprites instead.
	/// </summary>
	private readonly Color NotSelectedCardTypeButtonColor = new Color(0.34f, 0.47f, 0.60f);	// 選択解除

	// ソートポップアップで表示するボタン定義
	public DeckSortType[] DeckSortButtons = new DeckSortType[] { DeckSortType.Attack, DeckSortType.Defense, DeckSortType.HP };

	/// <summary>
	/// Committed character filter that ApplyCardTypeFilter receives on OK; it changes only in
	/// OnOkButtonClick, where it is resized to the working list's length and overwritten.
	/// </summary>
	public CharacterType[] selectedCardTypes = new CharacterType[]
	{	// 選択された(ソートに使用する)カードタイプ一覧
			CharacterType.Miku,
			CharacterType.Rin,
			CharacterType.Len,
			CharacterType.Luka,
			CharacterType.Meiko,
			CharacterType.Kaito,
			CharacterType.Unit,
	};

	/// <summary>
	/// Committed attribute filter, handled like selectedCardTypes: rewritten only in
	/// OnOkButtonClick and read by ApplyCardTypeFilter there.
	/// </summary>
	public MC_CardList.CardAttribute[] selectedCardAttributeTypes = new MC_CardList.CardAttribute[]
	{	// 選択された(ソートに使用する)カード属性一覧
			MC_CardList.CardAttribute.None,
			MC_CardList.CardAttribute.Red,
			MC_CardList.CardAttribute.Blue,
			MC_CardList.CardAttribute.Green,
			MC_CardList.CardAttribute.Yellow,
			MC_CardList.CardAttribute.Black,
	};

	public CharacterType OwnCardType = CharacterType.None;		// そのボタンに割り当てられているカードタイプ

	// 画面上のソートポップアップ管理用オブジェクト
	private GameObject DeckSortWindowObj;
	// 選択中のソート属性または基本指定のボタン
	private GameObject selectedSortTypeButton;
	// カードタイプボタン
	private List<DeckTypeComponent> cardTypeComponentList;
	// カード属性ボタン
	private List<CardAttributeTypeComponent> cardAttributeTypeComponentList;
	// ソート属性選択用コンポーネント
	private List<DeckSortTypeComponent> sortTypeComponentList;
	// ソート順選択用コンポーネント
	private GameObject ascOrderButton;
	/// <summary>
	/// Setup stores both order buttons so setAscOrderTypeButton and setDescOrderTypeButton can
	/// toggle their checkers; they stay null if OrderTypeGroup is absent, and setCheckIcon ignores
	/// a null target.
	/// </summary>
	private GameObject descOrderButton;

	/// <summary>
	/// The click handlers edit these four working values. OnOkButtonClick copies them into the
	/// committed arrays and properties, and ShowCardSortWindow refills the card type list, sort
	/// type and order from the committed ones.
	/// </summary>
	private List<CharacterType> tempSelectedCardTypeList;				// 一時的に保持するカードタイプ一覧（確定前に画面を閉じるとロールバックする）
	private List<MC_CardList.CardAttribute> tempSelectedCardAttributeList;			// 一時的に保持するカード属性一覧（確定時に変更を各コンポーネントに反映し、ロールバックする）
	private DeckSortType tempSelectedSortType;						// 一時的に保持するソートタイプ（確定時に変更を各コンポーネントに反映し、ロールバックする）
	private SortOrder tempSelectedSortOrder;							// 一時的に保持するソート順（確定時に変更を各コンポーネントに反映し、ロールバックする）

	/// <summary>
	/// 名称文字列を返す
	/// </summary>
	public string DeckSortConditionName { get; set; }

	/// <summary>
	/// ポップアップ呼び出し時の初期ソートタイプ
	/// </summary>
	public DeckSortType FirstSortType { get; set; }

	/// <summary>
	/// ポップアップ呼び出し時の初期ソートオーダ
	/// </summary>
	public SortOrder FirstSortOrder { get; set; }

	/// <summary>
	/// 現在のソートタイプ
	/// </summary>
	public DeckSortType SelectedSortType { get; private set; }

	/// <summary>
	/// 現在のソートオーダ
	/// </summary>
	public SortOrder SelectedSortOrder { get; private set; }

	/// <summary>
	/// 現在のカードタイプ
	/// </summary>
	public CharacterType SelectedCharacterType { get; private set; }

	/// <summary>
	/// OKボタンに対するコールバック
	/// </summary>
	public Action OnOkButtonClickCallBackAction { get; set; }

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Init()
	{
		// 初期設定として、攻撃力の降順に設定する
		SelectedSortType = DeckSortType.Attack;
		SelectedSortOrder = SortOrder.Desc;

		// 個別ボタンのコンポーネント格納領域の初期化
		cardTypeComponentList = new List<DeckTypeComponent>();
		// The component lists must exist before the setting calls below, because each setup method
		// appends one component per button it discovers.
		cardAttributeTypeComponentList = new List<CardAttributeTypeComponent>();
		// ソートタイプの選択パネルコンポーネント格納領域の初期化
		sortTypeComponentList = new List<DeckSortTypeComponent>();

		// カードタイプ格納領域の初期化
		tempSelectedCardTypeList = new List<CharacterType>();
		// AddRange copies the elements, so later clicks change this list and not selectedCardTypes
		// until OK is pressed.
		tempSelectedCardTypeList.AddRange(selectedCardTypes);
		// カード属性格納領域の初期化
		tempSelectedCardAttributeList = new List<MC_CardList.CardAttribute>();
		tempSelectedCardAttributeList.AddRange(selectedCardAttributeTypes);
		// ソートタイプ格納領域の初期化
		tempSelectedSortType = SelectedSortType;
		// ソート順格納領域の初期化
		tempSelectedSortOrder = SelectedSortOrder;

		// ソートポップアップウィンドウを取得し、キャンバス配下に配置する
		DeckSortWindowObj =GameObject.Find("DeckSortWindow");
		// GameObject.Find only returns active objects, so DeckSortWindow must be active in the
		// scene when Init runs, and UI_Canvas must exist, or the chained .transform access throws
		// a NullReferenceException.
		DeckSortWindowObj.transform.SetParent(GameObject.Find("UI_Canvas").transform);
		// With stretched anchors, a zero sizeDelta makes the window cover exactly the rectangle
		// its anchors span inside the canvas.
		DeckSortWindowObj.GetComponent<RectTransform>().sizeDelta = new Vector3(0, 0, 0);

		// 背景の設定
		settingBackground();
		// 各種文字列の設定
		settingTitleLabels();
		// カードタイプアイコンの設定
		settingCardTypeIcons();
		// カード属性アイコンの設定
		settingCardAttributeIcons();
		// ソート属性選択ボタンの設定
		settingSortTypeButtons();
		// ソート順選択ボタンの設定
		settingOrderTypeButtons();
		// 戻る・決定ボタンの設定
		settingButtons();
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Awake()
	{
	}

	/// <summary>
	/// カードリストをソートする
	/// </summary>
	/// <param name="cardList">ソート対象のカードリスト</param>
	/// <param name="sortType">第一優先ソートタイプ</param>
	/// <param name="order">第一優先ソートオーダ</param>
	/// <returns>ソートしたカードリスト</returns>
	/// <remarks>
	/// 引数で指定したソートジャンの他に、第二、第三ソートジャンとして攻撃力を指定する。
	/// [具体例]
	/// 引数: sortType:第一優先→防御力  order:降順
	/// ソート: 第一優先→防御力降順、第二優先→攻撃力降順、第三優先→攻撃力降順
	/// </remarks>
	public List<UserCard> SortCardList(List<UserCard> cardList, DeckSortType sortType, SortOrder order)
	{
		// ソートの条件「第一優先」「第二優先」「第三優先」を配列にまとめる。
		// 引数で指定された単一のソート条件を元に「第二優先」「第三優先」の値を決定する。
		DeckSortData[] selectedSortDatas = new DeckSortData[]
		{
				new DeckSortData() { SortType = sortType, Order = order },				// 第一優先は引数で指定されたソート条件
				new DeckSortData() { SortType = DeckSortType.Attack, Order = order },		// 第二優先は攻撃力
				new DeckSortData() { SortType = DeckSortType.Attack, Order = order },		// 第三優先は攻撃力
		};

		// For sortType Defense and order Desc the keys become Defense desc, Attack desc and Attack
		// desc. Two cards with equal Defense are then ordered with the higher Attack first.
		return sortCardList(cardList, selectedSortDatas);
	}

	/// <summary>
	/// ソートの優先順(最大 Max 3 ジャン)を保持した配列の情報からカードリストをソートする
	/// </summary>
	/// <param name="cardList">ソート対象のカードリスト</param>
	/// <param name="sortDatas">ソートジャンの配列</param>
	/// <returns>ソートしたカードリスト</returns>
	private List<UserCard> sortCardList(List<UserCard> cardList, DeckSortData[] sortDatas)
	{
		// Missing input is logged and returned unchanged, so a null list comes back as null.
		if (cardList == null || sortDatas == null)
		{
			// Debug.Log only writes to the Unity console; the sort is skipped, but the caller
			// still receives its list.
			Debug.Log("ソートに必要な情報がありません。");
			return cardList;
		}

		// 引数のカードリストをそのままソートする
		List<UserCard> cloneCardList = cardList;

		// The caller's list is reordered in place and the same instance is returned. List.Sort is
		// not stable, so cards equal on every key may end up in any relative order.
		cloneCardList.Sort((x, y) =>
		{
			int comparison = 0;

			// Keys are tried in priority order, and the first non-zero comparison wins. A None key
			// leaves comparison at its previous value, which is zero, because any non-zero result
			// has already returned.
			for (int i = 0; i < sortDatas.Length; ++i)
			{
				switch (sortDatas[i].SortType)
				{
					case DeckSortType.Attack:
						comparison = x.Attack.CompareTo(y.Attack);
						break;
					case DeckSortType.Defense:
						comparison = x.Defense.CompareTo(y.Defense);
						break;
					case DeckSortType.HP:
						comparison = x.Hp.CompareTo(y.Hp);
						break;
					default:
						break;
				}
				// Example with Desc: x.Attack 50 and y.Attack 30 give CompareTo = 1, and 1 × -1 =
				// -1, so x sorts before y. When every key ties, the final return yields 0.
				if (comparison != 0)
				{
					// 比較結果が同値でない場合は値を返して終了
					return comparison * (int)sortDatas[i].Order;
				}
			}

			// 最後に検索した際のSortクラスと昇降指定を反映して値を返す
			return comparison * (int)sortDatas[sortDatas.Length - 1].Order;
		});

		return cloneCardList;
	}

	/// <summary>
	/// カードタイプでカードリストをフィルタリングする
	/// </summary>
	/// <param name="cardList">対象とするカードリスト</param>
	/// <param name="characterFilters">選択するカードタイプを纏めたリスト</param>
	/// <param name="attributeFilters">選択するカード属性を纏めたリスト</param>
	/// <returns>フィルタリングしたカードリスト</returns>
	public List<UserCard> ApplyCardTypeFilter(List<UserCard> cardList, CharacterType[] characterFilters, MC_CardList.CardAttribute[] attributeFilters)
	{
		// A null list or a null character filter returns the input list as it is, with no
		// filtering at all.
		if (cardList == null || characterFilters == null)
		{
			return cardList;
		}

		List<UserCard> resultCardList = cardList;
		// FindAll builds a new list, so the caller's list is not changed. A CharacterType.All
		// entry in the filter accepts every card, and an empty filter array rejects all cards.
		resultCardList = resultCardList.FindAll(
			delegate(UserCard obj)
			{
				bool isFilter = false;
				for (int i = 0; i < characterFilters.Length; ++i)
				{
					// 引数で入ってくるカードリストの中で、カードタイプが引数で指定したカードタイプに合致するのかを確認する
					// 合致したら、そのまま返す
					if ((characterFilters[i] == CharacterType.All) || (obj.Type == characterFilters[i]))
					{
						isFilter = true;
						break;
					}
				}

				return isFilter;
			}
		);

		// The second pass keeps only cards whose attribute is in attributeFilters, so a card must
		// pass both the character test and the attribute test; an empty attribute array leaves an
		// empty result.
		resultCardList = resultCardList.FindAll(
			delegate(UserCard obj)
			{
				bool isFilter = false;
				for (int i = 0; i < attributeFilters.Length; ++i)
				{
					// カード属性が引数で指定したカード属性に合致するのかを確認する
					if (obj.Attribute == attributeFilters[i])
					{
						isFilter = true;
						break;
					}
				}

				return isFilter;
			}
		);

		return resultCardList;
	}

	#region セットアップ処理

	/// <summary>
	/// 背景を設定する
	/// </summary>
	private void settingBackground()
	{
		// Windowに動的にイメージを与える（初期エフェクトをOnOffしたいが、Windowを直接参照しずらい）
		if (DeckSortWindowObj != null && DeckSortWindowObj.transform.Find(WindowObjectName) != null)
		{
			// The Window child holds the visible panel; its Background child receives the
			// background sprite from the "uiparts" bundle.
			GameObject Window = DeckSortWindowObj.transform.Find(WindowObjectName).gameObject;
			if (Window != null)
			{
				// ウィンドウ背景
				GameObject Background = Window.transform.Find(BackgroundObjectName).gameObject;
				if (Background != null)
				{
					AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
					Sprite sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.WindowBackground));
					Background.GetComponent<Image>().sprite = sprite;
				}
			}
		}
	}

	/// <summary>
	/// 文字列ラベルを初期化する
	/// </summary>
	/// <remarks>
	/// Window内のTitleTextGroup以下に存在する各種テキストボタンをローカライズテーブルから取得した文字列に更新する。
	/// </remarks>
	private void settingTitleLabels()
	{
		// タイトルテキストを設定する箇所
		if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName) == null)
		{
			return;
		}

		GameObject TitleTextGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName).gameObject;
		// いずれもテキストを表示する箇所なので、その前提で文字列定義を読み込む。

		if (TitleTextGroupObj != null)
		{
			GameObject TitleObj = null;
			Text _text = null;

			// Each label object is found by a fixed child name under TitleTextGroup, and its Text
			// is overwritten with the localized string for the matching key.
			TitleObj = TitleTextGroupObj.transform.Find(WindowTitleTextObjectName).gameObject;
			if (TitleObj != null)
			{
				// ウィンドウタイトルテキストを設定する箇所
				_text = TitleObj.GetComponent<Text>();
				// MC_CommonText.getInstance.Get maps a key such as "CardSort_WindowTitle" to the
				// string that is displayed.
				_text.text = MC_CommonText.getInstance.Get(WindowTitleLabelTextName);
			}
			TitleObj = TitleTextGroupObj.transform.Find(CardTypeTextObjectName).gameObject;
			if (TitleObj != null)
			{
				// カードタイプテキストを設定する箇所
				_text = TitleObj.GetComponent<Text>();
				_text.text = MC_CommonText.getInstance.Get(CardTypeLabelTextName);
			}
			TitleObj = TitleTextGroupObj.transform.Find(SortTypeTextObjectName).gameObject;
			if (TitleObj != null)
			{
				// ソートタイプテキストを設定する箇所
				_text = TitleObj.GetComponent<Text>();
				_text.text = MC_CommonText.getInstance.Get(SortTypeLabelTextName);
			}
		}
	}

	/// <summary>
	/// カードタイプアイコンを設定する
	/// </summary>
	/// <remarks>
	/// CardTypeGroup配下のIconオブジェクトをアセットバンドルから取得した画像に更新する。
	/// </remarks>
	private void settingCardTypeIcons()
	{
		// カードタイプボタングループが無ければ終了
		if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
		{
			return;
		}

		// 動的に書き換えるイメージを保持するので、事前に取得しておく
		AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = null;

		GameObject CardTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;
		if (CardTypeGroup != null)
		{
			Transform CardTypeObj;
			GameObject objImage = null;
			GameObject checkerObj = null;
			DeckTypeComponent _deckTypeComponnet;

			// Buttons are visited as Icon1, Icon2 and so on until the first missing name; each
			// found button gets the checker sprite and the on-icon for its character type.
			int cnt = CardTypeObjectStartNum;
			do
			{
				// CardTypeButtonの開始はナンバリングが1から
				CardTypeObj = CardTypeGroup.transform.Find(CardTypeObjectName + cnt.ToString());
				if (CardTypeObj != null)
				{
					objImage = CardTypeObj.gameObject;

					// アイコン画像の設定
					checkerObj = objImage.transform.Find(CheckIconObjectName).gameObject;
					if (checkerObj != null)
					{
						// チェッカー画像
						sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
						checkerObj.GetComponent<Image>().sprite = sprite;
					}

					// Components are appended in visiting order, and setCardTypeButtons later
					// refreshes them in that same order.
					_deckTypeComponnet = objImage.GetComponent<DeckTypeComponent>();
					cardTypeComponentList.Add(_deckTypeComponnet);
					Image image = objImage.GetComponent<Image>();
					// カードタイプに対応するアイコン画像を設定する
					if (image != null)
					{
						string reasourceImageName = string.Empty;
						// オンアイコンのイメージ確認
						switch (_deckTypeComponnet.OwnCardType)
						{
							case CharacterType.Miku:
								reasourceImageName = ResourceName.MikuIconOn;
								break;
							case CharacterType.Rin:
								reasourceImageName = ResourceName.RinIconOn;
								break;
							case CharacterType.Len:
								reasourceImageName = ResourceName.LenIconOn;
								break;
							case CharacterType.Meiko:
								reasourceImageName = ResourceName.MeikoIconOn;
								break;
							case CharacterType.Luka:
								reasourceImageName = ResourceName.LukaIconOn;
								break;
							case CharacterType.Kaito:
								reasourceImageName = ResourceName.KaitoIconOn;
								break;
							case CharacterType.Unit:
								reasourceImageName = ResourceName.GroupIconOn;
								break;
							default:
								break;
						}

						// Every card type button starts with its on-icon; ShowCardSortWindow then
						// swaps unselected ones to off-icons through setCheckIcon.
						sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", reasourceImageName));
						objImage.GetComponent<Image>().sprite = sprite;
					}

					// cnt advances only after a button is found, and the loop ends as soon as Find
					// returns null.
					cnt++;
				}
			} while (CardTypeObj != null);
		}

		_assetBundle = null;
		sprite = null;
	}

	/// <summary>
	/// カード属性アイコンを設定する
	/// </summary>
	public void settingCardAttributeIcons()
	{
		// カード属性ボタングループが無ければ終了
		if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName) == null)
		{
			return;
		}

		// 動的に書き換えるイメージを保持するので、事前に取得しておく
		AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = null;

		GameObject CardAttributeTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName).gameObject;
		if (CardAttributeTypeGroup != null)
		{
			Transform CardAttributeTypeObj;
			GameObject objImage = null;
			CardAttributeTypeComponent _cardAttributeTypeComponnet;

			// CardAttributeButtonの開始はナンバリングが0から
			int cnt = CardAttributeTypeObjectStartNum;
			do
			{
				// Attribute buttons start at Icon0. Unlike card type buttons they get no checker
				// sprite, because their selection is shown by the tint in setButtonColor.
				CardAttributeTypeObj = CardAttributeTypeGroup.transform.Find(CardAttributeTypeObjectName + cnt.ToString());
				if (CardAttributeTypeObj != null)
				{
					objImage = CardAttributeTypeObj.gameObject;

					// Components are collected in visiting order, but ShowCardSortWindow does not
					// refresh them; attribute button tints change only through
					// OnCardAttributeTypeButtonClick.
					_cardAttributeTypeComponnet = objImage.GetComponent<CardAttributeTypeComponent>();
					cardAttributeTypeComponentList.Add(_cardAttributeTypeComponnet);
					Image image = objImage.GetComponent<Image>();
					// カード属性に対応するアイコン画像を設定する
					if (image != null)
					{
						string reasourceImageName = string.Empty;
						// 属性アイコンのイメージ確認
						switch (_cardAttributeTypeComponnet.OwnCardAttributeType)
						{
							case MC_CardList.CardAttribute.None:
								reasourceImageName = ResourceName.NoneIcon;
								break;
							case MC_CardList.CardAttribute.Red:
								reasourceImageName = ResourceName.RedIcon;
								break;
							case MC_CardList.CardAttribute.Blue:
								reasourceImageName = ResourceName.BlueIcon;
								break;
							case MC_CardList.CardAttribute.Green:
								reasourceImageName = ResourceName.GreenIcon;
								break;
							case MC_CardList.CardAttribute.Yellow:
								reasourceImageName = ResourceName.YellowIcon;
								break;
							case MC_CardList.CardAttribute.Black:
								reasourceImageName = ResourceName.BlackIcon;
								break;
							default:
								break;
						}

						sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", reasourceImageName));
						objImage.GetComponent<Image>().sprite = sprite;
					}

					cnt++;
				}
			} while (CardAttributeTypeObj != null);
		}

		sprite = null;
	}

	/// <summary>
	/// ソートタイプの各ボタンを設定する
	/// </summary>
	private void settingSortTypeButtons()
	{
		// ソートタイプボタングループが無ければ終了
		if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName) == null)
		{
			return;
		}

		// 動的に書き換えるイメージを保持するので、事前に取得しておく
		AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = null;

		GameObject SortTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName).gameObject;
		if (SortTypeGroup != null)
		{
			Transform SortTypeObj;
			GameObject objImage = null;
			GameObject checkerObj = null;
			DeckSortTypeComponent _deckSortTypeComponnet = null;

			int cnt = SortTypeObjectStartNum;
			do
			{
				SortTypeObj = SortTypeGroup.transform.Find(SortTypeButtonObjectName + cnt.ToString());
				if (SortTypeObj != null)
				{
					objImage = SortTypeObj.gameObject;

					// アイコン画像の設定
					checkerObj = objImage.transform.Find(CheckIconObjectName).gameObject;
					if (checkerObj != null)
					{
						// チェッカー画像
						sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
						checkerObj.GetComponent<Image>().sprite = sprite;
					}

					// 背景の設定
					sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SortTypeButton));
					// This green background lasts only until setSortTypeButtons gives the button a
					// type; then setCheckIcon replaces the same Image sprite with the on or off
					// icon.
					objImage.GetComponent<Image>().sprite = sprite;

					// コンポーネント確保
					_deckSortTypeComponnet = objImage.GetComponent<DeckSortTypeComponent>();
					sortTypeComponentList.Add(_deckSortTypeComponnet);
					// After the third button cnt reaches 4, and the check below ends the walk, so
					// a SortTypeButton4 child would be neither skinned nor recorded.
					cnt++;
				}

				// SortTypeButtonの開始はナンバリングが1から、ソートボタンは3つだけ
				if (cnt == 4)
				{
					break;
				}
			} while (SortTypeObj != null);
		}

		_assetBundle = null;
		sprite = null;
	}

	/// <summary>
	/// ソート順選択ボタンの設定
	/// </summary>
	private void settingOrderTypeButtons()
	{
		// ソート順選択ボタングループが無ければ終了
		if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName) == null)
		{
			return;
		}

		// 動的に書き換えるイメージを保持するので、事前に取得しておく
		AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = null;

		GameObject OrderTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName).gameObject;
		if (OrderTypeGroup != null)
		{
			GameObject textObj = null;
			GameObject checkerObj = null;
			Text _text = null;

			// Both order buttons get the checker sprite, a localized label ("SortMenu_Assend" or
			// "SortMenu_Descend") and the white button background.
			ascOrderButton = OrderTypeGroup.transform.Find(AscOrderButtonObjectName).gameObject;
			if (ascOrderButton != null)
			{
				// アイコン画像の設定
				checkerObj = ascOrderButton.transform.Find(CheckIconObjectName).gameObject;
				if (checkerObj != null)
				{
					// チェッカー画像
					sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
					checkerObj.GetComponent<Image>().sprite = sprite;
				}

				// テキスト設定
				textObj = ascOrderButton.transform.Find(TextObjectName).gameObject;
				if (textObj != null)
				{
					_text = textObj.GetComponent<Text>();
					if (_text != null)
					{
						_text.text = MC_CommonText.getInstance.Get("SortMenu_Assend");
					}
				}

				// 背景の設定
				sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OrderTypeButton));
				ascOrderButton.GetComponent<Image>().sprite = sprite;
			}

			descOrderButton = OrderTypeGroup.transform.Find(DescOrderButtonObjectName).gameObject;
			if (descOrderButton != null)
			{
				// アイコン画像の設定
				checkerObj = descOrderButton.transform.Find(CheckIconObjectName).gameObject;
				if (checkerObj != null)
				{
					// チェッカー画像
					sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
					checkerObj.GetComponent<Image>().sprite = sprite;
				}

				// テキスト設定
				textObj = descOrderButton.transform.Find(TextObjectName).gameObject;
				if (textObj != null)
				{
					_text = textObj.GetComponent<Text>();
					if (_text != null)
					{
						_text.text = MC_CommonText.getInstance.Get("SortMenu_Descend");
					}
				}

				// 背景の設定
				sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OrderTypeButton));
				descOrderButton.GetComponent<Image>().sprite = sprite;
			}
		}

		_assetBundle = null;
		sprite = null;
	}

	/// <summary>
	/// OKボタンとCloseボタンを設定する
	/// </summary>
	private void settingButtons()
	{
		// 動的に書き換えるイメージを保持するので、事前に取得しておく
		AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
		Sprite sprite = null;

		// OK and Close each get a background sprite and a localized label; buttonObj is reused and
		// ends up pointing at the Text child.
		GameObject ButtonGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(ButtonGroupObjectName).gameObject;
		if (ButtonGroup != null)
		{
			GameObject buttonObj = null;
			Text _text = null;

			// OKボタンに設定する
			buttonObj = ButtonGroup.transform.Find(OkButtonObjectName).gameObject;
			if (buttonObj != null)
			{
				// 背景設定
				sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OkButton));
				buttonObj.GetComponent<Image>().sprite = sprite;

				// テキスト設定
				buttonObj = buttonObj.transform.Find(TextObjectName).gameObject;
				if (buttonObj != null)
				{
					_text = buttonObj.GetComponent<Text>();
					if (_text != null)
					{
						_text.text = MC_CommonText.getInstance.Get(OkButtonTextName);
					}
				}
			}

			// Closeボタンに設定する
			buttonObj = ButtonGroup.transform.Find(CloseButtonObjectName).gameObject;
			if (buttonObj != null)
			{
				// 背景設定
				sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CloseButton));
				buttonObj.GetComponent<Image>().sprite = sprite;

				// テキスト設定
				buttonObj = buttonObj.transform.Find(TextObjectName).gameObject;
				if (buttonObj != null)
				{
					_text = buttonObj.GetComponent<Text>();
					if (_text != null)
					{
						_text.text = MC_CommonText.getInstance.Get(CloseButtonTextName);
					}
				}
			}
		}

		_assetBundle = null;
		sprite = null;
	}

	#endregion// セットアップ処理

	#region UI操作に関する処理

	/// <summary>
	/// ソートウィンドウの背景がクリックされたときに呼び出される
	/// </summary>
	public void OnSortWindowBackgroundClick()
	{
		// 背景をクリックしたらWindowを閉じる
		HideCardSortWindow();
	}

	/// <summary>
	/// カードタイプボタンがクリックされたときに呼び出される
	/// </summary>
	public void OnCardTypeButtonClick(GameObject target)
	{
		// ボタンの持つColorを決定する
		var _deckTypeComponent = target.GetComponent<DeckTypeComponent>();
		// 選択登録済み一覧の中に、ボタンに登録されているタイプが含まれているか
		if (tempSelectedCardTypeList.Contains(_deckTypeComponent.OwnCardType))
		{
			// 選択を除外
			if (checkCharacterSort())
			{
				// checkCharacterSort runs before the removal and counts the checkers as they
				// appear now. When it refuses, the type stays selected and the button does not
				// change. Adding a type is never restricted.
				tempSelectedCardTypeList.Remove(_deckTypeComponent.OwnCardType);
				// ボタンの色を未選択のものにする
				setNotSelectedCardTypeButton(target);
			}
		}
		else
		{
			// 選択に登録
			tempSelectedCardTypeList.Add(_deckTypeComponent.OwnCardType);
			// ボタンの色を選択済みのものにする
			setSelectedCardTypeButton(target);
		}
	}

	/// <summary>
	/// カード属性ボタンがクリックされたときに呼び出される
	/// </summary>
	/// <param name="target"></param>
	public void OnCardAttributeTypeButtonClick(GameObject target)
	{
		// ボタンの持つColorを決定する
		var targetComp = target.GetComponent<CardAttributeTypeComponent>();
		// 選択登録済み一覧の中に、ボタンに登録されているタイプが含まれているか
		if (tempSelectedCardAttributeList.Contains(targetComp.OwnCardAttributeType))
		{
			// 選択を除外
			tempSelectedCardAttributeList.Remove(targetComp.OwnCardAttributeType);
			// ボタンの色を未選択のものにする
			setNotSelectedCardAttributeTypeButton(target);
		}
		else
		{
			// 選択に登録
			tempSelectedCardAttributeList.Add(targetComp.OwnCardAttributeType);
			// ボタンの色を選択済みのものにする
			setSelectedCardAttributeTypeButton(target);
		}
	}

	/// <summary>
	/// ソート属性選択ボタンがクリックされたときに呼び出される
	/// </summary>
	public void OnSortTypeButtonClick(GameObject target)
	{
		// 表示用コンポーネントを取得する
		var _deckSortTypeComponent = target.GetComponent<DeckSortTypeComponent>();

		// 選択中のボタンを未選択状態にする
		setNotSelectedSortTypeButton(selectedSortTypeButton);

		// クリックされた場合、該当ボタンを記録する
		selectedSortTypeButton = target;

		// 表示用コンポーネントからSortTypeを取得し仮適用
		tempSelectedSortType = _deckSortTypeComponent.OwnDeckSortType;

		// 選択状態を設定する
		setSelectedSortTypeButton(target);
	}

	/// <summary>
	/// 昇順ボタンがクリックされたときに呼び出される
	/// </summary>
	public void OnAscOrderButtonClick()
	{
		// Only the working order changes here; SelectedSortOrder stays as it is until OK. The two
		// setter calls toggle the checkers so that only the ascending button shows as chosen.
		tempSelectedSortOrder = SortOrder.Asc;
		setAscOrderTypeButton(true);
		setDescOrderTypeButton(false);
	}

	/// <summary>
	/// 降順ボタンがクリックされたときに呼び出される
	/// </summary>
	public void OnDescOrderButtonClick()
	{
		// Mirror of OnAscOrderButtonClick: the working order becomes Desc, and only the descending
		// button's checker stays visible.
		tempSelectedSortOrder = SortOrder.Desc;
		setAscOrderTypeButton(false);
		setDescOrderTypeButton(true);
	}

	/// <summary>
	/// OKボタンがクリックされたときに呼び出される
	/// </summary>
	public void OnOkButtonClick()
	{
		// 一時変数内容を、確定変数に上書きし、ロールバック可能な設定とする。
		System.Array.Resize(ref selectedCardTypes, tempSelectedCardTypeList.Count);
		// Array.Resize allocates a new array when the length changes, so the committed array ends
		// up exactly as long as the working list and CopyTo fills it from index 0. Code that holds
		// the previous array reference keeps the old contents.
		tempSelectedCardTypeList.CopyTo(selectedCardTypes);

		// 一時変数内容を、確定変数に上書きし、ロールバック可能な設定とする。
		System.Array.Resize(ref selectedCardAttributeTypes, tempSelectedCardAttributeList.Count);
		tempSelectedCardAttributeList.CopyTo(selectedCardAttributeTypes);

		// 一時変数内容を、確定変数に上書きし、ロールバック可能な設定とする。
		SelectedSortType = tempSelectedSortType;

		// 一時変数内容を、確定変数に上書きし、ロールバック可能な設定とする。
		SelectedSortOrder = tempSelectedSortOrder;

		// ウィンドウを閉じる
		HideCardSortWindow();

		// ソートOKボタンがクリックされたら、コールバックを返す
		if (OnOkButtonClickCallBackAction != null)
		{
			// The callback runs after the committed values are updated and the window is hidden,
			// but before the deck is computed and sent to DeckEdit.
			OnOkButtonClickCallBackAction();
		}
		// ローカルデータからカードリストを取得する
		List<UserCard> _cardList = new List<UserCard>();
		// Every row that loadData returns is wrapped in a UserCard; an empty or null result leaves
		// _cardList empty, and then no cards are chosen.
		List<L_CARD> _localCardList = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
		if (_localCardList != null && _localCardList.Count > 0)
		{
			for (int i = 0; i < _localCardList.Count; i++)
			{
				_cardList.Add(new UserCard(_localCardList[i]));
			}
		}
		// Deckコスト上限値を取得する
		U_STATUS _userStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
		// The cap comes from the first U_STATUS row; CARD_COST_MAX limits the total Cost of the
		// picked cards.
		int _maxCost = _userStatus.CARD_COST_MAX;
		int _currentCost = 0;
		int _currentCardNum = 0;

		// ソートするカードリスト
		List<UserCard> sortedCardList = ApplyCardTypeFilter(_cardList, selectedCardTypes, selectedCardAttributeTypes);
		// Filtering comes first, so the sort only reorders the new filtered list and not
		// _cardList.
		sortedCardList = SortCardList(sortedCardList, SelectedSortType, SelectedSortOrder);

		List<int> sortedIdList = new List<int>();

		// Cards are taken greedily in sorted order, and a card that would exceed the cap is
		// skipped without ending the loop. Example with cap 10 and costs 4, 7, 3, 5: 4 is taken
		// (total 4), 7 is skipped (11), 3 is taken (7), 5 is skipped (12), which gives two IDs.
		foreach (UserCard _card in sortedCardList)
		{
			// コスト上限を超えなければカードIDを取得
			if (_maxCost >= _currentCost + _card.Cost)
			{
				sortedIdList.Add(_card.Id);

				// コスト合計とカード枚数を加算する
				_currentCost += _card.Cost;
				_currentCardNum++;
			}

			// コスト上限に達するか、カード枚数上限を超えたらループを抜ける
			if (_currentCost >= _maxCost || _currentCardNum > 8)
			{
				// The loop ends when the total reaches the cap exactly, or right after the ninth
				// card is taken, because the count test is > 8.
				break;
			}
		}
		// The IDs go in sorted order to the DeckEdit component found on this object or one of its
		// parents.
		this.GetComponentInParent<DeckEdit>().onDeckAutoSelectOkButtonClick(sortedIdList);
	}

	/// <summary>
	/// Closeボタンがクリックされたときに呼び出される
	/// </summary>
	public void OnCloseButtonClick()
	{
		// Closeしたときは何もしないで終了
		HideCardSortWindow();
	}

	/// <summary>
	/// ソートポップアップウィンドウを表示する
	/// </summary>
	public void ShowCardSortWindow()
	{
		// Refilling from the committed values discards card type, sort type and order edits left
		// over from a window closed without OK.
		tempSelectedCardTypeList.Clear();
		tempSelectedCardTypeList.AddRange(selectedCardTypes);
		tempSelectedSortType = SelectedSortType;
		tempSelectedSortOrder = SelectedSortOrder;

		// These redraw from the committed values, which match the working ones here because they
		// were just reset.
		setCardTypeButtons();
		setSortTypeButtons();
		setAscOrderTypeButton(SelectedSortOrder == SortOrder.Asc);
		setDescOrderTypeButton(SelectedSortOrder == SortOrder.Desc);

		// ソートポップアップウィンドウを見えるようにする
		if (DeckSortWindowObj != null)
		{
			// The window is activated after its buttons are redrawn, so it first appears already
			// showing the current state.
			DeckSortWindowObj.SetActive(true);
		}
	}

	/// <summary>
	/// ソートポップアップウィンドウを見えなくする
	/// </summary>
	public void HideCardSortWindow()
	{
		// ソートポップアップウィンドウを見えなくする
		if (DeckSortWindowObj != null)
		{
			// Hiding only deactivates the window; the working values stay as they are until
			// ShowCardSortWindow resets them.
			DeckSortWindowObj.SetActive(false);
		}
	}

	/// <summary>
	/// ボタンのカラーを設定する
	/// </summary>
	private void setButtonColor(GameObject target, Color color)
	{
		// Tints the Image on the target itself; a null target or an object without an Image is
		// ignored.
		if (target != null)
		{
			// 背景ボタンの選択色を更新する
			var image = target.GetComponent<Image>();
			if (image != null)
			{
				image.color = color;
			}
		}
	}

	/// <summary>
	/// ボタンのチェックアイコンの表示を設定する
	/// </summary>
	private void setCheckIcon(GameObject target, bool enable)
	{
		// 動的に書き換えるイメージを保持するので、事前に取得しておく
		AssetBundle _assetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
		// The bundle is fetched on every call. target may be null, for example
		// selectedSortTypeButton before any sort type button has been marked selected.
		Sprite sprite = new Sprite();

		if (target != null)
		{
			// checkCharacterSort reads this checker visibility back, so this toggle decides
			// whether a card type can be deselected later.
			GameObject checkIcon = target.transform.Find(CheckIconObjectName).gameObject;
			if (checkIcon != null)
			{
				checkIcon.SetActive(enable);
			}


			// A target can carry either component. When one is present, its Image sprite is also
			// swapped between on and off icons; otherwise only the checker changes.
			var _deckTypeComponent = target.GetComponent<DeckTypeComponent>();
			var _deckSortTypeComponent = target.GetComponent<DeckSortTypeComponent>();

			if (_deckTypeComponent != null)
			{
				string reasourceImageName = string.Empty;
				// オンオフアイコンのイメージ確認
				switch (_deckTypeComponent.OwnCardType)
				{
					case CharacterType.Miku:
						if (enable)
						{
							reasourceImageName = ResourceName.MikuIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.MikuIconOff;
						}
						break;
					case CharacterType.Rin:
						if (enable)
						{
							reasourceImageName = ResourceName.RinIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.RinIconOff;
						}
						break;
					case CharacterType.Len:
						if (enable)
						{
							reasourceImageName = ResourceName.LenIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.LenIconOff;
						}
						break;
					case CharacterType.Meiko:
						if (enable)
						{
							reasourceImageName = ResourceName.MeikoIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.MeikoIconOff;
						}
						break;
					case CharacterType.Luka:
						if (enable)
						{
							reasourceImageName = ResourceName.LukaIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.LukaIconOff;
						}
						break;
					case CharacterType.Kaito:
						if (enable)
						{
							reasourceImageName = ResourceName.KaitoIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.KaitoIconOff;
						}
						break;
					case CharacterType.Unit:
						if (enable)
						{
							reasourceImageName = ResourceName.GroupIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.GroupIconOff;
						}
						break;
					default:
						break;
				}

				// The chosen on or off icon replaces the card type button's own Image sprite.
				sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", reasourceImageName));
				target.GetComponent<Image>().sprite = sprite;
			}

			if (_deckSortTypeComponent != null)
			{
				string reasourceImageName = string.Empty;
				// オンオフアイコンのイメージ確認
				switch (_deckSortTypeComponent.OwnDeckSortType)
				{
					case DeckSortType.Attack:
						if (enable)
						{
							reasourceImageName = ResourceName.AttackIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.AttackIconOff;
						}
						break;
					case DeckSortType.Defense:
						if (enable)
						{
							reasourceImageName = ResourceName.DefIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.DefIconOff;
						}
						break;
					case DeckSortType.HP:
						if (enable)
						{
							reasourceImageName = ResourceName.HpIconOn;
						}
						else
						{
							reasourceImageName = ResourceName.HpIconOff;
						}
						break;
					default:
						break;
				}

				// The sort type icon replaces the button's Image sprite, overwriting the green
				// background set in settingSortTypeButtons.
				sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", reasourceImageName));
				target.GetComponent<Image>().sprite = sprite;
			}
		}
	}

	/// <summary>
	/// カードタイプボタンを、ソート対象に選択した状態にする
	/// </summary>
	private void setSelectedCardTypeButton(GameObject target)
	{
		// チェックアイコン描画状態にする
		setCheckIcon(target, true);
	}

	/// <summary>
	/// カード属性ボタンを、ソート対象に選択した状態にする
	/// </summary>
	private void setSelectedCardAttributeTypeButton(GameObject target)
	{
		// ボタンの色を選択色（白）に変更する
		setButtonColor(target, SelectedCardTypeButtonColor);
	}

	/// <summary>
	/// カードタイプボタンを、ソート対象を選択していない状態にする
	/// </summary>
	private void setNotSelectedCardTypeButton(GameObject target)
	{
		// アイコンののチェック画像を非表示にする
		setCheckIcon(target, false);
	}

	/// <summary>
	/// カード属性ボタンを、ソート対象を選択していない状態にする
	/// </summary>
	private void setNotSelectedCardAttributeTypeButton(GameObject target)
	{
		// ボタンの色を初期色（青）に変更する
		setButtonColor(target, NotSelectedCardTypeButtonColor);
	}

	/// <summary>
	/// カードタイプボタン全体のを、ソート対象状態に合わせて更新する
	/// </summary>
	private void setCardTypeButtons()
	{
		// Each recorded card type button is marked selected when its type is in the committed
		// selectedCardTypes and unselected otherwise.
		if (cardTypeComponentList != null)
		{
			for (int i = 0; i < cardTypeComponentList.Count; i++)
			{
				// Array.Exists evaluates the predicate immediately, while i still refers to this
				// button.
				System.Predicate<CharacterType> selectedPre = obj => (obj == cardTypeComponentList[i].OwnCardType);
				// 選択済みカードタイプに含まれていれば選択状態、含まれていなければ未選択状態にする
				if (System.Array.Exists(selectedCardTypes, selectedPre))
				{
					setSelectedCardTypeButton(cardTypeComponentList[i].gameObject);
				}
				else
				{
					setNotSelectedCardTypeButton(cardTypeComponentList[i].gameObject);
				}
			}
		}
	}

	/// <summary>
	/// ソートタイプボタンを、ソート対象に選択した状態にする
	/// </summary>
	private void setSelectedSortTypeButton(GameObject target)
	{
		// チェックアイコン描画状態にする
		setCheckIcon(target, true);
	}

	/// <summary>
	/// ソートタイプボタンを、ソート対象を選択していない状態にする
	/// </summary>
	private void setNotSelectedSortTypeButton(GameObject target)
	{
		// チェックアイコン非表示状態にする
		setCheckIcon(target, false);
	}

	/// <summary>
	/// ソートタイプボタン全体のを、ソート対象状態に合わせて更新する
	/// </summary>
	private void setSortTypeButtons()
	{
		if (sortTypeComponentList != null)
		{
			for (int i = 0; i < sortTypeComponentList.Count; i++)
			{
				if (sortTypeComponentList[i] != null)
				{
					// Button i takes DeckSortButtons[i]; with the default three entries and three
					// buttons all are shown, and a shorter array hides the extra buttons.
					if (i >= DeckSortButtons.Length || DeckSortButtons[i] == DeckSortType.None)
					{
						// 割り当てるソートタイプが無いボタンは非表示化する。
						sortTypeComponentList[i].gameObject.SetActive(false);
					}
					else
					{
						// ボタンを表示し、ソートタイプを登録する。
						sortTypeComponentList[i].gameObject.SetActive(true);
						// The type is stored on the component, where OnSortTypeButtonClick and
						// setCheckIcon read it.
						sortTypeComponentList[i].OwnDeckSortType = DeckSortButtons[i];

						// 現在のソートタイプと一致すれば、選択中のボタンに登録して選択状態にする
						if (SelectedSortType == sortTypeComponentList[i].OwnDeckSortType)
						{
							// The button is recorded so the next OnSortTypeButtonClick can clear
							// its checker before marking the new one. If no button matches
							// SelectedSortType, selectedSortTypeButton keeps its previous value.
							selectedSortTypeButton = sortTypeComponentList[i].gameObject;
							setSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
						}
						else
						{
							// チェック状態でなければオフアイコンを適用
							setNotSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
						}
					}
				}
			}
		}
	}

	#endregion// UI操作に関する処理

	#region アップデート処理

	/// <summary>
	/// 昇順ボタンの状態を更新する
	/// </summary>
	private void setAscOrderTypeButton(bool isSelected)
	{
		// ボタンのチェックアイコンの表示状態 = isSelected として状態を更新する
		setCheckIcon(ascOrderButton, isSelected);
	}

	/// <summary>
	/// 降順ボタンの状態を更新する
	/// </summary>
	private void setDescOrderTypeButton(bool isSelected)
	{
		// ボタンのチェックアイコンの表示状態 = isSelected として状態を更新する
		setCheckIcon(descOrderButton, isSelected);
	}

	/// <summary>
	/// HADNディスプレイに表示する表記に変換し、返却する
	/// </summary>
	public MC_CardList.CardViewLabelType GetCardViewLabelType(DeckSortType sortType)
	{
		// Maps a sort key to the card label type; None and any value not listed give
		// CardViewLabelType.None.
		switch (sortType)
		{
			case DeckSortType.Attack:
				return MC_CardList.CardViewLabelType.Attack;
			case DeckSortType.Defense:
				return MC_CardList.CardViewLabelType.Defense;
			case DeckSortType.HP:
				return MC_CardList.CardViewLabelType.HP;
			case DeckSortType.None:
				return MC_CardList.CardViewLabelType.None;
			default:
				return MC_CardList.CardViewLabelType.None;
		}
	}

	/// <summary>
	/// ソートジャンを条件として、それを表記する文字を返却する
	/// </summary>
	/// <param name="sortType"></param>
	/// <returns></returns>
	public static string GetDeckSortLabelText(DeckSortType sortType)
	{
		// Static, so it needs no instance. Keys are looked up through MC_CommonText, and None or
		// any value not listed yields an empty string.
		switch (sortType)
		{
			case DeckSortType.Attack:
				return MC_CommonText.getInstance.Get(AttackSortTypeTextName);
			case DeckSortType.Defense:
				return MC_CommonText.getInstance.Get(DefenseSortTypeTextName);
			case DeckSortType.HP:
				return MC_CommonText.getInstance.Get(HpSortTypeTextName);
			case DeckSortType.None:
				return string.Empty;
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// 未選択のキャラクターの数を取得し、6つならばfalse（これ以上除外できない）、
	/// それ以外ならtrueを返す
	/// </summary>
	private bool checkCharacterSort()
	{
		// カードタイプボタングループが無ければ除外不可
		if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
		{
			return false;
		}

		// Counts card type buttons whose checker is hidden, walking Icon1, Icon2 and so on like
		// settingCardTypeIcons.
		int unselectedCount = 0;
		int typeNumber = 1;
		GameObject CardTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;

		if (CardTypeGroup != null)
		{
			Transform CardTypeObj;
			do
			{
				CardTypeObj = CardTypeGroup.transform.Find(CardTypeObjectName + typeNumber.ToString());
				if (CardTypeObj != null)
				{
					GameObject checkerObj = CardTypeObj.transform.Find(CheckIconObjectName).gameObject;

					// 未選択なら加算
					if (!checkerObj.activeSelf)
					{
						// activeSelf reads the checker's own flag, which setCheckIcon sets; the
						// window's visibility does not affect it.
						unselectedCount++;
					}
				}
				// Unlike the setup walk, typeNumber advances even when nothing is found, but the
				// loop still ends on that same missing name.
				typeNumber++;
			} while (CardTypeObj != null);
		}

		// 未選択が6つの場合は除外不可
		if (unselectedCount == 6)
		{
			// Example: if six buttons already show no checker, removing another is refused; with
			// five hidden the count is 5, and the click goes ahead.
			return false;
		}

		return true;
	}

#endregion// アップデート処理
}
