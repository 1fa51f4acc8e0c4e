/*
 * Runs a PvP deck auto-select window. Init finds the "DeckSortWindow" object and moves it under
 * "UI_Canvas". It then fills the window's sprites and labels from the "uiparts" asset bundle and
 * collects each button's component into per-group lists. While the window is open, the click
 * handlers change only the temp* selections and the check icons or tints. OnOkButtonClick copies
 * those selections into the public arrays and Selected* properties. It then builds cards from
 * local L_CARD data, filters them by character and attribute, sorts them by one stat, greedily
 * picks up to nine within the user's cost cap, and hands their ids to a PvPDeckEdit found on this
 * object or above it. Init must run before ShowCardSortWindow or any click handler, because those
 * use the lists Init creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;

public class MC_PvPDeckSort : MonoBehaviour {

    /// <summary>
    /// These values are used as multipliers. The comparator in sortCardList multiplies a CompareTo
    /// result by them, so Desc (-1) flips the sign and puts larger stats first, while Asc (1) keeps
    /// smaller stats first.
    /// </summary>
    public enum SortOrder
    {
        Desc = -1,
        Asc = 1
    }
    
    /// <summary>
    /// None has no case in the sortCardList comparator, so as a key it contributes a 0 comparison.
    /// In setSortTypeButtons a None entry hides the matching button.
    /// </summary>
    public enum DeckSortType
    {
        None,
        Attack,
        Defense,
        HP
    }

    /// <summary>
    /// Entry i sets the stat of the i-th collected sort button in setSortTypeButtons. A None entry,
    /// or an index past the end of this array, hides that button. The field is public, so values
    /// set in the Unity inspector replace these defaults.
    /// </summary>
    public DeckSortType[] DeckSortButtons = new DeckSortType[]
    {
        DeckSortType.Attack,
        DeckSortType.Defense,
        DeckSortType.HP
    };

    /// <summary>
    /// This is the committed character filter. ShowCardSortWindow, setCardTypeButtons and
    /// OnOkButtonClick read it, and OnOkButtonClick resizes it and overwrites it from the pending
    /// list. By default every listed type is selected, so no card is filtered out by character
    /// until the user unchecks one.
    /// </summary>
    public CharacterType[] selectedCardTypes = new CharacterType[]
    {
        CharacterType.Miku,
        CharacterType.Rin,
        CharacterType.Len,
        CharacterType.Luka,
        CharacterType.Meiko,
        CharacterType.Kaito,
        CharacterType.Unit
    };

    /// <summary>
    /// This is the committed attribute filter. ApplyCardTypeFilter passes a card only if its
    /// Attribute equals one of these entries, so None must stay in the array for cards whose
    /// attribute is None to pass.
    /// </summary>
    public MC_CardList.CardAttribute[] selectedCardAttributeTypes = new MC_CardList.CardAttribute[]
    {
        MC_CardList.CardAttribute.None,
        MC_CardList.CardAttribute.Red,
        MC_CardList.CardAttribute.Blue,
        MC_CardList.CardAttribute.Green,
        MC_CardList.CardAttribute.Yellow,
        MC_CardList.CardAttribute.Black
    };

    public CharacterType OwnCardType = CharacterType.None;

    public string DeckSortConditionName { get; set; }
    public DeckSortType FirstSortType { get; set; }

    public SortOrder FirstSortOrder { get; set; }
    
    /// <summary>
    /// Only Init and OnOkButtonClick change this committed sort key. ShowCardSortWindow copies it
    /// into tempSelectedSortType each time the window opens.
    /// </summary>
    public DeckSortType SelectedSortType { get; private set; }

    public SortOrder SelectedSortOrder { get; private set; }  

    public CharacterType SelectedCharacterType { get; private set; }

    /// <summary>
    /// OnOkButtonClick invokes this after hiding the window and after committing the new filters
    /// and sort, but before the auto-selected ids are built and sent to PvPDeckEdit.
    /// </summary>
    public Action OnOkButtonClickCallBackAction { get; set; }

    /// <summary>
    /// This is the root of the window UI. Init looks it up by name, and every setting* method and
    /// checkCharacterSort walks the "Window" child below it.
    /// </summary>
    private GameObject DeckSortWindowObj = null;

    /// <summary>
    /// Holds the sort-type button that currently shows the check. It is null until
    /// setSortTypeButtons or a sort-type click assigns it, and OnSortTypeButtonClick unchecks it
    /// before checking the new target.
    /// </summary>
    private GameObject selectedSortTypeButton = null;

    private readonly Color SelectedCardTypeButtonColor = new Color(1f, 1f, 1f); // #FFFFFF
    private readonly Color NotSelectedCardTypeButtonColor = new Color(0.34f, 0.47f, 0.6f); // #56789A 

    /// <summary>
    /// Init creates this list fresh, and settingCardTypeIcons fills it in Icon1, Icon2, ... order.
    /// setCardTypeButtons iterates it in the same order.
    /// </summary>
    private List<PvPDeckTypeComponent> cardTypeComponentList;
    private List<CardAttributeTypeComponent> cardAttributeTypeComponentList;
    /// <summary>
    /// This list holds at most three entries, because settingSortTypeButtons stops after
    /// SortTypeButton3. Entry i pairs with DeckSortButtons[i].
    /// </summary>
    private List<PvPDeckSortTypeComponent> sortTypeComponentList;

    /// <summary>
    /// These are set by settingOrderTypeButtons. setAscOrderTypeButton and setDescOrderTypeButton
    /// pass them to setCheckIcon, which does nothing while they are still null.
    /// </summary>
    private GameObject ascOrderButton;
    private GameObject descOrderButton;

    /// <summary>
    /// These pending selections change while the window is open. Only OnOkButtonClick copies them
    /// into the committed arrays, so Close or a background click leaves the committed arrays as
    /// they were.
    /// </summary>
    private List<CharacterType> tempSelectedCardTypeList;
    private List<MC_CardList.CardAttribute> tempSelectedCardAttributeList;

    /// <summary>
    /// This is the pending sort key. OnSortTypeButtonClick sets it, and OnOkButtonClick commits it
    /// to SelectedSortType.
    /// </summary>
    private DeckSortType tempSelectedSortType;

    private SortOrder tempSelectedSortOrder;

    /// <summary>
    /// These are sprite names inside the "uiparts" asset bundle. Every load appends ".png" before
    /// calling LoadAsset.
    /// </summary>
    private struct ResourceName
    {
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

    private const string TextObjectName = "Text";

    private const string WindowObjectName = "Window";
    private const string BackgroundObjectName = "Background";
    private const string TitleTextGroupObjectName = "TitleTextGroup";
    private const string WindowTitleTextObjectName = "WindowTitleText";
    private const string CardTypeTextObjectName = "CardTypeText";
    private const string SortTypeTextObjectName = "SortTypeText";

    private const string CardTypeGroupObjectName = "CardTypeGroup";
    private const string CardAttributeTypeGroupObjectName = "CardAttributeTypeGroup";
    private const string CardTypeObjectName = "Icon";
    private const string CardAttributeTypeObjectName = "Icon";
    /// <summary>
    /// Card-type buttons are found as children named Icon1, Icon2, and so on. Each scan stops at
    /// the first missing number, so the numbering must have no gaps.
    /// </summary>
    private const int CardTypeObjectStartNum = 1;
    /// <summary>
    /// Attribute buttons start at Icon0, under a different parent group from the card-type icons.
    /// </summary>
    private const int CardAttributeTypeObjectStartNum = 0;

    private const string SortTypeGroupObjectName = "SortTypeGroup";
    private const string SortTypeButtonObjectName = "SortTypeButton";
    /// <summary>
    /// Sort buttons are looked up as SortTypeButton1, SortTypeButton2, and so on.
    /// settingSortTypeButtons stops after the third.
    /// </summary>
    private const int SortTypeObjectStartNum = 1;

    private const string OrderTypeGroupObjectName = "OrderTypeGroup";
    private const string AscOrderButtonObjectName = "AscOrderButton";
    private const string DescOrderButtonObjectName = "DescOrderButton";

    private const string ButtonGroupObjectName = "ButtonGroup";
    private const string OkButtonObjectName = "OkButton";
    private const string CloseButtonObjectName = "CloseButton";

    private const string CheckIconObjectName = "Checker";

    private const string UIAssetPath = "uiparts";

    private const string WindowTitleLabelTextName = "CardSort_WindowTitle";
    private const string CardTypeLabelTextName = "CardSort_CardTypeTitle";
    private const string SortTypeLabelTextName = "CardSort_SortTypeTitle";

    private const string OkButtonTextName = "OkButtonText";
    private const string CloseButtonTextName = "CloseButtonText";

    private const string AttackSortTypeTextName = "AttackSort";
    private const string DefenseSortTypeTextName = "DefenseSort";
    private const string HpSortTypeTextName = "HpSort";
    private const string StrengthenDeckSortTypeTextName = "StrengthenCardSort";
    private const string CostSortTypeTextName = "CostSort";
    private const string RaritySortTypeTextName = "RaritySort";
    private const string FavoriteSortTypeTextName = "FavoriteSort";
    private const string GotDateSortTypeTextName = "GotDateSort";
    private const string LevelSortTypeTextName = "LevelSort";
    private const string CardIdSortTypeTextName = "CardIdSort";
    private const string BookIdSortTypeTextName = "CardIdSort";

    /// <summary>
    /// Sets up state and visuals once per scene. It resets the committed sort to Attack/Desc,
    /// creates empty component lists, and seeds the pending lists from the public arrays. It then
    /// finds and reparents the window and calls the setting* methods, which fill the lists that the
    /// later Show and refresh code iterates.
    /// </summary>
    public void Init()
    {
        // The defaults are assigned before the temp copies below, so the pending sort starts out
        // equal to the committed sort.
        SelectedSortType = DeckSortType.Attack;
        SelectedSortOrder = SortOrder.Desc;

        cardTypeComponentList = new List<PvPDeckTypeComponent>();
        cardAttributeTypeComponentList = new List<CardAttributeTypeComponent>();
        sortTypeComponentList = new List<PvPDeckSortTypeComponent>();

        tempSelectedCardAttributeList = new List<MC_CardList.CardAttribute>();
        // AddRange copies the array's elements into a new list, so toggling entries in the pending
        // list does not touch selectedCardAttributeTypes until OnOkButtonClick.
        tempSelectedCardAttributeList.AddRange(selectedCardAttributeTypes);
        
        tempSelectedCardTypeList = new List<CharacterType>();
        tempSelectedCardTypeList.AddRange(selectedCardTypes);

        tempSelectedSortType = SelectedSortType;
        tempSelectedSortOrder = SelectedSortOrder;

        if (DeckSortWindowObj == null)
        {
            // GameObject.Find only returns active objects, so the window must be active in the
            // scene the first time Init runs. After that the kept reference is reused.
            DeckSortWindowObj = GameObject.Find("DeckSortWindow");
        }

        if (DeckSortWindowObj != null)
        {
            // Reparenting puts the window under the canvas. A zero sizeDelta makes the rect
            // exactly the size of its anchor rectangle inside the new parent.
            DeckSortWindowObj.transform.SetParent(GameObject.Find("UI_Canvas").transform);
            DeckSortWindowObj.GetComponent<RectTransform>().sizeDelta = new Vector3(0f, 0f, 0f);
        }

        // Only settingBackground checks DeckSortWindowObj for null. The later setting* methods
        // dereference it directly and fill cardTypeComponentList, cardAttributeTypeComponentList
        // and sortTypeComponentList, which ShowCardSortWindow depends on.
        settingBackground();
        settingTitleLabels();
        settingCardTypeIcons();
        settingCardAttributeIcons();
        settingSortTypeButtons();
        settingOrderTypeButtons();
        settingButtons();
    }

    private void Awake()
    {
    }
    
    // 指定ソートタイプ＆指定順序だけのソート
    public List<UserCard> SortCardList(List<UserCard> cardList, DeckSortType sortType, SortOrder order)
    {
        // The first key is the requested one. The two Attack entries act as tie-breakers using the
        // same order. Example: with HP and Desc, two cards with equal Hp and Attack values of 30
        // and 50 compare 0 on HP, then 30.CompareTo(50) = -1 on Attack, times -1 gives 1, so the
        // card with 50 attack comes first.
        DeckSortData[] sortData = new DeckSortData[]
        {
            new DeckSortData() { SortType = sortType, Order = order },
            new DeckSortData() { SortType = DeckSortType.Attack, Order = order },
            new DeckSortData() { SortType = DeckSortType.Attack, Order = order }
        };

        return sortCardList(cardList, sortData);
    }

    /// <summary>
    /// Sorts the given list by several keys. For each pair of cards the comparator walks sortDatas
    /// in array order and returns the first non-zero stat comparison, multiplied by that key's
    /// Order. If cardList or sortDatas is null, it logs and returns cardList unchanged.
    /// </summary>
    private List<UserCard> sortCardList(List<UserCard> cardList, DeckSortData[] sortDatas)
    {
        if (cardList == null || sortDatas == null)
        {
            Debug.Log("ソートに必要な情報がありません。");
            return cardList;
        }

        // This assignment copies only the reference, so the Sort below reorders the caller's own
        // list, and the returned list is the same instance.
        List<UserCard> copyCardDatas = cardList;

        // List.Sort is not a stable sort, so cards that are equal on every key may end up in any
        // relative order.
        copyCardDatas.Sort((x, y) => {
            int result = 0;
            for (int i = 0; i < sortDatas.Length; i++)
            {
                switch (sortDatas[i].SortType)
                {
                    case DeckSortType.Attack:
                        result = x.Attack.CompareTo(y.Attack);
                        break;

                    case DeckSortType.Defense:
                        result = x.Defense.CompareTo(y.Defense);
                        break;

                    case DeckSortType.HP:
                        result = x.Hp.CompareTo(y.Hp);
                        break;                                                                
                }

                if (result != 0)
                {
                    // Example: x.Attack 20 and y.Attack 10 give CompareTo = 1. Asc returns 1 and
                    // places x after y, while Desc returns -1 and places x before y.
                    return (int)sortDatas[i].Order * result;
                }
            }

            // This line is reached only when every key compared equal, so result is 0 and the
            // comparison returns 0 whatever the Order is.
            return (int)sortDatas[sortDatas.Length - 1].Order * result;
        });

        return copyCardDatas;
    }

    /// <summary>
    /// Keeps the cards that match any character filter and also any attribute filter. If cardList
    /// or characterFilters is null, the input is returned as is. An empty characterFilters array
    /// matches nothing and yields an empty list.
    /// </summary>
    public List<UserCard> ApplyCardTypeFilter(List<UserCard> cardList, CharacterType[] characterFilters, MC_CardList.CardAttribute[] attributeFilters)
    {
        if (cardList == null || characterFilters == null)
        { 
            return cardList;
        }

        List<UserCard> copyCardDatas = cardList;
        // FindAll builds a new list, so the caller's cardList keeps all of its cards.
        copyCardDatas = copyCardDatas.FindAll(obj => {
            bool isFound = false;
            for (int i = 0; i < characterFilters.Length; i++)
            {
                // A CharacterType.All entry admits every card whatever its Type. Otherwise the
                // card's Type must equal one entry exactly.
                if (characterFilters[i] == CharacterType.All || obj.Type == characterFilters[i])
                {
                    isFound = true;
                    break;
                }
            }
            return isFound;
        });

        // The attribute pass has no wildcard entry. A card survives only if its Attribute equals
        // one of the entries in attributeFilters.
        copyCardDatas = copyCardDatas.FindAll(obj => {
            bool isFound = false;
            for (int i = 0; i < attributeFilters.Length; i++)
            {
                if (obj.Attribute == attributeFilters[i])
                {
                    isFound = true;
                    break;
                }
            }
            return isFound;
        });

        return copyCardDatas;
    }

    /// <summary>
    /// Sets the window's background sprite. It checks the window and the "Window" child before the
    /// lookup. If the "uiparts" bundle is not available, the background keeps its current sprite.
    /// </summary>
    private void settingBackground()
    {
        if (DeckSortWindowObj != null && DeckSortWindowObj.transform.Find(WindowObjectName) != null)
        {
            GameObject windowObj = DeckSortWindowObj.transform.Find(WindowObjectName).gameObject;
            if (windowObj != null)
            {
                GameObject backgroundObj = windowObj.transform.Find(BackgroundObjectName).gameObject;
                if (backgroundObj != null)
                {
                    AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
                    if (tmpAssetBundle != null)
                    {
                        Sprite backgroundSprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.WindowBackground));
                        backgroundObj.GetComponent<Image>().sprite = backgroundSprite;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the window title, card-type heading and sort-type heading from MC_CommonText keys. It
    /// returns early when TitleTextGroup is missing.
    /// </summary>
    private void settingTitleLabels()
    {
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName) == null)
        {
            return;
        }

        GameObject titleTextGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(TitleTextGroupObjectName).gameObject;
        if (titleTextGroupObj != null)
        {
            GameObject textObj = null;
            Text textComponent = null;

            textObj = titleTextGroupObj.transform.Find(WindowTitleTextObjectName).gameObject;
            if (textObj != null)
            {
                textComponent = textObj.GetComponent<Text>();
                textComponent.text = MC_CommonText.getInstance.Get(WindowTitleLabelTextName);
            }

            textObj = titleTextGroupObj.transform.Find(CardTypeTextObjectName).gameObject;
            if (textObj != null)
            {
                textComponent = textObj.GetComponent<Text>();
                textComponent.text = MC_CommonText.getInstance.Get(CardTypeLabelTextName);
            }

            textObj = titleTextGroupObj.transform.Find(SortTypeTextObjectName).gameObject;
            if (textObj != null)
            {
                textComponent = textObj.GetComponent<Text>();
                textComponent.text = MC_CommonText.getInstance.Get(SortTypeLabelTextName);
            }
        }
    }

    /// <summary>
    /// Walks Icon1, Icon2, and so on under CardTypeGroup. For each icon it sets the checker sprite,
    /// records the PvPDeckTypeComponent, and shows the icon's "on" character sprite. setCheckIcon
    /// later swaps in the on or off version as selections change.
    /// </summary>
    private void settingCardTypeIcons()
    {
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
        Sprite sprite = null;

        GameObject cardTypeGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;
        if (cardTypeGroupObj != null)
        {
            Transform cardTypeObjectTransform = null;
            GameObject cardTypeObject = null;
            GameObject OnOffIconObject = null;
            PvPDeckTypeComponent cardTypeComponent = null;

            // The counter only increases when an icon is found. Once Find returns null, the while
            // condition ends the loop.
            int cardTypeObjectNum = CardTypeObjectStartNum;
            do
            {
                cardTypeObjectTransform = cardTypeGroupObj.transform.Find(CardTypeObjectName + cardTypeObjectNum);
                if (cardTypeObjectTransform != null)
                {
                    cardTypeObject = cardTypeObjectTransform.gameObject;

                    OnOffIconObject = cardTypeObject.transform.Find(CheckIconObjectName).gameObject;
                    if (OnOffIconObject != null)
                    {
                        sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                        OnOffIconObject.GetComponent<Image>().sprite = sprite;
                    }

                    cardTypeComponent = cardTypeObject.GetComponent<PvPDeckTypeComponent>();
                    // The list order matches the child numbering. setCardTypeButtons relies on
                    // this list to refresh every card-type button.
                    cardTypeComponentList.Add(cardTypeComponent);

                    Image cardTypeImage = cardTypeObject.GetComponent<Image>();
                    if (cardTypeImage != null)
                    {
                        // ONのアイコンはずっと同じものを表示する
                        string resourceName = string.Empty;
                        // The sprite is picked from the component's OwnCardType, not from the
                        // child's number, so which character an IconN shows depends on how its
                        // component is set.
                        switch (cardTypeComponent.OwnCardType)
                        {
                            case CharacterType.Miku:
                                resourceName = ResourceName.MikuIconOn;
                                break;
                            case CharacterType.Rin:
                                resourceName = ResourceName.RinIconOn;
                                break;
                            case CharacterType.Len:
                                resourceName = ResourceName.LenIconOn;
                                break;
                            case CharacterType.Meiko:
                                resourceName = ResourceName.MeikoIconOn;
                                break;
                            case CharacterType.Luka:
                                resourceName = ResourceName.LukaIconOn;
                                break;
                            case CharacterType.Kaito:
                                resourceName = ResourceName.KaitoIconOn;
                                break;
                            case CharacterType.Unit:
                                resourceName = ResourceName.GroupIconOn;
                                break;
                            default:
                                break;
                        }

                        sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", resourceName));
                        cardTypeImage.sprite = sprite;
                    }

                    cardTypeObjectNum++;
                }
            }
            while (cardTypeObjectTransform != null);     
        }

        sprite = null;
        tmpAssetBundle = null;
    }

    /// <summary>
    /// Walks Icon0, Icon1, and so on under CardAttributeTypeGroup, recording each
    /// CardAttributeTypeComponent and setting its attribute sprite. Attribute buttons show their
    /// selected state through a colour tint in setButtonColor rather than a checker, so no checker
    /// sprite is loaded here.
    /// </summary>
    public void settingCardAttributeIcons()
    {
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
        Sprite sprite = null;

        GameObject cardAttributeTypeGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardAttributeTypeGroupObjectName).gameObject;
        if (cardAttributeTypeGroupObj != null)
        {
            Transform cardAttributeTypeObjectTransform = null;
            GameObject cardAttributeTypeObject = null;
            
            CardAttributeTypeComponent cardAttributeTypeComponent = null;

            int cardAttributeTypeObjectNum = CardAttributeTypeObjectStartNum;
            do
            {
                // 列挙型の値を直に入れると無敵のActiveなObjectが邪魔して0「なし」が正常に動かない場合があるため使わない
                cardAttributeTypeObjectTransform = cardAttributeTypeGroupObj.transform.Find(CardAttributeTypeObjectName + cardAttributeTypeObjectNum);
                if (cardAttributeTypeObjectTransform != null)
                {
                    cardAttributeTypeObject = cardAttributeTypeObjectTransform.gameObject;

                    cardAttributeTypeComponent = cardAttributeTypeObject.GetComponent<CardAttributeTypeComponent>();
                    cardAttributeTypeComponentList.Add(cardAttributeTypeComponent);

                    Image cardTypeImage = cardAttributeTypeObject.GetComponent<Image>();
                    if (cardTypeImage != null)
                    {
                        string resourceName = string.Empty;

                        // The sprite comes from the component's OwnCardAttributeType, with one
                        // sprite per attribute value.
                        switch (cardAttributeTypeComponent.OwnCardAttributeType)
                        {
                            case MC_CardList.CardAttribute.None:
                                resourceName = ResourceName.NoneIcon;
                                break;
                            case MC_CardList.CardAttribute.Red:
                                resourceName = ResourceName.RedIcon;
                                break;
                            case MC_CardList.CardAttribute.Blue:
                                resourceName = ResourceName.BlueIcon;
                                break;
                            case MC_CardList.CardAttribute.Green:
                                resourceName = ResourceName.GreenIcon;
                                break;
                            case MC_CardList.CardAttribute.Yellow:
                                resourceName = ResourceName.YellowIcon;
                                break;
                            case MC_CardList.CardAttribute.Black:
                                resourceName = ResourceName.BlackIcon;
                                break;
                            default:
                                break;
                        }

                        sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", resourceName));
                        cardTypeImage.sprite = sprite;
                    }

                    cardAttributeTypeObjectNum++;
                }
            }
            while (cardAttributeTypeObjectTransform != null);
        }
        sprite = null;
    }

    /// <summary>
    /// Collects up to three sort-type buttons, giving each the checker sprite and the green button
    /// sprite. OwnDeckSortType is not set here. setSortTypeButtons assigns it later from
    /// DeckSortButtons.
    /// </summary>
    private void settingSortTypeButtons()
    {
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
        Sprite sprite = null;

        GameObject sortTypeGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(SortTypeGroupObjectName).gameObject;
        if (sortTypeGroupObj != null)
        {
            Transform sortTypeButtonTransform = null;
            GameObject sortTypeButtonObject = null;
            GameObject onOffIconObject = null;
            PvPDeckSortTypeComponent deckSortTypeComponent = null;

            int sortTypeButtonNum = SortTypeObjectStartNum;
            do
            {
                sortTypeButtonTransform = sortTypeGroupObj.transform.Find(SortTypeButtonObjectName + sortTypeButtonNum);
                if (sortTypeButtonTransform != null)
                {
                    sortTypeButtonObject = sortTypeButtonTransform.gameObject;

                    onOffIconObject = sortTypeButtonObject.transform.Find(CheckIconObjectName).gameObject;
                    if (onOffIconObject != null)
                    {
                        sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                        onOffIconObject.GetComponent<Image>().sprite = sprite;
                    }

                    sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SortTypeButton));
                    sortTypeButtonObject.GetComponent<Image>().sprite = sprite;

                    deckSortTypeComponent = sortTypeButtonObject.GetComponent<PvPDeckSortTypeComponent>();
                    sortTypeComponentList.Add(deckSortTypeComponent);

                    sortTypeButtonNum++;
                }

                // Once SortTypeButton3 has been collected the counter reaches 4, so at most three
                // buttons enter sortTypeComponentList. Any further SortTypeButtonN children stay
                // as they are.
                if (sortTypeButtonNum == 4)
                {
                    break;
                }
            }
            while (sortTypeButtonTransform != null);
        }

        sprite = null;
        tmpAssetBundle = null;
    }

    /// <summary>
    /// Finds the ascending and descending buttons and keeps references to them for the
    /// set*OrderTypeButton helpers. Each button gets the checker sprite, a localized label and the
    /// white button sprite.
    /// </summary>
    private void settingOrderTypeButtons()
    {
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName) == null)
        {
            return;
        }

        AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
        Sprite sprite = null;

        GameObject orderTypeGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(OrderTypeGroupObjectName).gameObject;
        if (orderTypeGroupObj != null)
        {
            GameObject textObj1 = null;
            GameObject onOffIconObject1 = null;                       
            Text textComp1 = null;            

            ascOrderButton = orderTypeGroupObj.transform.Find(AscOrderButtonObjectName).gameObject;
            if (ascOrderButton != null)
            {
                onOffIconObject1 = ascOrderButton.transform.Find(CheckIconObjectName).gameObject;
                if (onOffIconObject1 != null)
                {
                    sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                    onOffIconObject1.GetComponent<Image>().sprite = sprite;
                }

                textObj1 = ascOrderButton.transform.Find(TextObjectName).gameObject;
                if (textObj1 != null)
                {
                    textComp1 = textObj1.GetComponent<Text>();
                    if (textComp1 != null)
                    {
                        textComp1.text = MC_CommonText.getInstance.Get("SortMenu_Assend");
                    }
                }

                sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OrderTypeButton));
                ascOrderButton.GetComponent<Image>().sprite = sprite;
            }

            descOrderButton = orderTypeGroupObj.transform.Find(DescOrderButtonObjectName).gameObject;
            if (descOrderButton != null)
            {
                onOffIconObject1 = descOrderButton.transform.Find(CheckIconObjectName).gameObject;
                if (onOffIconObject1 != null)
                {
                    sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CheckIcon));
                    onOffIconObject1.GetComponent<Image>().sprite = sprite;
                }

                textObj1 = descOrderButton.transform.Find(TextObjectName).gameObject;
                if (textObj1 != null)
                {
                    textComp1 = textObj1.GetComponent<Text>();
                    if (textComp1 != null)
                    {
                        textComp1.text = MC_CommonText.getInstance.Get("SortMenu_Descend");
                    }
                }

                sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OrderTypeButton));
                descOrderButton.GetComponent<Image>().sprite = sprite;
            }
        }

        sprite = null;
        tmpAssetBundle = null;
    }

    /// <summary>
    /// Sets the OK and Close button sprites and their localized labels. These buttons are looked up
    /// under ButtonGroup without an early-return check on the group.
    /// </summary>
    private void settingButtons()
    {
        AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
        Sprite sprite = null;

        GameObject buttonGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(ButtonGroupObjectName).gameObject;
        if (buttonGroupObj != null)
        {
            GameObject buttonObj = null;  
            Text textComp = null; 
            
            buttonObj = buttonGroupObj.transform.Find(OkButtonObjectName).gameObject;
            if (buttonObj != null)
            {
                sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.OkButton));
                buttonObj.GetComponent<Image>().sprite = sprite;

                // buttonObj is reused for the label child. The Close lookup below therefore starts
                // again from buttonGroupObj rather than from this variable.
                buttonObj = buttonObj.transform.Find(TextObjectName).gameObject;
                if (buttonObj != null)
                {
                    textComp = buttonObj.GetComponent<Text>();
                    if (textComp != null)
                    {
                        textComp.text = MC_CommonText.getInstance.Get(OkButtonTextName);
                    }
                }
            }

            buttonObj = buttonGroupObj.transform.Find(CloseButtonObjectName).gameObject;
            if (buttonObj != null)
            {
                sprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CloseButton));
                buttonObj.GetComponent<Image>().sprite = sprite;

                buttonObj = buttonObj.transform.Find(TextObjectName).gameObject;
                if (buttonObj != null)
                {
                    textComp = buttonObj.GetComponent<Text>();
                    if (textComp != null)
                    {
                        textComp.text = MC_CommonText.getInstance.Get(CloseButtonTextName);
                    }
                }
            }
        }

        sprite = null;
        tmpAssetBundle = null;
    }

    /// <summary>
    /// Closing by clicking the background behaves like Close. Pending choices are not committed,
    /// and the next ShowCardSortWindow reloads the card types and sort settings from their
    /// committed values.
    /// </summary>
    public void OnSortWindowBackgroundClick()
    {
        HideCardSortWindow();
    }

    /// <summary>
    /// Toggles one character in the pending list. Adding is always allowed. Removing first asks
    /// checkCharacterSort, which counts unchecked icons in the UI, so the last checked character
    /// cannot be turned off.
    /// </summary>
    public void OnCardTypeButtonClick(GameObject target)
    {
        PvPDeckTypeComponent cardTypeComponent = target.GetComponent<PvPDeckTypeComponent>();

        if (tempSelectedCardTypeList.Contains(cardTypeComponent.OwnCardType))
        {
            if (checkCharacterSort())
            {
                tempSelectedCardTypeList.Remove(cardTypeComponent.OwnCardType);
                setNotSelectedCardTypeButton(target);
            }
        }
        else
        {
            tempSelectedCardTypeList.Add(cardTypeComponent.OwnCardType);
            setSelectedCardTypeButton(target);
        }
    }

    /// <summary>
    /// Toggles one attribute in the pending list with no minimum count. If every attribute is
    /// deselected, ApplyCardTypeFilter will drop every card and the auto-select fills no slots.
    /// </summary>
    public void OnCardAttributeTypeButtonClick(GameObject target)
    {
        CardAttributeTypeComponent cardAttributeComponent = target.GetComponent<CardAttributeTypeComponent>();

        if (tempSelectedCardAttributeList.Contains(cardAttributeComponent.OwnCardAttributeType))
        {
            tempSelectedCardAttributeList.Remove(cardAttributeComponent.OwnCardAttributeType);
            setNotSelectedCardAttributeTypeButton(target);
        }
        else
        {
            tempSelectedCardAttributeList.Add(cardAttributeComponent.OwnCardAttributeType);
            setSelectedCardAttributeTypeButton(target);
        }
    }

    /// <summary>
    /// Works like a radio group. It unchecks the previously recorded button (on the first click
    /// that reference is null and setCheckIcon ignores it), records the target, copies its
    /// OwnDeckSortType into the pending sort, and checks the target.
    /// </summary>
    public void OnSortTypeButtonClick(GameObject target)
    {
        PvPDeckSortTypeComponent deckSortTypeComponent = target.GetComponent<PvPDeckSortTypeComponent>();

        setNotSelectedSortTypeButton(selectedSortTypeButton);

        selectedSortTypeButton = target;
        tempSelectedSortType = deckSortTypeComponent.OwnDeckSortType;
        setSelectedSortTypeButton(target);
    }

    /// <summary>
    /// Updates both order buttons so that only the ascending one shows its check.
    /// </summary>
    public void OnAscOrderButtonClick()
    {
        tempSelectedSortOrder = SortOrder.Asc;

        setAscOrderTypeButton(true);
        setDescOrderTypeButton(false);
    }

    /// <summary>
    /// Updates both order buttons so that only the descending one shows its check.
    /// </summary>
    public void OnDescOrderButtonClick()
    {
        tempSelectedSortOrder = SortOrder.Desc;

        setAscOrderTypeButton(false);
        setDescOrderTypeButton(true);
    }

    /// <summary>
    /// Commits the pending choices, hides the window and fires the callback. It then auto-builds a
    /// deck: all local cards are filtered and sorted, taken greedily while they fit the cost cap,
    /// up to nine. Their ids are placed into a fixed slot order and passed to
    /// PvPDeckEdit.onDeckAutoSelectOkButtonClick.
    /// </summary>
    public void OnOkButtonClick()
    {
        if (tempSelectedCardTypeList != null)
        {
            // The array is resized to the pending count first, so CopyTo fills it exactly.
            // Example: unchecking Rin from seven types leaves a six-element array with no leftover
            // entries.
            Array.Resize(ref selectedCardTypes, tempSelectedCardTypeList.Count);
            tempSelectedCardTypeList.CopyTo(selectedCardTypes);

            Array.Resize(ref selectedCardAttributeTypes, tempSelectedCardAttributeList.Count);
            tempSelectedCardAttributeList.CopyTo(selectedCardAttributeTypes);

            SelectedSortType = tempSelectedSortType;
            SelectedSortOrder = tempSelectedSortOrder;
        }
        else
        {
            // This branch runs only when Init has not created the pending lists. The filter arrays
            // stay unchanged and the sort falls back to Attack/Desc.
            SelectedSortType = DeckSortType.Attack;
            SelectedSortOrder = SortOrder.Desc;
        }

        HideCardSortWindow();

        if (OnOkButtonClickCallBackAction != null)
        {
            OnOkButtonClickCallBackAction();
        }

        List<UserCard> tmpCardList = new List<UserCard>();
        // Every local L_CARD row becomes a candidate UserCard. If there is no card data, the
        // candidate list is empty and all nine slots stay 0.
        List<L_CARD> cardDatas = MC_LocalData.getInstance.loadData<L_CARD>();
        if (cardDatas != null && cardDatas.Count > 0)
        {
            for (int i = 0; i < cardDatas.Count; i++)
            {
                tmpCardList.Add(new UserCard(cardDatas[i]));
            }
        }

        // Indexing [0] requires at least one U_STATUS row. CARD_COST_MAX from that row caps the
        // summed Cost of the picked cards.
        U_STATUS userStatusData = MC_LocalData.getInstance.loadData<U_STATUS>()[0];
        int setTotalCost = userStatusData.CARD_COST_MAX;        // 合計コスト上限値
        int currentSetTotalCost = 0;                            // 合計コスト現在値
        int currentStetNum = 0;                                 // 現在セットしたカードの数

        List<UserCard> filteredList = ApplyCardTypeFilter(tmpCardList, selectedCardTypes, selectedCardAttributeTypes);
        filteredList = SortCardList(filteredList, SelectedSortType, SelectedSortOrder);
        // These are nine id slots, all starting at 0. Any slot not reached by the loop below keeps
        // 0.
        List<int> filteredIdList = new List<int>(new[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 });

        // 合計コストが設定を超えるまたはフィルターをかけられた枚数と比較して終了
        // ソートの一番目は先頭になる
        foreach (UserCard cardData in filteredList)
        {
            // A card is taken only if it fits in the remaining cost budget. A card that is too
            // expensive is skipped and the scan continues, so cheaper cards later in the sort
            // order can still fill the gap. Example: with a cap of 30 and costs 12, 15, 10, 3, the
            // loop takes 12 (total 12), takes 15 (total 27), skips 10, then takes 3 (total 30) and
            // stops.
            if (setTotalCost >= currentSetTotalCost + cardData.Cost)
            {
                // Maps the pick order to a slot index: the 1st pick goes to slot 0, 2nd to 3, 3rd
                // to 6, 4th to 1, 5th to 2, 6th to 4, 7th to 5, 8th to 7 and 9th to 8. The
                // highest-ranked card after sorting therefore lands in slot 0.
                switch (currentStetNum)
                {
                    case 0: 
                        filteredIdList[0] = cardData.Id;
                        break;
                    case 1: 
                        filteredIdList[3] = cardData.Id;
                        break;
                    case 2: 
                        filteredIdList[6] = cardData.Id;
                        break;
                    case 3: 
                        filteredIdList[1] = cardData.Id;
                        break;
                    case 4: 
                        filteredIdList[2] = cardData.Id;
                        break;
                    case 5: 
                        filteredIdList[4] = cardData.Id;
                        break;
                    case 6: 
                        filteredIdList[5] = cardData.Id;
                        break;
                    case 7: 
                        filteredIdList[7] = cardData.Id;
                        break;
                    case 8: 
                        filteredIdList[8] = cardData.Id;
                        break;
                }

                currentSetTotalCost += cardData.Cost;
                currentStetNum++;
            }

            // The scan ends when the total cost reaches the cap exactly, or when the ninth card
            // has been placed and currentStetNum becomes 9.
            if (currentSetTotalCost >= setTotalCost || currentStetNum > 8)
            {
                break;
            }
        }

        // GetComponentInParent searches this object and its ancestors, so a PvPDeckEdit must sit
        // on this object or above it.
        PvPDeckEdit deckEdit = GetComponentInParent<PvPDeckEdit>();
        deckEdit.onDeckAutoSelectOkButtonClick(filteredIdList);
    }

    public void OnCloseButtonClick()
    {
        HideCardSortWindow();
    }

    /// <summary>
    /// Opens the window. It reloads the pending card types and the pending sort from the committed
    /// values, refreshes the card-type check icons, the sort buttons and both order buttons, and
    /// then activates the window.
    /// </summary>
    public void ShowCardSortWindow()
    {
        tempSelectedCardTypeList.Clear();
        tempSelectedCardTypeList.AddRange(selectedCardTypes);

        tempSelectedSortType = SelectedSortType;
        tempSelectedSortOrder = SelectedSortOrder;

        setCardTypeButtons();
        // setSortTypeButtons also applies DeckSortButtons to each button and points
        // selectedSortTypeButton at the button matching SelectedSortType.
        setSortTypeButtons();
        setAscOrderTypeButton(SelectedSortOrder == SortOrder.Asc);
        setDescOrderTypeButton(SelectedSortOrder == SortOrder.Desc);

        if (DeckSortWindowObj != null)
        {
            DeckSortWindowObj.SetActive(true);
        }
    }

    public void HideCardSortWindow()
    {
        if (DeckSortWindowObj != null)
        {
            DeckSortWindowObj.SetActive(false);
        }
    }

    /// <summary>
    /// Tints the target's Image. A null target or an object without an Image is left as it is.
    /// </summary>
    private void setButtonColor(GameObject target, Color color)
    {
        if (target != null)
        {
            Image backgroundImage = target.GetComponent<Image>();
            if (backgroundImage != null)
            {
                backgroundImage.color = color;
            }

            Button tagetButton = target.GetComponent<Button>();
            if (tagetButton != null)
            {
            }
        }
    }

    /// <summary>
    /// Handles the selected look for card-type, sort-type and order buttons. It shows or hides the
    /// "Checker" child. A target carrying PvPDeckTypeComponent also swaps between its character's
    /// on and off sprites, and one carrying PvPDeckSortTypeComponent swaps between its stat's on
    /// and off sprites. Order buttons carry neither component, so only their checker changes. A
    /// null target is ignored.
    /// </summary>
    private void setCheckIcon(GameObject target, bool enable)
    {                        
        AssetBundle tmpAssetBundle = AssetBundleMng.getInstance.getAssetBundle(UIAssetPath);
        Sprite resourceSprite = new Sprite();

        if (target != null)
        {
            GameObject checkIcon = target.transform.Find(CheckIconObjectName).gameObject;
            if (checkIcon != null)
            {
                // checkCharacterSort reads this active state later, so the visible checker state
                // also serves as the count of selected characters.
                checkIcon.SetActive(enable);
            }

            PvPDeckTypeComponent typeComp = target.GetComponent<PvPDeckTypeComponent>();
            PvPDeckSortTypeComponent sortComp = target.GetComponent<PvPDeckSortTypeComponent>();

            if (typeComp != null)
            {
                string resourceName = string.Empty;
                switch (typeComp.OwnCardType)
                {
                    case CharacterType.Miku:
                        if (enable) {
                            resourceName = ResourceName.MikuIconOn; 
                        } else { 
                            resourceName = ResourceName.MikuIconOff;
                        }
                        break;
                    case CharacterType.Rin:
                        if (enable) {
                            resourceName = ResourceName.RinIconOn;
                        } else {
                            resourceName = ResourceName.RinIconOff;
                        }                        
                        break;
                    case CharacterType.Len:
                        if (enable) {
                            resourceName = ResourceName.LenIconOn;
                        } else {
                            resourceName = ResourceName.LenIconOff;
                        }
                        break;
                    case CharacterType.Meiko:
                        if (enable) {
                            resourceName = ResourceName.MeikoIconOn;
                        } else {
                            resourceName = ResourceName.MeikoIconOff;
                        }                        
                        break;
                    case CharacterType.Luka:
                        if (enable) {
                            resourceName = ResourceName.LukaIconOn;
                        } else {
                            resourceName = ResourceName.LukaIconOff;
                        }                        
                        break;
                    case CharacterType.Kaito:
                        if (enable) {
                            resourceName = ResourceName.KaitoIconOn;
                        } else {
                            resourceName = ResourceName.KaitoIconOff;
                        }                        
                        break;
                    case CharacterType.Unit:
                        if (enable) {
                            resourceName = ResourceName.GroupIconOn;
                        } else {
                            resourceName = ResourceName.GroupIconOff;
                        }                        
                        break;
                    default:
                        break;
                }                

                resourceSprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", resourceName));
                target.GetComponent<Image>().sprite = resourceSprite;
            }

            // Only the Attack, Defense and HP cases pick a sprite name, and each has its own on
            // and off sprites.
            if (sortComp != null) {
                string resourceName = string.Empty;
                switch (sortComp.OwnDeckSortType) {
                    case DeckSortType.Attack :
                        if (enable)
                        {
                            resourceName = ResourceName.AttackIconOn;
                        } else {
                            resourceName = ResourceName.AttackIconOff;
                        }
                        break;
                    case DeckSortType.Defense :
                        if (enable)
                        {
                            resourceName = ResourceName.DefIconOn;
                        } else {
                            resourceName = ResourceName.DefIconOff;
                        }
                        break;
                    case DeckSortType.HP :
                        if (enable)
                        {
                            resourceName = ResourceName.HpIconOn;
                        } else {
                            resourceName = ResourceName.HpIconOff;
                        }
                        break;
                    
                }         
                resourceSprite = tmpAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", resourceName));
                target.GetComponent<Image>().sprite = resourceSprite;
            }
        }
    }

    /// <summary>
    /// Card-type buttons show selection through the checker and the on/off icon swap.
    /// </summary>
    private void setSelectedCardTypeButton(GameObject target)
    {
        setCheckIcon(target, true);
    }

    /// <summary>
    /// Attribute buttons show selection through a white tint, and deselection through the darker
    /// NotSelected colour.
    /// </summary>
    private void setSelectedCardAttributeTypeButton(GameObject target)
    {
        setButtonColor(target, SelectedCardTypeButtonColor);
    }

    private void setNotSelectedCardTypeButton(GameObject target)
    {
        setCheckIcon(target, false);
    }

    private void setNotSelectedCardAttributeTypeButton(GameObject target)
    {
        setButtonColor(target, NotSelectedCardTypeButtonColor);
    }

    /// <summary>
    /// Sets each card-type button from the committed selectedCardTypes array. ShowCardSortWindow
    /// calls it right after copying that array into the pending list, so both agree when the window
    /// opens.
    /// </summary>
    private void setCardTypeButtons()
    {
        if (cardTypeComponentList != null)
        {
            for (int i = 0; i < cardTypeComponentList.Count; i++)
            {
                if (Array.Exists(selectedCardTypes, obj => obj == cardTypeComponentList[i].OwnCardType))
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

    private void setSelectedSortTypeButton(GameObject target)
    {
        setCheckIcon(target, true);
    }

    private void setNotSelectedSortTypeButton(GameObject target)
    {
        setCheckIcon(target, false);
    }

    /// <summary>
    /// Assigns each collected sort button's OwnDeckSortType by index from DeckSortButtons. It hides
    /// buttons with no entry or a None entry, and checks the one matching SelectedSortType while
    /// unchecking the others. OnSortTypeButtonClick reads OwnDeckSortType, so that handler depends
    /// on this method having run through ShowCardSortWindow.
    /// </summary>
    private void setSortTypeButtons()
    {
        if (sortTypeComponentList != null)
        {
            for (int i = 0; i < sortTypeComponentList.Count; i++)
            {
                if (sortTypeComponentList[i] != null)
                {
                    // Example: with DeckSortButtons set to {Attack, None, HP}, the second button
                    // is hidden. With a one-element array, the second and third buttons are
                    // hidden.
                    if (i >= DeckSortButtons.Length || DeckSortButtons[i] == DeckSortType.None)
                    {
                        sortTypeComponentList[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        sortTypeComponentList[i].gameObject.SetActive(true);
                        sortTypeComponentList[i].OwnDeckSortType = DeckSortButtons[i];

                        // If no visible button matches SelectedSortType, selectedSortTypeButton
                        // keeps whatever it held before.
                        if (SelectedSortType == sortTypeComponentList[i].OwnDeckSortType)
                        {
                            selectedSortTypeButton = sortTypeComponentList[i].gameObject;
                            setSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
                        }
                        else
                        {
                            setNotSelectedSortTypeButton(sortTypeComponentList[i].gameObject);
                        }
                    }
                }
            }
        }
    }   

    private void setAscOrderTypeButton(bool isSelected)
    {
        setCheckIcon(ascOrderButton, isSelected);
    }
    private void setDescOrderTypeButton(bool isSelected)
    {
        setCheckIcon(descOrderButton, isSelected);
    }

    /// <summary>
    /// Static label lookup for a sort type. None, and any value not listed, returns an empty
    /// string.
    /// </summary>
    public static string GetDeckSortLabelText(DeckSortType sortType)
    {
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
    /// Maps a sort type to the matching card-view label type. None, and any value not listed, map
    /// to None.
    /// </summary>
    public MC_CardList.CardViewLabelType GetCardViewLabelType(DeckSortType sortType)
    {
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
    /// Returns false to block deselecting a character. It counts IconN children under CardTypeGroup
    /// whose Checker is hidden, and refuses when that count is exactly 6. Example: with Icon1 to
    /// Icon7 and six already unchecked, only the clicked icon is still checked, so the call returns
    /// false and it stays selected. A missing CardTypeGroup also returns false.
    /// </summary>
    private bool checkCharacterSort()
    {
        if (DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName) == null)
        {
            return false;
        }

        int allOffCount = 0;
        int cardTypeObjectNum = CardTypeObjectStartNum;

        GameObject cardTypeGroupObj = DeckSortWindowObj.transform.Find(WindowObjectName).transform.Find(CardTypeGroupObjectName).gameObject;
        if (cardTypeGroupObj != null)
        {
            Transform cardTypeObjectTransform = null;
            
            do
            {
                cardTypeObjectTransform = cardTypeGroupObj.transform.Find(CardTypeObjectName + cardTypeObjectNum);
                if (cardTypeObjectTransform != null)
                {
                    GameObject checkIcon = cardTypeObjectTransform.transform.Find(CheckIconObjectName).gameObject;
                    if (!checkIcon.activeSelf)
                    {
                        allOffCount ++;
                    }                
                    cardTypeObjectNum++;
                }
            }
            while (cardTypeObjectTransform != null); 
        }

        if (allOffCount == 6)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Describes one sort key and its direction. sortCardList consumes an array of these in index
    /// order, with each later entry breaking ties left by the earlier ones.
    /// </summary>
    public class DeckSortData
    {
        public DeckSortType SortType;
        public SortOrder Order;
    }
}
