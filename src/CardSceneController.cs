/*
 * Abstract base for scenes that show a card list. Subclasses supply the cards, the tap and back
 * handlers, and override the virtual flags. InitializeScene copies all of these into static
 * settings on CardListSceneController and CardSortController. showCardListScene then passes the
 * deck id and card list and switches to the "CardList" scene, so InitializeScene has to run first
 * for the list to use this subclass's settings. Unless overridden, every flag is false except
 * isClearSelectCards, up to 5 cards can be selected, and sorting starts by level in descending
 * order.
 */
using System.Collections.Generic;

public abstract class CardSceneController : SceneController
{
	/// <summary>
	/// Read each time the parameterless showCardListScene is called, so an override that builds a
	/// new list returns fresh data on every call.
	/// </summary>
	protected abstract List<UserCard> showCardList { get; }
	/// <summary>
	/// Stays -1 unless a subclass assigns it. It is passed to
	/// CardListSceneController.SelectedDeckId whenever the list is shown.
	/// </summary>
	protected int editDeckId = -1;
	protected abstract void onCardTap(CardSpriteComponent cardSpriteComponent);
	protected abstract void onCardLongTap(CardSpriteComponent cardSpriteComponent);
	protected abstract void onCardListBackButtonClick();
	protected abstract string ListType { get; }
	protected abstract string CardSortConditionName { get; }

	protected virtual bool isShowSelectedDeckMark { get { return false; } }
	protected virtual bool isShowUsedDeckMark { get { return false; } }
	protected virtual bool isCostCheck { get { return false; } }
	protected virtual bool isGrayOutCardToSelectLimit { get { return false; } }
	protected virtual bool isShowStockCardNumHeader { get { return false; } }
	protected virtual bool isShowCardBookHeader { get { return false; } }
	protected virtual bool isShowCardInfoFooter { get { return false; } }
	protected virtual bool isShowCardSelectFooter { get { return false; } }
	protected virtual bool isShowCardSellFooter { get { return false; } }
	protected virtual bool isShowDeckMultiSelectFooter { get { return false; } }
	protected virtual bool denySelectFavoriteCards { get { return false; } }
	protected virtual bool denySelectUsedDeckCards { get { return false; } }
	/// <summary>
	/// Default selection limit of 5, copied to CardListSceneController.SelectedCardMaxCount in
	/// InitializeScene.
	/// </summary>
	protected virtual int SelectedCardMaxCount { get { return 5; } }
	protected virtual bool isClearSelectCards { get { return true; } }
	protected virtual bool isShowCardDetailFavoriteButton { get { return false; } }

	protected virtual CardSortType FirstSortType { get { return CardSortType.Level; } }
	protected virtual SortOrder FirstSortOrder { get { return SortOrder.Desc; } }
	/// <summary>
	/// Sort types handed to CardSortController. A new array is built on each read, so no two
	/// readers share one array instance.
	/// </summary>
	protected virtual CardSortType[] CardSortButtons
	{
		get
		{
			return new CardSortType[]
			{
				CardSortType.Attack,
				CardSortType.Defense,
				CardSortType.HP,
				CardSortType.StrengthenCard,
				CardSortType.Cost,
				CardSortType.Rarity,
				CardSortType.Favorite,
				CardSortType.GotDate,
				CardSortType.Level
			};
		}
	}

	public override void InitializeScene()
	{
		// The base setup runs first. After that this subclass's handlers and flags are written
		// into the shared static settings.
		base.InitializeScene();

		// These settings are static, so the scene that initializes last decides how the card list
		// behaves. Each handler delegate is bound to this instance.
		CardListSceneController.OnCardTapEvent = onCardTap;
		CardListSceneController.OnCardLongTapEvent = onCardLongTap;
		CardListSceneController.SelectedCardMaxCount = SelectedCardMaxCount;
		CardListSceneController.IsShowSelectedDeckMark = isShowSelectedDeckMark;
		CardListSceneController.IsShowUsedDeckMark = isShowUsedDeckMark;
		// Always false for every subclass; unlike the other settings, it has no virtual property
		// to override.
		CardListSceneController.IsShowRemoveDeckButton = false;
		CardListSceneController.IsCostCheck = isCostCheck;
		CardListSceneController.DenySelectFavoriteCards = denySelectFavoriteCards;
		CardListSceneController.DenySelectUsedDeckCards = denySelectUsedDeckCards;
		CardListSceneController.IsShowStockCardNumHeader = isShowStockCardNumHeader;
		CardListSceneController.IsShowCardBookHeader = isShowCardBookHeader;
		CardListSceneController.IsShowCardInfoFooter = isShowCardInfoFooter;
		CardListSceneController.IsShowCardSelectFooter = isShowCardSelectFooter;
		CardListSceneController.IsShowCardSellFooter = isShowCardSellFooter;
		CardListSceneController.IsShowDeckMultiSelectFooter = isShowDeckMultiSelectFooter;
		CardListSceneController.OnBackButtonClickEvent = onCardListBackButtonClick;
		CardListSceneController.IsClearSelectCards = isClearSelectCards;
		CardListSceneController.IsGrayOutCardToSelectLimit = isGrayOutCardToSelectLimit;
		CardListSceneController.IsShowCardDetailFavoriteButton = isShowCardDetailFavoriteButton;
		CardListSceneController.ListType = ListType;

		// The sort settings are handed to CardSortController in the same pass, so sorting matches
		// this scene too.
		CardSortController.CardSortConditionName = CardSortConditionName;
		CardSortController.CardSortButtons = CardSortButtons;
		CardSortController.FirstSortType = FirstSortType;
		CardSortController.FirstSortOrder = FirstSortOrder;

		// カードリストの表示は戻ってきたときにすぐ表示されるように一時停止はしない
		CardListSceneController.IsTempMoveScene = false;
	}

	/// <summary>
	/// Only calls the base. None of the static settings written in InitializeScene are reset here.
	/// </summary>
	public override void FinalizeScene()
	{
		base.FinalizeScene();
	}

	protected void showCardListScene()
	{
		showCardListScene(showCardList);
	}

	protected void showCardListScene(List<UserCard> userCardList)
	{
		// The deck id and card list are stored before the scene switch, so they are already set
		// when "CardList" is requested.
		CardListSceneController.SelectedDeckId = editDeckId;
		CardListSceneController.ActiveUserCard = userCardList;
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardList");
	}

	/// <summary>
	/// This hook and the ones after it do nothing by default, so a subclass overrides only the
	/// footer actions it needs.
	/// </summary>
	protected virtual void onStrengthenButtonClick()
	{
	}

	protected virtual void onCardSelectOkButtonClick()
	{
	}

	protected virtual void onCardSelectClearButtonClick()
	{
	}

	protected virtual void onCardSellSelectClearButtonClick()
	{
	}

	protected virtual void onCardSellButtonClick()
	{
	}
}
