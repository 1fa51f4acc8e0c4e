/*
 * Sends everything gathered after clearing an event quest in one request, then merges the server's
 * reply into game data and local storage. The constructor reads the user ID and UUID from the
 * config and makes a transaction ID. It adds the quest identifiers, rewards, damage, unlock keys,
 * friends, items, goal and timezone, plus the temporary treasure, enemy, GP, event point, talk,
 * door, switch, NPC, tutorial and deck records, and targets the "/quest" path. onCompleted stops
 * with ERROR on a failed response. Otherwise it merges cards, book ownership, avatars, avatar
 * items, avatar books, materials, event details and items, stores results, dialogs, status
 * snapshots and multipliers, updates the present counters, then calls back and sets COMPLETE.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/**
 * EVENTクリア後の情報を一斉送信する
 */
public class ClearUserEventQuestAPI : MC_ApiBase
{
    /// <summary>
    /// User ID parsed from the config string; int.Parse throws in the constructor if that string is
    /// not numeric.
    /// </summary>
    private int nUserId;
    /// <summary>
    /// UUID from the config, paired with nUserId for the UUID parameter and the transaction ID.
    /// </summary>
    private string sUuid = string.Empty;
    
    /// <summary>
    /// The callback runs only after a non-error response has been applied. It gets true when
    /// wwwUnit reached DONE and false otherwise, and the error path never calls it.
    /// </summary>
    public ClearUserEventQuestAPI(int nEventId, int nEventQuestId, int nEventQuestSubId, int nExp, int nGp, int nYell, int nDamage, List<L_TEMP_UNLOCK_KEY> cUnlockKey, int nUnlockCount, int nFriendId, int nMapFriendId, List<L_TEMP_GET_ITEM> listGetItem, int nContinueCount, int nGoalId, int nTimezone, List<L_TEMP_TREASURE> listLTempTreasure, List<L_TEMP_ENEMY_DETAIL> listLTempEnemyDetail, List<L_TEMP_GP> listLTempGp, List<L_TEMP_EVENT_POINT> listLTempEp, List<string> listTotalEp, List<L_TEMP_DOOR> listLTempDoor, List<L_TEMP_SWITCH> listLTempSwitch, List<L_TEMP_NPC> listLTempNpc, List<L_TEMP_TALK> listLTalk, List<U_TUTORIAL> listUTutorial, List<L_TEMP_DECK> listLTempDeck, OnSuccess onSuccess) {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;

		this.onConnected = onSuccess;
        // Created before the parameters are added, because TRANSACTIONID is sent with this
        // request.
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("EVENT_ID", nEventId);
        wwwUnit.addParam("EVENT_QUEST_ID", nEventQuestId);
        wwwUnit.addParam("EVENT_QUEST_SUB_ID", nEventQuestSubId);
        wwwUnit.addParam("EXP", nExp);
        wwwUnit.addParam("GP", nGp);
        wwwUnit.addParam("YELL", nYell);

        // Several parameters are sent under names that differ from their arguments: nDamage as
        // TOTAL_DAMAGED, nUnlockCount as KEY_VALUE, nGoalId as L_TEMP_GOAL and listTotalEp as EP.
        wwwUnit.addParam("TOTAL_DAMAGED", nDamage);

        wwwUnit.addParam("L_TEMP_UNLOCK_KEY", cUnlockKey);

        wwwUnit.addParam("KEY_VALUE", nUnlockCount);
        wwwUnit.addParam("FRIEND_ID", nFriendId);
        wwwUnit.addParam("MAP_FRIEND_ID", nMapFriendId);
        
        wwwUnit.addParam("L_TEMP_GET_ITEM", listGetItem);
        wwwUnit.addParam("CONTINUE_COUNT", nContinueCount);
        wwwUnit.addParam("L_TEMP_GOAL", nGoalId);
        wwwUnit.addParam("TIMEZONE", nTimezone);


        // The temporary record lists are passed to addParam as they are, and wwwUnit decides their
        // serialized form.
        wwwUnit.addParam("L_TEMP_TREASURE", listLTempTreasure);
        wwwUnit.addParam("L_TEMP_ENEMY_DETAIL", listLTempEnemyDetail);
        wwwUnit.addParam("L_TEMP_GP", listLTempGp);
        wwwUnit.addParam("L_TEMP_EVENT_POINT", listLTempEp);
        wwwUnit.addParam("EP", listTotalEp);
        wwwUnit.addParam("L_TEMP_TALK", listLTalk);
        wwwUnit.addParam("L_TEMP_DOOR", listLTempDoor);
        wwwUnit.addParam("L_TEMP_SWITCH", listLTempSwitch);
        wwwUnit.addParam("L_TEMP_NPC", listLTempNpc);
        wwwUnit.addParam("U_TUTORIAL", listUTutorial);
        wwwUnit.addParam("L_TEMP_DECK", listLTempDeck);
        // The URL is the configured API root, then "/quest", then the base class's phpName.
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + phpName;
    }
    public override void onCompleted(WWW www)
    {
    	//エラーだったら、、、
    	if(isError(www)){
    		//CONNECT STATE STOP
    		eApiState = MC_ApiMng.E_API_STATE.ERROR;
    		// Returning here leaves every stored list untouched and skips onConnected.
    		return;
    	}

        // The stored cards are loaded before setParams replaces listL_Card with the response rows
        // and the next line saves them. listLCard therefore still holds the earlier cards to merge
        // into.
        List<L_CARD> listLCard = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null);
        Singleton<MC_GameData>.getInstance.setParams<L_CARD>((Dictionary<string, object>)(dicJson["L_CARD"]));
        Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
        //新カード対応
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++)
        {
            // Returned cards are appended with no duplicate check on the list. dicL_Card only
            // gains IDs it lacks, so an existing ID keeps its first entry.
            listLCard.Add(Singleton<MC_GameData>.getInstance.listL_Card[i]);
            if (!Singleton<MC_GameData>.getInstance.dicL_Card.ContainsKey(Singleton<MC_GameData>.getInstance.listL_Card[i].ID.ToString()))
            {
                Singleton<MC_GameData>.getInstance.dicL_Card.Add(Singleton<MC_GameData>.getInstance.listL_Card[i].ID.ToString()
                    , Singleton<MC_GameData>.getInstance.listL_Card[i]);
            }
        }

        // The merged list replaces the response-only list in game data and overwrites the save
        // made just above.
        Singleton<MC_GameData>.getInstance.listL_Card = listLCard;
        Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(listLCard);

        //図鑑情報
        List<L_BOOK> listData = Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>(null);
        // Any book row whose CARD_ID matches a card in the merged list gets OWN_TYPE 1. Rows with
        // no match keep their value, so this step only ever sets ownership and never clears it.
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
        
    //新コスチューム対応
        Singleton<MC_GameMaster>.getInstance.listU_Avatar = MC_Master.convartClass_fromDics<L_USER_AVATAR>((Dictionary<string, object>)dicJson["L_USER_AVATAR"]);
        // The response's avatars are appended to listL_UserAvatar and saved only when at least one
        // was returned.
        if (0 < Singleton<MC_GameMaster>.getInstance.listU_Avatar.Count)
            {
                Singleton<MC_GameData>.getInstance.listL_UserAvatar.AddRange(Singleton<MC_GameMaster>.getInstance.listU_Avatar);
                Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR>(Singleton<MC_GameData>.getInstance.listL_UserAvatar);
            }

        //新コスチューム対応
        List<L_USER_AVATAR_ITEM> nDatasItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null);
        // nDatasItem was loaded before setParams and the save of the response rows, so it still
        // holds the earlier items. The loop then appends the new ones, indexes unseen IDs, and the
        // merged list is saved again.
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)(dicJson["L_USER_AVATAR_ITEM"]));
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count; i++)
        {
            // Items are appended with no duplicate check on the list, and dicL_UserAvatarItem
            // gains only IDs it does not know yet.
            nDatasItem.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
            if (!Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID.ToString()))
            {
                Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID.ToString()
                    , Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i]);
            }
        }
        Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = nDatasItem;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(nDatasItem);

        List<L_USER_AVATAR_BOOK> nDatasBook = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null);
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)(dicJson["L_USER_AVATAR_BOOK"]));
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count; i++)
        {
            nDatasBook.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i]);
            // The book dictionary is keyed by AVATAR_ITEM_ID, not ID. Book rows that share an
            // avatar item share one key, and the first row stored there stays.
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
        // Materials are merged by MATERIAL_ID. The first stored row with that ID is replaced and
        // the break ends the search; a row with no match is appended. Stored IDs 4 and 7 with
        // returned IDs 7 and 9 give 4, the new 7, and 9.
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count; i++)
        {
            // bExs is reset for each returned row, so an earlier match does not stop a later new
            // row from being appended.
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


        /* EVENT クリア リクエストの返信 */
        Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem = MC_Master.convartClass_fromDics<L_TEMP_RESULT_ITEM>((Dictionary<string, object>)dicJson["L_TEMP_RESULT_ITEM"]);
        // Result items and dialogs are converted straight from the response and replace what the
        // game master held before.
        Singleton<MC_GameMaster>.getInstance.cClearUserLDialog = MC_Master.convartClass_fromDics<L_DIALOG>((Dictionary<string, object>)dicJson["L_DIALOG"]);

        // EX_RESULT is kept as raw text. cUserEventQuestUEvent is a single converted object, not a
        // list.
        Singleton<MC_GameMaster>.getInstance.sClearUserExResult = dicJson["EX_RESULT"].ToString();
        Singleton<MC_GameMaster>.getInstance.cUserEventQuestUEvent = MC_Master.convartClass_fromDic<U_EVENT>((Dictionary<string, object>)dicJson["U_EVENT"]);
        // The stored event details are loaded before setParams overwrites listU_EventDetail with
        // the response rows and those rows are saved.
        List<U_EVENT_DETAIL> cUEventDetail = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(null);
        Singleton<MC_GameData>.getInstance.setParams<U_EVENT_DETAIL>((Dictionary<string, object>)(dicJson["U_EVENT_DETAIL"]));
        Singleton<MC_LocalData>.getInstance.saveData<U_EVENT_DETAIL>(Singleton<MC_GameData>.getInstance.listU_EventDetail);


        bExs = false;
        // A detail matches only when EVENT_ID, EVENT_QUEST_ID and EVENT_QUEST_SUB_ID are all
        // equal, and the break stops at the first match. A detail with no match is appended.
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listU_EventDetail.Count; i++)
        {
            bExs = false;
            for (int j = 0; j < cUEventDetail.Count; j++)
            {
                if (Singleton<MC_GameData>.getInstance.listU_EventDetail[i].EVENT_ID == cUEventDetail[j].EVENT_ID
                    && Singleton<MC_GameData>.getInstance.listU_EventDetail[i].EVENT_QUEST_ID == cUEventDetail[j].EVENT_QUEST_ID
                    && Singleton<MC_GameData>.getInstance.listU_EventDetail[i].EVENT_QUEST_SUB_ID == cUEventDetail[j].EVENT_QUEST_SUB_ID)
                {
                    // Only the fields listed here are copied onto the stored row; its three key
                    // fields and any field not listed keep their earlier values.
                    cUEventDetail[j].IS_RAID = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].IS_RAID;
                    cUEventDetail[j].FIRST_USER_ID = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].FIRST_USER_ID;
                    cUEventDetail[j].USER_RAID_BOSS_ID = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].USER_RAID_BOSS_ID;
                    cUEventDetail[j].CHALLENGE_COUNT = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].CHALLENGE_COUNT;
                    cUEventDetail[j].CLEAR_COUNT = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].CLEAR_COUNT;
                    cUEventDetail[j].NOTE_COUNT = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].NOTE_COUNT;
                    cUEventDetail[j].TREASURE_COUNT = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].TREASURE_COUNT;
                    cUEventDetail[j].ENEMY_NAME = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].ENEMY_NAME;
                    cUEventDetail[j].ENEMY_HP = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].ENEMY_HP;
                    cUEventDetail[j].ENEMY_LEVEL = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].ENEMY_LEVEL;
                    cUEventDetail[j].FIRST_USER_NAME = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].FIRST_USER_NAME;
                    cUEventDetail[j].KEY_IS_GET = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].KEY_IS_GET;
                    cUEventDetail[j].UNLOCK_PRODUCTION_FLAG = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].UNLOCK_PRODUCTION_FLAG;
                    bExs = true;
                    break;
                }
            }
            if (bExs == false)
            {
                cUEventDetail.Add(Singleton<MC_GameData>.getInstance.listU_EventDetail[i]);
            }
        }
        // Only local storage gets the merged details. listU_EventDetail in game data keeps just
        // the rows from this response.
        Singleton<MC_LocalData>.getInstance.saveData<U_EVENT_DETAIL>(cUEventDetail);

        // cBeforeUStatus is created if missing and filled from cU_Status before
        // MC_User.SetU_Status receives the response, so it reflects the status before this reply.
        if (Singleton<MC_GameMaster>.getInstance.cBeforeUStatus == null)
        {
            Singleton<MC_GameMaster>.getInstance.cBeforeUStatus = new U_STATUS();
        }
        Singleton<MC_GameMaster>.getInstance.cBeforeUStatus.copy(Singleton<MC_GameData>.getInstance.cU_Status);
        // cUserEventQuestUStatus is the U_STATUS object from the response and is kept apart from
        // the local copy.
        Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus = MC_Master.convartClass_fromDic<U_STATUS>((Dictionary<string, object>)dicJson["U_STATUS"]);

        MC_User.SetU_Status(dicJson);

        // YELL_POINT and ITEM_STATUS are read without a ContainsKey check and must parse as
        // integers, otherwise int.Parse throws.
        Singleton<MC_GameMaster>.getInstance.nUserEventQuestYellPoint = int.Parse(dicJson["YELL_POINT"].ToString());
        Singleton<MC_GameMaster>.getInstance.nUserEventQuestItemStatus = int.Parse(dicJson["ITEM_STATUS"].ToString());

        //プレゼントアイコン増減
        List<L_TEMP_PREPARE> listTmpPre = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PREPARE>(null);
        // The counters change only when a stored L_TEMP_PREPARE row exists; with none, no present
        // counts are updated.
        if (listTmpPre != null && listTmpPre.Count > 0)
        {
            L_TEMP_PREPARE cTmp = listTmpPre[0];
            // The number of entries in the returned L_CARD and L_USER_AVATAR_ITEM dictionaries is
            // added to the counters. For example, USER_CARD_CNT 5 with three returned cards
            // becomes 8.
            cTmp.USER_CARD_CNT += ((Dictionary<string, object>)dicJson["L_CARD"]).Count;
            cTmp.USER_COSTUME_CNT += ((Dictionary<string, object>)dicJson["L_USER_AVATAR_ITEM"]).Count;

            // The list is cleared and rebuilt with only the first row, so any other stored rows
            // are dropped before copyParams and the save.
            listTmpPre.Clear();
            listTmpPre.Add(cTmp);
            Singleton<MC_GameData>.getInstance.copyParams<L_TEMP_PREPARE>(listTmpPre);
            // The saved list is the game data's listL_TempPrepare after copyParams has filled it
            // from the rebuilt list.
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PREPARE>(Singleton<MC_GameData>.getInstance.listL_TempPrepare);
        }


        // KEY_UNLOCK_FLAG is optional. When it is absent, nKeyUnlockFlag keeps its previous value,
        // unlike the multipliers below, which fall back to 1.
        if(dicJson.ContainsKey ("KEY_UNLOCK_FLAG")){
            Singleton<MC_GameMaster>.getInstance.nKeyUnlockFlag = int.Parse (dicJson["KEY_UNLOCK_FLAG"].ToString());
        }
        //EXP倍
        if(dicJson.ContainsKey ("EXP_DOUBLE")){
            // A present EXP_DOUBLE is parsed as an integer; without it the factor is 1.
            Singleton<MC_GameMaster>.getInstance.nUserEventExpDouble = int.Parse (dicJson["EXP_DOUBLE"].ToString());
        }else{
            Singleton<MC_GameMaster>.getInstance.nUserEventExpDouble = 1;
        }
        //DROP倍
        if (dicJson.ContainsKey("DROP_DOUBLE"))
        {
            // The DROP_DOUBLE value is stored in nUserEventGpDouble, and GP_DOUBLE below goes into
            // nUserEventDropDouble, so code reading these fields gets those keys' values.
            Singleton<MC_GameMaster>.getInstance.nUserEventGpDouble = int.Parse(dicJson["DROP_DOUBLE"].ToString());
        }
        else
        {
            Singleton<MC_GameMaster>.getInstance.nUserEventGpDouble = 1;
        }
        //GOLD増倍
        if (dicJson.ContainsKey("GP_DOUBLE"))
        {
            Singleton<MC_GameMaster>.getInstance.nUserEventDropDouble = int.Parse(dicJson["GP_DOUBLE"].ToString());
        }
        else
        {
            Singleton<MC_GameMaster>.getInstance.nUserEventDropDouble = 1;
        }

        //アイテム取得
        if (dicJson.ContainsKey("L_ITEM_LIST"))
        {
            // The item list changes only when L_ITEM_LIST is present. It is loaded from storage
            // before setParams and the next save replace it with the response rows.
            List<L_ITEM_LIST> nDatasL_ITEM_LIST = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(null);
            Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)(dicJson["L_ITEM_LIST"]));
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);

            for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i++)
            {
                // bFound is declared inside the loop, so it starts false for every returned item.
                bool bFound = false;
                for (int j = 0; j < nDatasL_ITEM_LIST.Count; j++)
                {
                    // A returned item replaces stored rows with the same ITEM_ID, and every
                    // matching row is replaced. Item IDs not already stored are appended.
                    if (nDatasL_ITEM_LIST[j].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[i].ITEM_ID)
                    {
                        nDatasL_ITEM_LIST[j] = Singleton<MC_GameData>.getInstance.listL_ItemList[i];
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    nDatasL_ITEM_LIST.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[i]);
                }
            }
            // Here the game data gets the merged list, unlike for event details.
            Singleton<MC_GameData>.getInstance.listL_ItemList = nDatasL_ITEM_LIST;
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(nDatasL_ITEM_LIST);
        }

        // The callback's argument follows wwwUnit.state, and all stored data has already been
        // updated by this point in either case.
        if(wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            //通信がOK！の戻りメソッド：MC_UserEventQuestStatusControl
            onConnected(true);
        }else{
            //通信がNG！の戻りメソッド：MC_UserEventQuestStatusControl
            onConnected(false);
        }

    	// COMPLETE is set only after the callback has returned.
    	eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
