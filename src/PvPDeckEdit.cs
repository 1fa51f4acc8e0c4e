/*
 * Runs the PvP deck-editing page. Update steps through the inherited ePhase: ACT_IN leads to
 * CONNECTING, which requests the user's PvP deck status, and that callback starts settingObjects,
 * which skins the navigation bar, wires the tap delegates and runs InitLoad to set up the deck
 * view. Tapping a slot opens a shared card-list prefab, either for one slot (_onShortTap then
 * onCardTap) or for a three-slot group (OnMultiSelectButtonClick then the footer OK button). Each
 * edit goes out through MC_ApiMng, and the callbacks check the status code, show an error dialog
 * if needed, re-register deck data on MC_PvPDeck, destroy the card list and rerun settingObjects.
 * Fields such as editDeckId, editDeckOrder, editDeckCardId and mainDeckId carry the selection from
 * the tap handler to the later request, so the handler must run first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PvPDeckEdit : PageBase
{
	//ホーム画面
	private Home cHome;
	//複数選択フラグ
	private bool isMultiSelect = false;

	/// <summary>
	/// The page's own object.
	/// </summary>
	private GameObject DeckEditObj;
	/// <summary>
	/// Created from the prefab on first use and reused while it exists. Both deck-set callbacks
	/// destroy it, so the next tap builds a fresh one.
	/// </summary>
	private GameObject CardListObj;
	/// <summary>
	/// Created lazily by _onLongTap and reused on later long taps.
	/// </summary>
	private GameObject CardDetailObj;

	/// <summary>
	/// Remaining cost budget from SetDeckCost: the deck's max cost minus the cost of every filled
	/// slot. With a max of 30 and cards costing 8 and 10, it is 12.
	/// </summary>
	public int DeckCost = 0;

	//PvPカード選択
	private ChangeDeckAPI changeDeckApi;

	//デッキMaster
	private MC_PvPDeck mDeck;
	//カードソートMaster
	private MC_PvPDeckSort mDeckSort;
	//カードリストMaster
	private MC_CardList mCardList;
	//カード詳細
	private CardDetail mCardDetail;

	//編集デッキ情報
	private int editDeckCardId		= -1;
	/// <summary>
	/// Slot number parsed from the tapped object's name, so "Card4" gives 4. It stays -1 until a
	/// slot is tapped.
	/// </summary>
	private int editDeckOrder		= -1;
	/// <summary>
	/// Every assignment in this class also writes MC_GameMaster's copy, so InitLoad can reopen the
	/// same deck when the page is rebuilt.
	/// </summary>
	public int LastSelectedPvPDeckId = -1;

	//メインデッキID
	private int mainDeckId			= -1;
	//編集デッキID
	private int editDeckId			= -1;

	/// <summary>
	/// settingObjects points both the card and non-card short-tap delegates at _onShortTap.
	/// </summary>
	public UnityEngine.Events.UnityAction<GameObject> OnCardShortTapEvent { get; set; }	// カードショートタップイベント
	public UnityEngine.Events.UnityAction<GameObject> OnCardLongTapEvent { get; set; }	// カードロングタップイベント
	public UnityEngine.Events.UnityAction<GameObject> OnNonCardShortTapEvent { get; set; }	// カード以外ショートタップイベント

	/// <summary>
	/// Single and multi taps both go to onCardTap, which branches on isMultiSelect.
	/// </summary>
	public UnityEngine.Events.UnityAction<GameObject> OnCardTapEvent { get; set; }	// カードタップイベント
	public UnityEngine.Events.UnityAction<GameObject> OnCardMultiTapEvent { get; set; }	// カードマルチタップイベント

	/// <summary>
	/// Lock for OnBackButtonClick. _onShortTap sets it while a slot is open, and settingObjects or
	/// SetEndTap clears it.
	/// </summary>
	private bool isBackButton = false;
	private bool isDestroy = false;

	/// <summary>
	/// Located by name in Start. It is null if no active object has that name, and it is destroyed
	/// once the HIDE phase finishes.
	/// </summary>
	private GameObject deckAutoSetObj = null;


	private const string prefabCardList			= "Graphics/Card/Prefab/CardList";
	private const string prefabCardDetail		= "Graphics/Card/Prefab/CardDetail";
	private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";
	private const string CloseButtonLabel = "Close";
	/// <summary>
	/// Values compared with MC_Config STATUS after a deck-set request: 0 means success, 100 means
	/// the cost limit was exceeded, and any other value gets the generic error dialog.
	/// </summary>
	private const int SetDeckSuccessApiResponse = 0;
	private const int CostOverErrorApiResponse = 100;

	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {
		isDestroy = false;
		DeckEditObj = gameObject;

		// GameObject.Find returns null when nothing matches, which skips the resize below and the
		// Destroy in HIDE.
		deckAutoSetObj = GameObject.Find( "DeckSortWindow" );

		//アイコン表示
		Singleton<MC_IconConnect>.getInstance.draw();

		//フォルダー階層の確認
		cHome = age;
		
		// カード一覧親 子フォルダー 引き継ぎサイズ修正
		if( deckAutoSetObj ){
			MC_Master.resizeTransform_fullScreen( deckAutoSetObj.transform.Find( "Window" ).gameObject , cHome.goCanvasUI );
		}

		//デッキの各マスターを取得
		mDeck = gameObject.GetComponent<MC_PvPDeck>();
		
		//非表示の設定
		MC_Master.actAllGameObject( GameObject.Find( keyName ) , ( GameObject go )=>{
			// Only objects with MC_DrawStyle are registered as animated parts and hidden. Other
			// objects keep their current state.
			if( !go.GetComponent<MC_DrawStyle>() ) { return; }
			addParts( go );
			go.SetActive( false );
		} , true );
	}
	/// <summary>
	/// Clears the back-button lock. It is public so other components can release it.
	/// </summary>
	public void SetEndTap(){
		isBackButton = false;
	}

	void OnDestroy(){
		isDestroy = true;
	}

	/// <summary>
	/// Update.
	/// </summary>
	void Update () {
		// ACT_IN goes to CONNECTING on the same frame. CONNECTING switches to WAIT before sending,
		// so the status request goes out once and not on every frame.
		switch( ePhase ) {
		case E_PHASE.CONNECTING:
			GetUserPvPDeckStatus();
			break;
		case E_PHASE.WAIT :
			break;

		case E_PHASE.ACT_IN :
			updateActIn();

			//API接続
			ePhase = E_PHASE.CONNECTING;
			break;

		case E_PHASE.DRAW :
			break;

		case E_PHASE.ACT_OUT :
			updateActOut();
			break;

		// Waits until the part animations report complete, then stops updating and removes the
		// sort window.
		case E_PHASE.HIDE :
			if( isPartsAnimComplete() ){
				ePhase = E_PHASE.NONE;
				
				if( deckAutoSetObj != null ){
					Destroy( deckAutoSetObj );
				}
			}
			break;
		}
	}

	/// <summary>
	/// If the callback reports no connection, the phase stays at WAIT and settingObjects never
	/// runs.
	/// </summary>
	public void GetUserPvPDeckStatus() {
		ePhase = E_PHASE.WAIT;
		GetUserPvPDeckStatusAPI api = new GetUserPvPDeckStatusAPI(_onGetUserPvPDeckStatusAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("GetUserPvPDeckStatusAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("GetUserPvPDeckStatusAPI");
	}

	/// <summary>
	/// 画面資材を準備する
	/// </summary>
	public IEnumerator settingObjects() {

		// Rebuilding the page after any save re-enables the back button.
		isBackButton = false;

		AssetBundle pAssetBundle;
		Sprite pDdsSprite;

		GameObject navigation = transform.Find("NavigationBar").gameObject;

		// All three sprites come from the "uiparts" bundle. Each one is applied only when
		// LoadAsset returns a sprite, otherwise the prefab's sprite stays.
		pAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(
			"uiparts"
			);
		pDdsSprite = pAssetBundle.LoadAsset<Sprite>(string.Format( "{0}.png" , "_UI_Title_Background"));
		if( pDdsSprite != null )
		{
			navigation.GetComponent< Image >().sprite = pDdsSprite;
		}
			
		//ナビゲーション
		GameObject btn_Back = navigation.transform.Find("BackButton").gameObject;
		pDdsSprite = pAssetBundle.LoadAsset<Sprite>(string.Format( "{0}.png" , "_UI_Title_Button_Back"));
		if( pDdsSprite != null )
		{
			btn_Back.GetComponent< Image >().sprite = pDdsSprite;
		}
			
		//オプションボタン
		GameObject btn_Option = navigation.transform.Find("OptionButton").gameObject;
		pDdsSprite = pAssetBundle.LoadAsset<Sprite>(string.Format( "{0}.png" , "_UI_Title_Button"));
		if( pDdsSprite != null )
		{
			btn_Option.GetComponent< Image >().sprite = pDdsSprite;
		}

		// Plain assignment, so rerunning settingObjects replaces these handlers and does not stack
		// them.
		OnCardShortTapEvent = _onShortTap;
		OnCardLongTapEvent = _onLongTap;
		OnNonCardShortTapEvent = _onShortTap;

		OnCardTapEvent = onCardTap;
		OnCardMultiTapEvent = onCardTap;

		// InitLoad runs as its own coroutine. This coroutine finishes right away and does not wait
		// for it.
		StartCoroutine(InitLoad());
		yield break;
	}

	/// <summary>
	/// 初期処理準備
	/// </summary>
	private IEnumerator InitLoad()
	{
		//初期表示時の設定
		LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId;

		// A positive remembered deck id reopens that deck; otherwise the main deck opens.
		// StartCoroutine returns at Init's first yield, so the sort setup below may run before
		// Init completes.
		if(LastSelectedPvPDeckId > 0)
		{
			//デッキの初期化
			StartCoroutine(mDeck.Init(LastSelectedPvPDeckId));
		}
		else
		{
			StartCoroutine(mDeck.Init(mDeck.MainDeckId));
		}
		mDeck.GetComponent<MC_PvPDeckSort>().Init();
		
		//状態の設定
		mDeck.GetComponent<MC_PvPDeckSort>().HideCardSortWindow();

		Singleton<MC_IconConnect>.getInstance.hide(false);

		//hide中に画面を見せてしまう現象を防ぐ
		gameObject.GetComponent<CanvasGroup>().alpha = 1;

		// DRAW is the only phase in which onClick goes past its guard.
		ePhase = E_PHASE.DRAW;
		yield break;
	}

	/// <summary>
	/// 切り替え処理
	/// </summary>
	public void SetActive(bool isActive)
	{
		// Slides the page to the origin, or 2000 units to the right, over 0.2 s. The object stays
		// active, and this method is separate from GameObject.SetActive.
		if( isActive ) {
			iTween.MoveTo( gameObject , new Vector3(0,0,0) , 0.2f );
		} else {
			iTween.MoveTo( gameObject , new Vector3(2000,0,0) , 0.2f );
		}
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	public void OnBackButtonClick()
	{
		if( !isBackButton ) {
			
			Home home = GetComponentInParent< Home >();
			home.GetComponent< Home >().playSe_Button( true );
			
			//角度を戻して戻る
			isBackButton = true;
			// The page change is requested before the phase moves to ACT_OUT, so Update plays the
			// exit animation afterwards.
			home.changePage(Home.E_PAGE.PVP_MENU,null);
			
			isBackButton = false;

			ePhase = E_PHASE.ACT_OUT;
		}
	}

	/// <summary>
	/// メインデッキ変更
	/// </summary>
	public void OnChangeMainDeckClick()
	{
		// Selecting the deck that is already main does nothing.
		if (mDeck.SelectDeckId == mDeck.MainDeckId) {
			return; 
		}

		// The dialog name "Win_Deck_Error_Leader" only closes the window in onWindowClick.
		if (!mDeck.CheckExistDeckLeaderCard(mDeck.SelectDeckId)) {
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get(NotExistDeckLeaderCardMessage), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error_Leader");
			return;
		}

		Home home = GetComponentInParent< Home >();
		home.GetComponent< Home >().playSe_Button( true );
		
		mDeck.DisaleChangeMainDeckButton ();
		// _onChangePvPDeckAPI applies the result by reading the new main deck id back from
		// MC_Config.
		ChangePvPDeckAPI cmApi = new ChangePvPDeckAPI (mDeck.SelectDeckId, _onChangePvPDeckAPI);
		Singleton<MC_ApiMng>.getInstance.createApi ("ChangePvPDeckAPI", cmApi);
		Singleton<MC_ApiMng>.getInstance.request ("ChangePvPDeckAPI");
	}

	/// <summary>
	/// デッキ全選択ボタン
	/// </summary>
	public void OnMultiSelectButtonClick( GameObject obj )
	{

		int pvpDeckGID = 0;
		// Group 1 covers slots 1–3, group 2 slots 4–6 and group 3 slots 7–9. Any other button name
		// leaves 0, which matches none of the cases below.
		switch( obj.name ) {
			case "MultiSelectButtonA":
				pvpDeckGID = 1;
				break;
			case "MultiSelectButtonB":
				pvpDeckGID = 2;
				break;
			case "MultiSelectButtonC":
				pvpDeckGID = 3;
				break;
		}

		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);

		cHome.GetComponent<Home>().setHeaderUI(true);
		Singleton<MC_Navigation>.getInstance.drawNavigation("EditDeckMulti", string.Empty, false);
		SetActive( false );

		//カードリストの生成
		if (CardListObj == null) {
			CardListObj = GameObject.Instantiate((GameObject)Resources.Load(prefabCardList)) as GameObject;
			CardListObj.transform.SetParent(cHome.goLayout.transform);
			CardListObj.transform.localScale = Vector3.one;
			CardListObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		}
		CardListObj.SetActive(true);
		
		//状態設定
		CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardList";
		mCardList = CardListObj.GetComponent<MC_CardList>();
		mCardList.eSceneId = MC_CardList.E_CARD_SCENE.EDIT;
		mCardList.eCardListType = MC_CardList.CardListType.PvPEditDeckMulti;
		mCardList.IsSelectCardLimit = false;
		mCardList.IsCostCheck = true;
		mCardList.IsMultiDeck = true;

		//編集デッキの設定
		LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId = editDeckId = mDeck.SelectDeckId;
		mainDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId;

		// A group holds at most three cards.
		mCardList.SelectedCardMaxCount = 3;
		mCardList.SelectedPvPGroupId = pvpDeckGID;

		//状態設定
		isMultiSelect = true;
		mCardList.IsShowSelectedPvPDeckMark = true;
		mCardList.IsShowUsedPvPDeckMark = true;
		mCardList.IsShowDeckMultiSelectFooter = true;
		mCardList.IsGrayOutCardToSelectLimit = true;
		mCardList.IsShowStockCardNumHeader = true;
		mCardList.DenySelectUsedPvPDeckCards = true;
		mCardList.ListType = "PvPEditDeckMulti";
		mCardList.ClearSelectedCards( );
		mCardList.SelectedCardInPvPDeck = null;
		mCardList.IsShowRemoveDeckButton = false;
		//選択されたカード情報
		mCardList.SelectedUserCardList = new List<UserCard>();

		// Must follow the mainDeckId assignment, because SetDeckCost finds the deck view by "Deck"
		// + mainDeckId.
		SetDeckCost();
		
		//選択されたデッキに入っているカードを選択状態にする
		GameObject deckObj = GameObject.Find("DeckContents").transform.Find("DeckView").transform.Find("DeckScrollView").transform.Find("Content").transform.Find("Deck" + mainDeckId).gameObject;
		if( deckObj != null ) {
			Transform cardObj = null;
			CardSprite _cardSprite = null;

			//初期のポジションを計算
			int iCounter = 1;
			int iCount = 0;

			switch( pvpDeckGID )
			{
				case 1:
					iCounter = 1;
					break;
				case 2:
					iCounter = 4;
					break;
				case 3:
					iCounter = 7;
					break;
			}

			List<int> cardIdList = new List<int>();

			// Stops at the first missing child or after three iterations. Empty slots are counted
			// but not added to the preselection.
			while( ( cardObj = deckObj.transform.Find("Card" + iCounter++ ) ) != null) {
				_cardSprite = cardObj.gameObject.GetComponent<CardSprite>();
				if( _cardSprite != null && _cardSprite.CardData != null ) {
					cardIdList.Add( _cardSprite.CardData.Id );
					mCardList.SelectedUserCardList.Add(_cardSprite.CardData);
				}
				iCount++;
				if( iCount > 2 ) {
					break;
				}
			}
		}

		// Collects the edited deck's cards whose DECK_ORDER falls outside the chosen group. For
		// group 2 with cards at orders 1, 5 and 8, only the cards at 1 and 8 are kept.
		List<int> list = new List<int>();
		List<U_PVP_DECK> dataList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>( null , MC_LocalData.E_CONDITION.AND );
		bool isOtherGroup = false;
		for( int i=0; i<dataList.Count; i++ ) {
			if( dataList[i].DECK_ID == LastSelectedPvPDeckId ) {

				switch( pvpDeckGID )
				{
					case 1:
						if( dataList[i].DECK_ORDER >= 1 && dataList[i].DECK_ORDER <= 3 )
						{
							isOtherGroup = false;
						}
						else {
							isOtherGroup = true;
						}
						break;
					case 2:
						if( dataList[i].DECK_ORDER >= 4 && dataList[i].DECK_ORDER <= 6 )
						{
							isOtherGroup = false;
						}
						else {
							isOtherGroup = true;
						}
						break;
					case 3:
						if( dataList[i].DECK_ORDER >= 7 && dataList[i].DECK_ORDER <= 9 )
						{
							isOtherGroup = false;
						}
						else {
							isOtherGroup = true;
						}
						break;
				}

				if (isOtherGroup)
				{
					list.Add(dataList[i].ID_CARD_ID);
				}
			}
		}
		// This list holds the cards used elsewhere in the deck; the current group's own cards are
		// left out.
		mDeck.UserPvPDeckCardIds = list;

		//表示の切り替え
		SwitchShowCardList(true);
	}

	/// <summary>
	/// コスト設定
	/// </summary>
	public void SetDeckCost()
	{
		// Starts from the deck's max cost and subtracts each filled "CardN" child in turn, from
		// Card1 until a child is missing. The cards of the group being edited are included.
		DeckCost = mDeck.DeckMaxCost;
		
		Transform cardObj = null;
		CardSprite _cardSprite = null;
		
		GameObject deckObj = GameObject.Find("DeckContents").transform.Find("DeckView").transform.Find("DeckScrollView").transform.Find("Content").transform.Find("Deck" + mainDeckId).gameObject;

		int count = 1;
		while ((cardObj = deckObj.transform.Find("Card" + count++)) != null)
		{
			_cardSprite = cardObj.gameObject.GetComponent<CardSprite>();
			if (_cardSprite != null && _cardSprite.CardData != null)
			{
				DeckCost -= _cardSprite.CardData.Cost;
			}
		}
		
		// The card list gets this remainder as its cost limit.
		mCardList.AllowCardCost = DeckCost;
	}

	/// <summary>
	/// デッキ全選択完了
	/// </summary>
	public void onDeckAutoSelectOkButtonClick( List<int> cardIdList ){

		// The default deck id of 1 is overwritten whenever mDeck is set.
		if (editDeckId == -1) {
			LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId = editDeckId = 1;
		}

		if (mDeck != null) {
			LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId = editDeckId = mDeck.SelectDeckId;
		}

		// Sends nothing when there is no deck id or the list is null or empty. A non-empty list is
		// sent unchanged.
		if (LastSelectedPvPDeckId == -1) {
			return; 
		}

		if (cardIdList == null) {
			return; 
		}

		if (cardIdList.Count == 0) {
			return; 
		}

		//デッキ全選択
		SetUserPvPDeckMultiAPI api = new SetUserPvPDeckMultiAPI( editDeckId , cardIdList , _onSetUserPvPDeckMultiAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "SetUserPvPDeckMultiAPI" , api );
		Singleton<MC_ApiMng>.getInstance.request( "SetUserPvPDeckMultiAPI" );
	}

	/// <summary>
	/// デッキ全選択OKボタン
	/// </summary>
	public void onDeckMultiSelectFooterOkButtonClick(){
		
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);

		List<int> cardIdList = new List<int>();
		// Nine entries indexed by DECK_ORDER - 1, with 0 for an empty slot.
		for( int i = 0; i < 9 ; i++ ) {
			cardIdList.Add( 0 );
		}

		// An empty selection is rejected only for group 1. Groups 2 and 3 may be cleared entirely.
		if( mCardList.SelectedUserCardList == null || mCardList.SelectedUserCardList.Count == 0) {
			if( mCardList.SelectedPvPGroupId == 1 ) {
				showDeckSelectErrorDialog(string.Empty,  Singleton<MC_CommonText>.getInstance.Get("Message_Deck_SelectCardAbsolutely"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error_No_Select");
				return;
			}
		}

		List<U_PVP_DECK> dataList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>( null , MC_LocalData.E_CONDITION.AND );
		
		//デッキ情報があれば更新
		for( int i=0; i<dataList.Count; i++ ) {
			if( dataList[i].DECK_ID == LastSelectedPvPDeckId ) {
				cardIdList[dataList[i].DECK_ORDER - 1] = dataList[i].ID_CARD_ID;
			}
		}

		//選択したカードの情報
		int order = 0;
		int baseOrder = 0;
		// Zero-based index of the group's first slot, which is the group's first order minus one.
		switch( mCardList.SelectedPvPGroupId )
		{
			case 1:
				baseOrder = 0;
				break;
			case 2:
				baseOrder = 3;
				break;
			case 3:
				baseOrder = 6;
				break;
		}

		order = 0;
		// Overwrites the group's three entries with the selection in order, using 0 for missing or
		// null entries. For group 3 with cards A and B selected, indices 6 and 7 get A and B, and
		// index 8 gets 0.
		for( int i=0; i<3; i++) {
			if( mCardList.SelectedUserCardList.Count > i ) {
				if( mCardList.SelectedUserCardList[i] != null ) {
					cardIdList[baseOrder] = mCardList.SelectedUserCardList[i].Id;
				} else {
					cardIdList[baseOrder] = 0;
				}
			} else {
				cardIdList[baseOrder] = 0;
			}
			baseOrder++;
		}
		
		//デッキ全選択
		SetUserPvPDeckMultiAPI api = new SetUserPvPDeckMultiAPI( editDeckId , cardIdList , _onSetUserPvPDeckMultiAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "SetUserPvPDeckMultiAPI" , api );
		Singleton<MC_ApiMng>.getInstance.request( "SetUserPvPDeckMultiAPI" );
	}

	/// <summary>
	/// デッキ選択エラー表示ダイアログ
	/// </summary>
	private void showDeckSelectErrorDialog(string titleText, string message, string yesButtonLabelText, string error) {
		Dictionary<string, string> param = new Dictionary<string, string>();

		//見出し
		param.Add( MC_WindowMng.KEY_TITLE , titleText );
		//メッセージ
		param.Add( MC_WindowMng.KEY_MESSAGE , message );
		//ボタン
		param.Add( MC_WindowMng.KEY_C_BTN , yesButtonLabelText );


		// All four button callbacks go to onWindowClick, which switches on the window name passed
		// in as error.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE ,  error , param ,
		                                                    MC_WindowMng.E_BTN_TYPE.ONE , 0.0f ,
		                                                    onWindowClick ,  onWindowClick , onWindowClick , onWindowClick );
	}

	/// <summary>
	/// カード表示の切り替え
	/// </summary>
	public void SwitchShowCardList( bool isShowCardList ) {

		// Only true does anything. The false calls in the callbacks return without effect.
		if( isShowCardList )
		{

			//カードリスト表示
			showCardListScene();
		}
	}

	/// <summary>
	/// カードリスト表示
	/// </summary>
	private void showCardListScene() {
		// The card list's full user card list becomes its active set, tagged with the edited deck
		// id.
		List<UserCard> cardList = mCardList.GetUserCardList();

		mCardList.SelectedPvPDeckId = editDeckId;
		mCardList.ActiveUserCard = cardList;
	}

	/// <summary>
	/// デッキからカードを削除
	/// </summary>
	private void removeCardFromDeck(int deckId, int deckOrder, int cardId){
		// -1 for the source deck, the source order and the new card id means that only the card in
		// this slot is removed.
		SetUserPvPDeckAPI api = new SetUserPvPDeckAPI( deckId , deckOrder , cardId , -1 , -1 , -1, _onSetUserPvPDeckAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "SetUserPvPDeckAPI" , api );
		Singleton<MC_ApiMng>.getInstance.request( "SetUserPvPDeckAPI" );
	}

	/// <summary>
	/// カードリストの戻るボタン
	/// </summary>
	private void onCardListBackButtonClick() {
		
		// SwitchShowCardList(false) has no effect, so only the sound plays.
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);

		SwitchShowCardList( false );
	}

	/// <summary>
	/// カードタップ処理
	/// </summary>
	public void onClick(GameObject go) {
		if (ePhase != E_PHASE.DRAW)
		{
			return;
		}
	}
 

	/// <summary>
	/// カードタップ
	/// </summary>
	public void onCardTap(GameObject go) {
		// The tapped object must carry a CardSprite, or the next lines throw.
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);

		CardSprite cardSprite = go.GetComponent<CardSprite>();
		UserCard userCard = cardSprite.CardData;

		
		// Cards the list marks as not selectable are ignored. In multi mode the tap only toggles
		// selection inside the card list.
		if( cardSprite.AllowSelect ) {
			if( isMultiSelect ) {
				mCardList.SelectCardTapEvent( cardSprite );
			} else {
				// Tapping the card already in the slot sends nothing.
				if (editDeckCardId == -1 || cardSprite.CardData.Id != editDeckCardId)
				{
					int preDeckId		= -1;
					int preDeckOrder	= -1;
					// If the tapped card already sits in this deck, its current slot is sent as
					// the source so the server can move it.
					if (cardSprite.CardData.PvPDeckIdBit != -1 && cardSprite.CardData.IsExistPvPDeck(mDeck.SelectDeckId))
					{
						preDeckId	= mDeck.SelectDeckId;
						preDeckOrder	= cardSprite.CardData.GetPvPDeckOrder(preDeckId);
					}

					//メインデッキから先頭のカードを削除する場合はエラー
					if (editDeckId == mainDeckId && preDeckOrder == 1 && editDeckCardId == -1)
					{
						showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_NotRemoveLeaderCard"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error_Change_Leader");
						return;
					}

					// Arguments are the deck, the target slot, the card currently in it (-1 if
					// empty), the source deck and slot, and the new card's id.
					SetUserPvPDeckAPI api = new SetUserPvPDeckAPI(mDeck.SelectDeckId, editDeckOrder, editDeckCardId, preDeckId, preDeckOrder, cardSprite.CardData.Id, _onSetUserPvPDeckAPI);
					Singleton<MC_ApiMng>.getInstance.createApi("SetUserPvPDeckAPI", api);
					Singleton<MC_ApiMng>.getInstance.request("SetUserPvPDeckAPI");
				}
			}
		}
	}

	/// <summary>
	/// カードのショートタップ
	/// </summary>
	public void _onShortTap(GameObject go) {
		// Locks the back button while the card list is open.
		isBackButton = true;
		
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);
		cHome.GetComponent<Home>().setHeaderUI(true);
		SetActive( false );

		//編集カード情報の設定
		CardSprite cardSprite = go.GetComponent<CardSprite>();
		UserCard userCard = cardSprite.CardData;
		LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId = editDeckId = mDeck.SelectDeckId;
		// Expects object names of the form "Card" followed by a number. Any other name makes
		// int.Parse throw.
		editDeckOrder = int.Parse(go.name.Replace("Card", string.Empty));
		editDeckCardId = -1;
		mainDeckId = mDeck.MainDeckId;

		//カードリストの生成
		int cardCost = 0;
		if (userCard != null) {
			editDeckCardId = userCard.Id;
			cardCost = userCard.Cost;
		}

		if (CardListObj == null) {
			CardListObj = GameObject.Instantiate((GameObject)Resources.Load(prefabCardList)) as GameObject;
			CardListObj.transform.SetParent(cHome.goLayout.transform);
			CardListObj.transform.localScale = Vector3.one;
			CardListObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		}
		CardListObj.SetActive(true);
		
		//状態設定
		CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardList";
		mCardList = CardListObj.GetComponent<MC_CardList>();
		mCardList.eCardListType = MC_CardList.CardListType.PvPEditDeck;
		mCardList.IsSelectCardLimit = false;
		mCardList.IsCostCheck = true;
		mCardList.IsMultiDeck = false;

		mCardList.SelectedCardMaxCount = 1;

		//ユーザーデッキコスト

		int allowCost = mDeck.DeckMaxCost - (mDeck.GetUserDeckCost(mDeck.SelectDeckId) - cardCost);
		
		mCardList.AllowCardCost = allowCost;
		mCardList.ClearSelectedCards();
		// A remove button appears only for a filled slot other than slot 1.
		if (editDeckCardId != -1)
		{
			mCardList.IsShowRemoveDeckButton = false;
			if (editDeckOrder != 1)
			{
				// The lambda reads the fields when it is clicked, so it acts on whatever slot was
				// tapped last.
				mCardList.OnRemoveDeckButtonClickEvent = () => {
					//デッキからカードを外す
					removeCardFromDeck(editDeckId, editDeckOrder, editDeckCardId);
				};
				mCardList.IsShowRemoveDeckButton = true;
			}
			mCardList.SelectedCardInDeck = userCard;
		}
		else
		{
			mCardList.SelectedCardInDeck = null;
			mCardList.IsShowRemoveDeckButton = false;
		}

		//状態設定
		isMultiSelect = false;
		mCardList.IsShowUsedPvPDeckMark = true;
		mCardList.IsShowSelectedPvPDeckMark = true;

		//選択されたカードのリストを作成
		List<int> list = new List<int>();
		// Unlike multi mode, every card of the edited deck is listed here.
		List<U_PVP_DECK> dataList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>( null , MC_LocalData.E_CONDITION.AND );
		for (int i = 0; i < dataList.Count; i++)
		{
			if (dataList[i].DECK_ID == LastSelectedPvPDeckId)
			{
				list.Add(dataList[i].ID_CARD_ID);
			}
		}
		mDeck.UserPvPDeckCardIds = list;

		//表示の切り替え
		SwitchShowCardList(true);
	}

	/// <summary>
	/// カードのロングタップ
	/// </summary>
	public void _onLongTap(GameObject go) {
		// Long-tapping an empty slot does nothing.
		if (go.GetComponent<CardSprite>().CardData == null)
		{
			return ;
		}
		
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button(true);
		SetActive( false );
		
		if (CardDetailObj == null) {
			CardDetailObj = GameObject.Instantiate((GameObject)Resources.Load(prefabCardDetail)) as GameObject;
			CardDetailObj.transform.SetParent(cHome.goLayout.transform);
			CardDetailObj.transform.localScale = Vector3.one;
			CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		}

		CardDetailObj.SetActive(true);
		mCardDetail = CardDetailObj.GetComponent<CardDetail>();

		CardSprite cardSprite = go.GetComponent<CardSprite>();

		if (cardSprite != null && cardSprite.CardData != null)
		{
			// Remembers the deck so it reopens after the detail view.
			LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId = mDeck.SelectDeckId;
			mCardDetail.eCardListType = MC_CardList.CardListType.PvPEditDeck;
			mCardDetail.ShowCardDetail(cardSprite.CardData, true);
		}
	}
	
	/// <summary>
	/// ウィンドウ
	/// </summary>
	public void onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType) {
		// Only "Win_Deck_Error" also refetches the user table, which re-registers deck data and
		// rebuilds the page. The other names just close the window.
		switch( go.name ) {
			case "Win_Deck_Error":
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				GetUserTableAPI cmApi = new GetUserTableAPI(string.Empty, _onGetUserTableAPI);
				Singleton<MC_ApiMng>.getInstance.createApi("GetUserTableAPI", cmApi);
				Singleton<MC_ApiMng>.getInstance.request("GetUserTableAPI");
				break;
			}
		
			case "Win_Deck_Error_Leader":
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
			}

			default:
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
			}
		}
	}
	
	//PvPメインデッキ変更
	private void _onChangePvPDeckAPI( bool bConnect ) {
		if( !bConnect ) { return; }

		//DeckSelectの変数とコンフィグを書き換えているため、値はConfig値と同じになる
		mDeck.UpdateMainDeck(Singleton<MC_Config>.getInstance.MAIN_PVP_DECK_ID);
		
		// Copies the configured main deck id into this page, MC_GameMaster and DeckSelect's static
		// field.
		LastSelectedPvPDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId = DeckSelect.LastSelectedPvPDeckId = Singleton<MC_Config>.getInstance.MAIN_PVP_DECK_ID;
	}

	//デッキに全部カードを入れる処理
	private void _onSetUserPvPDeckMultiAPI(bool bConnect ) {
		if (!bConnect) { return; }

		//PvPメニューから呼ばれたかを検知
		GameObject pvpMenu = GameObject.Find("PvPMenu");

		if (pvpMenu != null) {
			//通信アイコン非表示
			Singleton<MC_IconConnect>.getInstance.hide(false);

			gameObject.GetComponent<MC_PvPDeck>().RegisterUserDeckList(editDeckId, Singleton<MC_GameData>.getInstance.listU_PvPDeck);
			gameObject.GetComponent<MC_PvPDeck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus);

			pvpMenu.GetComponent<PvPMenu> ()._onSetUserPvPDeckMultiAPIEnd ();

			// Unity performs the Destroy at the end of the frame, after the menu callback has run.
			Destroy (gameObject);
		} else {

			switch (Singleton<MC_Config>.getInstance.STATUS) {
			case SetDeckSuccessApiResponse:
				SwitchShowCardList (false);
				break;
			case CostOverErrorApiResponse:
				//エラー処理 コストオーバー
				showDeckSelectErrorDialog (string.Empty, Singleton<MC_CommonText>.getInstance.Get ("Message_Deck_DeckCostOver"), Singleton<MC_CommonText>.getInstance.Get (CloseButtonLabel), "Win_Deck_Error");
				break;
			default:
				//エラー処理
				showDeckSelectErrorDialog (string.Empty, Singleton<MC_CommonText>.getInstance.Get ("Message_Deck_SetDeckError"), Singleton<MC_CommonText>.getInstance.Get (CloseButtonLabel), "Win_Deck_Error");
				break;
			}
		
			//最新データに更新
			gameObject.GetComponent<MC_PvPDeck>().RegisterUserDeckList(editDeckId , Singleton<MC_GameData>.getInstance.listU_PvPDeck);

			//ステータスも更新する
			gameObject.GetComponent<MC_PvPDeck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus);
		
			if( CardListObj != null ) {
				Destroy( CardListObj );
			}
			SetActive( true );

			//カード編成画面よでは、顔写真を消す。
			cHome.GetComponent<Home>().setHeaderUI(false);

			// Rebuilds the page from the updated deck data.
			StartCoroutine(settingObjects());
		}
	}
	//デッキセット結果
	private void _onSetUserPvPDeckAPI( bool bConnect ) {
		// Every status branch slides the page back in, so it is visible behind any error dialog.
		if( !bConnect ) { return; }
		
		switch( Singleton<MC_Config>.getInstance.STATUS ) {
			case SetDeckSuccessApiResponse:
				SetActive( true );
				SwitchShowCardList( false );
				break;
			case CostOverErrorApiResponse:
				showDeckSelectErrorDialog( string.Empty, Singleton<MC_CommonText>.getInstance.Get( "Message_Deck_DeckCostOver" ), Singleton<MC_CommonText>.getInstance.Get( CloseButtonLabel ), "Win_Deck_Error" );
				SetActive( true );
				break;
			default:
				showDeckSelectErrorDialog( string.Empty, Singleton<MC_CommonText>.getInstance.Get( "Message_Deck_SetDeckError" ), Singleton<MC_CommonText>.getInstance.Get( CloseButtonLabel ), "Win_Deck_Error" );
				SetActive( true );
				break;
		}

		if( CardListObj != null ) {
			Destroy( CardListObj );
		}
		
		//カード編成画面よでは、顔写真を消す。
		cHome.GetComponent<Home>().setHeaderUI(false);
		
		StartCoroutine(settingObjects());
	}

	//ユーザーテーブルを取得し、デッキ情報を更新する処理
	private void _onGetUserTableAPI( bool bConnect ) {
		if( !bConnect ) {
			return;
		}
		//取得したテーブルでの更新
		gameObject.GetComponent<MC_PvPDeck>().RegisterUserDeckList(Singleton<MC_GameData>.getInstance.listU_PvPDeck);
		gameObject.GetComponent<MC_PvPDeck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus);

		StartCoroutine(settingObjects());
	}

	/// <summary>
	/// No connection leaves the phase at WAIT and the page unbuilt.
	/// </summary>
	private void _onGetUserPvPDeckStatusAPI(bool bConnect) {
		if (!bConnect) {
			return;
		}

		StartCoroutine(settingObjects());
	}
	

	/// <summary>
	/// 部品テクスチャ切り替え
	/// </summary>
	private void _changeAsset( string sKey , AssetBundle pAssetBundle )
	{

		// `null == this` uses Unity's overloaded equality, which treats a destroyed component as
		// null.
		if( null == pAssetBundle || null == this )
		{
			Debug.Log ("ASSET BUNDLE NULL ERROR : " + sKey);
			return;
		}

	}
}
