/*
 * Fetches the settings master table for a given platform. The constructor sends the caller's
 * platform under "PLATFORM" together with the user id, UUID and transaction id, to the "/setting"
 * path. If isError accepts the response, M_SETTING is loaded into listM_Setting and saved locally.
 * The callback is then called and the state set to COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マスター情報(設定)を取得する
/// </summary>
public class GetMasterSettingAPI : MC_ApiBase {
    private int nUserId;
    private string sUuid = string.Empty;

    public GetMasterSettingAPI(int nPlatform, OnSuccess onSuccess) {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;

        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        // nPlatform is sent as given, without a range check.
        wwwUnit.addParam("PLATFORM", nPlatform);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/setting" + phpName;
    }

    /// <summary>
    /// 正常時の処理
    /// </summary>
    public override void onCompleted(WWW www) {
        if (isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
        
        //dicJson["M_SETTING"]を Singleton<MC_GameData>.getInstance.listM_Settingに保存する
        Singleton<MC_GameData>.getInstance.setParams<M_SETTING>((Dictionary<string, object>)dicJson["M_SETTING"]);
        // Saving after setParams makes the stored list match this response.
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_Setting);
        
        // The success flag depends only on wwwUnit.state being DONE.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
