/*
 * Sends an area, stage and quest id to the quest endpoint. From the reply it replaces the quest
 * record and the quest detail list, each only when the reply carries a non-null, non-empty object
 * for it. The callback and the COMPLETE state follow.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 各種リセットAPI.
/// </summary>
public class DebugUserQuestAPI : MC_ApiBase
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
    public DebugUserQuestAPI (
        int nAreaId,
        int nStageId,
        int nQuestId,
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
        wwwUnit.addParam( "AREA_ID"			, nAreaId );
        wwwUnit.addParam( "STAGE_ID"		, nStageId );
        // All three ids are sent as given, with no range check on this side.
        wwwUnit.addParam( "QUEST_ID"		, nQuestId );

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
            // On error the stored quest data is left alone and onConnected is not called.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // データを更新
        Dictionary<string, object> dic = (Dictionary<string, object>)dicJson["U_QUEST"];

        // A null or empty object counts as no update. For example, an empty U_QUEST keeps the old
        // cU_Quest in both memory and storage.
        if (null != dic && 0 < dic.Count) {
            MC_GameData.getInstance.setParam<U_QUEST>(dic);
            // Saving right after setParam keeps local storage matching cU_Quest.
            MC_LocalData.getInstance.saveData<U_QUEST>(MC_GameData.getInstance.cU_Quest);
        }

        // The same variable is reused; U_QUEST_DETAIL is checked independently, so one table can
        // update while the other is kept.
        dic = (Dictionary<string, object>)dicJson["U_QUEST_DETAIL"];
        if (null != dic && 0 < dic.Count) {
            MC_GameData.getInstance.setParams<U_QUEST_DETAIL>(dic);
            // The detail list is replaced, not merged, whenever a non-empty object arrives.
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
