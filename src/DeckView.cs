/*
 * Builds and drives a deck-formation screen that shows five decks of nine card slots each, plus a
 * friend card in every deck. Init runs once and walks the child hierarchy by object name. It
 * caches labels, buttons and page-dot sprites, localizes fixed texts, and starts coroutine loads
 * of images from the UIParts asset path. Those loads finish later, so the dot and main-deck sprite
 * fields can still be null just after Init returns. Callers then fill cards with SetDeckCards and
 * SetFriendCard, move the centered deck with ChangeDeck, update the dots, arrows and buttons, and
 * write stat totals with SetDeckTotalParameter, all of which rely on the objects Init cached. Tap
 * callbacks in the public event fields are handed to each slot's CardSpriteComponent at fill time,
 * so they must be set before the fill methods run.
 */
using System.Collections;

using UnityEngine;
using BrireFen.AssetBundleSystem;

/// <summary>
/// デッキ画面View.
/// </summary>
public class DeckView : ArcMonoBehaviour
{
    #region Constants

    /// <summary>
    /// Asset names passed to LoadSprite under UiPartsAssetPath. SwitchMainDeckGrayButton and
    /// MultiSelectButton hold the same string, so the disabled main-deck button and the
    /// multi-select button load the same image.
    /// </summary>
    private struct ResourceName
    {
		// 共通UI
		/// <summary>UIオブジェクト名.</summary>
		public const string UiParts = "Parts_640x1136px";
		/// <summary>カード選択シーンUIオブジェクト名.</summary>
		public const string UiCardSelectParts = "Parts_CardSelectMock";
		/// <summary>デッキ選択ドット 無効中画像ファイル名.</summary>
		public const string PageDotDisable = "_UI_PageDot_Disable";
		/// <summary>デッキ選択ドット 有効中画像ファイル名.</summary>
		public const string PageDotEnable = "_UI_PageDot_Enable";
		/// <summary>デッキ変更左矢印UIファイル名.</summary>
		public const string UIArrowLsizeL = "_UI_Arrow_Lsize_L";
		/// <summary>デッキ変更右矢印UIファイル名.</summary>
		public const string UIArrowLsizeR = "_UI_Arrow_Lsize_R";
		/// <summary>メインデッキ設定ボタン 無効画像ファイル名.</summary>
		public const string SwitchMainDeckGrayButton = "_UI_Dialog_S_Button_No";
		/// <summary>メインデッキ設定ボタン 有効中画像ファイル名.</summary>
		public const string SwitchMainDeckButton = "_UI_Dialog_S_Button_Yes";
		/// <summary>デッキ確定ボタン 画像ファイル名.</summary>
		public const string UIDialogButtonOK = "_UI_Dialog_Button_OK";
		// 背景
		/// <summary>デッキ情報画像ファイル名.</summary>
		public const string DeckStatusBackground = "Card_Deck_Formation_BackGround_info";
		/// <summary>デッキ枠画像ファイル名.</summary>
		public const string DeckBackground = "Card_Deck_Formation_BackGround_Card";
		/// <summary>カード背景画像ファイル名.</summary>
		public const string DeckInfoBackground = "Card_Deck_Formation_DeckNumber";
		/// <summary>ステータスヘッド部分画像ファイル名.</summary>
		public const string DeckStatusHeadBackground = "Card_Deck_Parameter";
		// カード
		/// <summary>リーダーカード画像ファイル名.</summary>
		public const string LeaderCardFrame = "Card_SelectDeck_Leader";
		/// <summary>フレンドカード画像ファイル名.</summary>
		public const string FriendCardFrame = "Card_SelectDeck_Friend";
		// その他
		/// <summary>デッキ処理変更ボタン画像ファイル名.</summary>
		public const string MultiSelectButton = "_UI_Dialog_S_Button_No";
	}

	/// <summary>
	/// Names of the children of DeckInfoTop that hold the deck name and number. The UILabel is then
	/// taken with GetComponentInChildren, so it may sit on that child or on any object below it.
	/// </summary>
	private struct TextName
	{
		/// <summary>デッキ名表示ラベル名</summary>
		public const string DeckName = "DeckName";
		/// <summary>デッキ番号表示ラベル名</summary>
		public const string DeckNo = "DeckNo";
	}

    /// <summary>
    /// Child of this object that carries the deck-frame background, the scroll view and both arrow
    /// buttons; if it is absent, none of those are set up.
    /// </summary>
    private const string DeckParentObjectName = "DeckView";
    /// <summary>
    /// Searched under DeckParentObjectName. Its UICenterOnChild is what ChangeDeck uses to scroll
    /// to a deck.
    /// </summary>
    private const string DeckScrollViewObjectName = "DeckScrollView";
	/// <summary>デッキオブジェクト名.</summary>
    private const string DeckObjectName = "Deck";
    /// <summary>
    /// Prefix for the card slots inside each deck, numbered 1 to 9, giving names such as "Card3";
    /// DeckObjectName gets 1 to 5 appended the same way.
    /// </summary>
    private const string DeckCardObjectName = "Card";
    /// <summary>
    /// Searched from this object's root rather than under DeckParentObjectName, so it is found even
    /// when DeckView is missing.
    /// </summary>
    private const string DeckStatusObjectName = "DeckStatus";

