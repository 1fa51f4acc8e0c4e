/*
 * Sends a DEV_ID to the dev endpoint. From the reply it applies only the fields present: gold,
 * yell points and present count on the status record, plus the avatar material and card lists. The
 * status record is saved on every non-error reply, whether or not any of its fields changed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 各種リセットAPI.
/// </summary>
public class DebugAPI : MC_ApiBase
{
    //=========================================================
    //	Variables.
    //=========================================================
    int nUserId;
    string sUuid = string.Empty;

    //=========================================================
    //	 Functions.
    //=========================================================

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public DebugAPI (
        int nDebugId,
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
        // The DEV_ID value is passed through unchanged; its meaning is decided by the endpoint.
        wwwUnit.addParam ("DEV_ID"			, nDebugId);

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/dev" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Net_wwwMng.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if( isError (www, true) == true) {
            // An error leaves all local data unchanged and skips the callback.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // データを更新
        if (dicJson.ContainsKey ("GOLD")) MC_GameData.getInstance.cU_Status.GOLD = int.Parse(dicJson ["GOLD"].ToString());
        // Each field is guarded by ContainsKey, so a missing key keeps the current value. Parsing
        // via ToString accepts a boxed long or a string, but a value beyond int range, such as
        // 5000000000, throws OverflowException.
        if (dicJson.ContainsKey ("YELL")) MC_GameData.getInstance.cU_Status.YELL_POINT = int.Parse(dicJson ["YELL"].ToString());
        if (dicJson.ContainsKey ("PRESENT_COUNT")) MC_GameData.getInstance.cU_Status.PRESENT_COUNT = int.Parse(dicJson ["PRESENT_COUNT"].ToString());
        // This save runs even when none of the three keys were present, rewriting the unchanged
        // status.
        MC_LocalData.getInstance.saveData<U_STATUS> (MC_GameData.getInstance.cU_Status);

        // The list tables are replaced only when their key is present. Otherwise both the
        // in-memory list and its stored copy stay as they were.
        if( dicJson.ContainsKey( "L_USER_AVATAR_MATERIAL" ) ) {
            MC_GameData.getInstance.setParams<L_USER_AVATAR_MATERIAL>( (Dictionary<string, object>)dicJson ["L_USER_AVATAR_MATERIAL"] );
            MC_LocalData.getInstance.saveData<L_USER_AVATAR_MATERIAL>( MC_GameData.getInstance.listL_UserAvatarMaterial );
        }

        // When present, the card list is replaced as a whole by the returned rows rather than
        // merged.
        if( dicJson.ContainsKey( "L_CARD" ) ) {
            MC_GameData.getInstance.setParams<L_CARD>( (Dictionary<string, object>)dicJson ["L_CARD"] );
            MC_LocalData.getInstance.saveData<L_CARD>( MC_GameData.getInstance.listL_Card );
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
