/*
 * Spends a stone count on the user endpoint to restore stamina. It updates user status, stores the
 * returned error code on MC_GameMaster and clears the saved "lrecvTime" preference before
 * notifying the caller.
 */
using UnityEngine;

public class RecoveryUserStaminaAPI : MC_ApiBase
{
    private string sUuid = string.Empty;
    private int nUserId = 0;

    public RecoveryUserStaminaAPI(int nStoneCnt, OnSuccess onSuccess)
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
        MC_User.SetU_Status(dicJson);
        Singleton<MC_GameMaster>.getInstance.nUserStaminaErrCode = int.Parse(dicJson["ERR_CODE"].ToString());
        // The "lrecvTime" key is removed whatever ERR_CODE holds, and PlayerPrefs.Save writes the
        // removal to disk at once.
        PlayerPrefs.DeleteKey("lrecvTime");
        PlayerPrefs.Save();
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
