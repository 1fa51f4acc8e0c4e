/*
 * Runs a card filter-and-sort window and also provides the card-list sorting used with it. Init
 * picks one of two scene windows by CardSortConditionName ("CardBook" gets CardSortWindow,
 * anything else gets CardSortWindowLarge), moves it under UI_Canvas, skins it from the uiparts
 * asset bundle and collects the button components into lists. SetSort then works out the committed
 * selection from an in-memory condition, from PlayerPrefs and from the shared
 * MC_Config.cardBoxSort. ShowCardSortWindow copies that committed selection into the temp* working
 * state, and the button handlers edit only that working state. OnOkButtonClick copies it back,
 * saves it and fires the callback, while closing just hides the window and the next show throws
 * the edits away. Init must run before SetSort and ShowCardSortWindow, because it creates the
 * dictionary and working lists they use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カードソートを管理するクラス
/// </summary>
public class MC_CardSort : MonoBehaviour
{
    /// <summary>
    /// Name of the label child looked up under the ascending, descending, OK and close buttons.
    /// </summary>
    private const string TextObjectName = "Text";

    /// <summary>
    /// カードソートのウィンドウ名
    /// </summary>
    private const string WindowObjectName = "Window";

    /// <summary>
    /// 背景オブジェクトの名前
    /// </summary>
    private const string BackgroundObjectName = "Background";

    /// <summary>
    /// タイトルラベルグループオブジェクトの名前
    /// </summary>
    private const string TitleTextGroupObjectName = "TitleTextGroup";

    /// <summary>
    /// ウィンドウタイトルラベルオブジェクトの名前
    /// </summary>
    private const string WindowTitleTextObjectName = "WindowTitleText";

    /// <summary>
    /// カードタイプラベルオブジェクトの名前
    /// </summary>
    private const string CardTypeTextObjectName = "CardTypeText";

    /// <summary>
    /// 属性ラベルオブジェクトの名前
    /// </summary>
    private const string AttributeTextObjectName = "AttributeTitleText";

    /// <summary>
    /// ソートタイプラベルオブジェクトの名前
    /// </summary>
    private const string SortTypeTextObjectName = "SortTypeText";

    /// <summary>
    /// カードタイプボタンのグループオブジェクトの名前
    /// </summary>
    private const string CardTypeGroupObjectName = "CardTypeGroup";

    /// <summary>
    /// カード属性のグループオブジェクトの名前
    /// </summary>
    private const string CardAttributeTypeGroupObjectName = "CardAttributeTypeGroup";

    /// <summary>
    /// カードタイプボタンのオブジェクトの名前
    /// </summary>
    private const string CardTypeObjectName = "Icon";

    /// <summary>
    /// カード属性のオブジェクトの名前
    /// </summary>
    private const string CardAttributeTypeObjectName = "Icon";

    /// <summary>
    /// カードタイプのオブジェクトのアクセスに使用する開始番号
    /// </summary>
    private const int CardTypeObjectStartNum = 1;

    /// <summary>
    /// カード属性のオブジェクトのアクセスに使用する開始番号
    /// </summary>
    private const int CardAttributeTypeObjectStartNum = 0;

    /// <summary>
    /// ソートタイプボタンのグループオブジェクトの名前
    /// </summary>
    private const string SortTypeGroupObjectName = "SortTypeGroup";

    /// <summary>
    /// ソートタイプボタンのオブジェクトの名前
    /// </summary>
    private const string SortTypeButtonObjectName = "SortTypeButton";

    /// <summary>
    /// ソートタイプボタンのオブジェクトのアクセスに使用する開始番号
    /// </summary>
    private const int SortTypeObjectStartNum = 1;

    /// <summary>
    /// 昇順・降順ボタンのグループオブジェクトの名前
    /// </summary>
    private const string OrderTypeGroupObjectName = "OrderTypeGroup";

    /// <summary>
    /// 昇順ボタンのオブジェクトの名前
    /// </summary>
    private const string AscOrderButtonObjectName = "AscOrderButton";

    /// <summary>
    /// 降順ボタンのオブジェクトの名前
    /// </summary>
    private const string DescOrderButtonObjectName = "DescOrderButton";

    /// <summary>
    /// 下部ボタンのグループオブジェクトの名前
    /// </summary>
    private const string ButtonGroupObjectName = "ButtonGroup";

    /// <summary>
    /// 決定ボタンのオブジェクトの名前
    /// </summary>
    private const string OkButtonObjectName = "OkButton";

    /// <summary>
    /// 閉じるボタンのオブジェクトの名前
    /// </summary>
    private const string CloseButtonObjectName = "CloseButton";

    /// <summary>
    /// ボタンに表示するチェックアイコンのオブジェクトの名前
    /// </summary>
    private const string CheckIconObjectName = "Checker";

    /// <summary>
    /// UI共通のAssetBundelのパス
    /// </summary>
    private const string UIAssetPath = "uiparts";

    /// <summary>
    /// ウィンドウタイトルラベルの共通テキストデータの名前
    /// </summary>
    private const string WindowTitleLabelTextName = "CardSort_WindowTitle";
    /// <summary>
    /// カードタイプラベルの共通テキストデータの名前
    /// </summary>
    private const string CardTypeLabelTextName = "CardSort_CardTypeTitle";
    /// <summary>
    /// 属性ラベルの共通テキストデータの名前
    /// </summary>
    private const string CardAttributeLabelTextName = "CardSort_AttributeTitle";
    /// <summary>
    /// ソートタイプラベルの共通テキストデータの名前
    /// </summary>
    private const string SortTypeLabelTextName = "CardSort_SortTypeTitle";
    /// <summary>
    /// 決定ボタンラベルの共通テキストデータの名前
    /// </summary>
    private const string OkButtonTextName = "OkButtonText";
    /// <summary>
    /// 閉じるボタンラベルの共通テキストデータの名前
    /// </summary>
    private const string CloseButtonTextName = "CloseButtonText";

    /// <summary>
    /// 攻撃順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string AttackSortTypeTextName = "AttackSort";
    /// <summary>
    /// 防御順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string DefenseSortTypeTextName = "DefenseSort";
    /// <summary>
    /// Hp順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string HpSortTypeTextName = "HpSort";
    /// <summary>
    /// 強化カードソートラベルの共通テキストデータの名前
    /// </summary>
    private const string StrengthenCardSortTypeTextName = "StrengthenCardSort";
    /// <summary>
    /// コスト順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string CostSortTypeTextName = "CostSort";
    /// <summary>
    /// レアリティ順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string RaritySortTypeTextName = "RaritySort";
    /// <summary>
    /// お気に入り順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string FavoriteSortTypeTextName = "FavoriteSort";
    /// <summary>
    /// 入手順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string GotDateSortTypeTextName = "GotDateSort";
    /// <summary>
    /// レベル順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string LevelSortTypeTextName = "LevelSort";
    /// <summary>
    /// カードID順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string CardIdSortTypeTextName = "CardIdSort";
    /// <summary>
    /// カードID順ソートラベルの共通テキストデータの名前
    /// </summary>
    private const string BookIdSortTypeTextName = "CardIdSort";

    /// <summary>
    /// 選択状態のカードタイプボタンの色
    /// </summary>
    private readonly Color SelectedCardTypeButtonColor = new Color(1.0f, 1.0f, 1.0f);

    /// <summary>
    /// 非選択状態のカードタイプボタンの色
    /// </summary>
    private readonly Color NotSelectedCardTypeButtonColor = new Color(0.34f, 0.47f, 0.6f);

    /// <summary>
    /// カードソートウィンドウオブジェクト
    /// </summary>
    private GameObject CardSortWindowObj;

    /// <summary>
    /// カードソートの条件
    /// </summary>
    private Dictionary<string, CardSortCondition> cardSortConditionDic;

    /// <summary>
    /// カードソートの条件
    /// </summary>
    private CardSortCondition selectedCardSortCondition;

    /// <summary>
    /// 選択状態のソートタイプボタンオブジェクト
    /// </summary>
    private GameObject selectedSortTypeButton;

    /// <summary>
    /// カードタイプコンポーネントリスト
    /// </summary>
    private List<CardTypeComponent> cardTypeComponentList;

    /// <summary>
    /// カード属性コンポーネントリスト
    /// </summary>
    private List<CardAttributeTypeComponent> cardAttributeTypeComponentList;

    /// <summary>
    /// ソートタイプコンポーネントリスト
    /// </summary>
    private List<CardSortTypeComponent> sortTypeComponentList;

    /// <summary>
    /// 昇順ソートボタンオブジェクト
    /// </summary>
    private GameObject ascOrderButton;

    /// <summary>
    /// 降順ソートボタンオブジェクト
    /// </summary>
    private GameObject descOrderButton;

    /// <summary>
    /// 選択しているカードタイプリスト
    /// </summary>
    private List<CharacterType> tempSelectedCardTypeList;

    /// <summary>
    /// 選択しているカード属性リスト
    /// </summary>
    private List<MC_CardList.CardAttribute> tempSelectedCardAttributeList;

    /// <summary>
    /// 選択しているソートタイプ
    /// </summary>
    private CardSortType tempSelectedSortType;

    /// <summary>
    /// 選択しているソート順
    /// </summary>
    private SortOrder tempSelectedSortOrder;

    /// <summary>
    /// カードの表示条件名
    /// </summary>
    /// <value>The card sort condition name.</value>
    public string CardSortConditionName
    {
        // Selects the mode. Exactly "CardBook" uses the small window, skips the attribute row
        // setup and uses the cardBook PlayerPrefs keys; any other value uses the large window and
        // the cardBox keys. It is also the key into cardSortConditionDic, so it must be set before
        // Init and SetSort.
        get;
        set;
    }

    /// <summary>
    /// 最初に設定しておくソートタイプ
    /// </summary>
    /// <value>The first sort type.</value>
    public CardSortType FirstSortType
    {
        // Read only by SetSort when it builds a new default condition. CardSortType.None means no
        // preference, and then the current SelectedSortType (Level right after Init) is used.
        get;
        set;
    }

    /// <summary>
    /// 最初に設定しておくソート順
    /// </summary>
    /// <value>The first sort order.</value>
    public SortOrder FirstSortOrder
    {
        // Read only by SetSort for a new default condition. SortOrder has no member equal to 0, so
        // the default value 0 means unset, and SelectedSortOrder (Desc right after Init) is used
        // instead.
        get;
        set;
    }

    /// <summary>
    /// 選択しているソートタイプ
    /// </summary>
    /// <value>The selected type of the sort.</value>
    public CardSortType SelectedSortType
    {
        // The committed sort type. Init resets it to Level, SetSort works it out, and it takes the
        // working choice only when OK is pressed.
        get;
        private set;
    }

    /// <summary>
    /// 選択しているソート順
    /// </summary>
    /// <value>The selected sort order.</value>
    public SortOrder SelectedSortOrder
    {
        // The committed order, Desc after Init. SetSort and OnOkButtonClick change it, and its -1
        // or 1 value is the multiplier sortCardList applies to a key.
        get;
        private set;
    }

    /// <summary>
    /// 選択されたキャラクタータイプ
    /// </summary>
    /// <value>The type of the selected character.</value>
    public CharacterType SelectedCharacterType
    {
        get;
        private set;
    }

    /// <summary>
    /// 決定ボタンが押された場合の処理
    /// </summary>
    /// <value>The on ok button click call back action.</value>
    public Action OnOkButtonClickCallBackAction
    {
        // Invoked at the end of OnOkButtonClick, after the window is hidden and the Selected*
        // values and selection arrays already hold the new choice, so a handler can read them.
        get;
        set;
    }

    /// <summary>
    /// 選択可能なソートタイプのボタン
    /// </summary>
    public CardSortType[] CardSortButtons = { CardSortType.Attack, CardSortType.Defense, CardSortType.HP, CardSortType.Cost, CardSortType.Rarity, CardSortType.Favorite, CardSortType.GotDate, CardSortType.Level };

    /// <summary>
    /// 選択しているカードタイプ一覧
    /// </summary>
    public CharacterType[] selectedCardTypes = { CharacterType.Miku, CharacterType.Rin, CharacterType.Len, CharacterType.Luka, CharacterType.Kaito, CharacterType.Meiko, CharacterType.Other, CharacterType.Unit };

    /// <summary>
    /// 選択している属性一覧
    /// </summary>
    public MC_CardList.CardAttribute[] selectedCardAttributeTypes = { MC_CardList.CardAttribute.None, MC_CardList.CardAttribute.Red, MC_CardList.CardAttribute.Blue, 
                                                                MC_CardList.CardAttribute.Green, MC_CardList.CardAttribute.Yellow, MC_CardList.CardAttribute.Black };

    /// <summary>
    /// 所有者キャラクタのカードタイプ
    /// </summary>
    public CharacterType OwnCardType = CharacterType.None;

    #region MonoBehaiviour

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // Init always starts from Level and Desc, dropping any value set earlier, and only then
        // seeds the working copies below from them.
        SelectedSortType = CardSortType.Level;
        SelectedSortOrder = SortOrder.Desc;

        // Fresh lists are created on every Init. The setting* calls below fill the component
        // lists, and ShowCardSortWindow later walks them to set check marks and tints.
        cardTypeComponentList = new List<CardTypeComponent>();
        cardAttributeTypeComponentList = new List<CardAttributeTypeComponent>();
        sortTypeComponentList = new List<CardSortTypeComponent>();
        cardSortConditionDic = new Dictionary<string, CardSortCondition>();
        // The working lists start as copies of the public selection arrays, so toggling buttons
        // never touches those arrays until OK copies the lists back.
        tempSelectedCardTypeList = new List<CharacterType>();
        tempSelectedCardTypeList.AddRange(selectedCardTypes);
        tempSelectedCardAttributeList = new List<MC_CardList.CardAttribute>();
        tempSelectedCardAttributeList.AddRange(selectedCardAttributeTypes);
        tempSelectedSortType = SelectedSortType;
        tempSelectedSortOrder = SelectedSortOrder;

        // GameObject.Find only returns active objects, so both windows must exist and be active
        // when Init runs; the one not chosen is switched off here.
        if (CardSortConditionName == "CardBook")
        {
            CardSortWindowObj = GameObject.Find("CardSortWindow");
            GameObject.Find("CardSortWindowLarge").SetActive(false);
        }
        else
        {
            CardSortWindowObj = GameObject.Find("CardSortWindowLarge");
            GameObject.Find("CardSortWindow").SetActive(false);
        }
        // The window is moved under UI_Canvas and given a zero sizeDelta, so its size comes only
        // from its anchors relative to the canvas.
        CardSortWindowObj.transform.SetParent(GameObject.Find("UI_Canvas").transform);
        CardSortWindowObj.GetComponent<RectTransform>().sizeDelta = new Vector3(0, 0, 0);

        // The card-type, attribute and sort-type setup must all run before ShowCardSortWindow,
        // whose refresh walks the lists they fill. In CardBook mode the attribute setup is
        // skipped, so its list stays empty and setCardAttributeButtons then changes nothing.
        settingBackground();
        settingTitleLabels();
        settingCardTypeIcons();
        if (CardSortConditionName != "CardBook")
        {
            settingCardAttributeIcons();
        }
        settingSortTypeButtons();
        settingOrderTypeButtons();
        settingButtons();
    }

    private void Awake()
    {
    }

    /// <summary>
    /// 破棄
    /// </summary>
    private void OnDestroy()
    {
        //オブジェクトの削除
        if (CardSortWindowObj != null)
        {
            // After Init the window sits under UI_Canvas instead of under this component's object,
            // so it is destroyed explicitly here. The null check covers a component destroyed
            // before Init ran.
            Destroy(CardSortWindowObj);
        }
    }

    #endregion

    #region Event

    /// <summary>
    /// カードソート処理
    /// </summary>
    /// <param name="cardList">カードリスト</param>
    /// <param name="sortType">ソートタイプ</param>
    /// <param name="order">ソート順</param>
    public List<UserCard> SortCardList(List<UserCard> cardList, CardSortType sortType, SortOrder order)
    {
        // Three keys in priority order: the requested type, then BookId, then Id, all in the same
        // order. Example with Attack and Desc: cards with attack 500 and 300 compare as 1 * -1 =
        // -1, so the 500 card goes first. Cards with equal attack fall through to BookId, and only
        // cards sharing a BookId reach Id.
        CardSortData[] sortDatas = new CardSortData[3];
        sortDatas[0] = new CardSortData { SortType = sortType, Order = order };
        sortDatas[1] = new CardSortData { SortType = CardSortType.BookId, Order = order };
        sortDatas[2] = new CardSortData { SortType = CardSortType.Id, Order = order };

        // The list passed in is sorted in place, and that same instance is returned.
        return sortCardList(cardList, sortDatas);
    }

    /// <summary>
    /// カードリストをカードIDでまとめて数をカウントして返す
    /// </summary>
    /// <param name="cardList"></param>
    /// <returns></returns>
    public Dictionary<int, int> MergeCardList(List<UserCard> cardList)
    {
        // Counts the copies of each CardId. Example: CardIds 5, 9, 5 give {5: 2, 9: 1}, and an
        // empty list gives an empty dictionary.
        Dictionary<int, int> mergeCardList = new Dictionary<int, int>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if (!mergeCardList.ContainsKey(cardList[i].CardId))
            {
                mergeCardList.Add(cardList[i].CardId, 1);
            }
            else
            {
                mergeCardList[cardList[i].CardId]++;
            }
        }

        return mergeCardList;
    }

    /// <summary>
    /// カードリストをカードIDでまとめて返す
    /// </summary>
    /// <param name="cardList"></param>
    /// <returns></returns>
    public Dictionary<int, UserCard> MergeCardList2(List<UserCard> cardList)
    {
        // Keeps one UserCard per CardId, the first one met in list order. Example: cards with
        // CardIds 5, 9, 5 give two entries, and the second card with CardId 5 is dropped without
        // being compared.
        Dictionary<int, UserCard> mergeCardList = new Dictionary<int, UserCard>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if (!mergeCardList.ContainsKey(cardList[i].CardId))
            {
                mergeCardList.Add(cardList[i].CardId, cardList[i]);
            }
        }

        return mergeCardList;
    }

    /// <summary>
    /// 錬成素材のアイテムリスト取得
    /// </summary>
    /// <returns>所持アイテムリスト</returns>
    public Dictionary<int, L_ITEM_LIST> getMaterialList()
    {
        // Fixed set of item IDs. Only local items whose ITEM_ID appears in this array are
        // returned.
        int[] itemIds = { 810, 811, 812, 813, 820, 821, 822, 830, 831, 832, 833 };
        List<L_ITEM_LIST> localItems = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>();

        Dictionary<int, L_ITEM_LIST> materialList = new Dictionary<int, L_ITEM_LIST>();
        // When the local item data comes back null, the result is an empty dictionary.
        if (localItems != null)
        {
            for (int i = 0; i < localItems.Count; i++)
            {
                // Array.IndexOf scans the eleven IDs for each item. Results are added by ITEM_ID,
                // so the local data must hold each of these IDs at most once, because
                // Dictionary.Add throws on a repeated key.
                if (Array.IndexOf(itemIds, localItems[i].ITEM_ID) != -1)
                {
                    materialList.Add(localItems[i].ITEM_ID, localItems[i]);
                }
            }
        }

        return materialList;
    }

    /// <summary>
    /// ソートを行う
    /// </summary>
    /// <param name="cardList">ソート対象のカードリスト</param>
    /// <param name="sortDatas">ソート条件（タイプと順番）の優先順リスト</param>
    /// <returns></returns>
    private List<UserCard> sortCardList(List<UserCard> cardList, CardSortData[] sortDatas)
    {
        // If either argument is null, the list is left as it is and returned as given, which may
        // be null.
        if (cardList == null || sortDatas == null)
        {
            Debug.Log("ソートに必要な情報がありません。");
            return cardList;
        }

        // cards is the same reference as cardList, so List.Sort reorders the caller's list.
        // List.Sort is not stable, so cards that tie on every key can end up in any relative
        // order; a final key that differs between cards removes that freedom.
        List<UserCard> cards = cardList;
        cards.Sort((x, y) =>
        {
            var result = 0;

            // Keys are tried in array order, and the first one that tells x and y apart decides.
            for (int i = 0; i < sortDatas.Length; i++)
            {
                switch (sortDatas[i].SortType)
                {
                    case CardSortType.Attack:
                        result = x.Attack.CompareTo(y.Attack);
                        break;
                    case CardSortType.BookId:
                        result = x.BookId.CompareTo(y.BookId);
                        break;
                    case CardSortType.CardId:
                        result = x.CardId.CompareTo(y.CardId);
                        break;
                    case CardSortType.Cost:
                        result = x.Cost.CompareTo(y.Cost);
                        break;
                    case CardSortType.Defense:
                        result = x.Defense.CompareTo(y.Defense);
                        break;
                    case CardSortType.Favorite:
                        // Favorite is compared in reverse, so with Asc the higher Favorite value
                        // comes first, and with Desc the lower one does.
                        result = x.Favorite.CompareTo(y.Favorite) * -1;
                        break;
                    case CardSortType.GotDate:
                        // GotDate compares Id, the same field the Id key uses.
                        result = x.Id.CompareTo(y.Id);
                        break;
                    case CardSortType.HP:
                        result = x.Hp.CompareTo(y.Hp);
                        break;
                    case CardSortType.Level:
                        result = x.Level.CompareTo(y.Level);
                        break;
                    case CardSortType.Rarity:
                        result = x.Rarity.CompareTo(y.Rarity);
                        break;
                    case CardSortType.Id:
                        result = x.Id.CompareTo(y.Id);
                        break;
                    // Unhandled types such as None leave result unchanged. It is still 0 at this
                    // point, because any non-zero value has already returned, so such a key adds
                    // nothing.
                    default:
                        break;
                }

                if (result != 0)
                {
                    // The key's SortOrder (-1 or 1) flips or keeps its comparison. Example: Level
                    // with Desc and levels 10 and 40 gives -1 * -1 = 1, so the level 40 card is
                    // placed first.
                    return result * (int)sortDatas[i].Order;
                }
            }

            // Reached only when every key tied, so result is 0 and the multiplier makes no
            // difference.
            return result * (int)sortDatas[sortDatas.Length - 1].Order;
        });

        return cards;
    }

    /// <summary>
    /// ソート情報初期化
    /// </summary>
    public void SetSort()
    {
        //ソート情報を初期化する
        if (!string.IsNullOrEmpty(CardSortConditionName) && cardSortConditionDic.ContainsKey(CardSortConditionName))
        {
            //ソート情報が登録されている場合は、ディクショナリから値を取ってくる
            selectedCardSortCondition = cardSortConditionDic[CardSortConditionName];
        }
        else
        {
            //ソート条件がディクショナリに登録されていない場合はデフォルトの設定で追加する
            selectedCardSortCondition = new CardSortCondition();
            // SetSort works in three steps. It picks or creates the named in-memory condition,
            // restores the saved condition into MC_Config.cardBoxSort, then copies the saved
            // condition into the Selected* fields and selection arrays, falling back to the
            // in-memory one field by field. A new default condition selects every card type and
            // every attribute, and a null CardSortConditionName reaches Dictionary.Add below,
            // which throws.
            selectedCardSortCondition.CharacterTypes = new CharacterType[] { CharacterType.Miku, CharacterType.Rin, CharacterType.Len, CharacterType.Luka, CharacterType.Meiko, CharacterType.Kaito, CharacterType.Other, CharacterType.Unit };  //選択しているカードタイプ一覧
            selectedCardSortCondition.AttributeType = new MC_CardList.CardAttribute[] { MC_CardList.CardAttribute.None, MC_CardList.CardAttribute.Red, MC_CardList.CardAttribute.Blue,
                                                                                           MC_CardList.CardAttribute.Green, MC_CardList.CardAttribute.Yellow, MC_CardList.CardAttribute.Black };  //選択している属性一覧

            //初期値のソートタイプが指定されている場合はそれを設定、されていない場合は通常の初期値を設定
            if (FirstSortType != CardSortType.None)
            {
                // FirstSortType overrides the default only when it is not None. Otherwise the
                // value Init left, normally Level, is used.
                selectedCardSortCondition.SortType = FirstSortType;
            }
            else
            {
                selectedCardSortCondition.SortType = SelectedSortType;
            }
            //初期値のソート順が指定されている場合はそれを設定、されていない場合は通常の初期値を設定
            if (FirstSortOrder != 0)
            {
                // 0 is not a SortOrder member, so 0 here means no FirstSortOrder was given.
                selectedCardSortCondition.Order = FirstSortOrder;
            }
            else
            {
                selectedCardSortCondition.Order = SelectedSortOrder;
            }

            // The condition object itself is stored, so changes OnOkButtonClick makes to it are
            // seen by the next SetSort call under the same name.
            cardSortConditionDic.Add(CardSortConditionName, selectedCardSortCondition);
        }

        //カード一覧の絞込ソート条件はカード一覧でしか変更できないため決め打ち
        if (CardSortConditionName == "CardBook")
        {
            // CardBook mode reads the cardBookSort and cardBookSortSet keys. Both modes restore
            // into the same MC_Config.cardBoxSort field, so whichever mode last ran SetSort or OK
            // decides its content.
            string cardSortConfigStr = PlayerPrefs.GetString("cardBookSort", string.Empty);

            // cardBookSortSet is a one-time flag. 0 means the saved string has not yet gone
            // through the array rebuild below; the rebuild sets it to 1, and later calls just
            // deserialize.
            int isSetCardSortConfig = PlayerPrefs.GetInt("cardBookSortSet", 0);
            // With no saved string, MC_Config.cardBoxSort keeps whatever value it already holds.
            if (cardSortConfigStr != string.Empty)
            {
                if (isSetCardSortConfig == 0)
                {
                    PlayerPrefs.SetInt("cardBookSortSet", 1);

                    // コンフィグ設定復元
                    Singleton<MC_Config>.getInstance.cardBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<CardSortCondition>(PlayerPrefs.GetString("cardBookSort"));
                    // The saved condition is rebuilt on a default eight-entry array. Each saved
                    // CharacterTypes entry overwrites the default at the same index, and entries
                    // past the saved length keep their defaults, so the saved array must be
                    // non-null with at most eight entries.
                    CardSortCondition sort = new CardSortCondition();
                    sort.CharacterTypes = new CharacterType[] { CharacterType.Miku, CharacterType.Rin, CharacterType.Len, CharacterType.Luka, CharacterType.Meiko, CharacterType.Kaito, CharacterType.Other, CharacterType.Unit };  //選択しているカードタイプ一覧

                    for (int i = 0; i < Singleton<MC_Config>.getInstance.cardBoxSort.CharacterTypes.Length; i++)
                    {
                        sort.CharacterTypes[i] = Singleton<MC_Config>.getInstance.cardBoxSort.CharacterTypes[i];
                    }

                    // Index 6 is set to Other no matter what was saved; in the default array it is
                    // already Other. Example: a saved array of three types keeps them in slots 0
                    // to 2, slots 3 to 5 and 7 keep their defaults, and slot 6 is Other.
                    if (sort.CharacterTypes.Length > 6)
                    {
                        sort.CharacterTypes[6] = CharacterType.Other;
                    }

                    // Sort type and order are carried over unchanged. In this branch AttributeType
                    // is left as a new CardSortCondition sets it.
                    sort.SortType = Singleton<MC_Config>.getInstance.cardBoxSort.SortType;
                    sort.Order = Singleton<MC_Config>.getInstance.cardBoxSort.Order;

                    // The rebuilt condition replaces the deserialized one in MC_Config.
                    Singleton<MC_Config>.getInstance.cardBoxSort = sort;
                }
                else
                {
                    // After the first restore, the saved string is deserialized as it is, with no
                    // rebuild.
                    Singleton<MC_Config>.getInstance.cardBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<CardSortCondition>(PlayerPrefs.GetString("cardBookSort"));
                }
            }
        }
        else
        {
            // Same flow as the CardBook branch, but with the cardBoxSort and cardBoxSortSet keys,
            // and it also rebuilds the attribute array.
            string cardSortConfigStr = PlayerPrefs.GetString("cardBoxSort", string.Empty);

            int isSetCardSortConfig = PlayerPrefs.GetInt("cardBoxSortSet", 0);
            if (cardSortConfigStr != string.Empty)
            {
                if (isSetCardSortConfig == 0)
                {
                    PlayerPrefs.SetInt("cardBoxSortSet", 1);

                    // コンフィグ設定復元
                    Singleton<MC_Config>.getInstance.cardBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<CardSortCondition>(PlayerPrefs.GetString("cardBoxSort"));
                    CardSortCondition sort = new CardSortCondition();
                    sort.CharacterTypes = new CharacterType[] { CharacterType.Miku, CharacterType.Rin, CharacterType.Len, CharacterType.Luka, CharacterType.Meiko, CharacterType.Kaito, CharacterType.Other, CharacterType.Unit };  //選択しているカードタイプ一覧

                    for (int i = 0; i < Singleton<MC_Config>.getInstance.cardBoxSort.CharacterTypes.Length; i++)
                    {
                        sort.CharacterTypes[i] = Singleton<MC_Config>.getInstance.cardBoxSort.CharacterTypes[i];
                    }

                    if (sort.CharacterTypes.Length > 6)
                    {
                        sort.CharacterTypes[6] = CharacterType.Other;
                    }

                    // Attributes are rebuilt the same way on a default six-entry array, so the
                    // saved AttributeType must be non-null with at most six entries.
                    sort.AttributeType = new MC_CardList.CardAttribute[] { MC_CardList.CardAttribute.None, MC_CardList.CardAttribute.Red, MC_CardList.CardAttribute.Blue,
                                                                                           MC_CardList.CardAttribute.Green, MC_CardList.CardAttribute.Yellow, MC_CardList.CardAttribute.Black };  //選択している属性一覧

                    for (int i = 0; i < Singleton<MC_Config>.getInstance.cardBoxSort.AttributeType.Length; i++)
                    {
                        sort.AttributeType[i] = Singleton<MC_Config>.getInstance.cardBoxSort.AttributeType[i];
                    }
                    sort.SortType = Singleton<MC_Config>.getInstance.cardBoxSort.SortType;
                    sort.Order = Singleton<MC_Config>.getInstance.cardBoxSort.Order;

                    Singleton<MC_Config>.getInstance.cardBoxSort = sort;
                }
                else
                {
                    Singleton<MC_Config>.getInstance.cardBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<CardSortCondition>(PlayerPrefs.GetString("cardBoxSort"));
                }
            }
        }

        // Each field of the saved condition wins when it is set: a non-null array, a sort type
        // other than None, or an order other than 0. Otherwise the in-memory condition's value is
        // used.
        if (Singleton<MC_Config>.getInstance.cardBoxSort != null)
        {
            if (Singleton<MC_Config>.getInstance.cardBoxSort.CharacterTypes != null)
            {
                // This takes the config's array itself, not a copy, so selectedCardTypes and
                // MC_Config.cardBoxSort share one array from here on.
                selectedCardTypes = Singleton<MC_Config>.getInstance.cardBoxSort.CharacterTypes;
            }
            else
            {
                selectedCardTypes = selectedCardSortCondition.CharacterTypes;
            }

            if (Singleton<MC_Config>.getInstance.cardBoxSort.AttributeType != null)
            {
                selectedCardAttributeTypes = Singleton<MC_Config>.getInstance.cardBoxSort.AttributeType;
            }
            else
            {
                selectedCardAttributeTypes = selectedCardSortCondition.AttributeType;
            }

            if (Singleton<MC_Config>.getInstance.cardBoxSort.SortType != CardSortType.None)
            {
                SelectedSortType = Singleton<MC_Config>.getInstance.cardBoxSort.SortType;
            }
            else
            {
                SelectedSortType = selectedCardSortCondition.SortType;
            }

            if (Singleton<MC_Config>.getInstance.cardBoxSort.Order != 0)
            {
                SelectedSortOrder = Singleton<MC_Config>.getInstance.cardBoxSort.Order;
            }
            else
            {
                SelectedSortOrder = selectedCardSortCondition.Order;
            }

            // The sort type is then limited to what the mode allows. CardBook accepts only BookId,
            // Attack, Defense, HP, Cost and Rarity and turns anything else into BookId; other
            // modes turn BookId into Level. Example: a saved Level in CardBook mode becomes
            // BookId.
            if (CardSortConditionName == "CardBook")
            {
                if (SelectedSortType != CardSortType.BookId && SelectedSortType != CardSortType.Attack && SelectedSortType != CardSortType.Defense && SelectedSortType != CardSortType.HP && SelectedSortType != CardSortType.Cost && SelectedSortType != CardSortType.Rarity)
                {
                    SelectedSortType = CardSortType.BookId;
                }
            }
            else
            {
                if (SelectedSortType == CardSortType.BookId)
                {
                    SelectedSortType = CardSortType.Level;
                }
            }
        }
        else
        {
            // With no saved condition, the in-memory one is used as a whole, and no mode limit is
            // applied.
            selectedCardTypes = selectedCardSortCondition.CharacterTypes;
            selectedCardAttributeTypes = selectedCardSortCondition.AttributeType;
            SelectedSortType = selectedCardSortCondition.SortType;
            SelectedSortOrder = selectedCardSortCondition.Order;
        }
    }

    #endregion


    #region 初期化

    /// <summary>
    /// 背景画像を設定する
    /// </summary>
    private void settingBackground()
    {
        // Runs only when the window and its Window child exist, and then expects a Background
        // child inside Window.
        if (CardSortWindowObj != null && CardSortWindowObj.transform.Find(WindowObjectName) != null)
        {
            GameObject window = CardSortWindowObj.transform.Find(WindowObjectName).gameObject;

            if (window != null)
            {
                GameObject background = window.transform.Find(BackgroundObjectName).gameObject;

                if (background != null)
                {
                    AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                    // The small background is loaded first and replaced by the large one outside
                    // CardBook mode, matching the window Init chose.
                    Sprite sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Background"));
                    if (CardSortConditionName != "CardBook")
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_L_Background"));
                    }

                    background.GetComponent<Image>().sprite = sprite;
                }
            }
        }
    }

    /// <summary>
    /// タイトルラベルを設定する
    /// </summary>
    private void settingTitleLabels()
    {
        // Each setting* method that checks its group returns early when the group is missing under
        // Window, so the two window layouts may differ in which groups they contain.
        if (CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName) == null)
        {
            return;
        }

        GameObject titleGroup = CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName).gameObject;

        if (titleGroup != null)
        {
            GameObject label = null;
            Text text = null;

            // Label text comes from MC_CommonText by key. The labels themselves are expected under
            // TitleTextGroup.
            label = titleGroup.transform.Find(WindowTitleTextObjectName).gameObject;
            if (label != null)
            {
                text = label.GetComponent<Text>();
                text.text = Singleton<MC_CommonText>.getInstance.Get(WindowTitleLabelTextName);
            }

            label = titleGroup.transform.Find(CardTypeTextObjectName).gameObject;
            if (label != null)
            {
                text = label.GetComponent<Text>();
                text.text = Singleton<MC_CommonText>.getInstance.Get(CardTypeLabelTextName);
            }
            // The attribute title label is looked up only outside CardBook mode.
            if (CardSortConditionName != "CardBook")
            {
                label = titleGroup.transform.Find(AttributeTextObjectName).gameObject;
                if (label != null)
                {
                    text = label.GetComponent<Text>();
                    text.text = Singleton<MC_CommonText>.getInstance.Get(CardAttributeLabelTextName);
                }
            }

            label = titleGroup.transform.Find(SortTypeTextObjectName).gameObject;
            if (label != null)
            {
                text = label.GetComponent<Text>();
                text.text = Singleton<MC_CommonText>.getInstance.Get(SortTypeLabelTextName);
            }
        }
    }

    /// <summary>
    /// カードタイプボタンのアイコンを設定する
    /// </summary>
    private void settingCardTypeIcons()
    {
        if (CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        Sprite sprite = null;
        GameObject cardTypeGroup = CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;

        if (cardTypeGroup != null)
        {
            Transform cardTypeTransform = null;
            GameObject cardTypeObj = null;
            GameObject checkIconObj = null;
            CardTypeComponent cardTypeComponent = null;
            Image cardTypeImage = null;

            // Children are named Icon1, Icon2 and so on, and the do-while tries consecutive
            // numbers until the first missing one. Example: with Icon1 to Icon8 present and Icon9
            // absent, eight components are collected; if Icon4 were missing, the scan would stop
            // after three.
            int i = CardTypeObjectStartNum;

            do
            {
                cardTypeTransform = cardTypeGroup.transform.Find(CardTypeObjectName + i);
                if (cardTypeTransform != null)
                {
                    cardTypeObj = cardTypeTransform.gameObject;
                    checkIconObj = cardTypeObj.transform.Find(CheckIconObjectName).gameObject;

                    if (checkIconObj != null)
                    {
                        // Each card-type button's check icon gets the shared checker sprite, the
                        // same one the sort and order buttons use.
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Checker"));
                        checkIconObj.GetComponent<Image>().sprite = sprite;
                    }

                    // cardTypeComponentList keeps the children in name-number order. Each button's
                    // own CardTypeComponent decides which icon it shows and which type it toggles,
                    // not its position.
                    cardTypeComponent = cardTypeObj.GetComponent<CardTypeComponent>();
                    cardTypeComponentList.Add(cardTypeComponent);

                    cardTypeImage = cardTypeObj.GetComponent<Image>();
                    if (cardTypeImage != null)
                    {
                        string resourceName = string.Empty;
                        // The icon is chosen from the component's OwnCardType, with each listed
                        // type mapped to one sprite name in the bundle.
                        switch (cardTypeComponent.OwnCardType)
                        {
                            case CharacterType.Miku:
                                resourceName = "_UI_Header_AvatarIcon_Miku";
                                break;
                            case CharacterType.Rin:
                                resourceName = "_UI_Header_AvatarIcon_Rin";
                                break;
                            case CharacterType.Len:
                                resourceName = "_UI_Header_AvatarIcon_Len";
                                break;
                            case CharacterType.Meiko:
                                resourceName = "_UI_Header_AvatarIcon_Meiko";
                                break;
                            case CharacterType.Luka:
                                resourceName = "_UI_Header_AvatarIcon_Luka";
                                break;
                            case CharacterType.Kaito:
                                resourceName = "_UI_Header_AvatarIcon_Kaito";
                                break;
                            case CharacterType.Other:
                                resourceName = "_UI_icon_other";
                                break;
                            case CharacterType.Unit:
                                resourceName = "_UI_icon_unit";
                                break;
                            default:
                                break;
                        }

                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", resourceName));
                        cardTypeObj.GetComponent<Image>().sprite = sprite;
                    }
                    i++;
                }
            } while (cardTypeTransform != null);
        }

        // Clearing these locals does not unload the bundle or the sprites already assigned.
        assetBundle = null;
        sprite = null;
    }

    /// <summary>
    /// カード属性ボタンのアイコンを設定する
    /// </summary>
    public void settingCardAttributeIcons()
    {
        // Called by Init only outside CardBook mode.
        if (CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName) == null)
        {
            return;
        }
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        Sprite sprite = null;
        GameObject cardTypeGroup = CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName).gameObject;

        if (cardTypeGroup != null)
        {
            Transform cardTypeTransform = null;
            GameObject cardTypeObj = null;
            CardAttributeTypeComponent cardTypeComponent = null;
            Image cardTypeImage = null;

            // Attribute children are numbered from Icon0, unlike card-type children, which start
            // at Icon1; the same consecutive search applies.
            int i = CardAttributeTypeObjectStartNum;

            do
            {
                cardTypeTransform = cardTypeGroup.transform.Find(CardAttributeTypeObjectName + i);
                if (cardTypeTransform != null)
                {
                    cardTypeObj = cardTypeTransform.gameObject;

                    cardTypeComponent = cardTypeObj.GetComponent<CardAttributeTypeComponent>();
                    cardAttributeTypeComponentList.Add(cardTypeComponent);

                    cardTypeImage = cardTypeObj.GetComponent<Image>();
                    if (cardTypeImage != null)
                    {
                        string resourceName = string.Empty;
                        // The sprite follows the component's OwnCardAttributeType, with one sprite
                        // name per attribute value.
                        switch (cardTypeComponent.OwnCardAttributeType)
                        {
                            case MC_CardList.CardAttribute.None:
                                resourceName = "0_icon_m";
                                break;
                            case MC_CardList.CardAttribute.Red:
                                resourceName = "1_icon_m";
                                break;
                            case MC_CardList.CardAttribute.Blue:
                                resourceName = "2_icon_m";
                                break;
                            case MC_CardList.CardAttribute.Green:
                                resourceName = "3_icon_m";
                                break;
                            case MC_CardList.CardAttribute.Yellow:
                                resourceName = "4_icon_m";
                                break;
                            case MC_CardList.CardAttribute.Black:
                                resourceName = "5_icon_m";
                                break;
                            default:
                                break;
                        }

                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", resourceName));
                        cardTypeObj.GetComponent<Image>().sprite = sprite;
                    }
                    i++;
                }
            } while (cardTypeTransform != null);
        }

        sprite = null;
    }

    /// <summary>
    /// ソートタイプボタンの設定を行う
    /// </summary>
    private void settingSortTypeButtons()
    {
        if (CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        Sprite sprite = null;
        GameObject sortTypeGroup = CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName).gameObject;

        if (sortTypeGroup != null)
        {
            Transform transform = null;
            GameObject obj = null;
            GameObject checkIconObj = null;
            CardSortTypeComponent cardSortTypeComponent = null;

            // Sort buttons are named SortTypeButton1, SortTypeButton2 and so on and are found the
            // same way. Their sort type is not set here; setSortTypeButtons assigns types by list
            // position each time the window is shown.
            int i = SortTypeObjectStartNum;

            do
            {
                transform = sortTypeGroup.transform.Find(SortTypeButtonObjectName + i);
                if (transform != null)
                {
                    obj = transform.gameObject;
                    checkIconObj = obj.transform.Find(CheckIconObjectName).gameObject;

                    if (checkIconObj != null)
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Checker"));
                        checkIconObj.GetComponent<Image>().sprite = sprite;
                    }
                    // Every sort button gets the same green button sprite, so selection shows only
                    // through the check icon.
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Button_Green"));
                    obj.GetComponent<Image>().sprite = sprite;

                    cardSortTypeComponent = obj.GetComponent<CardSortTypeComponent>();
                    sortTypeComponentList.Add(cardSortTypeComponent);

                    i++;
                }
            } while (transform != null);
        }

        assetBundle = null;
        sprite = null;
    }

    /// <summary>
    /// 昇順・降順ボタンの設定を行う
    /// </summary>
    private void settingOrderTypeButtons()
    {
        if (CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        Sprite sprite = null;
        GameObject orderTypeGroup = CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName).gameObject;

        if (orderTypeGroup != null)
        {
            GameObject obj = null;
            GameObject checkIconObj = null;
            Text text = null;

            // Kept in fields because setAscOrderTypeButton and setDescOrderTypeButton later toggle
            // the check marks through these references.
            ascOrderButton = orderTypeGroup.transform.Find(AscOrderButtonObjectName).gameObject;
            if (ascOrderButton != null)
            {
                checkIconObj = ascOrderButton.transform.Find(CheckIconObjectName).gameObject;

                if (checkIconObj != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Checker"));
                    checkIconObj.GetComponent<Image>().sprite = sprite;
                }

                obj = ascOrderButton.transform.Find(TextObjectName).gameObject;

                if (obj != null)
                {
                    text = obj.GetComponent<Text>();

                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Assend");
                    }
                }

                // Both order buttons use the white button sprite, and the chosen order shows
                // through the check icon.
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Button_White"));
                ascOrderButton.GetComponent<Image>().sprite = sprite;
            }

            descOrderButton = orderTypeGroup.transform.Find(DescOrderButtonObjectName).gameObject;
            if (descOrderButton != null)
            {
                checkIconObj = descOrderButton.transform.Find(CheckIconObjectName).gameObject;

                if (checkIconObj != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Checker"));
                    checkIconObj.GetComponent<Image>().sprite = sprite;
                }

                obj = descOrderButton.transform.Find(TextObjectName).gameObject;

                if (obj != null)
                {
                    text = obj.GetComponent<Text>();

                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Descend");
                    }
                }

                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Button_White"));
                descOrderButton.GetComponent<Image>().sprite = sprite;
            }
        }

        assetBundle = null;
        sprite = null;
    }

    /// <summary>
    /// ボタンの設定を行う
    /// </summary>
    private void settingButtons()
    {
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        Sprite sprite = null;
        // The window is expected to contain Window/ButtonGroup with OkButton and CloseButton, each
        // having a Text child.
        GameObject buttonGroup = CardSortWindowObj.transform.Find(WindowObjectName).transform.Find(ButtonGroupObjectName).gameObject;

        if (buttonGroup != null)
        {
            GameObject obj = null;
            Text text = null;

            obj = buttonGroup.transform.Find(OkButtonObjectName).gameObject;
            if (obj != null)
            {
                // The OK button's image gets its sprite before obj is reused for its Text child.
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Button_OK"));
                obj.GetComponent<Image>().sprite = sprite;

                obj = obj.transform.Find(TextObjectName).gameObject;

                if (obj != null)
                {
                    text = obj.GetComponent<Text>();

                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get(OkButtonTextName);
                    }
                }
            }

            obj = buttonGroup.transform.Find(CloseButtonObjectName).gameObject;
            if (obj != null)
            {
                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Button_Close"));
                obj.GetComponent<Image>().sprite = sprite;

                obj = obj.transform.Find(TextObjectName).gameObject;

                if (obj != null)
                {
                    text = obj.GetComponent<Text>();

                    if (text != null)
                    {
                        text.text = Singleton<MC_CommonText>.getInstance.Get(CloseButtonTextName);
                    }
                }
            }
        }

        assetBundle = null;
        sprite = null;
    }

    #endregion

    #region ボタン処理

    /// <summary>
    /// ソート設定ウィンドウ背景をタップしたときの処理
    /// </summary>
    public void OnSortWindowBackgroundClick()
    {
        // Tapping the background acts like Close: the window hides, and the working edits are
        // overwritten at the next ShowCardSortWindow.
        HideCardSortWindow();
    }

    /// <summary>
    /// カードタイプのマークボタンが押された時の処理
    /// </summary>
    /// <param name="target">選択オブジェクト</param>
    public void OnCardTypeButtonClick(GameObject target)
    {
        // Toggles the button's type in the working list and its check mark together. A type is
        // added only when it is absent, so a toggle never creates a duplicate. Example: tapping a
        // checked button removes its type and hides the mark, and tapping again adds the type back
        // at the end of the list.
        CardTypeComponent cardTypeComponent = target.GetComponent<CardTypeComponent>();
        if (tempSelectedCardTypeList.Contains(cardTypeComponent.OwnCardType))
        {
            tempSelectedCardTypeList.Remove(cardTypeComponent.OwnCardType);
            setNotSelectedCardTypeButton(target);
        }
        else
        {
            tempSelectedCardTypeList.Add(cardTypeComponent.OwnCardType);
            setSelectedCardTypeButton(target);
        }

    }

    /// <summary>
    /// カード属性のマークボタンが押された時の処理
    /// </summary>
    /// <param name="target">選択オブジェクト</param>
    public void OnCardAttributeTypeButtonClick(GameObject target)
    {
        // The same toggle for attributes, except that selection shows as a tint instead of a check
        // mark.
        CardAttributeTypeComponent cardTypeComponent = target.GetComponent<CardAttributeTypeComponent>();
        if (tempSelectedCardAttributeList.Contains(cardTypeComponent.OwnCardAttributeType))
        {
            tempSelectedCardAttributeList.Remove(cardTypeComponent.OwnCardAttributeType);
            setNotSelectedCardAttributeTypeButton(target);
        }
        else
        {
            tempSelectedCardAttributeList.Add(cardTypeComponent.OwnCardAttributeType);
            setSelectedCardAttributeTypeButton(target);
        }
    }

    /// <summary>
    /// ソートタイプのマークボタンが押された時の処理
    /// </summary>
    /// <param name="target">選択オブジェクト</param>
    public void OnSortTypeButtonClick(GameObject target)
    {
        CardSortTypeComponent cardSortTypeComponent = target.GetComponent<CardSortTypeComponent>();
        // The previous button's mark is cleared first. Before the first ShowCardSortWindow,
        // selectedSortTypeButton may still be null, and setCheckIcon ignores that.
        setNotSelectedSortTypeButton(selectedSortTypeButton);

        selectedSortTypeButton = target;

        // The component's OwnCardSortType belongs to the top-level CardSortType enum, not this
        // class's nested one, so it is converted by member name; a name missing from the nested
        // enum makes Enum.Parse throw.
        tempSelectedSortType = (CardSortType)System.Enum.Parse(typeof(CardSortType), cardSortTypeComponent.OwnCardSortType.ToString());

        setSelectedSortTypeButton(target);
    }



    /// <summary>
    /// 昇順ソートボタンがクリックされた時の処理
    /// </summary>
    public void OnAscOrderButtonClick()
    {
        // Only the working order changes. The two marks are set as a pair, so only the ascending
        // mark shows.
        tempSelectedSortOrder = SortOrder.Asc;

        setAscOrderTypeButton(true);
        setDescOrderTypeButton(false);
    }

    /// <summary>
    /// 降順ソートボタンがクリックされた時の処理
    /// </summary>
    public void OnDescOrderButtonClick()
    {
        tempSelectedSortOrder = SortOrder.Desc;

        setAscOrderTypeButton(false);
        setDescOrderTypeButton(true);
    }

    /// <summary>
    /// 決定ボタンが押された時の処理
    /// </summary>
    public void OnOkButtonClick()
    {
        // Array.Resize allocates a new array only when the length changes. When the length stays
        // the same, CopyTo overwrites the existing array, which may be the one SetSort took from
        // MC_Config.cardBoxSort. Example: unchecking one of eight types gives a new seven-entry
        // array holding the remaining types in list order.
        Array.Resize<CharacterType>(ref selectedCardTypes, tempSelectedCardTypeList.Count);
        tempSelectedCardTypeList.CopyTo(selectedCardTypes);

        Array.Resize<MC_CardList.CardAttribute>(ref selectedCardAttributeTypes, tempSelectedCardAttributeList.Count);
        tempSelectedCardAttributeList.CopyTo(selectedCardAttributeTypes);

        SelectedSortType = tempSelectedSortType;
        SelectedSortOrder = tempSelectedSortOrder;

        // selectedCardSortCondition is the object stored in cardSortConditionDic, so this also
        // updates the in-memory entry. It is null only if SetSort never ran.
        if (selectedCardSortCondition != null)
        {
            selectedCardSortCondition.CharacterTypes = selectedCardTypes;
            selectedCardSortCondition.AttributeType = selectedCardAttributeTypes;
            selectedCardSortCondition.SortType = SelectedSortType;
            selectedCardSortCondition.Order = SelectedSortOrder;
        }
        // The same object becomes the shared config and is serialized by MC_PlayerPrefs. The
        // string is stored under the mode's key, so the next SetSort in that mode restores it.
        Singleton<MC_Config>.getInstance.cardBoxSort = selectedCardSortCondition;
        string cardSortConfigStr = Singleton<MC_PlayerPrefs>.getInstance.Serialize<CardSortCondition>(Singleton<MC_Config>.getInstance.cardBoxSort);

        if (CardSortConditionName == "CardBook")
        {
            PlayerPrefs.SetString("cardBookSort", cardSortConfigStr);
        }
        else
        {
            PlayerPrefs.SetString("cardBoxSort", cardSortConfigStr);
        }
        // PlayerPrefs.Save writes the values to disk now instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();

        // Hiding comes before the callback, so the callback runs with the window closed and the
        // committed values in place.
        HideCardSortWindow();

        if (OnOkButtonClickCallBackAction != null)
        {
            OnOkButtonClickCallBackAction();
        }
    }

    /// <summary>
    /// 閉じるボタンが押された時の処理
    /// </summary>
    public void OnCloseButtonClick()
    {
        // Close keeps the working edits in memory only until ShowCardSortWindow reseeds them from
        // the committed selection.
        HideCardSortWindow();
    }

    #endregion

    #region セッターメソッド

    /// <summary>
    /// ソートウィンドウを表示する
    /// </summary>
    public void ShowCardSortWindow()
    {
        //変更情報を設定
        tempSelectedCardTypeList.Clear();
        // Each opening restarts the working state from the committed selection, which is how Close
        // and background taps cancel edits. The refresh calls then match every check mark and tint
        // to that selection before the window is shown.
        tempSelectedCardTypeList.AddRange(selectedCardTypes);
        tempSelectedCardAttributeList.Clear();
        tempSelectedCardAttributeList.AddRange(selectedCardAttributeTypes);
        tempSelectedSortType = SelectedSortType;
        tempSelectedSortOrder = SelectedSortOrder;

        setCardTypeButtons();
        setCardAttributeButtons();
        setSortTypeButtons();

        // The order mark shows on the button matching SelectedSortOrder.
        setAscOrderTypeButton(SelectedSortOrder == SortOrder.Asc);
        setDescOrderTypeButton(SelectedSortOrder == SortOrder.Desc);

        if (CardSortWindowObj != null)
        {
            CardSortWindowObj.SetActive(true);
        }
    }

    /// <summary>
    /// ソートウィンドウを非表示にする
    /// </summary>
    public void HideCardSortWindow()
    {
        if (CardSortWindowObj != null)
        {
            CardSortWindowObj.SetActive(false);
        }
    }

    /// <summary>
    /// ボタンの色を設定する
    /// </summary>
    /// <param name="target">ターゲットオブジェクト</param>
    /// <param name="color">色</param>
    private void setButtonColor(GameObject target, Color color)
    {
        // Null targets and objects without an Image are ignored.
        if (target != null)
        {
            Image image = target.GetComponent<Image>();
            if (image != null)
            {
                image.color = color;
            }
        }
    }

    /// <summary>
    /// チェックアイコンを設定する
    /// </summary>
    /// <param name="target">ターゲット</param>
    /// <param name="enable">表示フラグ</param>
    private void setCheckIcon(GameObject target, bool enable)
    {
        if (target != null)
        {
            // A null target is ignored. Otherwise the target is expected to have a Checker child,
            // and only that child's active state changes.
            GameObject icon = target.transform.Find(CheckIconObjectName).gameObject;

            if (icon != null)
            {
                icon.SetActive(enable);
            }
        }
    }

    /// <summary>
    /// 選択状態のカードタイプボタンを設定する
    /// </summary>
    /// <param name="target">ターゲット</param>
    private void setSelectedCardTypeButton(GameObject target)
    {
        setCheckIcon(target, true);
    }

    /// <summary>
    /// 選択状態のカード属性ボタンを設定する
    /// </summary>
    /// <param name="target">ターゲット</param>
    private void setSelectedCardAttributeTypeButton(GameObject target)
    {
        // Selected attribute buttons are tinted plain white (SelectedCardTypeButtonColor), and
        // unselected ones the darker blue-grey.
        setButtonColor(target, SelectedCardTypeButtonColor);
    }

    /// <summary>
    /// 非選択状態のカードタイプボタンを設定する
    /// </summary>
    /// <param name="target">ターゲット</param>
    private void setNotSelectedCardTypeButton(GameObject target)
    {
        setCheckIcon(target, false);
    }

    /// <summary>
    /// 非選択状態のカード属性ボタンを設定する
    /// </summary>
    /// <param name="target">ターゲット</param>
    private void setNotSelectedCardAttributeTypeButton(GameObject target)
    {
        setButtonColor(target, NotSelectedCardTypeButtonColor);
    }

    /// <summary>
    /// カードタイプボタンを設定する
    /// </summary>
    private void setCardTypeButtons()
    {
        // The list is null only before Init. After Init it may be empty, which also leaves nothing
        // to update.
        if (cardTypeComponentList != null)
        {
            for (int i = 0; i < cardTypeComponentList.Count; i++)
            {
                // Checks against the committed selectedCardTypes, not the working list; both hold
                // the same values right after ShowCardSortWindow reseeds them.
                if (Array.Exists<CharacterType>(selectedCardTypes, obj => obj == cardTypeComponentList[i].OwnCardType))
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
    /// カード属性ボタンを設定する
    /// </summary>
    private void setCardAttributeButtons()
    {
        if (cardAttributeTypeComponentList != null)
        {
            for (int i = 0; i < cardAttributeTypeComponentList.Count; i++)
            {
                // Attribute buttons are matched against the committed selectedCardAttributeTypes
                // in the same way.
                if (Array.Exists<MC_CardList.CardAttribute>(selectedCardAttributeTypes, obj => obj == cardAttributeTypeComponentList[i].OwnCardAttributeType))
                {
                    setSelectedCardAttributeTypeButton(cardAttributeTypeComponentList[i].gameObject);
                }
                else
                {
                    setNotSelectedCardAttributeTypeButton(cardAttributeTypeComponentList[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 選択状態のソートタイプボタンを設定する
    /// </summary>
    /// <param name="target">ターゲットオブジェクト</param>
    private void setSelectedSortTypeButton(GameObject target)
    {
        setCheckIcon(target, true);
    }

    /// <summary>
    /// 非選択状態のソートタイプボタンを設定する
    /// </summary>
    /// <param name="target">ターゲットオブジェクト</param>
    private void setNotSelectedSortTypeButton(GameObject target)
    {
        setCheckIcon(target, false);
    }

    /// <summary>
    /// ソートタイプボタンを設定する
    /// </summary>
    private void setSortTypeButtons()
    {
        if (sortTypeComponentList != null)
        {
            for (int i = 0; i < sortTypeComponentList.Count; i++)
            {
                if (sortTypeComponentList[i] != null)
                {
                    // Button i gets CardSortButtons[i]. Buttons beyond the array, or mapped to
                    // None, are hidden. Example: with the eight default entries and ten buttons,
                    // the ninth and tenth buttons are hidden.
                    if (i < CardSortButtons.Length && CardSortButtons[i] != CardSortType.None)
                    {
                        sortTypeComponentList[i].gameObject.SetActive(true);
                        // Types are converted between the nested and top-level enums by member
                        // name, and the match below compares names for the same reason.
                        sortTypeComponentList[i].OwnCardSortType = (global::CardSortType)System.Enum.Parse(typeof(global::CardSortType), CardSortButtons[i].ToString());

                        if (SelectedSortType.ToString() == sortTypeComponentList[i].OwnCardSortType.ToString())
                        {
                            // The matching button becomes selectedSortTypeButton, so the next tap
                            // can clear its mark. If no visible button matches SelectedSortType,
                            // no button is checked and selectedSortTypeButton keeps its earlier
                            // value.
                            selectedSortTypeButton = sortTypeComponentList[i].gameObject;
                            setSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
                        }
                        else
                        {
                            setNotSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
                        }
                    }
                    else
                    {
                        sortTypeComponentList[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 昇順ボタンの状態を設定する
    /// </summary>
    /// <param name="isSelected">表示フラグ</param>
    private void setAscOrderTypeButton(bool isSelected)
    {
        // ascOrderButton stays null until settingOrderTypeButtons finds the order group, and
        // setCheckIcon then does nothing.
        setCheckIcon(ascOrderButton, isSelected);
    }

    /// <summary>
    /// 降順ボタンの状態を設定する
    /// </summary>
    /// <param name="isSelected">表示フラグ</param>
    private void setDescOrderTypeButton(bool isSelected)
    {
        setCheckIcon(descOrderButton, isSelected);
    }

    #endregion

    /// <summary>
    /// ソートで表示するラベルのタイプを返す
    /// </summary>
    /// <param name="sortType">対象のソートタイプ</param>
    /// <returns>ソートのラベルに表示するテキストタイプ</returns>
    public MC_CardList.CardViewLabelType GetCardViewLabelType(CardSortType sortType)
    {
        // Level maps to no label type and CardId maps to Id; values outside the switch, such as
        // Id, fall back to None.
        switch (sortType)
        {
            case CardSortType.Attack:
                return MC_CardList.CardViewLabelType.Attack;
            case CardSortType.BookId:
                return MC_CardList.CardViewLabelType.BookId;
            case CardSortType.CardId:
                return MC_CardList.CardViewLabelType.Id;
            case CardSortType.Cost:
                return MC_CardList.CardViewLabelType.Cost;
            case CardSortType.Defense:
                return MC_CardList.CardViewLabelType.Defense;
            case CardSortType.Favorite:
                return MC_CardList.CardViewLabelType.Favorite;
            case CardSortType.GotDate:
                return MC_CardList.CardViewLabelType.GotDate;
            case CardSortType.HP:
                return MC_CardList.CardViewLabelType.HP;
            case CardSortType.Level:
                return MC_CardList.CardViewLabelType.None;
            case CardSortType.Rarity:
                return MC_CardList.CardViewLabelType.Rarity;
            case CardSortType.None:
                return MC_CardList.CardViewLabelType.None;
            default:
                return MC_CardList.CardViewLabelType.None;
        }
    }

    /// <summary>
    /// ソートのラベルに表示するラベルの名前を返す
    /// </summary>
    /// <param name="sortType">対象のソートタイプ</param>
    /// <returns>ソートのラベルに表示する名前</returns>
    public static string GetCardSortLabelText(CardSortType sortType)
    {
        // BookId and CardId share the CardIdSort text, while None and unlisted values such as Id
        // give an empty string. Being static, it reads only the constants and MC_CommonText.
        switch (sortType)
        {
            case CardSortType.Attack:
                return Singleton<MC_CommonText>.getInstance.Get(AttackSortTypeTextName);
            case CardSortType.BookId:
                return Singleton<MC_CommonText>.getInstance.Get("CardIdSort");
            case CardSortType.CardId:
                return Singleton<MC_CommonText>.getInstance.Get("CardIdSort");
            case CardSortType.Cost:
                return Singleton<MC_CommonText>.getInstance.Get(CostSortTypeTextName);
            case CardSortType.Defense:
                return Singleton<MC_CommonText>.getInstance.Get(DefenseSortTypeTextName);
            case CardSortType.Favorite:
                return Singleton<MC_CommonText>.getInstance.Get(FavoriteSortTypeTextName);
            case CardSortType.GotDate:
                return Singleton<MC_CommonText>.getInstance.Get(GotDateSortTypeTextName);
            case CardSortType.HP:
                return Singleton<MC_CommonText>.getInstance.Get(HpSortTypeTextName);
            case CardSortType.Level:
                return Singleton<MC_CommonText>.getInstance.Get(LevelSortTypeTextName);
            case CardSortType.Rarity:
                return Singleton<MC_CommonText>.getInstance.Get(RaritySortTypeTextName);
            case CardSortType.None:
                return string.Empty;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// ソートの条件
    /// </summary>
    public enum CardSortType
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,

        /// <summary>
        /// 攻撃順
        /// </summary>
        Attack = 1,

        /// <summary>
        /// 防御順
        /// </summary>
        Defense = 2,

        /// <summary>
        /// HP順
        /// </summary>
        HP = 3,

        /// <summary>
        /// コスト順
        /// </summary>
        Cost = 4,

        /// <summary>
        /// レアリティ順
        /// </summary>
        Rarity = 5,

        /// <summary>
        /// お気に入り順
        /// </summary>
        Favorite = 6,

        /// <summary>
        /// 入手順
        /// </summary>
        GotDate = 7,

        /// <summary>
        /// レベル順
        /// </summary>
        Level = 8,

        /// <summary>
        /// BookId
        /// </summary>
        BookId = 9,

        /// <summary>
        /// CardId
        /// </summary>
        CardId = 10,

        /// <summary>
        /// Id
        /// </summary>
        Id = 11,
    }

    /// <summary>
    /// ソートの順番
    /// </summary>
    public enum SortOrder
    {
        /// <summary>
        /// 降順
        /// </summary>
        Desc = -1,

        /// <summary>
        /// 昇順
        /// </summary>
        Asc = 1
    }

    /// <summary>
    /// リソース名
    /// </summary>
    private struct ResourceName
    {
        /// <summary>
        /// ウィンドウの背景画像のリソース名
        /// </summary>
        public const string WindowBackground = "Sort_Card_Background";
        /// <summary>
        /// Same name settingBackground loads for the large window outside CardBook mode.
        /// </summary>
        public const string WindowBackgroundLarge = "Sort_Card_L_Background";

        /// <summary>
        /// ミクのアイコンのリソース名
        /// </summary>
        public const string MikuIcon = "_UI_Header_AvatarIcon_Miku";

        /// <summary>
        /// カイトのアイコンのリソース名
        /// </summary>
        public const string KaitoIcon = "_UI_Header_AvatarIcon_Kaito";

        /// <summary>
        /// レンのアイコンのリソース名
        /// </summary>
        public const string LenIcon = "_UI_Header_AvatarIcon_Len";

        /// <summary>
        /// ルカのアイコンのリソース名
        /// </summary>
        public const string LukaIcon = "_UI_Header_AvatarIcon_Luka";

        /// <summary>
        /// メイコのアイコンのリソース名
        /// </summary>
        public const string MeikoIcon = "_UI_Header_AvatarIcon_Meiko";

        /// <summary>
        /// リンのアイコンのリソース名
        /// </summary>
        public const string RinIcon = "_UI_Header_AvatarIcon_Rin";

        /// <summary>
        /// グループカードアイコンのリソース名
        /// </summary>
        public const string GroupIcon = "_UI_Header_AvatarIcon_GroupCard";

        /// <summary>
        /// ユニット専用カードアイコンのリソース名
        /// </summary>
        public const string UnitIcon = "_UI_icon_unit";

        /// <summary>
        /// その他カードアイコンのリソース名
        /// </summary>
        public const string OtherIcon = "_UI_icon_other";

        /// <summary>
        /// 属性：無
        /// </summary>
        public const string NoneIcon = "0_icon_m";

        /// <summary>
        /// 属性：赤
        /// </summary>
        public const string RedIcon = "1_icon_m";

        /// <summary>
        /// 属性：青
        /// </summary>
        public const string BlueIcon = "2_icon_m";

        /// <summary>
        /// 属性：緑
        /// </summary>
        public const string GreenIcon = "3_icon_m";

        /// <summary>
        /// 属性：黄
        /// </summary>
        public const string YellowIcon = "4_icon_m";

        /// <summary>
        /// 属性：黒
        /// </summary>
        public const string BlackIcon = "5_icon_m";
        /// <summary>
        /// ソートタイプのボタンのリソース名
        /// </summary>
        public const string SortTypeButton = "Sort_Card_Button_Green";

        /// <summary>
        /// オーダータイプのボタンのリソース名
        /// </summary>
        public const string OrderTypeButton = "Sort_Card_Button_White";

        /// <summary>
        /// OKボタンのボタンのリソース名
        /// </summary>
        public const string OkButton = "Sort_Button_OK";

        /// <summary>
        /// 閉じるボタンのリソース名
        /// </summary>
        public const string CloseButton = "Sort_Card_Button_Close";

        /// <summary>
        /// チェックアイコンのリソース名
        /// </summary>
        public const string CheckIcon = "Sort_Checker";
    }

    /// <summary>
    /// One sort key for sortCardList: which field to compare, and whether to keep (Asc, 1) or flip
    /// (Desc, -1) that comparison.
    /// </summary>
    public class CardSortData
    {
        public CardSortType SortType;
        public SortOrder Order;
    }
}
