/*
 * Fetches the master table of avatar item rank-up materials. The constructor reads the user id and
 * UUID, creates a transaction id and queues the request. When the response passes isError,
 * onCompleted loads M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM into MC_GameData. It then reports success
 * or failure through the callback and sets eApiState to COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マスター情報(アバターアイテム強化素材)を取得する
/// </summary>
public class GetMasterAvatarItemRankUpMaterialItemAPI : MC_ApiBase {
    private int    nUserId;
    private string sUuid = string.Empty;

    public GetMasterAvatarItemRankUpMaterialItemAPI(string table_id, OnSuccess onSuccess)
    {
        if (table_id == null) {
            table_id = "ALL";
        }
        
        // int.Parse throws FormatException on an empty or non-numeric sUserId, so a user id must
        // be configured before this object is built.
        nUserId   = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid     = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;

        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        // No extra path segment is inserted here; the URL is sApiUrl followed directly by phpName.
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
        
        // dicJson["M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"]を Singleton<MC_GameData>.getInstance.listM_AvatarItemRankUpMaterialItemに保存する
        Singleton<MC_GameData>.getInstance.setParams<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>((Dictionary<string, object>)dicJson["M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"]);
        
        // true is passed only for the DONE state; false is passed for every other state.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
