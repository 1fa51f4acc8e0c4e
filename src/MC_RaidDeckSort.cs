/*
 * Runs a modal window where the player picks how a raid deck is filled automatically: which
 * character types and card attributes to include, which stat to sort by, and in which direction.
 * Init must run first. It finds the window object, fills component lists by scanning numbered
 * child objects, and loads sprites and localized captions from the uiparts asset bundle. Button
 * handlers change only temporary working selections. ShowCardSortWindow reloads the character-type
 * and sort selections from the committed state before showing the window. OnOkButtonClick copies
 * every working selection back, then filters and sorts the locally stored cards, picks cards
 * greedily under the player's cost cap and passes their ids to a RaidDeckEdit component in a
 * parent object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// Selections live in two layers. The committed layer is the public arrays plus the
/// SelectedSortType and SelectedSortOrder properties. The working layer is the temp* fields, which
/// the click handlers edit. The three component lists are filled once by Init and reused each time
/// the window is shown.
/// </summary>
public class MC_RaidDeckSort : MonoBehaviour
{
    #region 定数定義
    /// <summary>
    /// 文字オブジェクト名
    /// </summary>
    private const string TextObjectName = "Text";
    /// <summary>
    /// ウインドウオブジェクト名
    /// </summary>
    private const string WindowObjectName = "Window";
    /// <summary>
    /// 背景オブジェクト名
    /// </summary>
    private const string BackgroundObjectName = "Background";
    /// <summary>
    /// タイトル文字グループオブジェクト名
    /// </summary>
    private const string TitleTextGroupObjectName = "TitleTextGroup";
    /// <summary>
    /// ウインドウタイトル文字オブジェクト名
    /// </summary>
    private const string WindowTitleTextObjectName = "WindowTitleText";
    /// <summary>
    /// カードタイプ文字オブジェクト名
    /// </summary>
    private const string CardTypeTextObjectName = "CardTypeText";
    /// <summary>
    /// ソートタイプ文字オブジェクト名
    /// </summary>
    private const string SortTypeTextObjectName = "SortTypeText";
    /// <summary>
    /// カードタイプグループオブジェクト名
    /// </summary>
    private const string CardTypeGroupObjectName = "CardTypeGroup";
    /// <summary>
    /// カード属性タイプグループオブジェクト名
    /// </summary>
    private const string CardAttributeTypeGroupObjectName = "CardAttributeTypeGroup";
    /// <summary>
    /// カードタイプオブジェクト名
    /// </summary>
    private const string CardTypeObjectName = "Icon";
    /// <summary>
    /// カード属性タイプオブジェクト名
    /// </summary>
    private const string CardAttributeTypeObjectName = "Icon";
    /// <summary>
    /// カードタイプオブジェクト開始番号
    /// </summary>
    private const int CardTypeObjectStartNum = 1;
    /// <summary>
    /// カード属性タイプオブジェクト開始番号
    /// </summary>
    private const int CardAttributeTypeObjectStartNum = 0;
    /// <summary>
    /// ソートタイプグループオブジェクト名
    /// </summary>
    private const string SortTypeGroupObjectName = "SortTypeGroup";
    /// <summary>
    /// ソートタイプボタンオブジェクト名
    /// </summary>
    private const string SortTypeButtonObjectName = "SortTypeButton";
    /// <summary>
    /// ソートタイプオブジェクト開始番号
    /// </summary>
    private const int SortTypeObjectStartNum = 1;
    /// <summary>
    /// 昇順降順タイプグループオブジェクト名
    /// </summary>
    private const string OrderTypeGroupObjectName = "OrderTypeGroup";
    /// <summary>
    /// 昇順ボタンオブジェクト名
    /// </summary>
    private const string AscOrderButtonObjectName = "AscOrderButton";
    /// <summary>
    /// 降順ボタンオブジェクト名
    /// </summary>
    private const string DescOrderButtonObjectName = "DescOrderButton";
    /// <summary>
    /// ボタングループオブジェクト名
    /// </summary>
    private const string ButtonGroupObjectName = "ButtonGroup";
    /// <summary>
    /// OKボタンオブジェクト名
    /// </summary>
    private const string OkButtonObjectName = "OkButton";
    /// <summary>
    /// 閉じるボタンオブジェクト名
    /// </summary>
    private const string CloseButtonObjectName = "CloseButton";
    /// <summary>
    /// チェックアイコンオブジェクト名
    /// </summary>
    private const string CheckIconObjectName = "Checker";
    /// <summary>
    /// UIアセットパス
    /// </summary>
    private const string UIAssetPath = "uiparts";
    #endregion // 定数定義

    #region MC文字テキストID
    /// <summary>
    /// ソートキャプション
    /// </summary>
    private const string WindowTitleLabelTextName = "CardSort_WindowTitle";
    /// <summary>
    /// カードタイプキャプション
    /// </summary>
    private const string CardTypeLabelTextName = "CardSort_CardTypeTitle";
    /// <summary>
    /// ソートタイプキャプション
    /// </summary>
    private const string SortTypeLabelTextName = "CardSort_SortTypeTitle";
    /// <summary>
    /// OKボタンキャプション
    /// </summary>
    private const string OkButtonTextName = "OkButtonText";
    /// <summary>
    /// 閉じるボタンキャプション
    /// </summary>
    private const string CloseButtonTextName = "CloseButtonText";
    /// <summary>
    /// 攻撃ソートキャプション
    /// </summary>
    private const string AttackSortTypeTextName = "AttackSort";
    /// <summary>
    /// 防御ソートキャプション
    /// </summary>
    private const string DefenseSortTypeTextName = "DefenseSort";
    /// <summary>
    /// HPソートキャプション
    /// </summary>
    private const string HpSortTypeTextName = "HpSort";
    /// <summary>
    /// 強化値ソートキャプション
    /// </summary>
    private const string StrengthenDeckSortTypeTextName = "StrengthenCardSort";
    /// <summary>
    /// コストソートキャプション
    /// </summary>
    private const string CostSortTypeTextName = "CostSort";
    /// <summary>
    /// レアリティソートキャプション
    /// </summary>
    private const string RaritySortTypeTextName = "RaritySort";
    /// <summary>
    /// お気に入りソートキャプション
    /// </summary>
    private const string FavoriteSortTypeTextName = "FavoriteSort";
    /// <summary>
    /// 取得日ソートキャプション
    /// </summary>
    private const string GotDateSortTypeTextName = "GotDateSort";
    /// <summary>
    /// レベルソートキャプション
    /// </summary>
    private const string LevelSortTypeTextName = "LevelSort";
    /// <summary>
    /// カードIDソートキャプション
    /// </summary>
    private const string CardIdSortTypeTextName = "CardIdSort";
    /// <summary>
    /// 図鑑Noソートキャプション
    /// </summary>
    private const string BookIdSortTypeTextName = "CardIdSort";
    #endregion // MC文字テキストID
    #region コンテンツ間共通リソース定数
    /// <summary>
    /// リソース名
    /// </summary>
    private struct ResourceName
    {
        /// <summary>
        /// Each name below is the base of a sprite in the uiparts bundle; callers append ".png"
        /// before LoadAsset, so the asset must be stored under that exact name with that suffix.
        /// </summary>
        public const string WindowBackground = "Sort_deck_Background";
        public const string MikuIconOn = "Deck_Icon_Miku_on";
        public const string KaitoIconOn = "Deck_Icon_Kaito_on";
        public const string LenIconOn = "Deck_Icon_Len_on";
        public const string LukaIconOn = "Deck_Icon_Luka_on";
        public const string MeikoIconOn = "Deck_Icon_Meiko_on";
        public const string RinIconOn = "Deck_Icon_Rin_on";
        public const string GroupIconOn = "Deck_Icon_Unit_on";
        public const string MikuIconOff = "Deck_Icon_Miku_off";
        public const string KaitoIconOff = "Deck_Icon_Kaito_off";
        public const string LenIconOff = "Deck_Icon_Len_off";
        public const string LukaIconOff = "Deck_Icon_Luka_off";
        public const string MeikoIconOff = "Deck_Icon_Meiko_off";
        public const string RinIconOff = "Deck_Icon_Rin_off";
        public const string GroupIconOff = "Deck_Icon_Unit_off";
        public const string NoneIcon = "0_icon_m";
        public const string RedIcon = "1_icon_m";
        public const string BlueIcon = "2_icon_m";
        public const string GreenIcon = "3_icon_m";
        public const string YellowIcon = "4_icon_m";
        public const string BlackIcon = "5_icon_m";
        public const string SortTypeButton = "Sort_Card_Button_Green";
        public const string OrderTypeButton = "Sort_Card_Button_White";
        public const string AttackIconOn = "Deck_Icon_atk_on";
        public const string DefIconOn = "Deck_Icon_def_on";
        public const string HpIconOn = "Deck_Icon_hp_on";
        public const string AttackIconOff = "Deck_Icon_atk_off";
        public const string DefIconOff = "Deck_Icon_def_off";
        public const string HpIconOff = "Deck_Icon_hp_off";
        public const string OkButton = "Sort_Button_OK";
        public const string CloseButton = "Sort_Card_Button_Close";
        public const string CheckIcon = "Sort_Checker";
    }
    #endregion // コンテンツ間共通リソース定数

    /// <summary>
    /// ソート並び順区分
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
        Asc = 1,
    };
    /// <summary>
    /// レイドデッキソート情報
    /// </summary>
    public class DeckSortData
    {
        /// <summary>
        /// ソートタイプ
        /// </summary>
        public RaidDeckSortType SortType;

        /// <summary>
        /// ソート順
        /// </summary>
        public SortOrder Order;
    }
    /// <summary>
    /// レイドデッキソートタイプ区分
    /// </summary>
    public enum RaidDeckSortType
    {
        /// <summary>
        /// 未選択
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
    };
    /// <summary>
    /// 選択時のカードタイプボタン色
    /// </summary>
    private readonly Color SelectedCardTypeButtonColor = new Color(1.0f, 1.0f, 1.0f);

    /// <summary>
    /// 未選択時のカードタイプボタン色
    /// </summary>
    private readonly Color NotSelectedCardTypeButtonColor = new Color(0.34f, 0.47f, 0.60f);

    /// <summary>
    /// デッキソートウインドウオブジェクト
    /// </summary>
    private GameObject DeckSortWindowObj = null;

    /// <summary>
    /// 選択中のソートタイプボタン
    /// </summary>
    private GameObject selectedSortTypeButton = null;

    /// <summary>
    /// デッキソート名称
    /// </summary>
    public string DeckSortConditionName
    {
        get;
        set;
    }

    /// <summary>
    /// 最初に表示するソートタイプ
    /// </summary>
    public RaidDeckSortType FirstSortType
    {
        get;
        set;
    }

    /// <summary>
    /// 最初に表示するソート順
    /// </summary>
    public SortOrder FirstSortOrder
    {
        get;
        set;
    }

    /// <summary>
    /// 表示するソートタイプ
    /// </summary>
    public RaidDeckSortType[] DeckSortButtons = new RaidDeckSortType[] { RaidDeckSortType.Attack, RaidDeckSortType.Defense, RaidDeckSortType.HP };

    /// <summary>
    /// カードタイプコンポーネント
    /// </summary>
    private List<RaidDeckTypeComponent> cardTypeComponentList = null;

    /// <summary>
    /// カード属性タイプコンポーネント
    /// </summary>
    private List<CardAttributeTypeComponent> cardAttributeTypeComponentList = null;

    /// <summary>
    /// ソートタイプコンポーネント
    /// </summary>
    private List<RaidDeckSortTypeComponent> sortTypeComponentList = null;

    /// <summary>
    /// 選択中のソートタイプ
    /// </summary>
    public RaidDeckSortType SelectedSortType
    {
        // Set only by Init, which resets it to Attack, and by OnOkButtonClick. While the window is
        // open, clicks change tempSelectedSortType instead.
        get;
        private set;
    }

    /// <summary>
    /// 昇順ボタン
    /// </summary>
    private GameObject ascOrderButton = null;

    /// <summary>
    /// 降順ボタン
    /// </summary>
    private GameObject descOrderButton = null;

    /// <summary>
    /// 選択中のソート順
    /// </summary>
    public SortOrder SelectedSortOrder
    {
        // Set only by Init, which resets it to Desc, and by OnOkButtonClick. Its -1 or 1 value is
        // multiplied into comparison results in sortCardList.
        get;
        private set;
    }

    /// <summary>
    /// 所持カードタイプ
    /// </summary>
    public CharacterType SelectedCharacterType
    {
        get;
        private set;
    }

    /// <summary>
    /// キャラクタータイプ
    /// </summary>
    public CharacterType[] selectedCardTypes = new CharacterType[] { CharacterType.Miku, CharacterType.Rin, CharacterType.Len, CharacterType.Luka, CharacterType.Meiko, CharacterType.Kaito, CharacterType.Unit };

    /// <summary>
    /// 属性タイプ
    /// </summary>
    public MC_CardList.CardAttribute[] selectedCardAttributeTypes = new MC_CardList.CardAttribute[] { MC_CardList.CardAttribute.None, MC_CardList.CardAttribute.Red, MC_CardList.CardAttribute.Blue, MC_CardList.CardAttribute.Green, MC_CardList.CardAttribute.Yellow, MC_CardList.CardAttribute.Black };

    /// <summary>
    /// OKボタン押下時コールバック
    /// </summary>
    public System.Action OnOkButtonClickCallBackAction
    {
        get;
        set;
    }

    /// <summary>
    /// 仮選択中のカードタイプリスト
    /// </summary>
    private List<CharacterType> tempSelectedCardTypeList = null;
    /// <summary>
    /// 仮選択中のカード属性タイプリスト
    /// </summary>
    private List<MC_CardList.CardAttribute> tempSelectedCardAttributeList = null;
    /// <summary>
    /// 仮選択中のソートタイプ
    /// </summary>
    private RaidDeckSortType tempSelectedSortType = RaidDeckSortType.Attack;

    /// <summary>
    /// 仮選択中のソート順
    /// </summary>
    private SortOrder tempSelectedSortOrder = SortOrder.Desc;

    /// <summary>
    /// 所持中のカードタイプ
    /// </summary>
    public CharacterType OwnCardType = CharacterType.None;

    /********************************************
	 *	処理用プロトタイプ宣言
	 ********************************************/
    /// <summary>
    /// 初期化処理
    /// </summary>
    public void Init()
    {
        // Init overwrites any earlier committed sort with Attack descending. The card-type and
        // attribute arrays keep whatever a caller assigned before Init, because the working lists
        // below are seeded from them.
        SelectedSortType = RaidDeckSortType.Attack;
        SelectedSortOrder = SortOrder.Desc;

        // The lists must exist before the setting* calls below, which Add to them. Calling Init a
        // second time creates fresh lists and drops the components registered earlier.
        cardTypeComponentList = new List<RaidDeckTypeComponent>();
        cardAttributeTypeComponentList = new List<CardAttributeTypeComponent>();
        sortTypeComponentList = new List<RaidDeckSortTypeComponent>();
        tempSelectedCardTypeList = new List<CharacterType>();
        // The working lists start as copies of the committed arrays. With the default arrays, all
        // seven character types and all six attributes begin selected.
        tempSelectedCardTypeList.AddRange(selectedCardTypes);
        tempSelectedCardAttributeList = new List<MC_CardList.CardAttribute>();
        tempSelectedCardAttributeList.AddRange(selectedCardAttributeTypes);
        tempSelectedSortType = SelectedSortType;
        tempSelectedSortOrder = SelectedSortOrder;

        // GameObject.Find returns only active objects, so the window named DeckSortWindow must be
        // active when Init runs. The window is then reparented under the object named UI_Canvas.
        // If either lookup fails, the next line dereferences null.
        DeckSortWindowObj = GameObject.Find("DeckSortWindow");
        DeckSortWindowObj.transform.SetParent(GameObject.Find("UI_Canvas").transform);
        // A zero sizeDelta makes the RectTransform exactly the size of its anchor area inside the
        // new parent.
        DeckSortWindowObj.GetComponent<RectTransform>().sizeDelta = new Vector3(0, 0, 0);

        //ウインドウ背景
        settingBackground();
        //タイトルラベル
        settingTitleLabels();
        //カードタイプアイコン
        settingCardTypeIcons();
        //カード属性タイプアイコン
        settingCardAttributeIcons();
        //ソートタイプボタン
        settingSortTypeButtons();
        //昇順降順ソートタイプボタン
        settingOrderTypeButtons();
        //ウインドウボタン
        settingButtons();
    }
    /// <summary>
    /// 起動時処理
    /// </summary>
    void Awake()
    {
    }
    /// <summary>
    /// カードリストを指定条件でソートする。
    /// </summary>
    /// <param name="cardList">ソート対象カードリスト。</param>
    /// <param name="sortType">ソートタイプ。</param>
    /// <param name="order">ソート順。</param>
    /// <returns></returns>
    public List<UserCard> SortCardList(List<UserCard> cardList, RaidDeckSortType sortType, SortOrder order)
    {
        // Builds a three-key comparison. The chosen stat comes first, then Attack in both
        // tie-break slots, and all three keys share the same order. Cards equal on the chosen stat
        // are therefore ordered by Attack. When sortType is Attack, the extra keys change nothing.
        DeckSortData[] sortData = new DeckSortData[ 3 ];
        sortData[ 0 ] = new DeckSortData() { SortType = sortType, Order = order };

        sortData[ 1 ] = new DeckSortData() { SortType = RaidDeckSortType.Attack, Order = order };
        sortData[ 2 ] = new DeckSortData() { SortType = RaidDeckSortType.Attack, Order = order };

        // The list passed in is reordered in place, and the same instance is returned.
        return sortCardList( cardList, sortData );
    }
    /// <summary>
    /// ソート処理
    /// </summary>
    private List<UserCard> sortCardList(List<UserCard> cardList, DeckSortData[] sortDatas)
    {

        // A null list or null key array is logged and handed back untouched, so callers get null
        // back when they passed null.
        if (cardList == null || sortDatas == null)
        {
            Debug.Log("ソートに必要な情報がありません。");
            return cardList;
        }


        // tempCardList is only another reference to cardList, so List.Sort reorders the caller's
        // list. List.Sort is not stable, so cards equal on every key can come out in any relative
        // order.
        List<UserCard> tempCardList = cardList;
        tempCardList.Sort((x, y) =>
        {
            int ret = 0;
            // Keys are tried in array order, and the first key that tells two cards apart decides
            // their order.
            for (int i = 0; i < sortDatas.Length; i++)
            {
                // A None key matches no case, so ret keeps its previous value. That value is
                // always 0, because any nonzero result has already returned, so the loop moves on
                // to the next key.
                switch (sortDatas[ i ].SortType)
                {
                    case RaidDeckSortType.Attack:
                        ret = x.Attack.CompareTo(y.Attack);
                        break;
                    case RaidDeckSortType.Defense:
                        ret = x.Defense.CompareTo(y.Defense);
                        break;
                    case RaidDeckSortType.HP:
                        ret = x.Hp.CompareTo(y.Hp);
                        break;
                }

                if (ret != 0)
                {
                    // Order is -1 or 1, so the multiplication flips the comparison for descending.
                    // Example: Attack 10 against 20 gives CompareTo -1; with Desc this becomes 1,
                    // so the card with 20 is placed first.
                    return ret * (int)sortDatas[ i ].Order;
                }
            }

            // Reached only when every key ties. ret is 0 here, so the order factor has no effect
            // and the two cards compare equal.
            return ret * (int)sortDatas[ sortDatas.Length - 1 ].Order;
        });

        return tempCardList;
    }
    /// <summary>
    /// カードリストにカードタイプフィルターを適用する。
    /// </summary>
    /// <param name="cardList">フィルター適用対象カードリスト。</param>
    /// <param name="characterFilters">キャラクターフィルタ。</param>
    /// <param name="attributeFilters">属性フィルタ。</param>
    /// <returns>フィルター適用結果カードリスト。</returns>
    public List<UserCard> ApplyCardTypeFilter(List<UserCard> cardList, CharacterType[] characterFilters, MC_CardList.CardAttribute[] attributeFilters)
    {
        // A null list or null character filter skips all filtering and returns the input as it
        // was.
        if (cardList == null || characterFilters == null)
        {
            return cardList;
        }

        //キャラクタータイプでフィルター
        List<UserCard> tempCardList = cardList;
        // FindAll builds a new list, so unlike sorting, filtering leaves the input list unchanged.
        // A card passes if any filter entry is CharacterType.All or equals its Type. An empty
        // filter array lets no card through.
        tempCardList = tempCardList.FindAll(obj =>
      {
          bool ret = false;
          for (int i = 0; i < characterFilters.Length; i++)
          {
              if (characterFilters[ i ] == CharacterType.All || obj.Type == characterFilters[ i ])
              {
                  ret = true;
                  break;
              }
          }
          return ret;
      }
        );

        //属性タイプでフィルター
        tempCardList = tempCardList.FindAll(obj =>
        {
            // Attributes must match exactly, with no wildcard value, so an empty attribute array
            // gives an empty result. A card must match in both the character pass and this pass to
            // survive.
            bool ret = false;
            for (int i = 0; i < attributeFilters.Length; i++)
            {
                if (obj.Attribute == attributeFilters[ i ])
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
      );

        // Returns a new list whenever the guard passed, even when every card matched both filters.
        return tempCardList;
    }
    /// <summary>
    /// ウインドウ背景描画設定
    /// </summary>
    private void settingBackground()
    {
        // Returns quietly when the window object or its Window child is missing. Otherwise the
        // Window child is looked up a second time to get its GameObject.
        if (DeckSortWindowObj != null && DeckSortWindowObj.transform.Find(WindowObjectName) != null)
        {
            GameObject tempWindow = DeckSortWindowObj.transform.Find(WindowObjectName).gameObject;
            if (tempWindow != null)
            {
                GameObject tempBackground = tempWindow.transform.Find(BackgroundObjectName).gameObject;
                if (tempBackground != null)
                {
                    // Each setting* method fetches the uiparts bundle from the AssetBundleMng
                    // singleton, so that bundle must already be loaded when Init runs.
                    AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                    Sprite tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.WindowBackground));
                    tempBackground.GetComponent<Image>().sprite = tempSprite;
                }
            }
        }
    }
    /// <summary>
    /// タイトルラベル描画設定
    /// </summary>
    private void settingTitleLabels()
    {
        // The Window child is required here. The early return covers only a missing TitleTextGroup
        // under it.
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName) == null)
        {
            return;
        }

        GameObject tempTitleTextGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName).gameObject;
        if (tempTitleTextGroup != null)
        {
            GameObject tempTargetObj = null;
            Text tempText = null;
            //ウインドウタイトル
            tempTargetObj = tempTitleTextGroup.transform.Find(WindowTitleTextObjectName).gameObject;
            if (tempTargetObj != null)
            {
                tempText = tempTargetObj.GetComponent<Text>();
                // Captions come from the MC_CommonText singleton by text id. To change a label,
                // change the entry in that table; the id constant stays the same.
                tempText.text = Singleton<MC_CommonText>.getInstance.Get(WindowTitleLabelTextName);
            }

            //カードタイプキャプション
            tempTargetObj = tempTitleTextGroup.transform.Find(CardTypeTextObjectName).gameObject;
            if (tempTargetObj != null)
            {
                tempText = tempTargetObj.GetComponent<Text>();
                tempText.text = Singleton<MC_CommonText>.getInstance.Get(CardTypeLabelTextName);
            }

            //ソートタイプキャプション
            tempTargetObj = tempTitleTextGroup.transform.Find(SortTypeTextObjectName).gameObject;
            if (tempTargetObj != null)
            {
                tempText = tempTargetObj.GetComponent<Text>();
                tempText.text = Singleton<MC_CommonText>.getInstance.Get(SortTypeLabelTextName);
            }
        }
    }
    /// <summary>
    /// カードタイプアイコン描画設定
    /// </summary>
    private void settingCardTypeIcons()
    {
        // The early return covers only a missing CardTypeGroup. The Window child itself must
        // exist.
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite tempSprite = null;

        GameObject tempCardTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;
        if (tempCardTypeGroup != null)
        {
            Transform tempCheckerTrans = null;
            GameObject tempChecker = null;
            GameObject tempCheckerIcon = null;
            RaidDeckTypeComponent tempCardTypeComponent = null;

            // Children named Icon1, Icon2 and so on are scanned until the first missing number.
            // The numbering must have no gaps: if Icon3 were missing, Icon4 and later would never
            // be registered.
            int i = CardTypeObjectStartNum;
            do
            {
                tempCheckerTrans = tempCardTypeGroup.transform.Find(CardTypeObjectName + i.ToString());
                if (tempCheckerTrans != null)
                {
                    tempChecker = tempCheckerTrans.gameObject;
                    // Every found button gets the shared check sprite on its Checker child.
                    // setCheckIcon later shows or hides that child, and checkCharacterSort reads
                    // its active state.
                    tempCheckerIcon = tempChecker.transform.Find(CheckIconObjectName).gameObject;
                    if (tempCheckerIcon != null)
                    {
                        tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                        tempCheckerIcon.GetComponent<Image>().sprite = tempSprite;
                    }

                    // The component registered here supplies OwnCardType, which picks the button's
                    // sprite now. setCardTypeButtons later compares it with the committed
                    // selection.
                    tempCardTypeComponent = tempChecker.GetComponent<RaidDeckTypeComponent>();

                    //ソート対象カードタイプリストに追加
                    cardTypeComponentList.Add(tempCardTypeComponent);

                    //カードタイプコンポーネントのタイプを元にスプライトを設定しておく。
                    Image tempCheckerImage = tempChecker.GetComponent<Image>();
                    if (tempCheckerImage != null)
                    {
                        string tempImageResouceName = string.Empty;
                        // Every character button starts on its "on" sprite. ShowCardSortWindow
                        // later switches unselected ones to "off". A type outside the listed cases
                        // leaves the resource name empty.
                        switch (tempCardTypeComponent.OwnCardType)
                        {
                            case CharacterType.Miku:
                                tempImageResouceName = ResourceName.MikuIconOn;
                                break;
                            case CharacterType.Rin:
                                tempImageResouceName = ResourceName.RinIconOn;
                                break;
                            case CharacterType.Len:
                                tempImageResouceName = ResourceName.LenIconOn;
                                break;
                            case CharacterType.Meiko:
                                tempImageResouceName = ResourceName.MeikoIconOn;
                                break;
                            case CharacterType.Luka:
                                tempImageResouceName = ResourceName.LukaIconOn;
                                break;
                            case CharacterType.Kaito:
                                tempImageResouceName = ResourceName.KaitoIconOn;
                                break;
                            case CharacterType.Unit:
                                tempImageResouceName = ResourceName.GroupIconOn;
                                break;
                        }

                        tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", tempImageResouceName));
                        tempChecker.GetComponent<Image>().sprite = tempSprite;
                    }
                    // i advances only when a child was found. When Find misses, tempCheckerTrans
                    // is null and the do-while condition ends the scan.
                    i++;
                }
            }
            while (tempCheckerTrans != null);
        }

        prefabBundle = null;
        tempSprite = null;
    }
    /// <summary>
    /// カード属性アイコン描画設定
    /// </summary>
    public void settingCardAttributeIcons()
    {
        // The method is public, but it appends to cardAttributeTypeComponentList, which Init
        // creates. It needs the Window child and Init's list, and each call registers the found
        // buttons again.
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite tempSprite = null;

        GameObject tempCardTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName).gameObject;
        if (tempCardTypeGroup != null)
        {
            Transform tempCheckerTrans = null;
            GameObject tempChecker = null;
            CardAttributeTypeComponent tempCardTypeComponent = null;

            // Attribute buttons are numbered from 0 (Icon0, Icon1, ...), while character buttons
            // start at Icon1. The scan stops at the first missing number.
            int i = CardAttributeTypeObjectStartNum;
            do
            {
                tempCheckerTrans = tempCardTypeGroup.transform.Find(CardTypeObjectName + i.ToString());
                if (tempCheckerTrans != null)
                {
                    tempChecker = tempCheckerTrans.gameObject;
                    // No Checker sprite is set for attribute buttons. Their selection is shown by
                    // the Image tint from setButtonColor instead.
                    tempCardTypeComponent = tempChecker.GetComponent<CardAttributeTypeComponent>();

                    //ソート対象カードタイプリストに追加
                    cardAttributeTypeComponentList.Add(tempCardTypeComponent);

                    //カード属性タイプコンポーネントのタイプを元にスプライトを設定しておく。
                    Image tempCheckerImage = tempChecker.GetComponent<Image>();
                    if (tempCheckerImage != null)
                    {
                        string tempImageResouceName = string.Empty;
                        // Each attribute value maps to its own numbered icon sprite. A value
                        // outside the six cases leaves the resource name empty.
                        switch (tempCardTypeComponent.OwnCardAttributeType)
                        {
                            case MC_CardList.CardAttribute.None:
                                tempImageResouceName = ResourceName.NoneIcon;
                                break;
                            case MC_CardList.CardAttribute.Red:
                                tempImageResouceName = ResourceName.RedIcon;
                                break;
                            case MC_CardList.CardAttribute.Blue:
                                tempImageResouceName = ResourceName.BlueIcon;
                                break;
                            case MC_CardList.CardAttribute.Green:
                                tempImageResouceName = ResourceName.GreenIcon;
                                break;
                            case MC_CardList.CardAttribute.Yellow:
                                tempImageResouceName = ResourceName.YellowIcon;
                                break;
                            case MC_CardList.CardAttribute.Black:
                                tempImageResouceName = ResourceName.BlackIcon;
                                break;
                        }

                        tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", tempImageResouceName));
                        tempChecker.GetComponent<Image>().sprite = tempSprite;
                    }
                    i++;
                }
            }
            while (tempCheckerTrans != null);
        }
        tempSprite = null;
    }
    /// <summary>
    /// ソートタイプボタン描画設定
    /// </summary>
    private void settingSortTypeButtons()
    {
        // The early return covers only a missing SortTypeGroup under the Window child.
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite tempSprite = null;

        GameObject tempSortTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName).gameObject;
        if (tempSortTypeGroup != null)
        {
            Transform tempCheckerTrans = null;
            GameObject tempChecker = null;
            GameObject tempCheckerIcon = null;
            RaidDeckSortTypeComponent tempSortTypeComponent = null;

            // Buttons are named SortTypeButton1, SortTypeButton2 and so on. i starts at 1 and
            // advances only for each button found.
            int i = SortTypeObjectStartNum;
            do
            {
                tempCheckerTrans = tempSortTypeGroup.transform.Find(SortTypeButtonObjectName + i.ToString());
                if (tempCheckerTrans != null)
                {
                    tempChecker = tempCheckerTrans.gameObject;
                    tempCheckerIcon = tempChecker.transform.Find(CheckIconObjectName).gameObject;
                    if (tempCheckerIcon != null)
                    {
                        tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                        tempCheckerIcon.GetComponent<Image>().sprite = tempSprite;
                    }

                    // All sort buttons get the same green base sprite here. setCheckIcon later
                    // swaps in the stat-specific on or off sprite, after setSortTypeButtons has
                    // assigned OwnDeckSortType.
                    tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SortTypeButton));
                    tempChecker.GetComponent<Image>().sprite = tempSprite;

                    tempSortTypeComponent = tempChecker.GetComponent<RaidDeckSortTypeComponent>();

                    //ソート対象カードタイプリストに追加
                    sortTypeComponentList.Add(tempSortTypeComponent);
                    i++;
                }

                // i becomes 4 right after the third button is registered. A fourth child, even if
                // present, is never added. With fewer buttons, the first missing name ends the
                // loop before this check matters.
                if (i == 4)//ソートタイプボタンは3個まで
                {
                    break;
                }

            }
            while (tempCheckerTrans != null);
        }

        prefabBundle = null;
        tempSprite = null;
    }
    /// <summary>
    /// 昇降順ソートボタン描画設定
    /// </summary>
    private void settingOrderTypeButtons()
    {
        // The early return covers only a missing OrderTypeGroup under the Window child.
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite tempSprite = null;

        GameObject tempSortTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName).gameObject;
        if (tempSortTypeGroup != null)
        {
            GameObject tempTextObj = null;
            GameObject tempCheckerIcon = null;
            Text tempText = null;

            // Both order buttons are kept in fields, so setAscOrderTypeButton and
            // setDescOrderTypeButton can toggle them later without searching again.
            ascOrderButton = tempSortTypeGroup.transform.Find(AscOrderButtonObjectName).gameObject;
            if (ascOrderButton != null)
            {
                tempCheckerIcon = ascOrderButton.transform.Find(CheckIconObjectName).gameObject;
                if (tempCheckerIcon != null)
                {
                    tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                    tempCheckerIcon.GetComponent<Image>().sprite = tempSprite;
                }

                tempTextObj = ascOrderButton.transform.Find(TextObjectName).gameObject;
                if (tempTextObj != null)
                {
                    tempText = tempTextObj.GetComponent<Text>();
                    if (tempText != null)
                    {
                        tempText.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Assend");
                    }
                }

                // Both order buttons share the white base sprite. Which one is active is then
                // shown through setCheckIcon and the Checker child.
                tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OrderTypeButton));
                ascOrderButton.GetComponent<Image>().sprite = tempSprite;
            }

            descOrderButton = tempSortTypeGroup.transform.Find(DescOrderButtonObjectName).gameObject;
            if (descOrderButton != null)
            {
                tempCheckerIcon = descOrderButton.transform.Find(CheckIconObjectName).gameObject;
                if (tempCheckerIcon != null)
                {
                    tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                    tempCheckerIcon.GetComponent<Image>().sprite = tempSprite;
                }

                tempTextObj = descOrderButton.transform.Find(TextObjectName).gameObject;
                if (tempTextObj != null)
                {
                    tempText = tempTextObj.GetComponent<Text>();
                    if (tempText != null)
                    {
                        tempText.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Descend");
                    }
                }

                tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OrderTypeButton));
                descOrderButton.GetComponent<Image>().sprite = tempSprite;
            }
        }

        prefabBundle = null;
        tempSprite = null;
    }
    /// <summary>
    /// ボタン設定
    /// </summary>
    private void settingButtons()
    {
        // Unlike the other setting* methods there is no early return, so the Window and
        // ButtonGroup children must both exist.
        AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite tempSprite = null;

        GameObject tempButtonGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(ButtonGroupObjectName).gameObject;
        if (tempButtonGroup != null)
        {
            GameObject tempTextObj = null;
            Text tempText = null;

            //OKボタン
            tempTextObj = tempButtonGroup.transform.Find(OkButtonObjectName).gameObject;
            // tempTextObj holds the button first and then its Text child. The sprite therefore
            // goes on the button and the caption on the child.
            if (tempTextObj != null)
            {
                tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OkButton));
                tempTextObj.GetComponent<Image>().sprite = tempSprite;

                tempTextObj = tempTextObj.transform.Find(TextObjectName).gameObject;
                if (tempTextObj != null)
                {
                    tempText = tempTextObj.GetComponent<Text>();
                    if (tempText != null)
                    {
                        tempText.text = Singleton<MC_CommonText>.getInstance.Get(OkButtonTextName);
                    }
                }
            }

            //閉じるボタン
            tempTextObj = tempButtonGroup.transform.Find(CloseButtonObjectName).gameObject;
            // Same pattern as the OK button: sprite on the button, caption on its Text child.
            if (tempTextObj != null)
            {
                tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CloseButton));
                tempTextObj.GetComponent<Image>().sprite = tempSprite;

                tempTextObj = tempTextObj.transform.Find(TextObjectName).gameObject;
                if (tempTextObj != null)
                {
                    tempText = tempTextObj.GetComponent<Text>();
                    if (tempText != null)
                    {
                        tempText.text = Singleton<MC_CommonText>.getInstance.Get(CloseButtonTextName);
                    }
                }
            }
        }

        prefabBundle = null;
        tempSprite = null;
    }
    /// <summary>
    /// ソートウインドウの背景タップイベント
    /// </summary>
    public void OnSortWindowBackgroundClick()
    {
        // Tapping the background hides the window without committing. Working character-type and
        // sort choices are replaced from committed values the next time the window is shown.
        HideCardSortWindow();
    }
    /// <summary>
    /// カードタイプ変更ボタン押下
    /// </summary>
    /// <param name="target"></param>
    public void OnCardTypeButtonClick(GameObject target)
    {
        // The clicked object must carry a DeckTypeComponent. Its OwnCardType is the value toggled
        // in the working list.
        DeckTypeComponent tempDeckTypeCo = target.GetComponent<DeckTypeComponent>();
        if (tempSelectedCardTypeList.Contains(tempDeckTypeCo.OwnCardType))
        {
            // Whether this is the last selected type is judged from the visible Checker icons, not
            // from tempSelectedCardTypeList. The two must therefore stay in step through
            // setCheckIcon.
            if (checkCharacterSort())//選択中のカードタイプが最後の1つでなければ非選択にする
            {
                tempSelectedCardTypeList.Remove(tempDeckTypeCo.OwnCardType);
                setNotSelectedCardTypeButton(target);
            }
        }
        else
        {
            // This branch runs only when the type is missing from the working list, so the list
            // never holds duplicates.
            tempSelectedCardTypeList.Add(tempDeckTypeCo.OwnCardType);
            setSelectedCardTypeButton(target);
        }
    }
    /// <summary>
    /// カード属性ボタン押下
    /// </summary>
    /// <param name="target"></param>
    public void OnCardAttributeTypeButtonClick(GameObject target)
    {
        CardAttributeTypeComponent tempCardAttTypeCo = target.GetComponent<CardAttributeTypeComponent>();
        // No minimum is enforced for attributes, so every attribute can be turned off. OK then
        // filters out every card and passes an empty id list on.
        if (tempSelectedCardAttributeList.Contains(tempCardAttTypeCo.OwnCardAttributeType))
        {
            tempSelectedCardAttributeList.Remove(tempCardAttTypeCo.OwnCardAttributeType);
            setNotSelectedCardAttributeTypeButton(target);
        }
        else
        {
            tempSelectedCardAttributeList.Add(tempCardAttTypeCo.OwnCardAttributeType);
            setSelectedCardAttributeTypeButton(target);
        }
    }
    /// <summary>
    /// ソートタイプ変更ボタン押下
    /// </summary>
    /// <param name="target"></param>
    public void OnSortTypeButtonClick(GameObject target)
    {
        // The previously marked button is unmarked first. If selectedSortTypeButton is still null,
        // setCheckIcon does nothing with it.
        RaidDeckSortTypeComponent tempDeckSortTypeCo = target.GetComponent<RaidDeckSortTypeComponent>();
        setNotSelectedSortTypeButton(selectedSortTypeButton);
        selectedSortTypeButton = target;
        // Only the working value changes here. SelectedSortType is updated when OK is pressed.
        tempSelectedSortType = tempDeckSortTypeCo.OwnDeckSortType;
        setSelectedSortTypeButton(target);
    }
    /// <summary>
    /// 昇順ソートタイプボタン押下
    /// </summary>
    public void OnAscOrderButtonClick()
    {
        // Both buttons are redrawn, so exactly one order button shows its check.
        tempSelectedSortOrder = SortOrder.Asc;
        setAscOrderTypeButton(true);
        setDescOrderTypeButton(false);
    }
    /// <summary>
    /// 降順ソートタイプボタン押下
    /// </summary>
    public void OnDescOrderButtonClick()
    {
        // Mirror of the ascending handler: the working order becomes Desc, and only the descending
        // button shows its check.
        tempSelectedSortOrder = SortOrder.Desc;
        setAscOrderTypeButton(false);
        setDescOrderTypeButton(true);
    }
    /// <summary>
    /// OKボタン押下
    /// </summary>
    public void OnOkButtonClick()
    {
        // Array.Resize followed by CopyTo makes each public array hold exactly the working list,
        // in the order its items were added. Example: turn off two of seven character types and
        // the array shrinks to five.
        Array.Resize(ref selectedCardTypes, tempSelectedCardTypeList.Count);
        tempSelectedCardTypeList.CopyTo(selectedCardTypes);

        Array.Resize(ref selectedCardAttributeTypes, tempSelectedCardAttributeList.Count);
        tempSelectedCardAttributeList.CopyTo(selectedCardAttributeTypes);

        // The working sort choices become the committed ones, so the next ShowCardSortWindow
        // starts from them.
        SelectedSortType = tempSelectedSortType;
        SelectedSortOrder = tempSelectedSortOrder;

        // The window is hidden and the callback runs before the deck is built. The callback sees
        // the new committed filters and sort, but not the picked ids.
        HideCardSortWindow();

        if (OnOkButtonClickCallBackAction != null)
        {
            OnOkButtonClickCallBackAction();
        }

        //カードリスト用のリスト作成
        List<UserCard> userCardList = new List<UserCard>();

        // Every stored card row is loaded with no condition and wrapped as a UserCard. With no
        // rows, the list stays empty and no ids are picked.
        List<L_CARD> tempCardList = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
        if (tempCardList != null && tempCardList.Count > 0)
        {
            for (int i = 0; i < tempCardList.Count; i++)
            {
                userCardList.Add(new UserCard(tempCardList[ i ]));
            }
        }

        // Requires at least one stored status row. The first row's CARD_COST_MAX is the total cost
        // budget for the picked cards.
        U_STATUS tempMyStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[ 0 ];
        int tempMaxCost = tempMyStatus.CARD_COST_MAX;
        int tempSumCost = 0;
        int tempCount = 0;
        // Filtering comes first and sorting second, so the order applies only to cards that pass
        // both filters.
        List<UserCard> filteredCardList = ApplyCardTypeFilter(userCardList, selectedCardTypes, selectedCardAttributeTypes);
        filteredCardList = SortCardList(filteredCardList, SelectedSortType, SelectedSortOrder);
        List<int> list = new List<int>();

        // Greedy pick in sorted order: a card that does not fit is skipped, and later cheaper
        // cards can still fit. Example: budget 20 and costs 8, 7, 6, 4 take 8 (sum 8), take 7
        // (15), skip 6 (21 > 20), take 4 (19).
        foreach (UserCard card in filteredCardList)
        {
            if (tempMaxCost >= (tempSumCost + card.Cost))
            {
                list.Add(card.Id);
                tempSumCost += card.Cost;
                ++tempCount;
            }
            // Stops once the budget is exactly used or just after the ninth card is taken.
            // tempCount grows only on a pick and this check follows it, so at most nine ids are
            // collected.
            if (tempSumCost >= tempMaxCost || tempCount > 8)
            {
                break;
            }
        }


        // Needs a RaidDeckEdit component on this object or a parent. The picked ids are passed in
        // sort order.
        this.GetComponentInParent<RaidDeckEdit>().onDeckAutoSelectOkButtonClick(list);
    }
    /// <summary>
    /// 閉じるボタン押下
    /// </summary>
    public void OnCloseButtonClick()
    {
        HideCardSortWindow();
    }
    /// <summary>
    /// カードソートウインドウ表示
    /// </summary>
    public void ShowCardSortWindow()
    {
        // Working character types and sort choices are reloaded from committed values, so edits
        // abandoned through Close or the background are dropped. Init must already have created
        // the list.
        tempSelectedCardTypeList.Clear();
        tempSelectedCardTypeList.AddRange(selectedCardTypes);

        tempSelectedSortType = SelectedSortType;
        tempSelectedSortOrder = SelectedSortOrder;

        // Buttons are redrawn from committed state before the window becomes visible, so the first
        // frame shows the current selection.
        setCardTypeButtons();
        setSortTypeButtons();
        setAscOrderTypeButton(SelectedSortOrder == SortOrder.Asc);
        setDescOrderTypeButton(SelectedSortOrder == SortOrder.Desc);

        if (DeckSortWindowObj != null)
        {
            DeckSortWindowObj.SetActive(true);
        }
    }
    /// <summary>
    /// カードソートウインドウ非表示
    /// </summary>
    public void HideCardSortWindow()
    {
        // Hiding only deactivates the window object. No selection is committed or cleared here.
        if (DeckSortWindowObj != null)
        {
            DeckSortWindowObj.SetActive(false);
        }
    }
    /// <summary>
    /// ボタン色変更
    /// </summary>
    /// <param name="target"></param>
    /// <param name="color"></param>
    private void setButtonColor(GameObject target, Color color)
    {
        // Only the Image tint changes. A null target or a target without an Image is left as it
        // is.
        if (target != null)
        {
            Image tempImage = target.GetComponent<Image>();
            if (tempImage != null)
            {
                tempImage.color = color;
            }

            Button tempButton = target.GetComponent<Button>();
            if (tempButton != null)
            {
            }
        }
    }
    /// <summary>
    /// アイコン画像変更
    /// </summary>
    /// <param name="target"></param>
    /// <param name="enable"></param>
    private void setCheckIcon(GameObject target, bool enable)
    {
        // Used by every selection marker. A null target does nothing; otherwise the Checker child
        // is shown or hidden, and the sprite is swapped when the target carries a character or
        // sort-type component.
        AssetBundle prefabBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        Sprite tempSprite = new Sprite();

        if (target != null)
        {
            // The Checker child's active state is also the selection record that
            // checkCharacterSort counts.
            GameObject tempObj = target.transform.Find(CheckIconObjectName).gameObject;
            if (tempObj != null)
            {
                tempObj.SetActive(enable);
            }

            // The two component checks are independent. Whichever component exists picks the on or
            // off sprite, and a target with neither keeps its current sprite.
            RaidDeckTypeComponent tempDeckTypeCo = target.GetComponent<RaidDeckTypeComponent>();
            RaidDeckSortTypeComponent tempDeckSortTypeCo = target.GetComponent<RaidDeckSortTypeComponent>();
            if (tempDeckTypeCo != null)
            {
                string tempResouceName = string.Empty;
                // Each character type has a paired on and off sprite. A type outside the listed
                // cases leaves the resource name empty.
                switch (tempDeckTypeCo.OwnCardType)
                {
                    case CharacterType.Miku:
                        if (enable)
                            tempResouceName = ResourceName.MikuIconOn;
                        else
                            tempResouceName = ResourceName.MikuIconOff;
                        break;
                    case CharacterType.Rin:
                        if (enable) tempResouceName = ResourceName.RinIconOn;
                        else tempResouceName = ResourceName.RinIconOff;
                        break;
                    case CharacterType.Len:
                        if (enable) tempResouceName = ResourceName.LenIconOn;
                        else tempResouceName = ResourceName.LenIconOff;
                        break;
                    case CharacterType.Meiko:
                        if (enable) tempResouceName = ResourceName.MeikoIconOn;
                        else tempResouceName = ResourceName.MeikoIconOff;
                        break;
                    case CharacterType.Luka:
                        if (enable) tempResouceName = ResourceName.LukaIconOn;
                        else tempResouceName = ResourceName.LukaIconOff;
                        break;
                    case CharacterType.Kaito:
                        if (enable) tempResouceName = ResourceName.KaitoIconOn;
                        else tempResouceName = ResourceName.KaitoIconOff;
                        break;
                    case CharacterType.Unit:
                        if (enable) tempResouceName = ResourceName.GroupIconOn;
                        else tempResouceName = ResourceName.GroupIconOff;
                        break;
                }

                tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", tempResouceName));
                target.GetComponent<Image>().sprite = tempSprite;
            }

            if (tempDeckSortTypeCo != null)
            {
                string tempResouceName = string.Empty;
                // Uses OwnDeckSortType as assigned by setSortTypeButtons, so each sort button
                // shows the stat it was given at show time.
                switch (tempDeckSortTypeCo.OwnDeckSortType)
                {
                    case RaidDeckSortType.Attack:
                        if (enable) tempResouceName = ResourceName.AttackIconOn;
                        else tempResouceName = ResourceName.AttackIconOff;
                        break;
                    case RaidDeckSortType.Defense:
                        if (enable) tempResouceName = ResourceName.DefIconOn;
                        else tempResouceName = ResourceName.DefIconOff;
                        break;
                    case RaidDeckSortType.HP:
                        if (enable) tempResouceName = ResourceName.HpIconOn;
                        else tempResouceName = ResourceName.HpIconOff;
                        break;
                }

                tempSprite = prefabBundle.LoadAsset<Sprite>(string.Format("{0}.png", tempResouceName));
                target.GetComponent<Image>().sprite = tempSprite;
            }

        }
    }
    /// <summary>
    /// カードタイプボタン選択
    /// </summary>
    /// <param name="target"></param>
    private void setSelectedCardTypeButton(GameObject target)
    {
        // Character buttons show selection through the check icon and the on sprite.
        setCheckIcon(target, true);
    }
    /// <summary>
    /// カード属性タイプボタン選択
    /// </summary>
    /// <param name="target"></param>
    private void setSelectedCardAttributeTypeButton(GameObject target)
    {
        // Attribute buttons show selection by a plain white tint instead of a check icon.
        setButtonColor(target, SelectedCardTypeButtonColor);
    }
    /// <summary>
    /// カードタイプボタン非選択
    /// </summary>
    /// <param name="target"></param>
    private void setNotSelectedCardTypeButton(GameObject target)
    {
        // Hides the check icon and switches the character button to its off sprite.
        setCheckIcon(target, false);
    }
    /// <summary>
    /// カード属性タイプボタン非選択
    /// </summary>
    /// <param name="target"></param>
    private void setNotSelectedCardAttributeTypeButton(GameObject target)
    {
        // Unselected attribute buttons get the bluish NotSelectedCardTypeButtonColor tint.
        setButtonColor(target, NotSelectedCardTypeButtonColor);
    }
    /// <summary>
    /// カードタイプボタンセット
    /// </summary>
    private void setCardTypeButtons()
    {
        // Marks each registered character button from the committed selectedCardTypes array.
        // ShowCardSortWindow has just reloaded the working list from that array, so the two agree.
        if (cardTypeComponentList != null)
        {
            for (int i = 0; i < cardTypeComponentList.Count; i++)
            {
                // Membership is an exact match against the array. Any button whose type is absent
                // is drawn unselected.
                if (Array.Exists(selectedCardTypes, obj => obj == cardTypeComponentList[ i ].OwnCardType))
                {
                    setSelectedCardTypeButton(cardTypeComponentList[ i ].gameObject);
                }
                else
                {
                    setNotSelectedCardTypeButton(cardTypeComponentList[ i ].gameObject);
                }
            }
        }
    }
    /// <summary>
    /// ソートタイプボタン選択
    /// </summary>
    /// <param name="target"></param>
    private void setSelectedSortTypeButton(GameObject target)
    {
        setCheckIcon(target, true);
    }
    /// <summary>
    /// ソートタイプボタン非選択
    /// </summary>
    /// <param name="target"></param>
    private void setNotSelectedSortTypeButton(GameObject target)
    {
        setCheckIcon(target, false);
    }
    /// <summary>
    /// ソートタイプボタンセット
    /// </summary>
    private void setSortTypeButtons()
    {
        // Assigns DeckSortButtons entries to the registered sort buttons by position. This runs on
        // every show, so changing DeckSortButtons between shows relabels the buttons.
        if (sortTypeComponentList != null)
        {
            for (int i = 0; i < sortTypeComponentList.Count; i++)
            {
                if (sortTypeComponentList[ i ] != null)
                {
                    // Example: with DeckSortButtons = {Attack, HP}, button 0 becomes Attack,
                    // button 1 becomes HP, and button 2 is hidden. A None entry also hides its
                    // slot.
                    if (i >= DeckSortButtons.Length || DeckSortButtons[ i ] == RaidDeckSortType.None)
                    {
                        sortTypeComponentList[ i ].gameObject.SetActive(false);
                    }
                    else
                    {
                        sortTypeComponentList[ i ].gameObject.SetActive(true);

                        // The type must be set before setCheckIcon runs below, because that method
                        // chooses the sprite from this value.
                        sortTypeComponentList[ i ].OwnDeckSortType = DeckSortButtons[ i ];

                        // The matching button is remembered so the next OnSortTypeButtonClick can
                        // unmark it. If no visible button matches SelectedSortType, the field
                        // keeps its earlier value.
                        if (SelectedSortType == sortTypeComponentList[ i ].OwnDeckSortType)
                        {
                            selectedSortTypeButton = sortTypeComponentList[ i ].gameObject;
                            setSelectedSortTypeButton(sortTypeComponentList[ i ].gameObject);
                        }
                        else
                        {
                            setNotSelectedSortTypeButton(sortTypeComponentList[ i ].gameObject);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 昇順ソートタイプボタン選択
    /// <param name="isSelected"></param>
    /// </summary>
    private void setAscOrderTypeButton(bool isSelected)
    {
        // Toggles only the ascending button. Callers pair this with setDescOrderTypeButton to keep
        // exactly one order checked.
        setCheckIcon(ascOrderButton, isSelected);
    }
    /// <summary>
    /// 降順ソートタイプボタン選択
    /// <param name="isSelected"></param>
    /// </summary>
    private void setDescOrderTypeButton(bool isSelected)
    {
        setCheckIcon(descOrderButton, isSelected);
    }
    /// <summary>
    /// カードアイコンの表示項目取得
    /// </summary>
    /// <param name="sortType"></param>
    /// <returns></returns>
    public MC_CardList.CardViewLabelType GetCardViewLabelType(RaidDeckSortType sortType)
    {
        // Maps a sort stat to the label kind card icons should show. None and any unlisted value
        // give CardViewLabelType.None.
        switch (sortType)
        {
            case RaidDeckSortType.Attack:
                return MC_CardList.CardViewLabelType.Attack;
            case RaidDeckSortType.Defense:
                return MC_CardList.CardViewLabelType.Defense;
            case RaidDeckSortType.HP:
                return MC_CardList.CardViewLabelType.HP;
            case RaidDeckSortType.None:
            default:
                return MC_CardList.CardViewLabelType.None;
        }
    }
    /// <summary>
    /// カードソートタイプのラベル文字を取得
    /// </summary>
    /// <param name="sortType"></param>
    /// <returns></returns>
    public static string GetDeckSortLabelText(RaidDeckSortType sortType)
    {
        // Static, so other screens can caption a sort type without an instance. None and unlisted
        // values give an empty string instead of a text lookup.
        switch (sortType)
        {
            case RaidDeckSortType.Attack:
                return Singleton<MC_CommonText>.getInstance.Get(AttackSortTypeTextName);
            case RaidDeckSortType.Defense:
                return Singleton<MC_CommonText>.getInstance.Get(DefenseSortTypeTextName);
            case RaidDeckSortType.HP:
                return Singleton<MC_CommonText>.getInstance.Get(HpSortTypeTextName);
            case RaidDeckSortType.None:
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// キャラ選択解除可否の判定
    /// </summary>
    private bool checkCharacterSort()
    {
        //非選択のタイプボタンが6個の場合は最後の1つなので選択解除させない。
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
        {
            // A missing CardTypeGroup refuses any deselection.
            return false;
        }

        // Counting starts at Icon1, matching settingCardTypeIcons, and stops at the first missing
        // number.
        int tempUnselectedCount = 0;
        int tempCheckIconCount = 1;
        GameObject tempCardTypeGroup = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;
        if (tempCardTypeGroup != null)
        {
            Transform tempCheckerTrans;
            do
            {
                tempCheckerTrans = tempCardTypeGroup.transform.Find(CardTypeObjectName + tempCheckIconCount.ToString());
                if (tempCheckerTrans != null)
                {
                    GameObject tempCheckerIcon = tempCheckerTrans.transform.Find(CheckIconObjectName).gameObject;
                    // An inactive Checker means that button is currently unselected, as set by
                    // setCheckIcon.
                    if (!tempCheckerIcon.activeSelf)
                    {
                        tempUnselectedCount++;
                    }
                }
                tempCheckIconCount++;
            }
            while (tempCheckerTrans != null);
        }

        // The literal 6 assumes seven character buttons. Six unchecked means only the clicked
        // button is still checked, so deselecting it is refused; any other count allows it.
        if (tempUnselectedCount == 6)
        {
            return false;
        }

        return true;
    }
}
