/*
 * Sends a single KEY_ID to the quest endpoint. It treats the reply like DebugUserQuestAPI: the
 * quest record and the quest detail list are replaced only when the reply gives a non-null,
 * non-empty object for them. The callback and the COMPLETE state follow.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 各種リセットAPI.
/// </summary>
public class DebugUserRenewalQuestAPI : MC_ApiBase
{
    //=========================================================
    //	Variables.
    //=========================================================
    int nUserId;
    string sUuid;

    //=========================================================
    //	 Functions.
    //=========================================================

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public DebugUserRenewalQuestAPI (
        int nKeyId,
        OnSuccess onSuccess
        )
    {
        nUserId = int.Parse (MC_Config.getInstance.sUserId);
        sUuid = MC_Config.getInstance.sUuId;

        // コールバック.
        this.onConnected = onSuccess;

        // Transaction.
        sTransactionId = MC_ApiMng.getInstance.createTransactionID (nUserId, sUuid);

        // パラメータ.
        wwwUnit.addParam ("USER_ID"			, nUserId);
        wwwUnit.addParam ("UUID"			, sUuid);
        wwwUnit.addParam ("TRANSACTIONID"	, sTransactionId);
        // KEY_ID is the only request-specific parameter here; the URL path is the same as in
        // DebugUserQuestAPI.
        wwwUnit.addParam( "KEY_ID", nKeyId );

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/quest" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Net_wwwMng.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if (isError(www, true) == true) {
            // On error both quest tables stay as they were, and the callback is not invoked.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // データを更新
        Dictionary<string, object> dic = (Dictionary<string, object>)dicJson["U_QUEST"];

        // An absent (null) or empty U_QUEST leaves the current record untouched, so a partial
        // reply never blanks it.
        if (null != dic && 0 < dic.Count) {
            MC_GameData.getInstance.setParam<U_QUEST>(dic);
            MC_LocalData.getInstance.saveData<U_QUEST>(MC_GameData.getInstance.cU_Quest);
        }

        // U_QUEST_DETAIL is read into the same variable and checked on its own, regardless of
        // whether U_QUEST was applied.
        dic = (Dictionary<string, object>)dicJson["U_QUEST_DETAIL"];
        if (null != dic && 0 < dic.Count) {
            MC_GameData.getInstance.setParams<U_QUEST_DETAIL>(dic);
            // The saved detail list is the one setParams just built, replacing the earlier stored
            // rows.
            MC_LocalData.getInstance.saveData<U_QUEST_DETAIL>(MC_GameData.getInstance.listU_QuestDetail);
        }

        // 成功判定.
        if( wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE ) {
            // 成功したのでコールバック
            onConnected(true);
        } else {
            // 失敗したのでコールバック
            onConnected(false);
        }

        // 完了通知.
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
