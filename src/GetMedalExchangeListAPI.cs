/*
 * Requests the medal exchange list with user id, UUID and a transaction id only. A response
 * without an error fills and saves the same L_EXCHANGE and L_EXCHANGE_ITEM lists as the event
 * exchange request, so whichever response arrives last determines their contents.
 */
using System.Collections.Generic;
using UnityEngine;
public class GetMedalExchangeListAPI : MC_ApiBase
{
	//	P_EXCHANGE GetMedalExchangeListAPI
	private int nUserId;
	private string sUuid = string.Empty;

	public GetMedalExchangeListAPI(MC_ApiBase.OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/exchange" + phpName;
	}

	public override void onCompleted(WWW www)
	{
		// On error the state becomes ERROR and onConnected is never called.
		if (isError(www)) {
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		Singleton<MC_GameData>.getInstance.setParams<L_EXCHANGE>((Dictionary<string, object>)dicJson["L_EXCHANGE"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_EXCHANGE>(Singleton<MC_GameData>.getInstance.listL_Exchange);
		Singleton<MC_GameData>.getInstance.setParams<L_EXCHANGE_ITEM>((Dictionary<string, object>)dicJson["L_EXCHANGE_ITEM"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_EXCHANGE_ITEM>(Singleton<MC_GameData>.getInstance.listL_ExchangeItem);
		
		// Success is reported only when the unit finished DONE.
		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
			onConnected(true);
		} else {
			onConnected(false);
		}
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
