/*
 * Fetches the user's tutorial progress from the server's tutorial endpoint and merges it into game
 * data. The response rows are keyed by TUTORIAL_ID and merged into the existing dictionary rather
 * than replacing it, then the whole dictionary is saved locally.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetUserTutorialAPI : MC_ApiBase
{
    int nUserId;
    string sUuid = string.Empty;
    public GetUserTutorialAPI(OnSuccess onSuccess)
    {
		//MC_Apiの基本構造を構築
		nUserId = int.Parse( Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

        onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID",nUserId );
        wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/tutorial" + phpName;
    }

	public override void onCompleted( WWW www )
	{
		//API呼び出し時の処理
		if(isError(www, true))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		// Converts the U_TUTORIAL table into a dictionary keyed by TUTORIAL_ID, so rows sharing an
		// ID collapse into one entry.
		Dictionary<string, U_TUTORIAL> tutorilDic = MC_Master.convartClassDic_fromDics<U_TUTORIAL> ((Dictionary<string, object>)dicJson ["U_TUTORIAL"], "TUTORIAL_ID");

		Singleton<MC_GameData>.getInstance.mergeParamDic<U_TUTORIAL>(tutorilDic);
		// Saves the whole merged dicU_Tutorial, not just the rows from this response.
		Singleton<MC_LocalData>.getInstance.saveData<U_TUTORIAL> (Singleton<MC_GameData>.getInstance.dicU_Tutorial);

		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
		{ 
			onConnected(true);
		}
		else{ 
			onConnected(false);
		}

		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