    /// <summary>
    /// Arrow buttons are only shown or hidden by SetEnableChangeDeckButton; this component attaches
    /// no tap handling to them.
    /// </summary>
    private const string ChangeLeftObjectName = "ChangeLeft";
    private const string ChangeRightObjectName = "ChangeRight";
    /// <summary>
    /// One friend slot per deck. SetFriendCard fills the friend slot of every deck with the same
    /// card.
    /// </summary>
    private const string FriendCardObjectName = "FriendCard";
    /// <summary>
    /// Child of each card slot and of the friend slot whose UI2DSprite receives the leader or
    /// friend frame image.
    /// </summary>
    private const string CardFrameObjectName = "Frame";
    
    /// <summary>UI素材格納場所パス.</summary>
    private const string UiPartsAssetPath = "UIParts";

    #endregion // Constatns

    #region Properties

    /// <summary>デッキスクロールビューゲームオブジェクト.</summary>
    private GameObject deckScrollViewObject;

    /// <summary>デッキオブジェクトリスト.</summary>
    public GameObject[] DeckObjects;

    /// <summary>デッキオブジェクト.</summary>
    public UICenterOnChild DeckCenterOnChild;
    
    /// <summary>デッキ編成画面左ボタンゲームオブジェクト.</summary>
    private GameObject deckChangeLeftButton;

    /// <summary>デッキ編成画面右ボタンゲームオブジェクト.</summary>
    private GameObject deckChangeRightButton;
    
    /// <summary>デッキ編成画面名ラベル.</summary>
    private UILabel deckNameLabel;
    
    /// <summary>デッキ編成画面デッキ番号ラベル.</summary>
    private UILabel deckNoLabel;
    
    /// <summary>攻撃力合計表示ラベル.</summary>
    private UILabel valueAttTotalLabel;
    
    /// <summary>防御力合計表示ラベル.</summary>
    private UILabel valueDefTotalLabel;
    
    /// <summary>HP合計表示ラベル.</summary>
    private UILabel valueHPTotalLabel;
    
    /// <summary>コスト合計表示ラベル.</summary>
    private UILabel valueCostTotalLabel;
    
    /// <summary>メイン切り替えボタンゲームオブジェクト.</summary>
    private GameObject changeMainDeckButton;

    /// <summary>デッキ確定ボタンゲームオブジェクト.</summary>
	private GameObject buttonOK;
    
    /// <summary>デッキ編成画面dot.</summary>
	private UI2DSprite[] deckDotSprites;

    /// <summary>
    /// Callbacks for empty slots. They are assigned onto each slot's CardSpriteComponent during a
    /// fill, so a delegate assigned here after a fill does not reach slots that were already
    /// filled.
    /// </summary>
    public CardSpriteComponent.CardSpriteTapEvent OnNoCardDataSpriteTapEvent;
    public CardSpriteComponent.CardSpriteTapEvent OnNoCardDataSpriteLongTapEvent;
    /// <summary>
    /// Callbacks for slots that hold a card, including the friend slot. A null field leaves the
    /// slot's earlier action in place, except for the friend slot's long tap, which is always
    /// overwritten.
    /// </summary>
    public CardSpriteComponent.CardSpriteTapEvent OnCardSpriteTapEvent;
    public CardSpriteComponent.CardSpriteTapEvent OnCardSpriteLongTapEvent;
    
    /// <summary>デッキ編成画面選択中dot.</summary>
    private Sprite selectDeckDotEnableSprite;

    /// <summary>デッキ編成画面未選択dot.</summary>
    private Sprite selectDeckDotDisableSprite;
    
    /// <summary>メインデッキ切り替えボタン画像（有効）.</summary>
    private Sprite switchMainDeckEnableSprite;

    /// <summary>メインデッキ切り替えボタン画像（無効）.</summary>
    private Sprite switchMainDeckDisableSprite;
    
    /// <summary>初期化完了フラグ.</summary>
    private bool isInit;

	/// <summary>
	/// Found under this object's parent rather than under this object, so the button belongs to the
	/// surrounding screen.
	/// </summary>
	private GameObject gotoQuestButton;
	/// <summary>
	/// Toggled by EnableGoButton and DisableGoButton; stays null when GotoQuestButton has no
	/// UIButton, and then those calls do nothing.
	/// </summary>
	private UIButton gotoQuestButtonUIButton;
    #endregion // Properties

    #region Public Methods

	/// <summary>
	/// 画面初期化.
	/// </summary>
    public void Init()
    {
    	// Calling Init a second time repeats every search and restarts every sprite load.
    	settingObjects();
    }
	
	/// <summary>
	/// リソースアタッチ.
	/// </summary>
    private void settingObjects()
    {
        //宣言だけ
		GameObject searchObj = null;
		// Only used at the end of the method, to reach this object's parent.
		GameObject parentObj = null;
		// Reused by each section below; it is reassigned before each use, so a missed search in
		// one section does not leak a label into the next.
		UILabel label = null;
	    //画面
	    GameObject parent = GameObjectExtensions.SearchChild(this.gameObject, DeckParentObjectName);
	    // When DeckView is missing, DeckObjects stays null. ChangeDeck then logs an error,
	    // GetDeckObjectIndex returns -1, and SetDeckCards and SetFriendCard search under a null
	    // scroll view object.
	    if(parent != null)
	    {
	        // 画面枠を画像ファイルからロードしてセット
	        UI2DSprite deckBackgroundSprite = parent.GetComponent<UI2DSprite>();
            if(deckBackgroundSprite != null)
            {
                // LoadSprite runs as a coroutine on this component, and the lambda assigns the
                // sprite once it is handed over. The image therefore appears some time after Init,
                // and the load stops if this object is disabled or destroyed before it finishes.
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckBackground, r => deckBackgroundSprite.sprite2D = r ));
            }
	       	
