/*
 * Fetches the contents of one gacha along with the surrounding gacha screen data: the gacha list,
 * optional event points, top icons, banners and breaking news. It also copies a set of scalar
 * flags and counters into the game master. The gacha id is the only parameter supplied by the
 * caller, and it is kept in a field only to be sent. A non-null ERR_CODE is copied to config
 * without stopping processing.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetGachaListAPI : MC_ApiBase {
  private int nUserId;
  private int nGachaId;
  private string sUuid = string.Empty;

  /// <summary>
  /// int.Parse throws when the configured user id is not numeric, so construction fails before any
  /// request is prepared.
  /// </summary>
  public GetGachaListAPI(int nGachaId, OnSuccess onSuccess) {
    this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.nGachaId = nGachaId;
    this.sUuid   = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected    = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("GACHA_ID", this.nGachaId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/gacha/" + this.phpName;

  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }
    // Unlike the optional keys below, ERR_CODE is indexed without a ContainsKey check, so the
    // response must contain it even when its value is null.
    if (this.dicJson["ERR_CODE"]!=null) {
      Singleton<MC_Config>.getInstance.ERR_CODE = (int)(long) this.dicJson["ERR_CODE"];
    }

    // L_GACHA_LIST is required. Every list after it is read only when its key is present;
    // otherwise the cached list stays as it was.
    Singleton<MC_GameData>.getInstance.setParams<L_GACHA_LIST>((Dictionary<string, object>) this.dicJson["L_GACHA_LIST"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_GachaList);
    if (this.dicJson.ContainsKey("U_EVENT_POINT")) {
      Singleton<MC_GameData>.getInstance.setParams<U_EVENT_POINT>((Dictionary<string, object>) this.dicJson["U_EVENT_POINT"]);
      Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listU_EventPoint);
    }
    if (this.dicJson.ContainsKey("M_GACHA_TOP_ICON")) {
      Singleton<MC_GameData>.getInstance.setParams<M_GACHA_TOP_ICON>((Dictionary<string, object>) this.dicJson["M_GACHA_TOP_ICON"]);
      Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_GachaTopIcon);
    }
    if (this.dicJson.ContainsKey("M_GACHA_BANNER")) {
      Singleton<MC_GameData>.getInstance.setParams<M_GACHA_BANNER>((Dictionary<string, object>) this.dicJson["M_GACHA_BANNER"]);
      Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_GachaBanner);
    }
    // GetGachaMenuAPI also writes listL_BreakingNews, so both responses feed the same cached list.
    if (this.dicJson.ContainsKey("L_BREAKING_NEWS")) {
      Singleton<MC_GameData>.getInstance.setParams<L_BREAKING_NEWS>((Dictionary<string, object>) this.dicJson["L_BREAKING_NEWS"]);
      Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_BreakingNews);
    }
    // Each scalar below follows one rule. An absent key keeps the previous game master value, and
    // null sets 0. Any other value must be a boxed long, which (int)(long) unboxes and narrows to
    // int.
    if (this.dicJson.ContainsKey("GACHA_TICKET_FLAG")) {
      if(this.dicJson["GACHA_TICKET_FLAG"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag = (int)(long) this.dicJson["GACHA_TICKET_FLAG"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag = 0;
      }
    }
    // Here L_LIMITED_GACHA_TICKET is a count, whereas GetLimitedGachaTicketListAPI casts the same
    // key to a dictionary.
    if (this.dicJson.ContainsKey("L_LIMITED_GACHA_TICKET")) {
      if(this.dicJson["L_LIMITED_GACHA_TICKET"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nGachaTicketCount = (int)(long) this.dicJson["L_LIMITED_GACHA_TICKET"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nGachaTicketCount = 0;
      }
    }
    if (this.dicJson.ContainsKey("L_CONFIRM_GACHA_TICKET")) {
      if(this.dicJson["L_CONFIRM_GACHA_TICKET"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount = (int)(long) this.dicJson["L_CONFIRM_GACHA_TICKET"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount = 0;
      }
    }
    // Current and maximum voltage points are set independently, so a response carrying only one
    // key leaves the other at its old value.
    if (this.dicJson.ContainsKey("NOW_VOLTAGE_POINT")) {
      if(this.dicJson["NOW_VOLTAGE_POINT"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint = (int)(long) this.dicJson["NOW_VOLTAGE_POINT"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint = 0;
      }
    }
    if (this.dicJson.ContainsKey("MAX_VOLTAGE_POINT")) {
      if(this.dicJson["MAX_VOLTAGE_POINT"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint = (int)(long) this.dicJson["MAX_VOLTAGE_POINT"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint = 0;
      }
    }
    // The four fever values are each stored as a separate int and are not compared with one
    // another here.
    if (this.dicJson.ContainsKey("IS_FEVER_SINGLE")) {
      if(this.dicJson["IS_FEVER_SINGLE"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nIsFeverSingle = (int)(long) this.dicJson["IS_FEVER_SINGLE"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nIsFeverSingle = 0;
      }
    }
    if (this.dicJson.ContainsKey("IS_FEVER_TIME_SINGLE")) {
      if(this.dicJson["IS_FEVER_TIME_SINGLE"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nIsFeverTimeSingle = (int)(long) this.dicJson["IS_FEVER_TIME_SINGLE"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nIsFeverTimeSingle = 0;
      }
    }
    if (this.dicJson.ContainsKey("IS_FEVER_NTIMES")) {
      if(this.dicJson["IS_FEVER_NTIMES"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nIsFeverNTimes = (int)(long) this.dicJson["IS_FEVER_NTIMES"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nIsFeverNTimes = 0;
      }
    }
    if (this.dicJson.ContainsKey("IS_FEVER_TIME_NTIMES")) {
      if(this.dicJson["IS_FEVER_TIME_NTIMES"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nIsFeverTimeNTimes = (int)(long) this.dicJson["IS_FEVER_TIME_NTIMES"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nIsFeverTimeNTimes = 0;
      }
    }
    // IS_PURCHASE_GACHA follows the same absent-or-null rule as the values above.
    if (this.dicJson.ContainsKey("IS_PURCHASE_GACHA")) {
      if(this.dicJson["IS_PURCHASE_GACHA"]!=null) {
        Singleton<MC_GameMaster>.getInstance.nIsPurchaseGacha = (int)(long) this.dicJson["IS_PURCHASE_GACHA"];
      } else {
        Singleton<MC_GameMaster>.getInstance.nIsPurchaseGacha = 0;
      }
    }


    // The callback runs only after every key above has been stored, so it sees the updated game
    // master values.
    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
