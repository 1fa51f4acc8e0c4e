/*
 * Sends an exchange request for one exchange ID with the stored user ID, UUID and a fresh
 * transaction ID, then merges the returned tables into the in-memory game data and the local save.
 * Most table sections build a dictionary keyed by a string ID from the saved rows and the returned
 * rows, hand its values to copyParams and save the result; the order of the two loops decides
 * which side wins a duplicate key. Book ownership is derived from the merged card list, so the
 * card section has to run before the book section. Result flags, an error code and an error
 * message are written to shared exchange fields that are cleared at the start of every response.
 */
using System.Collections.Generic;
public class ExecExchangeAPI : MC_ApiBase
{
	private int nUserId;
	private string sUuid = string.Empty;
	/// <summary>
	/// nExchangeId and nGivenLimit are only sent as request parameters and are not kept in fields.
	/// </summary>
	public ExecExchangeAPI(int nExchangeId, int nGivenLimit,MC_ApiBase.OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		this.onConnected = onSuccess;
		// The transaction ID needs nUserId and sUuid assigned first; int.Parse above throws on a
		// non-numeric configured user ID.
		this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
		this.wwwUnit.addParam("USER_ID", this.nUserId);
		this.wwwUnit.addParam("UUID", this.sUuid);
		this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
		this.wwwUnit.addParam("EXCHANGE_ID", nExchangeId);
		this.wwwUnit.addParam("GIVEN_LIMIT", nGivenLimit);
		this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/exchange" + this.phpName;
	}
	public override void onCompleted(UnityEngine.WWW www)
	{
		// These three fields are reset before the error check, so after an error response callers
		// see 0, 0 and an empty message rather than values from an earlier exchange.
		Singleton<MC_GameMaster>.getInstance.nExchangeErrCode = 0;
		Singleton<MC_GameMaster>.getInstance.nExchangeIsGivePresent = 0;
		Singleton<MC_GameMaster>.getInstance.sExchangeErrMsg = string.Empty;
		// An error response returns here with ERROR state and no callback, leaving all local data
		// untouched.
		if (base.isError(www, true))
		{
			this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}
		MC_User.SetU_Status(this.dicJson);
		// dicL_CARD is reused as the raw table holder for every section below, not just cards; the
		// initial empty dictionary is replaced before any read.
		Dictionary<string, object> dicL_CARD = new Dictionary<string, object>();
		if(this.dicJson.ContainsKey("L_CARD") == true)
		{
			dicL_CARD = (Dictionary<string, object>)this.dicJson["L_CARD"];
			if(dicL_CARD.Count > 0)
			{
				Dictionary<string, L_CARD> dicCard = new Dictionary<string, L_CARD>();
				// The saved cards and the returned cards are each copied into new lists, and the
				// saved ones are read before setParams, so the merge has both sides in hand.
				List<L_CARD> listCardLocal = new List<L_CARD>(Singleton<MC_LocalData>.getInstance.loadData<L_CARD>());
				Singleton<MC_GameData>.getInstance.setParams<L_CARD>((Dictionary<string, object>)dicL_CARD , false);
				List<L_CARD> listCardAPI = new List<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
				
				// Local entries go in first, then returned ones overwrite them, so for a duplicate ID
				// the returned record wins. Example: local ID 10 with count 1 and returned ID 10
				// with count 2 keep count 2.
				for(int i = 0 ; i < listCardLocal.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardLocal[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardLocal[i].ID.ToString() , listCardLocal[i]);
					}
				}
				
				for(int i = 0 ; i < listCardAPI.Count ; i++)
				{
					dicCard[listCardAPI[i].ID.ToString()] = listCardAPI[i];
				}
				
				listCardLocal = null;
				listCardAPI = null;
				
				List<L_CARD> listData = new List<L_CARD>();
				
				foreach(L_CARD data in dicCard.Values)
				{
					if(listData != null)
					{
						listData.Add(data);
					}
				}
				
				// The merged values go through copyParams and listL_Card is saved afterwards;
				// dicL_Card is set to the same merge dictionary, keyed by ID string, so lookups by
				// ID match the merged set.
				Singleton<MC_GameData>.getInstance.copyParams<L_CARD>(listData);
				Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
				Singleton<MC_GameData>.getInstance.dicL_Card = dicCard;
			}
		}
		
