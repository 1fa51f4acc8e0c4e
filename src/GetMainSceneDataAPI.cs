/*
 * Downloads the data the main scene needs in one request. The constructor reads the user id and
 * UUID from MC_Config, gets a transaction id from MC_ApiMng and queues the request parameters and
 * URL on wwwUnit. When the response arrives, onCompleted sets eApiState to ERROR and returns if
 * isError reports a problem. Otherwise it loads five tables into MC_GameData and saves each one to
 * MC_LocalData straight after loading it. It then reports through the callback and marks the call
 * COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// メインシーンで必要となるDataをダウンロードする
/// </summary>
public class GetMainSceneDataAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    public GetMainSceneDataAPI(string sAppVer, OnSuccess onSuccess)
    {
        // int.Parse turns a configured id such as "1024" into 1024; an empty or non-numeric
        // sUserId throws FormatException before any parameter is added.
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",        (int)nUserId);
        wwwUnit.addParam("UUID",           sUuid);
        wwwUnit.addParam("TRANSACTIONID",  sTransactionId);
        wwwUnit.addParam("APP_VERSION",    sAppVer);
        wwwUnit.addParam("PLATFORM_TYPE",  2);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + phpName;
    }

    /// <summary>
    /// 正常時の処理
    /// </summary>
    public override void onCompleted(WWW www)
    {
        if (isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // The tables are applied one at a time. If a key is missing or a value is not a
        // Dictionary<string, object>, the tables before it stay replaced and saved, while
        // onConnected and eApiState are never reached.
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR>((Dictionary<string, object>)dicJson["L_USER_AVATAR"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_UserAvatar);

        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)dicJson["L_USER_AVATAR_ITEM"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);

        Singleton<MC_GameData>.getInstance.setParams<L_FRIEND>((Dictionary<string, object>)dicJson["L_FRIEND"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_Friend);

        Singleton<MC_GameData>.getInstance.setParams<M_EVENT>((Dictionary<string, object>)dicJson["M_EVENT"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_Event);

        Singleton<MC_GameData>.getInstance.setParams<M_EVENT_QUEST>((Dictionary<string, object>)dicJson["M_EVENT_QUEST"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_EventQuest);
        
        // The callback gets true only when wwwUnit reports DONE, and false otherwise; eApiState
        // becomes COMPLETE in both cases.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
