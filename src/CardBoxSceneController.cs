/*
 * Configures the shared card list scene as the player's own card box. The stock header, the
 * used-in-deck mark and the favorite button are all shown. Cards come from the user card list, and
 * taps open the detail view with true as the second argument. Unlike the card book, it keeps the
 * inherited default sort and does not turn on the navigation back button.
 */
using Cmd=System.Collections.Generic;
using UnityEngine;
using CardSceneModel = CardModel;

public class CardBoxSceneController : CardSceneController
{
	#region 表示設定.
	
	// カード在庫数ヘッダーを表示するかどうか
	protected override bool isShowStockCardNumHeader
	{
		get { return true; }
	}

	// デッキに使われているかどうか
	protected override bool isShowUsedDeckMark {
		get { return true; }
	}
	
	// カード詳細のお気に入りボタン（編集ボタン）を表示するかどうか
	protected override bool isShowCardDetailFavoriteButton
	{
		get { return true; }
	}
	
	// リストを識別するための文字列 "" or "CardBook"
	protected override string ListType
	{
		get { return "CardBox"; }
	}
	
	// リストに表示するカード情報のリスト
	protected override Cmd.List<UserCard> showCardList { 
		get {
			var userCards = new CardSceneModel().GetUserCardList ();
			
			return userCards;
		}
	}
	
	// カードリストのソート条件を保存するハッシュのキー名
	protected override string CardSortConditionName { 
		get {
			// This key differs from ListType ("CardBox"), so the sort condition is saved under
			// "CardList".
			return "CardList";
		}
	}

	#endregion

	#region カードタップイベント.
	
	// カードタップ時のイベント
	protected override void onCardTap(CardSpriteComponent cardSpriteComponent) {
		// The card book passes false here, and long tap uses the same call.
		CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
	}
	
	// カード長押し時のイベント
	protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent) {
		CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
	}
	
	// カードリスト右上の戻るボタンを押したときのイベント
	protected override void onCardListBackButtonClick() {
		MainSceneController.Instance.ChangeScene("CardMenu");
	}
	
	#endregion
	
	#region ScnInterfaceの実装.
	
	public override void InitializeScene() {
		base.InitializeScene();
		
		// カード一覧を表示する.
		this.showCardListScene();
	}
	
	public override void FinalizeScene()
	{
		base.FinalizeScene();	
	}
	
	/// <summary>
	/// This handler does nothing, and the list back button handles the return to "CardMenu".
	/// </summary>
	public override void OnBackButtonClick()
	{
	}
	
	#endregion
}
