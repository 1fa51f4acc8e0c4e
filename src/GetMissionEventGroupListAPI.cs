/*
 * Sends the user id, uuid, a new transaction id and an event type to the mission endpoint, and
 * stores the event-group list that comes back. onCompleted stops with the ERROR state when isError
 * reports a failure. Otherwise it refreshes the user status only when U_STATUS is present and
 * non-empty, replaces the in-memory L_MISSION_EVENT_GROUP list with the response and saves that
 * list locally. It then reports through the callback and marks the call COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//============================================================
// ミッション一覧( イベントグループ )
//============================================================
public class GetMissionEventGroupListAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    // イベント種類をPOSTでセット。
    public GetMissionEventGroupListAPI(int nEventType, OnSuccess onSuccess)
    {
        // int.Parse throws if the configured user id is not a whole number, so construction fails
        // before any request is built.
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("EVENT_TYPE", nEventType);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/mission" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        if (true == isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // U_STATUSが有効かの確認
        if (dicJson.ContainsKey("U_STATUS"))
        {
            // The cast assumes U_STATUS holds a nested dictionary.
            Dictionary<string, object> U_STATUS_Value = (Dictionary<string, object>)dicJson["U_STATUS"];
            if (0 < U_STATUS_Value.Count)
            {
                // U_STATUSが有効だったら、ユーザー情報を更新
                MC_User.SetU_Status(dicJson);
            }
        }

        Singleton<MC_GameData>.getInstance.setParams<L_MISSION_EVENT_GROUP>((Dictionary<string, object>)dicJson["L_MISSION_EVENT_GROUP"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_MISSION_EVENT_GROUP>(Singleton<MC_GameData>.getInstance.listL_MissionEventGroup);
        
        // The callback receives false when the transfer state is not DONE, but the API state is
        // still set to COMPLETE below.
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
