/*
 * Fetches the gacha menu and breaking news and caches both in game data and local storage. Unlike
 * GetGachaListAPI, it requires both keys and checks no error code or flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetGachaMenuAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid = string.Empty;

  public GetGachaMenuAPI(OnSuccess onSuccess) {
    this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid   = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected    = onSuccess;

    // The same transaction id is stored on the object and sent as TRANSACTIONID.
    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    // The gacha path has a trailing slash before phpName, unlike the background, item and exchange
    // paths.
    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/gacha/" + this.phpName;

  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }
    Singleton<MC_GameData>.getInstance.setParams<L_GACHA_MENU>((Dictionary<string, object>) this.dicJson["L_GACHA_MENU"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_GachaMenu);
    // Breaking news shares listL_BreakingNews with the optional L_BREAKING_NEWS that
    // GetGachaListAPI reads.
    Singleton<MC_GameData>.getInstance.setParams<L_BREAKING_NEWS>((Dictionary<string, object>) this.dicJson["L_BREAKING_NEWS"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_BreakingNews);

    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }

}
