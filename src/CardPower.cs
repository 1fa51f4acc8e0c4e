/*
 * Drives a page where one card, held in the static mixCardData, has its attack, defense and HP
 * raised by spending three kinds of owned items. The card list hands the card over through
 * SetCardData, and then Init wires the UI. Init reads owned item rows from MC_LocalData and the
 * card's current adds from MC_GameData.dicL_CardPower. Tapping an item slot opens a slider window.
 * Moving the slider previews the stat and records a live count in dicGpList, which drives the gold
 * cost. OK commits that count to dicMaterialList. The footer mix button checks the counts and the
 * player's gold, then opens a confirm dialog. onWindowClick turns dicMaterialList into
 * "itemId,count" strings and sends PowerUserCardAPI. On success, resultCardMix shows the result
 * and replaces mixCardData with the updated card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardPower : PageBase
{

    // Homeコンポーネントの格納場所
    private Home cHome;
    /// <summary>
    /// Start subscribes OnEndTap to this footer's callback and OnDestroy clears it, so the footer
    /// holds no callback into a destroyed page.
    /// </summary>
    private Footer cFooter;
    /// <summary>
    /// While true, Init keeps the material slots as they are instead of redrawing them. Start,
    /// OnHeaderBackButtonClick and onCardSelectFooterOkButtonClick set it back to false.
    /// </summary>
    public bool bIsBack;

    // 一覧表示画面
    private MC_CardList mCardList;

    // 素材カード番号
    private int nMaterialId;

    // 素材カード価値
    private int nMaterialValue;

    // 素材カード価値最大値
    private int nMaxValue;

    // 画面オブジェクト
    private GameObject CardListObj;
    /// <summary>
    /// Instantiated from the CardDetail prefab on the first long press of the boosted card, then
    /// kept and reactivated on later presses.
    /// </summary>
    private GameObject CardDetailObj;
    /// <summary>
    /// Created from the CardPowerResult prefab under UI_Canvas the first time resultCardMix runs,
    /// then reused for every later result.
    /// </summary>
    private GameObject CardPowerResultObj;
    /// <summary>
    /// Holds the footer found by the name "CardMixFooter" in Init. It contains the mix button, the
    /// reset button and the expense panel, and TurnOn/TurnOffCardMixFooter toggle it.
    /// </summary>
    private GameObject CardPowerFooter;
    private Text cardPowerUntilLevelUpValueLabel;
    /// <summary>
    /// Init takes this from the footer's Expense/Value child. SetCardMixExpenseValue writes the
    /// gold cost here whenever setFooterLabel recomputes it.
    /// </summary>
    private Text cardPowerExpenseValueLabel;
    private Text cardPowerGetExpValueLabel;
    private Text cardPowerLvOnExpBarTextLabel;
    private Text cardPowerLvOnExpBarValueLabel;
    private Text cardPowerExpOnExpBarBaseValueLabel;
    private Slider cardPowerExpSlider;
    /// <summary>
    /// Holds the slider window named "SelectWindow". It is looked up only while still null and is
    /// then cached, because Init deactivates it and GameObject.Find does not return inactive
    /// objects.
    /// </summary>
    private GameObject CardPowerWindowObj;
    /// <summary>
    /// Both footer buttons are made non-interactable while the select window is open, so a mix or
    /// reset cannot run in the middle of an edit. CloseSelectWindow and SetSelectWindow re-enable
    /// them.
    /// </summary>
    private GameObject MixCardButtonObj;
    private GameObject ResetButtonObj;
    public GameObject PowerCard;
    /// <summary>
    /// Start overwrites this public field with the object named "MaterialCards". Its "Cards" child
    /// holds the three item slots that Init and SetMaterialCard address.
    /// </summary>
    public GameObject MaterialCards;

    // 育成カード位置のカード
    private CardSprite powerCardSpriteComponent;

    // 各ステータステキスト
    private Text levelValueLabel;
    private Text attackValueLabel;
    private Text defenseValueLabel;
    private Text hpValueLabel;
    /// <summary>
    /// Each Fade label's parent carries the Animator, CanvasGroup and MC_UI_Point used by
    /// setFadeAnimation. The Value child shows the red "(+ n)" text for pending and applied points.
    /// </summary>
    private Text attackFadeValueLabel;
    private Text defenseFadeValueLabel;
    private Text hpFadeValueLabel;
    /// <summary>
    /// Shows the points still left for that stat, computed as nMaxValue * 10 minus the total add.
    /// It is written only when the matching animation flag is set.
    /// </summary>
    private Text attackPowerValueLabel;
    private Text defensePowerValueLabel;
    private Text hpPowerValueLabel;
    private Text expValueLabel;
    private Text costValueLabel;
    private Text skillValueLabel;

    // アニメーション処理
    private bool bAttackAnimation;
    /// <summary>
    /// One flag per stat, set when that stat has a nonzero applied or previewed add. setAnimation
    /// reads all three at once to switch each Fade group on or off.
    /// </summary>
    private bool bdefenseAnimation;
    private bool bhpAnimation;
    private GameObject powerCardAnime;

    // Key
    public struct ResourceName
    {
        /// <summary>
        /// Each constant is an asset name without its ".png" extension. Init loads the same names
        /// through string.Format("{0}.png", ...) using literal strings.
        /// </summary>
        public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";
        public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";
        public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";
        public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";
        public const string FooterBackground = "_UI_Dialog_S_Background";
        public const string CardEnhanceCardCostDetailBackground = "Card_Enhance_Card_CostDetail_Background";
        public const string CardNoSelectBackgroundS = "Card_NoSelect_Background_S";
        public const string IconSongScore = "Icon_song_score";
        public const string IconDefenseScore = "Icon_defense_score";
        public const string IconHpScore = "Icon_hp_score";
        public const string CardTabOn = "card_tab_on";
        public const string CardTabOff = "card_tab_off";
        public const string SozaiTabOn = "sozai_tab_on";
        public const string SozaiTabOff = "sozai_tab_off";
        public const string PlusBtn = "plus_btn";
        public const string MinusBtn = "minus_btn";
        public const string ItemNumberBg = "item_number_bg";
        public const string SozaiBg = "sozai_bg";
        public const string SozaiBg2 = "sozai_bg2";
    }

    /// <summary>
    /// Static, so the chosen card survives page rebuilds and is shared by every instance. Init,
    /// SetMixCard, the slider handlers and the footer actions dereference it without checking for
    /// null, so SetCardData must run before any of them.
    /// </summary>
    private static UserCard mixCardData = null;
    private const int selectCardMax = 20;
    /// <summary>
    /// Set on the first OnBackButtonClick and never cleared in this class, so the
    /// clear-and-restore-scroll work runs only once per page instance.
    /// </summary>
    private bool isBackButton;
    /// <summary>
    /// Set in OnDestroy so that a late footer tap does not try to destroy this page or the card
    /// list a second time.
    /// </summary>
    private bool isDestroy;
    private const string UiAssetPath = "uiparts";
    private const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";
    private const string prefabCardPowerResult = "Graphics/Card/Prefab/CardPowerResult";
    /// <summary>
    /// Committed item counts keyed by item id, seeded with 0 for 0x321, 0x322 and 0x323 in Init.
    /// SetSelectWindow writes to it, slot "Num" labels show it, and onWindowClick sends it to the
    /// server.
    /// </summary>
    private Dictionary<int, int> dicMaterialList = new Dictionary<int, int>();
    /// <summary>
    /// Live counts per item id, written on every ChangeSliderValue call before OK commits anything.
    /// setFooterLabel and the over-budget check price the boost from this dictionary, not from
    /// dicMaterialList.
    /// </summary>
    private Dictionary<int, int> dicGpList = new Dictionary<int, int>();
    /// <summary>
    /// Points already applied per item id, divided by 10. For example, an ATT_ADD of 150 stores 15.
    /// The slider cap subtracts this value from nMaxValue, and the previews multiply it back by 10.
    /// </summary>
    private Dictionary<int, int> dicCardPowerList = new Dictionary<int, int>();
    /// <summary>
    /// Rows of owned items, keeping only the three boost item ids. NUM is the owned count that caps
    /// the slider and is shown as "x n" on each slot.
    /// </summary>
    private Dictionary<int, L_ITEM_LIST> dicL_ItemList = new Dictionary<int, L_ITEM_LIST>();
    /// <summary>
    /// Card list scroll position saved by onCardSelectFooterOkButtonClick. setEnableCardList
    /// restores it after rebuilding the list.
    /// </summary>
    private float value = 1f;
    private int canSelectCardMax = 20;

    public CardPower()
    {
    }

    // Use this for initialization
    private void Start()
    {
        this.isDestroy = false;
        this.bIsBack = false;
        this.cHome = base.GetComponentInParent<Home>();
        // The footer's end-tap callback is pointed at OnEndTap, so leaving through the footer
        // destroys this page and the card list together.
        this.cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        this.cFooter.onEndTap = new Footer.OnEndTapCallback(this.OnEndTap);
        this.CardListObj = GameObject.Find("CardList");
        this.MaterialCards = GameObject.Find("MaterialCards");
        this.mCardList = this.CardListObj.GetComponent<MC_CardList>();
        // Registers the "MC_SP_Mission" sprite set under the GAME load type. Init later fetches
        // the plus and minus button sprites from it, so Start must run before Init.
        Singleton<GX_Sprite>.getInstance.add("MC_SP_Mission", Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAssetWithSubAssets<Sprite>("MC_SP_Mission"), GX_Sprite.E_LOAD_TYPE.GAME);
        // The footer message nests one localized text inside another. "CardPower_FooterInfo" fills
        // the argument of "Message_Card_FooterInfo".
        this.mCardList.SetCardInfoFooterMessage(Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo", new string[] { Singleton<MC_CommonText>.getInstance.Get("CardPower_FooterInfo", new string[0]) }));
        Text titleText = GameObject.Find("NavigationBar").transform.Find("Text").GetComponent<Text>();
        titleText.text = Singleton<MC_CommonText>.getInstance.Get("Title_CardPower", new string[0]);
    }

    // Update is called once per frame
    private void Update()
    {
        // DRAW moves to CONNECTING, CONNECTING moves to WAIT on the next frame, and WAIT does
        // nothing. So a page put in DRAW settles in WAIT two frames later. HIDE becomes NONE once
        // isPartsAnimComplete reports true.
        switch (this.ePhase)
        {
            case PageBase.E_PHASE.CONNECTING:
                this._updateConnecting();
                break;

            case PageBase.E_PHASE.WAIT:
                this._updateWait();
                break;

            case PageBase.E_PHASE.ACT_IN:
                this.updateActIn();
                break;

            case PageBase.E_PHASE.DRAW:
                this.ePhase = PageBase.E_PHASE.CONNECTING;
                break;

            case PageBase.E_PHASE.ACT_OUT:
                this.updateActOut();
                break;

            case PageBase.E_PHASE.HIDE:
                if (this.isPartsAnimComplete())
                {
                    this.ePhase = PageBase.E_PHASE.NONE;
                }
                break;
        }
    }

    private void OnDestroy()
    {
        // Detaching the callback first keeps the footer from calling OnEndTap on this destroyed
        // component.
        this.cFooter.onEndTap = null;
        this.isDestroy = true;
    }

    public void Init()
    {
        GameObject materialCard;
        Transform cardTransform;
        GameObject child;
        // Every dictionary is recreated and reseeded with zeros. So re-entering Init drops any
        // uncommitted or committed selection from an earlier visit, and dicL_ItemList.Add below
        // cannot collide with old keys.
        this.dicL_ItemList = new Dictionary<int, L_ITEM_LIST>();
        this.dicMaterialList = new Dictionary<int, int>();
        this.dicMaterialList.Add(0x321, 0);
        this.dicMaterialList.Add(0x322, 0);
        this.dicMaterialList.Add(0x323, 0);
        this.dicGpList = new Dictionary<int, int>();
        this.dicGpList.Add(0x321, 0);
        this.dicGpList.Add(0x322, 0);
        this.dicGpList.Add(0x323, 0);
        this.dicCardPowerList = new Dictionary<int, int>();
        this.dicCardPowerList.Add(0x321, 0);
        this.dicCardPowerList.Add(0x322, 0);
        this.dicCardPowerList.Add(0x323, 0);
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        // Wires a long press on the boosted card's graphic to onMixCardLongTap. onLongTap removes
        // old listeners first, so repeated Init calls leave one handler.
        this.onLongTap(GameObject.Find("CardGraphicSprite"));
        GameObject navigationBar = this.gameObject.transform.Find("NavigationBar").gameObject;
        AssetBundle bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        // Each sprite replaces the current image only when the bundle actually contains it. A
        // missing asset leaves the prefab's own sprite in place.
        Sprite sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if (sprite != null)
        {
            navigationBar.GetComponent<Image>().sprite = sprite;
        }
        navigationBar.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Title_ConfirmCardPower", new string[0]);
        GameObject backButton = navigationBar.transform.Find("BackButton").gameObject;
        sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (sprite != null)
        {
            backButton.GetComponent<Image>().sprite = sprite;
        }
        // The card list's OK action comes back to onCardSelectFooterOkButtonClick, which re-enters
        // Init.
        this.mCardList.OnCardSelectOkButtonClickAction = new Action(this.onCardSelectFooterOkButtonClick);
        // On a fresh entry the three slots are redrawn for indices 0 to 2. They show the zero
        // counts just seeded in dicMaterialList.
        if (!this.bIsBack)
        {
            this.ClearMaterialCards();
            for (int i = 0; i < 3; i++)
            {
                this.SetMaterialCard(i);
            }
        }
        // The block handles seven rows, from Level to Skill, in the same way. Each gets a
        // localized heading, its Value label is cached for the setmixCard* methods, and it gets
        // the shared CostDetail background.
        GameObject cardDataTexts = GameObject.Find("CardDataTexts");
        if (cardDataTexts != null)
        {
            child = cardDataTexts.transform.Find("Level").gameObject;
            if (child != null)
            {
                Text levelText = child.transform.Find("Text").GetComponent<Text>();
                if (levelText != null)
                {
                    levelText.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead", new string[0]);
                }
                this.levelValueLabel = child.transform.Find("Value").GetComponent<Text>();
                Image levelImage = child.GetComponent<Image>();
                if (levelImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    levelImage.sprite = sprite;
                }
            }
            child = cardDataTexts.transform.Find("Attack").gameObject;
            if (child != null)
            {
                Text attackText = child.transform.Find("Text").GetComponent<Text>();
                if (attackText != null)
                {
                    attackText.text = Singleton<MC_CommonText>.getInstance.Get("Attack", new string[0]);
                }
                this.attackValueLabel = child.transform.Find("Value").GetComponent<Text>();
                // The stat rows also have a Fade child whose Value and PowerValue labels show the
                // "(+ n)" add and the remaining points.
                this.attackFadeValueLabel = child.transform.Find("Fade").transform.Find("Value").GetComponent<Text>();
                this.attackPowerValueLabel = child.transform.Find("Fade").transform.Find("PowerValue").GetComponent<Text>();
                Image attackImage = child.GetComponent<Image>();
                if (attackImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    attackImage.sprite = sprite;
                }
            }
            child = cardDataTexts.transform.Find("Defense").gameObject;
            if (child != null)
            {
                Text defenseText = child.transform.Find("Text").GetComponent<Text>();
                if (defenseText != null)
                {
                    defenseText.text = Singleton<MC_CommonText>.getInstance.Get("Defense", new string[0]);
                }
                this.defenseValueLabel = child.transform.Find("Value").GetComponent<Text>();
                this.defenseFadeValueLabel = child.transform.Find("Fade").transform.Find("Value").GetComponent<Text>();
                this.defensePowerValueLabel = child.transform.Find("Fade").transform.Find("PowerValue").GetComponent<Text>();
                Image defenseImage = child.GetComponent<Image>();
                if (defenseImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    defenseImage.sprite = sprite;
                }
            }
            child = cardDataTexts.transform.Find("HP").gameObject;
            if (child != null)
            {
                Text hpText = child.transform.Find("Text").GetComponent<Text>();
                if (hpText != null)
                {
                    hpText.text = Singleton<MC_CommonText>.getInstance.Get("HP", new string[0]);
                }
                this.hpValueLabel = child.transform.Find("Value").GetComponent<Text>();
                this.hpFadeValueLabel = child.transform.Find("Fade").transform.Find("Value").GetComponent<Text>();
                this.hpPowerValueLabel = child.transform.Find("Fade").transform.Find("PowerValue").GetComponent<Text>();
                Image hpImage = child.GetComponent<Image>();
                if (hpImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    hpImage.sprite = sprite;
                }
            }
            child = cardDataTexts.transform.Find("Exp").gameObject;
            if (child != null)
            {
                Text expText = child.transform.Find("Text").GetComponent<Text>();
                if (expText != null)
                {
                    expText.text = Singleton<MC_CommonText>.getInstance.Get("Exp", new string[0]);
                }
                this.expValueLabel = child.transform.Find("Value").GetComponent<Text>();
                Image expImage = child.GetComponent<Image>();
                if (expImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    expImage.sprite = sprite;
                }
            }
            child = cardDataTexts.transform.Find("Cost").gameObject;
            if (child != null)
            {
                Text costText = child.transform.Find("Text").GetComponent<Text>();
                if (costText != null)
                {
                    costText.text = Singleton<MC_CommonText>.getInstance.Get("CostJP", new string[0]);
                }
                this.costValueLabel = child.transform.Find("Value").GetComponent<Text>();
                Image costImage = child.GetComponent<Image>();
                if (costImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    costImage.sprite = sprite;
                }
            }
            child = cardDataTexts.transform.Find("Skill").gameObject;
            if (child != null)
            {
                Text skillText = child.transform.Find("Text").GetComponent<Text>();
                if (skillText != null)
                {
                    skillText.text = Singleton<MC_CommonText>.getInstance.Get("SkillLevel", new string[0]);
                }
                this.skillValueLabel = child.transform.Find("Value").GetComponent<Text>();
                Image skillImage = child.GetComponent<Image>();
                if (skillImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
                    skillImage.sprite = sprite;
                }
            }
        }
        // The CardSprite must be cached before SetMixCard runs, because SetMixCard does nothing
        // while powerCardSpriteComponent is null.
        child = GameObject.Find("CardData").transform.Find("CardGraphicSprite").gameObject;
        if (child != null)
        {
            this.powerCardSpriteComponent = child.GetComponentInChildren<CardSprite>();
        }
        // SetMixCard also sets nMaxValue from the card's limit break count. The slider max
        // assigned further down depends on it, so this call has to come first.
        if (mixCardData != null)
        {
            this.SetMixCard(mixCardData);
        }
        if (this.MaterialCards != null)
        {
            child = this.MaterialCards.gameObject;
            if (child != null)
            {
                Image materialCardsImage = child.GetComponent<Image>();
                if (materialCardsImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sozai_bg"));
                    materialCardsImage.sprite = sprite;
                }
            }
        }
        this.CardPowerFooter = GameObject.Find("CardMixFooter");
        if (this.CardPowerFooter != null)
        {
            child = this.CardPowerFooter.transform.Find("Background").gameObject;
            if (child != null)
            {
                Image footerBackgroundImage = child.GetComponent<Image>();
                if (footerBackgroundImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
                    footerBackgroundImage.sprite = sprite;
                }
            }
            child = this.CardPowerFooter.transform.Find("MixCardButton").gameObject;
            this.MixCardButtonObj = child;
            if (child != null)
            {
                Image mixButtonImage = child.GetComponent<Image>();
                if (mixButtonImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
                    mixButtonImage.sprite = sprite;
                }
                child = child.transform.Find("Text").gameObject;
                if (child != null)
                {
                    Text mixButtonText = child.GetComponent<Text>();
                    if (mixButtonText != null)
                    {
                        mixButtonText.text = Singleton<MC_CommonText>.getInstance.Get("CardPower_FooterButton", new string[0]);
                    }
                }
            }
            child = this.CardPowerFooter.transform.Find("ResetButton").gameObject;
            this.ResetButtonObj = child;
            if (child != null)
            {
                Image resetButtonImage = child.GetComponent<Image>();
                if (resetButtonImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_No"));
                    resetButtonImage.sprite = sprite;
                }
                child = child.transform.Find("Text").gameObject;
                if (child != null)
                {
                    Text resetButtonText = child.GetComponent<Text>();
                    if (resetButtonText != null)
                    {
                        resetButtonText.text = Singleton<MC_CommonText>.getInstance.Get("Reset", new string[0]);
                    }
                }
            }
            Transform expense = this.CardPowerFooter.transform.Find("Expense");
            if (expense != null)
            {
                child = expense.transform.Find("Background").gameObject;
                if (child != null)
                {
                    Image expenseBackgroundImage = child.GetComponent<Image>();
                    if (expenseBackgroundImage != null)
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_Cost_Frame"));
                        expenseBackgroundImage.sprite = sprite;
                    }
                }
                child = expense.transform.Find("Coin").gameObject;
                if (child != null)
                {
                    Image coinImage = child.GetComponent<Image>();
                    if (coinImage != null)
                    {
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_Icon_Coin"));
                        coinImage.sprite = sprite;
                    }
                    child = expense.transform.Find("Value").gameObject;
                    if (child != null)
                    {
                        this.cardPowerExpenseValueLabel = child.GetComponent<Text>();
                    }
                }
            }
        }
        // The expense label is reset to "0", and then setFooterLabel recomputes it from dicGpList.
        // All counts were just zeroed, so it also shows 0 and pushes 0 to the card list footer.
        GameObject footer = GameObject.Find("CardMixFooter");
        if (footer != null)
        {
            child = footer.transform.Find("Expense").gameObject;
            if (child != null)
            {
                child = child.transform.Find("Value").gameObject;
                if (child != null)
                {
                    Text expenseText = child.GetComponent<Text>();
                    if (expenseText != null)
                    {
                        expenseText.text = Convert.ToString(0);
                    }
                }
            }
            this.setFooterLabel();
        }
        // Only the first Init finds the window. Later calls reuse the cached reference, since the
        // window is inactive by then.
        if (this.CardPowerWindowObj == null)
        {
            this.CardPowerWindowObj = GameObject.Find("SelectWindow");
        }
        if (this.CardPowerWindowObj != null)
        {
            child = this.CardPowerWindowObj.gameObject;
            if (child != null)
            {
                Image windowImage = child.GetComponent<Image>();
                if (windowImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sozai_bg2"));
                    windowImage.sprite = sprite;
                }
            }
            // These two sprites come from the "MC_SP_Mission" set that Start registered.
            this.CardPowerWindowObj.transform.Find("MinusBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "button_minus.png");
            this.CardPowerWindowObj.transform.Find("PlusBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Mission", "button_plus.png");
            child = this.CardPowerWindowObj.transform.Find("CancelButton").gameObject;
            if (child != null)
            {
                Image cancelButtonImage = child.GetComponent<Image>();
                if (cancelButtonImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_No"));
                    cancelButtonImage.sprite = sprite;
                }
                child = child.transform.Find("Text").gameObject;
                if (child != null)
                {
                    Text cancelButtonText = child.GetComponent<Text>();
                    if (cancelButtonText != null)
                    {
                        cancelButtonText.text = Singleton<MC_CommonText>.getInstance.Get("Cancel", new string[0]);
                    }
                }
            }
            child = this.CardPowerWindowObj.transform.Find("OKButton").gameObject;
            if (child != null)
            {
                Image okButtonImage = child.GetComponent<Image>();
                if (okButtonImage != null)
                {
                    sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
                    okButtonImage.sprite = sprite;
                }
                child = child.transform.Find("Text").gameObject;
                if (child != null)
                {
                    Text okButtonText = child.GetComponent<Text>();
                    if (okButtonText != null)
                    {
                        okButtonText.text = Singleton<MC_CommonText>.getInstance.Get("OK", new string[0]);
                    }
                }
            }
            if (mixCardData != null)
            {
                // Loads the boosted card's own image by its Id with empty path and name.
                // ShowSelectWindow later replaces the image with the tapped item's asset.
                this.CardPowerWindowObj.transform.Find("Image").GetComponent<MC_ImageLoader>().setup_assetBundle(mixCardData.Id, string.Empty, string.Empty);
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().maxValue = this.nMaxValue;
            }
        }
        // With a null filter every owned item row is loaded, and only the three boost ids are
        // kept. A duplicate ITEM_ID within one load would make Dictionary.Add throw.
        List<L_ITEM_LIST> itemList = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(null, MC_LocalData.E_CONDITION.AND);
        if (itemList != null)
        {
            for (int j = 0; j < itemList.Count; j++)
            {
                if (((itemList[j].ITEM_ID == 0x321) || (itemList[j].ITEM_ID == 0x322)) || (itemList[j].ITEM_ID == 0x323))
                {
                    this.dicL_ItemList.Add(itemList[j].ITEM_ID, itemList[j]);
                }
            }
        }
        // If the card has no entry in dicL_CardPower, dicCardPowerList stays at 0 and the fresh
        // L_CARD_POWER is used for the slot checks below. Integer division drops the remainder, so
        // an ATT_ADD of 155 stores 15.
        L_CARD_POWER l_card_power = new L_CARD_POWER();
        if (Singleton<MC_GameData>.getInstance.dicL_CardPower.ContainsKey(Convert.ToString(mixCardData.Id)))
        {
            l_card_power = Singleton<MC_GameData>.getInstance.dicL_CardPower[Convert.ToString(mixCardData.Id)];
            this.dicCardPowerList[0x321] = l_card_power.ATT_ADD / 10;
            this.dicCardPowerList[0x322] = l_card_power.DEF_ADD / 10;
            this.dicCardPowerList[0x323] = l_card_power.HP_ADD / 10;
        }
        // Slots are found by the names "801", "802", "803" and so on until one is missing. Each
        // name is parsed to an item id, and k = 1, 2, 3 selects the attack, defense and HP checks.
        // A slot with no owned-item row keeps its earlier color, interactable state and listener.
        GameObject cards = this.MaterialCards.transform.Find("Cards").gameObject;
        if (cards != null)
        {
            for (int k = 1; (cardTransform = cards.transform.Find("80" + Convert.ToString(k))) != null; k++)
            {
                materialCard = cardTransform.gameObject;
                int itemId = int.Parse("80" + k);
                if (this.dicL_ItemList.ContainsKey(itemId))
                {
                    GameObject countObject = materialCard.transform.Find("Count").gameObject;
                    countObject.GetComponent<Text>().text = "x " + Convert.ToString(this.dicL_ItemList[itemId].NUM);
                    switch (k)
                    {
                        case 1:
                            // The slot is greyed to half-transparent grey and made
                            // non-interactable when the stored add equals 0x3e8 (1000) or none are
                            // owned. Otherwise it is enabled and its click is wired to
                            // onMaterialCardTap.
                            if ((l_card_power.ATT_ADD == 0x3e8) || (this.dicL_ItemList[itemId].NUM == 0))
                            {
                                materialCard.GetComponent<Image>().color = new Color32(0x80, 0x80, 0x80, 0x80);
                                materialCard.GetComponent<Button>().interactable = false;
                            }
                            else
                            {
                                materialCard.SetActive(true);
                                materialCard.GetComponent<Image>().color = new Color32(0xff, 0xff, 0xff, 0xff);
                                materialCard.GetComponent<Button>().interactable = true;
                                this.onShortTap(materialCard);
                            }
                            break;

                        case 2:
                            if ((l_card_power.DEF_ADD == 0x3e8) || (this.dicL_ItemList[itemId].NUM == 0))
                            {
                                materialCard.GetComponent<Image>().color = new Color32(0x80, 0x80, 0x80, 0x80);
                                materialCard.GetComponent<Button>().interactable = false;
                            }
                            else
                            {
                                materialCard.SetActive(true);
                                materialCard.GetComponent<Image>().color = new Color32(0xff, 0xff, 0xff, 0xff);
                                materialCard.GetComponent<Button>().interactable = true;
                                this.onShortTap(materialCard);
                            }
                            break;

                        case 3:
                            if ((l_card_power.HP_ADD == 0x3e8) || (this.dicL_ItemList[itemId].NUM == 0))
                            {
                                materialCard.GetComponent<Image>().color = new Color32(0x80, 0x80, 0x80, 0x80);
                                materialCard.GetComponent<Button>().interactable = false;
                            }
                            else
                            {
                                materialCard.SetActive(true);
                                materialCard.GetComponent<Image>().color = new Color32(0xff, 0xff, 0xff, 0xff);
                                materialCard.GetComponent<Button>().interactable = true;
                                this.onShortTap(materialCard);
                            }
                            break;
                    }
                }
            }
        }
        // The slider window starts hidden. It opens only through ShowSelectWindow when a slot is
        // tapped.
        if (this.CardPowerWindowObj != null)
        {
            this.CardPowerWindowObj.SetActive(false);
        }
        // When all three adds in MC_GameData.cL_CardPower equal 0x3e8, that record is replaced
        // with a new L_CARD_POWER and the page returns as if the header back button were pressed.
        if (((Singleton<MC_GameData>.getInstance.cL_CardPower.ATT_ADD == 0x3e8) && (Singleton<MC_GameData>.getInstance.cL_CardPower.DEF_ADD == 0x3e8)) && (Singleton<MC_GameData>.getInstance.cL_CardPower.HP_ADD == 0x3e8))
        {
            Singleton<MC_GameData>.getInstance.cL_CardPower = new L_CARD_POWER();
            this.OnHeaderBackButtonClick();
        }
    }

    public void ShowSelectWindow()
    {
        // The indexer needs an owned-item row for nMaterialId and throws KeyNotFoundException
        // without one. Init wires slot clicks only for slots that have such a row.
        int ownedCount = this.dicL_ItemList[this.nMaterialId].NUM;
        this.CardPowerWindowObj.SetActive(true);
        this.MixCardButtonObj.GetComponent<Button>().interactable = false;
        this.ResetButtonObj.GetComponent<Button>().interactable = false;
        // The slider max is the smaller of the owned count and the points still free. For example,
        // with nMaxValue 20 and 15 already used, owning 10 gives a max of 5, while owning 3 gives
        // 3. The slider starts at the committed count.
        if (this.dicCardPowerList.ContainsKey(this.nMaterialId))
        {
            if (this.dicMaterialList.ContainsKey(this.nMaterialId))
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value = this.dicMaterialList[this.nMaterialId];
            }
            else
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value = 0f;
            }
            if (ownedCount >= (this.nMaxValue - this.dicCardPowerList[this.nMaterialId]))
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().maxValue = this.nMaxValue - this.dicCardPowerList[this.nMaterialId];
            }
            else
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().maxValue = ownedCount;
            }
        }
        else
        {
            if (this.dicMaterialList.ContainsKey(this.nMaterialId))
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value = this.dicMaterialList[this.nMaterialId];
            }
            else
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value = 0f;
            }
            if (ownedCount >= this.nMaxValue)
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().maxValue = this.nMaxValue;
            }
            else
            {
                this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().maxValue = ownedCount;
            }
        }
        // Replaces the card image set in Init with the tapped item's asset. The path is
        // lower-cased before loading.
        if (this.dicL_ItemList.ContainsKey(this.nMaterialId))
        {
            this.CardPowerWindowObj.transform.Find("Image").GetComponent<MC_ImageLoader>().setup_assetBundle(0, this.dicL_ItemList[this.nMaterialId].ASSET_PATH.ToLower(), this.dicL_ItemList[this.nMaterialId].ASSET_NAME);
        }
        // Called directly so the value label, the stat preview and dicGpList match the restored
        // slider value before the window is used.
        this.ChangeSliderValue();
        this.setFooterLabel();
        this.setAnimation();
    }

    public void CloseSelectWindow()
    {
        // Cancel puts the slider back to the committed count. dicMaterialList is not changed, and
        // setFooterLabel re-prices from dicGpList as it now stands.
        if (this.dicMaterialList.ContainsKey(this.nMaterialId))
        {
            this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value = this.dicMaterialList[this.nMaterialId];
        }
        this.CardPowerWindowObj.SetActive(false);
        this.MixCardButtonObj.GetComponent<Button>().interactable = true;
        this.ResetButtonObj.GetComponent<Button>().interactable = true;
        this.setFooterLabel();
    }

    public void SetSelectWindow()
    {
        this.MixCardButtonObj.GetComponent<Button>().interactable = true;
        this.ResetButtonObj.GetComponent<Button>().interactable = true;
        // The slider's float value is truncated to int and committed as this item's count.
        this.nMaterialValue = (int) this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value;
        if (this.dicMaterialList.ContainsKey(this.nMaterialId))
        {
            this.dicMaterialList[this.nMaterialId] = this.nMaterialValue;
        }
        this.CardPowerWindowObj.SetActive(false);
        int index = 0;
        // Maps the item id back to its slot position 0, 1 or 2 for SetMaterialCard. An unknown id
        // leaves index 0, so slot 0 is redrawn.
        switch (this.nMaterialId)
        {
            case 0x321:
                index = 0;
                break;

            case 0x322:
                index = 1;
                break;

            case 0x323:
                index = 2;
                break;
        }
        this.SetMaterialCard(index);
        this.setFooterLabel();
    }

    /// <summary>
    /// Slider change handler. It records the count for cost in dicGpList and previews the stat.
    /// Each item adds 10 points. Example: Attack 500 with 15 already applied and count 5 shows 550
    /// and "(+ 200)".
    /// </summary>
    public void ChangeSliderValue()
    {
        // Nothing is previewed unless the window has a "Value" child, but setFooterLabel and
        // setAnimation below still run.
        if (this.CardPowerWindowObj.transform.Find("Value") != null)
        {
            int count = (int) this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>().value;
            if (this.dicGpList.ContainsKey(this.nMaterialId))
            {
                this.dicGpList[this.nMaterialId] = count;
            }
            this.CardPowerWindowObj.transform.Find("Value").GetComponent<Text>().text = Convert.ToString(count);
            switch (this.nMaterialId)
            {
                case 0x321:
                    // The base label shows the card's stat plus only the new count. The "(+ n)"
                    // text shows applied and new points together, both as count × 10.
                    this.setmixCardAttackValue(mixCardData.Attack + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    // The stat animates if either the new count or the already-applied points are
                    // nonzero. With count 0 and nothing applied, the Fade group is switched off.
                    if ((count != 0) || (this.dicCardPowerList[this.nMaterialId] != 0))
                    {
                        this.bAttackAnimation = true;
                    }
                    else
                    {
                        this.bAttackAnimation = false;
                    }
                    if (this.bAttackAnimation)
                    {
                        this.setmixCardAttackPowerValue(mixCardData.Attack + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    }
                    break;

                case 0x322:
                    this.setmixCardDefenseValue(mixCardData.Defense + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    if ((count != 0) || (this.dicCardPowerList[this.nMaterialId] != 0))
                    {
                        this.bdefenseAnimation = true;
                    }
                    else
                    {
                        this.bdefenseAnimation = false;
                    }
                    if (this.bdefenseAnimation)
                    {
                        this.setmixCardDefensePowerValue(mixCardData.Defense + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    }
                    break;

                case 0x323:
                    this.setmixCardHpValue(mixCardData.Hp + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    if ((count != 0) || (this.dicCardPowerList[this.nMaterialId] != 0))
                    {
                        this.bhpAnimation = true;
                    }
                    else
                    {
                        this.bhpAnimation = false;
                    }
                    if (this.bhpAnimation)
                    {
                        this.setmixCardHpPowerValue(mixCardData.Hp + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    }
                    break;
            }
        }
        this.setFooterLabel();
        this.setAnimation();
    }

    /// <summary>
    /// Raises the slider by one. The Slider clamps the value to its maxValue, so count never passes
    /// the cap. Only the value label and stat preview are updated here, not dicGpList or the
    /// footer.
    /// </summary>
    public void PlusSliderValue()
    {
        if (this.CardPowerWindowObj.transform.Find("Value") != null)
        {
            Slider slider = this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>();
            // Only the base label and the "(+ n)" text are refreshed. The remaining-points label
            // and the animation flags keep whatever ChangeSliderValue last set.
            slider.value++;
            int count = (int) slider.value;
            this.CardPowerWindowObj.transform.Find("Value").GetComponent<Text>().text = Convert.ToString(count);
            switch (this.nMaterialId)
            {
                case 0x321:
                    this.setmixCardAttackValue(mixCardData.Attack + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    break;

                case 0x322:
                    this.setmixCardDefenseValue(mixCardData.Defense + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    break;

                case 0x323:
                    this.setmixCardHpValue(mixCardData.Hp + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    break;
            }
        }
    }

    public void MinusSliderValue()
    {
        if (this.CardPowerWindowObj.transform.Find("Value") != null)
        {
            Slider slider = this.CardPowerWindowObj.transform.Find("Slider").GetComponent<Slider>();
            // For example, with Defense 300, nothing applied and the count going from 3 to 2, the
            // label shows 320 and "(+ 20)". Reaching 0 takes the plus == 0 branch, which restores
            // the full-width layout.
            slider.value--;
            int count = (int) slider.value;
            this.CardPowerWindowObj.transform.Find("Value").GetComponent<Text>().text = Convert.ToString(count);
            switch (this.nMaterialId)
            {
                case 0x321:
                    this.setmixCardAttackValue(mixCardData.Attack + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    break;

                case 0x322:
                    this.setmixCardDefenseValue(mixCardData.Defense + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    break;

                case 0x323:
                    this.setmixCardHpValue(mixCardData.Hp + (count * 10), (this.dicCardPowerList[this.nMaterialId] * 10) + (count * 10));
                    break;
            }
        }
    }

    public void OnFooterResetButtonClick()
    {
        // Both the committed and the live counts go to zero, so the slots, cost and previews all
        // fall back to the card's state before this session.
        this.dicMaterialList[0x321] = 0;
        this.dicMaterialList[0x322] = 0;
        this.dicMaterialList[0x323] = 0;
        this.dicGpList[0x321] = 0;
        this.dicGpList[0x322] = 0;
        this.dicGpList[0x323] = 0;
        this.SetMaterialCard(0);
        this.SetMaterialCard(1);
        this.SetMaterialCard(2);
        // These calls restore the previews with only the applied points, rounded to tens.
        // SetMixCard then rewrites the same labels with the unrounded add, so an ATT_ADD of 155
        // first shows "(+ 150)" and ends as "(+ 155)".
        this.setmixCardAttackValue(mixCardData.Attack + (this.dicCardPowerList[0x321] * 10), this.dicCardPowerList[0x321] * 10);
        this.setmixCardDefenseValue(mixCardData.Defense + (this.dicCardPowerList[0x322] * 10), this.dicCardPowerList[0x322] * 10);
        this.setmixCardHpValue(mixCardData.Hp + (this.dicCardPowerList[0x323] * 10), this.dicCardPowerList[0x323] * 10);
        this.SetMixCard(mixCardData);
        this.setFooterLabel();
    }

    public void SetActive(bool isActive)
    {
        if (isActive)
        {
            // Slides the page to x = 0 when shown, or to x = 2000 when hidden, over 0.2 seconds.
            iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
        }
        else
        {
            iTween.MoveTo(base.gameObject, new Vector3(2000f, 0f, 0f), 0.2f);
        }
    }

    public void SetMixCard(UserCard cardData)
    {
        // Does nothing unless both the card and the cached CardSprite exist. In that case
        // nMaxValue and all stat labels keep their previous values.
        if (((cardData != null) && (this.powerCardSpriteComponent != null)))
        {
            this.powerCardSpriteComponent.CardSize = MC_Def.CardSpriteSize.Medium;
            this.powerCardSpriteComponent.SetCardData(cardData);
            this.powerCardSpriteComponent.gameObject.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(cardData.AssetName));
            MC_Master.createAttributeIcon((int) cardData.Attribute, "m", this.powerCardSpriteComponent.gameObject, SpriteAlignment.TopLeft, 0f, 0f, 46f);
            int attackAdd = 0;
            int defenseAdd = 0;
            int hpAdd = 0;
            // dicL_CardPower is keyed by the card Id as a string. A card with no entry previews
            // with all adds at 0.
            if (Singleton<MC_GameData>.getInstance.dicL_CardPower.ContainsKey(Convert.ToString(cardData.Id)))
            {
                L_CARD_POWER l_card_power = Singleton<MC_GameData>.getInstance.dicL_CardPower[Convert.ToString(cardData.Id)];
                attackAdd = l_card_power.ATT_ADD;
                defenseAdd = l_card_power.DEF_ADD;
                hpAdd = l_card_power.HP_ADD;
            }
            // The cap comes from the static mixCardData, not from the cardData argument. Limit
            // break counts 0 to 4 give 20, 40, 60, 80 and 100. Any other count keeps the previous
            // nMaxValue.
            switch (mixCardData.LimitBreakCount)
            {
                case 0:
                    this.nMaxValue = 20;
                    break;

                case 1:
                    this.nMaxValue = 40;
                    break;

                case 2:
                    this.nMaxValue = 60;
                    break;

                case 3:
                    this.nMaxValue = 80;
                    break;

                case 4:
                    this.nMaxValue = 100;
                    break;
            }
            // Labels here take the full stored add, not a multiple of ten. The remaining-points
            // label is set only for stats whose add is nonzero.
            this.setmixCardLevelValue(cardData.Level);
            this.setmixCardAttackValue(cardData.Attack, attackAdd);
            if (attackAdd != 0)
            {
                this.bAttackAnimation = true;
                this.setmixCardAttackPowerValue(cardData.Attack, attackAdd);
            }
            else
            {
                this.bAttackAnimation = false;
            }
            this.setmixCardDefenseValue(cardData.Defense, defenseAdd);
            if (defenseAdd != 0)
            {
                this.bdefenseAnimation = true;
                this.setmixCardDefensePowerValue(cardData.Defense, defenseAdd);
            }
            else
            {
                this.bdefenseAnimation = false;
            }
            this.setmixCardHpValue(cardData.Hp, hpAdd);
            if (hpAdd != 0)
            {
                this.bhpAnimation = true;
                this.setmixCardHpPowerValue(cardData.Hp, hpAdd);
            }
            else
            {
                this.bhpAnimation = false;
            }
            this.setmixCardExpValue(cardData.Exp);
            this.setmixCardCostValue(cardData.Cost);
            this.setmixCardSkillValue(cardData.SkillLevel);
            this.setAnimation();
        }
    }

    public void SetMaterialCard(int index)
    {
        // Slots are taken by child position here, while Init finds them by name. So the children
        // of "Cards" must be ordered 801, 802, 803 for both lookups to hit the same slot.
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_NoSelect_Background_S"));
        if (this.MaterialCards != null)
        {
            Transform slot = this.MaterialCards.transform.Find("Cards").transform.GetChild(index);
            if (slot != null)
            {
                int itemId = 0;
                Dictionary<string, object> dicJoinKeyValue = new Dictionary<string, object>();
                switch (index)
                {
                    case 0:
                        itemId = 0x321;
                        break;

                    case 1:
                        itemId = 0x322;
                        break;

                    case 2:
                        itemId = 0x323;
                        break;
                }
                // Only indices 0 to 2 add an ITEM_ID filter. Any other index queries with an empty
                // filter.
                if (itemId != 0)
                {
                    dicJoinKeyValue.Add("ITEM_ID", itemId);
                }
                // With a filter on ITEM_ID, at most the matching rows come back. A non-null but
                // empty list makes itemList[0] throw.
                List<L_ITEM_LIST> itemList = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(dicJoinKeyValue, MC_LocalData.E_CONDITION.AND);
                if (itemList != null)
                {
                    slot.gameObject.GetComponent<MC_ImageLoader>().setup_assetBundle(0, itemList[0].ASSET_PATH.ToLower(), itemList[0].ASSET_NAME);
                }
                slot.transform.Find("Background").GetComponent<Image>().sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "item_number_bg"));
                // An index outside 0 to 2 leaves itemId at 0, which is not a key of
                // dicMaterialList, so this lookup throws KeyNotFoundException.
                slot.transform.Find("Num").GetComponent<Text>().text = Convert.ToString(this.dicMaterialList[itemId]);
            }
        }
    }

    public void ClearMaterialCards()
    {
        if ((this.MaterialCards != null))
        {
        }
    }

    private void _updateConnecting()
    {
        // Connecting finishes at once. The page enters WAIT on the frame after DRAW.
        this.ePhase = PageBase.E_PHASE.WAIT;
    }

    private void _updateWait()
    {
    }

    private void OnEndTap(string menuname)
    {
        // After OnDestroy has run, a footer tap does nothing. Otherwise the page and the object
        // named "CardList" are both destroyed.
        if (!this.isDestroy)
        {
            if (base.gameObject != null)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
            if (GameObject.Find("CardList") != null)
            {
                UnityEngine.Object.Destroy(GameObject.Find("CardList"));
            }
        }
    }

    public void onSelectCardTap(GameObject go)
    {
        Home home = base.GetComponentInParent<Home>();
        home.GetComponent<Home>().playSe_Button(true);
        // The list type is switched before AllowSelect is checked. So even a refused tap leaves
        // the card list in CardPowerConfirm mode.
        this.mCardList.eCardListType = MC_CardList.CardListType.CardPowerConfirm;
        CardSprite cardSprite = go.GetComponent<CardSprite>();
        UserCard cardData = cardSprite.CardData;
        if ((this.mCardList != null) && cardSprite.AllowSelect)
        {
            // The scroll position is saved before the list is hidden. SetCardData must come before
            // Init, because Init reads mixCardData right away.
            this.mCardList.SaveScrollBarValue();
            SetCardData(cardData);
            this.CardListObj.GetComponent<CardList>().SetActive(false);
            iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
            this.Init();
        }
    }

    public void onCardTap(GameObject go)
    {
        CardSprite cardSprite = go.GetComponent<CardSprite>();
        if (this.mCardList != null)
        {
            Home home = base.GetComponentInParent<Home>();
            home.GetComponent<Home>().playSe_Button(true);
            this.mCardList.SelectCardTapEvent(cardSprite);
            // After a selection the list footer shows the boosted card's MixGold value.
            this.mCardList.SetCardSelectFooterLabel(mixCardData.MixGold);
        }
    }

    public void onCardListBackButtonClick()
    {
        Home home = base.GetComponentInParent<Home>();
        // Leaves this page for the CARD_LIMIT page of Home, with no parameter.
        home.changePage(Home.E_PAGE.CARD_LIMIT, null);
    }

    public void TurnOnCardMixFooter()
    {
        this.CardPowerFooter.SetActive(true);
    }

    public void TurnOffCardMixFooter()
    {
        this.CardPowerFooter.SetActive(false);
    }

    public void SetCardMixUntilLevelUpValue(UserCard cardData)
    {
        if (this.cardPowerUntilLevelUpValueLabel != null)
        {
            // Shows the exp still needed plus a unit text. For example, a LevelEndExp of 500 and
            // an Exp of 420 give "80" followed by the unit.
            this.cardPowerUntilLevelUpValueLabel.text = Convert.ToString((cardData.LevelEndExp - cardData.Exp)) + Singleton<MC_CommonText>.getInstance.Get("Unit_Exp", new string[0]);
        }
        if (this.cardPowerExpSlider != null)
        {
            // Fills the bar with progress inside the current level band, using the level's begin
            // and end exp.
            this.cardPowerExpSlider.value = this.CalcUiSliderValue((float) cardData.Exp, (float) cardData.LevelBeginExp, (float) cardData.LevelEndExp);
        }
        if (this.cardPowerLvOnExpBarValueLabel != null)
        {
            this.cardPowerLvOnExpBarValueLabel.text = Convert.ToString(cardData.Level);
        }
        if (this.cardPowerExpOnExpBarBaseValueLabel != null)
        {
            this.cardPowerExpOnExpBarBaseValueLabel.text = this.GetExpText(cardData);
        }
    }

    public float CalcUiSliderValue(float nowValue, float startValue, float endValue)
    {
        // Returns the fraction of the band already covered. For example, now 420, start 300 and
        // end 500 give 120 / 200 = 0.6. When now is at or below start, the raw difference (0 or
        // negative) is returned unscaled. A positive progress with end equal to start divides by
        // zero and gives float infinity.
        float progress = nowValue - startValue;
        if (progress > 0f)
        {
            progress /= endValue - startValue;
        }
        return progress;
    }

    public string GetExpText(UserCard cardData)
    {
        string expText = string.Empty;
        if (cardData != null)
        {
            // At max level the localized "ExpMax" text replaces "exp/end". A null card yields an
            // empty string.
            if (cardData.Level == cardData.MaxLevel)
            {
                expText = Singleton<MC_CommonText>.getInstance.Get("ExpMax", new string[0]);
            }
            else
            {
                expText = Convert.ToString(cardData.Exp) + "/" + Convert.ToString(cardData.LevelEndExp);
            }
        }
        return expText;
    }

    public void SetCardMixExpenseValue(int expense)
    {
        if (this.cardPowerExpenseValueLabel != null)
        {
            this.cardPowerExpenseValueLabel.text = Convert.ToString(expense);
        }
    }

    public void SetCardMixGetExpValue(int getExp)
    {
        if (this.cardPowerGetExpValueLabel != null)
        {
            this.cardPowerGetExpValueLabel.text = Convert.ToString(getExp);
        }
    }

    public static void SetCardData(UserCard cardData)
    {
        // This is the only way other pages hand a card to this page. It must be called before Init
        // or onCardTap touch mixCardData.
        mixCardData = cardData;
    }

    public static UserCard GetCardData()
    {
        return mixCardData;
    }

    public void OnBackButtonClick()
    {
        if (!this.isBackButton)
        {
            this.isBackButton = true;
            this.mCardList.ClearSelectedCards();
            // Selections are cleared, and the list's scroll position is restored in a coroutine
            // that runs on this component.
            base.StartCoroutine(this.mCardList.RecoveryScrollBarValue());
        }
    }

    public void OnHeaderBackButtonClick()
    {
        this.bIsBack = false;
        // In confirm mode the card list is fully rebuilt for choosing a single card to boost. It
        // uses the POWER scene, the "CardPower" sort condition, badges shown and no selection
        // restrictions. Otherwise the list is only re-shown with grey-out switched on. Both paths
        // slide this page to x = 1000.
        if (this.CardListObj.GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardPowerConfirm)
        {
            this.CardListObj.GetComponent<CardList>().SetActive(true);
            iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
            this.mCardList.Initialize();
            this.mCardList.eSceneId = MC_CardList.E_CARD_SCENE.POWER;
            this.mCardList.eCardListType = MC_CardList.CardListType.CardPower;
            this.mCardList.SelectedCardMaxCount = 1;
            this.mCardList.IsShowStockCardNumHeader = true;
            this.mCardList.IsShowCardInfoFooter = true;
            this.mCardList.IsShowSelectedDeckMark = false;
            this.mCardList.IsShowUsedDeckMark = true;
            this.mCardList.IsShowUsedPvPDeckMark = true;
            this.mCardList.IsShowCardDetailFavoriteButton = true;
            this.mCardList.IsGrayOutCardToSelectLimit = false;
            this.mCardList.DenySelectFavoriteCards = false;
            this.mCardList.DenySelectUsedDeckCards = false;
            this.mCardList.DenySelectUsedPvPDeckCards = false;
            this.mCardList.ClearSelectedCards();
            this.mCardList.SetCardSelectFooterLabel(0);
            this.mCardList.SetCardInfoFooterMessage(Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo", new string[] { Singleton<MC_CommonText>.getInstance.Get("CardPower_FooterInfo", new string[0]) }));
            this.mCardList.SelectedCardInStrengthen = null;
            // The list is filled from the full user card list, with no card excluded, unlike
            // setEnableCardList.
            this.mCardList.ActiveUserCard = this.mCardList.GetUserCardList();
            this.CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardPower";
            this.mCardList.Init();
        }
        else
        {
            this.CardListObj.GetComponent<CardList>().SetActive(true);
            this.mCardList.eCardListType = MC_CardList.CardListType.CardPower;
            this.mCardList.IsGrayOutCardToSelectLimit = true;
            iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
        }
        base.StartCoroutine(this.mCardList.RecoveryScrollBarValue());
    }

    private void onCardDetailBackButtonClick()
    {
        this.CardListObj.GetComponent<CardList>().SetActive(true);
        Home home = base.GetComponentInParent<Home>();
        // Re-shows the card list and then switches Home to the CARD_LIST page.
        home.changePage(Home.E_PAGE.CARD_LIST, null);
    }

    private void resultCardMix()
    {
        Home home = base.GetComponentInParent<Home>();
        // The result is built from MC_GameData.cL_Card, read after a successful PowerUserCardAPI
        // call.
        L_CARD cL_Card = Singleton<MC_GameData>.getInstance.cL_Card;
        UserCard afterCardData = new UserCard(cL_Card);
        this.mCardList.ClearSelectedCards();
        this.ClearMaterialCards();
        // The prefab is instantiated at most once per page and parented to UI_Canvas. sizeDelta is
        // zeroed so it takes its size from its anchors.
        if (this.CardPowerResultObj == null)
        {
            this.CardPowerResultObj = UnityEngine.Object.Instantiate<GameObject>((GameObject) Resources.Load("Graphics/Card/Prefab/CardPowerResult"));
            this.CardPowerResultObj.transform.SetParent(GameObject.Find("UI_Canvas").transform);
            this.CardPowerResultObj.transform.localScale = Vector3.one;
            this.CardPowerResultObj.GetComponent<RectTransform>().sizeDelta = new Vector3(0f, 0f, 0f);
        }
        iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
        // The result view gets the card before the boost (still mixCardData), the card after it,
        // and a result type cast from nUserCardSuccess, in Power mode.
        this.CardPowerResultObj.GetComponent<CardPowerResult>().ShowCardMixResult(mixCardData, afterCardData, (CardEnhanceResultType) Singleton<MC_GameMaster>.getInstance.nUserCardSuccess, CardStrengthenResultMode.Power);
        // The card is replaced only after the result call, so the result view receives a true
        // before-and-after pair. Later actions on this page then work on the boosted card.
        mixCardData = afterCardData;
    }

    /// <summary>
    /// Sends the boost request for mixCardData. Each entry in itemCounts is "itemId,count".
    /// </summary>
    private void cardPower(List<string> itemCounts)
    {
        // The API object is registered under the name "PowerUserCardAPI" and then requested by
        // that same name. Success comes back through _onPowerUserCardAPI.
        PowerUserCardAPI api = new PowerUserCardAPI(mixCardData.Id, itemCounts, new MC_ApiBase.OnSuccess(this._onPowerUserCardAPI));
        Singleton<MC_ApiMng>.getInstance.createApi("PowerUserCardAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("PowerUserCardAPI");
    }

    public void OnCardMixFooterOkButtonClick()
    {
        // The empty-selection check sums the committed counts in dicMaterialList. A total below 1
        // shows the one-button error dialog and sends nothing.
        int selectedCount = (this.dicMaterialList[0x321] + this.dicMaterialList[0x322]) + this.dicMaterialList[0x323];
        this.mCardList.eCardListType = MC_CardList.CardListType.CardPowerConfirm;
        Dictionary<string, string> buttons = new Dictionary<string, string>();
        if (selectedCount < 1)
        {
            buttons.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close", new string[0]));
            this._createErrorDialog("Message_NoSelectMaterial", 0, string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_NoSelectMaterial", new string[0]), MC_WindowMng.E_BTN_TYPE.ONE, buttons);
        }
        else
        {
            List<U_STATUS> statusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
            // Gold per item comes from the common setting, and int.Parse throws if the setting is
            // not numeric. For example, at 100 gold and live counts 5, 0 and 3, the cost is 800. A
            // GOLD of 700 in the first status row gives the over-budget dialog.
            int goldPerItem = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("POWER_UP_MATERIAL_USE_GOLD", new string[0]));
            int cost = goldPerItem * ((this.dicGpList[0x321] + this.dicGpList[0x322]) + this.dicGpList[0x323]);
            if (cost > statusList[0].GOLD)
            {
                buttons.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close", new string[0]));
                this._createErrorDialog("Message_OverBudget", 0, string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_OverBudget", new string[0]), MC_WindowMng.E_BTN_TYPE.ONE, buttons);
            }
            else
            {
                buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No", new string[0]));
                buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes", new string[0]));
                // The dialog name "Message_CommonConfirm" is what onWindowClick matches to send
                // the request. It shows "No" on the left button and "Yes" on the right.
                this._createErrorDialog("Message_CommonConfirm", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm", new string[0]), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmCardPower", new string[0]), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
            }
        }
    }

    private void onCardSelectFooterOkButtonClick()
    {
        this.bIsBack = false;
        this.mCardList.eCardListType = MC_CardList.CardListType.CardPowerConfirm;
        // Saves the list's scroll position so setEnableCardList can restore it when the list is
        // shown again.
        this.value = this.mCardList.GetScrollBarValue();
        this.CardListObj.GetComponent<CardList>().SetActive(false);
        iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
        this.Init();
    }

    private void onCardSelectFooterClearButtonClick()
    {
        this.mCardList.ClearSelectedCards();
    }

    private void setEnableCardList()
    {
        // Switches the card list into multi-select mode for up to 20 cards. Favorite cards and
        // cards in a deck or PvP deck cannot be chosen, and the boosted card itself is excluded
        // from the cards offered.
        iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
        this.CardListObj.GetComponent<CardList>().SetActive(true);
        this.mCardList.SelectedPvPDeckId = -1;
        this.mCardList.IsShowStockCardNumHeader = true;
        this.mCardList.IsShowCardInfoFooter = false;
        this.mCardList.IsShowCardSelectFooter = true;
        this.mCardList.IsShowUsedDeckMark = true;
        this.mCardList.IsShowUsedPvPDeckMark = true;
        this.mCardList.DenySelectFavoriteCards = true;
        this.mCardList.DenySelectUsedDeckCards = true;
        this.mCardList.DenySelectUsedPvPDeckCards = true;
        this.mCardList.IsClearSelectCards = false;
        this.mCardList.IsGrayOutCardToSelectLimit = true;
        this.mCardList.eSceneId = MC_CardList.E_CARD_SCENE.STRENGTHEN_SELECT;
        this.mCardList.eCardListType = MC_CardList.CardListType.CardPowerSelect;
        this.mCardList.SelectedCardInStrengthen = mixCardData;
        this.mCardList.SelectedCardMaxCount = 20;
        List<UserCard> userCardList = this.mCardList.GetUserCardList();
        // The boosted card is removed by Id, so it can never be picked as its own material.
        userCardList = userCardList.FindAll(cardData => cardData.Id != mixCardData.Id);
        this.mCardList.ActiveUserCard = userCardList;
        this.mCardList.Init();
        // The scroll bar is reset first and then moved to the position saved in value.
        this.mCardList.ResetScrollBarValue();
        this.mCardList.RecoveryScrollBar(this.value);
    }

    private void setFooterLabel()
    {
        // The cost is gold per item times the sum of the live counts in dicGpList. For example,
        // 100 gold and counts 2, 3 and 0 give 500. The result is written to both this page's
        // footer and the card list footer.
        int goldPerItem = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("POWER_UP_MATERIAL_USE_GOLD", new string[0]));
        int newExpense = goldPerItem * ((this.dicGpList[0x321] + this.dicGpList[0x322]) + this.dicGpList[0x323]);
        this.SetCardMixExpenseValue(newExpense);
        this.mCardList.SetCardSelectExpenseValue(newExpense);
    }

    private void setAnimation()
    {
        // Each flag switches the Fade group that is the parent of its stat's fade label. So a stat
        // with no add stops animating even if it was animating before.
        if (this.bAttackAnimation)
        {
            this.setFadeAnimation(this.attackFadeValueLabel.transform.parent.gameObject, true);
        }
        else
        {
            this.setFadeAnimation(this.attackFadeValueLabel.transform.parent.gameObject, false);
        }
        if (this.bdefenseAnimation)
        {
            this.setFadeAnimation(this.defenseFadeValueLabel.transform.parent.gameObject, true);
        }
        else
        {
            this.setFadeAnimation(this.defenseFadeValueLabel.transform.parent.gameObject, false);
        }
        if (this.bhpAnimation)
        {
            this.setFadeAnimation(this.hpFadeValueLabel.transform.parent.gameObject, true);
        }
        else
        {
            this.setFadeAnimation(this.hpFadeValueLabel.transform.parent.gameObject, false);
        }
    }

    private void onMixCardLongTap(GameObject obj)
    {
        // A long press on an empty card sprite does nothing. Otherwise the page slides away and
        // the card detail view is shown for that card.
        if (obj.GetComponent<CardSprite>().CardData != null)
        {
            this.cHome.GetComponent<Home>().playSe_Button(true);
            this.SetActive(false);
            if (this.CardDetailObj == null)
            {
                this.CardDetailObj = UnityEngine.Object.Instantiate<GameObject>((GameObject) Resources.Load("Graphics/Card/Prefab/CardDetail"));
                // The detail view is parented to Home's layout object, not to this page, so it
                // stays visible after the page slides out.
                this.CardDetailObj.transform.SetParent(this.cHome.goLayout.transform);
                this.CardDetailObj.transform.localScale = Vector3.one;
                this.CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
            }
            this.CardDetailObj.SetActive(true);
            CardDetail cardDetail = this.CardDetailObj.GetComponent<CardDetail>();
            cardDetail.eCardListType = this.mCardList.eCardListType;
            cardDetail.ShowCardDetail(obj.GetComponent<CardSprite>().CardData, true);
            cardDetail.IsShowFavoriteButton = true;
        }
    }

    private void onShortTap(GameObject obj)
    {
        Button button = obj.GetComponent<Button>();
        // Clearing first means repeated Init calls leave one listener per slot, so each tap opens
        // the window once. The lambda captures the slot object that is passed in.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate {
            this.onMaterialCardTap(obj);
        });
    }

    private void onLongTap(GameObject obj)
    {
        // Same clear-then-add pattern as onShortTap, applied to the LongPress component's event.
        obj.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
        obj.GetComponent<LongPress>().onLongPress.AddListener(delegate {
            this.onMixCardLongTap(obj);
        });
    }

    private void onMaterialCardTap(GameObject obj)
    {
        // The slot's name is the item id. For example, a slot named "801" sets nMaterialId to 801,
        // which is 0x321. A non-numeric name would make int.Parse throw.
        this.nMaterialId = int.Parse(obj.name);
        this.cHome.GetComponent<Home>().playSe_Button(true);
        this.ShowSelectWindow();
    }

    private void setFadeAnimation(GameObject obj, bool isEnable)
    {
        // Enabling registers the Value and PowerValue children with MC_UI_Point and restarts its
        // animation. Disabling unregisters them and turns the Animator off.
        obj.GetComponent<Animator>().enabled = isEnable;
        if (isEnable)
        {
            obj.GetComponent<MC_UI_Point>().setGoPoint(obj.transform.Find("Value").gameObject);
            obj.GetComponent<MC_UI_Point>().setGoPoint(obj.transform.Find("PowerValue").gameObject);
            obj.GetComponent<MC_UI_Point>().resetAnimation();
        }
        else
        {
            obj.GetComponent<MC_UI_Point>().unsetGoPoint();
        }
    }

    private void setmixCardLevelValue(int level)
    {
        this.levelValueLabel.text = Convert.ToString(level);
    }

    private void setmixCardAttackValue(int attack, int plus)
    {
        int remaining = (this.nMaxValue * 10) - plus;
        this.attackValueLabel.text = Convert.ToString(attack);
        // With no add, the value label goes back to full width (130) and is centered, and both
        // fade texts are cleared. Otherwise it narrows to 65 and shifts left by 36.5 to make room
        // for red rich text, for example "(+ 200)".
        if (plus == 0)
        {
            this.attackValueLabel.GetComponent<RectTransform>().sizeDelta = new Vector2(130f, 30f);
            this.attackValueLabel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -15f);
            this.attackPowerValueLabel.text = string.Empty;
            this.attackFadeValueLabel.text = string.Empty;
            this.attackFadeValueLabel.transform.parent.GetComponent<CanvasGroup>().alpha = 1f;
            this.attackFadeValueLabel.gameObject.SetActive(true);
        }
        else
        {
            this.attackValueLabel.GetComponent<RectTransform>().sizeDelta = new Vector2(65f, 30f);
            this.attackValueLabel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-36.5f, -15f);
            this.attackFadeValueLabel.transform.parent.GetComponent<Animator>().speed = 1f;
            this.attackFadeValueLabel.text = "<color='red'>(+ " + plus + ")</color>";
        }
    }

    private void setmixCardAttackPowerValue(int attack, int plus)
    {
        // Remaining is nMaxValue * 10 minus plus. For example, nMaxValue 20 with plus 150 shows
        // 50, and plus 200 shows 0. A zero plus clears the label instead.
        int remaining = (this.nMaxValue * 10) - plus;
        if (plus == 0)
        {
            this.attackPowerValueLabel.text = string.Empty;
        }
        else
        {
            this.attackPowerValueLabel.text = "<color='red'>(あと " + remaining + ")</color>";
        }
    }

    private void setmixCardDefenseValue(int defense, int plus)
    {
        int remaining = (this.nMaxValue * 10) - plus;
        // Same layout switch as the attack label: full width and centered with no add, narrowed
        // and shifted with a red "(+ n)".
        this.defenseValueLabel.text = Convert.ToString(defense);
        if (plus == 0)
        {
            this.defenseValueLabel.GetComponent<RectTransform>().sizeDelta = new Vector2(130f, 30f);
            this.defenseValueLabel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -15f);
            this.defensePowerValueLabel.text = string.Empty;
            this.defenseFadeValueLabel.text = string.Empty;
            this.defenseFadeValueLabel.transform.parent.GetComponent<CanvasGroup>().alpha = 1f;
            this.defenseFadeValueLabel.gameObject.SetActive(true);
        }
        else
        {
            this.defenseValueLabel.GetComponent<RectTransform>().sizeDelta = new Vector2(65f, 30f);
            this.defenseValueLabel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-36.5f, -15f);
            this.defenseFadeValueLabel.transform.parent.GetComponent<Animator>().speed = 1f;
            this.defenseFadeValueLabel.text = "<color='red'>(+ " + plus + ")</color>";
        }
    }

    private void setmixCardDefensePowerValue(int defense, int plus)
    {
        // Same remaining-points rule as attack. For example, nMaxValue 40 with plus 100 shows 300.
        int remaining = (this.nMaxValue * 10) - plus;
        if (plus == 0)
        {
            this.defensePowerValueLabel.text = string.Empty;
        }
        else
        {
            this.defensePowerValueLabel.text = "<color='red'>(あと " + remaining + ")</color>";
        }
    }

    private void setmixCardHpValue(int hp, int plus)
    {
        int remaining = (this.nMaxValue * 10) - plus;
        // Same layout switch as the attack and defense labels, applied to the HP row.
        this.hpValueLabel.text = Convert.ToString(hp);
        if (plus == 0)
        {
            this.hpValueLabel.GetComponent<RectTransform>().sizeDelta = new Vector2(130f, 30f);
            this.hpValueLabel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -15f);
            this.hpPowerValueLabel.text = string.Empty;
            this.hpFadeValueLabel.text = string.Empty;
            this.hpFadeValueLabel.transform.parent.GetComponent<CanvasGroup>().alpha = 1f;
            this.hpFadeValueLabel.gameObject.SetActive(true);
        }
        else
        {
            this.hpValueLabel.GetComponent<RectTransform>().sizeDelta = new Vector2(65f, 30f);
            this.hpValueLabel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-36.5f, -15f);
            this.hpFadeValueLabel.transform.parent.GetComponent<Animator>().speed = 1f;
            this.hpFadeValueLabel.text = "<color='red'>(+ " + plus + ")</color>";
        }
    }

    private void setmixCardHpPowerValue(int hp, int plus)
    {
        // Same remaining-points rule as attack. A zero plus clears the label.
        int remaining = (this.nMaxValue * 10) - plus;
        if (plus == 0)
        {
            this.hpPowerValueLabel.text = string.Empty;
        }
        else
        {
            this.hpPowerValueLabel.text = "<color='red'>(あと " + remaining + ")</color>";
        }
    }

    private void setmixCardExpValue(int exp)
    {
        this.expValueLabel.text = Convert.ToString(exp);
    }

    private void setmixCardCostValue(int cost)
    {
        this.costValueLabel.text = Convert.ToString(cost);
    }

    private void setmixCardSkillValue(int skillLevel)
    {
        this.skillValueLabel.text = Convert.ToString(skillLevel);
    }

    private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type, Dictionary<string, string> _buttondic)
    {
        // Title, message and button labels are merged into one parameter dictionary. A button key
        // equal to KEY_TITLE or KEY_MESSAGE would make Add throw.
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add(MC_WindowMng.KEY_TITLE, title);
        parameters.Add(MC_WindowMng.KEY_MESSAGE, message);
        if (_buttondic != null)
        {
            foreach (string key in _buttondic.Keys)
            {
                parameters.Add(key, _buttondic[key]);
            }
        }
        // All four callbacks go to onWindowClick, which tells dialogs apart by the name passed
        // here.
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, name, parameters, type, 0f, new MC_WindowMng.OnButtonClick(this.onWindowClick), new MC_WindowMng.OnButtonClick(this.onWindowClick), new MC_WindowMng.OnButtonClick(this.onWindowClick), new MC_WindowMng.OnButtonClick(this.onWindowClick));
    }

    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // The window object's name is matched against the names given to _createErrorDialog. The
        // error-type dialogs just close.
        string name = go.name;
        List<string> itemCounts = new List<string>();
        switch (name)
        {
            case "Win_Error":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;

            case "Message_NoSelectMaterial":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;

            case "Message_OverBudget":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;

            case "Message_CommonConfirm":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // Only a callback with E_BTN_TYPE.ONE sends the request. Any other button type
                // just closes the dialog.
                if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    // Produces one "itemId,count" string per key of dicMaterialList, including
                    // zero counts. For example, it builds "801,5", "802,0" and "803,3".
                    using (Dictionary<int, int>.Enumerator enumerator = this.dicMaterialList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<int, int> pair = enumerator.Current;
                            itemCounts.Add(pair.Key + "," + pair.Value);
                        }
                    }
                    this.cardPower(itemCounts);
                }
                break;

            case "Message_CommonConfirmRarity":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    // Same close-then-send flow as Message_CommonConfirm, triggered by a dialog
                    // with this name.
                    using (Dictionary<int, int>.Enumerator enumerator = this.dicMaterialList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<int, int> pair = enumerator.Current;
                            itemCounts.Add(pair.Key + "," + pair.Value);
                        }
                    }
                    this.cardPower(itemCounts);
                }
                break;

            case "Message_ConfirmChechkLimit":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    // Same flow again. The committed counts are sent only for E_BTN_TYPE.ONE.
                    using (Dictionary<int, int>.Enumerator enumerator = this.dicMaterialList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<int, int> pair = enumerator.Current;
                            itemCounts.Add(pair.Key + "," + pair.Value);
                        }
                    }
                    this.cardPower(itemCounts);
                }
                break;

            case "Message_ConfirmChechkLvMax":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // Any other button type returns straight after closing. Otherwise a fresh list is
                // built and sent as in the cases above.
                if (eBtnType != MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    return;
                }
                itemCounts = new List<string>();
                using (Dictionary<int, int>.Enumerator enumerator = this.dicMaterialList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<int, int> pair = enumerator.Current;
                        itemCounts.Add(pair.Key + "," + pair.Value);
                    }
                }
                this.cardPower(itemCounts);
                break;
        }
    }

    private void _onPowerUserCardAPI(bool bConnect)
    {
        // Only a successful call refreshes Home's user status, such as the gold shown, and then
        // moves on to the result view. A failed call leaves the page unchanged.
        if (bConnect)
        {
            Home home = base.GetComponentInParent<Home>();
            home.UpdateUserStatus();
            this.resultCardMix();
        }
    }

    private void _onGetUserTableAPI(bool bConnect)
    {
        // Takes the same success path as _onPowerUserCardAPI: it refreshes the status and then
        // shows the result.
        if (bConnect)
        {
            Home home = base.GetComponentInParent<Home>();
            home.UpdateUserStatus();
            this.resultCardMix();
        }
    }
}
