/*
 * Requests one user table, or every table when no table ID is given, from the server's setting
 * endpoint, then copies each returned table into MC_GameData and saves it to MC_LocalData. The
 * constructor stores the table filter on the shared MC_GameMaster singleton and builds the
 * request. onCompleted reads that shared filter again when the response arrives, so the filter set
 * by the most recently constructed instance is the one applied. Missions are also filtered by date
 * against server time before they are kept. Some tables are applied whatever the filter says.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GetUserTableAPI : MC_ApiBase
{
	/// <summary>
	/// User ID, UUID and the caller's table ID; these are used only to build the request parameters
	/// in the constructor.
	/// </summary>
	int nUserId;
	string sUuid = string.Empty;
	string sTableid = string.Empty;

	public GetUserTableAPI(string tableId,OnSuccess onSuccess)
	{
		// Null and empty table IDs both become string.Empty on the shared filter, and onCompleted
		// treats empty as "accept every table".
		if (tableId == null || tableId == string.Empty) {
			Singleton<MC_GameMaster>.getInstance.sUserTableTableId = string.Empty;
		} else {
			Singleton<MC_GameMaster>.getInstance.sUserTableTableId = tableId;
		}
		//MC_Apiの基本構造を構築
		nUserId = int.Parse( Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		sTableid = tableId;

		onConnected = onSuccess;
		// The transaction ID is derived from the user ID and UUID, so both must be read first.
		// int.Parse requires sUserId to be a numeric string and throws otherwise.
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId );
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTION", sTransactionId);
		// Sends the caller's tableId as given, not the normalised filter value held on
		// MC_GameMaster.
		wwwUnit.addParam("TABLE_ID", sTableid);
		// The endpoint is the configured API base URL plus "/setting" plus phpName from the base
		// class.
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/setting" + phpName;
	}

	//------------------------------------------------------------------------------------------------------------------//
	public override void onCompleted( WWW www )
	{
		//API呼び出し時の処理
		if(isError(www, true))
		{
			// On error the state becomes ERROR and the method returns without touching game data
			// and without calling onConnected.
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		//Data取得

		//L_USER_AVATAR取得処理
		if (dicJson.ContainsKey("L_USER_AVATAR"))
		{
			// Each table block runs only when the response has its key and the shared filter
			// equals that key or is empty. For example, with filter "L_BOOK" only the L_BOOK block
			// among the filtered ones applies, while L_AREA_STATUS, U_USER, L_FRIEND and
			// L_AREA_BGM further down are applied regardless.
			if(Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_USER_AVATAR" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty){
				var avatar = (Dictionary<string, object>)dicJson ["L_USER_AVATAR"];

				// An empty table in the response leaves the existing in-memory list and local
				// store as they were, because setParams and saveData are skipped.
				if (avatar.Count > 0) {
					Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR> (Singleton<MC_GameData>.getInstance.listL_UserAvatar);
				}
			}
		}

		//L_USER_AVATAR_BOOK取得処理
		if (dicJson.ContainsKey("L_USER_AVATAR_BOOK"))
		{
			if(Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_USER_AVATAR_BOOK" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty){
				var avatarBook = (Dictionary<string, object>)dicJson ["L_USER_AVATAR_BOOK"];

				if (avatarBook.Count > 0) {
					Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_BOOK"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK> (Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
					// After saving, all rows are reloaded from local storage keyed by
					// AVATAR_ITEM_ID with no condition, and merged back into game data only when
					// the load returns non-null.
					Dictionary<string, L_USER_AVATAR_BOOK> localAvatarBook = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK> ("AVATAR_ITEM_ID", null, MC_LocalData.E_CONDITION.AND);
					if (localAvatarBook != null) {
						Singleton<MC_GameData>.getInstance.mergeParamDic<L_USER_AVATAR_BOOK> (localAvatarBook);
					}
				}
			}
		}
		//L_USER_AVATAR_ITEM取得処理
		if (dicJson.ContainsKey("L_USER_AVATAR_ITEM"))
		{
			if(Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_USER_AVATAR_ITEM" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty){
				var avatarItem = (Dictionary<string, object>)dicJson ["L_USER_AVATAR_ITEM"];

				if (avatarItem.Count > 0) {
					Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_ITEM"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM> (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
					// Same save, reload and merge sequence as the avatar book, also keyed by
					// AVATAR_ITEM_ID.
					Dictionary<string, L_USER_AVATAR_ITEM> localAvatarItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM> ("AVATAR_ITEM_ID", null, MC_LocalData.E_CONDITION.AND);
					if (localAvatarItem != null) {
						Singleton<MC_GameData>.getInstance.mergeParamDic<L_USER_AVATAR_ITEM> (localAvatarItem);
					}
				}
			}
		}

		//L_USER_AVATAR_MATERIAL取得処理
		if (dicJson.ContainsKey("L_USER_AVATAR_MATERIAL"))
		{
			if(Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_USER_AVATAR_MATERIAL" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty){
				var avatarMaterial = (Dictionary<string, object>)dicJson ["L_USER_AVATAR_MATERIAL"];

				if (avatarMaterial.Count > 0) {
					Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_MATERIAL"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL> (Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);
				}
			}
		}

		//L_BOOK取得処理
		if (dicJson.ContainsKey("L_BOOK"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_BOOK" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				var book = (Dictionary<string, object>)dicJson ["L_BOOK"];

				if (book.Count > 0)
				{
					Singleton<MC_GameData>.getInstance.setParams<L_BOOK> ((Dictionary<string, object>)dicJson ["L_BOOK"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_BOOK> (Singleton<MC_GameData>.getInstance.listL_Book);
				}
			}
		}

		// Here the filter check sits outside the key checks, so the filter "L_CARD" updates both
		// L_CARD and L_CARD_POWER. A filter of "L_CARD_POWER" matches neither block.
		if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_CARD" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
			//L_CARD取得処理
			if (dicJson.ContainsKey("L_CARD"))
			{
				var book = (Dictionary<string, object>)dicJson ["L_CARD"];

				if (book.Count > 0)
				{
					Singleton<MC_GameData>.getInstance.setParams<L_CARD> ((Dictionary<string, object>)dicJson ["L_CARD"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_CARD> (Singleton<MC_GameData>.getInstance.listL_Card);
				}
			}

			//L_CARD_POWER取得処理
			if (dicJson.ContainsKey("L_CARD_POWER"))
			{
				var book = (Dictionary<string, object>)dicJson ["L_CARD_POWER"];

				if (book.Count > 0)
				{
					Singleton<MC_GameData>.getInstance.setParams<L_CARD_POWER> ((Dictionary<string, object>)dicJson ["L_CARD_POWER"]);
					Singleton<MC_LocalData>.getInstance.saveData<L_CARD_POWER> (Singleton<MC_GameData>.getInstance.listL_CardPower);
					// Card power rows are reloaded keyed by ID_CARD_ID and merged back the same
					// way as the avatar tables.
					Dictionary<string, L_CARD_POWER> localCardPower = Singleton<MC_LocalData>.getInstance.loadData<L_CARD_POWER> ("ID_CARD_ID", null, MC_LocalData.E_CONDITION.AND);
					if (localCardPower != null) {
						Singleton<MC_GameData>.getInstance.mergeParamDic<L_CARD_POWER> (localCardPower);
					}
				}
			}
		}

		//L_MISSION取得処理
		if (dicJson.ContainsKey("L_MISSION"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_MISSION" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				// There is no Count check for missions; setParams fills listL_Mission, which the
				// code below rebuilds into the kept list.
				Singleton<MC_GameData>.getInstance.setParams<L_MISSION> ((Dictionary<string, object>)dicJson ["L_MISSION"]);

				List<L_MISSION> showMissions = new List<L_MISSION>();
				// Deduplicates server missions by MISSION_ID, keeping the first row. With two rows
				// for ID 5, only the earlier one enters missionDic.
				Dictionary<int, L_MISSION> missionDic = new Dictionary<int, L_MISSION>();
				foreach (L_MISSION mission in Singleton<MC_GameData>.getInstance.listL_Mission) {
					if (!missionDic.ContainsKey(mission.MISSION_ID)) {
						missionDic.Add(mission.MISSION_ID, mission);
					}
				}

				List<L_MISSION> localMissions = Singleton<MC_LocalData>.getInstance.loadData<L_MISSION> (null, MC_LocalData.E_CONDITION.AND);
				if (localMissions != null && localMissions.Count > 0) {
					foreach (L_MISSION mission in localMissions) {
						// Locally stored missions are added only when the server did not return
						// that ID and IS_RECEIVED is 1. A received mission absent from the
						// response is therefore kept.
						if (!missionDic.ContainsKey(mission.MISSION_ID) && mission.IS_RECEIVED == 1) {
							missionDic.Add(mission.MISSION_ID, mission);
						}
					}
				}

				foreach (KeyValuePair<int, L_MISSION> pair in missionDic) {
					L_MISSION mission = pair.Value;
					bool isShow;
					// A mission is shown if it is received, or if it has neither a receive end
					// date nor a cleared date. It is also shown if it has both and the receive end
					// is not earlier than server time. Otherwise, the try window decides: the
					// start must be empty or not later than now, and the end must be empty, or the
					// mission uncleared with its end not yet past.
					if (mission.IS_RECEIVED == 1) {
						isShow = true;
					} else if (string.IsNullOrEmpty(mission.RECEIVE_END_DATE) && string.IsNullOrEmpty(mission.CLEARED_DATE)) {
						isShow = true;
					} else if (!string.IsNullOrEmpty(mission.RECEIVE_END_DATE) && !string.IsNullOrEmpty(mission.CLEARED_DATE)
						&& DateTime.Parse(mission.RECEIVE_END_DATE).CompareTo(MC_Clock.getServerTime()) != -1) {
						isShow = true;
					} else if (string.IsNullOrEmpty(mission.TRY_END_DATE)) {
						// Example: not received, CLEARED_DATE set, RECEIVE_END_DATE empty,
						// TRY_END_DATE empty and TRY_START_DATE yesterday. The first three tests
						// fail, this branch is taken and the mission is shown because its start is
						// not after server time.
						isShow = string.IsNullOrEmpty(mission.TRY_START_DATE)
							|| DateTime.Parse(mission.TRY_START_DATE).CompareTo(MC_Clock.getServerTime()) != 1;
					} else if (string.IsNullOrEmpty(mission.CLEARED_DATE)
						&& DateTime.Parse(mission.TRY_END_DATE).CompareTo(MC_Clock.getServerTime()) != -1) {
						isShow = string.IsNullOrEmpty(mission.TRY_START_DATE)
							|| DateTime.Parse(mission.TRY_START_DATE).CompareTo(MC_Clock.getServerTime()) != 1;
					} else {
						// Reached, for example, when the mission is cleared, has a try end date
						// and has no receive end date.
						isShow = false;
					}

					if (isShow) {
						showMissions.Add(mission);
					}
				}

				// The filtered list replaces the game data list before saving, so local storage
				// holds only shown missions and the next local load starts from these.
				Singleton<MC_GameData>.getInstance.listL_Mission = showMissions;
				Singleton<MC_LocalData>.getInstance.saveData<L_MISSION> (Singleton<MC_GameData>.getInstance.listL_Mission);
			}
		}

		//L_REWARD取得処理
		if (dicJson.ContainsKey("L_REWARD"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "L_REWARD" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				// From here on there is no Count check, so an empty table is passed straight to
				// setParams and saved.
				Singleton<MC_GameData>.getInstance.setParams<L_REWARD> ((Dictionary<string, object>)dicJson ["L_REWARD"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_REWARD> (Singleton<MC_GameData>.getInstance.listL_Reward);
			}
		}

		//U_PRESENT取得処理
		if (dicJson.ContainsKey("U_PRESENT"))
		{
			if ((Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_PRESENT" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) && dicJson.ContainsKey("L_PRESENT")) {
				// The presence check uses the U_PRESENT key, and the data is read from L_PRESENT when that key is also present.
				Singleton<MC_GameData>.getInstance.setParams<L_PRESENT> ((Dictionary<string, object>)dicJson ["L_PRESENT"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT> (Singleton<MC_GameData>.getInstance.listL_Present);
			}
		}

		//U_DECK取得処理
		if (dicJson.ContainsKey("U_DECK"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_DECK" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_DECK> ((Dictionary<string, object>)dicJson ["U_DECK"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_DECK> (Singleton<MC_GameData>.getInstance.listU_Deck);
			}
		}

		//U_DECK_STATUS取得処理
		if (dicJson.ContainsKey("U_DECK_STATUS"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_DECK_STATUS" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_DECK_STATUS> ((Dictionary<string, object>)dicJson ["U_DECK_STATUS"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_DECK_STATUS> (Singleton<MC_GameData>.getInstance.listU_DeckStatus);
			}
		}

		//U_PVP_DECK取得処理
		if (dicJson.ContainsKey("U_PVP_DECK"))
		{
			if(Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_PVP_DECK" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty){
				Singleton<MC_GameData>.getInstance.setParams<U_PVP_DECK> ((Dictionary<string, object>)dicJson ["U_PVP_DECK"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_PVP_DECK> (Singleton<MC_GameData>.getInstance.listU_PvPDeck);
			}
		}

		//U_PVP_DECK_STATUS取得処理
		if (dicJson.ContainsKey("U_PVP_DECK_STATUS"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_PVP_DECK_STATUS" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_PVP_DECK_STATUS> ((Dictionary<string, object>)dicJson ["U_PVP_DECK_STATUS"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_PVP_DECK_STATUS> (Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus);
			}
		}

		//U_MATERIAL取得処理
		if (dicJson.ContainsKey("U_MATERIAL"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_MATERIAL" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_MATERIAL> ((Dictionary<string, object>)dicJson ["U_MATERIAL"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_MATERIAL> (Singleton<MC_GameData>.getInstance.listU_Material);
			}
		}

        //U_QUEST取得処理
        if (dicJson.ContainsKey("U_QUEST"))
        {
            if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_QUEST" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty){
                // U_QUEST uses setParam and the single cU_Quest object rather than a list.
                Singleton<MC_GameData>.getInstance.setParam<U_QUEST>((Dictionary<string, object>)dicJson ["U_QUEST"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_QUEST> (Singleton<MC_GameData>.getInstance.cU_Quest);
            }
        }
		//U_QUEST_DETAIL取得処理
		if (dicJson.ContainsKey("U_QUEST_DETAIL"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_QUEST_DETAIL" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_QUEST_DETAIL>((Dictionary<string, object>)dicJson ["U_QUEST_DETAIL"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_QUEST_DETAIL> (Singleton<MC_GameData>.getInstance.listU_QuestDetail);
			}
		}

		//L_AREA_STATUS取得処理
		if (dicJson.ContainsKey("L_AREA_STATUS"))
		{
			// L_AREA_STATUS ignores the table filter and is applied whenever the key is present.
			Singleton<MC_GameData>.getInstance.setParams<L_AREA_STATUS> ((Dictionary<string, object>)dicJson ["L_AREA_STATUS"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_AREA_STATUS> (Singleton<MC_GameData>.getInstance.listL_AreaStatus);
		}

        //U_USER取得処理
        MC_User.SetU_Status(dicJson);
        //L_FRIEND取得処理
        if (dicJson.ContainsKey("L_FRIEND"))
        {
            // L_FRIEND also ignores the filter; the U_USER status call above receives the whole
            // response every time.
            Singleton<MC_GameData>.getInstance.setParams<L_FRIEND>((Dictionary<string, object>)dicJson["L_FRIEND"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_FRIEND>(Singleton<MC_GameData>.getInstance.listL_Friend);
        }

		//U_EVENT取得処理
		if (dicJson.ContainsKey("U_EVENT"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_EVENT" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_EVENT>((Dictionary<string, object>)dicJson ["U_EVENT"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_EVENT> (Singleton<MC_GameData>.getInstance.listU_Event);
			}
		}

		//U_EVENT_DETAIL取得処理
		if (dicJson.ContainsKey("U_EVENT_DETAIL"))
		{
			if (Singleton<MC_GameMaster>.getInstance.sUserTableTableId == "U_EVENT_DETAIL" || Singleton<MC_GameMaster>.getInstance.sUserTableTableId == string.Empty) {
				Singleton<MC_GameData>.getInstance.setParams<U_EVENT_DETAIL>((Dictionary<string, object>)dicJson ["U_EVENT_DETAIL"]);
				Singleton<MC_LocalData>.getInstance.saveData<U_EVENT_DETAIL> (Singleton<MC_GameData>.getInstance.listU_EventDetail);
			}
		}

		//L_AREA_BGM取得処理
		if (dicJson.ContainsKey("L_AREA_BGM"))
		{
			// L_AREA_BGM is applied whenever present, regardless of the filter.
			Singleton<MC_GameData>.getInstance.setParams<L_AREA_BGM>((Dictionary<string, object>)dicJson ["L_AREA_BGM"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_AREA_BGM> (Singleton<MC_GameData>.getInstance.listL_AreaBgm);
		}

        //成功

		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        { 
            // The callback gets true only when the transfer state is DONE, and false otherwise,
            // after all tables have been applied.
            onConnected(true);
        }
        else{ 
            onConnected(false);
        }

        // COMPLETE is set after the callback has run, so the callback still sees the earlier
        // state.
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
