/*
 * Sends a password together with the user's ID, UUID and transaction ID to the "/setting"
 * endpoint. On a good reply, it stores the returned U_TRANSFER record in memory and local storage
 * and keeps the reply's level and user name on MC_GameMaster. Error replies set the ERROR state
 * and return without calling back.
 */
using System.Collections.Generic;
using UnityEngine;

public class PublishUserTransferAPI : MC_ApiBase
{
	const string phpName = "/publishTransferPos.php?";
	private int nUserId;
	private string sUuid = string.Empty;

    public PublishUserTransferAPI(string sPassword, OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
		sTransactionId			= Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("PASSWORD", sPassword);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/setting" + phpName;
	}

	public override void onCompleted(WWW www)
    {
		// エラーならここで終了
		if (isError(www))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		//リその他 = 転送位置情報の取得
		Singleton<MC_GameData>.getInstance.setParam<U_TRANSFER>((Dictionary<string, object>)dicJson["U_TRANSFER"]);
		Singleton<MC_LocalData>.getInstance.saveData<U_TRANSFER>(Singleton<MC_GameData>.getInstance.cU_Transfer);
		// LV is parsed from its text form and USER_NAME is cast directly, so an absent key throws
		// and a non-string name throws InvalidCastException.
		Singleton<MC_GameMaster>.getInstance.nUserTransferLv = int.Parse(dicJson["LV"].ToString());
		Singleton<MC_GameMaster>.getInstance.sUserTransferUserName = (string)dicJson["USER_NAME"];
		
		// エラーがない場合ロード完了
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
