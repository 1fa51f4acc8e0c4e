/*
 * Runs a raid deck editing page. Update moves the page from ACT_IN to CONNECTING, which starts
 * settingObjects; that method skins the navigation bar, wires the tap callbacks and starts
 * InitLoad, which loads the last selected or main deck into the MC_RaidDeck component and sets the
 * phase to DRAW. A short tap on a deck slot opens a shared card list in single-select mode, the
 * multi-select button opens it in multi mode prefilled with the deck's cards, and a long tap opens
 * a card detail view. Choices are sent through MC_ApiMng, and their callbacks read
 * MC_Config.STATUS, re-register deck data from MC_GameData, destroy the card list and run
 * settingObjects again. The edit fields carry the chosen slot from the tap that opens the list to
 * the later card tap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RaidDeckEdit : PageBase
{
	/// <summary>
	/// Parent Home, found in Start; its goLayout becomes the parent of the card list and card
	/// detail objects created here.
	/// </summary>
	private Home cHome;

	/// <summary>
	/// Assigned in settingObjects: both short-tap events go to _onShortTap, and both the single and
	/// multi card-tap events go to onCardTap.
	/// </summary>
	public UnityAction<GameObject> OnCardShortTapEvent
	{
		get;
		set;
	}

	public UnityAction<GameObject> OnCardLongTapEvent
	{
		get;
		set;
	}

	public UnityAction<GameObject> OnNonCardShortTapEvent
	{
		get;
		set;
	}

	public UnityAction<GameObject> OnCardTapEvent
	{
		get;
		set;
	}

	public UnityAction<GameObject> OnCardMultiTapEvent
	{
		get;
		set;
	}

	/// <summary>
	/// True after the multi-select button and false after a slot short tap; onCardTap uses it to
	/// pass taps to the card list instead of sending a swap request.
	/// </summary>
	private bool isMultiSelect;

	private GameObject DeckEditObj;

	private GameObject CardListObj;

	private GameObject CardDetailObj;

	private ChangeRaidDeckAPI changeDeckApi;

	private MC_RaidDeck mDeck;

	private MC_RaidDeckSort mDeckSort;

	private MC_CardList mCardList;

	private CardDetail mCardDetail;

	/// <summary>
	/// Set by _onShortTap and cleared by SetEndTap and settingObjects; while it is true,
	/// OnBackButtonClick does nothing.
	/// </summary>
	private bool isBackButton;

	private bool isDestroy;

	private GameObject deckAutoSetObj;

	private const string prefabCardList = "Graphics/Card/Prefab/CardList";

	private const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";

	/// <summary>
	/// Id of the card in the slot being edited, or -1 when that slot is empty.
	/// </summary>
	private int editDeckCardId = -1;

	/// <summary>
	/// One-based slot index taken from the tapped slot's name, so "Card3" gives 3; order 1 is
	/// treated as the leader slot.
	/// </summary>
	private int editDeckOrder = -1;

	/// <summary>
	/// Mirrors MC_GameMaster.LastSelectedDeckId; InitLoad opens this deck when it is above 0.
	/// </summary>
	public int LastSelectedDeckId = -1;

	/// <summary>
	/// _onShortTap stores MC_RaidDeck.MainDeckId here, but OnMultiSelectButtonClick stores the
	/// selected deck id, which it then uses to find the deck view.
	/// </summary>
	private int mainDeckId = -1;

	private int editDeckId = -1;

	private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";

	private const string CloseButtonLabel = "Close";

	/// <summary>
	/// Values of MC_Config.STATUS that the API callbacks switch on as literals: 0 is success and
	/// 100 means over the deck cost limit.
	/// </summary>
	private const int SetDeckSuccessApiResponse = 0;

	private const int CostOverErrorApiResponse = 100;

	private void Start()
	{
		UserSelectQuestInfo.SelectAreaId = 0;
		isDestroy = false;
		DeckEditObj = base.gameObject;
		// Looked up by name in the scene; its "Window" child is resized to the full-screen canvas
		// on the next lines.
		deckAutoSetObj = GameObject.Find("DeckSortWindow");
		Singleton<MC_IconConnect>.getInstance.draw();
		cHome = GetComponentInParent<Home>();
		MC_Master.resizeTransform_fullScreen(deckAutoSetObj.transform.Find("Window").gameObject, this.cHome.goCanvasUI);
		mDeck = base.gameObject.GetComponent<MC_RaidDeck>();
		// Every object under this page that has an MC_DrawStyle is registered through addParts and
		// hidden, so it stays off until the page draws it.
		MC_Master.actAllGameObject(GameObject.Find(keyName), delegate(GameObject go)
		{
			if (!go.GetComponent<MC_DrawStyle>())
			{
				return;
			}
			addParts(go);
			go.SetActive(false);
		}, true);
		// The sort window is initialised and hidden at once, so it is only shown when opened
		// later.
		mDeck.GetComponent<MC_RaidDeckSort>().Init();
		mDeck.GetComponent<MC_RaidDeckSort>().HideCardSortWindow();
		Singleton<MC_Navigation>.getInstance.drawNavigation("EditDeck", string.Empty, false);
	}

	public void SetEndTap()
	{
		isBackButton = false;
	}

	private void OnDestroy()
	{
		isDestroy = true;
	}

	private void Update()
	{
		switch (ePhase)
		{
		case PageBase.E_PHASE.CONNECTING:
			// settingObjects sets the phase to WAIT before its first yield, so this case starts it
			// only once per reload.
			StartCoroutine(settingObjects());
			break;
		case PageBase.E_PHASE.WAIT:
			_updateWait();
			break;
		// The entry animation runs once here, and the next frame moves on to CONNECTING to load
		// the page.
		case PageBase.E_PHASE.ACT_IN:
			updateActIn();
			ePhase = PageBase.E_PHASE.CONNECTING;
			break;
		case PageBase.E_PHASE.DRAW:
			break;
		case PageBase.E_PHASE.ACT_OUT:
			updateActOut();
			break;
		case PageBase.E_PHASE.HIDE:
			// The page stays in HIDE until part animations finish, then rests in NONE.
			if (isPartsAnimComplete())
			{
				ePhase = PageBase.E_PHASE.NONE;
			}
			break;
		}
	}

	private void _updateWait()
	{
	}

	/// <summary>
	/// Has no yield before the end, so all of its work, including starting InitLoad, happens inside
	/// the StartCoroutine call. It also runs again after each deck API callback to rebuild the
	/// page.
	/// </summary>
	public IEnumerator settingObjects()
	{
		ePhase = PageBase.E_PHASE.WAIT;
		isBackButton = false;
		GameObject goNavi = base.gameObject.transform.Find("NavigationBar").gameObject;
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// Each sprite from the "uiparts" bundle replaces the prefab image only when it is found; a
		// missing asset keeps the existing sprite.
		Sprite spr = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (spr != null)
		{
			goNavi.GetComponent<Image>().sprite = spr;
		}
		GameObject goBackButton = goNavi.transform.Find("BackButton").gameObject;
		spr = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (spr != null)
		{
			goBackButton.GetComponent<Image>().sprite = spr;
		}
		GameObject goOptionButton = goNavi.transform.Find("OptionButton").gameObject;
		spr = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if (spr != null)
		{
			goOptionButton.GetComponent<Image>().sprite = spr;
		}
		OnCardShortTapEvent = _onShortTap;
		OnCardLongTapEvent = _onLongTap;
		OnNonCardShortTapEvent = _onShortTap;
		OnCardTapEvent = onCardTap;
		OnCardMultiTapEvent = onCardTap;
		StartCoroutine(InitLoad());
		yield break;
	}

	/// <summary>
	/// mDeck.Init is started as its own coroutine and is not awaited, so the button and DRAW phase
	/// are set after Init's first step, not after it finishes.
	/// </summary>
	private IEnumerator InitLoad()
	{
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId;
		if (LastSelectedDeckId > 0)
		{
			StartCoroutine (mDeck.Init (LastSelectedDeckId));
		}
		else
		{
			StartCoroutine(mDeck.Init(mDeck.MainDeckId));
		}
		mDeck.TurnOnChangeMainDeckButton();
		Singleton<MC_IconConnect>.getInstance.hide(false);
		ePhase = PageBase.E_PHASE.DRAW;
		yield break;
	}

	/// <summary>
	/// Only slides the page with iTween over 0.2 seconds, to x 0 when shown or x 2000 when moved
	/// off screen; the GameObject stays active.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if (isActive)
		{
			iTween.MoveTo(base.gameObject, new Vector3(0f, 0f), 0.2f);
		}
		else
		{
			iTween.MoveTo(base.gameObject, new Vector3(2000f, 0f), 0.2f);
		}
	}

	/// <summary>
	/// isBackButton is set and cleared inside this one call, so the guard only blocks while a value
	/// left by _onShortTap is still true.
	/// </summary>
	public void OnBackButtonClick()
	{
		if (!isBackButton)
		{
			Home home = GetComponentInParent<Home>();
			home.GetComponent<Home>().playSe_Button();
			isBackButton = true;
			home.changePage(Home.E_PAGE.RAID_MENU);
			isBackButton = false;
			ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	/// <summary>
	/// Nothing happens if the selected deck is already the main deck. A deck without a leader card
	/// gets the "Win_Deck_Error_Leader" window instead of a request.
	/// </summary>
	public void OnChangeMainDeckClick()
	{
		if (mDeck.SelectDeckId == mDeck.MainDeckId)
		{
			return;
		}
		if (!mDeck.CheckExistDeckLeaderCard(mDeck.SelectDeckId))
		{
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_NotExistLeaderCard"), Singleton<MC_CommonText>.getInstance.Get("Close"), "Win_Deck_Error_Leader");
			return;
		}
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		// The button is disabled before the request so a second tap cannot send another change
		// while this one is pending.
		mDeck.DisaleChangeMainDeckButton();
		ChangeRaidDeckAPI api = new ChangeRaidDeckAPI(mDeck.SelectDeckId, _onChangeRaidDeckAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("ChangeRaidDeckAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("ChangeRaidDeckAPI");
	}

	/// <summary>
	/// Opens the card list in multi-select mode for the selected deck, with its cost and card-count
	/// limits taken from mDeck.
	/// </summary>
	public void OnMultiSelectButtonClick()
	{
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		SetActive(false);
		// The card list prefab is created once and reused while it exists; the API callbacks
		// destroy it, so it is created again the next time.
		if (CardListObj == null)
		{
			CardListObj = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Graphics/Card/Prefab/CardList"));
			CardListObj.transform.SetParent(cHome.goLayout.transform);
			CardListObj.transform.localScale = Vector3.one;
			CardListObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
		}
		CardListObj.SetActive(true);
		CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardList";
		mCardList = CardListObj.GetComponent<MC_CardList>();
		mCardList.eSceneId = MC_CardList.E_CARD_SCENE.EDIT;
		mCardList.eCardListType = MC_CardList.CardListType.RaidEditDeckMulti;
		mCardList.IsSelectCardLimit = false;
		mCardList.IsCostCheck = true;
		mCardList.IsMultiDeck = true;
		// Also records the selected deck in MC_GameMaster, so InitLoad reopens this deck after the
		// rebuild.
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = mDeck.SelectDeckId;
		mainDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId;
		editDeckId = mDeck.SelectDeckId;
		mCardList.AllowCardCost = mDeck.DeckMaxCost;
		mCardList.SelectedCardMaxCount = mDeck.DeckCardMaxCount;
		isMultiSelect = true;
		mCardList.IsShowSelectedDeckMark = true;
		mCardList.IsShowUsedDeckMark = false;
		mCardList.IsShowUsedPvPDeckMark = false;
		mCardList.IsShowDeckMultiSelectFooter = true;
		mCardList.IsGrayOutCardToSelectLimit = true;
		mCardList.IsShowStockCardNumHeader = true;
		mCardList.ListType = "EditDeckMulti";
		mCardList.ClearSelectedCards();
		mCardList.SelectedCardInDeck = null;
		mCardList.IsShowRemoveDeckButton = false;
		mCardList.SelectedUserCardList = new List<UserCard>();
		GameObject deckView = GameObject.Find("DeckContents").transform.Find("DeckView").transform.Find("DeckScrollView")
			.transform.Find("Content")
			.transform.Find("Deck" + mainDeckId)
			.gameObject;
		if (deckView != null)
		{
			int cardNumber = 1;
			Transform cardTransform = null;
			CardSprite cardSprite = null;
			List<int> cardIds = new List<int>();
			// Reads children Card1, Card2 and so on until the first name that is missing. With
			// Card1 to Card5 present, Card6 ends the loop. Slots without CardData are skipped, so
			// only filled slots start out selected.
			while ((cardTransform = deckView.transform.Find("Card" + cardNumber++)) != null)
			{
				cardSprite = cardTransform.gameObject.GetComponent<CardSprite>();
				if (cardSprite != null && cardSprite.CardData != null)
				{
					cardIds.Add(cardSprite.CardData.Id);
					mCardList.SelectedUserCardList.Add(cardSprite.CardData);
				}
			}
		}
		SwitchShowCardList(true);
	}

	/// <summary>
	/// Nothing is sent when no deck is selected (-1) or the card list is null or empty.
	/// </summary>
	public void onDeckAutoSelectOkButtonClick(List<int> cardIdList)
	{
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = mDeck.SelectDeckId;
		editDeckId = mDeck.SelectDeckId;
		if (LastSelectedDeckId == -1)
		{
			return;
		}
		if (cardIdList == null)
		{
			return;
		}
		if (cardIdList.Count == 0)
		{
			return;
		}
		SetUserRaidDeckMultiAPI api = new SetUserRaidDeckMultiAPI(editDeckId, cardIdList, _onSetUserRaidDeckMultiAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("SetUserRaidDeckMultiAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("SetUserRaidDeckMultiAPI");
	}

	/// <summary>
	/// Sends the selected cards in list order as the new content of editDeckId; an empty selection
	/// shows an error instead of a request.
	/// </summary>
	public void onDeckMultiSelectFooterOkButtonClick()
	{
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		List<int> cardIds = new List<int>();
		if (mCardList.SelectedUserCardList == null || mCardList.SelectedUserCardList.Count == 0)
		{
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_SelectCardAbsolutely"), Singleton<MC_CommonText>.getInstance.Get("Close"), "Win_Deck_Error_No_Select");
			return;
		}
		for (int i = 0; i < mCardList.SelectedUserCardList.Count; i++)
		{
			if (mCardList.SelectedUserCardList[i] != null)
			{
				if (mCardList.SelectedUserCardList[i] == null)
				{
					cardIds.Add(-1);
				}
				else
				{
					cardIds.Add(mCardList.SelectedUserCardList[i].Id);
				}
			}
		}
		SetUserRaidDeckMultiAPI api = new SetUserRaidDeckMultiAPI(editDeckId, cardIds, _onSetUserRaidDeckMultiAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("SetUserRaidDeckMultiAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("SetUserRaidDeckMultiAPI");
	}

	/// <summary>
	/// Shows a one-button window. Its windowName is the name onWindowClick switches on, and every
	/// button goes to onWindowClick.
	/// </summary>
	private void showDeckSelectErrorDialog(string titleText, string message, string yesButtonLabelText, string windowName)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add(MC_WindowMng.KEY_TITLE, titleText);
		dictionary.Add(MC_WindowMng.KEY_MESSAGE, message);
		dictionary.Add(MC_WindowMng.KEY_C_BTN, yesButtonLabelText);
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, windowName, dictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0f, onWindowClick, onWindowClick, onWindowClick, onWindowClick);
	}

	public void SwitchShowCardList(bool isShowCardList)
	{
		if (isShowCardList)
		{
			showCardListScene();
		}
		else if (mDeck.SelectDeckId == 1)
		{
		}
	}

	/// <summary>
	/// The card list is bound to editDeckId, which is set by whichever handler opened the list.
	/// </summary>
	private void showCardListScene()
	{
		List<UserCard> userCardList = mCardList.GetUserCardList();
		mCardList.SelectedDeckId = editDeckId;
		mCardList.ActiveUserCard = userCardList;
	}

	/// <summary>
	/// Clears the slot by sending the slot's deck, order and card, with -1 for the target deck,
	/// order and card. The reply is handled like a swap in _onSetUserRaidDeckAPI.
	/// </summary>
	private void removeCardFromDeck(int deckId, int deckOrder, int cardId)
	{
		SetUserRaidDeckAPI api = new SetUserRaidDeckAPI(deckId, deckOrder, cardId, -1, -1, -1, _onSetUserRaidDeckAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("SetUserRaidDeckAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("SetUserRaidDeckAPI");
	}

	private void onCardListBackButtonClick()
	{
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		SwitchShowCardList(false);
	}

	public void onClick(GameObject go)
	{
		if (ePhase != PageBase.E_PHASE.DRAW)
		{
			return;
		}
	}

	/// <summary>
	/// Handles a card picked from the open card list, either adding it to the multi-select or
	/// swapping it into the slot chosen by _onShortTap.
	/// </summary>
	public void onCardTap(GameObject go)
	{
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		CardSprite cardSprite = go.GetComponent<CardSprite>();
		UserCard cardData = cardSprite.CardData;
		if (!cardSprite.AllowSelect)
		{
			return;
		}
		if (isMultiSelect)
		{
			mCardList.SelectCardTapEvent(cardSprite);
			return;
		}
		// Picking the card that is already in the edited slot does nothing.
		if (editDeckCardId != -1 && cardSprite.CardData.Id == editDeckCardId)
		{
			return;
		}
		int deckId = -1;
		int deckOrder = -1;
		// If the picked card is already in the selected deck, its slot there becomes the source of
		// the swap; otherwise the source stays at -1.
		if (cardSprite.CardData.DeckIdBit != -1 && cardSprite.CardData.IsExistDeck(mDeck.SelectDeckId))
		{
			deckId = mDeck.SelectDeckId;
			deckOrder = cardSprite.CardData.GetDeckOrder(deckId);
		}
		// On the main deck, a card sitting at order 1 cannot be moved into an empty slot, because
		// that would take it out of the leader slot.
		if (editDeckId == mainDeckId && deckOrder == 1 && editDeckCardId == -1)
		{
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_NotRemoveLeaderCard"), Singleton<MC_CommonText>.getInstance.Get("Close"), "Win_Deck_Error_Change_Leader");
		}
		else
		{
			// Sends the edited slot (selected deck, editDeckOrder, editDeckCardId) and the source.
			// For example, editing slot 3 holding card 12 and picking card 40 from slot 5 of the
			// same deck sends deck, 3, 12, deck, 5, 40.
			SetUserRaidDeckAPI api = new SetUserRaidDeckAPI(mDeck.SelectDeckId, editDeckOrder, editDeckCardId, deckId, deckOrder, cardSprite.CardData.Id, _onSetUserRaidDeckAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("SetUserRaidDeckAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("SetUserRaidDeckAPI");
		}
	}

	/// <summary>
	/// Records which slot is being edited and opens the card list to pick one replacement card.
	/// </summary>
	public void _onShortTap(GameObject go)
	{
		isBackButton = true;
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		SetActive(false);
		CardSprite cardSprite = go.GetComponent<CardSprite>();
		UserCard cardData = cardSprite.CardData;
		LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = mDeck.SelectDeckId;
		editDeckId = mDeck.SelectDeckId;
		// int.Parse throws FormatException if the tapped object's name is not "Card" followed by a
		// number.
		editDeckOrder = int.Parse(go.name.Replace("Card", string.Empty));
		editDeckCardId = -1;
		mainDeckId = mDeck.MainDeckId;
		int tappedCardCost = 0;
		if (cardData != null)
		{
			editDeckCardId = cardData.Id;
			tappedCardCost = cardData.Cost;
		}
		if (CardListObj == null)
		{
			CardListObj = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Graphics/Card/Prefab/CardList"));
			CardListObj.transform.SetParent(cHome.goLayout.transform);
			CardListObj.transform.localScale = Vector3.one;
			CardListObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
		}
		CardListObj.SetActive(true);
		CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardList";
		mCardList = CardListObj.GetComponent<MC_CardList>();
		mCardList.eCardListType = MC_CardList.CardListType.RaidEditDeck;
		mCardList.IsSelectCardLimit = false;
		mCardList.IsCostCheck = true;
		mCardList.IsMultiDeck = false;
		// Allows only one card to be picked, because a slot holds one card.
		mCardList.SelectedCardMaxCount = 1;
		// Cost left for the replacement card: the deck's max cost minus the deck's total without
		// the tapped card. With max 100, total 85 and a tapped card of cost 20, 100 - (85 - 20) =
		// 35 is allowed; an empty slot keeps tappedCardCost at 0, so only 15 is allowed.
		int allowCardCost = mDeck.DeckMaxCost - (mDeck.GetUserDeckStatus(mDeck.SelectDeckId).TotalCost - tappedCardCost);
		mCardList.AllowCardCost = allowCardCost;
		mCardList.ClearSelectedCards();
		// A filled slot gets a remove button, except the leader slot (order 1) of the main deck.
		if (editDeckCardId != -1)
		{
			mCardList.IsShowRemoveDeckButton = false;
			if (editDeckOrder != 1 || editDeckId != mDeck.MainDeckId)
			{
				mCardList.OnRemoveDeckButtonClickEvent = delegate
				{
					removeCardFromDeck(editDeckId, editDeckOrder, editDeckCardId);
				};
				mCardList.IsShowRemoveDeckButton = true;
			}
			mCardList.SelectedCardInDeck = cardData;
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

	/// <summary>
	/// Opens the card detail view for the tapped card; a slot without CardData is ignored before
	/// any sound or slide.
	/// </summary>
	public void _onLongTap(GameObject go)
	{
		if (go.GetComponent<CardSprite>().CardData == null)
		{
			return;
		}
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button();
		SetActive(false);
		if (CardDetailObj == null)
		{
			CardDetailObj = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Graphics/Card/Prefab/CardDetail"));
			CardDetailObj.transform.SetParent(cHome.goLayout.transform);
			CardDetailObj.transform.localScale = Vector3.one;
			CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);
		}
		CardDetailObj.SetActive(true);
		mCardDetail = CardDetailObj.GetComponent<CardDetail>();
		CardSprite cardSprite = go.GetComponent<CardSprite>();
		if (cardSprite != null && cardSprite.CardData != null)
		{
			LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = mDeck.SelectDeckId;
			mCardDetail.eCardListType = MC_CardList.CardListType.RaidEditDeck;
			mCardDetail.ShowCardDetail(cardSprite.CardData, true);
			mCardDetail.IsShowFavoriteButton = true;
		}
	}

	/// <summary>
	/// Closing "Win_Deck_Error" also fetches the user table again, and _onGetUserTableAPI then
	/// rebuilds the page; every other window only closes.
	/// </summary>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		switch (go.name)
		{
		case "Win_Deck_Error":
		{
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			GetUserTableAPI api = new GetUserTableAPI(string.Empty, _onGetUserTableAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("GetUserTableAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("GetUserTableAPI");
			break;
		}
		case "Win_Deck_Error_Leader":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		default:
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		}
	}

	/// <summary>
	/// On success the main deck and all three last-selected ids are set to MC_Config.MAIN_DECK_ID;
	/// a failed connection changes nothing.
	/// </summary>
	private void _onChangeRaidDeckAPI(bool bConnect)
	{
		if (bConnect)
		{
			mDeck.UpdateMainDeck(Singleton<MC_Config>.getInstance.MAIN_DECK_ID);
			LastSelectedDeckId = Singleton<MC_GameMaster>.getInstance.LastSelectedDeckId = DeckSelect.LastSelectedDeckId = Singleton<MC_Config>.getInstance.MAIN_DECK_ID;
		}
	}

	/// <summary>
	/// A failed connection returns at once, leaving the card list open.
	/// </summary>
	private void _onSetUserRaidDeckMultiAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
		List<U_DECK> decks = Singleton<MC_LocalData>.getInstance.loadData<U_DECK>();
		switch (Singleton<MC_Config>.getInstance.STATUS)
		{
		case 0:
			SwitchShowCardList(false);
			break;
		case 100:
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_DeckCostOver"), Singleton<MC_CommonText>.getInstance.Get("Close"), "Win_Deck_Error");
			break;
		default:
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_SetDeckError"), Singleton<MC_CommonText>.getInstance.Get("Close"), "Win_Deck_Error");
			break;
		}
		// Runs for every status: deck data for editDeckId is re-registered from MC_GameData, the
		// list is destroyed, the page slides back and settingObjects reloads it.
		base.gameObject.GetComponent<MC_RaidDeck>().RegisterUserDeckList(editDeckId, Singleton<MC_GameData>.getInstance.listU_RaidDeck);
		base.gameObject.GetComponent<MC_RaidDeck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_RaidDeckStatus);
		if (CardListObj != null)
		{
			UnityEngine.Object.Destroy(CardListObj);
		}
		SetActive(true);
		StartCoroutine(settingObjects());
	}

	/// <summary>
	/// A failed connection returns at once with nothing changed.
	/// </summary>
	private void _onSetUserRaidDeckAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}
		switch (Singleton<MC_Config>.getInstance.STATUS)
		{
		case 0:
			SetActive(true);
			SwitchShowCardList(false);
			break;
		// Over the cost limit shows an error and brings this page back on screen; the deck is still
		// reloaded and the card list destroyed below.
		case 100:
			SetActive(true);
			showDeckSelectErrorDialog(string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_Deck_DeckCostOver"), Singleton<MC_CommonText>.getInstance.Get("Close"), "Win_Deck_Error");
			break;
		}
		// Unlike the multi-select callback, the deck list is registered without a deck id. This
		// runs whatever the status.
		base.gameObject.GetComponent<MC_RaidDeck>().RegisterUserDeckList(Singleton<MC_GameData>.getInstance.listU_RaidDeck);
		base.gameObject.GetComponent<MC_RaidDeck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_RaidDeckStatus);
		if (CardListObj != null)
		{
			UnityEngine.Object.Destroy(CardListObj);
		}
		StartCoroutine(settingObjects());
	}

	/// <summary>
	/// Rebuilds the page from freshly fetched deck data after an error window is closed; a failed
	/// connection leaves the page as it is.
	/// </summary>
	private void _onGetUserTableAPI(bool bConnect)
	{
		if (bConnect)
		{
			base.gameObject.GetComponent<MC_RaidDeck>().RegisterUserDeckList(Singleton<MC_GameData>.getInstance.listU_RaidDeck);
			base.gameObject.GetComponent<MC_RaidDeck>().RegisterUserDeckStatusList(Singleton<MC_GameData>.getInstance.listU_RaidDeckStatus);
			StartCoroutine(settingObjects());
		}
	}
}
