/*
 * Drives a card-enhancement screen where one base card (kept in the static mixCardData) is fed
 * with material cards and items, and shows the preview, cost and confirmation before sending the
 * mix request. Init wires the material slots and labels, rebuilds the selection held by
 * MC_CardList, and fills the footer through setFooterLabel. Tapping a slot hands control to the
 * card list in selection mode (setEnableCardList), and its OK button returns here through
 * onCardSelectFooterOkButtonClick, which re-runs Init. The footer OK button checks gold and opens
 * a chain of confirmation dialogs whose names onWindowClick switches on. A confirmed mix goes
 * through cardMix and _onMixUserCardAPI to resultCardMix, which shows the result and makes the
 * returned card the new base card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardMix : PageBase
{
	/// <summary>
	/// Sprite names in the "uiparts" bundle, each loaded as "&lt;name&gt;.png"; Init and
	/// SetMaterialCard pass the same text as string literals.
	/// </summary>
	public struct ResourceName
	{
		public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";

		public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";

		public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";

		public const string CardEnhanceCardIconEXP = "Card_Enhance_Card_Icon_EXP";

		public const string FooterBackground = "_UI_Dialog_S_Background";

		public const string UIHeaderGaugeExp = "Card_Enhance_Gauge_EXP";

		public const string UIHeaderGaugeExpBackground = "Card_Enhance_Gauge_EXP_Background";

		public const string UIHeaderGaugeExpForeground = "Card_Enhance_Gauge_EXP_Foreground";

		public const string CardEnhanceCardCostDetailBackground = "Card_Enhance_Card_CostDetail_Background";

		public const string CardEnhanceCardSelectCardBackground = "Card_Enhance_Card_SelectCard_Background";

		public const string CardNoSelectBackgroundS = "Card_NoSelect_Background_S";
	}

	/// <summary>
	/// Parent page controller, used for button sounds and as the parent of the detail prefab.
	/// </summary>
	private Home cHome;
	private Footer cFooter;
	/// <summary>
	/// Read by Init to pick its branch: true restores the saved selection from the tmp lists, false
	/// rebuilds the slots from the current selection; set to false by
	/// onCardSelectFooterOkButtonClick and OnHeaderBackButtonClick.
	/// </summary>
	public bool bIsBack = false;

	/// <summary>
	/// Shared card list component; its selected cards and items are the state that this page and
	/// the list screen both read and write.
	/// </summary>
	private MC_CardList mCardList;

	private GameObject CardListObj;

	private GameObject CardDetailObj;

	/// <summary>
	/// Result popup made from the prefab on the first mix and reused on later mixes.
	/// </summary>
	private GameObject CardMixResultObj;

	/// <summary>
	/// Footer holding cost, gained exp, level and exp bar; Init looks it up again by name each time
	/// it runs.
	/// </summary>
	public GameObject CardMixFooter;

	private Text cardMixUntilLevelUpValueLabel;

	private Text cardMixExpenseValueLabel;

	private Text cardMixGetExpValueLabel;

	private Text cardMixLvOnExpBarTextLabel;

	private Text cardMixLvOnExpBarValueLabel;

	private Text cardMixExpOnExpBarBaseValueLabel;

	private Slider cardMixExpSlider;

	public GameObject MixCard;

	public GameObject MaterialCards;

	private CardSprite mixCardSpriteComponent;

	private Text levelValueLabel;

	private Text attackValueLabel;

	private Text defenseValueLabel;

	private Text hpValueLabel;

	private Text expValueLabel;

	private Text costValueLabel;

	private Text skillValueLabel;

	private GameObject mixCardAnime;

	private const int selectCardMax = 20;

	private bool isBackButton;

	private bool isDestroy;

	private const string UiAssetPath = "uiparts";

	private const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";

	private const string prefabCardMixResult = "Graphics/Card/Prefab/CardMixResult";

	/// <summary>
	/// Base card being enhanced; static so it outlives this page and can be set through SetCardData
	/// before the page is shown.
	/// </summary>
	private static UserCard mixCardData = null;

	/// <summary>
	/// Scroll position of the card list, saved when leaving the list and given back by
	/// setEnableCardList so the list reopens where it was.
	/// </summary>
	private float value = 1f;

	/// <summary>
	/// Quantity of each item-backed pseudo card, keyed by master card id; SetMaterialCard shows it
	/// in the slot's "Num" badge; resultCardMix replaces it after a mix.
	/// </summary>
	private Dictionary<int, int> dicItemCount = new Dictionary<int, int>();

	private int canSelectCardMax = 20;

	/// <summary>
	/// Looks up the scene objects this page depends on and hooks the footer's end-tap callback,
	/// which OnDestroy removes again.
	/// </summary>
	private void Start()
	{
		isDestroy = false;
		bIsBack = false;
		cHome = GetComponentInParent<Home>();
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();
		cFooter.onEndTap = OnEndTap;
		CardListObj = GameObject.Find("CardList");
		MaterialCards = GameObject.Find("MaterialCards");
		mCardList = CardListObj.GetComponent<MC_CardList>();
		// Both the footer message and the navigation bar title get the same fixed Japanese screen
		// title string.
		mCardList.SetCardInfoFooterMessage(Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo", "強化合成"));
		GameObject.Find("NavigationBar").transform.Find("Text").GetComponent<Text>().text = "強化合成";
		if (MaterialCards != null)
		{
			Transform scrollbar = MaterialCards.transform.Find("Scroll View").transform.Find("Scrollbar Vertical");
			if (scrollbar != null)
			{
				// A vertical Scrollbar value of 1 places the material list at its top.
				scrollbar.gameObject.GetComponent<Scrollbar>().value = 1f;
			}
		}
	}

	/// <summary>
	/// Phase machine driven by the inherited ePhase: DRAW moves to CONNECTING, CONNECTING moves to
	/// WAIT on the next frame, and WAIT does nothing, so the page settles in WAIT; HIDE moves to
	/// NONE once the parts animation reports complete.
	/// </summary>
	private void Update()
	{
		switch (ePhase)
		{
		case E_PHASE.CONNECTING:
			_updateConnecting();
			break;
		case E_PHASE.WAIT:
			_updateWait();
			break;
		case E_PHASE.ACT_IN:
			updateActIn();
			break;
		case E_PHASE.DRAW:
			ePhase = E_PHASE.CONNECTING;
			break;
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;
		case E_PHASE.HIDE:
			if (isPartsAnimComplete())
			{
				ePhase = E_PHASE.NONE;
			}
			break;
		}
	}

	/// <summary>
	/// Clears the footer callback so it no longer calls into this destroyed page, and sets
	/// isDestroy so a late OnEndTap does nothing.
	/// </summary>
	private void OnDestroy()
	{
		cFooter.onEndTap = null;
		isDestroy = true;
	}

	/// <summary>
	/// Builds the page for the current selection, and runs again on every return from the list
	/// screen. Steps in order: wire slot taps, skin the title bar, restore or rebuild the material
	/// slots, bind the stat labels and footer widgets, reset cost and exp to "0", then show the
	/// base card and compute the footer.
	/// </summary>
	public void Init()
	{
		AssetBundle uiAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		GameObject cardsObj = MaterialCards.transform.Find("Scroll View").transform.Find("Cards").gameObject;
		if (cardsObj != null)
		{
			// Slots are found by name "CardSprite1", "CardSprite2" and so on; the loop stops at
			// the first missing number, so slot names must run on without a gap.
			int index = 1;
			Transform cardTransform;
			while ((cardTransform = cardsObj.transform.Find("CardSprite" + index)) != null)
			{
				GameObject cardObj = cardTransform.gameObject;
				// Every slot gets a short tap that opens material selection and a long press that
				// opens card detail; onShortTap and onLongTap remove old listeners first, so
				// repeated Init calls do not stack handlers.
				onShortTap(cardObj);
				onLongTap(cardObj);
				index++;
			}
		}
		GameObject target = GameObject.Find("CardGraphicSprite");
		onLongTap(target);
		GameObject navigationBar = base.gameObject.transform.Find("NavigationBar").gameObject;
		AssetBundle titleAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite titleSprite = titleAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (titleSprite != null)
		{
			navigationBar.GetComponent<Image>().sprite = titleSprite;
		}
		GameObject backButton = navigationBar.transform.Find("BackButton").gameObject;
		titleSprite = titleAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (titleSprite != null)
		{
			backButton.GetComponent<Image>().sprite = titleSprite;
		}
		mCardList.OnCardSelectOkButtonClickAction = onCardSelectFooterOkButtonClick;
		// Back path: puts back the selection saved by onCardSelectFooterOkButtonClick. Cards are
		// saved as ids and matched against ShowCardList, so a saved id no longer shown is dropped,
		// and the Contains check stops one card from being added twice.
		if (bIsBack)
		{
			// When the master tab id is 2, the selected card list is left as it is and only the
			// item selection is restored.
			if (Singleton<MC_GameMaster>.getInstance.nTabId != 2)
			{
				mCardList.SelectedUserCardList.Clear();
				if (mCardList.tmpSelectedUserCardList.Count > 0)
				{
					for (int i = 0; i < mCardList.tmpSelectedUserCardList.Count; i++)
					{
						for (int j = 0; j < mCardList.ShowCardList.Count; j++)
						{
							if (mCardList.tmpSelectedUserCardList[i] == mCardList.ShowCardList[j].Id && !mCardList.SelectedUserCardList.Contains(mCardList.ShowCardList[j]))
							{
								mCardList.SelectedUserCardList.Add(mCardList.ShowCardList[j]);
								break;
							}
						}
					}
				}
			}
			mCardList.SelectedUserMaterialList.Clear();
			if (mCardList.tmpSelectedUserMaterialList.Count > 0)
			{
				foreach (KeyValuePair<int, int> tmpSelectedUserMaterial in mCardList.tmpSelectedUserMaterialList)
				{
					mCardList.SelectedUserMaterialList.Add(tmpSelectedUserMaterial.Key, tmpSelectedUserMaterial.Value);
				}
			}
		}
		else
		{
			// Forward path: every slot is emptied first, then each selected item becomes a pseudo
			// card so it can fill a slot like a real material.
			ClearMaterialCards();
			if (mCardList.SelectedUserMaterialList.Count > 0)
			{
				foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
				{
					M_CARD masterCard = new M_CARD();
					int materialCardId = 0;
					// Fixed mapping from item key to master card id; a key not listed leaves
					// materialCardId at 0, so the lookup below uses the key "0".
					switch (selectedUserMaterial.Key)
					{
					case 820:
						materialCardId = 1000004;
						break;
					case 821:
						materialCardId = 1000005;
						break;
					case 822:
						materialCardId = 1000006;
						break;
					case 810:
						materialCardId = 1000007;
						break;
					case 811:
						materialCardId = 1000008;
						break;
					case 812:
						materialCardId = 1000009;
						break;
					case 813:
						materialCardId = 1000018;
						break;
					}
					masterCard = Singleton<MC_GameData>.getInstance.dicM_Card[materialCardId.ToString()];
					// The master lookup above runs before this check, so an item with quantity 0
					// still needs a valid mapping but gets no slot and no count.
					if (selectedUserMaterial.Value == 0)
					{
						continue;
					}
					bool alreadySelected = false;
					// An item already present as a pseudo card (same CardId) is not added again;
					// only its quantity in dicItemCount is updated.
					for (int k = 0; k < mCardList.SelectedUserCardList.Count; k++)
					{
						if (mCardList.SelectedUserCardList[k].CardId == materialCardId)
						{
							alreadySelected = true;
							break;
						}
					}
					if (!alreadySelected)
					{
						mCardList.SelectedUserCardList.Add(new UserCard(masterCard));
					}
					if (!dicItemCount.ContainsKey(materialCardId))
					{
						dicItemCount.Add(materialCardId, selectedUserMaterial.Value);
					}
					else
					{
						dicItemCount[materialCardId] = selectedUserMaterial.Value;
					}
				}
			}
			if (mCardList.SelectedUserCardList != null)
			{
				// Slots are filled in list order, so slot index l shows SelectedUserCardList[l];
				// real cards come before the pseudo cards appended above.
				for (int l = 0; l < mCardList.SelectedUserCardList.Count; l++)
				{
					SetMaterialCard(l, mCardList.SelectedUserCardList[l]);
				}
			}
		}
		// Each stat row gets its caption from MC_CommonText, a shared background sprite, and keeps
		// its "Value" Text for the setmixCard*Value methods.
		GameObject cardDataTexts = GameObject.Find("CardDataTexts");
		if (cardDataTexts != null)
		{
			GameObject row = cardDataTexts.transform.Find("Level").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead");
				}
				levelValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
			row = cardDataTexts.transform.Find("Attack").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("Attack");
				}
				attackValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
			row = cardDataTexts.transform.Find("Defense").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("Defense");
				}
				defenseValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
			row = cardDataTexts.transform.Find("HP").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("HP");
				}
				hpValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
			row = cardDataTexts.transform.Find("Exp").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("Exp");
				}
				expValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
			row = cardDataTexts.transform.Find("Cost").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("CostJP");
				}
				costValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
			row = cardDataTexts.transform.Find("Skill").gameObject;
			if (row != null)
			{
				Text label = row.transform.Find("Text").GetComponent<Text>();
				if (label != null)
				{
					label.text = Singleton<MC_CommonText>.getInstance.Get("SkillLevel");
				}
				skillValueLabel = row.transform.Find("Value").GetComponent<Text>();
				Image rowImage = row.GetComponent<Image>();
				if (rowImage != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_CostDetail_Background"));
					rowImage.sprite = sprite;
				}
			}
		}
		// The CardSprite under the big card graphic is what SetMixCard draws the base card into.
		target = GameObject.Find("CardData").transform.Find("CardGraphicSprite").gameObject;
		if (target != null)
		{
			mixCardSpriteComponent = target.GetComponentInChildren<CardSprite>();
		}
		if (MaterialCards != null)
		{
			target = MaterialCards.transform.Find("Background").gameObject;
			if (target != null)
			{
				Image image = target.GetComponent<Image>();
				if (image != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_SelectCard_Background"));
					image.sprite = sprite;
				}
			}
		}
		// Binds the footer widgets used by the SetCardMix*Value methods and
		// SetCardMixUntilLevelUpValue; a label not found stays null and those setters then skip
		// it.
		CardMixFooter = GameObject.Find("CardMixFooter");
		if (CardMixFooter != null)
		{
			target = CardMixFooter.transform.Find("Background").gameObject;
			if (target != null)
			{
				Image image = target.GetComponent<Image>();
				if (image != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
					image.sprite = sprite;
				}
			}
			target = CardMixFooter.transform.Find("MixCardButton").gameObject;
			if (target != null)
			{
				Image image = target.GetComponent<Image>();
				if (image != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
					image.sprite = sprite;
				}
				target = target.transform.Find("Text").gameObject;
				if (target != null)
				{
					Text label = target.GetComponent<Text>();
					if (label != null)
					{
						label.text = Singleton<MC_CommonText>.getInstance.Get("CardStrengthen");
					}
				}
			}
			Transform expense = CardMixFooter.transform.Find("Expense");
			if (expense != null)
			{
				target = expense.transform.Find("Background").gameObject;
				if (target != null)
				{
					Image image = target.GetComponent<Image>();
					if (image != null)
					{
						sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_Cost_Frame"));
						image.sprite = sprite;
					}
				}
				target = expense.transform.Find("Coin").gameObject;
				if (target != null)
				{
					Image image = target.GetComponent<Image>();
					if (image != null)
					{
						sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_Icon_Coin"));
						image.sprite = sprite;
					}
					target = expense.transform.Find("Value").gameObject;
					if (target != null)
					{
						cardMixExpenseValueLabel = target.GetComponent<Text>();
					}
				}
			}
			GameObject getExp = CardMixFooter.transform.Find("GetExp").gameObject;
			if (getExp != null)
			{
				target = getExp.transform.Find("Background").gameObject;
				if (target != null)
				{
					Image image = target.GetComponent<Image>();
					if (image != null)
					{
						sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_Cost_Frame"));
						image.sprite = sprite;
					}
				}
				target = getExp.transform.Find("Exp").gameObject;
				if (target != null)
				{
					Image image = target.GetComponent<Image>();
					if (image != null)
					{
						sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Card_Icon_EXP"));
						image.sprite = sprite;
					}
				}
				target = getExp.transform.Find("Value").gameObject;
				if (target != null)
				{
					cardMixGetExpValueLabel = target.GetComponent<Text>();
				}
			}
			target = CardMixFooter.transform.Find("UntilLevelUp").gameObject;
			if (target != null)
			{
				target = target.transform.Find("Value").gameObject;
				if (target != null)
				{
					cardMixUntilLevelUpValueLabel = target.GetComponent<Text>();
				}
			}
			Transform lvOnExpBar = CardMixFooter.transform.Find("LvOnExpBar");
			if (lvOnExpBar != null)
			{
				target = lvOnExpBar.transform.Find("Text").gameObject;
				if (target != null)
				{
					// The same Text is kept as the level caption for SetLevelShake and also given
					// its caption text here.
					cardMixLvOnExpBarTextLabel = target.GetComponent<Text>();
					Text label = target.GetComponent<Text>();
					if (label != null)
					{
						label.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead");
					}
				}
				target = lvOnExpBar.transform.Find("Value").gameObject;
				if (target != null)
				{
					cardMixLvOnExpBarValueLabel = target.GetComponent<Text>();
				}
			}
			target = CardMixFooter.gameObject.transform.Find("ExpOnExpBar").gameObject;
			if (target != null)
			{
				GameObject valueObj = target.transform.Find("Value").gameObject;
				if (valueObj != null)
				{
					cardMixExpOnExpBarBaseValueLabel = valueObj.GetComponent<Text>();
				}
			}
			target = CardMixFooter.gameObject.transform.Find("ExpBar").gameObject;
			if (target != null)
			{
				cardMixExpSlider = target.GetComponent<Slider>();
				Image foreground = target.transform.Find("Fill Area").transform.Find("Foreground").GetComponent<Image>();
				if (foreground != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Gauge_EXP_Foreground"));
					foreground.sprite = sprite;
				}
				Image mainBackground = target.transform.Find("MainBackground").GetComponent<Image>();
				if (mainBackground != null)
				{
					sprite = uiAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Enhance_Gauge_EXP"));
					mainBackground.sprite = sprite;
				}
			}
		}
		// Footer cost and exp start at "0" before setFooterLabel overwrites them, so stale numbers
		// from an earlier selection do not remain when nothing is selected.
		GameObject footer = GameObject.Find("CardMixFooter");
		if (footer != null)
		{
			target = footer.transform.Find("Expense").gameObject;
			if (target != null)
			{
				target = target.transform.Find("Value").gameObject;
				if (target != null)
				{
					Text label = target.GetComponent<Text>();
					if (label != null)
					{
						label.text = "0";
					}
				}
			}
			target = footer.transform.Find("GetExp").gameObject;
			if (target != null)
			{
				target = target.transform.Find("Value").gameObject;
				if (target != null)
				{
					Text label = target.GetComponent<Text>();
					if (label != null)
					{
						label.text = "0";
					}
				}
			}
			// setFooterLabel reads mixCardData without a null check, unlike SetMixCard, so a base
			// card should be set before Init runs.
			if (mixCardData != null)
			{
				SetMixCard(mixCardData);
			}
			setFooterLabel();
		}
	}

	/// <summary>
	/// Slides the page in to x 0 or out to x 2000 over 0.2 seconds with iTween; the page itself
	/// stays active.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if (isActive)
		{
			iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
		}
		else
		{
			iTween.MoveTo(base.gameObject, new Vector3(2000f, 0f, 0f), 0.2f);
		}
	}

	/// <summary>
	/// Draws the base card at medium size with its attribute icon and fills the stat rows. Attack,
	/// defense and HP bonuses come from dicL_CardPower keyed by the user card id as a string; with
	/// no entry every bonus is 0, so plain numbers are shown.
	/// </summary>
	public void SetMixCard(UserCard cardData)
	{
		if (cardData != null && mixCardSpriteComponent != null)
		{
			mixCardSpriteComponent.CardSize = MC_Def.CardSpriteSize.Medium;
			mixCardSpriteComponent.SetCardData(cardData);
			mixCardSpriteComponent.gameObject.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(cardData.AssetName));
			MC_Master.createAttributeIcon((int)cardData.Attribute, "m", mixCardSpriteComponent.gameObject, SpriteAlignment.TopLeft, 0f, 0f, 46f);
			int attackPlus = 0;
			int defensePlus = 0;
			int hpPlus = 0;
			if (Singleton<MC_GameData>.getInstance.dicL_CardPower.ContainsKey(cardData.Id.ToString()))
			{
				L_CARD_POWER cardPower = Singleton<MC_GameData>.getInstance.dicL_CardPower[cardData.Id.ToString()];
				attackPlus = cardPower.ATT_ADD;
				defensePlus = cardPower.DEF_ADD;
				hpPlus = cardPower.HP_ADD;
			}
			setmixCardLevelValue(cardData.Level);
			setmixCardAttackValue(cardData.Attack, attackPlus);
			setmixCardDefenseValue(cardData.Defense, defensePlus);
			setmixCardHpValue(cardData.Hp, hpPlus);
			setmixCardExpValue(cardData.Exp);
			setmixCardCostValue(cardData.Cost);
			setmixCardSkillValue(cardData.SkillLevel);
		}
	}

	/// <summary>
	/// Draws a card into the slot at the given child index of "Cards" at small size. When
	/// dicItemCount holds the card's master id, the badge shows that quantity (e.g. 3 for an item
	/// chosen three times); otherwise the badge is hidden, which is the case for real cards.
	/// </summary>
	public void SetMaterialCard(int index, UserCard cardData)
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite proCardImage = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_NoSelect_Background_S"));
		if (MaterialCards != null)
		{
			Transform slot = MaterialCards.transform.Find("Scroll View").transform.Find("Cards").transform.GetChild(index);
			if (slot != null)
			{
				CardSprite cardSprite = slot.GetComponentInChildren<CardSprite>();
				if (cardSprite != null)
				{
					cardSprite.SetCardData(cardData);
					cardSprite.gameObject.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cardData.AssetName));
					MC_Master.createAttributeIcon((int)cardData.Attribute, "s", cardSprite.gameObject, SpriteAlignment.TopLeft, 0f, 0f, 26f);
					if (cardSprite.transform.Find("Num") != null)
					{
						if (dicItemCount.ContainsKey(cardData.CardId))
						{
							cardSprite.transform.Find("Num").gameObject.SetActive(true);
							cardSprite.transform.Find("Num").GetComponent<Text>().text = dicItemCount[cardData.CardId].ToString();
						}
						else
						{
							cardSprite.transform.Find("Num").gameObject.SetActive(false);
						}
					}
				}
				else
				{
					cardSprite.GetComponent<Image>().sprite = proCardImage;
					cardSprite.GetComponent<Image>().enabled = true;
					if (cardSprite.transform.Find("Loading") != null)
					{
						Object.Destroy(cardSprite.transform.Find("Loading").gameObject);
					}
					if (cardSprite.transform.Find("Num") != null)
					{
						cardSprite.transform.Find("Num").gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets every child slot to the empty state: no attribute icon, no card data, the no-select
	/// background, any "Loading" child destroyed and the count badge hidden.
	/// </summary>
	public void ClearMaterialCards()
	{
		if (MaterialCards == null)
		{
			return;
		}
		// The child count is read again on each pass, so the loop covers the slots present at that
		// time.
		for (int i = 0; i < MaterialCards.transform.Find("Scroll View").transform.Find("Cards").transform.childCount; i++)
		{
			Transform slot = MaterialCards.transform.Find("Scroll View").transform.Find("Cards").transform.GetChild(i);
			if (slot == null)
			{
				continue;
			}
			slot.GetComponent<MC_Card>().SetAttributeIcon(slot.gameObject, 0, MC_Def.CardSpriteSize.Small, false);
			CardSprite cardSprite = slot.GetComponent<CardSprite>();
			if (cardSprite != null)
			{
				cardSprite.SetCardData(null);
				cardSprite.SetNoSelectCardbackground();
				cardSprite.GetComponent<Image>().enabled = true;
				if (cardSprite.transform.Find("Loading") != null)
				{
					Object.Destroy(cardSprite.transform.Find("Loading").gameObject);
				}
				if (cardSprite.transform.Find("Num") != null)
				{
					cardSprite.transform.Find("Num").gameObject.SetActive(false);
				}
			}
		}
	}

	private void _updateConnecting()
	{
		ePhase = E_PHASE.WAIT;
	}

	private void _updateWait()
	{
	}

	/// <summary>
	/// Footer end-tap handler: destroys this page and the card list object, unless OnDestroy has
	/// already run.
	/// </summary>
	private void OnEndTap(string menuname)
	{
		if (!isDestroy)
		{
			if (base.gameObject != null)
			{
				Object.Destroy(base.gameObject);
			}
			if (GameObject.Find("CardList") != null)
			{
				Object.Destroy(GameObject.Find("CardList"));
			}
		}
	}

	/// <summary>
	/// Handler for picking the base card in the list: stores it as mixCardData, saves the list
	/// scroll position, hides the list, slides this page in and rebuilds it through Init.
	/// </summary>
	public void onSelectCardTap(GameObject go)
	{
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		CardSprite cardSprite = go.GetComponent<CardSprite>();
		UserCard cardData = cardSprite.CardData;
		if (mCardList != null && cardSprite.AllowSelect)
		{
			mCardList.eCardListType = MC_CardList.CardListType.CardStrengthenConfirm;
			mCardList.SaveScrollBarValue();
			SetCardData(cardData);
			CardListObj.GetComponent<CardList>().SetActive(false);
			iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
			Init();
		}
	}

	/// <summary>
	/// Forwards a tap to the list's selection logic and then refreshes the list footer using the
	/// base card's gold per material.
	/// </summary>
	public void onCardTap(GameObject go)
	{
		CardSprite cardSprite = go.GetComponent<CardSprite>();
		if (mCardList != null && cardSprite.AllowSelect)
		{
			Home home = GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button();
			mCardList.SelectCardTapEvent(cardSprite);
			mCardList.SetCardSelectFooterLabel(mixCardData.MixGold);
		}
	}

	public void onCardListBackButtonClick()
	{
		Home home = GetComponentInParent<Home>();
		home.changePage(Home.E_PAGE.CARD_LIMIT);
	}

	public void TurnOnCardMixFooter()
	{
		CardMixFooter.SetActive(true);
	}

	public void TurnOffCardMixFooter()
	{
		CardMixFooter.SetActive(false);
	}

	/// <summary>
	/// Shows exp still needed as LevelEndExp minus Exp plus the unit text, e.g. 500 - 350 gives
	/// "150" and the unit; also sets the bar, level and exp text from the same card.
	/// </summary>
	public void SetCardMixUntilLevelUpValue(UserCard cardData)
	{
		if (cardMixUntilLevelUpValueLabel != null)
		{
			cardMixUntilLevelUpValueLabel.text = (cardData.LevelEndExp - cardData.Exp) + Singleton<MC_CommonText>.getInstance.Get("Unit_Exp");
		}
		if (cardMixExpSlider != null)
		{
			cardMixExpSlider.value = CalcUiSliderValue(cardData.Exp, cardData.LevelBeginExp, cardData.LevelEndExp);
		}
		if (cardMixLvOnExpBarValueLabel != null)
		{
			cardMixLvOnExpBarValueLabel.text = cardData.Level.ToString();
		}
		if (cardMixExpOnExpBarBaseValueLabel != null)
		{
			cardMixExpOnExpBarBaseValueLabel.text = GetExpText(cardData);
		}
	}

	/// <summary>
	/// Fraction of the current level done: with now 350, start 300 and end 500, progress 50 is
	/// divided by 200 to give 0.25. A progress of 0 or less is returned without dividing, so a card
	/// at the level start gives 0.
	/// </summary>
	public float CalcUiSliderValue(float nowValue, float startValue, float endValue)
	{
		float progress = nowValue - startValue;
		if (progress > 0f)
		{
			progress /= endValue - startValue;
		}
		return progress;
	}

	/// <summary>
	/// Gives the ExpMax text at max level, otherwise "exp/end" such as "350/500"; empty string for
	/// a null card.
	/// </summary>
	public string GetExpText(UserCard cardData)
	{
		string result = string.Empty;
		if (cardData != null)
		{
			if (cardData.Level == cardData.MaxLevel)
			{
				result = Singleton<MC_CommonText>.getInstance.Get("ExpMax");
			}
			else
			{
				result = cardData.Exp + "/" + cardData.LevelEndExp;
			}
		}
		return result;
	}

	public void SetCardMixExpenseValue(int expense)
	{
		if (cardMixExpenseValueLabel != null)
		{
			cardMixExpenseValueLabel.text = expense.ToString();
		}
	}

	public void SetCardMixGetExpValue(int getExp)
	{
		if (cardMixGetExpValueLabel != null)
		{
			cardMixGetExpValueLabel.text = getExp.ToString();
		}
	}

	/// <summary>
	/// Sets the static base card shared by all instances; Init and SetMixCard read it.
	/// </summary>
	public static void SetCardData(UserCard cardData)
	{
		mixCardData = cardData;
	}

	public static UserCard GetCardData()
	{
		return mixCardData;
	}

	/// <summary>
	/// Runs only once per page because isBackButton is never reset here; clears the selection and
	/// restores the list scroll position in a coroutine.
	/// </summary>
	public void OnBackButtonClick()
	{
		if (!isBackButton)
		{
			isBackButton = true;
			mCardList.ClearSelectedCards();
			StartCoroutine(mCardList.RecoveryScrollBarValue());
		}
	}

	/// <summary>
	/// Header back. From the confirm state the list is reset to base-card selection (one card,
	/// strengthen scene, all cards from GetUserCardList) and reinitialised; from any other state
	/// the list is only shown again in strengthen mode. In both cases this page slides out to x
	/// 1000 and the scroll position is restored.
	/// </summary>
	public void OnHeaderBackButtonClick()
	{
		bIsBack = false;
		if (CardListObj.GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardStrengthenConfirm)
		{
			CardListObj.GetComponent<CardList>().SetActive(true);
			iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
			mCardList.Initialize();
			mCardList.eSceneId = MC_CardList.E_CARD_SCENE.STRENGTHEN;
			mCardList.eCardListType = MC_CardList.CardListType.CardStrengthen;
			mCardList.SelectedCardMaxCount = 1;
			mCardList.IsShowStockCardNumHeader = true;
			mCardList.IsShowCardInfoFooter = true;
			mCardList.IsShowSelectedDeckMark = false;
			mCardList.IsShowUsedDeckMark = true;
			mCardList.IsShowUsedPvPDeckMark = true;
			mCardList.IsShowCardDetailFavoriteButton = true;
			mCardList.IsGrayOutCardToSelectLimit = true;
			mCardList.DenySelectFavoriteCards = false;
			mCardList.DenySelectUsedDeckCards = false;
			mCardList.DenySelectUsedPvPDeckCards = false;
			mCardList.ClearSelectedCards();
			// IsGrayOutCardToSelectLimit was set true above and ends false after
			// ClearSelectedCards.
			mCardList.IsGrayOutCardToSelectLimit = false;
			mCardList.SetCardSelectFooterLabel(0);
			mCardList.SetCardInfoFooterMessage(Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo", "強化"));
			mCardList.SelectedCardInStrengthen = null;
			mCardList.ActiveUserCard = mCardList.GetUserCardList();
			CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardStrengthen";
			mCardList.Init();
		}
		else
		{
			CardListObj.GetComponent<CardList>().SetActive(true);
			mCardList.eCardListType = MC_CardList.CardListType.CardStrengthen;
			mCardList.IsGrayOutCardToSelectLimit = true;
			iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
		}
		StartCoroutine(mCardList.RecoveryScrollBarValue());
	}

	private void onCardDetailBackButtonClick()
	{
		CardListObj.GetComponent<CardList>().SetActive(true);
		Home home = GetComponentInParent<Home>();
		home.changePage(Home.E_PAGE.CARD_LIST);
	}

	/// <summary>
	/// Called after a successful mix: the server's card in cL_Card becomes a new UserCard, the
	/// selection, saved items, tab and slot counts are reset, and the result popup compares the old
	/// base card with the new one. mixCardData is replaced only after the popup gets both, so the
	/// comparison sees the card from before the mix.
	/// </summary>
	private void resultCardMix()
	{
		Home home = GetComponentInParent<Home>();
		L_CARD resultCard = Singleton<MC_GameData>.getInstance.cL_Card;
		UserCard cardData = new UserCard(resultCard);
		mCardList.ClearSelectedCards();
		mCardList.tmpSelectedUserMaterialList.Clear();
		mCardList.nTabId = 1;
		Singleton<MC_GameMaster>.getInstance.nTabId = 1;
		ClearMaterialCards();
		dicItemCount = new Dictionary<int, int>();
		if (CardMixResultObj == null)
		{
			CardMixResultObj = Object.Instantiate((GameObject)Resources.Load("Graphics/Card/Prefab/CardMixResult"));
			CardMixResultObj.transform.SetParent(GameObject.Find("UI_Canvas").transform);
			CardMixResultObj.transform.localScale = Vector3.one;
			CardMixResultObj.GetComponent<RectTransform>().sizeDelta = new Vector3(0f, 0f, 0f);
		}
		iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
		CardMixResultObj.GetComponent<CardMixResult>().ShowCardMixResult(mixCardData, cardData, (CardEnhanceResultType)Singleton<MC_GameMaster>.getInstance.nUserCardSuccess, CardStrengthenResultMode.Mix);
		mixCardData = cardData;
	}

	/// <summary>
	/// cardIds holds user card ids. itemList holds "itemKey,quantity" strings built in onWindowClick.
	/// </summary>
	private void cardMix(List<int> cardIds, List<string> itemList)
	{
		// The request carries the base card id with the material card ids and "key,quantity" item
		// strings; _onMixUserCardAPI gets the outcome.
		MixUserCardAPI api = new MixUserCardAPI(mixCardData.Id, cardIds, itemList, _onMixUserCardAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("MixUserCardAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("MixUserCardAPI");
	}

	/// <summary>
	/// Footer OK: with nothing selected, or too little gold, a one-button message is shown and
	/// nothing is sent. Otherwise a two-button confirm opens, chosen in this order: base card at
	/// max level, then any limit-break material, then any material of SSRare or higher, then the
	/// plain confirm.
	/// </summary>
	public void OnCardMixFooterOkButtonClick()
	{
		mCardList.eCardListType = MC_CardList.CardListType.CardStrengthenConfirm;
		Dictionary<string, string> buttons = new Dictionary<string, string>();
		if (mCardList.SelectedUserCardList.Count < 1 && mCardList.SelectedUserMaterialList.Count < 1)
		{
			buttons.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_NoSelectCard", 0, string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_NoSelectCard"), MC_WindowMng.E_BTN_TYPE.ONE, buttons);
			return;
		}
		// Cost is MixGold for each card and for each item unit: MixGold 100 with 3 cards and items
		// {820:2, 821:1} gives 100*3 + 100*3 = 600, checked against the GOLD of the first stored
		// status.
		int cost = mixCardData.MixGold * mCardList.SelectedUserCardList.Count;
		List<U_STATUS> statusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null);
		if (mCardList.SelectedUserMaterialList.Count > 0)
		{
			int materialCount = 0;
			foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
			{
				materialCount += selectedUserMaterial.Value;
			}
			cost += mixCardData.MixGold * materialCount;
		}
		if (cost > statusList[0].GOLD)
		{
			buttons.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_OverBudget", 0, string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_OverBudget"), MC_WindowMng.E_BTN_TYPE.ONE, buttons);
			return;
		}
		bool isMaxLevel = false;
		if (mixCardData.Level == mixCardData.MaxLevel)
		{
			isMaxLevel = true;
		}
		List<int> cardIds = new List<int>();
		bool hasHighRarity = false;
		bool hasLimitBreak = false;
		foreach (UserCard selectedUserCard in mCardList.SelectedUserCardList)
		{
			cardIds.Add(selectedUserCard.Id);
			if ((MC_Def.CardRarity)selectedUserCard.Rarity >= MC_Def.CardRarity.SSRare)
			{
				hasHighRarity = true;
			}
			if ((MC_CardList.CardCategory)selectedUserCard.Category == MC_CardList.CardCategory.LimitBreak)
			{
				hasLimitBreak = true;
			}
		}
		if (isMaxLevel)
		{
			buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
			buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
			_createErrorDialog("Message_ConfirmChechkLvMax", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkLvMax"), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
		}
		else if (hasLimitBreak)
		{
			buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
			buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
			_createErrorDialog("Message_ConfirmChechkLimit", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkLimit"), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
		}
		else if (hasHighRarity)
		{
			buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
			buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
			_createErrorDialog("Message_CommonConfirmRarity", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkRarity"), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
		}
		else
		{
			buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
			buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
			_createErrorDialog("Message_CommonConfirm", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmCardStrengthen"), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
		}
	}

	/// <summary>
	/// Leaves the list screen for this page: copies the current card ids and item counts to the tmp
	/// lists that Init restores on the back path, saves the scroll position into value, hides the
	/// list and rebuilds the page.
	/// </summary>
	private void onCardSelectFooterOkButtonClick()
	{
		bIsBack = false;
		mCardList.tmpSelectedUserCardList.Clear();
		for (int i = 0; i < mCardList.SelectedUserCardList.Count; i++)
		{
			mCardList.tmpSelectedUserCardList.Add(mCardList.SelectedUserCardList[i].Id);
		}
		mCardList.tmpSelectedUserMaterialList.Clear();
		foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
		{
			mCardList.tmpSelectedUserMaterialList.Add(selectedUserMaterial.Key, selectedUserMaterial.Value);
		}
		mCardList.eCardListType = MC_CardList.CardListType.CardStrengthenConfirm;
		value = mCardList.GetScrollBarValue();
		CardListObj.GetComponent<CardList>().SetActive(false);
		iTween.MoveTo(base.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
		Init();
	}

	private void onCardSelectFooterClearButtonClick()
	{
		mCardList.ClearSelectedCards();
	}

	/// <summary>
	/// Opens the list for picking materials: up to 20 cards, favourites and deck cards can't be
	/// picked, the current selection is kept, and the base card is removed from the candidates by
	/// Id so it can't feed itself.
	/// </summary>
	private void setEnableCardList()
	{
		iTween.MoveTo(base.gameObject, new Vector3(1000f, 0f, 0f), 0.2f);
		CardListObj.GetComponent<CardList>().SetActive(true);
		mCardList.SelectedPvPDeckId = -1;
		mCardList.IsShowStockCardNumHeader = true;
		mCardList.IsShowCardInfoFooter = false;
		mCardList.IsShowCardSelectFooter = true;
		mCardList.IsShowUsedDeckMark = true;
		mCardList.IsShowUsedPvPDeckMark = true;
		mCardList.DenySelectFavoriteCards = true;
		mCardList.DenySelectUsedDeckCards = true;
		mCardList.DenySelectUsedPvPDeckCards = true;
		mCardList.IsClearSelectCards = false;
		mCardList.IsGrayOutCardToSelectLimit = true;
		mCardList.eSceneId = MC_CardList.E_CARD_SCENE.STRENGTHEN_SELECT;
		mCardList.eCardListType = MC_CardList.CardListType.CardStrengthenSelect;
		mCardList.SelectedCardInStrengthen = mixCardData;
		mCardList.SelectedCardMaxCount = 20;
		List<UserCard> list = mCardList.GetUserCardList();
		list = list.FindAll((UserCard cardData) => cardData.Id != mixCardData.Id);
		mCardList.ActiveUserCard = list;
		mCardList.Init();
		mCardList.ResetScrollBarValue();
		// The scroll bar is reset first, then moved to the position saved in value when the list
		// was last left.
		mCardList.RecoveryScrollBar(value);
	}

	/// <summary>
	/// Fills footer and list footer with total gold and gained exp for cards plus items, and
	/// previews the level the base card would reach. When CalcMixExp for cards gives 0 or less, the
	/// card cost is not counted, so expense starts at 0 and only item units add to it.
	/// </summary>
	private void setFooterLabel()
	{
		int expense = 0;
		int exp = mCardList.CalcMixExp(mixCardData, mCardList.SelectedUserCardList);
		if (exp > 0)
		{
			SetCardMixGetExpValue(exp);
			expense = mixCardData.MixGold * mCardList.SelectedUserCardList.Count;
			SetCardMixExpenseValue(expense);
		}
		else
		{
			exp = 0;
		}
		if (mCardList.SelectedUserMaterialList.Count > 0)
		{
			int materialCount = 0;
			foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
			{
				materialCount += selectedUserMaterial.Value;
			}
			expense += mixCardData.MixGold * materialCount;
			SetCardMixExpenseValue(expense);
			exp += mCardList.CalcMixExp(mixCardData, mCardList.SelectedUserMaterialList);
			SetCardMixGetExpValue(exp);
		}
		if (mCardList.SelectedUserCardList.Count > 0 || mCardList.SelectedUserMaterialList.Count > 0)
		{
			// GetLevel is given current exp plus gained exp and its array is read as level, level
			// start exp, level end exp and exp; a temporary UserCard carries these to
			// SetCardMixUntilLevelUpValue.
			int[] level = mCardList.GetLevel(mixCardData, exp + mixCardData.Exp);
			UserCard cardData = new UserCard
			{
				Level = level[0],
				LevelBeginExp = level[1],
				LevelEndExp = level[2],
				Exp = level[3]
			};
			SetCardMixUntilLevelUpValue(cardData);
			// The level display pulses only while something is selected; with nothing selected the
			// base card's real values are shown and the pulse is paused.
			SetLevelShake(true);
		}
		else
		{
			SetCardMixUntilLevelUpValue(mixCardData);
			SetLevelShake(false);
		}
		mCardList.SetCardSelectExpenseValue(expense);
		mCardList.SetCardSelectGetExpValue(exp);
	}

	/// <summary>
	/// Long press on a slot or the base card: ignored when the sprite has no card, otherwise hides
	/// this page and shows the card in the detail prefab, created on first use under the home
	/// layout and reused after.
	/// </summary>
	private void onMixCardLongTap(GameObject obj)
	{
		if (!(obj.GetComponent<CardSprite>().CardData == null))
		{
			cHome.GetComponent<Home>().playSe_Button();
			SetActive(false);
			if (CardDetailObj == null)
			{
				CardDetailObj = Object.Instantiate((GameObject)Resources.Load("Graphics/Card/Prefab/CardDetail"));
				CardDetailObj.transform.SetParent(cHome.goLayout.transform);
				CardDetailObj.transform.localScale = Vector3.one;
				CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
			}
			CardDetailObj.SetActive(true);
			CardDetail cardDetail = CardDetailObj.GetComponent<CardDetail>();
			cardDetail.eCardListType = mCardList.eCardListType;
			cardDetail.ShowCardDetail(obj.GetComponent<CardSprite>().CardData);
			cardDetail.IsShowFavoriteButton = true;
		}
	}

	/// <summary>
	/// Listeners are cleared before adding, so each slot keeps one tap handler however often Init
	/// runs.
	/// </summary>
	private void onShortTap(GameObject obj)
	{
		CardSprite cardSprite = obj.GetComponent<CardSprite>();
		cardSprite.onClick.RemoveAllListeners();
		cardSprite.onClick.AddListener(delegate
		{
			onMaterialCardTap(obj);
		});
	}

	private void onLongTap(GameObject obj)
	{
		obj.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
		obj.GetComponent<LongPress>().onLongPress.AddListener(delegate
		{
			onMixCardLongTap(obj);
		});
	}

	/// <summary>
	/// Any material slot tap opens the whole selection list; the slot tapped does not matter.
	/// </summary>
	private void onMaterialCardTap(GameObject obj)
	{
		cHome.GetComponent<Home>().playSe_Button();
		mCardList.eCardListType = MC_CardList.CardListType.CardStrengthenSelect;
		setEnableCardList();
	}

	private void onMaterialCardLongTap(GameObject obj)
	{
		if (!(obj.GetComponent<CardSprite>().CardData == null))
		{
			CardDetailObj.GetComponent<CardDetail>().eCardListType = mCardList.eCardListType;
			CardDetailObj.GetComponent<CardDetail>().ShowCardDetail(obj.GetComponent<CardSprite>().CardData);
		}
	}

	/// <summary>
	/// Loops a 1.1 scale pulse every 0.4 seconds on the level caption and value and turns off the
	/// colour effect while active; inactive pauses the pulse and turns the effect back on. The
	/// check is on the value label only, and the caption label is used without a check.
	/// </summary>
	private void SetLevelShake(bool isActive)
	{
		if (cardMixLvOnExpBarValueLabel != null)
		{
			GameObject textObj = cardMixLvOnExpBarTextLabel.gameObject;
			GameObject valueObj = cardMixLvOnExpBarValueLabel.gameObject;
			if (isActive)
			{
				iTween.ScaleTo(textObj, iTween.Hash("x", 1.1, "y", 1.1, "time", 0.4, "loopType", iTween.LoopType.loop));
				iTween.ScaleTo(valueObj, iTween.Hash("x", 1.1, "y", 1.1, "time", 0.4, "loopType", iTween.LoopType.loop));
				iTween.Resume(textObj, "scale");
				iTween.Resume(valueObj, "scale");
				valueObj.GetComponent<MC_UguiColorEffect>().enabled = false;
				valueObj.GetComponent<Text>().color = new Color(255f, 0f, 0f);
			}
			else
			{
				iTween.Pause(textObj, "scale");
				iTween.Pause(valueObj, "scale");
				valueObj.GetComponent<MC_UguiColorEffect>().enabled = true;
				valueObj.GetComponent<Text>().color = new Color(255f, 255f, 0f);
			}
		}
	}

	private void setmixCardLevelValue(int level)
	{
		levelValueLabel.text = level.ToString();
	}

	private void setmixCardAttackValue(int attack, int plus)
	{
		if (plus == 0)
		{
			attackValueLabel.text = attack.ToString();
		}
		else
		{
			// A non-zero bonus is added in rich text, e.g. attack 120 with plus 15 shows
			// "120<color='red'>(+ 15)</color>".
			attackValueLabel.text = attack + "<color='red'>(+ " + plus + ")</color>";
		}
	}

	private void setmixCardDefenseValue(int defense, int plus)
	{
		if (plus == 0)
		{
			defenseValueLabel.text = defense.ToString();
		}
		else
		{
			defenseValueLabel.text = defense + "<color='red'>(+ " + plus + ")</color>";
		}
	}

	private void setmixCardHpValue(int hp, int plus)
	{
		if (plus == 0)
		{
			hpValueLabel.text = hp.ToString();
		}
		else
		{
			hpValueLabel.text = hp + "<color='red'>(+ " + plus + ")</color>";
		}
	}

	private void setmixCardExpValue(int exp)
	{
		expValueLabel.text = exp.ToString();
	}

	private void setmixCardCostValue(int cost)
	{
		costValueLabel.text = cost.ToString();
	}

	private void setmixCardSkillValue(int skillLevel)
	{
		skillValueLabel.text = skillLevel.ToString();
	}

	/// <summary>
	/// Merges title, message and button captions into one parameter dictionary and opens a common
	/// window under the given name; every button callback goes to onWindowClick.
	/// </summary>
	private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type, Dictionary<string, string> _buttondic)
	{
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
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, name, parameters, type, 0f, onWindowClick, onWindowClick, onWindowClick, onWindowClick);
	}

	/// <summary>
	/// The case labels match the window names passed to _createErrorDialog. Confirm windows always
	/// close, and go on only when the reported button type is ONE; any other type just closes. The
	/// three final confirms collect the selection at that moment and send the mix.
	/// </summary>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		List<int> cardIds = new List<int>();
		switch (go.name)
		{
		case "Win_Error":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		case "Message_NoSelectCard":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		case "Message_OverBudget":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		case "Message_CommonConfirm":
		{
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			if (eBtnType != MC_WindowMng.E_BTN_TYPE.ONE)
			{
				break;
			}
			foreach (UserCard selectedUserCard in mCardList.SelectedUserCardList)
			{
				cardIds.Add(selectedUserCard.Id);
			}
			List<string> itemList = new List<string>();
			foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
			{
				itemList.Add(selectedUserMaterial.Key + "," + selectedUserMaterial.Value);
			}
			cardMix(cardIds, itemList);
			break;
		}
		case "Message_CommonConfirmRarity":
		{
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			if (eBtnType != MC_WindowMng.E_BTN_TYPE.ONE)
			{
				break;
			}
			foreach (UserCard selectedUserCard in mCardList.SelectedUserCardList)
			{
				cardIds.Add(selectedUserCard.Id);
			}
			List<string> itemList = new List<string>();
			foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
			{
				itemList.Add(selectedUserMaterial.Key + "," + selectedUserMaterial.Value);
			}
			cardMix(cardIds, itemList);
			break;
		}
		case "Message_ConfirmChechkLimit":
		{
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			if (eBtnType != MC_WindowMng.E_BTN_TYPE.ONE)
			{
				break;
			}
			foreach (UserCard selectedUserCard in mCardList.SelectedUserCardList)
			{
				cardIds.Add(selectedUserCard.Id);
			}
			List<string> itemList = new List<string>();
			foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
			{
				itemList.Add(selectedUserMaterial.Key + "," + selectedUserMaterial.Value);
			}
			cardMix(cardIds, itemList);
			break;
		}
		case "Message_ConfirmChechkLvMax":
		{
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			if (eBtnType != MC_WindowMng.E_BTN_TYPE.ONE)
			{
				break;
			}
			// After the max-level confirm, the limit-break and rarity confirms are still asked in
			// turn, so a max-level base card with an SSRare material needs two confirmations
			// before cardMix runs.
			Dictionary<string, string> buttons = new Dictionary<string, string>();
			cardIds = new List<int>();
			bool hasHighRarity = false;
			bool hasLimitBreak = false;
			foreach (UserCard selectedUserCard in mCardList.SelectedUserCardList)
			{
				cardIds.Add(selectedUserCard.Id);
				if ((MC_Def.CardRarity)selectedUserCard.Rarity >= MC_Def.CardRarity.SSRare)
				{
					hasHighRarity = true;
				}
				if ((MC_CardList.CardCategory)selectedUserCard.Category == MC_CardList.CardCategory.LimitBreak)
				{
					hasLimitBreak = true;
				}
			}
			if (hasLimitBreak)
			{
				buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
				buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
				_createErrorDialog("Message_ConfirmChechkLimit", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkLimit"), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
				break;
			}
			if (hasHighRarity)
			{
				buttons.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
				buttons.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
				_createErrorDialog("Message_CommonConfirmRarity", 0, Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkRarity"), MC_WindowMng.E_BTN_TYPE.TWO, buttons);
				break;
			}
			List<string> itemList = new List<string>();
			foreach (KeyValuePair<int, int> selectedUserMaterial in mCardList.SelectedUserMaterialList)
			{
				itemList.Add(selectedUserMaterial.Key + "," + selectedUserMaterial.Value);
			}
			cardMix(cardIds, itemList);
			break;
		}
		}
	}

	/// <summary>
	/// On a failed connection nothing happens here, so the selection and page stay as they were; on
	/// success the user status is refreshed before the result is shown.
	/// </summary>
	private void _onMixUserCardAPI(bool bConnect)
	{
		if (bConnect)
		{
			Home home = GetComponentInParent<Home>();
			home.UpdateUserStatus();
			resultCardMix();
		}
	}
}
