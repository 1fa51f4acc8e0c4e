/*
 * Configures the shared card list scene as a read-only card book. The book-specific card list
 * comes from CardModel, and sorting defaults to BookId ascending, with the last sort condition
 * stored under the "CardBook" key. The book header is shown and the favorite button in the detail
 * view is hidden. Tap and long tap open the detail view with false as the second argument, and the
 * list's back button returns to "CardMenu".
 */
using Cmd=System.Collections.Generic;
using UnityEngine;
using CardSceneModel = CardModel;

public class CardBookSceneController : CardSceneController
{
    #region 表示設定.

    // カード図鑑ヘッダーを表示するかどうか
    protected override bool isShowCardBookHeader
    {
        get { return true; }
    }

    // カード詳細のお気に入りボタン（編集ボタン）を表示するかどうか
    protected override bool isShowCardDetailFavoriteButton
    {
        get { return false; }
    }

    // リストを識別するための文字列 "" or "CardBook"
    protected override string ListType
    {
        get { return "CardBook"; }
    }

    // リストに表示するカード情報のリスト
    protected override Cmd.List<UserCard> showCardList { 
		get {
			// A new CardModel is built on every read of this property.
			var userCards = new CardSceneModel().GetCardBookList ();
			return userCards;
		}
	}

    // カードリストのソート条件を保存するハッシュのキー名
    protected override string CardSortConditionName { 
		get {
			return "CardBook";
		}
	}
	
    // リストの初期ソート条件
    protected override CardSortType FirstSortType {
		get {
			return CardSortType.BookId;
		}
	}
	
    // リストの初期ソート順
    protected override SortOrder FirstSortOrder {
		get {
			return SortOrder.Asc;
		}
	}

    // 使用できるカードソートボタン
    protected override CardSortType[] CardSortButtons {
		get {
			// A new six-entry array is returned on each read, and only these sort types get
			// buttons.
			return new[] {
				CardSortType.BookId,
				CardSortType.Attack, 
				CardSortType.Defense, 
				CardSortType.HP, 
				CardSortType.Cost, 
				CardSortType.Rarity};
		}
	}
	
		#endregion

    #region カードタップイベント.

    // カードタップ時のイベント
    protected override void onCardTap(CardSpriteComponent cardSpriteComponent) {
		// The card box passes true here, so this flag is the only difference between the two tap
		// paths.
		CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, false);
	}

    // カード長押し時のイベント
    protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent) {
		CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, false);
	}

    // カードリスト右上の戻るボタンを押したときのイベント
    protected override void onCardListBackButtonClick() {
		MainSceneController.Instance.ChangeScene("CardMenu");
	}

    #endregion

    #region ScnInterfaceの実装.

    /// <summary>
    /// Base setup runs first, then the list is shown, and only then is the navigation back button
    /// turned on.
    /// </summary>
    public override void InitializeScene() {
		base.InitializeScene();
		
		// カード一覧を表示する.
		this.showCardListScene();
			
		// バックボタンを表示させる
		CommonRootView.Instance.TurnOnNavigationBackButton();
	}
	
	public override void FinalizeScene()
	{
		base.FinalizeScene();	
	}
	
	/// <summary>
	/// This handler does nothing, so leaving the scene goes through onCardListBackButtonClick.
	/// </summary>
	public override void OnBackButtonClick()
	{
	}

#endregion

}
