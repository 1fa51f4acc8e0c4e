/*
 * Sets up the card sell screen on top of the shared card-list base. Up to 10 cards can be
 * selected, and selections are kept rather than cleared. Cards beyond the limit are grayed out,
 * and favorite and used-deck cards cannot be selected, with used-deck cards marked. The stock
 * header and sell footer are shown. InitializeScene clears the earlier selection and zeroes the
 * footer count and price before opening the list with every card CardModel returns. A tap toggles
 * selection and refreshes the footer, a long tap opens card detail, and back from the list goes to
 * "CardMenu".
 */
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;

// カード売却画面のコントローラー
public class CardSellSceneController : CardSceneController
{
	public CardSellView cardSellView;
	public CardSellDialogController CardSellDialogControllerInstance;
	private SellCardAPIController sellCardAPIController;
	private GameObject commonDialogGameObj;

	/// <summary>
	/// Ten, the same number as the thumbnail slots the sell dialog fills.
	/// </summary>
	protected override int SelectedCardMaxCount { get { return 10; } }
	protected override bool isClearSelectCards { get { return false; } }
	protected override bool isShowStockCardNumHeader { get { return true; } }
	protected override bool isShowCardSellFooter { get { return true; } }
	protected override bool isGrayOutCardToSelectLimit { get { return true; } }
	protected override bool denySelectFavoriteCards { get { return true; } }
	protected override bool isShowUsedDeckMark { get { return true; } }
	protected override bool denySelectUsedDeckCards { get { return true; } }
	protected override string ListType { get { return "CardSell"; } }
	protected override List<UserCard> showCardList
	{
		get
		{
			// A new CardModel is built on each read, so each opening of the list uses the current
			// card list.
			var model = new CardModel();
			var uc = model.GetUserCardList();
			return uc;
		}
	}
	protected override string CardSortConditionName { get { return "CardList"; } }

	protected override void onCardTap(CardSpriteComponent cardSpriteComponent)
	{
		// The selection is updated first, so the footer label then reflects the new count.
		CardListSceneController.SelectCardTapEvent(cardSpriteComponent);
		CardListSceneController.SetCardSellFooterLabel();
	}

	protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent)
	{
		CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
	}

	/// <summary>
	/// Back from the card list leads to "CardMenu". OnBackButtonClick below does nothing for this
	/// scene.
	/// </summary>
	protected override void onCardListBackButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardMenu");
	}

	public override void OnBackButtonClick()
	{
	}

	private void Awake()
	{
	}

	public override void InitializeScene()
	{
		base.InitializeScene();

		// Clears any earlier selection and zeroes the footer before the list opens. After a sale
		// reloads "CardSell", the screen starts with no cards selected.
		CardListSceneController.ClearSelectedCards();
		CardListFooterView.SetCardSellSelectValue(0);
		CardListFooterView.SetCardSellPriceValue(0);

		showCardListScene();
	}

	private void onCardDetailBackButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardSell");
	}
}
