using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.AssetBundleSystem;

/// <summary>
/// Card list scene controller.
/// </summary>
public class CardListSceneController : SceneController
{

	/// <summary>
	/// Gets a value indicating whether allow tap
	/// </summary>
	public static bool IsAllowTap { get; private set;}

	/// <summary>
	/// Card list view component.
	/// </summary>
	public CardListView CardListViewInstance;

	/// <summary>
	/// Card list header view component.
	/// </summary>
	public CardListHeaderView CardListHeaderViewInstance;
	
	/// <summary>
	/// Card list footer view component.
	/// </summary>
	public CardListFooterView CardListFooterViewInstance;

	/// <summary>
	/// Card sort controller component.
	/// </summary>
	public CardSortController CardSortControllerInstance;

	/// <summary>
	/// Card sell dialog controller component.
	/// </summary>
	public CardSellDialogController CardSellDialogControllerInstance;
	
			
	/// <summary>
	/// Removes the deck button.
	/// </summary>
	private GameObject removeDeckButton;

	/// <summary>
	/// active card list(unused and available) master data.
	/// </summary>
	public static List<UserCard> ActiveUserCard { get; set;}

	/// <summary>
	/// The card sprite component list. Objects are displayed in the card list(ActiveCard + CardSpritePool)
	/// </summary>
	public static List<CardSpriteComponent> CardSpriteComponentList { get; private set;}

	/// <summary>
	/// The selected card sprite component list.
	/// </summary>
	public static List<CardSpriteComponent> SelectedCardSpriteComponentList { get; private set;}

	/// <summary>
	/// The selected deck identifier.(-1: Unselected, Others: use-able deck)
	/// </summary>
	public static int SelectedDeckId { get; set;}

	/// <summary>
	/// The selected card in deck.
	/// </summary>
	public static UserCard SelectedCardInDeck { get; set;}

	/// <summary>
	/// The selected card identifiers in deck.
	/// </summary>
	public static List<int> SelectedCardIdsInDeck { get; set;}
	
	/// <summary>
	/// The selected card in strengthen.
	/// </summary>
	public static UserCard SelectedCardInStrengthen { get; set;}

	/// <summary>
	/// The selected card maximum count.
	/// </summary>
	public static int SelectedCardMaxCount { get; set;}

	/// <summary>
	/// Event triggered when card is tapped.
	/// </summary>
	public static CardSpriteComponent.CardSpriteTapEvent OnCardTapEvent{ get; set;}

	/// <summary>
	/// Event triggered when card is tapped(long tap).
	/// </summary>
	public static CardSpriteComponent.CardSpriteTapEvent OnCardLongTapEvent{ get; set;}

	/// <summary>
	/// Event triggered when click remove button.
	/// </summary>
	public static System.Action OnRemoveDeckButtonClickEvent{ get; set;}

	/// <summary>
	/// Event triggered when click back button.
	/// </summary>
	public static System.Action OnBackButtonClickEvent{ get; set;}



	/// <summary>
	/// Gets or sets a value indicating this instance is show selected used deck mark. only valid when view mode.
	/// </summary>
	/// <value><c>true</c> if this instance is show selected used deck mark; otherwise, <c>false</c>.</value>
	public static bool IsShowSelectedDeckMark { get; set; }

