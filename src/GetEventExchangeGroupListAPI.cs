/*
 * Requests the exchange event groups for one event type, sending user id, UUID and a transaction
 * id made from those two. A successful response is parsed into MC_GameData and the resulting list
 * is saved locally, then onConnected reports whether the unit finished DONE.
 */
using System.Collections.Generic;
using UnityEngine;
public class GetEventExchangeGroupListAPI : MC_ApiBase
{
	//	P_EXCHANGE GetEventExchangeGroupListAPI
	private int nUserId;
	private string sUuid = string.Empty;

	public GetEventExchangeGroupListAPI(int nEventType, MC_ApiBase.OnSuccess onSuccess)
	{
		// int.Parse throws if the configured user id is not numeric.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		wwwUnit.addParam("EVENT_TYPE", nEventType);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/exchange" + phpName;
	}

	public override void onCompleted(WWW www)
	{
		// On error the state becomes ERROR and onConnected is never called.
		if (isError(www)) {
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		Singleton<MC_GameData>.getInstance.setParams<L_EXCHANGE_EVENT_GROUP>((Dictionary<string, object>)dicJson["L_EXCHANGE_EVENT_GROUP"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_EXCHANGE_EVENT_GROUP>(Singleton<MC_GameData>.getInstance.listL_ExchangeEventGroup);
		
		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
			onConnected(true);
		} else {
			onConnected(false);
		}
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
