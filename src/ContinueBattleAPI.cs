/*
 * Asks the battle endpoint to continue a battle by spending the given coin count. On a good reply
 * it refreshes the user status, stores the returned error code, and reports success or failure
 * through the callback.
 */
using UnityEngine;

/// <summary>
/// バトルコンティニューAPI.
/// </summary>
public class ContinueBattleAPI : MC_ApiBase
{
    //=========================================================
    //	 Functions.
    //=========================================================

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="nMikuCoin">ミクコイン数.</param>
    public ContinueBattleAPI (
        int nMikuCoin,
        OnSuccess onSuccess
        )
    {
        // コールバック処理.
        this.onConnected = onSuccess;

        // Transaction.
        sTransactionId = MC_ApiMng.getInstance.createTransactionID (
            int.Parse( MC_Config.getInstance.sUserId ),
            string.Empty
        );

        // パラメータ.
        wwwUnit.addParam ("USER_ID"			,	int.Parse( MC_Config.getInstance.sUserId ));
        // Unlike the UUID sent here, the transaction id above is built from the user id and an
        // empty string.
        wwwUnit.addParam ("UUID"			,	MC_Config.getInstance.sUuId);
        wwwUnit.addParam ("TRANSACTIONID"	,	sTransactionId);
        //
        wwwUnit.addParam ("STONE_CNT"		,	nMikuCoin);

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/battle" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Net_wwwMng.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if( isError (www, true) == true) {
            // An error ends here with the ERROR state and no callback, so onConnected only sees
            // replies that got past isError.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // レスポンスチェック.
        MC_User.SetU_Status (dicJson);

        // ERR_CODE comes back as a boxed long, so it is unboxed to long before being narrowed. A
        // direct (int) cast on a boxed long would throw InvalidCastException.
        MC_GameMaster.getInstance.nErrorCode = (int)(long) dicJson ["ERR_CODE"];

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