	/// <summary>
	/// Gets or sets a value indicating this instance is show used deck mark.
	/// </summary>
	/// <value><c>true</c> if this instance is show used deck mark; otherwise, <c>false</c>.</value>
	public static bool IsShowUsedDeckMark { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is cost check.
	/// </summary>
	/// <value><c>true</c> if this instance is cost check; otherwise, <c>false</c>.</value>
	public static bool IsCostCheck { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is show remove deck button.
	/// </summary>
	/// <value><c>true</c> if this instance is show remove deck button; otherwise, <c>false</c>.</value>
	public static bool IsShowRemoveDeckButton { get; set;}


	/// <summary>
	/// Gets or sets a value indicating whether this instance is gray out card to select limit.
	/// </summary>
	/// <value><c>true</c> if this instance is show gray out card to select limit; otherwise, <c>false</c>.</value>
	public static bool IsGrayOutCardToSelectLimit { get; set; }

	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is shown grayed out card.
	/// </summary>
	/// <value><c>true</c> if this instance is shown grayed out card; otherwise, <c>false</c>.</value>
	public static bool DenySelectFavoriteCards { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is deny select used deck cards.
	/// </summary>
	/// <value><c>true</c> if this instance is deny select used deck cards; otherwise, <c>false</c>.</value>
	public static bool DenySelectUsedDeckCards { get; set; }
	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is show stock card number header.
	/// </summary>
	/// <value><c>true</c> if this instance is show stock card number header; otherwise, <c>false</c>.</value>
	public static bool IsShowStockCardNumHeader { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is show card book header.
	/// </summary>
	/// <value><c>true</c> if this instance is show card book header; otherwise, <c>false</c>.</value>
	public static bool IsShowCardBookHeader { get; set; }
	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is show card info footer.
	/// </summary>
	/// <value><c>true</c> if this instance is show card info footer; otherwise, <c>false</c>.</value>
	public static bool IsShowCardInfoFooter { get; set; }
	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is show card select footer.
	/// </summary>
	/// <value><c>true</c> if this instance is show card select footer; otherwise, <c>false</c>.</value>
	public static bool IsShowCardSelectFooter { get; set; }
	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is show card sell footer.
	/// </summary>
	/// <value><c>true</c> if this instance is show card sell footer; otherwise, <c>false</c>.</value>
	public static bool IsShowCardSellFooter { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is show deck multi select footer.
	/// </summary>
	/// <value><c>true</c> if this instance is show card deck multi select footer; otherwise, <c>false</c>.</value>
	public static bool IsShowDeckMultiSelectFooter { get; set; }
	

	/// <summary>
	/// Gets or sets the maximum cost of the allow card.
	/// </summary>
	/// <value>The maximum cost of the allow card.</value>
	public static int AllowCardCost { get; set; }
	
			
	/// <summary>
	/// Gets or sets a value indicating whether this instance is clear select cards.
	/// </summary>
	/// <value><c>true</c> if this instance is clear select cards; otherwise, <c>false</c>.</value>
	public static bool IsClearSelectCards { get; set; }

	/// <summary>
	/// Gets or sets the type of the list.
	/// </summary>
	/// <value>The type of the list.</value>
	public static string ListType { get; set; }
	

	/// <summary>
	/// Initialized Tap Area flag.
	/// </summary>
	public bool InitializeTapArea { get; set; }

	/// <summary>
	/// Flag select limit.
	/// </summary>
	public static bool IsSelectCardLimit { get; set; }

	/// <summary>
	/// Flag for processing relating to TempMove.
	/// </summary>
	public static bool IsTempMoveScene { get; set; }

	
	/// <summary>
	/// Flag for Favorite Button at Card Detail
	/// </summary>
	public static bool IsShowCardDetailFavoriteButton { get; set; }

	#region Private Valiable

	/// <summary>
	/// The card model.
	/// </summary>
	private static CardModel cardModel = null;
	private struct ResourceName
	{
		public const string NewMarkFile = "_UI_StatusIcon_New";
		public const string UsedInDeckMarkFile = "_UI_StatusIcon_Active";
		public const string SelectUsedInDeckMarkFile = "_UI_StatusIcon_Select";
		public const string FavoriteMarkFile = "Costume_Recycle_Icon_Lock";
		public const string CheckedMarkFile = "Card_Enhance_Select_CardFrame_";
		public const string RemoveDeckButtonFile = "Card_CardSelect_Cancel";
		public const string ScrollBarBackground = "_UI_ScrollBar_Black";
		public const string ScrollBarForeground = "_UI_ScrollBar_White";
	
	}

	private struct TextName
	{
		public const string Sort = "Sort";
		public const string SortButton = "SortButtonText";
	}


	/// <summary>
	/// The card UI table.
	/// </summary>
	private static UITable cardUiTable;
	
	/// <summary>
	/// show card num.
	/// </summary>
	const int InitEnableCardCount = 30;

	/// <summary>
	/// card max num.
	/// </summary>
	private int stockCardMaxNum;
	/// <summary>
	/// The is back button.
	/// </summary>
	private bool isBackButton;

	const string UiAssetPath = "UIParts";
	
	#endregion

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{

		instantiateMemberVariable ();		
		
		// Load Component
		GameObject noCardDialog = gameObject.SearchChild("NoCardDialog");
		if (noCardDialog != null)
		{
			setLabelText(noCardDialog, CommonText.Get("Message_NoCard"));
		}
				
		// ScrollBarの背景と前景の画像を設定
		GameObject scrollBar = gameObject.SearchChild("ScrollBar");
		if (scrollBar != null) 
		{
			GameObject scrollBarObj = null;
			
			scrollBarObj = scrollBar.SearchChild("Background");
			if (scrollBarObj != null) {
				UI2DSprite scrollBarBackgroundSprite = scrollBarObj.GetComponent<UI2DSprite>();
				if( scrollBarBackgroundSprite != null) {
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.ScrollBarBackground, (r) => {
						
						scrollBarBackgroundSprite.sprite2D = r;
						
					}));	
				}
			}
			
			scrollBarObj = scrollBar.SearchChild("Foreground");
			if (scrollBarObj != null) {
				UI2DSprite scrollBarForegroundSprite = scrollBarObj.GetComponent<UI2DSprite>();
				if( scrollBarForegroundSprite != null) {
					StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.ScrollBarForeground, (r) => {
						
						scrollBarForegroundSprite.sprite2D = r;
						
					}));	
				}
			}
		}

		
		// remove deck button
		removeDeckButton  = gameObject.SearchChild("RemoveDeckButton");
		if (removeDeckButton != null) 
		{
			CardSpriteComponent removeDeckSprite = removeDeckButton.GetComponent<CardSpriteComponent>();
			if (removeDeckSprite != null) 
			{
				removeDeckSprite.OnCardSpriteShortTapAction = onRemoveDeckButtonClickEvent;
			}
			
			StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.RemoveDeckButtonFile, (r) => {
				
				removeDeckButton.GetComponent<UI2DSprite>().sprite2D = r;
				
			}));
			
			removeDeckButton.SetActive(false);
		}

		// カードテーブル
		GameObject objCardTable = gameObject.SearchChild("CardTable");
		if (objCardTable != null) 
		{
			cardUiTable = objCardTable.GetComponent<UITable>();
		}
		
		// カード一覧のインスタンスを作成する
		CardListViewInstance.Init();
		CardListHeaderViewInstance.Init();
		CardListFooterViewInstance.Init();
		StartCoroutine(CardSellDialogControllerInstance.Init());
				
		// カードのソート機能の初期化
		CardSortControllerInstance.Init();
		CardSortControllerInstance.OnOkButtonClickCallBackAction = () => {
			showSortableCardList(CardSortControllerInstance.SelectedCardTypes, CardSortControllerInstance.SelectedSortType, CardSortControllerInstance.SelectedSortOrder);
		};
		
		// カード画像の非同期読込
		StartCoroutine(loadCardModelAsset());
		
