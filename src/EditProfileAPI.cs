/*
 * Sends a profile comment to the profile endpoint. On a good reply it refreshes the user status
 * and keeps the returned STATUS value on the game master before reporting DONE or not to the
 * callback.
 */
using UnityEngine;

/// <summary>
/// プロフィール編集API.
/// </summary>
public class EditProfileAPI : MC_ApiBase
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
    public EditProfileAPI (
        string sComment,
        OnSuccess onSuccess
        )
    {
        // int.Parse requires a numeric stored user id and throws FormatException otherwise.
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
        wwwUnit.addParam ("COMMENT"			, sComment);

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/profile" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Www.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if( isError (www, true) == true) {
            // An error skips both the status refresh and the callback.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // レスポンスチェック.
        MC_User.SetU_Status (dicJson);

        // STATUS is read through ToString and int.Parse, so a boxed long or a numeric string both
        // work; a value outside int range throws OverflowException.
        MC_GameMaster.getInstance.nProfileStatus = int.Parse (dicJson ["STATUS"].ToString ());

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
