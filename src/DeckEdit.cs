/*
 * Drives the deck-editing page. Start prepares the auto-sort window and the child parts. Update's
 * phase switch then runs settingObjects, which restyles the navigation bar, binds the tap
 * callbacks and starts InitLoad to load a deck and reach DRAW. A short tap on a slot opens a
 * shared card list for one-card replacement, the multi-select button opens it for choosing a whole
 * deck, and a long tap opens card detail. Choices go out as named MC_ApiMng requests, whose
 * completion callbacks reload the deck lists into MC_Deck and run settingObjects again; the edit
 * fields set when a list opens are read by the later tap and remove handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Page component that expects a Home component among its parents; its phase flow runs on the
/// ePhase and isPartsAnimComplete members it inherits from PageBase.
/// </summary>
public class DeckEdit : PageBase
{
	/// <summary>
	/// Set in Start; its goLayout is the parent for the instantiated card list and detail prefabs,
	/// and its goCanvasUI is the reference for resizing the sort window, so handlers that build
	/// those prefabs depend on Start having run.
	/// </summary>
	private Home cHome;              // パーツ生成に使うので、ローカルにページを保持しておく
	/// <summary>
	/// True after the multi-select button opens the list and false after a slot short tap;
	/// onCardTap reads it to choose between toggling a multi selection and sending a single
	/// SetUserDeckAPI.
	/// </summary>
	private bool isMultiSelect;
	
	// 本体
	private GameObject DeckEditObj;
	// カード一覧
	private GameObject CardListObj;
	// カード詳細
	private GameObject CardDetailObj;
	private ChangeDeckAPI changeDeckApi;

	//デッキ
	private MC_Deck mDeck;
	//デッキオート
	private MC_DeckSort mDeckSort;
	//カードリスト表示用オブジェクト
	private MC_CardList mCardList;
	//カード詳細表示用オブジェクト
	private CardDetail mCardDetail;

	//多重押し対策bool
	private bool isBackButton = false;
	private bool isDestroy = false;

	//オートデッキセットを行うオブジェクト
	private GameObject deckAutoSetObj = null;

	/// <summary>
	/// All five are assigned in settingObjects: short taps on cards and on empty space both go to
	/// _onShortTap, and both single and multi taps go to onCardTap.
	/// </summary>
	public UnityAction<GameObject> OnCardShortTapEvent { get; set; }
	public UnityAction<GameObject> OnCardLongTapEvent { get; set; }
	public UnityAction<GameObject> OnNonCardShortTapEvent { get; set; }
	public UnityAction<GameObject> OnCardTapEvent { get; set; }
	public UnityAction<GameObject> OnCardMultiTapEvent { get; set; }

	private const string prefabCardList = "Graphics/Card/Prefab/CardList";
	private const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";

	private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";
	private const string CloseButtonLabel = "Close";
	
	// デッキ編集
	private int editDeckCardId = -1;
	/// <summary>
	/// Slot number taken from the tapped object's name, so "Card3" gives 3; order 1 is treated as
	/// the leader slot.
	/// </summary>
	private int editDeckOrder = -1;
	public int LastSelectedDeckId = -1;
	/// <summary>
	/// Compared with editDeckId to apply the leader-slot rule; _onShortTap sets it to
	/// MC_Deck.MainDeckId, while the multi-select path sets it to the edited deck's id.
	/// </summary>
	private int mainDeckId = -1;
	private int editDeckId = -1;

	// API確認用に定義
	private const int SetDeckSuccessApiResponse = 0;
	/// <summary>
	/// Both codes are compared with MC_Config STATUS after a deck API finishes; any other value
	/// takes the generic error dialog.
	/// </summary>
	private const int CostOverErrorApiResponse = 100;

	/// <summary>
	/// The order matters: cHome has to be found before the resize call that uses its canvas, and a
	/// scene object named DeckSortWindow with a Window child must exist or the resize call fails on
	/// a null object.
	/// </summary>
	private void Start()
	{
		UserSelectQuestInfo.SelectAreaId = 0;
		isDestroy = false;
		DeckEditObj = this.gameObject;

		//オートデッキセットウィンドウの取得と、生成
		deckAutoSetObj = GameObject.Find("DeckSortWindow");
		cHome = this.GetComponentInParent<Home>();
		MC_Master.resizeTransform_fullScreen(deckAutoSetObj.transform.Find ("Window").gameObject, cHome.goCanvasUI);

		mDeck = gameObject.GetComponent<MC_Deck>();

		// For each object that MC_Master.actAllGameObject visits from the keyName object, objects
		// carrying MC_DrawStyle are registered with addParts and then hidden; all others are
		// skipped.
		MC_Master.actAllGameObject(GameObject.Find(keyName), (go) =>
		                           {
			if (go.GetComponent<MC_DrawStyle>() == null) return;
			addParts(go);
			go.SetActive(false);
		}
		                           );
		// The sort component is initialised first and its window hidden straight away, so the page
		// opens without the sort window showing.
		mDeck.GetComponent<MC_DeckSort>().Init();
		mDeck.GetComponent<MC_DeckSort>().HideCardSortWindow();

		Singleton<MC_Navigation>.getInstance.drawNavigation("EditDeck", string.Empty, false);
	}
	
	/// <summary>
	/// Clears the flag that _onShortTap sets, which lets OnBackButtonClick work again.
	/// </summary>
	public void SetEndTap()
	{
		isBackButton = false;
	}

	private void OnDestroy()
	{
		isDestroy = true;
	}

	// フレーム更新
	void Update () 
	{
		// Trace: in CONNECTING, StartCoroutine runs settingObjects up to its first yield at once,
		// and it sets WAIT; InitLoad then sets DRAW in the same call, so one frame in CONNECTING
		// starts a single load.
		switch( ePhase )
		{
		case E_PHASE.CONNECTING:
			// ローカルデータ読み込み
			StartCoroutine( settingObjects () );

			break;
		case E_PHASE.WAIT:
			_updateWait();
			break;
		// updateActIn runs once, and the switch to CONNECTING makes the next frame start loading
		// the page.
		case E_PHASE.ACT_IN:
			updateActIn();
			ePhase = E_PHASE.CONNECTING;
			break;
		case E_PHASE.DRAW:
			break;
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;
		// Stays in HIDE until every part animation reports complete, then leaves the phase switch
		// with NONE.
		case E_PHASE.HIDE:
			if( isPartsAnimComplete() == true )
			{
				ePhase = E_PHASE.NONE;
			}
			break;
		}

		return;
	}

	// 入力待ち
	private void _updateWait()
	{
	}

	/// <summary>
	/// Run on entry and again after every deck API completion, so it must be safe to repeat: it
	/// only reassigns sprites and delegates and restarts InitLoad.
	/// </summary>
	public IEnumerator settingObjects()
	{
		ePhase = E_PHASE.WAIT;
		isBackButton = false;


		// ナビゲーションバー
		var goNavigation = this.gameObject.transform.Find ("NavigationBar").gameObject;
		AssetBundle ab;
		Sprite sprite;
		//背景
		ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// The three sprites come from the "uiparts" bundle; a null result leaves the Image's
		// current sprite in place.
		sprite = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if(sprite != null)
		{
			goNavigation.GetComponent<Image>().sprite = sprite;
		}

		// もどるボタン
		var backButton = goNavigation.transform.Find ("BackButton").gameObject;
		sprite = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if(sprite != null)
		{
			backButton.GetComponent<Image>().sprite = sprite;
		}
		
		// 設定ボタン
		var optionButton = goNavigation.transform.Find ("OptionButton").gameObject;
		sprite = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if(sprite != null)
		{
			optionButton.GetComponent<Image>().sprite = sprite;
		}

		OnCardShortTapEvent = _onShortTap;
		OnCardLongTapEvent = _onLongTap;
		OnNonCardShortTapEvent = _onShortTap;
		OnCardTapEvent = onCardTap;
		OnCardMultiTapEvent = onCardTap;

		StartCoroutine(InitLoad());

		yield break;
	}

	private IEnumerator InitLoad()
	{
		// A positive remembered deck id is reopened; zero or -1 falls back to the main deck. The
		// Init coroutine is started but not waited on, so DRAW is set before it finishes.
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId;
		if(LastSelectedDeckId > 0)
		{
			StartCoroutine(mDeck.Init(LastSelectedDeckId));
		}
		else
		{
			StartCoroutine(mDeck.Init(mDeck.MainDeckId));
		}
		mDeck.TurnOnChangeMainDeckButton();
		
		// パーツを描画する準備が整ったので、次を生成する
		ePhase = E_PHASE.DRAW;

		yield break;
	}
	
	/// <summary>
	/// The page is not deactivated but slid over 0.2 seconds, to x 0 to show it or to x 2000 to
	/// move it aside while the card list or detail is in front.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if(isActive)
		{
			iTween.MoveTo(this.gameObject, new Vector3(0,0,0), .2f);
		}
		else
		{
			iTween.MoveTo(this.gameObject, new Vector3(2000,0,0), .2f);
		}
	}
	
	/// <summary>
	/// The flag guards against repeat presses; _onShortTap also sets it, so the back button stays
	/// blocked until SetEndTap clears it.
	/// </summary>
	public void OnBackButtonClick()
	{
		if(!isBackButton)
		{
			Home home = this.GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button(true);
			isBackButton = true;
			
			home.changePage(Home.E_PAGE.CARD_MENU);

			isBackButton = false;

			ePhase = E_PHASE.ACT_OUT;
		}
	}
	
	/// <summary>
	/// メインデッキ変更
	/// </summary>
	public void OnChangeMainDeckClick()
	{
		// Choosing the deck that is already main does nothing, and a deck without a leader card
		// gets the Win_Deck_Error_Leader dialog. Otherwise the button is disabled before the
		// request so it cannot be sent twice, and _onChangeDeckAPI handles the reply.
		if(mDeck.SelectDeckId == mDeck.MainDeckId)
		{
			return;
		}

		if(!mDeck.CheckExistDeckLeaderCard(mDeck.SelectDeckId))
		{
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get(NotExistDeckLeaderCardMessage), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error_Leader");
			return;
		}
		
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		mDeck.DisaleChangeMainDeckButton();
		
		ChangeDeckAPI api = new ChangeDeckAPI(mDeck.SelectDeckId, _onChangeDeckAPI );

		Singleton<MC_ApiMng>.getInstance.createApi("ChangeDeckAPI", api );
		Singleton<MC_ApiMng>.getInstance.request ("ChangeDeckAPI");
	}
	
	public void OnMultiSelectButtonClick()
	{
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		Singleton<MC_Navigation>.getInstance.drawNavigation("EditDeckMulti", string.Empty, false);
		
		SetActive(false);

		//カードリスト表示
		if( CardListObj == null )
		{
			// The card list prefab is instantiated once and reused; a zero sizeDelta makes its
			// RectTransform match its anchor area inside the Home layout.
			CardListObj = GameObject.Instantiate((GameObject)Resources.Load(prefabCardList)) as GameObject;
			CardListObj.transform.SetParent(cHome.goLayout.transform);
			CardListObj.transform.localScale = Vector3.one;
			CardListObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		}
		CardListObj.SetActive (true);
		CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardList";
		mCardList = CardListObj.GetComponent<MC_CardList>();
		mCardList.eSceneId = MC_CardList.E_CARD_SCENE.EDIT;
		mCardList.eCardListType = MC_CardList.CardListType.EditDeckMulti;
		
		mCardList.IsSelectCardLimit = false;
		mCardList.IsCostCheck = true;
		mCardList.IsMultiDeck = true;
		// The chained assignment gives the same selected deck id to the local field, the
		// MC_GameMaster field and editDeckId, so mainDeckId on the next line also ends up as the
		// edited deck's id.
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = editDeckId = mDeck.SelectDeckId;
		mainDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId;
		// Multi mode checks against the deck's whole cost cap and card cap instead of the
		// remaining cost used in single-slot editing.
		mCardList.AllowCardCost = mDeck.DeckMaxCost;
		mCardList.SelectedCardMaxCount = mDeck.DeckCardMaxCount;
		isMultiSelect = true;
		mCardList.IsShowSelectedDeckMark = true;
		mCardList.IsShowUsedDeckMark = false;
		mCardList.IsShowUsedPvPDeckMark = false;
		mCardList.IsShowDeckMultiSelectFooter = true;
		//選択上限枚数では常にグレーアウト　ゲージで制限
		mCardList.IsGrayOutCardToSelectLimit = true;

		//カードの所持枚数の表示
		mCardList.IsShowStockCardNumHeader = true;
		mCardList.ListType = "EditDeckMulti";

		/*
		 * データ設定.
		 */
		mCardList.ClearSelectedCards();
		mCardList.SelectedCardInDeck = null;
		mCardList.IsShowRemoveDeckButton = false;
		mCardList.SelectedUserCardList = new List<UserCard>();
		// Finds the view of the deck being edited by walking a fixed child path and naming the
		// deck object "Deck" plus its id.
		GameObject go = GameObject.Find("DeckContents").transform.Find("DeckView").transform.Find("DeckScrollView").transform.Find("Content").transform.Find("Deck" + mainDeckId).gameObject;
		if(go != null)
		{
			Transform t = null;
			CardSprite cs = null;
			int nCount = 1;
			List<int> selectList = new List<int>();
			// Slots are named Card1, Card2 and so on, and the loop stops at the first missing
			// number: with Card1 to Card3 present it stops when Card4 is not found. Slots without
			// card data are skipped, so only filled slots are preselected.
			while((t = go.transform.Find("Card" + nCount++)) != null)
			{
				cs = t.gameObject.GetComponent<CardSprite>();
				if(cs != null && cs.CardData != null)
				{
					selectList.Add(cs.CardData.Id);
					mCardList.SelectedUserCardList.Add(cs.CardData);
				}
			}
		}
		SwitchShowCardList(true);
	}

	/// <summary>
	/// デッキ自動編成ではいボタン押下後の処理.
	/// </summary>
	public void onDeckAutoSelectOkButtonClick(List<int> cardIdList)
	{
		// The shared ids are updated before the checks. A -1 deck, a null list or an empty list
		// returns without sending a request.
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = editDeckId = mDeck.SelectDeckId;
		if(LastSelectedDeckId == -1)
		{
			return;
		}
		if(cardIdList == null)
		{
			return;
		}
		if(cardIdList.Count == 0)
		{
			return;
		}

		SetUserDeckMultiAPI api = new SetUserDeckMultiAPI(editDeckId, cardIdList, _onSetUserDeckMultiAPI );

		Singleton<MC_ApiMng>.getInstance.createApi("SetUserDeckMultiAPI", api );
		Singleton<MC_ApiMng>.getInstance.request ("SetUserDeckMultiAPI");
	}

	/// <summary>
	/// デッキマルチ選択フッター　OKボタン押下後の処理.
	/// </summary>
	public void onDeckMultiSelectFooterOkButtonClick()
	{
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);

		List<int> cardIdList = new List<int>();
		//カードを1枚も選択しなかった場合はダイアログを表示する.
		if(mCardList.SelectedUserCardList == null || mCardList.SelectedUserCardList.Count == 0)
		{
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_SelectCardAbsolutely"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error_No_Select");
			return;
		}

		for(int nCount = 0;nCount < mCardList.SelectedUserCardList.Count;nCount++)
		{
			if(mCardList.SelectedUserCardList[nCount] != null)
			{
				cardIdList.Add(mCardList.SelectedUserCardList[nCount].Id);
			}
		}

		SetUserDeckMultiAPI api = new SetUserDeckMultiAPI(editDeckId, cardIdList, _onSetUserDeckMultiAPI );

		Singleton<MC_ApiMng>.getInstance.createApi("SetUserDeckMultiAPI", api );
		Singleton<MC_ApiMng>.getInstance.request ("SetUserDeckMultiAPI");
	}

	/// <summary>
	/// The error argument becomes the window name that onWindowClick switches on; every button
	/// callback is onWindowClick, and the window replaces the current one (CHANGE mode).
	/// </summary>
	private void showDeckSelectErrorDialog(string titleText, string message, 
	                                               string yesButtonLabelText,  string error)
	{
		Dictionary<string,string> dicStr = new Dictionary<string,string>();
		dicStr.Add(MC_WindowMng.KEY_TITLE,titleText); 
		dicStr.Add(MC_WindowMng.KEY_MESSAGE, message ); 
		dicStr.Add(MC_WindowMng.KEY_C_BTN, yesButtonLabelText );
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE,
			error, dicStr, MC_WindowMng.E_BTN_TYPE.ONE, 0,
			onWindowClick, onWindowClick, onWindowClick, onWindowClick);
	}
	
	/// <summary>
	/// Only true has an effect; callers that pass false close the list in other ways, such as
	/// destroying CardListObj.
	/// </summary>
	public void SwitchShowCardList(bool isShowCardList)
	{
		if(isShowCardList)
		{		
			showCardListScene();
		}
	}
	
	private void showCardListScene()
	{
		// Gives the list the deck being edited, for its selected-deck marks, and the user's full
		// card set to show.
		List<UserCard> userCardList = mCardList.GetUserCardList();
		mCardList.SelectedDeckId = editDeckId;
		mCardList.ActiveUserCard = userCardList;
	}
	
	private void removeCardFromDeck(int deckId, int deckOrder, int cardId)
	{
		// Uses the same argument order as the call in onCardTap (deck, order, old card, previous
		// deck, previous order, new card): -1 for the previous position and for the new card
		// empties the slot.
		SetUserDeckAPI api = new SetUserDeckAPI(
			deckId, deckOrder, cardId, -1, -1, -1, _onSetUserDeckAPI );

		Singleton<MC_ApiMng>.getInstance.createApi("SetUserDeckAPI", api );
		Singleton<MC_ApiMng>.getInstance.request ("SetUserDeckAPI");
	}

	public void OnAutoFormationButtonClick()
	{
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		
		// Remembers the deck before the request so the rebuild after _onAutoUserDeckAPI reopens
		// the same deck.
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = mDeck.SelectDeckId;
		AutoUserDeckAPI api = new AutoUserDeckAPI(mDeck.SelectDeckId,  _onAutoUserDeckAPI );
		
		Singleton<MC_ApiMng>.getInstance.createApi("AutoUserDeckAPI", api );
		Singleton<MC_ApiMng>.getInstance.request ("AutoUserDeckAPI");
	}

	private void onCardListBackButtonClick()
	{
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);

		SwitchShowCardList(false);
	}

	/// <summary>
	/// ボタンタップ時の共通処理.
	/// </summary>
	public void onClick(GameObject go)
	{
		if(ePhase != E_PHASE.DRAW)
		{
			return;
		}
	}

	public void onCardTap(GameObject go)
	{
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);

		CardSprite cs = go.GetComponent<CardSprite>();
		UserCard userCard = cs.CardData;
		// Cards the list marks as not selectable are ignored. In single mode, tapping the card
		// that already sits in the slot sends nothing.
		if(cs.AllowSelect)
		{
			if(isMultiSelect)
			{
				mCardList.SelectCardTapEvent(cs);
			}else{
				if(editDeckCardId == -1 || cs.CardData.Id != editDeckCardId)
				{
					//デッキにセットする
					int nBefDeckId = -1;
					int nBefDeckOrder = -1;
					// When the tapped card already belongs to the selected deck, its current order
					// is sent as the previous position so the server can move it instead of adding
					// a copy.
					if(cs.CardData.DeckIdBit != -1 && cs.CardData.IsExistDeck(mDeck.SelectDeckId))
					{
						//デッキ付けされているカードの場合
						nBefDeckId = mDeck.SelectDeckId;
						nBefDeckOrder = cs.CardData.GetDeckOrder(nBefDeckId);
					}


					// Example: while editing an empty slot of the main deck, tapping the card at
					// order 1 of that deck would take it out of the leader slot, so a dialog is
					// shown instead.
					if(editDeckId == mainDeckId && nBefDeckOrder == 1 && editDeckCardId == -1)
					{
						//リーダーカードをメインデッキから外そうとしていた
						showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_NotRemoveLeaderCard"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error_Change_Leader");
						return;
					}
					SetUserDeckAPI api = new SetUserDeckAPI(
						mDeck.SelectDeckId, editDeckOrder, editDeckCardId, nBefDeckId, nBefDeckOrder, cs.CardData.Id, _onSetUserDeckAPI );
					
					Singleton<MC_ApiMng>.getInstance.createApi("SetUserDeckAPI", api );
					Singleton<MC_ApiMng>.getInstance.request ("SetUserDeckAPI");
				}
			}
		}
	}
	
	public void _onShortTap(GameObject go)
	{
		/* 多重起動防止 */
		isBackButton = true;
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		
		SetActive(false);
		
		CardSprite cs = go.GetComponent<CardSprite>();
		UserCard userCard = cs.CardData;

		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = editDeckId = mDeck.SelectDeckId;
		// int.Parse requires the tapped object's name to be "Card" followed by a number.
		editDeckOrder = int.Parse(go.name.Replace("Card",string.Empty));
		editDeckCardId = -1;
		mainDeckId = mDeck.MainDeckId;

		int nCurrentCardCost = 0;
		if(userCard != null)
		{
			editDeckCardId = userCard.Id;
			nCurrentCardCost = userCard.Cost;
		}

		//カードリスト表示
		if( CardListObj == null )
		{
			CardListObj = GameObject.Instantiate((GameObject)Resources.Load(prefabCardList)) as GameObject;
			CardListObj.transform.SetParent(cHome.goLayout.transform);
			CardListObj.transform.localScale = Vector3.one;
			CardListObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		}
		CardListObj.SetActive (true);
		CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardList";
		mCardList = CardListObj.GetComponent<MC_CardList>();
		mCardList.eCardListType = MC_CardList.CardListType.EditDeck;
		
		mCardList.IsSelectCardLimit = false;
		mCardList.IsCostCheck = true;
		mCardList.IsMultiDeck = false;
		mCardList.SelectedCardMaxCount = 1;

		// The remaining cost leaves out the slot's current card. Example: cap 100, deck total 80,
		// current card 15 gives 100 - (80 - 15) = 35.
		int nCalcCost = mDeck.DeckMaxCost - (mDeck.GetUserDeckStatus (mDeck.SelectDeckId).TotalCost - nCurrentCardCost);
		mCardList.AllowCardCost = nCalcCost;

		mCardList.ClearSelectedCards();
		if(editDeckCardId != -1)
		{
			mCardList.IsShowRemoveDeckButton = false;
			// The remove button is left off for slot 1 of the main deck so the leader cannot be
			// removed. The lambda reads the fields when clicked, not when it is created.
			if(!(editDeckOrder == 1 && editDeckId == mDeck.MainDeckId))
			{
				//リーダーカード以外ならカードを外すボタンを設置
				mCardList.OnRemoveDeckButtonClickEvent = () => 
				{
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
		
		isMultiSelect = false;
		mCardList.IsShowUsedDeckMark = true;
		mCardList.IsShowUsedPvPDeckMark = true;
		mCardList.IsShowSelectedDeckMark = true;
		SwitchShowCardList(true);
	}
	
	public void _onLongTap(GameObject go)
	{
		//入ってるカードがないとき
		if(go.GetComponent<CardSprite>().CardData == null) return;
		
		Home home = this.GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		
		SetActive(false);

		//カードの詳細表示
		if( CardDetailObj == null )
		{
			CardDetailObj = GameObject.Instantiate((GameObject)Resources.Load(prefabCardDetail)) as GameObject;
			CardDetailObj.transform.SetParent(cHome.goLayout.transform);
			CardDetailObj.transform.localScale = Vector3.one;
			CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		}
		CardDetailObj.SetActive (true);
		mCardDetail = CardDetailObj.GetComponent<CardDetail>();
		
		CardSprite cs = go.GetComponent<CardSprite>();
		if(cs != null && cs.CardData != null)
		{
			// The deck is remembered so the page reopens on it after leaving the detail view.
			LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = mDeck.SelectDeckId;
			mCardDetail.eCardListType = MC_CardList.CardListType.EditDeck;
			mCardDetail.ShowCardDetail (cs.CardData, true);
			mCardDetail.IsShowFavoriteButton = true;
		}
	}

	/// <summary>
	/// 共通ウィンドウクリック
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="eBtnType">E button type.</param>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Dispatches on the name passed to showDeckSelectErrorDialog. Each case closes the window,
		// and Win_Deck_Error also refetches the user tables, with _onGetUserTableAPI then
		// rebuilding the page.
		switch(go.name)
		{
		case "Win_Deck_Error":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			//変更後、カードリストデータの同期.
			//つなぎ、カード交換等のAPIを実行した際にエラーが起きたので.
			GetUserTableAPI getApi= new GetUserTableAPI(string.Empty, _onGetUserTableAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("GetUserTableAPI", getApi );
			Singleton<MC_ApiMng>.getInstance.request("GetUserTableAPI");
			break;
		case "Win_Deck_Error_Leader":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		default:
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		}
	}

	
	// メインデッキ変更API:通信完了.
	private void _onChangeDeckAPI(bool bConnect)
	{
		// A failed connection returns at once. On success the config's MAIN_DECK_ID is made the
		// main deck and copied into all three last-selected ids, including the one on DeckSelect,
		// so both pages reopen on it.
		if(bConnect == false)
		{
			return;
		}
		mDeck.UpdateMainDeck(Singleton<MC_Config>.getInstance.MAIN_DECK_ID);
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = DeckSelect.LastSelectedDeckId = Singleton<MC_Config>.getInstance.MAIN_DECK_ID;
	}

	// デッキのマルチセット:通信完了.
	private void _onSetUserDeckMultiAPI(bool bConnect)
	{
		if(bConnect == false)
		{
			return;
		}

		List<U_DECK> deckList = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>(null, MC_LocalData.E_CONDITION.AND);
		// Success closes the list, and the two error codes show their messages; in every case the
		// deck data is reloaded, the list destroyed and the page rebuilt.
		switch(Singleton<MC_Config>.getInstance.STATUS)
		{
		case SetDeckSuccessApiResponse:
			SwitchShowCardList(false);
			break;
		case CostOverErrorApiResponse:
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_DeckCostOver"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error");
			break;
		default:
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_SetDeckError"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error");
			break;
		}
		
		// The list is registered with editDeckId so MC_Deck refreshes the edited deck; the
		// single-slot callback uses the overload without an id.
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckList(editDeckId, Singleton<MC_GameData>.getInstance.listU_Deck);
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_DeckStatus);
		if( CardListObj != null )
		{
			GameObject.Destroy(CardListObj);
		}
		SetActive(true);
		StartCoroutine(settingObjects());
	}

	// デッキのセット:通信完了.
	private void _onSetUserDeckAPI(bool bConnect)
	{
		if(bConnect == false)
		{
			return;
		}
		// STATUS is read from MC_Config after the request, so it shows the result of this call
		// only when nothing else has changed it in the meantime.
		switch(Singleton<MC_Config>.getInstance.STATUS)
		{
		case SetDeckSuccessApiResponse:
			SetActive(true);
			SwitchShowCardList(false);
			break;
		// On an error a dialog is shown, the page is moved back on screen, and the list is
		// destroyed and the screen rebuilt.
		case CostOverErrorApiResponse:
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_DeckCostOver"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error");
			SetActive(true);
			break;
		default:
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_SetDeckError"), Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel), "Win_Deck_Error");
			SetActive(true);
			break;
		}
		// Runs for every status, so the local deck lists always match the server's reply before
		// settingObjects redraws the page.
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckList(Singleton<MC_GameData>.getInstance.listU_Deck);
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_DeckStatus);
		if( CardListObj != null )
		{
			GameObject.Destroy(CardListObj);
		}
		StartCoroutine(settingObjects());
	}

	/// <summary>
	/// デッキのオート編成:通信完了
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	private void _onAutoUserDeckAPI(bool bConnect)
	{
		// No status is checked; after any connected reply the deck lists are reloaded and the page
		// rebuilt.
		if(bConnect == false)
		{
			return;
		}
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckList(Singleton<MC_GameData>.getInstance.listU_Deck);
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_DeckStatus);
		StartCoroutine(settingObjects());

	}

	/// <summary>
	/// ユーザーデータ全部の再取得.
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	private void _onGetUserTableAPI(bool bConnect)
	{
		if(bConnect == false)
		{
			return;
		}
		// Only a success status moves the page back; other statuses still reload the deck lists,
		// destroy the card list and rebuild the page below.
		switch(Singleton<MC_Config>.getInstance.STATUS)
		{
		case SetDeckSuccessApiResponse:
			SetActive(true);
			SwitchShowCardList(false);
			break;
		case CostOverErrorApiResponse:
			break;
		default:
			break;
		}
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckList(Singleton<MC_GameData>.getInstance.listU_Deck);
		base.gameObject.GetComponent<MC_Deck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_DeckStatus);
		if( CardListObj != null )
		{
			GameObject.Destroy(CardListObj);
		}
		StartCoroutine(settingObjects());
	}
}
