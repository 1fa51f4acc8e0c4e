/*
 * Fetches event points and items for one tab, records the server's current date, and caches the
 * lists it receives. The constructor writes the tab number to the game master before any response
 * arrives, so the value changes even when the request later fails.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetEventPointListAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid  = string.Empty;

  public GetEventPointListAPI(int nTabNo, OnSuccess onSuccess) {
    this.nUserId  = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid    = Singleton<MC_Config>.getInstance.sUuId;
    Singleton<MC_GameMaster>.getInstance.nEventPointTabNo = nTabNo;
    this.onConnected     = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TAB_NO", nTabNo);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    // The path segment is joined to phpName without a separator.
    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/item" + this.phpName;
  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }
    // NOW_DATE is required and must be non-null, since ToString is called on it directly.
    Singleton<MC_GameMaster>.getInstance.sEventPointNowDate = this.dicJson["NOW_DATE"].ToString();
    // Both lists are optional; when a key is absent, the cached list is left untouched.
    if (this.dicJson.ContainsKey("EVENT_POINT_LIST")) {
      Singleton<MC_GameData>.getInstance.setParams<L_EVENT_POINT>((Dictionary<string, object>) this.dicJson["EVENT_POINT_LIST"]);
      Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_EventPoint);
    }

    if (this.dicJson.ContainsKey("ITEM_LIST")) {
      // dicJson["ITEM_LIST"]の中身が空だったら、マージしない
      Dictionary<string, object> checkDicJson = (Dictionary<string, object>) this.dicJson["ITEM_LIST"];
      if (checkDicJson.Count > 0) {
        Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>) this.dicJson["ITEM_LIST"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_ItemList);
      }
    }

    // The callback gets true only when the transfer state is DONE.
    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
