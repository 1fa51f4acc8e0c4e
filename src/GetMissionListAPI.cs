/*
 * Requests the mission list for one event type and event group, then rebuilds the stored mission
 * list from server and local data. onCompleted stops with ERROR on a failed response. Otherwise it
 * optionally refreshes the user status and records the server's NOW_DATE and the optional
 * batch-receive count. Server missions form the base, and locally saved missions are added only
 * for ids the server did not send. A date filter then decides which missions are kept. The
 * filtered list replaces both the in-memory and the saved copy, and the reward list is replaced
 * and saved after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//============================================================
// ミッション一覧
//============================================================
public class GetMissionListAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    // イベント種類とイベントグループをPOSTでセット。
    public GetMissionListAPI(int nEventType, int nEventGroup, OnSuccess onSuccess)
    {
        // int.Parse throws if the configured user id is not numeric.
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("EVENT_TYPE", nEventType);
        wwwUnit.addParam("EVENT_GROUP", nEventGroup);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/mission" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        if (true == isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // U_STATUSが有効かの確認
        if (dicJson.ContainsKey("U_STATUS"))
        {
            Dictionary<string, object> U_STATUS_Value = (Dictionary<string, object>)dicJson["U_STATUS"];
            if (0 < U_STATUS_Value.Count)
            {
                // U_STATUSが有効だったら、ユーザー情報を更新
                MC_User.SetU_Status(dicJson);
            }
        }
        // 現在日
        Singleton<MC_GameMaster>.getInstance.sMissionNowDate = dicJson["NOW_DATE"].ToString();

        // 一括受取可能回数
        if (dicJson.ContainsKey("BATCH_RECEIVE_COUNT"))
            {
            // When the key is absent, the count from an earlier response stays in place.
            Singleton<MC_GameMaster>.getInstance.nMissionBatchReceiveCount = int.Parse(dicJson["BATCH_RECEIVE_COUNT"].ToString());
        }

        // サーバーから取ってきたものを保存
        Singleton<MC_GameData>.getInstance.setParams<L_MISSION>((Dictionary<string, object>)dicJson["L_MISSION"]);
        // Server missions go into the dictionary first, keyed by MISSION_ID, and only the first
        // entry for an id is kept. A server entry therefore always wins over a local entry with
        // the same id.
        List<L_MISSION> listL_Mission = new List<L_MISSION>();
        Dictionary<int, L_MISSION> dicMission = new Dictionary<int, L_MISSION>();
        foreach (L_MISSION cData in Singleton<MC_GameData>.getInstance.listL_Mission)
        {
            if (!dicMission.ContainsKey(cData.MISSION_ID))
            {
                dicMission.Add(cData.MISSION_ID, cData);
            }
        }

        // ローカルからデータを取ってくる。
        List<L_MISSION> listWork2 = Singleton<MC_LocalData>.getInstance.loadData<L_MISSION>(null, MC_LocalData.E_CONDITION.AND);
        // A null or empty local store leaves only the server missions.
        if (listWork2 != null && 0 < listWork2.Count)
        {
            foreach (L_MISSION cData in listWork2)
            {
                if (!dicMission.ContainsKey(cData.MISSION_ID))
                {
                    // デイリーなら日付に注意して取ってくる。(デイリーだけ)
                    if (cData.IS_EVENT == (int)E_MISSION_TYPE.DAILY)
                    {

                        // Only the part before the first space is compared, so the time of day is
                        // ignored.
                        string[] sNowDate = Singleton<MC_GameMaster>.getInstance.sMissionNowDate.Split(' ');
                        // A locally saved daily mission with no cleared date is treated as an
                        // empty date, so it is dropped as well.
                        string[] sRewardDate = (cData.CLEARED_DATE ?? string.Empty).Split(' ');
                        // This is a plain string match, so NOW_DATE and CLEARED_DATE must share
                        // the same date format for a daily mission to survive.
                        if (sNowDate[0] != sRewardDate[0])
                        {
                            continue;
                        }
                        else
                        {
                            dicMission.Add(cData.MISSION_ID, cData);
                        }
                    }
                    else if (cData.IS_RECEIVED == (int)E_MISSION_CLEAR.IS_CLEARED)
                    {
                        // Local missions that are not daily are kept only when IS_RECEIVED marks
                        // them as cleared.
                        dicMission.Add(cData.MISSION_ID, cData);
                    }
                }
            }
        }

        // 最終的なリストを作る。
        foreach (KeyValuePair<int, L_MISSION> dicData in dicMission)
        {
            // 達成済み以外だったら、日付で有効か判定する
            if (dicData.Value.IS_RECEIVED != (int)E_MISSION_CLEAR.IS_CLEARED)
            {
                // 受取期限が無く、達成日付がある場合は有効
                bool isValid = string.IsNullOrEmpty(dicData.Value.RECEIVE_END_DATE) && !string.IsNullOrEmpty(dicData.Value.CLEARED_DATE);

                // 受取期限と達成日付があり、受取期限を過ぎていなければ有効
                if (!isValid && !string.IsNullOrEmpty(dicData.Value.RECEIVE_END_DATE) && !string.IsNullOrEmpty(dicData.Value.CLEARED_DATE))
                {
                    // CompareTo returns -1 only when the receive end date is earlier than server
                    // time, so a deadline equal to now still counts as valid.
                    isValid = DateTime.Parse(dicData.Value.RECEIVE_END_DATE).CompareTo(MC_Clock.getServerTime()) != -1;
                }

                // As a worked case, take a mission that is not received, has no receive end, no
                // cleared date and no try end, and whose try start has passed. It reaches here
                // with isValid false, passes the start check below and is kept.
                if (!isValid)
                {
                    // With no try end date, only a try start in the future removes the mission.
                    // This also holds for a cleared mission whose receive window has expired.
                    if (string.IsNullOrEmpty(dicData.Value.TRY_END_DATE))
                    {
                        if (!string.IsNullOrEmpty(dicData.Value.TRY_START_DATE))
                        {
                            // 挑戦日付が現在より後なら対象外にする
                            if (DateTime.Parse(dicData.Value.TRY_START_DATE).CompareTo(MC_Clock.getServerTime()) == 1)
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // 達成日付が入っているか、挑戦終了日を過ぎていたら対象外にする
                        if (!string.IsNullOrEmpty(dicData.Value.CLEARED_DATE) || DateTime.Parse(dicData.Value.TRY_END_DATE).CompareTo(MC_Clock.getServerTime()) == -1)
                        {
                            // This also drops a mission with a cleared date whose receive window
                            // has passed, whatever its try end date is.
                            continue;
                        }

                        if (!string.IsNullOrEmpty(dicData.Value.TRY_START_DATE))
                        {
                            // 挑戦日付が現在より後なら対象外にする
                            if (DateTime.Parse(dicData.Value.TRY_START_DATE).CompareTo(MC_Clock.getServerTime()) == 1)
                            {
                                continue;
                            }
                        }
                    }
                }
            }
            // ここまで来るなら、有効対象なのでリストに入れる
            listL_Mission.Add(dicData.Value);
        }
        // The filtered list is saved, so the next call's local merge sees only the missions that
        // survived this filter.
        Singleton<MC_GameData>.getInstance.listL_Mission = listL_Mission;
        Singleton<MC_LocalData>.getInstance.saveData<L_MISSION>(Singleton<MC_GameData>.getInstance.listL_Mission);

        listL_Mission = null;
        dicMission = null;
        listWork2 = null;


        // Rewards are replaced from the response without any merge with local data.
        Singleton<MC_GameData>.getInstance.setParams<L_REWARD>((Dictionary<string, object>)dicJson["L_REWARD"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_REWARD>(Singleton<MC_GameData>.getInstance.listL_Reward);

        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }

        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
