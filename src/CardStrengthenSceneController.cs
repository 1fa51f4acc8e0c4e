/*
 * Configures the shared card list scene for choosing a card to strengthen. It allows one selected
 * card and shows a stock count header, an info footer and used-deck marks, with favorite and deck
 * cards still selectable. The list comes from CardModel.GetUserStrengthenCardList. Tapping a card
 * stores it on ConfirmCardStrengthenSceneController and moves to the ConfirmCardStrengthen scene.
 * A long tap opens the card's detail, and the list's back button returns to CardMenu.
 */
#pragma warning disable 1591
using System.Collections.Generic;

public class CardStrengthenSceneController : CardSceneController
{
    protected override int SelectedCardMaxCount
    {
        get
        {
            return 1;
        }
    }

    protected override bool isShowStockCardNumHeader
    {
        get
        {
            return true;
        }
    }

    protected override bool isShowCardInfoFooter
    {
        get
        {
            return true;
        }
    }

    protected override bool isShowSelectedDeckMark
    {
        get
        {
            return false;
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
            return false;
        }
    }

    protected override bool denySelectUsedDeckCards
    {
        get
        {
            return false;
        }
    }

    protected override string ListType
    {
        get
        {
            return "CardStrengthen";
        }
    }

    protected override List<UserCard> showCardList
    {
        get
        {
            // A new CardModel and a new list are built on every read of this property.
            List<UserCard> showCardList = new CardModel().GetUserStrengthenCardList();

            return showCardList;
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
    /// カードタップ処理
    /// </summary>
    /// <param name="cardSpriteComponent">カードスプライトコンポーネント</param>
    protected override void onCardTap(CardSpriteComponent cardSpriteComponent)
    {
        ConfirmCardStrengthenSceneController.SetCardData(cardSpriteComponent.CardData);

        MainSceneController.Instance.ChangeScene("ConfirmCardStrengthen");
    }

    /// <summary>
    /// カード長押し処理
    /// </summary>
    protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent)
    {
        CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
    }

    /// <summary>
    /// カードリスト戻るボタン押下
    /// </summary>
    protected override void onCardListBackButtonClick()
    {
        MainSceneController.Instance.ChangeScene("CardMenu");
    }

    /// <summary>
    /// シーンの初期化
    /// </summary>
    public override void InitializeScene()
    {
        base.InitializeScene();
        // Selection is cleared after the base initialization and before the footer count is set to
        // 0 and the list is shown.
        CardListSceneController.ClearSelectedCards();

        CardListSceneController.SetCardSelectFooterLabel(0);

        // The footer info message is filled with the word for strengthen as its argument.
        CardListFooterView.SetCardInfoFooterMessage(CommonText.Get("Message_Card_FooterInfo", "強化"));

        this.showCardListScene();
    }

    /// <summary>
    /// シーンの終了処理
    /// </summary>
    public override void FinalizeScene()
    {
        base.FinalizeScene();
    }

    /// <summary>
    /// Empty override, so this scene's back button does nothing; leaving the list goes through
    /// onCardListBackButtonClick instead.
    /// </summary>
    public override void OnBackButtonClick()
    {
    }
}
