/*
 * Claims a mission reward and applies the reply. The constructor always sends the mission ID, and
 * adds event type, event group and the batch flag only when a common setting enables batch
 * receiving; otherwise nIsBatch is unused. onCompleted refreshes user status when the server sent
 * any and stores the success, batch, status and mission ID results on MC_GameMaster. It then
 * merges returned items into the stored item list and calls back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReceiveMissionRewardAPI : MC_ApiBase
{
	const string phpName = "/receiveMissionReward.php?";
	private int nUserId;
	private string sUuid = string.Empty;

	public ReceiveMissionRewardAPI(int nMissionId, int nIsBatch, OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		wwwUnit.addParam("MISSION_ID", nMissionId);
        // The setting text is parsed with int.Parse, which throws if it is not a whole number; any
        // value other than 1 sends the request without the three batch fields.
        if (int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("MISSION_BATCH_RECEIVE_ENABLED")) == 1)
        {
            wwwUnit.addParam("EVENT_TYPE", (int)Singleton<MC_GameMaster>.getInstance.eMissionEventType);
            wwwUnit.addParam("EVENT_GROUP", Singleton<MC_GameMaster>.getInstance.nMissionBannerId);
            wwwUnit.addParam("IS_BATCH", nIsBatch);
        }
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/mission" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        // エラーならここで終了
        if (isError(www))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        //リA=ユーザー状態取得
        Dictionary<string, object> _dicU_Status = (Dictionary<string, object>)dicJson["U_STATUS"];
        // U_STATUS must exist in the reply, but an empty object skips SetU_Status, so the current
        // user status is kept.
        if (_dicU_Status.Count > 0)
        {
            MC_User.SetU_Status(dicJson);
        }
		
		//リB=結果を格納
        Singleton<MC_GameMaster>.getInstance.bMissionRewardIsSuccess = bool.Parse(dicJson["IS_SUCCESS"].ToString());
        // bool.Parse above accepts only "true" or "false" text, ignoring case, so IS_SUCCESS and
        // IS_BATCH must arrive as booleans. IS_BATCH is optional and keeps its old value when
        // absent.
        if (dicJson.ContainsKey("IS_BATCH"))
        {
            Singleton<MC_GameMaster>.getInstance.bMissionRewardIsBatch = bool.Parse(dicJson["IS_BATCH"].ToString());
        }
		
		//リC =ミッションステータスを格納
		Singleton<MC_GameMaster>.getInstance.nMissionRewardStatus = int.Parse(dicJson["STATUS"].ToString());
		Singleton<MC_GameMaster>.getInstance.nMissionRewardMissionId = int.Parse(dicJson["MISSION_ID"].ToString());
        if (dicJson.ContainsKey("MISSION_ID_LIST"))
        {
            Singleton<MC_GameMaster>.getInstance.listMissionRewardMissionId = MC_Master.convartClass_fromDics<int>((Dictionary<string, object>)dicJson["MISSION_ID_LIST"]);
        }

        if (dicJson.ContainsKey("L_ITEM_LIST"))
        {
            // The stored list is loaded before the save below overwrites storage with only the
            // returned items. Example: stored [A:5, B:2] and returned [B:3, C:1] give [A:5, B:3,
            // C:1], which is saved last.
            List<L_ITEM_LIST> listDestItemList = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(null);
            Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)dicJson["L_ITEM_LIST"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);

            // 内部データと比較して置き換える
            for (int i = 0, iMax = Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i < iMax; ++i)
            {
                // There is no break, so every local row with the same ITEM_ID is replaced; new
                // items not held locally are added.
                bool bFound = false;
                for (int j = 0, jMax = listDestItemList.Count; j < jMax; ++j)
                {
                    // 該当IDがあった場合
                    if (listDestItemList[j].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[i].ITEM_ID)
                    {
                        listDestItemList[j] = Singleton<MC_GameData>.getInstance.listL_ItemList[i];
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    listDestItemList.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[i]);
                }
            }

            Singleton<MC_GameData>.getInstance.listL_ItemList = listDestItemList;
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(listDestItemList);
        }

        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        { 
            onConnected(false);
        }

        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
