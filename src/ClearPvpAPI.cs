/*
 * Sends the result of a finished PVP battle to the server and merges the reply into the client's
 * in-memory game data and local storage. The constructor gets the user ID, UUID and a new
 * transaction ID from the config and API manager singletons. It adds them, the deck, the player
 * and the temporary PVP log, deck, user and status records as request parameters, and sets the URL
 * under the "/pvp" path. onCompleted handles the response: it merges cards, book ownership,
 * avatars, avatar items, avatar book entries and avatar materials into the stored lists, records
 * the PVP result, status snapshots and holding state, then reports to the callback. The error
 * check must run first because every later step reads dicJson.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ClearPvpAPI : MC_ApiBase
{
	/// <summary>
	/// Numeric user ID parsed from the config's string value in the constructor; it is sent as
	/// USER_ID and is also used to build the transaction ID.
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Device UUID from the config, sent as UUID and combined with nUserId to build the transaction
	/// ID.
	/// </summary>
	private string sUuid = string.Empty;

    /// <summary>
    /// onSuccess is stored as onConnected and is called only from onCompleted, after the response
    /// has been applied. It gets true when the transfer unit reports DONE and false otherwise.
    /// </summary>
    public ClearPvpAPI(int nDeckId, int nPlayerId, List<L_TEMP_PVP_LOG> listTempPvpLog, List<L_TEMP_PVP_DECK> listTempPvpDeck, List<L_TEMP_PVP_USER> listTempPvpUser, L_TEMP_PVP_STATUS cTempPvpStatus, OnSuccess onSuccess)
	{
    	// int.Parse throws a FormatException when the configured user ID is empty or not numeric,
    	// so the request is never built in that case.
    	nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		this.sUuid = Singleton<MC_Config>.getInstance.sUuId;

		this.onConnected = onSuccess;
        // The API manager builds the transaction ID from this user and UUID. It has to exist
        // before it is added as the TRANSACTIONID parameter below.
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("DECK_ID", nDeckId);
        wwwUnit.addParam("PLAYER_ID", nPlayerId);

        // The temporary PVP records are handed to wwwUnit.addParam as lists or objects, and
        // addParam decides how they are serialized.
        wwwUnit.addParam("L_TEMP_PVP_USER", listTempPvpUser);
        wwwUnit.addParam("L_TEMP_PVP_DECK", listTempPvpDeck);
        wwwUnit.addParam("L_TEMP_PVP_LOG", listTempPvpLog);
        wwwUnit.addParam("L_TEMP_PVP_STATUS", cTempPvpStatus);
        // phpName comes from the base class and is appended after the "/pvp" segment of the
        // configured API root.
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/pvp" + phpName;
    }
    public override void onCompleted(WWW www)
    {
        //エラーだったら、、、
        if (isError(www))
        {
            //CONNECT STATE STOP
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            // On error the state becomes ERROR and the method returns without calling onConnected,
            // so the caller gets no callback and nothing stored is changed.
            return;
        }

        //新カード対応
        List<L_CARD> listLCard = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null);
        // listL_Card is first overwritten with only the cards in this response. When the
        // conversion yields null, the check below skips every card and book update.
        Singleton<MC_GameData>.getInstance.listL_Card = MC_Master.convartClass_fromDics<L_CARD>((Dictionary<string, object>)(dicJson["L_CARD"]));
        if(Singleton<MC_GameData>.getInstance.listL_Card != null)
        {
            for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++)
            {
                // Each returned card is appended to the stored list with no duplicate check.
                // dicL_Card only gains IDs it does not already have, so an ID that is already
                // present keeps its earlier entry in the dictionary.
                listLCard.Add(Singleton<MC_GameData>.getInstance.listL_Card[i]);
                if (!Singleton<MC_GameData>.getInstance.dicL_Card.ContainsKey(Singleton<MC_GameData>.getInstance.listL_Card[i].ID.ToString()))
                {
                    Singleton<MC_GameData>.getInstance.dicL_Card.Add(Singleton<MC_GameData>.getInstance.listL_Card[i].ID.ToString()
                        , Singleton<MC_GameData>.getInstance.listL_Card[i]);
                }
            }

            // After the loop, listL_Card changes from the response-only list to the stored cards
            // plus the new ones, and that merged list is saved.
            Singleton<MC_GameData>.getInstance.listL_Card = listLCard;
            Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(listLCard);

            //図鑑情報
            List<L_BOOK> listData = Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>(null);
            // Every book row whose CARD_ID matches any card in the merged list is set to OWN_TYPE
            // 1, and no row is reset here. For example, with cards holding CARD_IDs 10 and 12 and
            // book rows 10, 11 and 12, rows 10 and 12 become 1 and row 11 keeps its value.
            for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++)
            {
                for (int j = 0; j < listData.Count; j++)
                {
                    if (Singleton<MC_GameData>.getInstance.listL_Card[i].CARD_ID == listData[j].CARD_ID)
                    {
                        listData[j].OWN_TYPE = 1;
                    }
                }
            }
            Singleton<MC_GameData>.getInstance.listL_Book = listData;
            Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(listData);
        }
        //新コスチューム対応
        Singleton<MC_GameMaster>.getInstance.listU_Avatar = MC_Master.convartClass_fromDics<L_USER_AVATAR>((Dictionary<string, object>)dicJson["L_USER_AVATAR"]);
        // Avatars are appended and saved only when the response converts to a non-null, non-empty
        // list.
        if (Singleton<MC_GameMaster>.getInstance.listU_Avatar != null && 0 < Singleton<MC_GameMaster>.getInstance.listU_Avatar.Count)
            {
                Singleton<MC_GameData>.getInstance.listL_UserAvatar.AddRange(Singleton<MC_GameMaster>.getInstance.listU_Avatar);
                Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR>(Singleton<MC_GameData>.getInstance.listL_UserAvatar);
            }

        // The stored items are loaded before setParams replaces listL_UserAvatarItem with the
        // response rows and before the next save writes those rows. nDatasItem therefore holds the
        // earlier rows to merge into.
        List<L_USER_AVATAR_ITEM> nDatasItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null);
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)(dicJson["L_USER_AVATAR_ITEM"]));
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);

        //新コスチューム対応
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count; i++)
        {
            // As with cards, items are appended with no duplicate check on the list, and
            // dicL_UserAvatarItem only gains IDs it lacks.
            nDatasItem.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
            if (!Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID.ToString()))
            {
                Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID.ToString()
                    , Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
            }
        }

        // The merged list replaces the response-only list in game data and overwrites the save
        // made just above.
        Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = nDatasItem;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(nDatasItem);

        // Book entries follow the same sequence as items: load, replace, save, append, then save
        // again. The dictionary here is keyed by AVATAR_ITEM_ID instead of ID.
        List<L_USER_AVATAR_BOOK> nDatasBook = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null);
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)(dicJson["L_USER_AVATAR_BOOK"]));
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count; i++)
        {
            nDatasBook.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i]);
            if (!Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.ContainsKey(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i].AVATAR_ITEM_ID.ToString()))
            {
                Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i].AVATAR_ITEM_ID.ToString()
                    , Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i]);
            }
        }

        Singleton<MC_GameData>.getInstance.listL_UserAvatarBook = nDatasBook;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(nDatasBook);
        
        List<L_USER_AVATAR_MATERIAL> nDatas = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(null);
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>((Dictionary<string, object>)(dicJson["L_USER_AVATAR_MATERIAL"]));
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);

        bool bExs = false;
        // Materials are merged by MATERIAL_ID. A returned row replaces the first stored row with
        // the same ID, and the break ends the search; a row with no match is appended. For
        // example, stored IDs 1 and 2 with returned IDs 2 and 3 give 1, the new 2, and 3.
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count; i++)
        {
            // bExs is reset for each returned row, so a match for one row does not cause a later
            // unmatched row to be skipped.
            bExs = false;
            for (int j = 0; j < nDatas.Count; j++)
            {
                if (Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i].MATERIAL_ID == nDatas[j].MATERIAL_ID)
                {
                	nDatas[j] = Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i];
                    bExs = true;
                    break;
                }
            }
            if (bExs == false)
            {
                nDatas.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i]);
            }
        }
        // Both listL_UserAvatarMaterial in game data and local storage get the merged list.
        Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial = nDatas;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(nDatas);
    

        /* PVP 戦闘終了後 終了リクエスト */
        Singleton<MC_GameMaster>.getInstance.cPvPResultItem = MC_Master.convartClass_fromDics<L_TEMP_PVP_RESULT_ITEM>((Dictionary<string, object>)dicJson["L_TEMP_PVP_RESULT_ITEM"]);

        // cBeforeUStatus is created on first use and then filled with a copy of cU_Status. This
        // happens before MC_User.SetU_Status is given the response, so the copy holds the values
        // from before this update.
        if (Singleton<MC_GameMaster>.getInstance.cBeforeUStatus == null)
        {
            Singleton<MC_GameMaster>.getInstance.cBeforeUStatus = new U_STATUS();
        }
        Singleton<MC_GameMaster>.getInstance.cBeforeUStatus.copy(Singleton<MC_GameData>.getInstance.cU_Status);

        // cPvPBeforeUStatus comes from the U_STATUS object in the response itself and is separate
        // from the local copy above.
        Singleton<MC_GameMaster>.getInstance.cPvPBeforeUStatus = MC_Master.convartClass_fromDic<U_STATUS>((Dictionary<string, object>)dicJson["U_STATUS"]);
        MC_User.SetU_Status(dicJson);
        // ITEM_STATUS and IS_HOLDING go through ToString and int.Parse, so a value that is not an
        // integer throws before the callback is reached.
        Singleton<MC_GameMaster>.getInstance.nPvPStatus = int.Parse(dicJson["ITEM_STATUS"].ToString());

        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING = int.Parse(dicJson["IS_HOLDING"].ToString());
        // The server's ERROR_MESSAGE text is stored as ERR_MESSAGE on the shared PVP status
        // object.
        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.ERR_MESSAGE = dicJson["ERROR_MESSAGE"].ToString();
        // The callback's outcome depends only on the transfer unit's state; the response data has
        // already been applied in both cases.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            //通信がOK！の戻りメソッド：MC_PlayerStatusControl
            onConnected(true);
        }
        else
        {
            //通信がNG！の戻りメソッド：MC_PlayerStatusControl
            onConnected(false);
        }

		// COMPLETE is set after the callback in both branches, so code running inside the callback
		// still sees the state from before this assignment.
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
