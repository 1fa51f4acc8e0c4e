/*
 * Loads deck data from local tables into cached arrays and works out stat totals for each deck.
 * RegistUserDeckList writes server deck rows into local data. GetUserDeckCardData and
 * GetUserDeckStatus then rebuild the UserDeckCardDatas and UserDeckStatus arrays from those
 * tables; each array has DeckMaxCount entries, and a deck with DeckId n sits at index n - 1.
 * GetUserDeckStatusWithQuestCorrection and SetFriendCardData add bonuses onto UserDeckStatus in
 * place. They must therefore run after a reload, and a later full reload throws away what they
 * added. UserDeckData holds the main deck id and the cost cap, both read from the first U_STATUS
 * row.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;

/// <summary>
/// デッキモデル.
/// </summary>
public class DeckModel
{
	/// <summary>
	/// デッキIDの初期値.
	/// </summary>
	public const int DeckIdStartNum = 1;

	/// <summary>
	/// デッキのカードNoの初期値.
	/// </summary>
	public const int DeckCardIdStartNum = 1;

	/// <summary>
	/// デッキの最大数.
	/// </summary>
	public const int DeckMaxCount = 5;

	/// <summary>
	/// デッキのカード最大数.
	/// </summary>
	public const int DeckCardMaxCount = 9;

	/// <summary>
	/// ユーザーデッキデータの取得.
	/// </summary>
	/// <value>ユーザーデッキデータ.</value>
	public DeckData UserDeckData { get; private set; }

	/// <summary>
	/// ユーザーデッキカードデータの取得.
	/// </summary>
	/// <value>ユーザーデッキカードデータ.</value>
	public DeckCardData[] UserDeckCardDatas { get; private set; }

	/// <summary>
	/// ユーザーデッキのステータスの取得.
	/// </summary>
	/// <value>ユーザーデッキのステータス.</value>
	public DeckStatus[] UserDeckStatus { get; private set; }

	/// <summary>
	/// ローカルデータにデッキ情報を登録.(Login時)
	/// </summary>
	/// <param name="userDeckList">ユーザーデッキ情報.(サーバー上)</param>
	public void RegistUserDeckList(List<BrireFen.WebApi.U_DECK> userDeckList){

		int cardId = 0;
		int deckId = 0;
		int deckOrder = 0;
		for(int i = 0; i < userDeckList.Count; ++i){
			cardId = userDeckList[i].IDCARDID;
			deckId = userDeckList[i].DECKID;
			deckOrder = userDeckList[i].DECKORDER;
			// IDCARDID -1 marks an emptied slot, so that row is removed instead of written. The
			// cached UserDeckCardDatas is not refreshed here, and GetUserDeckCardData must run
			// again to reflect the change.
			if(cardId != -1){
				LocalDataController.SetData<BrireFen.WebApi.U_DECK>(userDeckList[i]);
			}else{
				// Deletion matches both DECK_ID and DECK_ORDER, so only that one slot of that one
				// deck is cleared.
				SqlCondition wCondition = new SqlCondition();
				wCondition.Where("DECK_ID", deckId);
				wCondition.Where("DECK_ORDER", deckOrder);
				LocalDataController.DeleteData<BrireFen.WebApi.U_DECK>(wCondition);
			}
		}
	}

	/// <summary>
	/// ユーザーのメインデッキを変更.
	/// </summary>
	/// <param name="mainDeckId">メインデッキのID.</param>
	public void UpdateUserMainDeck(int mainDeckId)
	{
		// The cached DeckData changes only if GetUserDeckData has already loaded it.
		if (UserDeckData != null)
		{
			UserDeckData.MainDeckId = mainDeckId;
		}
		
		// ResponseからとってこれなかったのでLocalDataから取得
		var wL_STATUSlist = LocalDataController.GetData <BrireFen.WebApi.U_STATUS> ();
		// With no U_STATUS row, nothing is persisted and the new id lives only in the cached
		// DeckData, if there is one.
		if (wL_STATUSlist == null || wL_STATUSlist.Count <= 0) 
		{
			return;
		} 

		// Only the first status row is edited, and it is written back through UserModel.
		wL_STATUSlist[0].MAINDECKID = mainDeckId;
		
		var userModel = new UserModel ();
		userModel.SetLocalUserStatus (wL_STATUSlist [0]);
	}
		
	/// <summary>
	/// デッキの各項目の合計値を計算.
	/// （UNITY側で合計値を算出しなくてもよくする）
	/// </summary>
	public void CalculateCast ()
	{
	}

	/// <summary>
	/// リーダーカードが設定されているかを確認.
	/// </summary>
	/// <returns><c>true</c>, if exist deck leader card was checked, <c>false</c> otherwise.</returns>
	/// <param name="deckId">デッキID.</param>
	public bool CheckExistDeckLeaderCard(int deckId){
		// Searches the array filled by GetUserDeckCardData. If that array was never loaded, or no
		// deck has this id, the result is false.
		if(UserDeckCardDatas != null){
			for(int i = 0; i < UserDeckCardDatas.Length; ++i){
				if(UserDeckCardDatas[i] != null && UserDeckCardDatas[i].DeckId == deckId){
					// Slot 0 holds the card for DECK_ORDER 1, so this tests whether the deck's
					// first position is filled.
					return UserDeckCardDatas[i].CardDatas[0] != null;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// ローカルデータからデッキのステータスを全デッキ分取得する.
	/// </summary>
	/// <returns>The user deck status.</returns>
	public DeckStatus[] GetUserDeckStatus(){
		// Each call starts from DeckMaxCount zeroed entries. Decks without a status row therefore
		// report 0 everywhere, and bonuses added earlier by other methods are discarded.
		UserDeckStatus = new DeckStatus[DeckMaxCount];
		List<BrireFen.WebApi.U_DECK_STATUS> uDeckStatus = LocalDataController.GetData<BrireFen.WebApi.U_DECK_STATUS>();

		int id = 0;
		for(id = 0; id < UserDeckStatus.Length; ++id){
			UserDeckStatus[id] = new DeckStatus();
		}

		if(uDeckStatus != null){
			int deckStatusId = 0;
			for(id = 0; id < uDeckStatus.Count; ++id){
				// DECKID is 1-based, so DECKID 3 fills index 2. Ids below 1 are logged, ids above
				// DeckMaxCount are skipped silently, and a repeated DECKID overwrites the values
				// of the earlier row.
				deckStatusId = uDeckStatus[id].DECKID - 1;
				if(deckStatusId < 0)
				{
					Log4u.Log("DeckModel: デッキIDが不正な値です。 DeckId=" + uDeckStatus[id].DECKID, LogErrorLevel.ERROR);
				}
				if(deckStatusId >= 0 && deckStatusId < UserDeckStatus.Length){
					UserDeckStatus[deckStatusId].TotalAttack = uDeckStatus[id].ATTTOTAL;
					UserDeckStatus[deckStatusId].TotalDefense = uDeckStatus[id].DEFTOTAL;
					UserDeckStatus[deckStatusId].TotalHp = uDeckStatus[id].HPTOTAL;
					UserDeckStatus[deckStatusId].TotalCost = uDeckStatus[id].COSTTOTAL;
					UserDeckStatus[deckStatusId].BonusAttack = uDeckStatus[id].ATTBONUS;
					UserDeckStatus[deckStatusId].BonusDefense = uDeckStatus[id].DEFBONUS;
					UserDeckStatus[deckStatusId].BonusHp = uDeckStatus[id].HPBONUS;
				}
			}
		}
		return UserDeckStatus;
	}

	/// <summary>
	/// ローカルデータからデッキのステータスを１デッキ分取得する.
	/// </summary>
	/// <returns>The user deck status.</returns>
	/// <param name="deckId">デッキID.</param>
	public DeckStatus GetUserDeckStatus(int deckId){
		// The array is created lazily when no full load has happened; its other entries stay null
		// until GetUserDeckStatus() fills them.
		if(UserDeckStatus == null){
			UserDeckStatus = new DeckStatus[DeckMaxCount];
		}
			
		// deckId must lie in 1..DeckMaxCount, or the indexing throws IndexOutOfRangeException.
		// Only this entry is replaced, so bonuses already added to other decks remain.
		int deckStatusId = deckId - 1;
		UserDeckStatus[deckStatusId] = new DeckStatus();
		
		SqlCondition condition = new SqlCondition();
		condition.Where("DECK_ID", deckId);
		List<BrireFen.WebApi.U_DECK_STATUS> uDeckStatus = LocalDataController.GetData<BrireFen.WebApi.U_DECK_STATUS>(condition);
		
		// With no row the deck reports zeros; with several rows only the first is used.
		if(uDeckStatus == null || uDeckStatus.Count == 0){
			UserDeckStatus[deckStatusId].TotalAttack = 0;
			UserDeckStatus[deckStatusId].TotalDefense = 0;
			UserDeckStatus[deckStatusId].TotalHp = 0;
			UserDeckStatus[deckStatusId].TotalCost = 0;
			UserDeckStatus[deckStatusId].BonusAttack = 0;
			UserDeckStatus[deckStatusId].BonusDefense = 0;
			UserDeckStatus[deckStatusId].BonusHp = 0;
		}else{
			UserDeckStatus[deckStatusId].TotalAttack = uDeckStatus[0].ATTTOTAL;
			UserDeckStatus[deckStatusId].TotalDefense = uDeckStatus[0].DEFTOTAL;
			UserDeckStatus[deckStatusId].TotalHp = uDeckStatus[0].HPTOTAL;
			UserDeckStatus[deckStatusId].TotalCost = uDeckStatus[0].COSTTOTAL;
			UserDeckStatus[deckStatusId].BonusAttack = uDeckStatus[0].ATTBONUS;
			UserDeckStatus[deckStatusId].BonusDefense = uDeckStatus[0].DEFBONUS;
			UserDeckStatus[deckStatusId].BonusHp = uDeckStatus[0].HPBONUS;
		}

		return UserDeckStatus[deckStatusId];
	}

	/// <summary>
	/// クエスト補正含む全デッキのデッキステータスを取得します.
	/// </summary>
	/// <returns>The user deck status.</returns>
	public DeckStatus[] GetUserDeckStatusWithQuestCorrection(CharacterType[] questCharacterTypes){
		// The base totals are reloaded on every call, so the quest bonuses are added only once.
		GetUserDeckStatus();
		// A card array that is already loaded is reused as it is, not read again.
		if(UserDeckCardDatas == null){
			GetUserDeckCardData();
		}
		if(UserDeckStatus != null && UserDeckCardDatas != null){
			float bonus = 0;
			// A missing or unparsable setting falls back to 1, which makes every increase 0.
			if(!float.TryParse(CommonSetting.Get("CHARACTER_CARD_BONUS"), out bonus)){
				bonus = 1;
			}
			
			DeckCardData deckData = null;
			int attack = 0;
			int defense = 0;
			int hp = 0;
			
			for(int i = 0; i < UserDeckStatus.Length; ++i){
				attack = 0;
				defense = 0;
				hp = 0;
				
				// The status at index i is matched to the card data whose DeckId is i + 1; an
				// unmatched deck gets increases of 0.
				deckData = System.Array.Find(UserDeckCardDatas, delegate(DeckCardData data) {
					return data != null && data.DeckId == i + 1;
				});
				if(deckData != null){
					for(int j = 0; j < deckData.CardDatas.Length; ++j){
						// questCharacterTypes must not be null, because Array.Exists throws on a
						// null array. Only cards whose Type appears in it receive the bonus.
						if(deckData.CardDatas[j] != null && System.Array.Exists(questCharacterTypes, 
							delegate(CharacterType type) {
								return type == deckData.CardDatas[j].Type;
							})){
							
							// The increase is the floored boosted value minus the base. For
							// example, Attack 100 with a bonus of 1.5 gives 150 - 100 = 50.
							attack += Mathf.FloorToInt(deckData.CardDatas[j].Attack * bonus) - deckData.CardDatas[j].Attack;
							defense += Mathf.FloorToInt(deckData.CardDatas[j].Defense * bonus) - deckData.CardDatas[j].Defense;
							hp += Mathf.FloorToInt(deckData.CardDatas[j].Hp * bonus) - deckData.CardDatas[j].Hp;
						}
					}
				}
				
				// Each increase goes into both the Total and the Bonus field, so Total remains the
				// base plus every bonus.
				UserDeckStatus[i].TotalAttack += attack;
				UserDeckStatus[i].BonusAttack += attack;
				
				UserDeckStatus[i].TotalDefense += defense;
				UserDeckStatus[i].BonusDefense += defense;
				
				UserDeckStatus[i].TotalHp += hp;
				UserDeckStatus[i].BonusHp += hp;
			}
		}
		
		return UserDeckStatus;
	}
	/// <summary>
	/// ローカルデータからユーザーのデッキ情報を取得.
	/// </summary>
	/// <returns>The user deck data.</returns>
	public DeckData GetUserDeckData()
	{
		// データ初期化
		UserDeckData = new DeckData ();
		
		List<BrireFen.WebApi.U_STATUS> uStatuses = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
		// A missing status row is logged, and the deck data falls back to MainDeckId 0 and MaxCost
		// 0.
		if(uStatuses == null || uStatuses.Count == 0){
			Log4u.Log("DeckModel: ユーザー情報が取得できませんでした。", LogErrorLevel.ERROR);
			UserDeckData.MainDeckId = 0;
			UserDeckData.MaxCost = 0;
		}else{
			UserDeckData.MainDeckId = uStatuses[0].MAINDECKID;
			UserDeckData.MaxCost = uStatuses[0].CARDCOSTMAX;
		}

		return UserDeckData;
	}
	
	/// <summary>
	/// ローカルデータからユーザーのデッキカードを取得.
	/// </summary>
	/// <returns>The deck card data.</returns>
	public DeckCardData[] GetUserDeckCardData(){
		// A new array is built on each call. If either the deck table or the card list is empty,
		// all entries stay null, and CheckExistDeckLeaderCard then reports false.
		UserDeckCardDatas = new DeckCardData[DeckMaxCount];
		
		var deckDatas = LocalDataController.GetData<BrireFen.WebApi.U_DECK>();
		if(deckDatas == null || deckDatas.Count == 0){
			return UserDeckCardDatas;
		}
		
		List<UserCard> userCards = new CardModel().GetUserCardList();
		if(userCards == null || userCards.Count == 0){
			return UserDeckCardDatas;
		}
		
		// The deck rows become a map of deck id to order to row, and the cards become a map of
		// card id to card; duplicate keys make either conversion throw.
		var convertedDeckData = convertUserDeckDataList(deckDatas);
		var convertedUserCard = convertUserCardData(userCards);
		if(convertedDeckData != null && convertedUserCard != null){
			// When data exists, every deck 1..DeckMaxCount gets an entry with DeckCardMaxCount
			// slots. Slot j - 1 is filled only if DECK_ORDER j exists and its card id is among the
			// user's cards; otherwise the slot stays null.
			for(int i = 1; i <= DeckMaxCount; ++i){
				int index = i - 1;
				UserDeckCardDatas[index] = new DeckCardData();
				UserDeckCardDatas[index].DeckId = i;
				UserDeckCardDatas[index].CardDatas = new UserCard[DeckCardMaxCount];
				if(convertedDeckData.ContainsKey(i)){
					for(int j = 1; j <= DeckCardMaxCount; ++j){
						if(convertedDeckData[i].ContainsKey(j) &&
							convertedUserCard.ContainsKey(convertedDeckData[i][j].IDCARDID)){
							UserDeckCardDatas[index].CardDatas[j - 1] = convertedUserCard[convertedDeckData[i][j].IDCARDID];
						}
					}
				}
			}
		}
		
		return UserDeckCardDatas;
	}

	/// <summary>
	/// フレンドのリーダーカード情報を設定.
	/// </summary>
	/// <param name="friendCardData">フレンドのリーダーカードデータ.</param>
	/// <param name="questCharacterTypes">クエストで有効なキャラタイプ一覧.</param>
	public void SetFriendCardData(UserCard friendCardData, CharacterType[] questCharacterTypes){
		int attack = 0;
		int defense = 0;
		int hp = 0;
		
		// A null friend card leaves every status unchanged.
		if(friendCardData != null){
			float bonus = 0;
			if(!float.TryParse(CommonSetting.Get("BONUS_FRIEND_CARD"), out bonus)){
				bonus = 1;
			}
			// The friend bonus is measured from the card's base stats, in the same way as the
			// quest bonus.
			attack += Mathf.FloorToInt(friendCardData.Attack * bonus) - friendCardData.Attack;
			defense += Mathf.FloorToInt(friendCardData.Defense * bonus) - friendCardData.Defense;
			hp += Mathf.FloorToInt(friendCardData.Hp * bonus) - friendCardData.Hp;

			// Reset to 1 so that a card whose type does not match the quest types adds 0 in the
			// second step.
			bonus = 1;
			if(System.Array.Exists(questCharacterTypes, delegate(CharacterType type) {
				return type == friendCardData.Type;
			}))
			{
				if(!float.TryParse(CommonSetting.Get("CHARACTER_CARD_BONUS"), out bonus)){
					bonus = 1;
				}
			}
			
			// Both increases are taken from the base stats and added together, not compounded.
			// With Attack 100, a friend bonus of 1.5 and a character bonus of 2, the bonus is 50 +
			// 100 = 150 and TotalAttack grows by 250.
			attack += Mathf.FloorToInt(friendCardData.Attack * bonus) - friendCardData.Attack;
			defense += Mathf.FloorToInt(friendCardData.Defense * bonus) - friendCardData.Defense;
			hp += Mathf.FloorToInt(friendCardData.Hp * bonus) - friendCardData.Hp;

			// The friend card is added to every deck, in place. A second call without a reload
			// adds it again.
			if(UserDeckStatus != null){
				for(int i = 0; i < UserDeckStatus.Length; ++i){
					UserDeckStatus[i].TotalAttack += friendCardData.Attack + attack;
					UserDeckStatus[i].BonusAttack += attack;
					
					UserDeckStatus[i].TotalDefense += friendCardData.Defense + defense;
					UserDeckStatus[i].BonusDefense += defense;
					
					UserDeckStatus[i].TotalHp += friendCardData.Hp + hp;
					UserDeckStatus[i].BonusHp += hp;
				}
			}
        }
    }
	
	/// <summary>
	/// ユーザーのカード情報をカードIdをkeyにして保持するDictionaryに変換.
	/// </summary>
	/// <returns>The user card data.</returns>
	/// <param name="userCardList">ユーザーのカードリスト.</param>
	private Dictionary<int, UserCard> convertUserCardData(List<UserCard> userCardList){
		// A duplicate card Id makes Dictionary.Add throw ArgumentException.
		Dictionary<int, UserCard> convertedDictionary = new Dictionary<int, UserCard>();
		foreach(UserCard card in userCardList){
			convertedDictionary.Add(card.Id, card);
		}
		return convertedDictionary;
	}
	
	/// <summary>
	/// ユーザーのデッキ情報を階層構造(DECK_ID > DECK_ORDER)に変換.
	/// </summary>
	/// <returns>The user deck data list.</returns>
	/// <param name="userDeckList">ユーザーのデッキリスト.</param>
	private Dictionary<int, Dictionary<int, BrireFen.WebApi.U_DECK>> convertUserDeckDataList(List<BrireFen.WebApi.U_DECK> userDeckList){
		Dictionary<int, Dictionary<int, BrireFen.WebApi.U_DECK>> convertedDictionary = new Dictionary<int, Dictionary<int, BrireFen.WebApi.U_DECK>>();
		
		foreach(var deck in userDeckList){
			if(!convertedDictionary.ContainsKey(deck.DECKID)){
				// The inner map is created when the first row of each deck appears.
				convertedDictionary.Add(deck.DECKID, new Dictionary<int, BrireFen.WebApi.U_DECK>());
			}
			// A repeated DECKORDER within one deck makes Add throw ArgumentException.
			convertedDictionary[deck.DECKID].Add(deck.DECKORDER, deck);
		}
		
		return convertedDictionary;
	}
}
