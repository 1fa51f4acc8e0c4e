/*
 * Shows a card or avatar-item picture in a UI Image, fetching the sprite from an asset bundle and
 * drawing child marks over it. setup or setup_avatarItem resolves the sprite and bundle names from
 * master or local data. When the sprite is cached it is shown at once; otherwise the bundle is
 * requested or taken from memory and _loadImage receives it. E_STATE records progress, and the
 * spinner made in Start is removed once the image is settled. The other public methods add or
 * remove named child marks (new, favorite, in-deck, checked, attribute, special) through setIcon
 * and unsetIcon, or turn enum values into display text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_Card : MonoBehaviour
{
	/// <summary>
	/// Progress of the card image: NONE until Start or a setup call, INIT after Start, LOAD while
	/// waiting for a bundle, DRAW once the image is settled. DRAW stops Update, and any state other
	/// than NONE makes Awake and Start return early.
	/// </summary>
	public enum E_STATE
	{
		NONE = 0,
		INIT,
		LOAD,
		DRAW,
	}
	
	static Dictionary<string, int> xk;

	public E_STATE ePhase;
	private MC_Def.E_CARD_TYPE eCard;
	private float fRotate;
	/// <summary>
	/// Spinner child made in Start while bLoading is true; _loadImage and the cache-hit path of
	/// setup destroy it and set it to null.
	/// </summary>
	private GameObject	goLoadIcon;
	private bool bGray;
	/// <summary>
	/// When false, _loadImage forces the Image alpha after loading. Start only makes the spinner
	/// while it is true.
	/// </summary>
	public	bool	bLoading = true;
	/// <summary>
	/// Sprite name inside the bundle, loaded by _loadImage as "{sName}.png". Example: card id 12
	/// gives "12", and the avatar path gives "12_Icon".
	/// </summary>
	public	string	sName;
	public  string	sPath;
    /// <summary>
    /// Lowercased bundle name. Joined with sName it forms the GX_Sprite cache key, so a card shown
    /// once can be redrawn without a reload.
    /// </summary>
    public  string  sSpName;
    public const int DeckIdStartNum = 1;
    public const int DeckCardIdStartNum = 1;
    public const int DeckMaxCount = 9;
    public const int DeckCardMaxCount = 9;

    /// <summary>
    /// Indexed by the int value of E_CARD_TYPE to choose the asset variant. Value 0 gives "_cutin",
    /// 1 gives "_m" and 2 gives "_s".
    /// </summary>
    private string[] ASSET_NAME_END = new string[] { "_cutin", "_m", "_s" };

	/// <summary>
	/// Ensures an Image exists and hides it until a sprite is set. setup and setup_avatarItem also
	/// call it directly, so the Image is there even if they run before Unity's own Awake.
	/// </summary>
	void Awake ()
	{
		// After a setup call the phase is past NONE, so a later Awake by Unity does not hide the
		// image again.
		if ( ePhase != E_STATE.NONE )
			return;

		ePhase = E_STATE.NONE;
		fRotate = 0;

		if ( !GetComponent<Image>() )
			gameObject.AddComponent<Image>();

		GetComponent<Image>().enabled = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		// If setup already ran, the phase is LOAD or DRAW and no spinner is made. The spinner only
		// appears when Start runs before setup.
		if ( ePhase != E_STATE.NONE )
			return;		
		
		if ( bLoading && null == goLoadIcon )
		{
			// Spinner sprite from the shared GX_Sprite store, shown at half scale as a child of
			// this card.
			goLoadIcon = GX_ugUtility.createImage("Loading", this.gameObject, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common","Card_Loading_LoadCircle.png" ) );
			goLoadIcon.transform.localScale = new Vector3( 0.5f,0.5f, 1 );
		}

		ePhase = E_STATE.INIT;
	}

	void OnDestroy()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Nothing to animate once the image is drawn or when no spinner exists.
		if ( ( ePhase == E_STATE.DRAW ) || ( null == goLoadIcon ) )
		{
			return;
		}
		// Counts down 5 per frame. Starting at 0, the first frame gives -5, which is ≤ 0, so it
		// becomes 360 - (-5) = 365. Later frames count down by 5 from there.
		fRotate -= 5;
		if ( fRotate <= 0.0f )
		{
			fRotate = 360 - fRotate;
		}
	}
	
	/// <summary>
	/// Callback passed to GetAssetBundleAPI, and also called directly when the bundle is already in
	/// memory. sKey is only written to the log. The Unity null check on this covers a callback that
	/// arrives after the card object was destroyed.
	/// </summary>
	void _loadImage( string sKey, AssetBundle assetBundle )
	{
		Sprite sprite = null;
		if ( null == assetBundle || null == this )
		{
			Debug.Log("sKey:" + sKey );
			return;
		}

        // The sprite is named after sName, not sKey, so sName must already be set by setup or
        // setup_avatarItem.
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", sName));
		if ( null != sprite )
		{
            // Without a CardSprite, or outside the "CardBook" scene, the loaded sprite is always
            // cached and shown. In "CardBook", a card whose CardSprite holds a different sName
            // gets the "Card_Card_Box_Secret" sprite from the "uiparts" bundle instead, and
            // nothing is cached.
            CardSprite cardSprite = GetComponent<CardSprite>();
            if (cardSprite != null)
            {
                // カードBookのサイズをSにしているなかで、カードを表示できるようにする
                if (cardSprite.sSceneName == "CardBook") {
                    if (cardSprite.sName == this.sName)
                    {
                        // Caching under sSpName+sName lets setup's isLoadSprite check skip the
                        // bundle next time.
                        Singleton<GX_Sprite>.getInstance.add(sSpName+sName, sprite, GX_Sprite.E_LOAD_TYPE.GAME);

                        GetComponent<Image>().sprite = sprite;
                        GetComponent<Image>().enabled = true;
                    }
                    else
                    {
                        AssetBundle assetBundleNew = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
                        GetComponent<Image>().sprite = assetBundleNew.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Card_Box_Secret"));
                        GetComponent<Image>().enabled = true;
                    }
                } else {
                    Singleton<GX_Sprite>.getInstance.add(sSpName+sName, sprite, GX_Sprite.E_LOAD_TYPE.GAME);

                    GetComponent<Image>().sprite = sprite;
                    GetComponent<Image>().enabled = true;

                }

            }else{
                Singleton<GX_Sprite>.getInstance.add(sSpName+sName, sprite, GX_Sprite.E_LOAD_TYPE.GAME);
                
                GetComponent<Image>().sprite = sprite;
                GetComponent<Image>().enabled = true;
            }
		}

		// This runs even when the sprite was not found. In that case the Image stays disabled, but
		// the phase still becomes DRAW.
		if ( !bLoading )
		{
			GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, 255f);
		}
		
		if ( null != goLoadIcon )
		{
			Destroy( goLoadIcon );
			goLoadIcon = null;
		}

		ePhase = E_STATE.DRAW;

		// Clears any rotation left on the card so the image is drawn upright.
		this.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
	}

	/// <summary>
	/// sKey is the card id, used as a string key into dicM_Card. The asset list key is the card's
	/// ASSET_PATH plus the suffix for eCard, lowercased. Example: path "Abc" with eCard value 2
	/// gives "abc_s".
	/// </summary>
	public void	setup( MC_Def.E_CARD_TYPE eCard, int sKey)
	{
        M_ASSET_BUNDLE_LIST_2 asset = new M_ASSET_BUNDLE_LIST_2();
        M_CARD card = new M_CARD();

		Awake();
		this.eCard = eCard;

		// If either lookup throws, the exception is swallowed and asset keeps the new instance
		// made above. The empty-path check then decides whether to stop.
		try
		{
            card = Singleton<MC_GameData>.getInstance.dicM_Card[sKey.ToString()];
            asset = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[(card.ASSET_PATH + ASSET_NAME_END[(int)this.eCard]).ToLower()];
		}
		catch
		{
		}

		if ( string.Empty == asset.ASSET_BUNDLE_PATH )
		{
			// No bundle path means nothing to load. The card is marked DRAW with its Image left
			// unchanged, and no spinner cleanup happens here.
			ePhase = E_STATE.DRAW;
			return;
		}

        
        // Hides the previous sprite so a reused card does not show the old picture while the new
        // one loads.
        GetComponent<Image>().sprite = null;
        GetComponent<Image>().enabled = false;

		sName = sKey.ToString();
		sPath = asset.ASSET_BUNDLE_PATH;
        sSpName = asset.ASSET_BUNDLE_NAME.ToLower();

		// Cache hit: the sprite is shown at once with no bundle request, and the spinner is
		// removed.
		if (Singleton<GX_Sprite>.getInstance.isLoadSprite(sSpName+sName))
		{
            if (null == Singleton<GX_Sprite>.getInstance.getSprite(sSpName+sName, sName))
            {
                Debug.Log(sSpName+sName);
            }
            GetComponent<Image>().enabled = true;
			GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sSpName+sName, sName);
			GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, 255f);
		
			ePhase = E_STATE.DRAW;
			if ( null != goLoadIcon )
			{
				Destroy( goLoadIcon );
				goLoadIcon = null;
			}

            return;
		}

		// From here the image arrives through _loadImage, either later from the API or at once
		// from the bundle already in memory.
		ePhase = E_STATE.LOAD;
		
		// Presence is checked by sSpName, but the loaded bundle is fetched by the lowercased card
		// path plus suffix.
		if ( !Singleton<AssetBundleMng>.getInstance.isAssetBundle((sSpName)) )
        {
            GetAssetBundleAPI api = new GetAssetBundleAPI(asset, _loadImage);

            // The API is registered and requested under a name built from the bundle name. The
            // same name is passed to both calls, so request must follow createApi.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + sSpName, api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + sSpName);
        }
        else
        {
            _loadImage((card.ASSET_PATH + ASSET_NAME_END[(int)this.eCard]).ToLower(), Singleton<AssetBundleMng>.getInstance.getAssetBundle((card.ASSET_PATH + ASSET_NAME_END[(int)this.eCard]).ToLower()));
        }
	}

	/// <summary>
	/// sKey is the avatar item id. sLastName is appended to form the sprite name, and sAssetPath
	/// names the bundle. When sAssetPath is empty, the path is read from the user's avatar item
	/// data. Unlike setup, this path never checks the GX_Sprite cache, so each call shows the
	/// bundle again.
	/// </summary>
	public void	setup_avatarItem( int sKey, string sLastName = "_Icon", string sAssetPath = "" )
	{
		Awake();

        List<M_ASSET_BUNDLE_LIST_2> assetList;
        List<L_USER_AVATAR_ITEM> iconAssetList;

        Dictionary<string, object> keySets = new Dictionary<string, object>();

		if ( string.Empty == sAssetPath )
		{
            keySets.Add("AVATAR_ITEM_ID", sKey);
            iconAssetList = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(keySets, MC_LocalData.E_CONDITION.AND);

            // Takes the first matching row. An empty result makes the List indexer throw, and
            // nothing here catches it.
            sAssetPath = iconAssetList[0].ICON_ASSET_PATH;
		}
        Debug.Log("sAssetPath:" + sAssetPath);

        keySets.Clear();
        // The bundle row is found by lowercased name. As above, a missing row makes assetList[0]
        // throw.
        keySets.Add("ASSET_BUNDLE_NAME", sAssetPath.ToLower());
        assetList = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>(keySets, MC_LocalData.E_CONDITION.AND);
		
        sName = sKey.ToString() + sLastName;
        sPath = assetList[0].ASSET_BUNDLE_PATH;
        sSpName = assetList[0].ASSET_BUNDLE_NAME.ToLower();
		ePhase = E_STATE.LOAD;

		if ( !Singleton<AssetBundleMng>.getInstance.isAssetBundle((sAssetPath.ToLower())) )
        {
            GetAssetBundleAPI api = new GetAssetBundleAPI(assetList[0], _loadImage);

            // Here the request name is built from sName (id plus suffix), not from the bundle name
            // as in setup.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + sName, api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + sName);
        }
        else
        {
            _loadImage(sAssetPath.ToLower(), Singleton<AssetBundleMng>.getInstance.getAssetBundle((sAssetPath.ToLower())));
        }
	}
	
	/// <summary>
	/// Only records the type. The shown sprite is not reloaded, and setup overwrites eCard with its
	/// own argument.
	/// </summary>
	public void changeCardType( MC_Def.E_CARD_TYPE eCard)
	{
		if ( eCard == this.eCard )
			return;
		
		this.eCard = eCard;
	}

	/// <summary>
	/// カードのレアリティをテキスト変換
	/// </summary>
	/// <param name="rarity"></param>
	/// <returns></returns>
	public static string ConvertCardRarity(MC_CardList.CardRarity rarity)
	{
		string cardRarity;

		switch (rarity) 
		{
		case MC_CardList.CardRarity.Normal :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RarityNormal");
			break;
		case MC_CardList.CardRarity.NormalPlus :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RarityNormalPlus");
			break;
		case MC_CardList.CardRarity.Rare :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RarityRare");
			break;
		case MC_CardList.CardRarity.RarePlus :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RarityRarePlus");
			break;
		case MC_CardList.CardRarity.SRare :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RaritySRare");
			break;
		case MC_CardList.CardRarity.SRarePlus :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RaritySRarePlus");
			break;
		case MC_CardList.CardRarity.SSRare :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RaritySSRare");
			break;
		case MC_CardList.CardRarity.SSRarePlus :
			cardRarity = Singleton<MC_CommonText>.getInstance.Get("RaritySSRarePlus");
			break;
			
		default:
			cardRarity = null;
			break;
		}
		return cardRarity;
	}

	/// <summary>
	/// カードの種類をテキスト変換
	/// </summary>
	/// <param name="cardType"></param>
	/// <returns></returns>
	public static string ConvertCardType(CharacterType cardType)
	{
		string cardTypeText;

		switch (cardType) 
		{
		case CharacterType.Miku:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Miku");
			break;
		case CharacterType.Rin:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Rin");
			break;
		case CharacterType.Len:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Len");
			break;
		case CharacterType.Luka:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Luka");
			break;
		case CharacterType.Meiko:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Meiko");
			break;
		case CharacterType.Kaito:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Kaito");
			break;
		case CharacterType.Unit:
			cardTypeText = Singleton<MC_CommonText>.getInstance.Get("CharacterType_Group");
			break;
			
		default:
			cardTypeText = null;
			break;
		}
		return cardTypeText;
	}

	/// <summary>
	/// File-name suffix for the three basic sizes. Every other size, including the deck and scene
	/// sizes that SetAttributeIcon handles, returns an empty string.
	/// </summary>
	public static string ConvertCardSize(MC_Def.CardSpriteSize cardSize)
	{
		switch (cardSize) 
		{
		case MC_Def.CardSpriteSize.Small:
			return "_S";
		case MC_Def.CardSpriteSize.Medium:
			return "_M";
		case MC_Def.CardSpriteSize.Large:
			return "_L";
		}

		return string.Empty;
	}

	/// <summary>
	/// グレーアウト設定
	/// </summary>
	/// <param name="bGray"></param>
	public void	setGrayout(bool bGray)
	{
		this.bGray = bGray;
		
		if ( this.bGray )
		{
			GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, GetComponent<Image>().color.a);
		}
		else
		{
			GetComponent<Image>().color = new Color(1f, 1f, 1f, GetComponent<Image>().color.a);
		}
	}

	/// <summary>
	/// グレーアウトチェック
	/// </summary>
	/// <returns></returns>
	public bool	isGrayout()
	{
		return bGray;
	}

	/// <summary>
	/// デッキ選択時に使用中マークをセット
	/// </summary>
	/// <param name="target"></param>
	/// <param name="deckMark"></param>
	/// <param name="isSelect"></param>
	/// <param name="isGrayOut"></param>
	public void SetSelectUsedInDeckMark(GameObject target, Sprite deckMark, bool isSelect, bool isGrayOut)
	{
		if (isSelect)
		{
			setIcon(target, "SelectUsedInDeck", deckMark, 0);
		}
		else
		{
			unsetIcon(target, "SelectUsedInDeck");
		}

		if (isGrayOut)
		{
			setGrayout(target != null);
		}
	}

	// 使用中マーク
	public void SetUsedInDeckMark(GameObject target, Sprite deckMark, bool isUsed)
	{
		if (isUsed)
		{
			setIcon(target, "UsedInDeck", deckMark, 0);
		}
		else
		{
			unsetIcon(target, "UsedInDeck");
		}
	}
	
	// NEWマーク
	public void SetNewMark(GameObject target, Sprite newMark, bool isNew)
	{
		if (isNew)
		{
			setIcon(target, "New", newMark, 0);
			
		}
		else
		{
			unsetIcon(target, "New");
		}
	}

	/// <summary>
	/// お気に入りマーク
	/// </summary>
	/// <param name="target"></param>
	/// <param name="favoriteMark"></param>
	/// <param name="isFavorite"></param>
	public void SetFavoriteMark(GameObject target, Sprite favoriteMark, bool isFavorite)
	{
		if (isFavorite)
		{
			setIcon(target, "Favorite", favoriteMark, 0);
		}
		else
		{
			unsetIcon(target, "Favorite");
		}
	}

    /// <summary>
    /// Convenience overload that forwards the card's Id.
    /// </summary>
    public void UnsetNewCard(UserCard cardData)
    {
        UnsetNewCard(cardData.Id);
    }

    /// <summary>
    /// Loads every local card row (null filter) and clears IS_NEW on the first row with a matching
    /// ID. It then saves the whole list back, even when no row matched.
    /// </summary>
    public void UnsetNewCard(int id)
    {
        List<L_CARD> list = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ID == id)
            {
                list[i].IS_NEW = 0;
                break;
            }
        }
        Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(list);
    }

	/// <summary>
	/// 選択中マーク(1～9)
	/// </summary>
	/// <param name="target"></param>
	/// <param name="checkMark"></param>
	/// <param name="index"></param>
	/// <param name="isChecked"></param>
	public void SetCheckedMark(GameObject target, Sprite checkMark, int index, bool isChecked)
	{
		if (isChecked)
		{
			setIcon(target, "Checked", checkMark, index);
		}
		else
		{
			unsetIcon(target, "Checked");
		}
	}

	/// <summary>
	/// 属性マーク
	/// </summary>
	/// <param name="target"></param>
	/// <param name="attribute"></param>
	/// <param name="size"></param>
	/// <param name="isSet"></param>
	public void SetAttributeIcon(GameObject target, int attribute, MC_Def.CardSpriteSize size, bool isSet = false)
	{
		string iconSize = string.Empty;
		string iconName = string.Empty;

		if (size == MC_Def.CardSpriteSize.Small)
		{
			iconSize = "_S";
			iconName = "AttributeIcon";
		}
		else if (size == MC_Def.CardSpriteSize.Medium)
		{
			iconSize = "_M";
			iconName = "AttributeBig";
		}
		else if (size == MC_Def.CardSpriteSize.DeckSmall)
		{
			iconSize = "_S";
			iconName = "AttributeDeck";
		}
		else if (size == MC_Def.CardSpriteSize.DeckMedium)
		{
			iconSize = "_M";
			iconName = "AttributeDeckBig";
		}
		else if (size == MC_Def.CardSpriteSize.DeckSelect)
		{
			iconSize = "_S";
			iconName = "AttributeDeckSelect";
		}
		else if (size == MC_Def.CardSpriteSize.PvPDeck)
		{
			iconSize = "_S";
			iconName = "AttributePvPDeck";
		}
		else if (size == MC_Def.CardSpriteSize.Gacha)
		{
			iconSize = "_M";
			iconName = "AttributeGacha";
		}
		else if (size == MC_Def.CardSpriteSize.GachaReport)
		{
			iconSize = "_S";
			iconName = "AttributeGachaReport";
		}
		else if (size == MC_Def.CardSpriteSize.Present)
		{
			iconSize = "_S";
			iconName = "AttributePresent";
		}
		else if (size == MC_Def.CardSpriteSize.Exchange)
		{
			iconSize = "_S";
			iconName = "AttributeExchange";
		}
		else if (size == MC_Def.CardSpriteSize.Mission)
		{
			iconSize = "_S";
			iconName = "AttributeMission";
		}
		else if (size == MC_Def.CardSpriteSize.Reward)
		{
			iconSize = "_S";
			iconName = "AttributeReward";
		}
		else if (size == MC_Def.CardSpriteSize.CardSell)
		{
			iconSize = "_S";
			iconName = "AttributeCardSell";
		}
		else if (size == MC_Def.CardSpriteSize.CardMix)
		{
			iconSize = "_M";
			iconName = "AttributeCardMix";
		}
		else if (size == MC_Def.CardSpriteSize.CardLimitBreak)
		{
			iconSize = "_M";
			iconName = "AttributeCardLimitBreak";
		}
		else if (size == MC_Def.CardSpriteSize.CardMixResult)
		{
			iconSize = "_M";
			iconName = "AttributeCardMixResult";
		}
		else if (size == MC_Def.CardSpriteSize.CardLimitBreakResult)
		{
			iconSize = "_M";
			iconName = "AttributeCardLimitBreakResult";
		}
		else if (size == MC_Def.CardSpriteSize.Quest)
		{
			iconSize = "_S";
			iconName = "AttributeQuest";
		}
		else
		{
			iconSize = "_S";
			iconName = "AttributeIcon";
		}

		string attributeName = string.Empty;

		if (iconSize == "_S") {
			attributeName = string.Format("Attribute{0}_s.png",attribute);
		} else {
			attributeName = string.Format("Attribute{0}_m.png",attribute);
		}
		Sprite attributeIcon = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Attribute",attributeName);
		// Returns before the set or unset branch, so when the sprite is missing an existing
		// attribute child is also left in place.
		if(attributeIcon==null){
			return;
		}
		
		if (isSet)
		{
			// "AttributeIcon" has no case in setIcon's switch, so that child gets no position or
			// size from it.
			setIcon(target, iconName, attributeIcon, 0);
		}
		else
		{
			unsetIcon(target, iconName);
		}
	}

	/// <summary>
	/// 選択中マーク(上書き用)
	/// </summary>
	/// <param name="target"></param>
	/// <param name="checkMark"></param>
	/// <param name="index"></param>
	public void resetCheckedMark(GameObject target, Sprite checkMark, int index)
	{
		unsetIcon(target, "Checked");

		var obj = new GameObject("Checked");
		obj.AddComponent<RectTransform>();
		obj.layer = target.layer;
		obj.transform.SetParent(target.transform);
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		// The overlay takes the target's size and keeps it. setIcon's "Checked" path ends at
		// 108x144 instead.
		obj.GetComponent<RectTransform>().sizeDelta = target.GetComponent<RectTransform>().sizeDelta;

		var imageCom = obj.AddComponent<Image>();
		imageCom.sprite = checkMark;

		var textObj = new GameObject("Text");
		textObj.AddComponent<Text>();
		textObj.transform.SetParent(obj.transform);
		textObj.transform.localScale = Vector3.one;
		// Number label placed at the lower left of the overlay, set up the same way as in setIcon.
		textObj.transform.localPosition = new Vector3( -39, -57, 0 );
		textObj.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);
		textObj.GetComponent<Text>().fontSize = 18;
		textObj.GetComponent<Text>().resizeTextForBestFit = true;
		textObj.GetComponent<Text>().resizeTextMinSize = 10;
		textObj.GetComponent<Text>().resizeTextMaxSize = 18;		
		textObj.GetComponent<Text>().font = SingletonMono<ResourceMng>.getInstance.getResource("Font") as Font;
		textObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		textObj.GetComponent<Text>().color = Color.white;
		textObj.GetComponent<Text>().text = (index+1) + string.Empty;
	}



	#region PvP用 特殊カード表記
	/// <summary>
	/// Each call instantiates another "Icon_Special" child and does not look for an existing one.
	/// The sprite comes from the "uiparts02" bundle, which must already be loaded for
	/// getAssetBundle to return it.
	/// </summary>
	public void setSpecialMark(GameObject obj)
	{
		AssetBundle specialIconBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts02");
		Sprite specialTexSprite = specialIconBundle.LoadAsset<Sprite>(string.Format("{0}", "Icon_Special_Texture.png"));

		var iconPrefab = (GameObject)Resources.Load ("Graphics/Deck/Prefab/Icon_Special");
		var specialObj = GameObject.Instantiate (iconPrefab);
		
		if (specialObj != null) {
			specialObj.transform.SetParent(obj.transform);
			specialObj.transform.localScale = Vector3.one;
			specialObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-17.5f,-17.5f);
			specialObj.name = "Icon_Special";
			specialObj.SetActive (true);
			specialObj.GetComponent<Image>().sprite = specialTexSprite;
		}
	}

	public void setSpecialMarkPvP(GameObject obj)
	{
		AssetBundle specialIconBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts02");
		Sprite specialTexSprite = specialIconBundle.LoadAsset<Sprite>(string.Format("{0}", "Icon_Special_Texture.png"));

		var iconPrefab = (GameObject)Resources.Load ("Graphics/Deck/Prefab/Icon_Special");

		// Unlike setSpecialMark, this returns if a direct child "Icon_Special" already exists, so
		// repeated calls add only one mark.
		Transform trans = obj.transform.Find("Icon_Special");

		if( trans != null )
		{
			return;
		}
		var specialObj = GameObject.Instantiate (iconPrefab);
		
		if (specialObj != null) {
			specialObj.transform.SetParent(obj.transform);
			specialObj.transform.localScale = Vector3.one;

			// Anchor and pivot at the top left pin the mark to the parent's top-left corner, 30
			// units down.
			var topLeftAnchor = new Vector3(0,1,0);
			specialObj.GetComponent<RectTransform>().anchorMin = topLeftAnchor;
			specialObj.GetComponent<RectTransform>().anchorMax = topLeftAnchor;
			specialObj.GetComponent<RectTransform>().pivot     = topLeftAnchor;

			specialObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
			specialObj.name = "Icon_Special";
			specialObj.SetActive (true);
			specialObj.GetComponent<Image>().sprite = specialTexSprite;
		}
	}

	/// <summary>
	/// Removes the child by the same name that the set methods give it.
	/// </summary>
	public void unsetSpecialMarkPvP(GameObject target)
	{
		unsetIcon(target, "Icon_Special");
	}
	#endregion

	#region ハロウィン用 特殊カード表記
	/// <summary>
	/// Uses the "Icon_PtUP_Texture.png" sprite on the shared special-icon prefab, with no check for
	/// an existing child. A parent 108 units wide puts the mark at x -90.5, and any other width
	/// puts it at -82.5.
	/// </summary>
	public void setEventSpecialMark(GameObject obj)
	{
		AssetBundle specialIconBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts02");
		Sprite specialTexSprite = specialIconBundle.LoadAsset<Sprite>(string.Format("{0}", "Icon_PtUP_Texture.png"));
		
		var iconPrefab = (GameObject)Resources.Load ("Graphics/Deck/Prefab/Icon_Special");
		var specialObj = GameObject.Instantiate (iconPrefab);
		
		if (specialObj != null) {
			specialObj.transform.SetParent(obj.transform);
			specialObj.transform.localScale = Vector3.one;
			if(obj.GetComponent<RectTransform>().sizeDelta.x == 108) {
				specialObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-90.5f,-17.5f);
			}else{
				specialObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-82.5f,-17.5f);
			}
			specialObj.name = "Icon_Special";
			specialObj.SetActive (true);
			specialObj.GetComponent<Image>().sprite = specialTexSprite;
		}
	}
	#endregion

	/// <summary>
	/// Finds the direct child called name, or makes one. A new child takes the target's layer and
	/// parent at scale 1. A reused child keeps its setup. The switch then sets the position and
	/// size for each known name. Returns the sprite assigned, or null.
	/// </summary>
	Sprite setIcon(GameObject target, string name, Sprite sprite, int index)
	{
		Image icon = null;
		GameObject obj = null;
		bool isExsited = false;
		if (target.transform.Find(name) == null)
		{
			obj = new GameObject(name);
			obj.AddComponent<RectTransform>();
		}
		else
		{
			obj = target.transform.Find(name).gameObject;
			isExsited = true;
		}
		
		if (obj != null)
		{
			if (isExsited == false)
			{
				obj.layer = target.layer;
				obj.transform.SetParent(target.transform);
				obj.transform.localScale = Vector3.one;
			}

			switch(name)
			{
			// The "Checked" overlay first takes the target's size. Its Image is then resized to
			// 108x144, which is the final size.
			case "Checked":
				obj.transform.localPosition = Vector3.zero;
				obj.GetComponent<RectTransform>().sizeDelta = target.GetComponent<RectTransform>().sizeDelta;

				GameObject textObj = null;
				
				if (isExsited == false)
				{
					textObj = new GameObject("Text");
					textObj.AddComponent<Text>();
					textObj.transform.SetParent(obj.transform);
					textObj.transform.localScale = Vector3.one;
					textObj.transform.localPosition = new Vector3( -39, -57, 0 );
				}
				else
				{
					// A reused "Checked" child must still have its "Text" child, or this lookup
					// throws.
					textObj = obj.transform.Find("Text").gameObject;
				}
				
				textObj.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);
				textObj.GetComponent<Text>().fontSize = 18;
				textObj.GetComponent<Text>().resizeTextForBestFit = true;
				textObj.GetComponent<Text>().resizeTextMinSize = 10;
				textObj.GetComponent<Text>().resizeTextMaxSize = 18;		
				textObj.GetComponent<Text>().font = SingletonMono<ResourceMng>.getInstance.getResource("Font") as Font;
				textObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
				textObj.GetComponent<Text>().color = Color.white;
				// Index -1 keeps the number already shown.
				if (index != -1)
				{
					textObj.GetComponent<Text>().text = (index+1) + string.Empty;
				}
				
				icon = obj.GetComponent<Image>();
				if (icon == null)
				{
					icon = obj.AddComponent<Image>();
				}

				icon.GetComponent<RectTransform>().sizeDelta = new Vector2(108, 144);
				break;
			case "Favorite":
				obj.transform.localPosition = new Vector3( -30, 28, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(48, 48);
				break;
			case "New":
				obj.transform.localPosition = new Vector3( 24, 59.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 25);
				break;
			case "UsedInDeck":
				obj.transform.localPosition = new Vector3( 24, 59.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 25);
				break;
			case "SelectUsedInDeck":
				obj.transform.localPosition = new Vector3( 24, 59.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 25);
				break;
			case "Attribute":
				obj.transform.localPosition = new Vector3( -41, 59, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(26, 26);
				break;
			case "AttributeBig":
				obj.transform.localPosition = new Vector3( -101, 143, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(46, 46);
				break;
			case "AttributeDeck":
				obj.transform.localPosition = new Vector3( -35, 50.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributeDeckBig":
				obj.transform.localPosition = new Vector3( -68.5f,100.5f,0);
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2( 46, 46 );
				break;
			case "AttributeDeckSelect":
				obj.transform.localPosition = new Vector3( -40f, 56.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributeGacha":
				obj.transform.localPosition = new Vector3(-157, 221, 0);
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(64, 64);
				break;
			case "AttributeGachaReport":
				obj.transform.localPosition = new Vector3( -36, 54, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(26, 26);
				break;
			case "AttributeExchange":
				obj.transform.localPosition = new Vector3( -41, 59, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(26, 26);
				break;
			case "AttributePresent":
				obj.transform.localPosition = new Vector3( -35, 50, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributeMission":
				obj.transform.localPosition = new Vector3( -35, 50, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributeReward":
				obj.transform.localPosition = new Vector3( -36.5f, 55.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributeCardSell":
				obj.transform.localPosition = new Vector3(  -35, 50, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributeCardMix":
				obj.transform.localPosition = new Vector3( -73, 105, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(46, 46);
				break;
			case "AttributeCardLimitBreak":
				obj.transform.localPosition = new Vector3( -73, 105, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(46, 46);
				break;
			case "AttributeCardMixResult":
				obj.transform.localPosition = new Vector3( -97, 137, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(46, 46);
				break;
			case "AttributeCardLimitBreakResult":
				obj.transform.localPosition = new Vector3(-97,137,0);
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(46,46);
				break;
			case "AttributeQuest":
				obj.transform.localPosition = new Vector3(  -28, 40.5f, 0 );
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
				break;
			case "AttributePvPDeck":
				obj.transform.localPosition = new Vector3(-41,59,0);
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(26,26);
				break;
			}
			
			icon = obj.GetComponent<Image>();
			if (icon == null)
			{
				icon = obj.AddComponent<Image>();
			}
			icon.sprite = sprite;
			// Marks do not take raycasts, so clicks reach the card underneath.
			icon.raycastTarget = false;
		}
		
		if (icon != null)
		{
			return icon.sprite;
		}
		
		return null;
	}

	/// <summary>
	/// Looks only at direct children with this name. Destroy is deferred to the end of the frame,
	/// so a Find in the same frame still returns the child.
	/// </summary>
	void unsetIcon(GameObject target, string name)
	{
		if (target.transform.Find(name) != null)
		{
			GameObject obj = target.transform.Find(name).gameObject;
			
			if (obj != null)
			{
				GameObject.Destroy(obj);
			}
		}
	}
}
