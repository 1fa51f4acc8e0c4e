/*
 * Fetches the master management table and, when present, the server's current time. The
 * constructor queues the user id, UUID and transaction id. onCompleted bails out with ERROR if
 * isError fires. Otherwise it optionally syncs MC_Clock to NOW_DATE and loads M_MASTER_MANAGEMENT
 * into MC_GameData. It then calls the callback and sets COMPLETE.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// マスター情報(マスター管理)を取得する
/// </summary>
public class GetMasterManagementAPI : MC_ApiBase {
    private int nUserId;
    private string sUuid = string.Empty;
 
    public GetMasterManagementAPI(OnSuccess onSuccess) {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
 
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + phpName;
    }

    /// <summary>
    /// 正常時の処理
    /// </summary>
    public override void onCompleted(WWW www) {
        if (isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // NOW_DATE is optional. Without it, sMasterManagementNowDate and MC_Clock are left as they
        // were.
        if (dicJson.ContainsKey("NOW_DATE")) {
            //現在時間を取得
            Singleton<MC_GameMaster>.getInstance.sMasterManagementNowDate = dicJson["NOW_DATE"].ToString();
            //時間を合わせる
            MC_Clock.setClock(DateTime.Parse(Singleton<MC_GameMaster>.getInstance.sMasterManagementNowDate));
        }

        //dicJson["M_MASTER_MANAGEMENT"]を Singleton<MC_GameData>.getInstance.listM_MasterManagementに保存する
        Singleton<MC_GameData>.getInstance.setParams<M_MASTER_MANAGEMENT>((Dictionary<string, object>)dicJson["M_MASTER_MANAGEMENT"]);
        
        // true is passed only when wwwUnit reports DONE.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }
        
        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }//end onCompleted
}