    	   	//デッキスクロールビューの取得
        	this.deckScrollViewObject = GameObjectExtensions.SearchChild(parent, DeckScrollViewObjectName);
        	if(deckScrollViewObject != null)
        	{
        	    // Overwrites the public field, which may also be assigned in the inspector; it
        	    // becomes null if the scroll view has no UICenterOnChild.
        	    DeckCenterOnChild = deckScrollViewObject.GetComponent<UICenterOnChild>();
                // The deck count is fixed at five. Any Deck1 to Deck5 object that is not found
                // leaves a null entry, which ChangeDeck checks for.
                DeckObjects = new GameObject[5];
                for (int i = 1; i < 6; i++)
        	    {
	        		// i runs from 1 to 5, so i - 1 puts Deck1 at index 0 and Deck3 at index 2.
	        		// This matches the deckId - 1 mapping in ChangeDeck and the index returned by
	        		// GetDeckObjectIndex.
	        		DeckObjects[i-1] = GameObjectExtensions.SearchChild(this.deckScrollViewObject, DeckObjectName + i.ToString());
        	    }
        	}
        	
	        //左ボタンのゲームオブジェクトの取得
        	this.deckChangeLeftButton = GameObjectExtensions.SearchChild(parent, ChangeLeftObjectName);
        	if(deckChangeLeftButton != null)
        	{
                UI2DSprite deckChangeLeftSprite = deckChangeLeftButton.GetComponent<UI2DSprite>();
                if (deckChangeLeftSprite != null)
                {
                    // The left and right arrows each get their own image; only the sprite is set
                    // here.
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.UIArrowLsizeL, r => deckChangeLeftSprite.sprite2D = r));
                }
	        }
        
	        //右ボタンのゲームオブジェクトの取得
        	this.deckChangeRightButton = GameObjectExtensions.SearchChild(parent, ChangeRightObjectName);
        	if(deckChangeRightButton != null)
        	{
                UI2DSprite deckChangeRightSprite = deckChangeRightButton.GetComponent<UI2DSprite>();
                if(deckChangeRightSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.UIArrowLsizeR, r => deckChangeRightSprite.sprite2D = r ));
                }
	        }
	    }
	    
	    //デッキ編成画面
	    GameObject decksStatus = GameObjectExtensions.SearchChild(this.gameObject, DeckStatusObjectName);
	    if(decksStatus != null)
	    {
	        UI2DSprite deckStatusSprite = decksStatus.GetComponent<UI2DSprite>();
            if(deckStatusSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckStatusBackground, r => deckStatusSprite.sprite2D = r ));
            }
            
            //メインデッキ切り替えボタンのロード
            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.SwitchMainDeckButton, r => switchMainDeckEnableSprite = r));
            // Both main-deck button images are only stored, not applied.
            // EnabaleChangeMainDeckButton and DisaleChangeMainDeckButton pass whichever is stored,
            // which is null until its load finishes.
            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.SwitchMainDeckGrayButton, r => switchMainDeckDisableSprite = r));

			//メインデッキ切り替えボタンの取得
			changeMainDeckButton = GameObjectExtensions.SearchChild(decksStatus, "ChangeMainDeckButton");
            // The button is only found when DeckStatus exists, so Turn On/Off and the enable calls
            // do nothing without it.
            if (changeMainDeckButton != null)
        	{
                searchObj = GameObjectExtensions.SearchChild(changeMainDeckButton, "Label");
                if (searchObj != null)
                {
                    // ローカライズ.
                    label = searchObj.GetComponent<UILabel>();
                    if (label != null)
                    {
                        // CommonText.Get returns the text for the given key; the same pattern
                        // localizes each heading and button below.
                        label.text = CommonText.Get("SetMainDeck");
                    }
                }
            }
	    }
        
	    // Holds the deck name and number labels that SetDeckTotalParameter writes on every call.
	    GameObject deckInfoParent = GameObjectExtensions.SearchChild(this.gameObject, "DeckInfoTop");
        if (deckInfoParent != null)
        {
            UI2DSprite deckInfoSprite = deckInfoParent.GetComponent<UI2DSprite>();
            if (deckInfoSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckInfoBackground, r => deckInfoSprite.sprite2D = r));
            }
            
            searchObj = GameObjectExtensions.SearchChild(deckInfoParent, TextName.DeckName);

            if (searchObj != null)
            {
                deckNameLabel = searchObj.GetComponentInChildren<UILabel>();
            }
            
            searchObj = GameObjectExtensions.SearchChild(deckInfoParent, TextName.DeckNo);
            if (searchObj != null)
            {
                deckNoLabel = searchObj.GetComponentInChildren<UILabel>();
            }
        }
        
        // Each of the four stat blocks (attack, defense, HP, cost) follows the same steps: a
        // header background, a localized heading, and a cached value label for
        // SetDeckTotalParameter.
        GameObject attLabel = GameObjectExtensions.SearchChild(this.gameObject, "DeckAtt");
        if (attLabel != null)
        {
            UI2DSprite deckAttLabelSprite = attLabel.GetComponent<UI2DSprite>();
            if (deckAttLabelSprite != null)
            {
                // All four stat headers load the same DeckStatusHeadBackground asset, each through
                // its own coroutine.
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckStatusHeadBackground, r => deckAttLabelSprite.sprite2D = r));
            }
            
            searchObj = GameObjectExtensions.SearchChild(attLabel, "LabelAttTotal");
            if(searchObj != null)
            {
                label = searchObj.GetComponent<UILabel>();
                if(label != null)
                {
                    // ローカライズ.
                    label.text = CommonText.Get("AttackTotal");
                }
            }
            
            searchObj = GameObjectExtensions.SearchChild(attLabel, "ValueAttTotal");
            if (searchObj != null)
            {
                valueAttTotalLabel = searchObj.GetComponentInChildren<UILabel>();
            }
        }
        
        GameObject defLabel = GameObjectExtensions.SearchChild(this.gameObject, "DeckDef");
        if (defLabel != null)
        {
            UI2DSprite deckDefLabelSprite = defLabel.GetComponent<UI2DSprite>();
            if (deckDefLabelSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckStatusHeadBackground, r => deckDefLabelSprite.sprite2D = r));
            }
            
            searchObj = GameObjectExtensions.SearchChild(defLabel, "LabelDefTotal");
            if (searchObj != null)
            {
                label = searchObj.GetComponent<UILabel>();
                if (label != null)
                {
                    // ローカライズ.
                    label.text = CommonText.Get("DefenseTotal");
                }
            }
            
            // Unlike the attack block, the value label is searched from this object's root, so any
            // descendant named ValueDefTotal matches. It is still only cached when DeckDef exists.
            searchObj = GameObjectExtensions.SearchChild(this.gameObject, "ValueDefTotal");
            if (searchObj != null)
            {
                valueDefTotalLabel = searchObj.GetComponentInChildren<UILabel>();
            }
        }
        
        GameObject hpLabel = GameObjectExtensions.SearchChild(this.gameObject, "DeckHP");
        if (hpLabel != null)
        {
            UI2DSprite deckHpLabelSprite = hpLabel.GetComponent<UI2DSprite>();
            if (deckHpLabelSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckStatusHeadBackground, r => deckHpLabelSprite.sprite2D = r ));
            }
            
            searchObj = GameObjectExtensions.SearchChild(hpLabel, "LabelHPTotal");
            if (searchObj != null)
            {
                label = searchObj.GetComponent<UILabel>();
                if (label != null)
                {
                    // ローカライズ.
                    label.text = CommonText.Get("HpTotal");
                }
            }
            
            // Searched from the root as well, and cached only when DeckHP was found.
            searchObj = GameObjectExtensions.SearchChild(this.gameObject, "ValueHPTotal");
            if (searchObj != null)
            {
                valueHPTotalLabel = searchObj.GetComponentInChildren<UILabel>();
            }
        }
        
        GameObject costLabel = GameObjectExtensions.SearchChild(this.gameObject, "DeckCost");
        if (costLabel != null)
        {
            UI2DSprite deckCostLabelSprite = costLabel.GetComponent<UI2DSprite>();
            if (deckCostLabelSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.DeckStatusHeadBackground, r => deckCostLabelSprite.sprite2D = r));
            }
            
            searchObj = GameObjectExtensions.SearchChild(costLabel, "LabelCostTotal");
            if (searchObj != null)
            {
                label = searchObj.GetComponent<UILabel>();
                if (label != null)
                {
                    // ローカライズ.
                    label.text = CommonText.Get("CostTotal");
                }
            }

            searchObj = GameObjectExtensions.SearchChild(this.gameObject, "ValueCostTotal");
            if (searchObj != null)
            {
                valueCostTotalLabel = searchObj.GetComponentInChildren<UILabel>();
            }
        }
        
        // Five dot slots, one per deck. Index i holds DeckDots(i+1), so deck id 2 maps to index 1
        // in SetPageDot.
        this.deckDotSprites = new UI2DSprite[5];
        
        //デッキ編成画面dotオブジェクトの取得
        for (int i = 0; i < 5; i++)
        {
            // For i = 0 this builds "DeckDots1". A missing dot leaves a null entry, which the
            // disable-sprite callback below skips.
            searchObj = GameObjectExtensions.SearchChild(this.gameObject, "DeckDots" + (i + 1));
        	if(searchObj != null)
        	{
        		this.deckDotSprites[i] = searchObj.GetComponent<UI2DSprite>();
        	}
        }
        
        //デッキ編成画面dotオブジェクトの取得
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.PageDotEnable, r => this.selectDeckDotEnableSprite = r ));
        // The enable sprite is only stored for SetPageDot to use. The disable sprite's callback
        // also paints every found dot with it, so all dots start unselected once that load
        // arrives, whenever that happens.
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.PageDotDisable, r => 
        	{
        		this.selectDeckDotDisableSprite = r;
        		for (int i = 0; i < this.deckDotSprites.Length; i++)
				{
					if(this.deckDotSprites[i] != null)
					{
						this.deckDotSprites[i].sprite2D = selectDeckDotDisableSprite;
					}
				}
        	}
        ));
		
		// デッキ確定ボタン.
		searchObj = GameObjectExtensions.SearchChild(this.gameObject, "Button");
		// Searched by the generic name "Button", so the first descendant with that name found by
		// SearchChild becomes the confirm button.
		if (searchObj != null)
		{
			// Kept in a field, but no other method here reads buttonOK after Init.
			this.buttonOK = searchObj;
			label = searchObj.GetComponentInChildren<UILabel>();
			// ローカライズ.
			if(label != null)
			{
				label.text = CommonText.Get("GoToQuest");
			}
			UI2DSprite okButtonSprite = this.buttonOK.GetComponent<UI2DSprite>();
			if (okButtonSprite != null)
			{
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.UIDialogButtonOK, r => okButtonSprite.sprite2D = r ));
			}
		}
		// デッキ処理変更ボタン.
		searchObj = GameObjectExtensions.SearchChild(this.gameObject, "MultiSelectButton");
		// Its image comes from MultiSelectButton, which names the same file as the disabled
		// main-deck button.
		if(searchObj != null)
		{
			// デッキ処理変更ラベル.
			label = searchObj.GetComponentInChildren<UILabel>();
			if(label != null)
			{
				// ローカライズ.
				label.text = CommonText.Get("DeckMultiSelectButton");
			}
			// デッキ処理変更ボタン画像.
			UI2DSprite okButtonSprite = searchObj.GetComponent<UI2DSprite>();
			if (okButtonSprite != null)
			{
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.MultiSelectButton, r => okButtonSprite.sprite2D = r ));
			}
		}

		// This requires the object to have a parent. On a root object, transform.parent is null
		// and reading gameObject from it throws a NullReferenceException.
		parentObj = this.gameObject.transform.parent.gameObject;
		this.gotoQuestButton = GameObjectExtensions.SearchChild(parentObj, "GotoQuestButton");
		if(this.gotoQuestButton != null)
		{
			// Cached so the Go button methods can flip isEnabled without searching again.
			this.gotoQuestButtonUIButton = this.gotoQuestButton.GetComponent<UIButton>();
		}
    }

	/// <summary>
	/// 画面下部のボタンを有効にする
	/// </summary>
	public void EnableGoButton()
	{
		// The UIButton is toggled, not the GameObject, so the button stays visible when disabled.
		if(this.gotoQuestButtonUIButton != null)
		{
			this.gotoQuestButtonUIButton.isEnabled = true;
		}
	}

	/// <summary>
	/// 画面下部のボタンを無効にする
	/// </summary>
	public void DisableGoButton()
	{
		if(this.gotoQuestButtonUIButton != null)
		{
			this.gotoQuestButtonUIButton.isEnabled = false;
		}
	}

    /// <summary>
    /// デッキカードをセット.
    /// </summary>
    /// <param name="deckCardDatas">デッキカードデータリスト.</param>
    public void SetDeckCards(DeckCardData[] deckCardDatas)
    {
        // Advances once per deck, even when that Deck object is missing, so deckCardDatas[k]
        // always pairs with Deck(k+1).
        int deckDataIndex = 0;
        // Decks are looked up again by name on each call rather than through DeckObjects.
        for (int i = 1; i <= 5; i++)
        {
            GameObject deckObj = GameObjectExtensions.SearchChild(this.deckScrollViewObject, DeckObjectName + i.ToString());

            if(deckObj != null)
            {
				// A null array, or a null entry for this deck, turns all nine slots into empty
				// slots. When the array is non-null, it is read at indexes 0 to 4, so it must have
				// at least five entries.
				if(deckCardDatas == null || deckCardDatas[deckDataIndex] == null)
                {
					// Card slots Card1 to Card9. A slot whose object is not found is skipped
					// without error.
					for (int j = 1; j <= 9; j++)
                    {
                        GameObject deckCardObj = GameObjectExtensions.SearchChild(deckObj, DeckCardObjectName + j.ToString());
                        if (deckCardObj != null)
                        {
                            GameObject deckCardFrameObj = GameObjectExtensions.SearchChild(deckCardObj, CardFrameObjectName);
                            if (deckCardFrameObj != null)
                            {
                                UI2DSprite frameSprite = deckCardFrameObj.GetComponent<UI2DSprite>();
                                if (frameSprite != null)
                                {
                                    // Every slot starts its own load of the same leader frame
                                    // asset, so one fill starts up to 45 frame loads.
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.LeaderCardFrame, r => frameSprite.sprite2D = r ));
                                }
                            }

                            CardSpriteComponent cardSpriteScript = deckCardObj.GetComponent<CardSpriteComponent>();
                            if(cardSpriteScript == null)
                            {
                                // The CardSpriteComponent is added on the first fill and reused on
                                // later fills of the same slot.
                                cardSpriteScript = deckCardObj.AddComponent<CardSpriteComponent>();
                            }
                            // Null card data is passed first, then the no-selection background
                            // call follows. The same order is used for empty slots in filled
                            // decks.
                            cardSpriteScript.SetCardData(null);

                            cardSpriteScript.SetNoSelectCardbackground();
                            
                            // ボタン処理登録.
                            if (OnNoCardDataSpriteTapEvent !=  null)
                            {
                                // This assignment replaces the slot's short-tap action. If the
                                // field is null, the slot keeps the action from an earlier fill,
                                // for example the filled-card action.
                                cardSpriteScript.OnCardSpriteShortTapAction = OnNoCardDataSpriteTapEvent;
                            }

							// ボタン処理(長押し)登録
							if(OnNoCardDataSpriteLongTapEvent != null)
							{
								// The long tap uses the same rule: a null event field leaves the
								// slot's previous long-tap action unchanged.
								cardSpriteScript.OnCardSpriteLongTapAction = OnNoCardDataSpriteLongTapEvent;
							}
                        }
                    }
                }
                else
                {
                    // Position in this deck's CardDatas. Slot Card(j) reads index j - 1, so Card1
                    // shows CardDatas[0].
                    int deckCardIndex = 0;
					for (int j = 1; j <= 9; j++)
                    {
                        GameObject deckCardObj = GameObjectExtensions.SearchChild(deckObj, DeckCardObjectName + j.ToString());
                        if (deckCardObj != null)
                        {
                            GameObject deckCardFrameObj = GameObjectExtensions.SearchChild(deckCardObj, CardFrameObjectName);
                            if (deckCardFrameObj != null)
                            {
                                UI2DSprite frameSprite = deckCardFrameObj.GetComponent<UI2DSprite>();
                                if (frameSprite != null)
                                {
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.LeaderCardFrame, r => frameSprite.sprite2D = r ));
                                }
                            }

                            CardSpriteComponent cardSpriteScript = deckCardObj.GetComponent<CardSpriteComponent>();
                            if(cardSpriteScript == null)
                            {
                                cardSpriteScript = deckCardObj.AddComponent<CardSpriteComponent>();
                            }

                            // A slot is shown empty in three cases: no CardDatas array, the array
                            // is shorter than the slot's index (with Length 6, Card7 to Card9 are
                            // empty), or the entry is null.
                            if((deckCardDatas[deckDataIndex].CardDatas == null) ||
                               (deckCardIndex >= deckCardDatas[deckDataIndex].CardDatas.Length) ||
                               (deckCardDatas[deckDataIndex].CardDatas[deckCardIndex] == null))
                            {
                                cardSpriteScript.SetCardData(null);
                                cardSpriteScript.SetNoSelectCardbackground();
                                
                                // ボタン処理登録.
                                if (OnNoCardDataSpriteTapEvent != null)
                                {
                                    cardSpriteScript.OnCardSpriteShortTapAction = OnNoCardDataSpriteTapEvent;
                                }

								// ボタン処理(長押し)登録
								if(OnNoCardDataSpriteLongTapEvent != null)
								{
									cardSpriteScript.OnCardSpriteLongTapAction = OnNoCardDataSpriteLongTapEvent;
								}
                            }
                            else
                            {
                                // Only slots with real data get the filled-card tap actions. Empty
                                // slots in the same deck get the no-card actions.
                                cardSpriteScript.SetCardData(deckCardDatas[deckDataIndex].CardDatas[deckCardIndex]);
                                
                                // ボタン処理登録.
                                if (OnCardSpriteTapEvent != null)
                                {
                                    cardSpriteScript.OnCardSpriteShortTapAction = OnCardSpriteTapEvent;
                                }

								// ボタン処理(長押し)登録
								if(OnCardSpriteLongTapEvent != null)
								{
									cardSpriteScript.OnCardSpriteLongTapAction = OnCardSpriteLongTapEvent;
								}
                            }
                        }

                        // Advances even when the slot object is missing, so the data-to-slot
                        // pairing never shifts.
                        deckCardIndex++;
                    }
                }
            }

            // Placed outside the null check on deckObj, so a missing deck still consumes its data
            // entry.
            deckDataIndex++;
        }
    }

    /// <summary>
    /// フレンドカードをセット.
    /// </summary>
    /// <param name="cardData">フレンドカードデータ.</param>
    public void SetFriendCard(UserCard cardData)
    {
        // A null card is only logged. The loop still runs so every friend slot gets its frame and
        // empty background.
        if (cardData == null)
        {
            Log4u.Log("DeckView: フレンドのカードデータがありません。", LogErrorLevel.ERROR);
        }

        // The same friend card is written into the friend slot of all five decks.
        for (int i = 1; i <= 5; i++)
        {
            GameObject deckObj = GameObjectExtensions.SearchChild(this.deckScrollViewObject, DeckObjectName + i.ToString());

            if (deckObj != null)
            {
                GameObject friendCardObj = GameObjectExtensions.SearchChild(deckObj, FriendCardObjectName);
                if (friendCardObj != null)
                {
                    GameObject deckCardFrameObj = GameObjectExtensions.SearchChild(friendCardObj, CardFrameObjectName);
                    if (deckCardFrameObj != null)
                    {
                        UI2DSprite frameSprite = deckCardFrameObj.GetComponent<UI2DSprite>();
                        if (frameSprite != null)
                        {
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiPartsAssetPath, ResourceName.FriendCardFrame, r => frameSprite.sprite2D = r));
                        }
                    }

                    CardSpriteComponent cardSpriteScript = friendCardObj.GetComponent<CardSpriteComponent>();
                    if (cardSpriteScript == null)
                    {
                        cardSpriteScript = friendCardObj.AddComponent<CardSpriteComponent>();
                    }

                    // For a null card SetCardData is not called at all, unlike empty deck slots,
                    // which first pass null.
                    if (cardData == null)
                    {
						cardSpriteScript.SetNoSelectCardbackground();
                    }
                    else
                    {
                        cardSpriteScript.SetCardData(cardData);
                    }
                    
                    // ボタン処理登録.
                    if (OnCardSpriteTapEvent != null)
                    {
                        // The friend slot uses the filled-card tap action even when it holds no
                        // card.
                        cardSpriteScript.OnCardSpriteShortTapAction = OnCardSpriteTapEvent;
                    }
                    
                    // Assigned without a null check, so a null OnCardSpriteLongTapEvent clears the
                    // friend slot's long-tap action.
                    cardSpriteScript.OnCardSpriteLongTapAction = OnCardSpriteLongTapEvent;
                }
            }
        }
    }

    /// <summary>
    /// デッキを変更.
    /// </summary>
    /// <param name="deckId">変更先デッキID.</param>
    public void ChangeDeck(int deckId)
    {
        if (DeckObjects != null)
        {
            // deckId is 1-based: deckId 3 gives index 2, which is Deck3. Ids outside 1 to 5 (or
            // outside the array) are ignored silently; only a null DeckObjects is logged.
            int index = deckId - 1;
            if (0 <= index && index < DeckObjects.Length && DeckCenterOnChild != null && DeckObjects[index] != null)
            {
                // CenterOn scrolls the view so that deck's transform sits at the center.
                this.DeckCenterOnChild.CenterOn(DeckObjects[index].transform);
            }
        }
        else
        {
            Log4u.Log("DeckView: デッキオブジェクトがnullです。", LogErrorLevel.ERROR);
        }
    }

    /// <summary>
    /// メインデッキ切り替えボタンを表示する.
    /// </summary>
    public void TurnOnChangeMainDeckButton()
    {
        if (this.changeMainDeckButton != null)
        {
            // This shows or hides the whole button. The Enable and Disable methods below only
            // change its image and its collider.
            this.changeMainDeckButton.SetActive(true);
        }
    }

    /// <summary>
    /// メインデッキ切り替えボタンを非表示にする.
    /// </summary>
    public void TurnOffChangeMainDeckButton()
    {
        if (this.changeMainDeckButton != null)
        {
            this.changeMainDeckButton.SetActive(false);
        }
    }

    /// <summary>
    /// メインデッキ変更ボタンを有効状態にする.
    /// </summary>
    public void EnabaleChangeMainDeckButton()
    {
        // Passes whatever sprite is stored, which is null if the enable image has not finished
        // loading.
        this.SetChangeMainDeckButton(this.switchMainDeckEnableSprite, true);
    }

    /// <summary>
    /// メインデッキ変更ボタンを無効状態にする.
    /// </summary>
    public void DisaleChangeMainDeckButton()
    {
        // Sets the gray image and turns the collider off, so the button stays visible but stops
        // responding.
        this.SetChangeMainDeckButton(this.switchMainDeckDisableSprite, false);
    }

    /// <summary>
    /// メインデッキ変更ボタンの有効/無効状態を切り替える.
    /// </summary>
    /// <param name="sprite">メインデッキ変更ボタン画像.</param>
    /// <param name="isEnabled">ボタンの状態. true:有効 / false:無効.</param>
    private void SetChangeMainDeckButton(Sprite sprite, bool isEnabled)
    {
        // Nothing happens if ChangeMainDeckButton was not found under DeckStatus during Init.
        if (this.changeMainDeckButton != null)
        {
            UI2DSprite mainDeckBtnSprite = this.changeMainDeckButton.GetComponent<UI2DSprite>();
            if (mainDeckBtnSprite != null)
            {
                this.changeMainDeckButton.GetComponent<UI2DSprite>().sprite2D = sprite;
            }

            // The collider is what taps hit, so turning it off blocks presses while leaving the
            // button drawn.
            if (changeMainDeckButton.collider != null)
            {
                this.changeMainDeckButton.collider.enabled = isEnabled;
            }
        }
    }

    /// <summary>
    /// 左右ボタンの有効状態を設定.
    /// </summary>
    /// <param name="isEnableLeft">左ボタンの有効状態.</param>
    /// <param name="isEnableRight">右ボタンの有効状態.</param>
    public void SetEnableChangeDeckButton(bool isEnableLeft, bool isEnableRight)
    {
        if(deckChangeLeftButton != null)
        {
            // Hides or shows each arrow independently; for example, passing (false, true) leaves
            // only the right arrow visible.
            deckChangeLeftButton.SetActive(isEnableLeft);
        }
        
        if(deckChangeRightButton != null)
        {
            deckChangeRightButton.SetActive(isEnableRight);
        }
    }
    
    /// <summary>
    /// ページドットのスプライト処理.
    /// </summary>
    /// <param name="beforeDeckId">変更前のデッキID.</param>
    /// <param name="afterDeckId">変更後のデッキID.</param>
    public void SetPageDot(int beforeDeckId, int afterDeckId)
    {
        // Both ids are 1-based deck ids mapped to dot index id - 1. An id past the last dot fails
        // the Length check and is skipped; deck id 6 gives 5 > 5, which is false.
        if(deckDotSprites != null)
        {
        	if(deckDotSprites.Length > beforeDeckId-1)
        	{
            	// Dims the previous dot. If the disable sprite is still loading, this writes null,
            	// and the dot is repainted once that load's callback runs.
            	deckDotSprites[beforeDeckId - 1].sprite2D = this.selectDeckDotDisableSprite;
            }

        	if(deckDotSprites.Length > afterDeckId-1)
        	{
				// The enable sprite may still be loading. In that case a coroutine waits for it
				// instead of writing null to the dot.
				if(this.selectDeckDotEnableSprite == null)
				{
					StartCoroutine (setPageDotEnableSprite(deckDotSprites[afterDeckId - 1]));
				}
				else
				{
                	// Once the sprite is loaded, the new dot is highlighted in the same frame.
                	deckDotSprites[afterDeckId - 1].sprite2D = this.selectDeckDotEnableSprite;
				}
        	}
        }
    }

	/// <summary>
	/// ロード完了を待ってからスプライトを設定する.
	/// </summary>
	/// <returns>コルーチン制御型.</returns>
	/// <param name="ui2dSprite">入れるやつ.</param>
	private IEnumerator setPageDotEnableSprite(UI2DSprite ui2dSprite)
	{
		// Polls once per frame until the load callback stores the sprite. If the load never
		// delivers, the coroutine keeps polling for as long as this component runs it.
		while(this.selectDeckDotEnableSprite == null)
		{
			yield return null;
		}
        ui2dSprite.sprite2D = this.selectDeckDotEnableSprite;
	}

    /// <summary>
    /// デッキ合計パラメータをセット.
    /// </summary>
    /// <param name="deckId">デッキID.　ボタンのデッキIDが欲しかったので追加.</param>
    /// <param name="deckData">デッキデータ.</param>
    /// <param name="deckStatus">デッキステータス.</param>
    public void SetDeckTotalParameter(int deckId, DeckData deckData, DeckStatus deckStatus)
    {
        // The DeckNo key is given the id as its argument, so deckId 2 passes "2". deckNoLabel and
        // deckNameLabel must have been cached by Init, or this throws.
        deckNoLabel.text = CommonText.Get("DeckNo", new string[]{deckId.ToString()});
        deckNameLabel.text = CommonText.Get("DeckName");

        // When either argument is null, only the name and number are updated, and the four value
        // labels keep their previous text.
        if (deckData != null && deckStatus != null)
        {
            var totalAttack = deckStatus.TotalAttack;
            var totalDefense = deckStatus.TotalDefense;
            var totalHp = deckStatus.TotalHp;
            var totalCost =deckStatus.TotalCost;
            // Total followed by the bonus in brackets, with "+" added for zero or positive values.
            // Total 1200 and bonus 50 give "1200(+50)", bonus -30 gives "1200(-30)" because the
            // minus comes from ToString, and bonus 0 gives "1200(+0)".
            valueAttTotalLabel.text = totalAttack.ToString() + "(" + ((deckStatus.BonusAttack>= 0) ? "+" : string.Empty) + deckStatus.BonusAttack.ToString() + ")";
            valueDefTotalLabel.text = totalDefense.ToString() + "(" + ((deckStatus.BonusDefense >= 0) ? "+" : string.Empty) + deckStatus.BonusDefense.ToString() + ")";
            valueHPTotalLabel.text = totalHp.ToString() + "(" + ((deckStatus.BonusHp >= 0) ? "+" : string.Empty) + deckStatus.BonusHp.ToString() + ")";
            // Cost is shown as used over the deck's maximum, for example "35/50", with no bonus
            // part.
            valueCostTotalLabel.text = totalCost.ToString() + "/" + deckData.MaxCost.ToString();
        }
    }

    #endregion //Public Methods

    #region Private Methods
    #region multicomponentevent
    /// <summary>
    /// CardSpriteにセットされているIDに対応するカード情報を表示するビュー.
    /// </summary>
    /// <param name="cardSpriteComponent">CardSpriteのコンポーネント.</param>
    private void onCardSpriteTap(CardSpriteComponent cardSpriteComponent)
    {
        // Forwards the tap to the public OnCardSpriteTapEvent when one is set, and otherwise does
        // nothing.
        if (OnCardSpriteTapEvent != null)
        {
            OnCardSpriteTapEvent.Invoke(cardSpriteComponent);
        }
    }

    /// <summary>
    /// CardSpriteにセットされているIDに対応するカード情報を表示するビュー.
    /// </summary>
    /// <param name="cardSpriteComponent">CardSpriteのコンポーネント.</param>
    private void onCardSpriteLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // Forwards long taps the same way, using OnCardSpriteLongTapEvent.
        if (OnCardSpriteLongTapEvent != null)
        {
            OnCardSpriteLongTapEvent.Invoke(cardSpriteComponent);
        }
    }
    #endregion

    /// <summary>
    /// デッキ配列の中から引数のオブジェクトのIndexを探し取得する.
    /// </summary>
    /// <param name="target">対象.</param>
    /// <returns>デッキ配列の中のindex値.なかったら-1.</returns>
	public int GetDeckObjectIndex(GameObject target)
    {
        if (target != null && DeckObjects != null)
        {
            // FindIndex calls Equals on each entry in order and returns the first matching index,
            // or -1 if none matches. Adding 1 gives the 1-based deck id used by ChangeDeck, so
            // Deck3 returns 2.
            return System.Array.FindIndex(DeckObjects, obj => obj.Equals(target));
        }

        // Also returned when the target is null or Init never filled DeckObjects.
        return -1;
    }

    #endregion //Private Methods
}
