/*
 * Fetches talk data for the currently selected quest from the server's talk endpoint and stores
 * the returned U_TALK table in game data and local storage. The quest selection is taken from
 * UserSelectQuestInfo when the object is constructed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetUserTalkListAPI : MC_ApiBase
{
	int nUserId;
	string sUuid = string.Empty;
	public GetUserTalkListAPI(OnSuccess onSuccess)
	{
		//MC_Apiの基本構造を構築
		nUserId = int.Parse( Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId );
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		// The selection values are read once here, so UserSelectQuestInfo must be set before
		// construction; later changes are not sent.
		wwwUnit.addParam("AREA_ID", 	UserSelectQuestInfo.SelectAreaId);
		wwwUnit.addParam("STAGE_ID", 	UserSelectQuestInfo.SelectStageId);
		wwwUnit.addParam("QUEST_ID", 	UserSelectQuestInfo.SelectQuestId);
		wwwUnit.addParam("QUEST_SUB_ID",UserSelectQuestInfo.SelectQuestSubId);
		wwwUnit.addParam("QUEST_MAP_ID",UserSelectQuestInfo.SelectQuestMapId);
		wwwUnit.addParam("TIMEZONE",UserSelectQuestInfo.TIMEZONE);
		wwwUnit.addParam("QUEST_TYPE",UserSelectQuestInfo.QuestType);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/talk" + phpName;
	}

	public override void onCompleted( WWW www )
	{
		//API呼び出し時の処理
		if(isError(www, true))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		//Data取得
		Singleton<MC_GameData>.getInstance.setParams<U_TALK> ((Dictionary<string, object>)dicJson ["U_TALK"]);
		// Expects the response to contain U_TALK, since the indexer above throws
		// KeyNotFoundException otherwise. The list that setParams filled is saved.
		Singleton<MC_LocalData>.getInstance.saveData<U_TALK> (Singleton<MC_GameData>.getInstance.listU_Talk);

		//成功

		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) { 
			// True only when the transfer state is DONE; an earlier error returns before this
			// point without a callback.
			onConnected(true);
		}
		else{ 
			onConnected(false);
		}

		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
