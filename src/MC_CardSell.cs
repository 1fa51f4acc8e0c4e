/*
 * Drives the card-selling screen on top of the MC_CardList component. Init finds the card list and
 * the sell dialog, fills the dialog's fixed sprites and texts, reads the sell limit and hooks
 * onCardSellFooterButtonClick to the list's sell button. A click totals the gold and medals for
 * the selected cards and materials. It then shows a rarity confirmation window or the thumbnail
 * dialog, and both lead to SellCard sending the sale request. _onSellCardAPI updates local card
 * data and the user status, then resultSellCard shows a result window whose buttons come back to
 * onWindowClick, which rebuilds the list in sell mode. sellPrice and sellMedal carry the totals
 * across these steps, and Init must run before any of them because it sets every object field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MC_CardSell : MonoBehaviour {
	//------------------------------------------------------------
	// private variable
	//------------------------------------------------------------
	private GameObject			CardListObj;
	/// <summary>
	/// Root of the sell dialog, switched on by showCardDialog and off by Init and HideCardDialog;
	/// ConfirmDialogObj is its "ConfirmDialog" child, which holds the title, message, buttons and
	/// thumbnail scroll view.
	/// </summary>
	private GameObject			CardSellDialogObj;
	private GameObject			ConfirmDialogObj;
	private MC_CardList			mCardList;
	/// <summary>
	/// Totals from the last footer click, reset to 0 in Init; they are reused when the confirm
	/// window reopens the dialog and in the success message after the request returns.
	/// </summary>
	private int					sellPrice;
	private int					sellMedal;
	//------------------------------------------------------------
	// Resource Const
	//------------------------------------------------------------
	private struct ResourceName
	{
		public const string UIDialogLBackground		= "_UI_Dialog_L_Background";
		public const string ButtonYes				= "_UI_Dialog_Button_Yes";
		public const string ButtonNo				= "_UI_Dialog_Button_No";
		public const string UICardShadowS			= "_UI_CardShadow_S";
	}
	private const string	UIAssetPath					= "uiparts";
	private const string	MessageCommonConfirm		= "Message_CommonConfirm";
	private const string	MessageConfirmSellCard		= "Message_ConfirmSellCard";
	private const string	Cancel						= "Cancel";
	private const string	OK							= "OK";
	/// <summary>
	/// These three codes are matched against MC_GameMaster.nCardStatus in resultSellCard; any other
	/// value is reported as a sell error that shows the code.
	/// </summary>
	private const int		CardSellSuccessApiResponse	= 0;
	private const int		GPOverErrorApiResponse		= 100;
	private const int		MedalOverErrorApiResponse	= 101;
	private const string 	CardSellObjectPath = "Graphics/Card/Prefab/CardSellObject";

	/// <summary>
	/// Number of thumbnail slots in the dialog and the maximum selectable count given to the card
	/// list; 100 until Init replaces it with the common setting.
	/// </summary>
	private int CARD_SELL_LIMIT_NUM = 100;
	//------------------------------------------------------------
	// public function
	//------------------------------------------------------------
	// 初期化
	public void	Init()	{
		
		// Relies on scene objects named "CardList" and "CardSellConfirmDialog"; every later method
		// uses the fields set here.
		CardListObj			= GameObject.Find("CardList");
		mCardList	= CardListObj.GetComponent<MC_CardList>();
		
		AssetBundle								AB					= null;
		Sprite									sprite				= null;
		
		AB = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

		string sCardSellLimitNum = Singleton<MC_CommonSetting>.getInstance.Get("CARD_SELL_LIMIT_NUM");
		// int.Parse throws when the setting is not a whole number; a setting of "0" is treated as
		// unset and gives 100, while "50" gives 50 slots.
		CARD_SELL_LIMIT_NUM	= int.Parse(sCardSellLimitNum);
		if(CARD_SELL_LIMIT_NUM==0){
			CARD_SELL_LIMIT_NUM = 100;
		}

		//初期化
		sellPrice = 0;
		sellMedal = 0;

		//売却ボタンを押した際のアクション登録
		mCardList.OnCardSellButtonClickAction = onCardSellFooterButtonClick;
		
		//確認ダイアログの初期化
		CardSellDialogObj			= GameObject.Find("CardSellConfirmDialog");
		// The dialog must still be active while it is looked up, because GameObject.Find only
		// returns active objects; it is hidden again at the end of Init.
		ConfirmDialogObj			= CardSellDialogObj.transform.Find("ConfirmDialog").gameObject;
		
		GameObject								targetObj					= null;
		if(ConfirmDialogObj != null)	{
			Image								confirmImage				= ConfirmDialogObj.GetComponent<Image>();
			if(confirmImage != null)	{
				// Sprites are loaded from the "uiparts" bundle by name plus ".png", so the
				// background asset is "_UI_Dialog_L_Background.png".
				sprite						= AB.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIDialogLBackground));
				confirmImage.sprite			= sprite;
			}
		}
		targetObj = ConfirmDialogObj.transform.Find("DialogTitle").gameObject;
		if(targetObj != null)	{
			Text							titleText				= targetObj.GetComponent<Text>();
			if(titleText != null)	{
				titleText.text											= Singleton<MC_CommonText>.getInstance.Get(MessageCommonConfirm);
			}
		}
		targetObj = ConfirmDialogObj.transform.Find("DialogMessage").gameObject;
		if(targetObj != null)	{
			Text							textMessage					= targetObj.GetComponent<Text>();
			if(textMessage != null)	{
				// Placeholder text without amounts; showCardDialog rewrites this message with the
				// gold and medal totals every time it opens.
				textMessage.text										= Singleton<MC_CommonText>.getInstance.Get(MessageConfirmSellCard);
			}
		}
		targetObj = ConfirmDialogObj.transform.Find("Button01Cancel").gameObject;
		if(targetObj != null)	{
			Image							buttonBackImage				= targetObj.GetComponent<Image>();
			if(buttonBackImage != null)	{
				sprite													= AB.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ButtonNo));
				buttonBackImage.sprite									= sprite;
			}
			Text							buttonText					= targetObj.transform.Find("Text").GetComponent<Text>();
			if(buttonText != null)	{
				buttonText.text											= Singleton<MC_CommonText>.getInstance.Get(Cancel);
			}
		}
		targetObj = ConfirmDialogObj.transform.Find("Button02OK").gameObject;
		if(targetObj != null)	{
			Image							buttonBackImage				= targetObj.GetComponent<Image>();
			if(buttonBackImage != null)	{
				sprite													= AB.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ButtonYes));
				buttonBackImage.sprite									= sprite;
			}
			Text							buttonText					= targetObj.transform.Find("Text").GetComponent<Text>();
			if(buttonText != null)	{
				buttonText.text											= Singleton<MC_CommonText>.getInstance.Get(OK);
			}
		}

		// The dialog stays hidden until showCardDialog; the assets and texts set above remain on
		// its children.
		CardSellDialogObj.SetActive(false);
	}
	

	//------------------------------------------------------
	// MonoBehaviorメソッド
	//------------------------------------------------------
	private void Awake()	{
	
	}
	private void Start()	{
	
	}
	private void Update()	{
	}
	private void OnDestroy()	{
	}
	private void LateUpdate() {
	}

	/// <summary>
	/// Reads the card list's current selection; nothing is sent here, selling only starts from
	/// SellCard.
	/// </summary>
	private void onCardSellFooterButtonClick ()
	{
		Dictionary<string, string>				buttonDic					= new Dictionary<string, string>();
		// With no cards and no materials selected, a one-button window named
		// "Message_NoSelectCard" opens, and onWindowClick only closes it.
		if(mCardList.SelectedUserCardList.Count < 1 && mCardList.SelectedUserMaterialList.Count < 1)
		{
			//何も選択されていない場合
			buttonDic.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_NoSelectCard", 0, string.Empty, Singleton<MC_CommonText>.getInstance.Get("Message_NoSelectCard"), MC_WindowMng.E_BTN_TYPE.ONE, buttonDic);
		}
		else
		{
			int totalPrice = 0;
			int totalMedal = 0;
			
			foreach (UserCard card in mCardList.SelectedUserCardList) {
				totalPrice += card.SellPrice;
				totalMedal += card.SellMedal;
			}

			// Each material entry is material key to count. The switch maps the key to a master
			// card id, for example key 820 with count 3 becomes "1000004" and adds SELL_PRICE × 3
			// and SELL_CARD_MEDAL × 3. An unlisted key keeps targetID 0 and is only counted if a
			// "0" entry exists.
			foreach(KeyValuePair<int, int> data in mCardList.SelectedUserMaterialList)
			{
				M_CARD card = new M_CARD ();
				int targetID = 0;
				switch (data.Key) {
				case 820:
					targetID = 1000004;			//力
					break;
				case 821:
					targetID = 1000005;			//腕力
					break;
				case 822:
					targetID = 1000006;			//体力
					break;
				case 810:
					targetID = 1000007;			//技
					break;
				case 811:
					targetID = 1000008;			//機敏
					break;
				case 812:
					targetID = 1000009;			//知力
					break;
				case 813:
					targetID = 1000018;			//器
					break;
				case 830:
					targetID = 1000010;			//心
					break;
				case 831:
					targetID = 1000011;			//誘惑
					break;
				case 832:
					targetID = 1000012;			//威圧
					break;
				case 833:
					targetID = 1000013;			//頑張
					break;
				}
				if(Singleton<MC_GameData>.getInstance.dicM_Card.ContainsKey(targetID.ToString()))
				{
					card = Singleton<MC_GameData>.getInstance.dicM_Card[targetID.ToString()];
					totalPrice += card.SELL_PRICE * data.Value;
					totalMedal += card.SELL_CARD_MEDAL * data.Value;
				}
			}

			// Stored so the totals survive the trip through the confirm window and the sell
			// request.
			sellPrice = totalPrice;
			sellMedal = totalMedal;
			

			bool isOkConfirmDialog = false;
			List<int> cardIdList = new List<int> ();
			foreach (UserCard card in mCardList.SelectedUserCardList)
			{
				cardIdList.Add(card.Id);
				// A single selected card at Rare rarity or above sends the flow through the
				// confirmation window; materials never do.
				if((MC_Def.CardRarity)card.Rarity >= MC_Def.CardRarity.Rare)
					isOkConfirmDialog = true;
			}
			if(isOkConfirmDialog)
			{
				buttonDic.Add(MC_WindowMng.KEY_L_BTN,	Singleton<MC_CommonText>.getInstance.Get("No"));
				buttonDic.Add(MC_WindowMng.KEY_R_BTN,	Singleton<MC_CommonText>.getInstance.Get("Yes"));
				// The window name MessageCommonConfirm is how onWindowClick recognises it; the
				// sell dialog only opens from there when the reported button type is ONE.
				_createErrorDialog(MessageCommonConfirm, 0, Singleton<MC_CommonText>.getInstance.Get(MessageCommonConfirm), Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkRarity"), MC_WindowMng.E_BTN_TYPE.TWO, buttonDic);
			}
			else
			{
				showCardDialog(sellPrice.ToString(), sellMedal.ToString());
			}
		}
	}

	/// <summary>
	/// Runs after a successful request. It closes the dialog and clears the selection, then picks a
	/// window name and message from nCardStatus, for example 101 gives the limit-over message with
	/// the "Medal" text. The name decides how onWindowClick rebuilds the list.
	/// </summary>
	private void resultSellCard()
	{
		HideCardDialog();
		mCardList.ClearSelectedCards();
		
		string name = string.Empty;
		string message = string.Empty;
		
		switch(Singleton<MC_GameMaster>.getInstance.nCardStatus)
		{
		case CardSellSuccessApiResponse:	//売却成功
			name = "Message_SellCard";
			// sellPrice and sellMedal still hold the totals from the footer click that led to this
			// sale.
			message = Singleton<MC_CommonText>.getInstance.Get("Message_SellCard", sellPrice.ToString(), sellMedal.ToString());
			break;
		case GPOverErrorApiResponse:		//GPオーバー
			name = "Message_LimitOver_GiveToPresentBox";
			message = Singleton<MC_CommonText>.getInstance.Get("Message_LimitOver_GiveToPresentBox", Singleton<MC_CommonText>.getInstance.Get("Gold"));
			break;
		case MedalOverErrorApiResponse:		//メダルオーバー
			name = "Message_LimitOver_GiveToPresentBox";
			message = Singleton<MC_CommonText>.getInstance.Get("Message_LimitOver_GiveToPresentBox", Singleton<MC_CommonText>.getInstance.Get("Medal"));
			break;
		default:
			name = "Message_Card_SellCardError";
			message = Singleton<MC_CommonText>.getInstance.Get("Message_Card_SellCardError", Singleton<MC_GameMaster>.getInstance.nCardStatus.ToString());
			break;
		}
		
		Dictionary<string, string>	btnDic = new Dictionary<string, string> ();
		btnDic.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
		_createErrorDialog(name, 0, string.Empty, message, MC_WindowMng.E_BTN_TYPE.ONE, btnDic);
	}

	// カードの売却
	public void SellCard()
	{
		// The scroll position is saved before the request, since the list is rebuilt once the
		// result window closes.
		mCardList.SaveScrollBarValue();

		var cardIdList = new List<int> ();
		foreach (UserCard card in mCardList.SelectedUserCardList)
		{
			cardIdList.Add(card.Id);
		}

		var materialList = new List<string> ();
		foreach (KeyValuePair<int, int> kv in mCardList.SelectedUserMaterialList) {
			// Materials are sent as "key,count" strings, so key 820 with count 3 becomes "820,3".
			materialList.Add(kv.Key + "," + kv.Value);
		}

		// The API is registered and requested under the name "SellCardAPI"; its answer arrives in
		// _onSellCardAPI.
		SellCardAPI api = new SellCardAPI (cardIdList, materialList, this._onSellCardAPI);
		Singleton<MC_ApiMng>.getInstance.createApi ("SellCardAPI", api);
		Singleton<MC_ApiMng>.getInstance.request ("SellCardAPI");
	}

	public void HideCardDialog()
	{
		CardSellDialogObj.SetActive(false);
	}

	private void showCardDialog(string gold, string medal)
	{	
		CardSellDialogObj.SetActive(true);
		// Puts the thumbnail scroll view back to scrollbar value 1.0 each time the dialog opens.
		CardSellDialogObj.transform.Find("ConfirmDialog/Scroll View/Scrollbar Vertical").gameObject.GetComponent<Scrollbar>().value = 1.0f;
		this.gameObject.SetActive(true);
		GameObject								targetObj					= null;
		
		targetObj = ConfirmDialogObj.transform.Find("DialogMessage").gameObject;
		if(targetObj != null)	{
			Text							textMessage					= targetObj.GetComponent<Text>();
			if(textMessage != null)	{
				textMessage.text										= Singleton<MC_CommonText>.getInstance.Get(MessageConfirmSellCard, gold, medal);
			}
		}

		GameObject gridForThumbnails = ConfirmDialogObj.transform.Find("Scroll View/GridforThumbnails").gameObject;
		AssetBundle										AB					= null;
		AB													= Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		// Empty-frame sprite; its name is also used by the material pass below to tell empty slots
		// from filled ones.
		Sprite 											thumbnailNoneSprite = AB.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UICardShadowS));


		//売却可能数に満たない枠を画像にする
		for (int i = 0; i < CARD_SELL_LIMIT_NUM; i++) {
			int index = i + 1;
			string name = "Thumbnail" + index.ToString("D2");
			GameObject thumbObj = GameObject.Find(name);
			if (thumbObj == null) {
				thumbObj = Instantiate((GameObject)Resources.Load(CardSellObjectPath));
				thumbObj.transform.SetParent(gridForThumbnails.transform);
				thumbObj.transform.localScale = Vector3.one;
				thumbObj.name = name;
			}
			targetObj = thumbObj;
			if (targetObj != null) {
				Image fileImage = targetObj.GetComponent<Image>();
				if (fileImage != null) {
					List<UserCard> cards = mCardList.SelectedUserCardList;
					if(cards.Count > i && cards[i] != null) {
						UserCard card = cards[i];
						CardSprite sprite = targetObj.GetComponent<CardSprite>();
						sprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(card.AssetName));
						MC_Master.createAttributeIcon((int)card.Attribute, "s", sprite.gameObject, SpriteAlignment.TopLeft, 0f, 0f, 20 );
					}
					else
					{
						CardSprite sprite = targetObj.GetComponent<CardSprite>();
						sprite.GetComponent<Image>().sprite = thumbnailNoneSprite;
						sprite.GetComponent<Image>().enabled = true;
						if(sprite.transform.Find("Loading") != null)
						{
							Destroy(sprite.transform.Find("Loading").gameObject);
						}
						sprite.gameObject.GetComponent<MC_Card>().SetAttributeIcon(sprite.gameObject, 0, MC_Def.CardSpriteSize.Small, false);
					}
				}
			}
		}


		// Materials are placed from the slot after the last card and only over slots that still
		// show the empty-frame sprite. Slots already holding a card are reset to empty instead.
		int i2 = mCardList.SelectedUserCardList.Count + 1;
		// Slot names are 1-based, so with 3 cards selected the first material goes into
		// Thumbnail04. Names beyond the created slots are not found and are skipped, but i2 still
		// advances.
		foreach(KeyValuePair<int, int> data in mCardList.SelectedUserMaterialList)
		{
			string name2 = "Thumbnail" + i2.ToString("D2");
			GameObject thumbObj = GameObject.Find(name2);
			if (thumbObj != null) {
				Image fileImage = thumbObj.GetComponent<Image>();
				if (fileImage != null) {
					M_CARD card = new M_CARD ();
					int targetID = 0;
					// Same key-to-master-id mapping as in onCardSellFooterButtonClick; both
					// switches must list the same keys.
					switch (data.Key) {
					case 820:
						targetID = 1000004;			//力
						break;
					case 821:
						targetID = 1000005;			//腕力
						break;
					case 822:
						targetID = 1000006;			//体力
						break;
					case 810:
						targetID = 1000007;			//技
						break;
					case 811:
						targetID = 1000008;			//機敏
						break;
					case 812:
						targetID = 1000009;			//知力
						break;
					case 813:
						targetID = 1000018;			//器
						break;
					case 830:
						targetID = 1000010;			//心
						break;
					case 831:
						targetID = 1000011;			//誘惑
						break;
					case 832:
						targetID = 1000012;			//威圧
						break;
					case 833:
						targetID = 1000013;			//頑張
						break;
					}
					if(Singleton<MC_GameData>.getInstance.dicM_Card.ContainsKey(targetID.ToString()))
					{
						card = Singleton<MC_GameData>.getInstance.dicM_Card[targetID.ToString()];
					}
					// The material image is set up only while the slot still shows the empty-frame
					// sprite, compared by sprite name; otherwise the slot is reset to empty.
					if(thumbObj.GetComponent<Image>().sprite.name == thumbnailNoneSprite.name && card != null) {
						thumbObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(card.ASSET_NAME));
					}
					else
					{
						thumbObj.GetComponent<Image>().sprite = thumbnailNoneSprite;
						thumbObj.GetComponent<Image>().enabled = true;
						if(thumbObj.transform.Find("Loading") != null)
						{
							Destroy(thumbObj.transform.Find("Loading").gameObject);
						}
					}
				}
			}
			i2++;
		}
	}


	/// <summary>
	/// Merges title, message and button labels into one dictionary for MC_WindowMng; a button key
	/// equal to the title or message key would make Dictionary.Add throw. All four callbacks are
	/// onWindowClick, so every button in these windows is handled there.
	/// </summary>
	private void    _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type, Dictionary<string, string> _buttondic)
	{

		Dictionary<string, string> dic = new Dictionary<string, string> ();
		dic.Add(MC_WindowMng.KEY_TITLE, title);
		dic.Add(MC_WindowMng.KEY_MESSAGE, message);
		
		if(_buttondic != null)
		{
			foreach(string key in _buttondic.Keys)
			{
				dic.Add(key, _buttondic[key]);
			}
		}
		
		//共通ウインドウの実装
		//現状、ボタンは一つ。今後の拡張性を考慮し、今回受け取った引数の値を渡している。
		//イベント処理は共通共通ウインドウ側で実装完了。ここでその処理の実行する場合でも処理の定義が必要
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, name, dic, type, 0f, onWindowClick, onWindowClick, onWindowClick, onWindowClick);
	}
	

	/// 共通ダイアログのウィンドウ名とはしご元ウィンドウ名を取得する
	/// @param GameObject ボタンのGameObject。ここからウィンドウ名を取得し共通ダイアログから実行される
	/// @param E_BTN_TYPE ボタンの種類
    public void onWindowClick(GameObject go , MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Dispatches on the window name given to _createErrorDialog. The three result names run
		// the same steps that put the card list back into sell mode.
		switch(go.name)
        {
		case "Message_NoSelectCard":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		case MessageCommonConfirm:
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				// The sell dialog reopens with the stored totals rather than recomputing them from
				// the selection.
				showCardDialog(sellPrice.ToString(), sellMedal.ToString());
			}
			break;
		case "Message_SellCard":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			mCardList.Initialize();
			mCardList.eSceneId = MC_CardList.E_CARD_SCENE.SELL;

			mCardList.eCardListType = MC_CardList.CardListType.CardSell;
			mCardList.SelectedDeckId = -1;
			mCardList.SelectedPvPDeckId = -1;
			mCardList.IsClearSelectCards = false;
			mCardList.IsShowStockCardNumHeader = true;
			mCardList.IsShowCardSellFooter = true;
			mCardList.IsGrayOutCardToSelectLimit = true;
			mCardList.DenySelectFavoriteCards = true;
			mCardList.IsShowUsedDeckMark = true;
			mCardList.IsShowUsedPvPDeckMark = true;
			mCardList.DenySelectUsedDeckCards = true;
			mCardList.DenySelectUsedPvPDeckCards = true;
			mCardList.ListType = MC_CardList.CardListType.CardSell.ToString();
			// Limits selection to the same count as the dialog's thumbnail slots.
			mCardList.SelectedCardMaxCount = CARD_SELL_LIMIT_NUM;
			CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = MC_CardList.CardListType.CardSell.ToString();
			
			mCardList.ActiveUserCard = mCardList.GetUserCardList();
			mCardList.Init();
			
			// The coroutine runs on this component, so it stops if this GameObject is deactivated
			// or destroyed.
			StartCoroutine(mCardList.setupSort());
			break;
		case "Message_LimitOver_GiveToPresentBox":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			mCardList.Initialize();
			mCardList.eSceneId = MC_CardList.E_CARD_SCENE.SELL;
			
			mCardList.eCardListType = MC_CardList.CardListType.CardSell;
			mCardList.SelectedDeckId = -1;
			mCardList.SelectedPvPDeckId = -1;
			mCardList.IsClearSelectCards = false;
			mCardList.IsShowStockCardNumHeader = true;
			mCardList.IsShowCardSellFooter = true;
			mCardList.IsGrayOutCardToSelectLimit = true;
			mCardList.DenySelectFavoriteCards = true;
			mCardList.IsShowUsedDeckMark = true;
			mCardList.IsShowUsedPvPDeckMark = true;
			mCardList.DenySelectUsedDeckCards = true;
			mCardList.DenySelectUsedPvPDeckCards = true;
			mCardList.ListType = MC_CardList.CardListType.CardSell.ToString();
			mCardList.SelectedCardMaxCount = CARD_SELL_LIMIT_NUM;
			CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = MC_CardList.CardListType.CardSell.ToString();
			
			mCardList.ActiveUserCard = mCardList.GetUserCardList();
			mCardList.Init();
			
			StartCoroutine(mCardList.setupSort());
			break;
		case "Message_Card_SellCardError":
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			mCardList.Initialize();
			mCardList.eSceneId = MC_CardList.E_CARD_SCENE.SELL;
			
			mCardList.eCardListType = MC_CardList.CardListType.CardSell;
			mCardList.SelectedDeckId = -1;
			mCardList.SelectedPvPDeckId = -1;
			mCardList.IsClearSelectCards = false;
			mCardList.IsShowStockCardNumHeader = true;
			mCardList.IsShowCardSellFooter = true;
			mCardList.IsGrayOutCardToSelectLimit = true;
			mCardList.DenySelectFavoriteCards = true;
			mCardList.IsShowUsedDeckMark = true;
			mCardList.IsShowUsedPvPDeckMark = true;
			mCardList.DenySelectUsedDeckCards = true;
			mCardList.DenySelectUsedPvPDeckCards = true;
			mCardList.ListType = MC_CardList.CardListType.CardSell.ToString();
			mCardList.SelectedCardMaxCount = CARD_SELL_LIMIT_NUM;
			CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = MC_CardList.CardListType.CardSell.ToString();
			
			mCardList.ActiveUserCard = mCardList.GetUserCardList();
			mCardList.Init();
			
			StartCoroutine(mCardList.setupSort());
			break;
		default:
			break;
		}
	}
	
	public void _onSellCardAPI( bool bConnect )	{
		// When the request did not connect, nothing is updated and no result window appears; the
		// dialog and selection stay as they were.
		if(!bConnect)	{
			return;
		}

		//対象カードをローカルデータから除去する
		List<L_CARD> listL_Card = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
		// For each id in MC_GameData.listIdList, the first local card with that ID is removed. The
		// break after RemoveAt stops the inner scan before the shifted index can skip an entry.
		for( int i = 0; i < Singleton<MC_GameData>.getInstance.listIdList.Count; i++)	{
			for( int j = 0; j < listL_Card.Count; j++)	{
				if( Singleton<MC_GameData>.getInstance.listIdList[i].ID == listL_Card[j].ID )	{
					listL_Card.RemoveAt(j);
					break;
				}
			}
		}
		// The trimmed list is written to game data and to local storage before the result window
		// opens.
		Singleton<MC_GameData>.getInstance.listL_Card = listL_Card;
		Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(listL_Card);

		//ユーザ情報を更新する
		Home home = GameObject.Find("Home").GetComponent<Home>();
		// Needs an active "Home" object in the scene to refresh the user status shown there.
		home.UpdateUserStatus();
		
		resultSellCard ();
		
		return;
	}
	
	/// <summary>
	/// Same tail as _onSellCardAPI without changing local card data: it does nothing when not
	/// connected, otherwise it refreshes the user status and shows the result window.
	/// </summary>
	void _onGetUserTableAPI(bool bConnect)
	{
		if(!bConnect)
		{
			return;
		}
		
		Home home = GameObject.Find("Home").GetComponent<Home>();
		home.UpdateUserStatus();
		
		resultSellCard ();
		
		return;
	}
}
