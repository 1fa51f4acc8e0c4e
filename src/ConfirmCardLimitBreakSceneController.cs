/*
 * Drives the screen that confirms a card limit break. The target card is held in a static field
 * set through SetCardData before the scene loads. Material cards are picked in the shared card
 * list, which the base class opens through setEnableCardList; its OK button returns here, and
 * InitializeScene then redraws the material slots and the cost and experience footer from the
 * shared selection. The footer OK button checks material count and gold, asks for confirmation,
 * then sends the limit-break request. The request's callback reloads the card from local data,
 * shows the result screen and replaces the stored target card.
 */
using System;
using System.Collections.Generic;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;

public class ConfirmCardLimitBreakSceneController : CardSceneController
{
	private const int selectCardMax = 4;

	/// <summary>
	/// Static, so it survives the scene changes between this screen, the card list and card detail.
	/// The footer, the candidate list and the selection limit all read it, so it must be set
	/// through SetCardData before the scene initializes.
	/// </summary>
	private static UserCard limitBreakCardData = null;

	public ConfirmCardLimitBreakView ConfirmCardLimitBreakViewInstance;

	public ConfirmCardLimitBreakFooterController ConfirmCardLimitBreakFooterControllerInstance;

	public ConfirmCardLimitBreakFooterView ConfirmCardLimitBreakFooterViewInstance;

	private GameObject limitBreakCardAnime;

	/// <summary>
	/// Blocks repeated back presses while a scene change is pending. It is cleared in
	/// InitializeScene and again when ChangeScene returns false, so a refused change leaves the
	/// button usable.
	/// </summary>
	private bool isBackButton;

	/// <summary>
	/// Kept as a field so resultCardLimitBreak can read the finished request's SUCCESS value after
	/// the call returns.
	/// </summary>
	private LimitBreakUserCardAPIController limitBreakUserCardAPIController;

	private int canSelectCardMax = 4;

	/// <summary>
	/// Material slots left for this card: four minus the breaks already done. For example, a
	/// LimitBreakCount of 1 allows 3 materials and a count of 4 allows none.
	/// </summary>
	protected override int SelectedCardMaxCount
	{
		get
		{
			return 4 - limitBreakCardData.LimitBreakCount;
		}
	}

	protected override bool isShowStockCardNumHeader
	{
		get
		{
			return true;
		}
	}

	protected override bool isShowCardSelectFooter
	{
		get
		{
			return true;
		}
	}

	protected override bool isShowUsedDeckMark
	{
		get
		{
			return true;
		}
	}

	protected override bool denySelectFavoriteCards
	{
		get
		{
			return true;
		}
	}

	protected override bool denySelectUsedDeckCards
	{
		get
		{
			return true;
		}
	}

	protected override bool isClearSelectCards
	{
		get
		{
			return false;
		}
	}

	protected override bool isGrayOutCardToSelectLimit
	{
		get
		{
			return true;
		}
	}

	protected override string ListType
	{
		get
		{
			return "CardSelect";
		}
	}

	/// <summary>
	/// Rebuilt from CardModel on every read, filtered by the target card's Id, CardId and Rarity,
	/// so the candidates always follow the current target card.
	/// </summary>
	protected override List<UserCard> showCardList
	{
		get
		{
			CardModel cardModel = new CardModel();
			List<UserCard> userLimitBreakTargetCardList = cardModel.GetUserLimitBreakTargetCardList(limitBreakCardData.Id, limitBreakCardData.CardId, limitBreakCardData.Rarity);
			return userLimitBreakTargetCardList;
		}
	}

	protected override string CardSortConditionName
	{
		get
		{
			return "CardList";
		}
	}

	/// <summary>
	/// The shared list controller toggles the selection, then the footer label is refreshed using
	/// the target card's per-material MixGold.
	/// </summary>
	protected override void onCardTap(CardSpriteComponent cardSpriteComponent)
	{
		CardListSceneController.SelectCardTapEvent(cardSpriteComponent);
		CardListSceneController.SetCardSelectFooterLabel(limitBreakCardData.MixGold);
	}

	protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent)
	{
		CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
	}

	protected override void onCardListBackButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("ConfirmCardLimitBreak");
	}

	/// <summary>
	/// base.InitializeScene runs first. After it come the labels, the tap handlers, the view and
	/// footer Init calls, and finally the redraw of the target card, the footer and the material
	/// slots.
	/// </summary>
	public override void InitializeScene()
	{
		base.InitializeScene();
		loadResource();
		setLabelText();
		GameObject spriteObject;
		GameObject cards = GameObjectExtensions.SearchChild(base.gameObject, "Cards");
		if (cards != null)
		{
			int i = 1;
			// Slots are looked up as CardSprite1, CardSprite2 and so on under the scene root. The
			// scan stops at the first missing number, so a gap in the numbering leaves later slots
			// without handlers. "Cards" only decides whether the scan runs at all.
			while ((spriteObject = GameObjectExtensions.SearchChild(base.gameObject, "CardSprite" + i)) != null)
			{
				CardSpriteComponent materialSprite = spriteObject.GetComponent<CardSpriteComponent>();
				if (materialSprite != null)
				{
					materialSprite.OnCardSpriteShortTapAction = onMaterialCardTap;
					materialSprite.OnCardSpriteLongTapAction = onMaterialCardLongTap;
				}
				i++;
			}
		}
		spriteObject = GameObjectExtensions.SearchChild(base.gameObject, "CardGraphicSprite");
		if (spriteObject != null)
		{
			CardSpriteComponent limitBreakSprite = spriteObject.GetComponent<CardSpriteComponent>();
			if (limitBreakSprite != null)
			{
				// The target card only responds to long taps, which open its detail view.
				limitBreakSprite.OnCardSpriteLongTapAction = onLimitBreakCardLongTap;
			}
		}
		ConfirmCardLimitBreakViewInstance.Init();
		ConfirmCardLimitBreakFooterControllerInstance.Init();
		ConfirmCardLimitBreakFooterViewInstance.Init();
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		if (limitBreakCardData != null)
		{
			ConfirmCardLimitBreakViewInstance.SetLimitBreakCard(limitBreakCardData);
		}
		setFooterLabel();
		// These static callbacks on other controllers are rebound here, so that the back button in
		// card detail and the OK button in the card list both return to this scene.
		CardDetailSceneController.OnBackBottunAction = onCardDetailBackButtonClick;
		CardListFooterController.OnCardSelectOkButtonClickAction = onCardSelectFooterOkButtonClick;
		// Slots are emptied and then refilled in selection order, so slot j always shows the j-th
		// selected card.
		ConfirmCardLimitBreakViewInstance.ClearMaterialCards();
		if (CardListSceneController.SelectedCardSpriteComponentList != null)
		{
			for (int j = 0; j < CardListSceneController.SelectedCardSpriteComponentList.Count; j++)
			{
				ConfirmCardLimitBreakViewInstance.SetMaterialCard(j, CardListSceneController.SelectedCardSpriteComponentList[j].CardData);
			}
		}
	}

	public override void FinalizeScene()
	{
	}

	private void loadResource()
	{
		if (SingletonMonoBehaviour<MainSceneController>.Instance == null)
		{
			return;
		}
		GameObject child = GameObjectExtensions.SearchChild(base.gameObject, "CardMaterials");
		if (child != null)
		{
			child = GameObjectExtensions.SearchChild(child.gameObject, "Background");
			if (child != null)
			{
				UI2DSprite backgroundSprite = child.GetComponentInChildren<UI2DSprite>();
				if (backgroundSprite != null)
				{
				}
			}
		}
	}

	/// <summary>
	/// Fills seven heading labels with localized text. Each heading is looked up on its own, so a
	/// missing one is skipped without affecting the rest.
	/// </summary>
	private void setLabelText()
	{
		GameObject labels = GameObjectExtensions.SearchChild(base.gameObject, "CardDataLabels");
		if (labels == null)
		{
			return;
		}
		GameObject labelObject = null;
		UILabel label = null;
		labelObject = GameObjectExtensions.SearchChild(labels, "Level");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("LevelHead");
			}
		}
		labelObject = GameObjectExtensions.SearchChild(labels, "Attack");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("Attack");
			}
		}
		labelObject = GameObjectExtensions.SearchChild(labels, "Defense");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("Defense");
			}
		}
		labelObject = GameObjectExtensions.SearchChild(labels, "HP");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("HP");
			}
		}
		labelObject = GameObjectExtensions.SearchChild(labels, "Exp");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("Exp");
			}
		}
		labelObject = GameObjectExtensions.SearchChild(labels, "Cost");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("CostJP");
			}
		}
		labelObject = GameObjectExtensions.SearchChild(labels, "Skill");
		if (labelObject != null)
		{
			label = labelObject.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("SkillLevel");
			}
		}
	}

	public static void SetCardData(UserCard cardData)
	{
		limitBreakCardData = cardData;
	}

	public static UserCard GetCardData()
	{
		return limitBreakCardData;
	}

	/// <summary>
	/// Clearing the selection first keeps these materials from carrying over into the
	/// CardLimitBreak scene.
	/// </summary>
	public override void OnBackButtonClick()
	{
		if (!isBackButton)
		{
			isBackButton = true;
			CardListSceneController.ClearSelectedCards();
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardLimitBreak"))
			{
				isBackButton = false;
			}
		}
	}

	private void onCardDetailBackButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("ConfirmCardLimitBreak");
	}

	/// <summary>
	/// Runs as the request's RequestMethod once the API call completes. It reads the updated L_CARD
	/// row by Id and takes the first row. The old card is passed to the result screen as the
	/// "before" value, and only after that is the static field replaced.
	/// </summary>
	private void resultCardLimitBreak()
	{
		SqlCondition sqlCondition = new SqlCondition();
		sqlCondition.Where("ID", limitBreakCardData.Id);
		List<BrireFen.WebApi.L_CARD> data = LocalDataController.GetData<BrireFen.WebApi.L_CARD>(sqlCondition);
		UserCard userCard = new UserCard(data[0]);
		CardListSceneController.ClearSelectedCards();
		ConfirmCardLimitBreakViewInstance.ClearMaterialCards();
		CardStrengthenResultSceneController.ShowCardStrengthenResult(limitBreakCardData, userCard, (CardEnhanceResultType)limitBreakUserCardAPIController.SUCCESS, CardStrengthenResultMode.LimitBreak);
		limitBreakCardData = userCard;
	}

	private void cardLimitBreak(List<int> materialCardIds)
	{
		// The callback is assigned before StartApi so it is already in place when the response
		// arrives.
		limitBreakUserCardAPIController = new LimitBreakUserCardAPIController(limitBreakCardData.Id, materialCardIds);
		limitBreakUserCardAPIController.RequestMethod = resultCardLimitBreak;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<LimitBreakUserCardAPIResponse>(limitBreakUserCardAPIController);
	}

	public void OnCardLimitBreakFooterOkButtonClick()
	{
		// With no materials selected, a message is shown and nothing is sent.
		if (CardListSceneController.SelectedCardSpriteComponentList.Count < 1)
		{
			CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_NoSelectCard", string.Empty), CommonText.Get("Close"));
			return;
		}
		// Cost is MixGold times the material count. For example, 500 × 3 gives 1500, which is
		// checked against GOLD in the first U_STATUS row. Equal gold passes and only a larger cost
		// is refused.
		int cost = limitBreakCardData.MixGold * CardListSceneController.SelectedCardSpriteComponentList.Count;
		List<BrireFen.WebApi.U_STATUS> data = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
		if (cost > data[0].GOLD)
		{
			CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_OverBudget", string.Empty), CommonText.Get("Close"));
			return;
		}
		List<int> materialCardIds = new List<int>();
		bool hasRareMaterial = false;
		foreach (CardSpriteComponent selectedCardSpriteComponent in CardListSceneController.SelectedCardSpriteComponentList)
		{
			materialCardIds.Add(selectedCardSpriteComponent.CardData.Id);
			// Any material at Rare or above (by enum order) switches the confirmation to a rarity
			// warning. Both dialogs send the request only on "Yes"; "No" has a null action.
			if (selectedCardSpriteComponent.CardData.Rarity >= CardRarity.Rare)
			{
				hasRareMaterial = true;
			}
		}
		if (hasRareMaterial)
		{
			CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Message_CommonConfirm"), CommonText.Get("Message_ConfirmChechkRarity"), CommonText.Get("No"), CommonText.Get("Yes"), null, delegate
			{
				cardLimitBreak(materialCardIds);
			});
		}
		else
		{
			CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Message_CommonConfirm"), CommonText.Get("Message_ConfirmCardLimitBreak"), CommonText.Get("No"), CommonText.Get("Yes"), null, delegate
			{
				cardLimitBreak(materialCardIds);
			});
		}
	}

	private void onCardSelectFooterOkButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("ConfirmCardLimitBreak");
	}

	private void onCardSelectFooterClearButtonClick()
	{
		CardListSceneController.ClearSelectedCards();
	}

	/// <summary>
	/// Tells the card list which card is being limit-broken before the list is opened.
	/// </summary>
	private void setEnableCardList()
	{
		CardListSceneController.SelectedCardInStrengthen = limitBreakCardData;
		showCardListScene();
	}

	/// <summary>
	/// The same expense and experience values are pushed to this scene's footer and to the card
	/// list footer, so both screens show matching numbers. Experience comes from
	/// CardModel.CalcMixExp over the current selection.
	/// </summary>
	private void setFooterLabel()
	{
		int expense = limitBreakCardData.MixGold * CardListSceneController.SelectedCardSpriteComponentList.Count;
		ConfirmCardLimitBreakFooterViewInstance.SetCardLimitBreakExpenseValue(expense);
		CardListFooterView.SetCardSelectExpenseValue(expense);
		ConfirmCardLimitBreakFooterViewInstance.SetCardLimitBreakUntilLevelUpValue(limitBreakCardData);
		int getExp = CardModel.CalcMixExp(limitBreakCardData, CardListSceneController.SelectedCardSpriteComponentList);
		ConfirmCardLimitBreakFooterViewInstance.SetCardLimitBreakGetExpValue(getExp);
		CardListFooterView.SetCardSelectGetExpValue(getExp);
	}

	private void onShortTap(Vector2 pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hitInfo;
		// The hit result is not checked. With no hit, hitInfo.collider stays null and the check
		// below fails.
		Physics.Raycast(ray, out hitInfo);
		// Only a 3D collider named "MaterialCards" opens the card list.
		if (hitInfo.collider != null && hitInfo.collider.gameObject.name == "MaterialCards")
		{
			setEnableCardList();
		}
	}

	private void onLongTap(Tap tap)
	{
		Vector3 position = Camera.main.ScreenToWorldPoint(tap.pos);
		// Long taps use a 2D overlap at the world point and open detail for any card sprite that
		// carries card data.
		Collider2D collider2D = Physics2D.OverlapPoint(position);
		if (collider2D == null)
		{
			return;
		}
		CardSpriteComponent cardSprite = collider2D.gameObject.GetComponent<CardSpriteComponent>();
		if (cardSprite != null && cardSprite.CardData != null)
		{
			CardDetailSceneController.ShowCardDetail(cardSprite.CardData, true);
		}
	}

	private void onLimitBreakCardLongTap(CardSpriteComponent cardSpriteComponent)
	{
		if (cardSpriteComponent.CardData != null)
		{
			CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, true);
		}
	}

	private void onMaterialCardTap(CardSpriteComponent cardSpriteComponent)
	{
		// Every material slot opens the same card list; the slot that was tapped is not used.
		setEnableCardList();
	}

	private void onMaterialCardLongTap(CardSpriteComponent cardSpriteComponent)
	{
		if (cardSpriteComponent.CardData != null)
		{
			CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, true);
		}
	}
}
