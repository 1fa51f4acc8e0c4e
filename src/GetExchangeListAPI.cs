/*
 * Fetches the exchanges and their items for one event type and group, storing both lists in game
 * data and local storage. The caller's banner id is sent to the server as GROUP_ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetExchangeListAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid  = string.Empty;

  public GetExchangeListAPI(int nEventType, int nExchangeBannerId, OnSuccess onSuccess) {
    this.nUserId  = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid    = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected     = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
    this.wwwUnit.addParam("EVENT_TYPE", nEventType);
    this.wwwUnit.addParam("GROUP_ID", nExchangeBannerId);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/exchange" + this.phpName;
  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }

    // Both keys are read without ContainsKey checks, and each value must be a dictionary for the
    // casts to succeed.
    Singleton<MC_GameData>.getInstance.setParams<L_EXCHANGE>((Dictionary<string, object>) this.dicJson["L_EXCHANGE"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_Exchange);
    Singleton<MC_GameData>.getInstance.setParams<L_EXCHANGE_ITEM>((Dictionary<string, object>) this.dicJson["L_EXCHANGE_ITEM"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_ExchangeItem);

    // A transfer state other than DONE still reaches the callback, with false, after the lists are
    // stored.
    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
