/*
 * Fetches the exchange groups for one event type and caches them in game data and local storage.
 * Apart from the user id, UUID and transaction id, only the event type is sent.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetExchangeGroupListAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid  = string.Empty;

  public GetExchangeGroupListAPI(int nEventType, OnSuccess onSuccess) {
    this.nUserId  = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid    = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected     = onSuccess;

    // The transaction id is created before the parameters because it is sent as one of them.
    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
    this.wwwUnit.addParam("EVENT_TYPE", nEventType);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/exchange" + this.phpName;
  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }

    // L_EXCHANGE_EVENT_GROUP is read without a ContainsKey check, so the response must carry it.
    Singleton<MC_GameData>.getInstance.setParams<L_EXCHANGE_EVENT_GROUP>((Dictionary<string, object>) this.dicJson["L_EXCHANGE_EVENT_GROUP"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_ExchangeEventGroup);

    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
