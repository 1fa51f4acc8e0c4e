/*
 * Fetches the list and contents of one box gacha, caches both in game data and local storage, and
 * copies three optional counters into the game master. Only the box gacha id comes from the
 * caller. The user id and UUID are read from config at construction time, so the request is bound
 * to whichever user was configured then.
 */
using System.Collections.Generic;
using UnityEngine;


public class GetBoxGachaListAPI : MC_ApiBase {
  private int nUserId;
  private int nBoxGachaId;
  private string sUuid = string.Empty;

  public GetBoxGachaListAPI(int nBoxGachaId, OnSuccess onSuccess) {
    this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid   = Singleton<MC_Config>.getInstance.sUuId;
    this.nBoxGachaId = nBoxGachaId;
    this.onConnected    = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("BOX_GACHA_ID", this.nBoxGachaId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/gacha/" + this.phpName;

  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }
    // A non-null ERR_CODE is stored in config but does not stop processing, so the lists below are
    // still read.
    if (this.dicJson["ERR_CODE"]!=null) {
      // (int)(long) unboxes the JSON number as a long before narrowing it; a direct (int) cast on
      // a boxed long would throw.
      Singleton<MC_Config>.getInstance.ERR_CODE = (int)(long) this.dicJson["ERR_CODE"];
    }

    Singleton<MC_GameData>.getInstance.setParams<L_BOX_GACHA_LIST>((Dictionary<string, object>) this.dicJson["L_BOX_GACHA_LIST"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_BoxGachaList);
    Singleton<MC_GameData>.getInstance.setParams<L_BOX_GACHA>((Dictionary<string, object>) this.dicJson["L_BOX_GACHA"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_BoxGacha);
    // For each of these counters, a missing key leaves the previous game master value in place,
    // while a key present with null resets it to 0.
    if (this.dicJson.ContainsKey("L_CONFIRM_BOX_GACHA_TICKET")) {
      if(this.dicJson["L_CONFIRM_BOX_GACHA_TICKET"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount = (int)(long) this.dicJson["L_CONFIRM_BOX_GACHA_TICKET"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nBoxGachaTicketRankCount = 0;
      }
    }
    if (this.dicJson.ContainsKey("NEXT_BOX_FLAG")) {
      if(this.dicJson["NEXT_BOX_FLAG"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nNextBoxFlag = (int)(long) this.dicJson["NEXT_BOX_FLAG"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nNextBoxFlag = 0;
      }
    }
    if (this.dicJson.ContainsKey("RESET_BOX_FLAG")) {
      if(this.dicJson["RESET_BOX_FLAG"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nResetBoxFlag = (int)(long) this.dicJson["RESET_BOX_FLAG"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nResetBoxFlag = 0;
      }
    }


    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
