/*
 * Fetches the attribute master table. The constructor builds a request from the stored user id,
 * UUID and a fresh transaction id. When isError passes the response, onCompleted loads M_ATTRIBUTE
 * into MC_GameData, persists that list through MC_LocalData, calls the callback and sets eApiState
 * to COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// マスター情報(アトリビュート)を取得する
/// </summary>
public class GetMasterAttributeAPI : MC_ApiBase {
    private int    nUserId;
    private string sUuid = string.Empty;
 
    public GetMasterAttributeAPI(OnSuccess onSuccess)
    {
        nUserId   = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid     = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
 
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        // The URL is built from the configured base, then the literal "/attribute", then phpName,
        // joined with no separator added.
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/attribute" + phpName;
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
        
        //dicJson["M_ATTRIBUTE"]を Singleton<MC_GameData>.getInstance.listM_Attributeに保存する
        Singleton<MC_GameData>.getInstance.setParams<M_ATTRIBUTE>((Dictionary<string, object>)dicJson["M_ATTRIBUTE"]);
        // saveData is handed the list named in the comment above only after setParams has run.
        // Saving first would store whatever the list held before this response.
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_Attribute);

        // onConnected gets true only when wwwUnit reports DONE. The error path above returns
        // without calling onConnected at all.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }
        
        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
