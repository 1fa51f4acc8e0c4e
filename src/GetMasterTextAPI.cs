using UnityEngine;
using System.Collections.Generic;

//============================================================
// ===( 一括 )
//============================================================
public class GetMasterTextAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    public GetMasterTextAPI( OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/text" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        if (true == isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
#if UNITY_EDITOR
        Debug.Log("GetMasterTextAPI_onCompleted");
#endif
        Singleton<MC_GameData>.getInstance.setParams<M_TEXT>((Dictionary<string, object>)dicJson["M_TEXT"]);
        Singleton<MC_LocalData>.getInstance.saveData<M_TEXT>(Singleton<MC_GameData>.getInstance.listM_Text);

#if UNITY_EDITOR
        Debug.Log("GetMasterTextAPI_onCompleted_End");
#endif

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
