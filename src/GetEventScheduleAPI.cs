/*
 * Fetches the event schedule: the event and event quest master lists, the user's event record, and
 * per-quest user event details. The details are merged into the locally stored list rather than
 * replacing it, so entries the server omits survive while matching entries are refreshed. The
 * merge depends on reading local storage before the server's details are saved.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetEventScheduleAPI : MC_ApiBase {
  private int nUserId;
  private string sUuid  = string.Empty;

  public GetEventScheduleAPI(OnSuccess onSuccess) {
    this.nUserId  = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
    this.sUuid    = Singleton<MC_Config>.getInstance.sUuId;
    this.onConnected     = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
    this.wwwUnit.addParam("USER_ID", this.nUserId);
    this.wwwUnit.addParam("UUID", this.sUuid);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

    this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl+"/quest" + this.phpName;
  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }

    Singleton<MC_GameData>.getInstance.setParams<M_EVENT>((Dictionary<string, object>) this.dicJson["M_EVENT"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_Event);
    Singleton<MC_GameData>.getInstance.setParams<M_EVENT_QUEST>((Dictionary<string, object>) this.dicJson["M_EVENT_QUEST"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_EventQuest);
    // U_EVENT is converted to a single object and kept on the game master, not cached in local
    // storage.
    Singleton<MC_GameMaster>.getInstance.cUserEventQuestUEvent = MC_Master.convartClass_fromDic<U_EVENT>((Dictionary<string, object>) this.dicJson["U_EVENT"]);
    // This load must come before the save below, so that listLocal holds what was stored before
    // this response.
    List<U_EVENT_DETAIL> listLocal = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(null, MC_LocalData.E_CONDITION.AND);
    Singleton<MC_GameData>.getInstance.setParams<U_EVENT_DETAIL>((Dictionary<string, object>) this.dicJson["U_EVENT_DETAIL"]);
    Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listU_EventDetail);
    bool is_exist_Local = false;
    // This is a nested search with one pass over listLocal per server entry; entries match only
    // when EVENT_ID, EVENT_QUEST_ID and EVENT_QUEST_SUB_ID are all equal.
    for (int i=0; i < Singleton<MC_GameData>.getInstance.listU_EventDetail.Count; i++) {
      is_exist_Local = false;
      for (int j=0; j < listLocal.Count; j++) {
        if (Singleton<MC_GameData>.getInstance.listU_EventDetail[i].EVENT_ID == listLocal[j].EVENT_ID &&
          Singleton<MC_GameData>.getInstance.listU_EventDetail[i].EVENT_QUEST_ID == listLocal[j].EVENT_QUEST_ID &&
          Singleton<MC_GameData>.getInstance.listU_EventDetail[i].EVENT_QUEST_SUB_ID == listLocal[j].EVENT_QUEST_SUB_ID) {
          // Only these fields are copied, so any other field of a matched local entry keeps its
          // local value.
          listLocal[j].IS_RAID              = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].IS_RAID;
          listLocal[j].FIRST_USER_ID        = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].FIRST_USER_ID;
          listLocal[j].USER_RAID_BOSS_ID    = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].USER_RAID_BOSS_ID;
          listLocal[j].CHALLENGE_COUNT      = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].CHALLENGE_COUNT;
          listLocal[j].CLEAR_COUNT          = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].CLEAR_COUNT;
          listLocal[j].NOTE_COUNT           = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].NOTE_COUNT;
          listLocal[j].TREASURE_COUNT       = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].TREASURE_COUNT;
          listLocal[j].ENEMY_NAME           = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].ENEMY_NAME;
          listLocal[j].ENEMY_HP             = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].ENEMY_HP;
          listLocal[j].ENEMY_LEVEL          = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].ENEMY_LEVEL;
          listLocal[j].FIRST_USER_NAME      = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].FIRST_USER_NAME;
          listLocal[j].KEY_IS_GET           = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].KEY_IS_GET;
          listLocal[j].UNLOCK_PRODUCTION_FLAG = Singleton<MC_GameData>.getInstance.listU_EventDetail[i].UNLOCK_PRODUCTION_FLAG;
          is_exist_Local = true;
          // Because of the break, when several local entries share the same key, only the first
          // one is updated.
          break;
        }
      }
      if (! is_exist_Local) {
        // リストになかったら、追加する
        listLocal.Add(Singleton<MC_GameData>.getInstance.listU_EventDetail[i]);
      }
    }
    // For example, local keys (1,10,1) and (1,10,2) with server keys (1,10,2) and (2,5,1) give
    // (1,10,1) unchanged, (1,10,2) updated and (2,5,1) appended. Appended entries are the same
    // objects held in the server list.
    Singleton<MC_GameData>.getInstance.listU_EventDetail = listLocal;
    // This save stores the merged list, after the earlier save of the server-only list.
    Singleton<MC_LocalData>.getInstance.saveData(listLocal);

    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