		StartCoroutine(createObject());

	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		disposeMemberVariable();
		CardSortControllerInstance.Dispose();
	}

	/// <summary>
	/// Lates the update.
	/// </summary>
	void LateUpdate()
	{
		// Re-enables tapping at the end of any frame in which a tap or InitializeScene turned it
		// off.
		if (IsAllowTap == false)
		{
			IsAllowTap = true;
		}
	}

	IEnumerator createObject()
	{
		// ユーザーの所持カード一覧を取得する
		ActiveUserCard = cardModel.GetUserCardList ();
		
		// カードの表示情報作成
		CardListSceneController.CreateActiveCardComponent();
		
		// 所持カード一覧情報を取得してソートする		
		showSortableCardList(CardSortControllerInstance.SelectedCardTypes, 
		                     CardSortControllerInstance.SelectedSortType, 
		                     CardSortControllerInstance.SelectedSortOrder
		                     );

		yield return null;
	}

	/// <summary>
	/// Initializes the scene.
	/// </summary>
	public override void InitializeScene ()
	{
		// タップできないようにする
		IsAllowTap = false;
		
		// ナビゲーションバーのタイトル名に表示するテキストを設定してください
		SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(getCardListTitle(ListType));

		isBackButton = false;
		
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		
		CardSortControllerInstance.HideCardSortWindow();

		// カード詳細画面のバックボタン押下時のコールバック関数
		CardDetailSceneController.OnBackBottunAction = OnCardDetailBackButtonClick;
		CardDetailSceneController.IsShowFavoriteButton = IsShowCardDetailFavoriteButton;

		if (IsShowSelectedDeckMark == false) {
			SelectedCardInDeck = null;
		}


		if (IsShowCardSelectFooter == false) {
			SelectedCardInStrengthen = null;
		}

		// CardListViewのスクロールビューの上下位置を変更する	
		CardListViewInstance.SetScrollViewTopAnchor(SingletonMonoBehaviour<CommonRootView>.Instance.navigationBar);
		CardListViewInstance.SetScrollViewBottomAnchor(SingletonMonoBehaviour<CommonRootView>.Instance.footer);

		// The header replaces the navigation bar as the top anchor of the scroll view; the stock
		// limit is read only when the stock header is shown.
		if (IsShowStockCardNumHeader || IsShowCardBookHeader) {
			CardListHeaderViewInstance.TurnOnStockCardNumLabel();
			CardListViewInstance.SetScrollViewTopAnchor(CardListHeaderViewInstance.StockCardNumLabelsObject);
			
			if(IsShowStockCardNumHeader)
			{
				// カードの所持上限数の取得
				stockCardMaxNum = cardModel.GetCardMaxStockCount(); 
			}
		} else {
			CardListHeaderViewInstance.TurnOffStockCardNumLabel();
		}
	
		
		
		// Each footer that is shown becomes the bottom anchor in turn, so when more than one is
		// on, the last one set here wins.
		if (IsShowCardInfoFooter) {
			CardListFooterViewInstance.TurnOnCardInfoFooter();
			CardListViewInstance.SetScrollViewBottomAnchor(CardListFooterViewInstance.CardInfoFooter);
		} else {
			CardListFooterViewInstance.TurnOffCardInfoFooter();
		}
		
		if (IsShowCardSelectFooter) {
			CardListFooterViewInstance.TurnOnCardSelectFooter();
			CardListViewInstance.SetScrollViewBottomAnchor(CardListFooterViewInstance.CardSelectFooter);
		} else {
			CardListFooterViewInstance.TurnOffCardSelectFooter();
		}
		
		if (IsShowCardSellFooter) {
			CardListFooterViewInstance.TurnOnCardSellFooter();
			CardListViewInstance.SetScrollViewBottomAnchor(CardListFooterViewInstance.CardSellFooter);
		} else {
			CardListFooterViewInstance.TurnOffCardSellFooter();
			CardSellDialogControllerInstance.HideCardDialog();
		}
		
		if (IsShowDeckMultiSelectFooter) {
			CardListFooterViewInstance.TurnOnDeckMultiSelectFooter();
			CardListViewInstance.SetScrollViewBottomAnchor(CardListFooterViewInstance.DeckMultiSelectFooter);
		} else {
			CardListFooterViewInstance.TurnOffDeckMultiSelectFooter();
		}


		// 選択されたカードを全て未選択状態に戻す		
		if (IsClearSelectCards && !IsTempMoveScene){
			ClearSelectedCards ();
		}

		// カードの表示情報作成
		CardListSceneController.CreateActiveCardComponent();

		// An empty list shows the no-card dialog and hides the sort button instead of building a
		// list.
		if (CardSpriteComponentList == null || CardSpriteComponentList.Count == 0) {
			
			SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
			
			CardListViewInstance.ShowNoCardDialog();
		} else {		
			
			CardSortControllerInstance.SetSort();			
			SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get(TextName.SortButton, CardModel.GetCardSortLabelText(CardSortControllerInstance.SelectedSortType)));
			
			SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick(OnSortButtonClick);
			SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
			
			CardListViewInstance.HideNoCardDialog();

			// removedeck button
			if (IsShowRemoveDeckButton) {
				removeDeckButton.SetActive(true);
			}

			// This call alone decides the button state, so the SetActive(true) just above has no
			// further effect.
			removeDeckButton.SetActive(IsShowRemoveDeckButton);

			// カードの表示情報作成
			showSortableCardList(CardSortControllerInstance.SelectedCardTypes, 
			                     CardSortControllerInstance.SelectedSortType, 
			                     CardSortControllerInstance.SelectedSortOrder);
		}
		
		StartCoroutine (updateCardListScrollView());

		// The temp-move flag is cleared only after updateCardListScrollView has read it, so the
		// scroll position is restored once after returning from card detail.
		IsTempMoveScene = false;

		// ナビゲーションコントローラのNavigationStackにカードリストのシーンを登録します。
		SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst(ListType, () => {});

		
		IsAllowTap = true;
	}

	/// <summary>
	/// Finalizes the scene.
	/// </summary>
	public override void FinalizeScene ()
	{
		CardListViewInstance.Finalize();

		SelectedCardIdsInDeck = null;

		
		if (IsShowCardInfoFooter) {
			CardListFooterViewInstance.TurnOffCardInfoFooter();
		}
		
		if (IsShowCardSelectFooter) {
			CardListFooterViewInstance.TurnOffCardSelectFooter();
		}
		
		if (IsShowCardSellFooter) {
			CardListFooterViewInstance.TurnOffCardSellFooter();
		}
		
		if (IsShowDeckMultiSelectFooter) {
			CardListFooterViewInstance.TurnOffDeckMultiSelectFooter();		
		}

	}




	/// <summary>
	/// 
	/// 戻るボタンが押下されたときに、呼び出されます
	/// 
	/// </summary>
	public override void OnBackButtonClick ()
	{
		// A second back press is ignored until InitializeScene resets the flag, so the back
		// handler runs only once per visit.
		if (isBackButton == false) {
						
			isBackButton = true;
			
			if(OnBackButtonClickEvent != null)
			{
				OnBackButtonClickEvent();
			}
		}
		
	}

	/// <summary>
	/// メンバ変数の初期化を行います。
	/// </summary>
	private void instantiateMemberVariable()
	{
		cardModel = new CardModel();

		SelectedCardSpriteComponentList = new List<CardSpriteComponent>();

		CardSpriteComponentList = new List<CardSpriteComponent>();
		
		// 最大選択カード数初期化.
		SelectedCardMaxCount = 5;
		IsSelectCardLimit = false;

		IsTempMoveScene = false;
	}

	/// <summary>
	/// メンバ変数の解放を行います。
	/// </summary>
	public void disposeMemberVariable()
	{
		cardModel = null;
		
		// Setting these to null makes later static calls that use them throw until Start runs
		// again.
		SelectedCardSpriteComponentList = null;		
		
		if (CardSpriteComponentList != null) {
			
			// Each component's data is cleared after Destroy is called; Unity removes the object
			// only at the end of the frame, so the component is still usable here.
			for(int i=0;i<CardSpriteComponentList.Count ;i++)
			{
				Destroy(CardSpriteComponentList[i].gameObject);
				CardSpriteComponentList[i].SetCardData(null);
			}
			
			CardSpriteComponentList.Clear();
			
			CardSpriteComponentList = null;
		}		
	}

	/// <summary>
	/// カードのモデルの画像の読込み処理です。
	/// 
	/// </summary>
	private IEnumerator loadCardModelAsset()
	{
		if (cardModel != null) {
						
			// Waits one frame before loading marks; marks already present on the model are not
			// loaded again.
			yield return null;

			if(cardModel.NewMark == null)
			{
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.NewMarkFile, (r) => {
				
					cardModel.NewMark = r;
				
				}));
			}

			if(cardModel.FavoriteMark == null)
			{
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.FavoriteMarkFile, (r) => {
				
					cardModel.FavoriteMark = r;
				
				}));
			}

			if(cardModel.UsedInDeckMark == null)
			{
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.UsedInDeckMarkFile, (r) => {
				
					cardModel.UsedInDeckMark = r;
				
				}));
			}

			if(cardModel.SelectUsedInDeckMark == null)
			{
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.SelectUsedInDeckMarkFile, (r) => {
				
					cardModel.SelectUsedInDeckMark = r;
				
				}));
			}
			
			if(cardModel.CheckedMark == null)
			{
				cardModel.CheckedMark = new Sprite[10];

				// Mark files are numbered from 01 to 10, while the array is 0-based, hence i-1
				// when storing. The loads run one after another because each is awaited.
				for(int i=1; i <= cardModel.CheckedMark.Length; i++)
				{
					yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.CheckedMarkFile+i.ToString().PadLeft(2, '0'), (r) => {
					
						cardModel.CheckedMark[i-1] = r;
						
					}));
				}
			}			
		}
	}

	/// <summary>
	/// 所持カードの表示情報作成作成処理
	/// </summary>
	public static void CreateActiveCardComponent()
	{
		if (ActiveUserCard != null) {
			
			// Components are only ever added, never removed here, so calling this again after more
			// cards appear only creates the shortfall.
			int createStartPosition = (CardSpriteComponentList == null) ? 0 : CardSpriteComponentList.Count;
			
			if (createStartPosition < ActiveUserCard.Count) {
				
				GameObject cardSpritePrefab = (GameObject)Resources.Load("Card/Prefabs/CardSprite");
				
				CardSpriteComponent cardSpriteComp = null;
				
				// Components are made a whole table row at a time, so the count is rounded up to a
				// multiple of the column count. With 3 columns and 7 cards, 9 components are made;
				// the extras stay hidden by showSortableCardList.
				for (int i=createStartPosition; i<ActiveUserCard.Count; i+=cardUiTable.columns) {
												
					for(int c=0; c<cardUiTable.columns; c++)
					{
						cardSpriteComp = cardModel.CreateEmptyCardSpriteComponents(cardSpritePrefab);
						cardSpriteComp.transform.parent = cardUiTable.transform;
						cardSpriteComp.transform.localScale = Vector3.one;
						
						cardSpriteComp.OnCardSpriteShortTapAction = onCardSpriteTap;
						cardSpriteComp.OnCardSpriteLongTapAction = onCardSpriteLongTap;
						CardSpriteComponentList.Add(cardSpriteComp);
					}
				}
				cardSpritePrefab = null;
				// The table is laid out once after all new children are attached instead of once
				// per child.
				cardUiTable.Reposition();
			}
		}
	}

	/// <summary>
	/// Creates empty card components, a table row at a time, until there are at least count.
	/// </summary>
	private static void createCardComponents(int count)
	{
		GameObject cardSpritePrefab = (GameObject)Resources.Load("Card/Prefabs/CardSprite");
		for (int i = CardSpriteComponentList.Count; i < count; i += cardUiTable.columns) {
			for (int c = 0; c < cardUiTable.columns; c++) {
				CardSpriteComponent cardSpriteComp = cardModel.CreateEmptyCardSpriteComponents(cardSpritePrefab);
				cardSpriteComp.transform.parent = cardUiTable.transform;
				cardSpriteComp.transform.localScale = Vector3.one;
				cardSpriteComp.OnCardSpriteShortTapAction = onCardSpriteTap;
				cardSpriteComp.OnCardSpriteLongTapAction = onCardSpriteLongTap;
				CardSpriteComponentList.Add(cardSpriteComp);
			}
		}
		cardUiTable.Reposition();
	}

	/// <summary>
	/// Raises the sort button click event.
	/// </summary>
	public void OnSortButtonClick()
	{	
		if (CardSortControllerInstance.gameObject.activeSelf) {
			CardSortControllerInstance.HideCardSortWindow();
		} else {
			CardSortControllerInstance.ShowCardSortWindow();
		}
	}
	

	/// <summary>
	/// Sets the card select footer label.
	/// </summary>
	/// <param name="mixGold">Mix gold.</param>
	public static void SetCardSelectFooterLabel(int mixGold)
	{
		// The footer cost is the mix gold per card times the number of selected cards; with 200
		// gold and 3 cards it shows 600.
		int expenseValue = mixGold * SelectedCardSpriteComponentList.Count;
		
		CardListFooterView.SetCardSelectExpenseValue( expenseValue );
		CardListFooterView.SetCardSelectGetExpValue( CardModel.CalcMixExp(SelectedCardInStrengthen, SelectedCardSpriteComponentList) );
	}

	/// <summary>
	/// Sets the card sell footer label.
	/// </summary>
	public static int SetCardSellFooterLabel()
	{
		// 確認画面で表示される情報を最新化します
		CardListFooterView.SetCardSellSelectValue( SelectedCardSpriteComponentList.Count );
		
		int totalSellPrice = 0;
		
		// Sums the sell price of every selected card; the total is shown in the footer and
		// returned for the sell dialog.
		for (int i = 0; i < SelectedCardSpriteComponentList.Count; i++) {
			
			totalSellPrice += SelectedCardSpriteComponentList [i].CardData.SellPrice;
		}
		
		CardListFooterView.SetCardSellPriceValue( totalSellPrice );
		
		return totalSellPrice;
	}

	
	// =========================================================================================================== //	

	/// <summary>
	/// カードのShortTap処理イベントハンドラ
	/// </summary>
	/// <param name="cardSpriteComponent">タップしたカードの情報を持つ CardSpriteComponment オブジェクト</param>
	private static void onCardSpriteTap(CardSpriteComponent cardSpriteComponent)
	{		
		// Taps are blocked after the first one until LateUpdate or SetAllowTap re-enables them, so
		// a burst of taps fires the handler only once.
		if(IsAllowTap && OnCardTapEvent != null)
		{
			IsAllowTap = false;
			OnCardTapEvent(cardSpriteComponent);
		}
	}
	
	/// <summary>
	/// カードのLongTap処理イベントハンドラ
	/// </summary>
	/// <param name="cardSpriteComponent">タップしたカードの情報を持つ CardSpriteComponment オブジェクト</param>
	private static void onCardSpriteLongTap(CardSpriteComponent cardSpriteComponent)
	{
		if(IsAllowTap && OnCardLongTapEvent != null)
		{
			IsAllowTap = false;
			OnCardLongTapEvent(cardSpriteComponent);
		}
	}

	/// <summary>
	/// Removes the deck button click event.
	/// </summary>
	/// <param name="dummy">Dummy.</param>
	private void onRemoveDeckButtonClickEvent(CardSpriteComponent dummy)
	{
		if(OnRemoveDeckButtonClickEvent != null)
		{
			OnRemoveDeckButtonClickEvent();
		}
	}

	/// <summary>
	/// 選択したカードの詳細ページへ遷移するために CardDetailScene に選択したカード情報を伝えてシーン切り替えを行います。
	/// </summary>
	/// <param name="cardSpriteComponent">カードを表示しているオブジェクト内にある CardSpriteComponment オブジェクト</param>
	/// <param name="isShowExpBar">Is show exp bar.</param>
	public static void ShowCardDetailTapEvent(CardSpriteComponent cardSpriteComponent,  bool isShowExpBar)
	{	
		if(cardSpriteComponent != null && cardSpriteComponent.CardData != null && cardSpriteComponent.CardData.OwnType != CardOwnType.EmptySelection)
		{			
			// Marks the next return to the list as coming back from card detail, so selections are
			// not cleared and the scroll position is restored.
			IsTempMoveScene = true;

			CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, isShowExpBar);
		}
	}

	/// <summary>
	/// カードを選択します。
	/// </summary>
	/// <param name="cardSpriteComponent">カードを表示しているオブジェクト内にある CardSpriteComponment オブジェクト</param>
	public static void SelectCardTapEvent(CardSpriteComponent cardSpriteComponent)
	{
		if(cardSpriteComponent != null && cardSpriteComponent.CardData != null && 
		   cardSpriteComponent.AllowSelect && cardSpriteComponent.CardData.OwnType != CardOwnType.EmptySelection)
		{
			if (SelectedCardSpriteComponentList.Contains(cardSpriteComponent)) {
				
				// 選択済みのマーク解除
				unsetCardSelectMark(cardSpriteComponent);
				
			} else if (SelectedCardSpriteComponentList.Count < SelectedCardMaxCount) {	
				// 選択数が最大でなければ選択する		
				setCardSelectMark(cardSpriteComponent);		
			}
			
			// 選択上限に達した場合はグレーアウトする、達していない場合はグレーアウトを解除する
			CheckGrayOutCardToSelectLimit();
	
			// コストの計算の結果、選択できないカードはグレーアウトする
			CheckCostGrayOut();
		}
	}
	
	/// <summary>
	/// カードのデータダイアログを表示します。※強化画面から抜けられなくなるのでロングタップにしました。
	/// </summary>
	/// <param name="cardSpriteComponent">カードを表示しているオブジェクト内にある CardSpriteComponment オブジェクト</param>
	public static void ShowCardDataDialogTapEvent(CardSpriteComponent cardSpriteComponent)
	{
		// カードの情報を含んでいない場合は処理中断
		if (cardSpriteComponent != null && cardSpriteComponent.CardData != null && 
		    cardSpriteComponent.CardData != null && cardSpriteComponent.CardData.OwnType != CardOwnType.EmptySelection) {
		}
	}

	/// <summary>
	/// カード詳細画面のバックボタンでカードリストシーンに戻ります
	/// </summary>
	public virtual void OnCardDetailBackButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardList");
	}

	/// <summary>
	/// カードリストをソートして表示する処理
	/// </summary>
	/// <param name="characterFilters">キャラクター絞込み選択リスト</param>
	/// <param name="sortType">ソート対象項目</param>
	/// <param name="order">並び順</param>
	public void showSortableCardList(CharacterType[] characterFilters, CardSortType sortType, SortOrder order)
	{
		// カードの表示情報がロードされていない場合は処理中断
		if (CardSpriteComponentList == null) {
			// Tapping is still turned back on when there is nothing to show, otherwise it would
			// stay blocked.
			StartCoroutine (SetAllowTap (true));
			return;
		}

		// 編成済みカードIDのMap、編成済みカードの表示Component
		bool useSelectedCardIds = (SelectedCardIdsInDeck != null);

		Dictionary<int, UserCard> tempSelectedCardsInDeck = null;
		Dictionary<int, CardSpriteComponent> tempShowCardComponentsInDeck = null;

		// 前回の情報を引き継ぐためユーザーの所持カードを選択したときに生成されていた情報を保持しておく
		if (SelectedCardSpriteComponentList != null && SelectedCardSpriteComponentList.Count > 0) {
			// Selected cards are remembered by card id before ClearSelectedCards empties the list,
			// because the components are reused for different cards once the list is sorted again.
			// Two selected components with the same card id would make Add throw.
			tempSelectedCardsInDeck = new Dictionary<int, UserCard> ();
			tempShowCardComponentsInDeck = new Dictionary<int, CardSpriteComponent> ();

			for(int i=0; i < SelectedCardSpriteComponentList.Count; i++)
			{
				tempSelectedCardsInDeck.Add(SelectedCardSpriteComponentList [i].CardData.Id, SelectedCardSpriteComponentList [i].CardData);	
				tempShowCardComponentsInDeck.Add(SelectedCardSpriteComponentList [i].CardData.Id, null);	
			}

			ClearSelectedCards ();
		} else if (SelectedCardIdsInDeck != null) {
			if (tempSelectedCardsInDeck == null) {
				tempSelectedCardsInDeck = new Dictionary<int, UserCard> ();
			}
			if (tempShowCardComponentsInDeck == null) {
				tempShowCardComponentsInDeck = new Dictionary<int, CardSpriteComponent> ();
			}

			UserCard card = null;
			for(int i = 0; i < SelectedCardIdsInDeck.Count; ++i) {
				card = ActiveUserCard.Find(cardData => cardData != null && cardData.Id == SelectedCardIdsInDeck[i]);

				if(card != null && !tempSelectedCardsInDeck.ContainsKey(card.Id)) {
					tempSelectedCardsInDeck.Add(card.Id, card);
					tempShowCardComponentsInDeck.Add(card.Id, null);	
				}
			}

			SelectedCardIdsInDeck = null;
		}

		List<UserCard> showCardList = CardModel.ApplyCardTypeFilter (ActiveUserCard, characterFilters);
		
		// Selected cards that the character filter would hide are added back, so a filter change
		// never silently drops part of the selection.
		if (tempSelectedCardsInDeck != null) {
			foreach(int cardId in tempSelectedCardsInDeck.Keys) {
				if(!showCardList.Exists(obj => obj.Id == cardId)) {
					showCardList.Add(tempSelectedCardsInDeck[cardId]);
				}
			}
		}

		// The card chosen in the deck stays listed even when filtered out, so its select-in-deck
		// mark can still be shown.
		if (SelectedCardInDeck != null) {
			if(showCardList.Find(cardData => cardData.Id == SelectedCardInDeck.Id) == null) {
				showCardList.Add (SelectedCardInDeck);
			}
		}



		// カード所持上限数ラベルのセット処理
		if (IsShowCardBookHeader) {
			// カード収集率の所持カード数をセット
			CardListHeaderViewInstance.SetStockCardNumLabelText(showCardList.FindAll(cardData => cardData.OwnType == CardOwnType.Owned).Count, showCardList.Count);
			
		} else if (IsShowStockCardNumHeader) {
			// カード所持上限数をセット
			CardListHeaderViewInstance.SetStockCardNumLabelText(showCardList.Count, stockCardMaxNum);
		}
		
		showCardList = CardModel.SortCardList(showCardList, sortType, order);

		if (showCardList.Count > CardSpriteComponentList.Count) {
			createCardComponents(showCardList.Count);
		}

		// Each shown card needs one component at the same index. CreateActiveCardComponent makes
		// at least ActiveUserCard.Count components, and when cards added back above push
		// showCardList past that count, the missing components are made just before this loop.
		for (int i = 0; i < showCardList.Count; i++) {			

			if (tempShowCardComponentsInDeck != null && tempShowCardComponentsInDeck.ContainsKey(showCardList[i].Id)) {
				// A card that was selected before the re-sort is found again by id here, so its
				// selection follows it to its new slot; the slot index is a display position, not
				// a card position.
				tempShowCardComponentsInDeck [showCardList [i].Id] = CardSpriteComponentList [i];
				CardSpriteComponentList[i].IsSelected = true;
			}

			CardSpriteComponentList [i].gameObject.SetActive (true);
			CardSpriteComponentList [i].CardSize = CardSpriteSize.Small;
			CardSpriteComponentList [i].SetCardData (showCardList [i]);
			// Only the first 30 cards start enabled; the rest stay disabled at first.
			CardSpriteComponentList [i].SetEnabled (i < InitEnableCardCount);
			setupCardSpriteComponent (CardSpriteComponentList [i]);
		}
		
		// 表示しない残りのカードは非表示にする
		for (int i = showCardList.Count; i < CardSpriteComponentList.Count; i++) {
			CardSpriteComponentList [i].SetCardData (null);
			CardSpriteComponentList [i].SetEnabled (false);
			CardSpriteComponentList [i].gameObject.SetActive (false);
		}

		if (tempShowCardComponentsInDeck != null) {
			foreach (CardSpriteComponent cardComponent in tempShowCardComponentsInDeck.Values) {
				// Marks are re-added in dictionary enumeration order, so the numbers shown on
				// checked cards are assigned afresh here. The selection list was cleared above, so
				// each card is added once. An id whose card is no longer in showCardList still
				// maps to null here.
				setCardSelectMark(cardComponent);
			}
		}
		
		tempShowCardComponentsInDeck = null;
		tempSelectedCardsInDeck = null;
		
		CheckGrayOutCardToSelectLimit();

		// コストを確認するカードリストについては残りコストに応じてグレーアウト処理を実行する
		if (IsCostCheck) {
			CheckCostGrayOut();
		}
		
		CardListViewInstance.RepositionTable();
		CardListViewInstance.UpdateScrollView();

		SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get(TextName.SortButton, CardModel.GetCardSortLabelText(CardSortControllerInstance.SelectedSortType)));
		CardListViewInstance.SetCardSpriteComponents(CardSpriteComponentList.ToArray(), IsShowRemoveDeckButton ? removeDeckButton : null, CardSortControllerInstance.GetCardViewLabelType(CardSortControllerInstance.SelectedSortType));

		StartCoroutine (SetAllowTap (true));

	}
	
	/// <summary>
	/// タップを許可する。
	/// 1フレーム後に処理を行なう
	/// </summary>
	private IEnumerator SetAllowTap(bool allow) {
		// Waits for the end of the frame so the rebuilt list is laid out before taps are accepted
		// again.
		yield return new WaitForEndOfFrame();
		IsAllowTap = allow;
	}

	/// <summary>
	/// [基本実装] 指定した座標にCardSpriteComponentがあるかをチェックし、存在する場合はCardSpriteComponentを返す
	/// </summary>
	/// <param name="worldPos">Tapイベントで渡される座標</param>
	/// <returns>情報を含んだオブジェクトDictionary<カードのuniqueId, CardSpriteComponent>/カードの情報を持たない場合はnullを返す</returns>
	private CardSpriteComponent getCardSpriteObjectFromPosition(Vector2 worldPos)
	{
		CardSpriteComponent cardSpriteComp = null;
		
		// Only the topmost 2D collider at the point is checked; card parts are assumed to be the
		// only ones with colliders.
		Collider2D col = Physics2D.OverlapPoint(worldPos);
		
		if (col != null) {
			// カード情報を持つパーツにしかColliderをつけていない前提なので、カード情報が取得できなかったらnullを返します
			
			cardSpriteComp = col.gameObject.GetComponent<CardSpriteComponent>();
			
		}
		
		return cardSpriteComp;
	}



	/// <summary>
	/// set text to general object.
	/// </summary>
	/// <param name="obj">GameObject.ex) noCard dialog</param>
	/// <param name="text">Text.</param>
	private void setLabelText(GameObject obj, string text)
	{
		if (obj != null) 
		{
			UILabel uilabel = obj.GetComponentInChildren<UILabel>();
			if(uilabel != null)
			{
				uilabel.text = text;				
			}
		}
	}

	/// <summary>
	/// Sets the button click event.
	/// </summary>
	/// <param name="obj">GameObject.</param>
	/// <param name="onClickEvent">On click event.</param>
	private void setButtonClickEvent(GameObject obj, EventDelegate.Callback onClickEvent)
	{
		if (obj != null) 
		{
			// A ButtonScaleComponent takes priority; the UIButton is used only when that component
			// is missing.
			ButtonScaleComponent btn = obj.GetComponent<ButtonScaleComponent>();
			if(btn != null) {				
				EventDelegate.Add(btn.onClick, onClickEvent);
			}
			else
			{
				UIButton uibtn = obj.GetComponent<UIButton>();
				if(uibtn != null) {
					EventDelegate.Add(uibtn.onClick, onClickEvent);
				}
			}
		}
	}

	/// <summary>
	/// Sets the card select mark.
	/// </summary>
	/// <param name="cardSpriteComponent">Card sprite component.</param>
	private static void setCardSelectMark(CardSpriteComponent cardSpriteComponent) 
	{
		
		SelectedCardSpriteComponentList.Add (cardSpriteComponent);
		// The checked mark index is the 0-based selection order, so the first selected card gets
		// sprite 0, which was loaded from the file ending in "01".
		cardModel.SetCheckedMark (cardSpriteComponent.gameObject, SelectedCardSpriteComponentList.Count - 1);

		if (IsCostCheck) {
			// The remaining cost budget goes down on select and goes back up in both unset paths
			// and in ClearSelectedCards; these must stay paired or AllowCardCost drifts.
			AllowCardCost -= cardSpriteComponent.CardData.Cost;
		}

		cardSpriteComponent.IsSelected = true;
	}
	
	/// <summary>
	/// 選択済みのマークを解除する
	/// </summary>
	/// <param name="cardSpriteComponent">マークを設定をしているCardSpriteComponentオブジェクト</param>
	private static void unsetCardSelectMark(CardSpriteComponent cardSpriteComponent)
	{
		// CardSpriteComponentがnullじゃないか確認
		if (cardSpriteComponent != null) {
			cardSpriteComponent.IsSelected = false;
			// 全情報の中で選択したカードが何番目に存在するか検索する.
			int index = SelectedCardSpriteComponentList.FindIndex (obj => obj.Equals (cardSpriteComponent));
			if (index != -1) {
				unsetCardSelectMark (index);
			}
		}

	}

	/// <summary>
	/// Unsets the card select mark.
	/// </summary>
	/// <param name="index">Index.</param>
	private static void unsetCardSelectMark(int index) 
	{
		// An out-of-range index is ignored, so a card that was never selected can be passed safely
		// to the unset path.
		if (0 <= index && index < SelectedCardSpriteComponentList.Count) {
			if (IsCostCheck) {
				AllowCardCost += SelectedCardSpriteComponentList[index].CardData.Cost;
			}
			
			cardModel.unsetCheckedMark (SelectedCardSpriteComponentList [index].gameObject);
			// Removing one selection shifts every later one down by one, so their order marks are
			// redrawn. With selections A,B,C,D and B removed, C shows mark 1 and D shows mark 2.
			SelectedCardSpriteComponentList.RemoveAt (index);
			
			// 選択順を上書き
			for (int i = index; i < SelectedCardSpriteComponentList.Count; i++) {
				cardModel.unsetCheckedMark (SelectedCardSpriteComponentList [i].gameObject);
				cardModel.SetCheckedMark(SelectedCardSpriteComponentList[i].gameObject, i);
			}

		}
	}

	/// <summary>
	/// 選択されたカードを全て未選択状態に戻す
	/// </summary>
	public static void ClearSelectedCards()
	{
		if (SelectedCardSpriteComponentList != null) {

			for (int i = 0; i < SelectedCardSpriteComponentList.Count; i++) {

				cardModel.unsetCheckedMark (SelectedCardSpriteComponentList [i].gameObject);
				SelectedCardSpriteComponentList [i].IsSelected = false;;
				
				if (IsCostCheck) {
					AllowCardCost += SelectedCardSpriteComponentList [i].CardData.Cost;
				}
			}
			SelectedCardSpriteComponentList.Clear ();
			
			if (IsCostCheck) {
				CheckCostGrayOut ();
			}
		}

		CheckGrayOutCardToSelectLimit ();
	}

	/// <summary>
	/// Checks the gray out card to select limit.
	/// </summary>
	public static void CheckGrayOutCardToSelectLimit()
	{
		// 選択できないカードをグレーアウトするオプションが有効
		if (IsGrayOutCardToSelectLimit)
        {
            // 選択制限フラグを見て処理を変更する
            if (IsSelectCardLimit == true)
            {
                // 選択数が上限を下回った場合はグレーアウトを解除する
                if (SelectedCardSpriteComponentList.Count < SelectedCardMaxCount)
                {
                    // Loops over ActiveUserCard.Count rather than the component list, relying on
                    // there being at least that many components.
                    for (int i = 0; i < ActiveUserCard.Count; i++)
                    {
                        if (CardSpriteComponentList[i] != null && CardSpriteComponentList[i].AllowSelect && !CardSpriteComponentList[i].IsSelected)
                        {
                            cardModel.UnsetGrayOutCardSprite(CardSpriteComponentList[i].gameObject);
                        }
                    }
                }
            }
            else if (SelectedCardSpriteComponentList.Count == SelectedCardMaxCount)
            {
                // 選択数が上限に達した場合は未選択のカードをグレーアウトする
                for (int i = 0; i < ActiveUserCard.Count; i++)
                {
                    if (CardSpriteComponentList[i] != null && CardSpriteComponentList[i].AllowSelect && !CardSpriteComponentList[i].IsSelected)
                    {
                        cardModel.SetGrayOutCardSprite(CardSpriteComponentList[i].gameObject);
                    }
                }
            }
		}

		// Records whether the limit is reached now, for the next call and for
		// setupCardSpriteComponent and CheckCostGrayOut.
		IsSelectCardLimit = (SelectedCardSpriteComponentList.Count == SelectedCardMaxCount);
	}

	/// <summary>
	/// カードの初期状態セットする
	/// </summary>
	/// <param name="cardSpriteComponent">判定対象カード</param>
	private static void setupCardSpriteComponent(CardSpriteComponent cardSpriteComponent)
	{
		if (cardSpriteComponent.CardData.OwnType == CardOwnType.EmptySelection) {
			// 空のインスタンスの場合はボタンのクリックサウンドを無効にする
			cardSpriteComponent.ButtonClickSoundType = ClickSoundType.None;
		} else {
			cardSpriteComponent.ButtonClickSoundType = ClickSoundType.OK;
		}

		cardModel.UnsetSelectUsedInDeckMark(cardSpriteComponent.gameObject);
		cardModel.UnsetUsedInDeckMark(cardSpriteComponent.gameObject);
		cardModel.UnsetFavoriteMark(cardSpriteComponent.gameObject);
		cardModel.UnsetNewMark(cardSpriteComponent.gameObject);

		// 選択制限フラグを見てグレーアウトの初期化を行う
		if (!IsSelectCardLimit)
		{
			cardModel.UnsetGrayOutCardSprite(cardSpriteComponent.gameObject);
			cardSpriteComponent.AllowSelect = true;
		}

		if (cardSpriteComponent.CardData.Favorite == true) {
			cardModel.SetFavoriteMark(cardSpriteComponent.gameObject);

			if (DenySelectFavoriteCards == true) {
				cardModel.SetGrayOutCardSprite(cardSpriteComponent.gameObject);
				cardSpriteComponent.AllowSelect = false;

				// 選択済みのマーク解除
				unsetCardSelectMark(cardSpriteComponent);
			}
		}

		// Checks run in this order and only one mark branch applies: the card chosen in the deck
		// wins over used-in-deck, which wins over the cost check.
		if (IsShowSelectedDeckMark && SelectedCardInDeck != null && SelectedCardInDeck.Id == cardSpriteComponent.CardData.Id) {
			cardModel.SetSelectUsedInDeckMark(cardSpriteComponent.gameObject, true);
			cardSpriteComponent.AllowSelect = false;
			
			// 選択済みのマーク解除
			unsetCardSelectMark(cardSpriteComponent);
		}
		else if(isUsedDeck(cardSpriteComponent)) {
			cardModel.SetUsedInDeckMark(cardSpriteComponent.gameObject);
			if(DenySelectUsedDeckCards == true) {
				cardModel.SetGrayOutCardSprite(cardSpriteComponent.gameObject);
				cardSpriteComponent.AllowSelect = false;
				
				// 選択済みのマーク解除
				unsetCardSelectMark(cardSpriteComponent);	
			}
		} else if (IsCostCheck == true && cardSpriteComponent.IsSelected == false && cardSpriteComponent.CardData.Cost > AllowCardCost) {
			// 顔回コストを判定して使用できないカードはグレーアウトする

			cardModel.SetGrayOutCardSprite(cardSpriteComponent.gameObject);
			cardSpriteComponent.AllowSelect = false;

			// 選択済みのマーク解除
			unsetCardSelectMark(cardSpriteComponent);
		}
		
		// カードの初期化時に選択情報をリセットする
		if (IsClearSelectCards)
		{
			cardSpriteComponent.IsSelected = false;
		}
					
		if (cardSpriteComponent.CardData.IsNew == true) {
			cardModel.SetNewMark(cardSpriteComponent.gameObject);
		}

	}

	
	/// <summary>
	/// Updates the card list scroll view.
	/// </summary>
	/// <returns>The card list scroll view.</returns>
	private IEnumerator updateCardListScrollView()
	{
		// CardListViewのレイアウトが完全終了してから処理を行わせたいので1frame待たなければいけない
		// Unityのシステムで各GameObjectが表示されるタイミングでポジションの再計算が行われているので、その処理が終了してから実行する
		bool isRecovery = IsTempMoveScene;

		yield return new WaitForEndOfFrame();
		
		// ドラッグビューを再計算.
		CardListViewInstance.RepositionTable();
		CardListViewInstance.UpdateScrollView();

		if (isRecovery) {
			CardListViewInstance.RecoveryScrollBarValue();
		}

	}


	/// <summary>
	/// Checks the cost gray out.
	/// </summary>
	public static void CheckCostGrayOut()
	{
		// あと選択できるカードが存在している
		if(CardSpriteComponentList != null 
		   && IsCostCheck == true && IsSelectCardLimit == false ) {				
			for(int i=0;i < CardSpriteComponentList.Count; i++)
			{
				// 選択していない
				if( CardSpriteComponentList[i] != null 
				   &&CardSpriteComponentList[i].IsSelected == false 
				   && CardSpriteComponentList[i].CardData != null)
				{
					// Cards used in a deck, and denied favourite cards, are left as
					// setupCardSpriteComponent made them; cost must not re-enable them.
					if(isUsedDeck(CardSpriteComponentList[i])
					   || (DenySelectFavoriteCards && CardSpriteComponentList[i].CardData.Favorite)) {
						
					} else if( CardSpriteComponentList[i].CardData.Cost > AllowCardCost ) {

						cardModel.SetGrayOutCardSprite(CardSpriteComponentList [i].gameObject);
						CardSpriteComponentList[i].AllowSelect = false;
						
					} else {
						
						cardModel.UnsetGrayOutCardSprite(CardSpriteComponentList[i].gameObject);
						CardSpriteComponentList[i].AllowSelect = true;
					}
				}
			}
		}		
	}

	/// <summary>
	/// Gets the card list title.
	/// </summary>
	/// <returns>The card list title.</returns>
	/// <param name="listType">List type.</param>
	private string getCardListTitle(string listType)
	{
		return CommonText.Get("Title_"+listType);
	}


    /// <summary>
    /// 使用中のデッキか判定する。
    /// </summary>
    /// <returns></returns>
    /// <param name="cardSpriteComponent"></param>
    private static bool isUsedDeck(CardSpriteComponent cardSpriteComponent)
	{
		// With no deck selected (-1), any card in some deck counts as used; with a deck selected,
		// only cards in that deck count. A DeckIdBit of zero or less always means unused.
		return IsShowUsedDeckMark && ((SelectedDeckId == -1 && cardSpriteComponent.CardData.DeckIdBit > 0) 
		                              || (SelectedDeckId != -1 && cardSpriteComponent.CardData.DeckIdBit > 0 && cardSpriteComponent.CardData.IsExistDeck( SelectedDeckId )));
	}
}
