/*
 * Asks the quest endpoint for the current event schedule. It replaces four event lists in game
 * data and local storage with the response, then refreshes user status and notifies the caller.
 * Only the user ID, UUID and transaction ID are sent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// イベント更新 API
/// </summary>
public class RefreshEventScheduleAPI : MC_ApiBase
{
    private string sUuid = string.Empty;
    private int nUserId = 0;
    public RefreshEventScheduleAPI(OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        // WebAPI呼び出し時の共通処理
        if (isError(www))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
        //各Prefabの呼び出し時の処理
        Singleton<MC_GameData>.getInstance.setParams<M_EVENT>((Dictionary<string, object>)dicJson["M_EVENT"]);
        Singleton<MC_LocalData>.getInstance.saveData<M_EVENT>(Singleton<MC_GameData>.getInstance.listM_Event);

        Singleton<MC_GameData>.getInstance.setParams<M_EVENT_QUEST>((Dictionary<string, object>)dicJson["M_EVENT_QUEST"]);
        Singleton<MC_LocalData>.getInstance.saveData<M_EVENT_QUEST>(Singleton<MC_GameData>.getInstance.listM_EventQuest);

        Singleton<MC_GameData>.getInstance.setParams<U_EVENT>((Dictionary<string, object>)dicJson["U_EVENT"]);
        Singleton<MC_LocalData>.getInstance.saveData<U_EVENT>(Singleton<MC_GameData>.getInstance.listU_Event);

        Singleton<MC_GameData>.getInstance.setParams<U_EVENT_DETAIL>((Dictionary<string, object>)dicJson["U_EVENT_DETAIL"]);
        Singleton<MC_LocalData>.getInstance.saveData<U_EVENT_DETAIL>(Singleton<MC_GameData>.getInstance.listU_EventDetail);

        MC_User.SetU_Status(dicJson);
        // onConnected gets true only when wwwUnit reports DONE, and COMPLETE is set after the
        // callback returns.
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
