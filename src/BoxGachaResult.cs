/*
 * Shows the result page of a box gacha, using the drawn items that Start loads from local data.
 * startToShowtheResults builds a chest thumbnail for each item and a hidden item thumbnail inside
 * each chest. It then reveals them one at a time with a flash effect, a sound and a small pop, and
 * moves the content up by one block after every ten items. GachaAnimationSkip stops every running
 * coroutine, removes the chests and effects, and rebuilds all thumbnails at full size. After the
 * reveal, onClick (only in the DRAW phase) opens and closes a card detail panel, with
 * cardThumbnailIsPressed and cardDetailImageIsPressed keeping open and close from overlapping. The
 * two close methods hand control back to the box gacha detail page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene objects are looked up by name: AnimationSkipButton, BoxGachaResult with its
/// GachaResultBackGround child, CardDetailCluster and Footer. GameObject.Find returns null for a
/// name that is absent or inactive, and the next dereference then throws.
/// </summary>
public class BoxGachaResult : PageBase
{
    /// <summary>
    /// cHome is taken from the parents in Start. It is used on close to refresh user status and
    /// switch back to the box gacha detail page. cFooter has its buttons re-enabled at the same
    /// time.
    /// </summary>
    private Home cHome;
    private Footer cFooter;
    /// <summary>
    /// Set in atThefirstTimeWeMet to the target's local position, captured before its tweens move
    /// it to the centre.
    /// </summary>
    private Vector3 tempPosition;

    /// <summary>
    /// GachaResultObj, GachaResultBackGround, ResultObj and ScrollViewObj are set at the top of
    /// startToShowtheResults, and OkButton is set in Start. PlusMarkObj is only shown or hidden
    /// when it is non-null.
    /// </summary>
    private GameObject GachaResultObj;
    private GameObject GachaResultBackGround;
    private GameObject ResultObj;
    private GameObject ScrollViewObj;
    private GameObject CardDetailClusterObj;
    private GameObject NewCardObj;
    private GameObject OkButton;
    private GameObject OneMoreGachaButton;
    private GameObject PlusMarkObj;
    private GameObject SkipButton;
    /// <summary>
    /// Index and object name of the previously handled thumbnail. For example, when cardCnt is 4
    /// and the last index was 3, the name becomes EggThumbnail3 in chest mode or ItemThumbnail3 in
    /// reveal mode.
    /// </summary>
    private int lastCardThumbnailnum = 0;
    private string lastTimeInstantiatedObjName;
    /// <summary>
    /// Recomputed at the start of every ShowTheCardThumbnailEgg call and read again after its
    /// waits. Because it is shared, reveals must run one after another, which the yielded loop in
    /// startToShowtheResults ensures.
    /// </summary>
    private bool isYouGotTheNewCard = false;
    /// <summary>
    /// True while GachaAnimationSkip runs. It blocks a second skip and makes
    /// ShowTheCardThumbnailEgg return at once.
    /// </summary>
    private bool isSkiped = false;
    private const int thisIsMyFirstTime = 0;
    /// <summary>
    /// Mode values for ShowTheCardThumbnailEgg: 0 builds a chest thumbnail, 1 reveals the item
    /// thumbnail already placed inside that chest.
    /// </summary>
    private const int eggThumbnail = 0;
    private const int cardThumbnail = 1;

    /// <summary>
    /// Gate that startToShowtheResults waits on before the reveal loop. It starts true, so the wait
    /// passes straight through unless something clears it.
    /// </summary>
    bool StrartToShowresult = true;

    /// <summary>
    /// True blocks showCardDetail. It is set in Start and cleared only when the reveal ends or is
    /// skipped, so cards can't be opened mid-animation. It is also held while a detail panel is
    /// open.
    /// </summary>
    private bool cardThumbnailIsPressed = false;
    /// <summary>
    /// True blocks closeCardDetail. showCardDetail clears it once a panel is open, and
    /// closeCardDetail sets it again so repeated taps close the panel only once.
    /// </summary>
    private bool cardDetailImageIsPressed = false;
    /// <summary>
    /// Content offset in UI units for each block of ten results. Block n is shown by moving the
    /// content to y = 308 * n, so index 10 (the eleventh item) moves it to y = 308.
    /// </summary>
    const int scrollNum = 308;

    /// <summary>
    /// Drawn items, one thumbnail each. The list index doubles as the numeric suffix in
    /// EggThumbnailN and ItemThumbnailN.
    /// </summary>
    private List<ITEM_ID_LIST> lItemIdList;
    private List<L_CARD> lCardDataStrage;
    private UserCard uUserCard;
    /// <summary>
    /// Card shown in the detail panel. It is set in showCardDetail before
    /// setCardInfoToCardDetailCluster reads its attribute, and read again in closeCardDetail.
    /// </summary>
    private L_CARD lLCard;

    private const string prefabItemThumbnail = "Graphics/Gacha/Prefab/ItemThumbnail";
    private const string prefabEggThumbnail = "Graphics/Gacha/Prefab/EggThumbnail";
    private const string prefabPlusMark = "Graphics/Gacha/Prefab/PlusMark";
    private const string prefabEffectItemGet = "Graphics/Gacha/Prefab/Effect_BoxItemGet";
    private const string prefabEffectItemGetSpecial = "Graphics/Gacha/Prefab/Effect_BoxItemGetSpecial";

    /// <summary>
    /// StartCoroutine runs startToShowtheResults right away until its first wait. That run assigns
    /// GachaResultBackGround, which the OkButton lookup below depends on, so the call must stay
    /// above that lookup.
    /// </summary>
    void Start()
    {

        isSkiped = false;

        SkipButton = GameObject.Find("AnimationSkipButton");

        // Keeps card details closed until the reveal finishes or is skipped.
        cardThumbnailIsPressed = true;

        lCardDataStrage = Singleton<MC_GameMaster>.getInstance.lCard;

        // Loads every stored ITEM_ID_LIST row with no filter. An empty list creates no thumbnails,
        // and the reveal goes straight to showing the OK button.
        lItemIdList = Singleton<MC_LocalData>.getInstance.loadData<ITEM_ID_LIST>(null, MC_LocalData.E_CONDITION.AND);

        StartCoroutine(startToShowtheResults(lItemIdList));

        // The cluster is found while still active and then hidden. Later lookups use
        // transform.Find, which also reaches inactive children.
        CardDetailClusterObj = GameObject.Find("CardDetailCluster");
        if (CardDetailClusterObj != null)
        {
            CardDetailClusterObj.SetActive(false);
        }

        // GachaResultBackGround is already set here by the synchronous start of
        // startToShowtheResults. The OK button stays hidden until the reveal ends or is skipped.
        OkButton = GachaResultBackGround.transform.Find("OkButton").gameObject;
        OkButton.SetActive(false);
        cHome = GetComponentInParent<Home>();
        // Assumes an active object named Footer that has a Footer component.
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();

    }
    /// <summary>
    /// Forces a full garbage collection when the page is destroyed, which reclaims the thumbnails,
    /// sprites and effects this page created.
    /// </summary>
    void OnDestroy()
    {
        System.GC.Collect();
    }

    // Update is called once per frame
    void Update()
    {
        // ePhase and the update helpers come from PageBase. Only the DRAW phase lets onClick act,
        // and nothing is done here during DRAW.
        switch (ePhase)
        {
            case E_PHASE.ACT_IN:
                updateActIn();
                break;
            case E_PHASE.DRAW:
                break;
            case E_PHASE.ACT_OUT:
                updateActOut();
                break;
            case E_PHASE.HIDE:
                // The HIDE phase moves to NONE once the part animations report complete. Until
                // then it is checked again every frame.
                if (isPartsAnimComplete() == true)
                {
                    ePhase = E_PHASE.NONE;
                }
                break;
        }
    }

    /// <summary>
    /// Main reveal sequence. It creates every chest, puts an invisible item thumbnail inside each
    /// one, then reveals the items one after another. At the end it restores scrolling and the OK
    /// button. GachaAnimationSkip stops this coroutine and repeats its closing steps itself.
    /// </summary>
    IEnumerator startToShowtheResults(List<ITEM_ID_LIST> lItemIdList)
    {
        GameObject[] NoteObjs = null;
        bool isNoteEggAllGenerated = false;
        GachaResultObj = GameObject.Find("BoxGachaResult");
        GachaResultBackGround = GachaResultObj.transform.Find("GachaResultBackGround").gameObject;

        ResultObj = GachaResultBackGround.transform.Find("Scroll View/Content").gameObject;
        ScrollViewObj = GachaResultBackGround.transform.Find("Scroll View").gameObject;

        // Dragging is disabled while the code itself moves the content block by block.
        ScrollViewObj.GetComponent<ScrollRect>().enabled = false;

        // A single result gets a 150-high viewport instead of the 629 used for several results.
        if(lItemIdList.Count == 1)
        {
            ScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(622f,150f);
        }
        

        if (GachaResultObj != null)
        {
       
            // Also writes fixed sprites and labels onto the detail panel before it is first
            // opened.
            setSpritesToCardDetailCluster(GachaResultBackGround);
        }

        int cardOrEggCount = 0;
        // Chest mode contains no waits, so each of these coroutines finishes inside its
        // StartCoroutine call. Every EggThumbnailN therefore exists before the next loop looks it
        // up.
        foreach (var item in lItemIdList)
        {
            StartCoroutine(ShowTheCardThumbnailEgg(item, cardOrEggCount, lItemIdList, eggThumbnail));
            cardOrEggCount++;
        }

        cardOrEggCount = 0;
        // Each item thumbnail is created at scale zero inside its chest, so it stays invisible
        // until its reveal.
        foreach (var item in lItemIdList)
        {
            CreatecardThumbnail(item, cardOrEggCount);
            cardOrEggCount++;
        }
        while (!StrartToShowresult)
        {
            yield return 0;
        }

        // Hides the connection indicator once the page has built its thumbnails.
        Singleton<MC_IconConnect>.getInstance.hide();
        cardOrEggCount = 0;
        int scrollCount = 0;
        foreach (var _lItem in lItemIdList)
        {
            // Before items 0, 10, 20 and so on, waits 0.2 s and moves the content to the next
            // block. For example, at index 20 scrollCount is 2, so y becomes 616.
            if (cardOrEggCount % 10 == 0)
            {
                yield return new WaitForSeconds(0.2f);
                ResultObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, scrollNum * scrollCount);
                scrollCount++;
            }
            // Waiting on each reveal keeps them in order and protects the shared
            // isYouGotTheNewCard flag. Each item takes about 0.2 s plus 0.1 s, or plus 0.5 s for a
            // new card.
            yield return StartCoroutine(ShowTheCardThumbnailEgg(_lItem, cardOrEggCount, lItemIdList, cardThumbnail));
            cardOrEggCount++;
        }

        yield return new WaitForSeconds(0.01f);

        // Returns the content to the first block so the full list can then be scrolled by hand.
        ResultObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        SkipButton.SetActive(false);
        ShowTheOkayButton(true);
        ScrollViewObj.GetComponent<ScrollRect>().enabled = true;

        // Same viewport sizing as the skip path: 150 high for one item, 629 for more.
        if (lItemIdList.Count == 1)
        {
            ScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(622f, 150f);
        }
        else
        {
            ScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(622f, 629f);
        }


        Singleton<MC_IconConnect>.getInstance.hide();
        // Card details may be opened from here on.
        cardThumbnailIsPressed = false;
    }

    public void ShowTheOkayButton(bool isAvailable)
    {
        OkButton.SetActive(isAvailable);
    }

    /// <summary>
    /// Fills the static parts of the detail panel: title, result and background sprites from the
    /// boxgacha_menu bundle, frame sprites from uiparts, and stat and illustrator captions from
    /// common text. Besides the given object, it also writes through the GachaResultBackGround
    /// field, so that field must already be set.
    /// </summary>
    public void setSpritesToCardDetailCluster(GameObject _cardDetailImageObj)
    {
        GameObject CardDetailClusterObj = _cardDetailImageObj.transform.Find("CardDetailCluster").gameObject;
        GameObject CardDetail_image = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;
        GameObject CardDetail_cardNameArea = CardDetail_image.transform.Find("CardDetail_cardNameArea").gameObject;
        GameObject CardDetail_descriptionArea = CardDetail_image.transform.Find("CardDetail_descriptionArea").gameObject;
        GameObject CardDetail_descriptionGrid = CardDetail_descriptionArea.transform.Find("CardDetail_descriptionGrid").gameObject;
        GameObject CardDetail_Author = CardDetail_descriptionArea.transform.Find("CardDetail_Author").gameObject;
        GameObject CardDetail_SkillContainer = CardDetail_descriptionArea.transform.Find("CardDetail_SkillContainer").gameObject;


        AssetBundle _assets = Singleton<AssetBundleMng>.getInstance.getAssetBundle("boxgacha_menu");
        Sprite tempSprite = null;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "box_gacha_result_title"));
        GachaResultBackGround.transform.Find("Title").GetComponent<Image>().sprite = tempSprite;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "box_gacha_result_itembg"));
        GachaResultBackGround.transform.Find("Result").GetComponent<Image>().sprite = tempSprite;
        // Sliced mode lets the result frame stretch to any size without distorting its borders.
        GachaResultBackGround.transform.Find("Result").GetComponent<Image>().type = Image.Type.Sliced;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "box_gacha_result_bg"));
        GachaResultBackGround.transform.Find("BackGround").GetComponent<Image>().sprite = tempSprite;


        _assets = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "Card_Detail_Background"));
        CardDetail_descriptionArea.GetComponent<Image>().sprite = tempSprite;

        // The ATK, DEF, HP and Cost boxes all share this one frame sprite.
        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "Card_Deck_Formation_Deckstatus"));

        CardDetail_descriptionGrid.transform.Find("CardDetail_ATK").GetComponent<Image>().sprite = tempSprite;
        CardDetail_descriptionGrid.transform.Find("CardDetail_DEF").GetComponent<Image>().sprite = tempSprite;

        CardDetail_descriptionGrid.transform.Find("CardDetail_HP").GetComponent<Image>().sprite = tempSprite;
        CardDetail_descriptionGrid.transform.Find("CardDetail_Cost").GetComponent<Image>().sprite = tempSprite;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "Card_Detail_Background_Illustrator"));
        CardDetail_Author.GetComponent<Image>().sprite = tempSprite;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "Player_Detail_Comment_Background"));
        CardDetail_SkillContainer.GetComponent<Image>().sprite = tempSprite;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "Card_Detail_Text_Skill"));

        CardDetail_SkillContainer.transform.Find("CardDetail_Skill").GetComponent<Image>().sprite = tempSprite;

        tempSprite = _assets.LoadAsset<Sprite>(String.Format("{0}.png", "_Ui_Title_Background"));
        CardDetail_cardNameArea.GetComponent<Image>().sprite = tempSprite;

        // These set the fixed captions. The card values themselves go into the matching _Label
        // texts in setCardInfoToCardDetailCluster.
        CardDetail_descriptionGrid.transform.Find("CardDetail_ATK").transform.Find("CardDetail_ATK_text").GetComponent<Text>().text
            = Singleton<MC_CommonText>.getInstance.Get("SongPower");
        CardDetail_descriptionGrid.transform.Find("CardDetail_DEF").transform.Find("CardDetail_DEF_text").GetComponent<Text>().text
            = Singleton<MC_CommonText>.getInstance.Get("Def");
        CardDetail_descriptionGrid.transform.Find("CardDetail_HP").transform.Find("CardDetail_HP_text").GetComponent<Text>().text
            = Singleton<MC_CommonText>.getInstance.Get("HP");
        CardDetail_descriptionGrid.transform.Find("CardDetail_Cost").transform.Find("CardDetail_Cost_text").GetComponent<Text>().text
            = Singleton<MC_CommonText>.getInstance.Get("CostJP");
        CardDetail_Author.transform.Find("CardDetail_Author_text").GetComponent<Text>().text
            = Singleton<MC_CommonText>.getInstance.Get("Illustrator");

        tempSprite = null;
    }

    /// <summary>
    /// Creates the hidden item thumbnail for result cardCnt inside the chest named EggThumbnail
    /// plus cardCnt. The chest must already exist, so this runs after the chest pass of
    /// ShowTheCardThumbnailEgg. The thumbnail's contents depend on ITEM_TYPE, and its final name
    /// ItemThumbnailN is what the reveal and onClick look for.
    /// </summary>
    public void CreatecardThumbnail(ITEM_ID_LIST _lItem, int cardCnt)
    {
        L_CARD lCard = new L_CARD();
        L_USER_AVATAR_ITEM lUserAvatarItem = new L_USER_AVATAR_ITEM();
        L_USER_AVATAR_MATERIAL lUserAvatarMaterial = new L_USER_AVATAR_MATERIAL();
        string assetPath = string.Empty;
        string assetName = string.Empty;

        GameObject ItemThumbnailObj = (GameObject)Instantiate(Resources.Load(prefabItemThumbnail));
        // Throws if the chest is missing, since Find returns null and gameObject is then read from
        // it.
        GameObject EggThumbnailObj = ResultObj.transform.Find("EggThumbnail" + cardCnt).gameObject;
        ItemThumbnailObj.transform.SetParent(EggThumbnailObj.transform);
        // Scale zero hides the item until ShowTheCardThumbnailEgg sets it to one during the
        // reveal.
        ItemThumbnailObj.transform.localScale = Vector3.zero;
        ItemThumbnailObj.transform.localPosition = Vector3.zero;

        switch (_lItem.ITEM_TYPE)
        {
            //キャラ
            case (int)QuestItemType.Card:
                // A card id missing from dicL_Card leaves an empty thumbnail with no image and no
                // click handler.
                if (Singleton<MC_GameData>.getInstance.dicL_Card.ContainsKey(_lItem.ITEM_ID.ToString()))
                {
                    lCard = Singleton<MC_GameData>.getInstance.dicL_Card[_lItem.ITEM_ID.ToString()];

                    //sprite
                    assetPath = lCard.ASSET_PATH + "_m";
                    assetName = lCard.ASSET_NAME;

                    ItemThumbnailObj.AddComponent<CardSprite>();
                    ItemThumbnailObj.GetComponent<CardSprite>().SetCardData(new UserCard(lCard));
                    ItemThumbnailObj.AddComponent<MC_Card>();
                    ItemThumbnailObj.GetComponent<Button>().interactable = true;
                    ItemThumbnailObj.GetComponent<Button>().onClick.RemoveAllListeners();
                    ItemThumbnailObj.GetComponent<Button>().onClick.AddListener(() => onClick(ItemThumbnailObj));

                    // ASSET_NAME must be a plain integer string here, or int.Parse throws a
                    // FormatException.
                    ItemThumbnailObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(assetName));

                    // Adds the small attribute icon to the top-left corner at size 26.
                    MC_Master.createAttributeIcon(lCard.ATTRIBUTE_TYPE, "s", ItemThumbnailObj, SpriteAlignment.TopLeft, 0, 0, 26);
                }
                else
                {
                    //何もしない
                }
                break;
            //アバター
            case (int)QuestItemType.Avatar:
                // Avatar items load their icon from a path named after the avatar item id, with
                // the id plus _Icon as the asset name. An id not in dicL_UserAvatarItem leaves the
                // thumbnail empty.
                if (Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(_lItem.ITEM_ID.ToString()))
                {
                    lUserAvatarItem = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[_lItem.ITEM_ID.ToString()];
                    assetPath = lUserAvatarItem.AVATAR_ITEM_ID.ToString();
                    assetName = lUserAvatarItem.AVATAR_ITEM_ID + "_Icon";

                    ItemThumbnailObj.AddComponent<MC_AvatarIcon>();
                    ItemThumbnailObj.GetComponent<MC_AvatarIcon>().setup(assetPath, assetName, SceneNames.AvatarBox);
                }
                break;

            //パズルアイテム
            case 810:
            case 811:
            case 812:
            case 813:
            case 830:
            case 831:
            case 832:
            case 833:
            case 801:
            case 802:
            case 803:
            case 820:
            case 821:
            case 822:
                // These listed item types load their image from the item's own bundle path
                // (lower-cased) and show no count.
                assetPath = _lItem.ASSET_PATH;
                assetName = _lItem.ASSET_NAME;
                ItemThumbnailObj.AddComponent<MC_ImageLoader>();
                ItemThumbnailObj.GetComponent<MC_ImageLoader>().setup_assetBundle(0, assetPath.ToLower(), assetName);
                break;

            default:
                // Any other type loads its image the same way and also shows a count when more
                // than one was drawn. For example, ITEM_NUM 3 shows x3, while 1 shows nothing.
                assetPath = _lItem.ASSET_PATH;
                assetName = _lItem.ASSET_NAME;
                ItemThumbnailObj.AddComponent<MC_ImageLoader>();
                ItemThumbnailObj.GetComponent<MC_ImageLoader>().setup_assetBundle(0, assetPath.ToLower(), assetName);

                if (_lItem.ITEM_NUM > 1)
                {
                    ItemThumbnailObj.transform.Find("Num").GetComponent<Text>().text = string.Format("x{0}", _lItem.ITEM_NUM);
                }
                break;
        }
        // The name ties this object to its index. The reveal finds it as
        // EggThumbnailN/ItemThumbnailN, and onClick matches the ItemThumbnail part.
        ItemThumbnailObj.name = "ItemThumbnail" + cardCnt.ToString();

    }

    /// <summary>
    /// Same contents as CreatecardThumbnail, but used after a skip. It is placed directly under the
    /// content at full scale, with no chest around it.
    /// </summary>
    public void CreatecardThumbnailSkip(ITEM_ID_LIST _lItem, int cardCnt)
    {
        L_CARD lCard = new L_CARD();
        L_USER_AVATAR_ITEM lUserAvatarItem = new L_USER_AVATAR_ITEM();
        L_USER_AVATAR_MATERIAL lUserAvatarMaterial = new L_USER_AVATAR_MATERIAL();
        string assetPath = string.Empty;
        string assetName = string.Empty;

        GameObject ItemThumbnailObj = (GameObject)Instantiate(Resources.Load(prefabItemThumbnail));
        // The chests have been destroyed by this point, so the content itself becomes the parent
        // and the thumbnails are visible at once.
        ItemThumbnailObj.transform.SetParent(ResultObj.transform);
        ItemThumbnailObj.transform.localScale = Vector3.one;

        switch (_lItem.ITEM_TYPE)
        {
            //キャラ
            case (int)QuestItemType.Card:
                if (Singleton<MC_GameData>.getInstance.dicL_Card.ContainsKey(_lItem.ITEM_ID.ToString()))
                {
                    lCard = Singleton<MC_GameData>.getInstance.dicL_Card[_lItem.ITEM_ID.ToString()];

                    //sprite
                    assetPath = lCard.ASSET_PATH + "_m";
                    assetName = lCard.ASSET_NAME;

                    ItemThumbnailObj.AddComponent<CardSprite>();
                    ItemThumbnailObj.GetComponent<CardSprite>().SetCardData(new UserCard(lCard));
                    ItemThumbnailObj.AddComponent<MC_Card>();
                    ItemThumbnailObj.GetComponent<Button>().interactable = true;
                    ItemThumbnailObj.GetComponent<Button>().onClick.RemoveAllListeners();
                    ItemThumbnailObj.GetComponent<Button>().onClick.AddListener(() => onClick(ItemThumbnailObj));

                    ItemThumbnailObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(assetName));

                    MC_Master.createAttributeIcon(lCard.ATTRIBUTE_TYPE, "s", ItemThumbnailObj, SpriteAlignment.TopLeft, 0, 0, 26);
                }
                else
                {
                    //何もしない
                }
                break;
            //アバター
            case (int)QuestItemType.Avatar:
                if (Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(_lItem.ITEM_ID.ToString()))
                {
                    lUserAvatarItem = Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[_lItem.ITEM_ID.ToString()];
                    assetPath = lUserAvatarItem.AVATAR_ITEM_ID.ToString();
                    assetName = lUserAvatarItem.AVATAR_ITEM_ID + "_Icon";

                    ItemThumbnailObj.AddComponent<MC_AvatarIcon>();
                    ItemThumbnailObj.GetComponent<MC_AvatarIcon>().setup(assetPath, assetName, SceneNames.AvatarBox);
                }
                break;

            //パズルアイテム
            case 810:
            case 811:
            case 812:
            case 813:
            case 830:
            case 831:
            case 832:
            case 833:
            case 801:
            case 802:
            case 803:
            case 820:
            case 821:
            case 822:
                assetPath = _lItem.ASSET_PATH;
                assetName = _lItem.ASSET_NAME;
                ItemThumbnailObj.AddComponent<MC_ImageLoader>();
                ItemThumbnailObj.GetComponent<MC_ImageLoader>().setup_assetBundle(0, assetPath.ToLower(), assetName);
                break;

            default:
                assetPath = _lItem.ASSET_PATH;
                assetName = _lItem.ASSET_NAME;
                ItemThumbnailObj.AddComponent<MC_ImageLoader>();
                ItemThumbnailObj.GetComponent<MC_ImageLoader>().setup_assetBundle(0, assetPath.ToLower(), assetName);

                if (_lItem.ITEM_NUM > 1)
                {
                    ItemThumbnailObj.transform.Find("Num").GetComponent<Text>().text = string.Format("x{0}", _lItem.ITEM_NUM);
                }
                break;
        }
        ItemThumbnailObj.name = "ItemThumbnail" + cardCnt.ToString();

    }

    /// <summary>
    /// Skip handler. It stops every coroutine on this component, including the reveal sequence and
    /// any pending effect destruction. It stops sound effects, deletes chests and flash effects,
    /// then rebuilds every item thumbnail at full size and runs the closing steps of
    /// startToShowtheResults.
    /// </summary>
    public void GachaAnimationSkip()
    {
        // A second tap during the same skip is ignored.
        if (isSkiped)
        {
            return;
        }

        isSkiped = true;
        SkipButton.SetActive(false);
        int cardOrEggCount = 0;

        bool isResulting = false;
        // StopAllCoroutines also ends startToShowtheResults, so its closing steps are repeated
        // below.
        StopAllCoroutines();
        Singleton<MC_Sound>.getInstance.stopSE();

        // Destroying a chest also destroys the hidden ItemThumbnail inside it. Only active Images
        // are found, and Destroy takes effect at the end of the frame.
        Image[] MsgObjects = GameObject.Find("GachaResultBackGround").GetComponentsInChildren<Image>();
        for (int i = 0; i < MsgObjects.Length; i++)
        {
            if (MsgObjects[i].name.StartsWith("EggThumbnail"))
            {
                GameObject.Destroy(MsgObjects[i].gameObject);
            }
        }

        // Flash effects are looked up through their RectTransform and removed by their
        // Effect_ItemGet name.
        RectTransform[] SlipSkips = GameObject.Find("GachaResultBackGround").GetComponentsInChildren<RectTransform>();
        for (int j = 0; j < SlipSkips.Length; j++)
        {
            if (SlipSkips[j].name.StartsWith("Effect_ItemGet"))
            {
                GameObject.Destroy(SlipSkips[j].gameObject);
            }
        }
        // Rebuilds the thumbnails with the same indices, so the new names match the old ones that
        // are being destroyed.
        foreach (var _lItem in lItemIdList)
        {
            CreatecardThumbnailSkip(_lItem, cardOrEggCount);
            cardOrEggCount++;
        }
        if (!isResulting)
        {
            ResultObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            ShowTheOkayButton(true);
            ScrollViewObj.GetComponent<ScrollRect>().enabled = true;

            if (lItemIdList.Count == 1)
            {
                ScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(622f, 150f);
            }
            else
            {
                ScrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(622f, 629f);
            }

            Singleton<MC_IconConnect>.getInstance.hide();
            if (GachaResultBackGround != null)
            {
                // Waits one frame inside turnCardCollider, so the destroyed chests are gone before
                // click handlers are attached to the remaining card objects.
                StartCoroutine(turnCardCollider(true, true, GachaResultBackGround, "CardDetailCluster"));
            }
            cardThumbnailIsPressed = false;
            // Clearing the flag allows another skip, although the skip button has already been
            // hidden.
            isSkiped = false;
        }
    }

    /// <summary>
    /// Waits one frame, then only records the previous thumbnail's index and name, as the reveal
    /// mode of ShowTheCardThumbnailEgg does.
    /// </summary>
    public IEnumerator ShowTheCardThumbnailEggSkip(ITEM_ID_LIST _lItem, int cardCnt, List<ITEM_ID_LIST> ITEMIDLIST)
    {
        yield return null;

        GameObject instantiatedCardThumbnail = null;


        if (cardCnt != 0)
        {
            lastTimeInstantiatedObjName = "ItemThumbnail" + lastCardThumbnailnum.ToString();
        }


        lastCardThumbnailnum = cardCnt;



    }

    /// <summary>
    /// Handles one result in one of two modes. With eggThumbnail it creates and sizes the chest at
    /// once, with no waits. With cardThumbnail it plays a flash, waits, plays a sound, waits again,
    /// then hides the chest image, shows the item at full size and pops it.
    /// </summary>
    public IEnumerator ShowTheCardThumbnailEgg(ITEM_ID_LIST _lItem, int cardCnt, List<ITEM_ID_LIST> ITEMIDLIST, int whichYouGonnaShow)
    {
        // While a skip is running, no new chest or reveal begins.
        if (isSkiped)
        {
            yield break;
        }

        float fAnimTime = 0.5f;

        GameObject instantiatedCardThumbnail = null;
        GameObject instantiatedEggThumbnail = null;
        GameObject instantiatedCardAppearFlash = null;

        // The new-card check compares the ID of each entry in listIdList with the result index
        // cardCnt, not with the item id. An index found in that list gets the special effect, the
        // longer wait and the rarity sound.
        isYouGotTheNewCard = false;

        foreach (var idList in Singleton<MC_GameData>.getInstance.listIdList)
        {
            if (idList.ID == cardCnt)
            {
                isYouGotTheNewCard = true;
                break;
            }
        }


        if (whichYouGonnaShow == eggThumbnail)
        {
            string resultProductOnProduct = string.Empty;
            instantiatedEggThumbnail = (GameObject)Instantiate(Resources.Load(prefabEggThumbnail));
            instantiatedEggThumbnail.transform.SetParent(ResultObj.transform);
            instantiatedEggThumbnail.transform.localScale = Vector3.one;
            instantiatedEggThumbnail.name = "EggThumbnail" + cardCnt;

            resultProductOnProduct = "Chest_s_";
            AssetBundle _asset = null;
            Sprite _sp = null;

            // Uses the item's own chest sprite when its bundle is loaded. Otherwise it falls back
            // to the uiparts sprite Chest_s_ plus the rank, so rank 3 loads Chest_s_3.png.
            if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(_lItem.CHEST_ASSET_PATH.ToLower()))//アセットバンドルが有るか
            {
                _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(_lItem.CHEST_ASSET_PATH.ToLower());
                if (_asset != null)
                {
                    _sp = _asset.LoadAsset<Sprite>(String.Format("{0}.png", _lItem.CHEST_ASSET_NAME));
                }
            }
            else
            {
                _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
                if (_asset != null)
                {
                    _sp = _asset.LoadAsset<Sprite>(String.Format("{0}.png", resultProductOnProduct + _lItem.ITEM_RANK));
                }
            }
            // If the chest bundle lacks CHEST_ASSET_NAME, this tries the rank sprite name in that
            // same bundle.
            if (_sp == null)
            {
                _sp = _asset.LoadAsset<Sprite>(String.Format("{0}.png", resultProductOnProduct + _lItem.ITEM_RANK));
            }
            instantiatedEggThumbnail.GetComponent<Image>().sprite = _sp;
            // The chest ignores raycasts, so taps reach the thumbnail inside it.
            instantiatedEggThumbnail.GetComponent<Image>().raycastTarget = false;   // イベント判定

            // Every chest is 108 wide and 144 high, whatever its sprite size.
            instantiatedEggThumbnail.GetComponent<RectTransform>().sizeDelta
                = new Vector2(108f, 144f);




        }
        else {   // if whichYouGonnaShow != 0
            // The item thumbnail was created at scale zero inside the chest by
            // CreatecardThumbnail.
            instantiatedCardThumbnail = ResultObj.transform.Find("EggThumbnail" + cardCnt).transform.Find("ItemThumbnail" + cardCnt).gameObject;

            if (isYouGotTheNewCard)
            {
                fAnimTime = 0.5f;
                instantiatedCardAppearFlash = (GameObject)Instantiate(Resources.Load(prefabEffectItemGetSpecial));

            }
            else {
                fAnimTime = 0.1f;
                instantiatedCardAppearFlash = (GameObject)Instantiate(Resources.Load(prefabEffectItemGet));
            }
            instantiatedCardAppearFlash.transform.SetParent(instantiatedCardThumbnail.transform);
            instantiatedCardAppearFlash.name = "Effect_ItemGet";
            instantiatedCardAppearFlash.transform.localScale = new Vector3(1f, 1f, 1f);
            instantiatedCardAppearFlash.transform.localPosition = Vector3.zero;
            // The flash plays for 0.2 s before the sound starts.
            yield return new WaitForSeconds(0.2f);
            if (isYouGotTheNewCard)
            {
                // New cards always use rarity 3, which plays SE-G03-0928_4416. Other items play a
                // fixed sound effect.
                StartCoroutine(playAppearanceSound(3));
            }
            else {
                Singleton<MC_Sound>.getInstance.loadPlaySE("se_quest_slip_yuki_1", string.Empty);
            }

            // A new card waits 0.5 s and any other item 0.1 s. Then the chest image is turned off
            // and the item is scaled from zero to one.
            yield return new WaitForSeconds(fAnimTime);
            if (ResultObj.transform.Find("EggThumbnail" + cardCnt) != null)
            {
                ResultObj.transform.Find("EggThumbnail" + cardCnt).GetComponent<Image>().enabled = false;
                ResultObj.transform.Find("EggThumbnail" + cardCnt).transform.Find("ItemThumbnail" + cardCnt).localScale = Vector3.one;
            }

            // The flash is removed 0.2 s later, in a separate coroutine, so this reveal does not
            // wait for it.
            StartCoroutine(destroyTargetObj(instantiatedCardAppearFlash, 0.2f));
        }

        // For every result after the first, records the name of the previous thumbnail before
        // lastCardThumbnailnum moves on to this index.
        if (cardCnt != 0)//If it's not the first time we get a egg
        {
            if (whichYouGonnaShow == eggThumbnail)
            {
                lastTimeInstantiatedObjName = "EggThumbnail" + lastCardThumbnailnum.ToString();
            }
            else
            {
                lastTimeInstantiatedObjName = "ItemThumbnail" + lastCardThumbnailnum.ToString();
            }
        }

        // In chest mode the item thumbnail does not exist yet, so this finds nothing and the
        // variable stays null.
        if (ResultObj.transform.Find("EggThumbnail" + cardCnt).transform.Find("ItemThumbnail" + cardCnt) != null)
        {
            instantiatedCardThumbnail = ResultObj.transform.Find("EggThumbnail" + cardCnt).transform.Find("ItemThumbnail" + cardCnt).gameObject;
        }

        lastCardThumbnailnum = cardCnt;

        if (whichYouGonnaShow == cardThumbnail)
        {
            if (instantiatedCardThumbnail != null)
            {
                // Grows the item to 1.03 and back, each over fAnimTime, without making the caller
                // wait.
                StartCoroutine(objPopUpEffect(instantiatedCardThumbnail, 1.03f, fAnimTime));
            }
            // Each reveal hides the OK button again. It is shown only after the last reveal or a
            // skip.
            OkButton.SetActive(false);
        }
        else
        {
            instantiatedEggThumbnail.name = "EggThumbnail" + cardCnt.ToString();
        }

    }




    /// <summary>
    /// Picks a sound effect name for rarity 1 to 8 in pairs (1–2, 3–4, 5–6, 7–8). Any other value
    /// keeps the rarity 1 sound. It plays the sound and finishes after one frame.
    /// </summary>
    IEnumerator playAppearanceSound(int rarelity)
    {
        string eachRarelity = "SE-G03A-0929_4416";
        switch (rarelity)
        {
            case 1:
                eachRarelity = "SE-G03A-0929_4416";
                break;
            case 2:
                eachRarelity = "SE-G03A-0929_4416";
                break;
            case 3:
                eachRarelity = "SE-G03-0928_4416";
                break;
            case 4:
                eachRarelity = "SE-G03-0928_4416";
                break;

            case 5:
                eachRarelity = "SE-G05-0928_4416";
                break;

            case 6:
                eachRarelity = "SE-G05-0928_4416";
                break;

            case 7:
                eachRarelity = "SE-G06-0928_4416";
                break;

            case 8:
                eachRarelity = "SE-G06-0928_4416";
                break;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE(eachRarelity);
        yield return 0;


    }

    /// <summary>
    /// Darkens the background to 0.4 grey and makes every other active Image almost invisible
    /// (alpha 0.004), or restores both to white. The stepping loops run without yielding, so the
    /// colour left after each loop is the one shown. exclusiveObj is compared by name and must not
    /// be null.
    /// </summary>
    public void changeColorOfBackground(bool isBlack, GameObject exclusiveObj)
    {
        Image[] MsgObjects = GachaResultBackGround.GetComponentsInChildren<Image>();

        if (isBlack)
        {
            for (float i = 1; i > 0.4f; i -= 0.03f)
            {
                GachaResultBackGround.GetComponent<Image>().color = new Color(i, i, i, 1);
            }
            GachaResultBackGround.GetComponent<Image>().color = new Color(0.4f, 0.4f, 0.4f, 1);
            foreach (Image resultObj in MsgObjects)
            {
                // Skips the object named like exclusiveObj and the background itself, which keeps
                // its own grey tint.
                if (resultObj != null && resultObj.gameObject.activeInHierarchy
                    && resultObj.gameObject.name != exclusiveObj.name && resultObj.gameObject.name != "GachaResultBackGround")
                {
                    resultObj.GetComponent<Image>().color = new Color(1, 1, 1, 0.004f);
                }
            }
        }
        else
        {
            // Restores the other Images first, then returns the background to full white.
            foreach (Image resultObj in MsgObjects)
            {
                if (resultObj.gameObject.activeInHierarchy
                    && resultObj.gameObject.name != exclusiveObj.name && resultObj.gameObject.name != "GachaResultBackGround")
                {
                    resultObj.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                }
            }
            for (float i = 0.4f; i < 1f; i += 0.03f)
            {
                GachaResultBackGround.GetComponent<Image>().color = new Color(i, i, i, 1);
            }
            GachaResultBackGround.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
    }


    /// <summary>
    /// Opens the detail panel for a tapped thumbnail. The card is found from the name of the
    /// thumbnail's sprite, so that name must equal a CARD_ID in local data. For example, a sprite
    /// named 1203 shows card 1203. A name that is not a card id throws KeyNotFoundException at the
    /// dictionary lookup.
    /// </summary>
    public void showCardDetail(GameObject go)
    {
        // Ignored while the reveal is running or another panel is open.
        if (!cardThumbnailIsPressed)
        {
            cardThumbnailIsPressed = true;
            // Hides and disables every other card a frame later. The cluster itself is excluded by
            // name.
            StartCoroutine(turnCardCollider(false, false, CardDetailClusterObj, "CardDetailCluster"));

            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

            CardDetailClusterObj.SetActive(true);
            CardDetailClusterObj.transform.SetParent(GachaResultBackGround.transform);
            GameObject CardDetailImageObj = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;


            string sname = go.GetComponent<Image>().sprite.name;

            // The full local card table is reloaded for each tap and indexed by id. Null rows and
            // id -1 are left out, and a repeated id keeps the last row.
            List<L_CARD> lItemList = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);

            Dictionary<string, L_CARD> dCard = new Dictionary<string, L_CARD>();
            foreach (L_CARD _tmp in lItemList)
            {
                if (_tmp != null && _tmp.CARD_ID != -1)
                {
                    dCard[_tmp.CARD_ID.ToString()] = _tmp;
                }
            }
            L_CARD _l_card = dCard[sname];
            // Must be set before setCardInfoToCardDetailCluster runs, because that method reads
            // the attribute from this field rather than from its argument.
            lLCard = _l_card;
            StartCoroutine(setCardInfoToCardDetailCluster(_l_card, CardDetailImageObj));
            StartCoroutine(setVisibleCardDetails(true));
            // Tapping the detail image goes through onClick, whose CardDetail_image case calls
            // closeCardDetail.
            CardDetailImageObj.GetComponent<Button>().onClick.RemoveAllListeners();
            CardDetailImageObj.GetComponent<Button>().onClick.AddListener(() => onClick(CardDetailImageObj));
            cardDetailImageIsPressed = false;
        }
    }

    /// <summary>
    /// Closes the detail panel once per opening. It fades the image out, resets the image's
    /// attribute icon to the small size, and re-enables the other cards with fresh click handlers.
    /// It then allows the next card to be opened.
    /// </summary>
    public void closeCardDetail()
    {
        if (!cardDetailImageIsPressed)
        {
            cardDetailImageIsPressed = true;
            StartCoroutine(setVisibleCardDetails(false));

            GameObject CardDetailImageObj = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;
            // Relies on lLCard from the last showCardDetail call. It also expects the detail image
            // to carry an MC_Card component.
            CardDetailImageObj.GetComponent<MC_Card>()
                .SetAttributeIcon(CardDetailImageObj, lLCard.ATTRIBUTE_TYPE, MC_Def.CardSpriteSize.Small, false);


            StartCoroutine(turnCardCollider(true, true, CardDetailClusterObj, "CardDetailCluster"));
            cardThumbnailIsPressed = false;
        }
    }

    /// <summary>
    /// Shows or hides the detail panel one frame after it is called. The alpha loops run without
    /// yielding, so the panel ends fully opaque and tappable, or at alpha 0.1, inactive and
    /// untappable. Hiding also clears the image sprite and brings the plus mark back.
    /// </summary>
    public IEnumerator setVisibleCardDetails(bool isSetVisible)
    {
        yield return null;
        GameObject CardDetailImageObj = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;

        if (isSetVisible)
        {
            // The image starts faint before the cluster is activated, and the final opaque colour
            // is set after the loop.
            CardDetailImageObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.1f);
            CardDetailClusterObj.SetActive(true);
            if (PlusMarkObj != null)
            {
                PlusMarkObj.SetActive(false);
            }
            for (float i = 0.1f; i < 1f; i += 0.15f)
            {
                CardDetailImageObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            CardDetailImageObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            CardDetailImageObj.GetComponent<Button>().interactable = true;

        }
        else
        {
            for (float i = 1f; i > 0.1f; i -= 0.15f)
            {
                CardDetailImageObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            CardDetailImageObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.1f);
            // Clearing the sprite means the next showCardDetail must set it again through
            // MC_Card.setup.
            CardDetailImageObj.GetComponent<Image>().sprite = null;
            CardDetailClusterObj.SetActive(false);
            CardDetailImageObj.GetComponent<Button>().interactable = false;
            if (PlusMarkObj != null)
            {
                PlusMarkObj.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Writes the chosen card into the detail panel: image, medium attribute icon, name, the four
    /// stats, illustrator and skill texts. Then it waits for the fade-in. Everything before the
    /// final yield runs inside the StartCoroutine call.
    /// </summary>
    public IEnumerator setCardInfoToCardDetailCluster(L_CARD _lCard, GameObject _cardDetailImageObj)
    {
        // The card image is set up from CARD_ID, while the thumbnails use the number in
        // ASSET_NAME.
        _cardDetailImageObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, _lCard.CARD_ID);

        // Medium attribute icon at size 64, taken from lLCard rather than _lCard. The two are the
        // same object when called from showCardDetail.
        MC_Master.createAttributeIcon(lLCard.ATTRIBUTE_TYPE, "m", _cardDetailImageObj, SpriteAlignment.TopLeft, 0, 0, 64);

        GameObject CardDetail_image = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;
        GameObject CardDetail_cardNameArea = CardDetail_image.transform.Find("CardDetail_cardNameArea").gameObject;
        GameObject CardDetail_descriptionArea = CardDetail_image.transform.Find("CardDetail_descriptionArea").gameObject;
        GameObject CardDetail_descriptionGrid = CardDetail_descriptionArea.transform.Find("CardDetail_descriptionGrid").gameObject;
        GameObject CardDetail_Author = CardDetail_descriptionArea.transform.Find("CardDetail_Author").gameObject;
        GameObject CardDetail_SkillContainer = CardDetail_descriptionArea.transform.Find("CardDetail_SkillContainer").gameObject;

        CardDetail_cardNameArea.transform.Find("CardName").GetComponent<Text>().text = _lCard.CARD_NAME;

        CardDetail_descriptionGrid.transform.Find("CardDetail_ATK").transform.Find("CardDetail_ATK_Label").GetComponent<Text>().text = _lCard.ATT.ToString();
        CardDetail_descriptionGrid.transform.Find("CardDetail_DEF").transform.Find("CardDetail_DEF_Label").GetComponent<Text>().text = _lCard.DEF.ToString();
        CardDetail_descriptionGrid.transform.Find("CardDetail_HP").transform.Find("CardDetail_HP_Label").GetComponent<Text>().text = _lCard.HP.ToString();
        CardDetail_descriptionGrid.transform.Find("CardDetail_Cost").transform.Find("CardDetail_Cost_Label").GetComponent<Text>().text = _lCard.COST.ToString();

        CardDetail_Author.transform.Find("CardDetail_Author_Label").GetComponent<Text>().text = _lCard.ILLUSTRATOR;

        CardDetail_SkillContainer.transform.Find("CardDetail_Skill").transform.Find("CardDetail_SkillName_Label").GetComponent<Text>().text = _lCard.SKILL_NAME;
        CardDetail_SkillContainer.transform.Find("CardDetail_Skill").transform.Find("CardDetail_SkillDesc_Label").GetComponent<Text>().text = _lCard.SKILL_EXPLAIN;


        // showCardDetail has already started the same fade-in. This runs it a second time after
        // the texts are filled.
        yield return StartCoroutine(setVisibleCardDetails(true));
    }

    /// <summary>
    /// Zooms a card to the centre of the screen: it moves to the origin, scales to 4.2 and spins
    /// once around y, then settles at 4. Its button is disabled during the motion. It then puts a
    /// sprite copy of the card (with its attribute icon) behind it, adds a rarity effect for rarity
    /// 3 to 8, and re-enables the button with an onClick handler.
    /// </summary>
    IEnumerator atThefirstTimeWeMet(GameObject targetObj, L_CARD _lCard)
    {
        targetObj.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(0.1f);

        tempPosition = Vector3.zero;
        tempPosition = targetObj.transform.localPosition;
        // The move runs 0.5 s, the scale to 4.2 runs 0.4 s, and the spin runs 0.5 s. With iTween's
        // RotateBy, a y amount of 1 means one full turn.
        iTween.MoveTo(targetObj, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.ScaleTo(targetObj, iTween.Hash("x", 4.2f, "y", 4.2f, "time", 0.4f, "easetype", iTween.EaseType.easeInExpo));
        iTween.RotateBy(targetObj, iTween.Hash("y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(targetObj, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));

        yield return new WaitForSeconds(0.1f);
        // The second 0.1 s wait ends before the 0.2 s scale tween does, so the scale is fixed at
        // exactly 4 here.
        targetObj.transform.localScale = new Vector3(4f, 4f, 4f);

        GameObject PopedDummyCardObj = (GameObject)Instantiate(Resources.Load("Graphics/Gacha/Prefab/PopedDummyCard"));
        AssetBundle _asset = null;
        // The sprite copy gets an image and an attribute icon only if the card's _m bundle is
        // loaded. Otherwise it stays blank.
        if (Singleton<AssetBundleMng>.getInstance.isAssetBundle((_lCard.ASSET_PATH + "_m").ToLower().ToLower()))
        {
            _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle((_lCard.ASSET_PATH + "_m").ToLower().ToLower());
        }
        Sprite _sp = null;
        if (_asset != null)
        {
            _sp = _asset.LoadAsset<Sprite>(String.Format("{0}.png", _lCard.ASSET_NAME));
            PopedDummyCardObj.GetComponent<SpriteRenderer>().sprite = _sp;
            //attribute
            GameObject _obj = new GameObject();
            _obj.name = "AttributeGacha";
            _obj.AddComponent<SpriteRenderer>();
            string tempSpriteName = string.Format("Attribute{0}_m.png", _lCard.ATTRIBUTE_TYPE);
            Sprite _attribute = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", tempSpriteName);
            _obj.GetComponent<SpriteRenderer>().sprite = _attribute;
            _obj.GetComponent<SpriteRenderer>().sortingLayerName = "FG";
            _obj.GetComponent<SpriteRenderer>().sortingOrder = 2;
            _obj.transform.SetParent(PopedDummyCardObj.transform);
            _obj.layer = 10;
            _obj.transform.localScale = new Vector3(1f, 1f, 1f);
            // Places the attribute icon near the top-left of the sprite copy, in that object's
            // local units.
            _obj.transform.localPosition = new Vector3(-1.574f, 2.221f, 0f);
        }

        //Drop PopedDummyCardObj to GachaResult Screen
        PopedDummyCardObj.transform.SetParent(GachaResultBackGround.transform);
        PopedDummyCardObj.transform.localPosition = new Vector3(0f, 0f, 1f);
        PopedDummyCardObj.name = "PopedDummyCard";

        // Rarity 1 and 2 get no effect. Only values 3 to 8 set an effect path below.
        if (_lCard.RARE != 1 && _lCard.RARE != 2)
        {
            string rarityEffectPath = string.Empty;
            switch (_lCard.RARE)
            {
                case 3:
                    rarityEffectPath = "Graphics/Gacha/Prefab/Cardget/Cardget_R";
                    break;
                case 4:
                    rarityEffectPath = "Graphics/Gacha/Prefab/Cardget/Cardget_R+";
                    break;
                case 5:
                    rarityEffectPath = "Graphics/Gacha/Prefab/Cardget/Cardget_SR";
                    break;
                case 6:
                    rarityEffectPath = "Graphics/Gacha/Prefab/Cardget/Cardget_SR+";
                    break;
                case 7:
                    rarityEffectPath = "Graphics/Gacha/Prefab/Cardget/Cardget_SSR";
                    break;
                case 8:
                    rarityEffectPath = "Graphics/Gacha/Prefab/Cardget/Cardget_SSR+";
                    break;
            }
            GameObject cardGetEffectObj = (GameObject)Instantiate(Resources.Load(rarityEffectPath));
            cardGetEffectObj.transform.SetParent(GachaResultBackGround.transform);
            cardGetEffectObj.transform.localPosition = new Vector3(0f, 0f, 2f);
            cardGetEffectObj.transform.localScale = Vector3.one;
            cardGetEffectObj.name = "rarelityEffect";
        }
        targetObj.GetComponent<Button>().enabled = true;
        targetObj.GetComponent<Button>().onClick.RemoveAllListeners();
        targetObj.GetComponent<Button>().onClick.AddListener(() => onClick(targetObj));
        targetObj.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Grows gameObj to howBig over effectiveTime, then returns it to 1 over the same time. For
    /// example, 1.03 with 0.1 s takes about 0.2 s in all. The caller does not wait for this.
    /// </summary>
    IEnumerator objPopUpEffect(GameObject gameObj, float howBig, float effectiveTime)
    {
        iTween.ScaleTo(gameObj, iTween.Hash("x", howBig, "y", howBig, "time", effectiveTime, "easetype", iTween.EaseType.easeInOutQuad));
        yield return new WaitForSeconds(effectiveTime);
        iTween.ScaleTo(gameObj, iTween.Hash("x", 1f, "y", 1f, "time", effectiveTime, "easetype", iTween.EaseType.easeInOutQuad));
    }

    /// <summary>
    /// Turns input on or off for every active object tagged Cards, except those named
    /// exclusivObjsName or named like parentObj. Turning on changes nothing unless isAddingEvent is
    /// true. Off hides the card and its attribute icon and stops taps. On shows them and attaches a
    /// fresh onClick listener.
    /// </summary>
    IEnumerator turnCardCollider(bool isTurningOn, bool isAddingEvent, GameObject parentObj, string exclusivObjsName)
    {
        // Runs one frame later, after any objects destroyed in the calling frame are gone.
        yield return null;
        // FindGameObjectsWithTag returns only active objects.
        GameObject[] cards = GameObject.FindGameObjectsWithTag("Cards");
        if (isTurningOn)
        {
            foreach (GameObject target in cards)
            {
                if (target.gameObject.activeInHierarchy && target.gameObject.name != exclusivObjsName && target.gameObject.name != parentObj.name)
                {
                    if (isAddingEvent)
                    {
                        target.GetComponent<Image>().enabled = true;
                        target.GetComponent<Image>().raycastTarget = true;
                        // Component values above 1 are clamped when UI colours are drawn, so this
                        // acts as opaque white. The (255, 255, 255, 0) used for turning off leaves
                        // the card fully transparent.
                        target.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                        if (target.GetComponent<Button>() != null)
                        {
                            target.GetComponent<Button>().enabled = true;
                            target.GetComponent<Button>().interactable = true;
                            target.GetComponent<Button>().onClick.RemoveAllListeners();
                            target.GetComponent<Button>().onClick.AddListener(() => onClick(target));
                            // Any card with a Button must have a child named AttributeIcon with an
                            // Image, or this line throws.
                            target.transform.Find("AttributeIcon").GetComponent<Image>().enabled = true;
                        }
                    }
                }
            }
        }
        else
        {
            foreach (GameObject resultObj in cards)
            {
                if (resultObj.gameObject.activeInHierarchy && resultObj.gameObject.name != exclusivObjsName && resultObj.gameObject.name != parentObj.name)
                {
                    resultObj.GetComponent<Image>().raycastTarget = false;
                    resultObj.GetComponent<Image>().color = new Color(255, 255, 255, 0);
                    if (resultObj.GetComponent<Button>() != null)
                    {
                        resultObj.GetComponent<Button>().interactable = false;
                        resultObj.transform.Find("AttributeIcon").GetComponent<Image>().enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys targetObj after delayTime seconds. StopAllCoroutines cancels any pending destroy.
    /// </summary>
    IEnumerator destroyTargetObj(GameObject targetObj, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Destroy(targetObj);
    }


    private void goToStoneShop()
    {
        // hide
        CloseWindow();
    }
    private void CloseWindow()
    {
    }

    /// <summary>
    /// OK button handler. It restores the background music volume from the saved setting. It
    /// destroys every child of the result root but keeps the root itself, then re-enables the
    /// footer, refreshes user status and returns to the box gacha detail page.
    /// </summary>
    public void CloseGachaResultOkButtonClick()
    {
        Singleton<AudioMng>.getInstance.setVolumeBgm((float)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME));

        //skipボタンによりなんかしらが残る場合もあるなので最後のオブジェクトからすべてdestruction
        int childNum = GachaResultObj.transform.childCount;
        GameObject childObj;
        // Walking from the last child down keeps each remaining index valid whatever Destroy does
        // to the child list.
        for (int i = childNum - 1; i >= 0; i--)
        {
            childObj = GachaResultObj.transform.GetChild(i).gameObject;
            Destroy(childObj);
        }
        childObj = null;


        cFooter.setButtonEnable(true);
        cHome.UpdateUserStatus();
        cHome.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
    }

    /// <summary>
    /// Alternative close that destroys the whole result root instead of only its children, and
    /// resets the gacha retry count to 0.
    /// </summary>
    public void CloseGachaResult()
    {
        cHome.UpdateUserStatus();
        cHome.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
        cFooter.setButtonEnable(true);
        Destroy(GachaResultObj);
        Singleton<MC_GameMaster>.getInstance.gachaRetry = 0;
    }
    /// <summary>
    /// Routes taps. Names containing ItemThumbnail or EggThumbnail are reduced to those words, so
    /// ItemThumbnail12 becomes ItemThumbnail and opens its card details. CardDetail_image closes
    /// the panel, and OkButton does nothing here. All taps are ignored unless the page phase is
    /// DRAW.
    /// </summary>
    public void onClick(GameObject go)
    {
        if (ePhase != E_PHASE.DRAW)
        {
            return;
        }

        string name = go.name;

        if (go.name.IndexOf("ItemThumbnail") >= 0)
        {
            name = "ItemThumbnail";
        }

        if (go.name.IndexOf("EggThumbnail") >= 0)
        {
            name = "EggThumbnail";
        }

        // Names matching none of the cases are ignored.
        switch (name)
        {
            case "CardDetail_image":
                closeCardDetail();
                break;
            case "ItemThumbnail":
                showCardDetail(go);
                break;
            case "EggThumbnail":
                showCardDetail(go);
                break;
            case "OkButton":
                break;
        }
    }
}
