/*
 * Sends a serial code as an integer to the "/special" endpoint. On a good reply, it refreshes user
 * status, stores the returned reward list in memory and local storage, and keeps the success flag
 * and message on MC_GameMaster. Error replies set the ERROR state and return without calling back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReceiveCampaignRewardAPI : MC_ApiBase
{
	const string phpName = "/receiveSpecialReward.php?";
	private int nUserId;
	private string sUuid = string.Empty;

	public ReceiveCampaignRewardAPI(int nSerialCode, OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
		sTransactionId			= Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		wwwUnit.addParam("SERIAL_CODE", nSerialCode);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/special" + phpName;
	}


	public override void onCompleted(WWW www)
	{
		// エラーならここで終了
		if (isError(www))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}
		
		//リA=ユーザー状態取得
   		MC_User.SetU_Status(dicJson);

		//リB=特別報酬情報取得
		Singleton<MC_GameData>.getInstance.setParams<L_REWARD>((Dictionary<string, object>)dicJson["L_REWARD"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_REWARD>(Singleton<MC_GameData>.getInstance.listL_Reward);
		
		//リC=結果を格納
		Singleton<MC_GameMaster>.getInstance.nCampaignRewardIsSuccess = int.Parse(dicJson["IS_SUCCESS"].ToString());
		
		//リD =メッセージを格納
		Singleton<MC_GameMaster>.getInstance.sCampaignRewardMessage = (string)dicJson["MESSAGE"];


		
		// エラーがない場合ロード完了
		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            // IS_SUCCESS and MESSAGE above are read unconditionally, so both keys must be in the
            // reply. The callback result reflects only wwwUnit.state, not IS_SUCCESS.
            onConnected(true);
        }
        else
        { 
            onConnected(false);
        }

		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
