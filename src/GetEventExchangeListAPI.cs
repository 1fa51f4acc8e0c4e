/*
 * Requests the exchanges of one event group, sending user id, UUID, a transaction id and the group
 * id. A response without an error is parsed into the L_EXCHANGE and L_EXCHANGE_ITEM lists in
 * MC_GameData, and each list is saved locally.
 */
using System.Collections.Generic;
using UnityEngine;
public class GetEventExchangeListAPI : MC_ApiBase
{
	//	P_EXCHANGE GetEventExchangeListAPI
	private int nUserId;
	private string sUuid = string.Empty;

	public GetEventExchangeListAPI(int nExchangeBannerId, MC_ApiBase.OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		// The constructor argument is sent as the event group id.
		wwwUnit.addParam("EXCHANGE_EVENT_GROUP_ID", nExchangeBannerId);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/exchange" + phpName;
	}

	public override void onCompleted(WWW www)
	{
		if (isError(www)) {
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		// The casts throw if a key is missing or is not a dictionary, in which case onConnected is
		// not called.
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
