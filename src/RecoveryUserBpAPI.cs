/*
 * Spends a stone count on the user endpoint to restore BP. It then copies the holding flag, BP
 * count, heal time and error code from the response into the temporary PvP status and refreshes
 * user status before notifying the caller.
 */
using UnityEngine;


public class RecoveryUserBpAPI : MC_ApiBase
{
    private string sUuid = string.Empty;
    private int nUserId = 0;

    /// <summary>
    /// nStoneCnt is sent unchanged as STONE_CNT, and the URL path is "/user" followed by phpName.
    /// </summary>
    public RecoveryUserBpAPI(int nStoneCnt, OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("STONE_CNT", nStoneCnt);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/user" + phpName;

    }

    public override void onCompleted(WWW www)
    {
        // WebAPI呼び出し時の共通処理
        if (isError(www))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // 各Prefabの呼び出し時の処理
        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING = int.Parse(dicJson["IS_HOLDING"].ToString());
        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.BP_COUNT = int.Parse(dicJson["BP"].ToString());
        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.BP_HEAL_TIME = (string)dicJson["BP_HEAL_DATE"];
        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.RECOVERY_ERROR =int.Parse(dicJson["ERR_CODE"].ToString());
        MC_User.SetU_Status(dicJson);
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }

        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
