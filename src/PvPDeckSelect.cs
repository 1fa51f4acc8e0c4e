/*
 * Builds the PvP deck formation view. On start it reads saved deck rows and owned cards from local
 * data into a per-deck array of card slots. It then fills each numbered "Card" object under the
 * deck view with card art and an attribute icon plus a long-press handler, or with an empty back
 * when the slot has no card. A long press opens a card detail panel that is created once from a
 * resource prefab and reused afterwards. Start must run the loaders before SetDeckCards, because
 * GetUserDeckCardDatas reads the dictionary they create.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class PvPDeckSelect : MonoBehaviour
{
	#region private
	private GameObject CardDetailObj;
	private CardDetail mCardDetail;
	private const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";
	/// <summary>
	/// Maps a deck id to DeckCardMaxCount slots; slot i holds the card whose DECK_ORDER equals i
	/// plus DeckCardIdStartNum, or null.
	/// </summary>
	private Dictionary<int, UserCard[]> userDeckCardDataDic;

	#endregion

	#region 定数

	public const string DeckBackground = "Card_Deck_Formation_BackGround_Card";
	private const string DeckParentObjectName = "DeckView";
	private const string DeckObjectName = "Deck";
	private const string DeckCardObjectName = "Card";
	/// <summary>
	/// Public fields, so Unity serializes them and scene values can replace these defaults; deck
	/// ids and card numbers run inclusively from the start values to the max values.
	/// </summary>
	public int DeckIdStartNum = 1;
	public int DeckCardIdStartNum = 1;
	public int DeckMaxCount = 1;
	public int DeckCardMaxCount = 9;
	#endregion

	#region メソッド

	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
		loadUserDeckData();
		loadUserDeckCardData();
		SetDeckCards();
	}

	/// <summary>
	/// デッキカード設定
	/// </summary>
	public void SetDeckCards()
	{
		AssetBundle bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;
		GameObject parent = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).gameObject;
		if (parent != null)
		{
			Image image = parent.GetComponent<Image>();
			if (image != null)
			{
				sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", DeckBackground));
				image.GetComponent<Image>().sprite = sprite;
				image.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			}
		}

		int cardUserIndex_;
		int deckId_;
		int cardDeckIndex_;

		bool isDataNull_ = false;
		UserCard[] userCardArray =null;

		// With the defaults (1 to 1) this loop makes a single pass, for deck 1.
		for (deckId_ = DeckIdStartNum; deckId_ <= DeckMaxCount ; deckId_++)
		{
			userCardArray = GetUserDeckCardDatas(deckId_);
			isDataNull_ = userCardArray == null;
			Transform deckTransform = GameObject.Find("DeckContents").transform.Find(DeckParentObjectName).transform.Find("DeckScrollView").transform.Find("Content").transform.Find(DeckObjectName);
			if (deckTransform != null)
			{
				// The zero-based array index advances in step with the one-based object number, so
				// Card1 reads index 0 and Card9 reads index 8.
				cardUserIndex_ = 0;
				for (cardDeckIndex_ = DeckCardIdStartNum; cardDeckIndex_ <= DeckCardMaxCount; cardDeckIndex_++)
				{
					GameObject cardObject = deckTransform.transform.Find(DeckCardObjectName + cardDeckIndex_).gameObject;//デッキカード
					if (cardObject != null)
					{
						CardSprite cs = cardObject.GetComponent<CardSprite>();

						if (cs == null)
						{
							cs = cardObject.AddComponent<CardSprite>();
						}

						// A missing deck or an empty slot gets a medium card set up with id 0 and
						// the no-select background.
						if (isDataNull_ || userCardArray[cardUserIndex_] == null)
						{
							cs.SetCardData(null);
							cs.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, 0);
							cs.SetNoSelectCardbackground();
						}
						else
						{
							//対応した配置のユーザーカードを探し大小によって生成
							cs.SetCardData(userCardArray[cardUserIndex_]);

							// Slots 1, 4 and 7 use the medium card type and a size-46 attribute
							// icon; every other slot uses the small type and size 20.
							if (cardDeckIndex_ == 1 || cardDeckIndex_ == 4 || cardDeckIndex_ == 7)
							{
								// AssetName must parse as an integer, otherwise int.Parse throws.
								cs.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(userCardArray[cardUserIndex_].AssetName));
								MC_Master.createAttributeIcon((int)userCardArray[cardUserIndex_].Attribute, "m", cs.gameObject, SpriteAlignment.TopLeft, 0f, 0f, 46);
							}
							else
							{
								cs.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(userCardArray[cardUserIndex_].AssetName));
								MC_Master.createAttributeIcon((int)userCardArray[cardUserIndex_].Attribute, "s", cs.gameObject, SpriteAlignment.TopLeft, 0f, 0f, 20);
							}

							// Clearing the listeners first keeps one handler per slot when
							// SetDeckCards runs again.
							cardObject.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
							cardObject.GetComponent<LongPress>().onLongPress.AddListener(delegate {
								_onLongTap(cardObject);
							});
						}
					}

					// Incremented even when the slot object is missing, so later slots stay
					// aligned with their array indexes.
					cardUserIndex_++;
				}
			}
		}
	}

	/// <summary>
	/// 指定番のデッキカード取得
	/// </summary>
	/// <param name="deckId">デッキId</param>
	/// <returns></returns>
	public UserCard[] GetUserDeckCardDatas(int deckId)
	{
		UserCard[] returnValue = null;
		// An unknown deck id leaves null, which SetDeckCards shows as an all-empty deck.
		userDeckCardDataDic.TryGetValue(deckId, out returnValue);

		return returnValue;
	}

	/// <summary>
	/// ユーザーデッキデータの取得
	/// </summary>
	private void loadUserDeckData()
	{
	}

	/// <summary>
	/// ユーザー所持カード取得
	/// </summary>
	private void loadUserDeckCardData()
	{
		// Clearing on reload drops slots from an earlier load.
		if (userDeckCardDataDic == null)
		{
			userDeckCardDataDic = new Dictionary<int, UserCard[]>();
		}
		else
		{
			userDeckCardDataDic.Clear();
		}

		//デッキ編成データ取得
		List<U_PVP_DECK> userDeckList = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>(null, MC_LocalData.E_CONDITION.AND);
		// Returning early leaves the dictionary empty, so every slot is drawn as empty.
		if (userDeckList == null || userDeckList.Count == 0)
		{
			return;
		}

		//カードリストの取得
		List<UserCard> userCardLists = GetUserCardList();
		if (userCardLists == null || userCardLists.Count == 0)
		{
			return;
		}

		int index = 0;
		for (int i = 0; i < userDeckList.Count; i++)
		{
			//アイテムリスト生成
			if (!userDeckCardDataDic.ContainsKey(userDeckList[i].DECK_ID))
			{
				userDeckCardDataDic.Add(userDeckList[i].DECK_ID, new UserCard[DeckCardMaxCount]);
			}

			// For example, DECK_ORDER 3 gives index 2; an order outside 1 to DeckCardMaxCount
			// throws IndexOutOfRangeException.
			index = userDeckList[i].DECK_ORDER - DeckCardIdStartNum;
			// The first row for a filled slot wins, and later rows for the same slot are skipped.
			if (userDeckCardDataDic[userDeckList[i].DECK_ID][index] != null)
			{
				continue;
			}

            // Find returns null when no owned card matches, so the slot stays empty and a later
            // row for it can still fill it.
            userDeckCardDataDic[userDeckList[i].DECK_ID][index] = userCardLists.Find(card => (card.Id == userDeckList[i].ID_CARD_ID));
		}
	}

	/// <summary>
	/// ユーザー所持カード取得
	/// </summary>
	/// <returns></returns>
	public List<UserCard> GetUserCardList()
	{
		List<UserCard> userCardList = new List<UserCard>();
		List<L_CARD> cardList_ = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
		if (cardList_ != null && cardList_.Count > 0)
		{
			// Returns an empty list rather than null when no card rows load.
			for (int i = 0; i < cardList_.Count; i++)
				userCardList.Add(new UserCard(cardList_[i]));
		}

		return userCardList;
	}

	public void _onLongTap(GameObject go)
	{

		// Long presses on empty slots do nothing.
		if (go.GetComponent<CardSprite>().CardData == null)
			return;

		//カード手持ち状態でも表示ではボタン音を鳴らせない対応機能追加(1行追加)
		Home h = GetComponentInParent<Home>();
		// Expects a Home component on an ancestor of this object.
		h.GetComponent<Home>().playSe_Button(true);



		// The panel is created only on the first tap; later taps reactivate the same instance.
		if (CardDetailObj == null)
		{
			CardDetailObj = UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load(prefabCardDetail)) as GameObject;
			CardDetailObj.transform.SetParent(h.goLayout.transform);
			CardDetailObj.transform.localScale = Vector3.one;
			CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0,0);
		}

		CardDetailObj.SetActive(true);
		mCardDetail = CardDetailObj.GetComponent<CardDetail>();

		CardSprite card = go.GetComponent<CardSprite>();
		if (card != null && card.CardData != null)
		{
			// The list type is set before ShowCardDetail is called.
			mCardDetail.eCardListType = MC_CardList.CardListType.PvPMenu;
			mCardDetail.ShowCardDetail(card.CardData, true);
		}
	}
	#endregion
}
