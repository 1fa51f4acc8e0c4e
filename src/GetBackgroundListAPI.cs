/*
 * Fetches the user's background list, caches it in game data and local storage, and chooses the
 * active background id. The constructor fixes the parameters and URL. If isError reports a
 * failure, onCompleted returns early in ERROR state without calling the callback; otherwise it
 * ends by calling the callback and setting COMPLETE.
 */
using System.Collections.Generic;
using UnityEngine;


public class GetBackgroundListAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid  = string.Empty;

  public GetBackgroundListAPI(OnSuccess onSuccess) {
    this.nUserId  = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid    = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected     = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/background" + this.phpName;
  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }

    Singleton<MC_GameData>.getInstance.setParams<U_BACKGROUND>((Dictionary<string, object>) this.dicJson["BG_LIST"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listU_Bg);
    // The cast requires SET_BG_ID to arrive as a string, which int.Parse then converts; a boxed
    // number would fail the cast.
    Singleton<MC_GameMaster>.getInstance.nBgId = int.Parse((string) this.dicJson["SET_BG_ID"]);

    if (Singleton<MC_GameData>.getInstance.dicM_Background.ContainsKey(Singleton<MC_GameMaster>.getInstance.nBgId.ToString())) {
      int nNowTime;
      int nStart;
      int nEnd;

      M_BACKGROUND cBackground = Singleton<MC_GameData>.getInstance.dicM_Background[Singleton<MC_GameMaster>.getInstance.nBgId.ToString()];
      nNowTime = MC_Master.convertDateTime(MC_Clock.getServerTime().ToString("yyyy-MM-dd HH:mm:ss"));
      nStart = MC_Master.convertDateTime(cBackground.START_DATE);
      nEnd = MC_Master.convertDateTime(cBackground.END_DATE);

      // Because && binds tighter than ||, a zero start or end disables that bound. With start 100
      // and end 200, a now of 150 keeps the id, while a now of 200 resets it to 1.
      if (0 < nStart && nNowTime < nStart || 0 < nEnd && nEnd <= nNowTime) {
        Singleton<MC_GameMaster>.getInstance.nBgId = 1;
      }

    } else {
      Singleton<MC_GameMaster>.getInstance.nBgId = 1;
    }

    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      // onConnected receives whether the transfer state is DONE, and it runs before eApiState
      // becomes COMPLETE.
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
