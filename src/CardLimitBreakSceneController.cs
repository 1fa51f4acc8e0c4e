/*
 * Configures the shared card list for picking one card to limit-break. The overridden properties
 * fix the selection at one card, show the stock-count header, info footer and used-deck marks, and
 * take the list from CardModel's limit-break cards. A tap passes the card to
 * ConfirmCardLimitBreakSceneController and switches to the confirm scene, a long tap opens the
 * card detail, and the list's back button returns to CardMenu.
 */
using System.Collections.Generic;

/// <summary>
/// 限界突破(カード選択)画面
/// </summary>
public class CardLimitBreakSceneController : CardSceneController
{
    /// <summary>
    /// カード選択最大数
    /// </summary>
    protected override int SelectedCardMaxCount { get { return 1; } }
    /// <summary>
    /// 所持枚数ヘッダー表示
    /// </summary>
    protected override bool isShowStockCardNumHeader { get { return true; } }
    /// <summary>
    /// カードインフォフッター表示
    /// </summary>
    protected override bool isShowCardInfoFooter { get { return true; } }
    /// <summary>
    /// 選択デッキフラグ表示
    /// </summary>
    protected override bool isShowSelectedDeckMark { get { return false; } }
    /// <summary>
    /// 使用デッキフラグ表示
    /// </summary>
    protected override bool isShowUsedDeckMark { get { return true; } }
    /// <summary>
    /// お気に入りを選択出来ないようにするかどうか
    /// </summary>
    protected override bool denySelectFavoriteCards { get { return false; } }

    /// <summary>
    /// 使用デッキが選択出来ないようにするかどうか
    /// </summary>
    protected override bool denySelectUsedDeckCards { get { return false; } }

    /// <summary>
    /// リサイクルするためのリストタイプ
    /// </summary>
    protected override string ListType { get { return "CardLimitBreak"; } }

    /// <summary>
    /// 表示カードリスト
    /// </summary>
    protected override List<UserCard> showCardList { get { return new CardModel().GetUserLimitBreakCardList(); } }

    /// <summary>
    /// ソート条件ファイル名
    /// </summary>
    protected override string CardSortConditionName { get { return "CardList"; } }


    /// <summary>
    /// カードが押された時の動作設定
    /// </summary>
    /// <param name="cardSpriteComponent">押されたカードComponentデータ</param>
    protected override void onCardTap(CardSpriteComponent cardSpriteComponent)
    {
        // The card must be stored before the scene change so the confirm screen has it when it
        // initializes.
        ConfirmCardLimitBreakSceneController.SetCardData(cardSpriteComponent.CardData);
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("ConfirmCardLimitBreak");
    }

    /// <summary>
    /// カードが長押しされた時の動作設定
    /// </summary>
    protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // Reuses the card list's detail handler and passes true to it.
        CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
    }

    /// <summary>
    /// カード一覧画面の戻るボタンが押された時の動作
    /// </summary>
    protected override void onCardListBackButtonClick()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardMenu");
    }

    public override void InitializeScene()
    {
        base.InitializeScene();

        // 選択リストをクリアし、フッターの選択枚数を表示
        CardListSceneController.ClearSelectedCards();
        // Clears selections left from an earlier visit so this one-card pick starts empty, with
        // the footer count at 0.
        CardListSceneController.SetCardSelectFooterLabel(0);
        
        // The footer message template receives the screen's name as its parameter.
        CardListFooterView.SetCardInfoFooterMessage(CommonText.Get("Message_Card_FooterInfo", "限界突破"));

        // The list is shown only after the selection and footer have been reset.
        showCardListScene();
    }
    
    public override void FinalizeScene()
    {
        base.FinalizeScene();
    }

    /// <summary>
    /// Left empty, so the navigation back button does nothing here; leaving goes through
    /// onCardListBackButtonClick.
    /// </summary>
    public override void OnBackButtonClick(){}

}
