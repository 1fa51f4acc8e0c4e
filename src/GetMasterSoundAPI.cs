/*
 * Fetches the sound master table. The constructor builds a request from the stored user id, UUID
 * and a new transaction id aimed at the "/sound" path. onCompleted sets ERROR and stops if isError
 * reports a problem. Otherwise it loads M_SOUND into listM_Sound, saves it through MC_LocalData,
 * notifies the caller and sets COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マスター情報(サウンド)を取得する
/// </summary>
public class GetMasterSoundAPI : MC_ApiBase {
    private int nUserId;
    private string sUuid = string.Empty;

    public GetMasterSoundAPI(OnSuccess onSuccess) {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;

        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        // The URL joins sApiUrl, the literal "/sound" and phpName with no separator added.
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/sound" + phpName;
    }

    /// <summary>
    /// 正常時の処理
    /// </summary>
    public override void onCompleted(WWW www) {
        if (isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
        
        //dicJson["M_SOUND"]を Singleton<MC_GameData>.getInstance.listM_Soundに保存する
        Singleton<MC_GameData>.getInstance.setParams<M_SOUND>((Dictionary<string, object>)dicJson["M_SOUND"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_Sound);
        
        // Only the DONE state yields true; any other state yields false.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }//end onCompleted
}
