/*
 * Sends a box gacha draw request built from the stored user ID, UUID and a fresh transaction ID,
 * then folds the server response into the in-memory game data and the local save. onCompleted
 * merges each returned table with the locally saved rows: cards, avatar items and avatar books are
 * appended, materials and item counts replace rows with a matching ID, and book rows are flagged
 * as owned when a merged card shares their CARD_ID. Single values such as the error code, ticket
 * rank count and next-box dialog flag go to shared singletons. The callback runs with the transfer
 * state only after all merges are saved, and the API state is set last.
 */
using System;
using System.Collections.Generic;
public class ExecBoxGachaAPI : MC_ApiBase
{
	private int nUserId;
	private int nGachaId;
	/// <summary>
	/// nGivenLimit and nTicket are kept only to be sent as GIVEN_LIMIT and TICKET_COUNT;
	/// onCompleted does not read them.
	/// </summary>
	private int nGivenLimit;
	private int nTicket;
	private string sUuid = string.Empty;
	public ExecBoxGachaAPI(int nGachaId ,int nGivenLimit , int nTicket ,MC_ApiBase.OnSuccess onSuccess)
	{
		// int.Parse throws if the configured user ID is not numeric, so the config must hold a
		// numeric ID before this request is built.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		this.nGachaId = nGachaId;
		this.nGivenLimit = nGivenLimit;
		this.nTicket = nTicket;
		this.onConnected = onSuccess;
		// The transaction ID is derived from the user ID and UUID read just above, so those two
		// assignments must come first.
		this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
		this.wwwUnit.addParam("USER_ID", this.nUserId);
		this.wwwUnit.addParam("UUID", this.sUuid);
		this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
		this.wwwUnit.addParam("BOX_GACHA_ID", this.nGachaId);
		this.wwwUnit.addParam("GIVEN_LIMIT", this.nGivenLimit);
		this.wwwUnit.addParam("TICKET_COUNT", this.nTicket);
		this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/gacha/" + this.phpName;
	}
	public override void onCompleted(UnityEngine.WWW www)
	{
		// On an error response the method returns before touching any data and without invoking
		// the callback; only the state is set to ERROR.
		if (base.isError(www, true))
		{
			this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}
		MC_User.SetU_Status(this.dicJson);
		// Local cards are loaded before setParams and the first saveData, so the rows saved
		// earlier are still in hand for the merge below.
		List <L_CARD> listL_CARD_LOCAL = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null , MC_LocalData.E_CONDITION.AND);
		Singleton<MC_GameData>.getInstance.setParams<L_CARD>((Dictionary<string ,object>)this.dicJson["L_CARD"] , false);
		// At this point only the rows from this response are saved; the merged list is saved again
		// after the loop.
		Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
		for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++)
		{
			// Returned cards are appended without an ID check, while dicL_Card only gains IDs it
			// lacks, so an existing dictionary entry is kept for a repeated ID.
			listL_CARD_LOCAL.Add(Singleton<MC_GameData>.getInstance.listL_Card[i]);
			if (Singleton<MC_GameData>.getInstance.dicL_Card.ContainsKey(Singleton<MC_GameData>.getInstance.listL_Card[i].ID.ToString()) == false)
			{
				Singleton<MC_GameData>.getInstance.dicL_Card.Add(Singleton<MC_GameData>.getInstance.listL_Card[i].ID.ToString(), Singleton<MC_GameData>.getInstance.listL_Card[i]);
			}
		}
		// lCard is assigned before listL_Card is swapped to the merged list, so it holds only the
		// cards from this response.
		Singleton<MC_GameMaster>.getInstance.lCard = Singleton<MC_GameData>.getInstance.listL_Card;
		Singleton<MC_GameData>.getInstance.listL_Card = listL_CARD_LOCAL;
		Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(listL_CARD_LOCAL);
		List<L_BOOK> listL_BOOK_LOCAL = Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>(null , MC_LocalData.E_CONDITION.AND);
		// Marks every local book row as owned (OWN_TYPE 1) when any card in the merged list has
		// the same CARD_ID; for example a card with CARD_ID 7 sets OWN_TYPE on each book row with
		// CARD_ID 7. Rows are never reset to another value here.
		for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++)
		{
			for (int j = 0; j < listL_BOOK_LOCAL.Count; j++)
			{
				if (Singleton<MC_GameData>.getInstance.listL_Card[i].CARD_ID == listL_BOOK_LOCAL[j].CARD_ID)
				{
					listL_BOOK_LOCAL[j].OWN_TYPE = 1;
				}
			}
		}
		Singleton<MC_GameData>.getInstance.listL_Book = listL_BOOK_LOCAL;
		Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(listL_BOOK_LOCAL);
		// The three avatar keys are read through the indexer with no ContainsKey check, unlike the
		// flag keys further down; a null or empty table skips its whole section.
		Dictionary<string, object> dicL_USER_AVATAR_ITEM = (Dictionary<string, object>)this.dicJson["L_USER_AVATAR_ITEM"];
		if (dicL_USER_AVATAR_ITEM != null && dicL_USER_AVATAR_ITEM.Count > 0)
		{
			List<L_USER_AVATAR_ITEM> listL_USER_AVATAR_ITEM_LOCAL = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null , MC_LocalData.E_CONDITION.AND);
			Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)this.dicJson["L_USER_AVATAR_ITEM"] , false);
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
			UnityEngine.Debug.Log(listL_USER_AVATAR_ITEM_LOCAL.Count);
			UnityEngine.Debug.Log(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count);
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count; i++)
			{
				listL_USER_AVATAR_ITEM_LOCAL.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
				if (Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID.ToString()) == false)
				{
					Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID.ToString(), Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
				}
			}
			Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = listL_USER_AVATAR_ITEM_LOCAL;
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(listL_USER_AVATAR_ITEM_LOCAL);
		}
		Dictionary<string , Object> dicL_USER_AVATAR_BOOK = (Dictionary<string , Object>)this.dicJson["L_USER_AVATAR_BOOK"];
		if (dicL_USER_AVATAR_BOOK != null && dicL_USER_AVATAR_BOOK.Count > 0)
		{
			List<L_USER_AVATAR_BOOK> listL_USER_AVATAR_BOOK_Local = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null , MC_LocalData.E_CONDITION.AND);
			Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)this.dicJson["L_USER_AVATAR_BOOK"] , false);
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count; i++)
			{
				listL_USER_AVATAR_BOOK_Local.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i]);
				// This dictionary is keyed by AVATAR_ITEM_ID, not ID, so when two book rows share
				// one avatar item only the first stays in dicL_UserAvatarBook.
				if (Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.ContainsKey(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i].AVATAR_ITEM_ID.ToString()) == false)
				{
					Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i].AVATAR_ITEM_ID.ToString(), Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i]);
				}
			}
			Singleton<MC_GameData>.getInstance.listL_UserAvatarBook = listL_USER_AVATAR_BOOK_Local;
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(listL_USER_AVATAR_BOOK_Local);
		}
		
		Dictionary<string , Object> dicL_USER_AVATAR_MATERIAL = (Dictionary<string , Object>)this.dicJson["L_USER_AVATAR_MATERIAL"];
		if (dicL_USER_AVATAR_MATERIAL != null && dicL_USER_AVATAR_MATERIAL.Count > 0)
		{
			List<L_USER_AVATAR_MATERIAL> listL_USER_AVATAR_MATERIAL_LOCAL = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(null, MC_LocalData.E_CONDITION.AND);
			Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>((Dictionary<string, object>)this.dicJson["L_USER_AVATAR_MATERIAL"], false);
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);

			// Each returned material replaces the first local row with the same MATERIAL_ID and
			// stops searching; if none matches it is appended. Example: a local row with
			// MATERIAL_ID 3 and a returned row with MATERIAL_ID 3 leave only the returned row in
			// that slot.
			bool bIsMatch = false;
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count; i++)
			{
				bIsMatch = false;
				for (int j = 0; j < listL_USER_AVATAR_MATERIAL_LOCAL.Count; j++)
				{
					if (Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i].MATERIAL_ID == listL_USER_AVATAR_MATERIAL_LOCAL[j].MATERIAL_ID)
					{
						listL_USER_AVATAR_MATERIAL_LOCAL[j] = Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i];
						bIsMatch = true;
						break;
					}
				}
				if (!bIsMatch)
				{
					listL_USER_AVATAR_MATERIAL_LOCAL.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i]);
				}
			}



			// As in the other sections, listL_UserAvatarMaterial and the saved data both get the
			// merged list.
			Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial = listL_USER_AVATAR_MATERIAL_LOCAL;
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(listL_USER_AVATAR_MATERIAL_LOCAL);
		}
		
		// ID_LIST and ITEM_ID_LIST are taken and saved on every successful response, with no merge
		// against local data.
		Singleton<MC_GameData>.getInstance.setParams<ID_LIST>((Dictionary<string, object>)this.dicJson["ID_LIST"] , false);
		Singleton<MC_LocalData>.getInstance.saveData<ID_LIST>(Singleton<MC_GameData>.getInstance.listIdList);

		Singleton<MC_GameData>.getInstance.setParams<ITEM_ID_LIST>((Dictionary<string, object>)this.dicJson["ITEM_ID_LIST"] , false);
		Singleton<MC_LocalData>.getInstance.saveData<ITEM_ID_LIST>(Singleton<MC_GameData>.getInstance.listItemIdList);

		// The cast through long matches a value boxed as long; unboxing a boxed long straight to
		// int would throw InvalidCastException.
		Singleton<MC_Config>.getInstance.ERR_CODE = (int)((long)this.dicJson["ERR_CODE"]);

		// When the key is present but null the rank count is reset to 0; when the key is absent
		// the previous value is left unchanged. The dialog flag below follows the same rule.
		if(this.dicJson.ContainsKey("L_CONFIRM_BOX_GACHA_TICKET"))
		{
			if(this.dicJson["L_CONFIRM_BOX_GACHA_TICKET"] != null)
			{
				Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount = (int)((long)this.dicJson["L_CONFIRM_BOX_GACHA_TICKET"]);
			}
			else
			{
				Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount = 0;
			}
		}

		if(this.dicJson.ContainsKey("NEXT_BOX_DIALOG_FLAG"))
		{
			if(this.dicJson["NEXT_BOX_DIALOG_FLAG"] != null)
			{
				Singleton<MC_GameMaster>.getInstance.nNextBoxDialogFlag = (int)((long)this.dicJson["NEXT_BOX_DIALOG_FLAG"]);
			}
			else
			{
				Singleton<MC_GameMaster>.getInstance.nNextBoxDialogFlag = 0;
			}
		}
		
		// Item counts replace local rows with a matching ITEM_ID; returned items with no
		// local row are appended to the merged list.
		if(this.dicJson.ContainsKey("L_ITEM_LIST"))
		{
			List<L_ITEM_LIST> listL_ITEM_LIST_LOCAL = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(null , MC_LocalData.E_CONDITION.AND);
			Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)this.dicJson["L_ITEM_LIST"], false);
			Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i++)
			{
				bool bItemMatch = false;
				// The inner loop does not break, so every local row with this ITEM_ID is replaced,
				// not just the first.
				for (int j = 0; j < listL_ITEM_LIST_LOCAL.Count; j++)
				{
					if (listL_ITEM_LIST_LOCAL[j].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[i].ITEM_ID)
					{
						listL_ITEM_LIST_LOCAL[j] = Singleton<MC_GameData>.getInstance.listL_ItemList[i];
						bItemMatch = true;
					}
				}
				if (!bItemMatch)
				{
					listL_ITEM_LIST_LOCAL.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[i]);
				}
			}
			Singleton<MC_GameData>.getInstance.listL_ItemList = listL_ITEM_LIST_LOCAL;
			Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(listL_ITEM_LIST_LOCAL);
		}

		// The callback gets true only when the transfer state is DONE; the state is set to
		// COMPLETE either way, after the callback returns.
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
