/*
 * Fetches limited gacha tickets for one item id. It stores the tickets' display name in the game
 * master and the ticket list in game data and local storage. The item id is sent but not kept in a
 * field.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetLimitedGachaTicketListAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid = string.Empty;

  public GetLimitedGachaTicketListAPI(int nItemId, OnSuccess onSuccess) {
    this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid   = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected    = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("ITEM_ID", nItemId);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/item" + this.phpName;

  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }
    // ガチャチケットガチャの名前を保存
    if (this.dicJson.ContainsKey("LIMITED_GACHA_TICKET_NAME")) {
      // ToString throws if the key is present but its value is null.
      Singleton<MC_GameMaster>.getInstance.sLimitedGachaTicketName = this.dicJson["LIMITED_GACHA_TICKET_NAME"].ToString();
    }
    // Here the key holds a dictionary of tickets, while GetGachaListAPI reads the same key as a
    // count.
    if (this.dicJson.ContainsKey("L_LIMITED_GACHA_TICKET")) {
      Singleton<MC_GameData>.getInstance.setParams<L_LIMITED_GACHA_TICKET>((Dictionary<string, object>) this.dicJson["L_LIMITED_GACHA_TICKET"]);
      Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_LimitedGachaTicket);
    }

    // Both keys are optional, so a response with neither still reports success when the transfer
    // is DONE.
    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
