using UnityEngine;
using System.Collections.Generic;

//============================================================
// プレゼント一覧
//============================================================
public class GetPresentListAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    // Postでページを指定、
    public GetPresentListAPI(int nPageNum, OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("PAGE_NUM", nPageNum);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/present" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        if (true == isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
        #if UNITY_EDITOR
        Debug.Log(www.text);
        #endif

        Singleton<MC_GameData>.getInstance.setParams<L_PRESENT>((Dictionary<string, object>)dicJson["L_PRESENT"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT>(Singleton<MC_GameData>.getInstance.listL_Present);

        Singleton<MC_GameMaster>.getInstance.nPresentListPageNum = int.Parse(dicJson["PAGE_NUM"].ToString());
        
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
