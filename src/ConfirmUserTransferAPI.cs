/*
 * Sends a transfer code and password, along with the stored user id and uuid, to the setting
 * endpoint. When a response arrives without error, the returned transfer record is stored in
 * memory and in local storage. The transfer level and user name are then copied onto the game
 * master, and the callback reports whether the request state is DONE. The constructor only builds
 * the request; onCompleted does all the work on the reply.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 引き継ぎ送信API.
/// </summary>
public class ConfirmUserTransferAPI : MC_ApiBase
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
    /// <param name="sCustomerId">移行コード.</param>
    /// <param name="sPassword">パスワード.</param>
    public ConfirmUserTransferAPI (
        string sCustomerId,
        string sPassword,
        OnSuccess onSuccess
        )
    {
        // int.Parse throws a FormatException if the stored user id is empty or not numeric, so
        // this request can only be built once a numeric id is configured.
        nUserId = int.Parse (MC_Config.getInstance.sUserId);
        sUuid = MC_Config.getInstance.sUuId;

        // コールバック処理.
        this.onConnected = onSuccess;

        // Transaction.
        sTransactionId = MC_ApiMng.getInstance.createTransactionID (nUserId, sUuid);

        // パラメータ.
        wwwUnit.addParam ("USER_ID"			, nUserId);
        wwwUnit.addParam ("UUID"			, sUuid);
        wwwUnit.addParam ("TRANSACTIONID"	, sTransactionId);
        //
        wwwUnit.addParam ("CUSTOMER_ID"		, sCustomerId);
        wwwUnit.addParam ("PASSWORD"		, sPassword);

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/setting" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Www.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if( isError (www, true) == true) {
            // On error the state becomes ERROR and onConnected is never invoked.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // 引き継ぎデータを更新
        MC_GameData.getInstance.setParam<U_TRANSFER> ((Dictionary<string, object>)dicJson ["U_TRANSFER"]);
        // setParam has to run first so that cU_Transfer already holds the new record when it is
        // saved.
        MC_LocalData.getInstance.saveData<U_TRANSFER> (MC_GameData.getInstance.cU_Transfer);

        // 引き継ぎ情報確認用
        MC_GameMaster.getInstance.nUserTransferLv = System.Int32.Parse (dicJson["LV"].ToString ());
        // LV goes through ToString and Int32.Parse, so a boxed number and a numeric string both
        // parse. USER_NAME is cast directly and must be a string or null.
        MC_GameMaster.getInstance.sUserTransferUserName = (string)dicJson["USER_NAME"];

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