		if(this.dicJson.ContainsKey("L_BOOK") == true)
		{
			// L_BOOK is read after the card section has already updated listL_Card, which the
			// ownership check below depends on.
			dicL_CARD = (Dictionary<string, object>)this.dicJson["L_BOOK"];
			if(dicL_CARD.Count > 0)
			{
				Dictionary<string, L_BOOK> dicCard = new Dictionary<string, L_BOOK>();
				List<L_BOOK> listCardLocal = new List<L_BOOK>(Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>());
				Singleton<MC_GameData>.getInstance.setParams<L_BOOK>((Dictionary<string, object>)dicL_CARD , false);
				List<L_BOOK> listCardAPI = new List<L_BOOK>(Singleton<MC_GameData>.getInstance.listL_Book);
				
				// Book is keyed by CARD_ID, and local entries take priority.
				for(int i = 0 ; i < listCardLocal.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardLocal[i].CARD_ID.ToString()) == false)
					{
						dicCard.Add(listCardLocal[i].CARD_ID.ToString() , listCardLocal[i]);
					}
				}
				
				for(int i = 0 ; i < listCardAPI.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardAPI[i].CARD_ID.ToString()) == false)
					{
						dicCard.Add(listCardAPI[i].CARD_ID.ToString() , listCardAPI[i]);
					}
				}
				
				listCardLocal = null;
				listCardAPI = null;
				
				List<L_BOOK> listData = new List<L_BOOK>();
				
				foreach(L_BOOK data in dicCard.Values)
				{
					// A book row is marked owned (OWN_TYPE 1) when any card in listL_Card shares
					// its CARD_ID; the search stops at the first match, and rows without a match
					// keep whatever OWN_TYPE they had.
					if(listData != null)
					{
						foreach(L_CARD card in Singleton<MC_GameData>.getInstance.listL_Card)
						{
							if(data.CARD_ID == card.CARD_ID)
							{
								data.OWN_TYPE = 1;
								break;
							}
						}

						listData.Add(data);
					}
				}
				
				Singleton<MC_GameData>.getInstance.copyParams<L_BOOK>(listData);
				Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(Singleton<MC_GameData>.getInstance.listL_Book);
			}
		}
		
		if(this.dicJson.ContainsKey("L_USER_AVATAR_BOOK") == true)
		{
			dicL_CARD = (Dictionary<string, object>)this.dicJson["L_USER_AVATAR_BOOK"];
			if(dicL_CARD.Count > 0)
			{
				Dictionary<string, L_USER_AVATAR_BOOK> dicCard = new Dictionary<string, L_USER_AVATAR_BOOK>();
				List<L_USER_AVATAR_BOOK> listCardLocal = new List<L_USER_AVATAR_BOOK>(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>());
				Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)dicL_CARD, false);
				List<L_USER_AVATAR_BOOK> listCardAPI = new List<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
				
				// Avatar books are keyed by ID with saved rows added first, so a saved row wins
				// over a returned one with the same ID.
				for(int i = 0 ; i < listCardLocal.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardLocal[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardLocal[i].ID.ToString() , listCardLocal[i]);
					}
				}
				
				for(int i = 0 ; i < listCardAPI.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardAPI[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardAPI[i].ID.ToString() , listCardAPI[i]);
					}
				}
				
				listCardLocal = null;
				listCardAPI = null;
				
				List<L_USER_AVATAR_BOOK> listData = new List<L_USER_AVATAR_BOOK>();
				
				foreach(L_USER_AVATAR_BOOK data in dicCard.Values)
				{
					if(listData != null)
					{
						listData.Add(data);
					}
				}
				
				Singleton<MC_GameData>.getInstance.copyParams<L_USER_AVATAR_BOOK>(listData);
				Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
			}
		}
		
		if(this.dicJson.ContainsKey("L_USER_AVATAR_ITEM") == true)
		{
			dicL_CARD = (Dictionary<string, object>)this.dicJson["L_USER_AVATAR_ITEM"];
			if(dicL_CARD.Count > 0)
			{
				Dictionary<string, L_USER_AVATAR_ITEM> dicCard = new Dictionary<string, L_USER_AVATAR_ITEM>();
				List<L_USER_AVATAR_ITEM> listCardLocal = new List<L_USER_AVATAR_ITEM>(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>());
				Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)dicL_CARD, false);
				List<L_USER_AVATAR_ITEM> listCardAPI = new List<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
				
				for(int i = 0 ; i < listCardLocal.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardLocal[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardLocal[i].ID.ToString() , listCardLocal[i]);
					}
				}
				
				// Saved avatar items win duplicates here too. Each returned item is also added to
				// dicL_UserAvatarItem if its ID is missing there; an existing entry for that ID is
				// not replaced.
				for(int i = 0 ; i < listCardAPI.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardAPI[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardAPI[i].ID.ToString() , listCardAPI[i]);
					}

					if(Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(listCardAPI[i].ID.ToString()) == false)
					{
						Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.Add(listCardAPI[i].ID.ToString() , listCardAPI[i]);
					}
				}
				
				listCardLocal = null;
				listCardAPI = null;
				
				List<L_USER_AVATAR_ITEM> listData = new List<L_USER_AVATAR_ITEM>();
				
				foreach(L_USER_AVATAR_ITEM data in dicCard.Values)
				{
					if(listData != null)
					{
						listData.Add(data);
					}
				}
				
				// Unlike dicL_Card, dicL_UserAvatarItem is not rebuilt from the merge, so it only
				// gains the returned IDs it lacked in the loop above.
				Singleton<MC_GameData>.getInstance.copyParams<L_USER_AVATAR_ITEM>(listData);
				Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
			}
		}
		
		if(this.dicJson.ContainsKey("L_USER_AVATAR_MATERIAL") == true)
		{
			dicL_CARD = (Dictionary<string, object>)this.dicJson["L_USER_AVATAR_MATERIAL"];
			if(dicL_CARD.Count > 0)
			{
				Dictionary<string, L_USER_AVATAR_MATERIAL> dicCard = new Dictionary<string, L_USER_AVATAR_MATERIAL>();
				List<L_USER_AVATAR_MATERIAL> listCardLocal = new List<L_USER_AVATAR_MATERIAL>(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>());
				Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>((Dictionary<string, object>)dicL_CARD, false);
				List<L_USER_AVATAR_MATERIAL> listCardAPI = new List<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);
				
				// Materials and backgrounds add returned entries first, so here the server record
				// replaces the local one for the same key, the reverse of book.
				for(int i = 0 ; i < listCardAPI.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardAPI[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardAPI[i].ID.ToString() , listCardAPI[i]);
					}
				}

				for(int i = 0 ; i < listCardLocal.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardLocal[i].ID.ToString()) == false)
					{
						dicCard.Add(listCardLocal[i].ID.ToString() , listCardLocal[i]);
					}
				}
				
				listCardLocal = null;
				listCardAPI = null;
				
				List<L_USER_AVATAR_MATERIAL> listData = new List<L_USER_AVATAR_MATERIAL>();
				
				foreach(L_USER_AVATAR_MATERIAL data in dicCard.Values)
				{
					if(listData != null)
					{
						listData.Add(data);
					}
				}
				
				Singleton<MC_GameData>.getInstance.copyParams<L_USER_AVATAR_MATERIAL>(listData);
				Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);
			}
		}
		
		if(this.dicJson.ContainsKey("BG_LIST") == true)
		{
			dicL_CARD = (Dictionary<string, object>)this.dicJson["BG_LIST"];
			if(dicL_CARD.Count > 0)
			{
				Dictionary<string, U_BACKGROUND> dicCard = new Dictionary<string, U_BACKGROUND>();
				List<U_BACKGROUND> listCardLocal = new List<U_BACKGROUND>(Singleton<MC_LocalData>.getInstance.loadData<U_BACKGROUND>());
					
					Singleton<MC_GameData>.getInstance.setParams<U_BACKGROUND>((Dictionary<string, object>)dicL_CARD, false);
				List<U_BACKGROUND> listCardAPI = new List<U_BACKGROUND>(Singleton<MC_GameData>.getInstance.listU_Bg);
				
				for(int i = 0 ; i < listCardAPI.Count ; i++)
				{
					if(dicCard.ContainsKey(listCardAPI[i].BG_ID.ToString()) == false)
					{
						dicCard.Add(listCardAPI[i].BG_ID.ToString() , listCardAPI[i]);
					}
				}
					
					// Example: a saved BG_ID 4 and a returned BG_ID 4 leave only the returned row,
					// while a saved BG_ID 9 absent from the response is still kept.
					for(int i = 0 ; i < listCardLocal.Count ; i++)
					{
						if(dicCard.ContainsKey(listCardLocal[i].BG_ID.ToString()) == false)
						{
							dicCard.Add(listCardLocal[i].BG_ID.ToString() , listCardLocal[i]);
						}
					}
				
				listCardLocal = null;
				listCardAPI = null;
				
				List<U_BACKGROUND> listData = new List<U_BACKGROUND>();
				
				foreach(U_BACKGROUND data in dicCard.Values)
				{
					// Null rows from the dictionary are left out of the list handed to copyParams.
					if(data != null)
					{
						listData.Add(data);
					}
				}
				
				Singleton<MC_GameData>.getInstance.copyParams<U_BACKGROUND>(listData);
				Singleton<MC_LocalData>.getInstance.saveData<U_BACKGROUND>(Singleton<MC_GameData>.getInstance.listU_Bg);
			}
		}

		if(this.dicJson.ContainsKey("L_ITEM_LIST") == true)
		{
			// Item counts: returned items replace local rows with the same ITEM_ID; others are appended.
			List<L_ITEM_LIST> listData = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>();
			Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)this.dicJson["L_ITEM_LIST"], false);
			// The returned rows alone are saved first; the merged list is saved again at the end
			// of this section.
			Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i++)
			{
				bool bFound = false;
				// The inner loop has no break, so each saved row with that ITEM_ID is replaced.
				// Example: saved ITEM_ID 5 and returned ITEM_ID 5 leave the returned row in place;
				// a returned ITEM_ID 6 with no saved row is appended.
				for (int j = 0; j < listData.Count; j++)
				{
					if (listData[j].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[i].ITEM_ID)
					{
						listData[j] = Singleton<MC_GameData>.getInstance.listL_ItemList[i];
						bFound = true;
					}
				}
				if (!bFound)
				{
					listData.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[i]);
				}
			}
			Singleton<MC_GameData>.getInstance.listL_ItemList = listData;
			Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(listData);
		}
		// Delete lists are applied only when the key exists and is non-null; they are stored and
		// saved as returned, without merging.
		if(this.dicJson.ContainsKey("DELETE_CARD_ID_LIST") == true)
		{
			if(this.dicJson["DELETE_CARD_ID_LIST"] != null)
			{
				Singleton<MC_GameData>.getInstance.setParams<DELETE_CARD_ID_LIST> ((Dictionary<string, object>)this.dicJson["DELETE_CARD_ID_LIST"] , false );
				Singleton<MC_LocalData>.getInstance.saveData<DELETE_CARD_ID_LIST> (Singleton<MC_GameData>.getInstance.listDeleteCardIdList);
			}
		}
		
		if(this.dicJson.ContainsKey("DELETE_AVATAR_ITEM_ID_LIST") == true)
		{
			if(this.dicJson["DELETE_AVATAR_ITEM_ID_LIST"] != null)
			{
				Singleton<MC_GameData>.getInstance.setParams<DELETE_AVATAR_ITEM_ID_LIST> ((Dictionary<string, object>)this.dicJson["DELETE_AVATAR_ITEM_ID_LIST"] , false );
				Singleton<MC_LocalData>.getInstance.saveData<DELETE_AVATAR_ITEM_ID_LIST> (Singleton<MC_GameData>.getInstance.listDeleteAvatarItemIdList);
			}
		}

		if(this.dicJson.ContainsKey("IS_GIVE_PRESENT") == true)
		{
			if(this.dicJson["IS_GIVE_PRESENT"] != null)
			{
				// int.Parse on ToString accepts the value whether it arrives as an integer or as a
				// numeric string, but throws on non-numeric text; the error code below is read the
				// same way.
				Singleton<MC_GameMaster>.getInstance.nExchangeIsGivePresent = int.Parse(this.dicJson["IS_GIVE_PRESENT"].ToString());
			}
		}

		if(this.dicJson.ContainsKey("ERR_CODE") == true)
		{
			if(this.dicJson["ERR_CODE"] != null)
			{
				// The error code only sets nExchangeErrCode; it does not change the path below, so
				// the callback still runs and the state still becomes COMPLETE.
				Singleton<MC_GameMaster>.getInstance.nExchangeErrCode = int.Parse(this.dicJson["ERR_CODE"].ToString());
			}
		}

		if(this.dicJson.ContainsKey("ERR_MSG") == true)
		{
			if(this.dicJson["ERR_MSG"] != null)
			{
				// The cast assumes ERR_MSG is a string; a non-null value of any other type throws
				// InvalidCastException.
				Singleton<MC_GameMaster>.getInstance.sExchangeErrMsg = (string)this.dicJson["ERR_MSG"];
			}
		}

		// true is passed only when the transfer state is DONE; the state becomes COMPLETE either
		// way, after the callback returns.
		if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
		{
			this.onConnected(true);
		}
		else
		{
			this.onConnected(false);
		}
		
		this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
		return;
	}
}
