using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

//============================================================
// マスタデータAPI( 一括 )
//============================================================
public class GetMasterTableAPI : MC_ApiBase
{
    private string sUuid = string.Empty;
    private int nUserId;

    public GetMasterTableAPI(string table_id, OnSuccess onSuccess, int nDownloadCnt = 0)
    {
        // 無い場合はALLになる
        if (table_id == null)
        {
            table_id = "ALL";
        }

        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("CATEGORY", null);
        wwwUnit.addParam("TABLEID", table_id);
        wwwUnit.addParam("PLATFORM", (int)E_TERMINAL_TYPE.ANDROID);
        wwwUnit.addParam("DOWNLOAD_CNT", nDownloadCnt);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + phpName;
    }

    public override void onCompleted(WWW www)
    {
        if (true == isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
#if UNITY_EDITOR
        Debug.Log("GetMasterTableAPI_onCompleted");
#endif
        string sTableId = (string)dicJson["TABLEID"];
        int nDLCnt      = int.Parse(dicJson["DOWNLOAD_CNT"].ToString());
        int nDLCntMax   = int.Parse(dicJson["DOWNLOAD_MAX_CNT"].ToString());
        foreach (KeyValuePair<string, object> dicValue in dicJson)
        {
#if UNITY_EDITOR
            Debug.Log("DBID [ " + dicValue.Key + " ] のデータを");
#endif
            // 指定のテーブルIDかチェック
            if (dicValue.Key != sTableId && sTableId != "ALL")
            {
                continue;
            }

            Type cTableType = Type.GetType(dicValue.Key);
            if (cTableType == null)
            {
                continue;
            }

            MethodInfo method = typeof(GetMasterTableAPI).GetMethod("recodeMasterTable");
            MethodInfo generic = method.MakeGenericMethod(cTableType);
            generic.Invoke(this, new object[] { sTableId, dicValue.Value ,nDLCnt ,nDLCntMax });
        }
        Singleton<MC_GameMaster>.getInstance.nMasterTableDownloadCnt = int.Parse(dicJson["DOWNLOAD_CNT"].ToString());
        Singleton<MC_GameMaster>.getInstance.nMasterTableDownloadMaxCnt = int.Parse(dicJson["DOWNLOAD_MAX_CNT"].ToString());
        Singleton<MC_GameMaster>.getInstance.sMasterTableTableId = (string)dicJson["TABLEID"];

#if UNITY_EDITOR
        Debug.Log("GetMasterTableAPI_onCompleted_End");
#endif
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
    public void recodeMasterTable<T>(string sTableId, Dictionary<string, object> dicValue,int nDLCnt,int nDLCntMax) where T : new()
    {
        Debug.Log(typeof(T));
        System.Type cType = typeof(T);

        switch (cType.Name)
        {
            case "L_BOOK":
            case "L_CARD":
            case "L_MISSION":
            case "L_USER_AVATAR":
            case "L_USER_AVATAR_BOOK":
            case "L_USER_AVATAR_ITEM":
            case "L_USER_AVATAR_MATERIAL":
            case "L_GACHA_RATE":
            case "M_AREA":
            case "M_ATTRIBUTE":
            case "M_ATTRIBUTE_EFFECTIVE":
            case "M_AVATAR_ITEM":
            case "M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM":
            case "M_BATTLE_SOUND":
            case "M_BGM":
            case "M_CHARACTER":
            case "M_EFFECT":
            case "M_EVENT":
            case "M_EVENT_QUEST":
            case "M_GACHA_BANNER":
            case "M_HOME_BANNER":
            case "M_HOME_UNDER_ICON":
            case "M_INFORMATION":
            case "M_MUSIC":
            case "M_QUEST":
            case "M_QUEST_BANNER":
            case "M_SETTING":
            case "M_SOUND":
            case "M_STAGE":
            case "M_TARGET":
            case "M_TARGET_CHARACTER":
            case "M_TARGET_SET":
            case "M_TEXT":
            case "M_TWITTER":
            case "M_TUTORIAL_NAVI_LIST":
            case "M_AVATAR_ANIMATION":
            case "M_TIPS_LIST":
                if (nDLCnt == 0)
                {
                    Singleton<MC_GameData>.getInstance.setParams<T>(dicValue);
                }
                else
                {
                    Singleton<MC_GameData>.getInstance.mergeParams<T>(MC_Master.convartClass_fromDics<T>(dicValue));
                }

                // 分割して送られてきた場合は、残りを次のリクエストで呼べるように設定しておく
                if (nDLCnt != nDLCntMax && nDLCntMax != -1)
                {
                    // 続きから取得するように設定
                    L_SYNC_TABLE cData = new L_SYNC_TABLE();
                    cData.TRANSACTIONID = sTableId + (nDLCnt + 1);
                    cData.API = sTableId;
                    cData.DOWNLOAD_CNT = nDLCnt + 1;
                    List<L_SYNC_TABLE> list = new List<L_SYNC_TABLE>();
                    list.Add(cData);
                    Singleton<MC_GameData>.getInstance.listL_SyncTable.Clear();
                    Singleton<MC_GameData>.getInstance.listL_SyncTable = list;
                }
                else
                {
                    // ローカル情報を上書き読み込みする
                    switch (cType.Name)
                    {
                        // 一般
                        case "L_BOOK":
                            List<L_BOOK> listL_Book = Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>(null, MC_LocalData.E_CONDITION.AND);
                            if (listL_Book != null && 0 < listL_Book.Count)
                            {
                                for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Book.Count; ++i)
                                {
                                    L_BOOK cData = listL_Book.Find((L_BOOK data) => { return data.CARD_ID == Singleton<MC_GameData>.getInstance.listL_Book[i].CARD_ID; });
                                    if (cData != null)
                                    {
                                        Singleton<MC_GameData>.getInstance.listL_Book[i].IS_NEW = cData.IS_NEW;
                                    }
                                }
                            }

                            break;

                        case "L_CARD":
                            List<L_CARD> listL_Card = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
                            if (listL_Card != null && 0 < listL_Card.Count)
                            {
                                for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; ++i)
                                {
                                    L_CARD cData = listL_Card.Find((L_CARD data) => { return data.CARD_ID == Singleton<MC_GameData>.getInstance.listL_Card[i].CARD_ID; });
                                    if (cData != null)
                                    {
                                        Singleton<MC_GameData>.getInstance.listL_Card[i].IS_NEW = cData.IS_NEW;
                                    }
                                }
                            }
                            break;

                        case "L_USER_AVATAR":
                            List<L_USER_AVATAR> listL_User_Avatar= Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(null, MC_LocalData.E_CONDITION.AND);
                            if (listL_User_Avatar != null && 0 < listL_User_Avatar.Count)
                            {
                                for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatar.Count; ++i)
                                {
                                    L_USER_AVATAR cData = listL_User_Avatar.Find((L_USER_AVATAR data) => { return data.ID == Singleton<MC_GameData>.getInstance.listL_UserAvatar[i].ID; });
                                    if (cData != null)
                                    {
                                        Singleton<MC_GameData>.getInstance.listL_UserAvatar[i].IS_NEW = cData.IS_NEW;
                                    }
                                }
                            }
                            break;

                        case "L_USER_AVATAR_BOOK":
                            List<L_USER_AVATAR_BOOK> listL_User_Avatar_Book = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null, MC_LocalData.E_CONDITION.AND);
                            if (listL_User_Avatar_Book != null && 0 < listL_User_Avatar_Book.Count)
                            {
                                for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count; ++i)
                                {
                                    L_USER_AVATAR_BOOK cData = listL_User_Avatar_Book.Find((L_USER_AVATAR_BOOK data) => { return data.ID == Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i].ID; });
                                    if (cData != null)
                                    {
                                        Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i].IS_NEW = cData.IS_NEW;
                                    }
                                }
                            }
                            break;

                        case "L_USER_AVATAR_ITEM":
                            List<L_USER_AVATAR_ITEM> listL_User_Avatar_Item = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
                            if (listL_User_Avatar_Item != null && 0 < listL_User_Avatar_Item.Count)
                            {
                                for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count; ++i)
                                {
                                    L_USER_AVATAR_ITEM cData = listL_User_Avatar_Item.Find((L_USER_AVATAR_ITEM data) => { return data.ID == Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID; });
                                    if (cData != null)
                                    {
                                        Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].IS_NEW = cData.IS_NEW;
                                    }
                                }
                            }
                            break;

                        case "L_USER_AVATAR_MATERIAL":
                            List<L_USER_AVATAR_MATERIAL> listL_User_Avatar_Material = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(null, MC_LocalData.E_CONDITION.AND);
                            if (listL_User_Avatar_Material != null && 0 < listL_User_Avatar_Material.Count)
                            {
                                for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count; ++i)
                                {
                                    L_USER_AVATAR_MATERIAL cData = listL_User_Avatar_Material.Find((L_USER_AVATAR_MATERIAL data) => { return data.ID == Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i].ID; });
                                    if (cData != null)
                                    {
                                        Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i].IS_NEW = cData.IS_NEW;
                                    }
                                }
                            }
                            break;
                        case "L_MISSION":

                            //--------------------------------------------------------
                            // ミッションのみ、一覧情報だけ差し替えて後の情報は消さない処理が必要
                            //--------------------------------------------------------
                            List<L_MISSION> listL_Mission = new List<L_MISSION>();
                            Dictionary<int, L_MISSION> dicMission = new Dictionary<int, L_MISSION>();
                            foreach (L_MISSION cData in Singleton<MC_GameData>.getInstance.listL_Mission)
                            {
                                if (!dicMission.ContainsKey(cData.MISSION_ID))
                                {
                                    dicMission.Add(cData.MISSION_ID, cData);
                                }
                            }

                            List<L_MISSION> listWork = Singleton<MC_LocalData>.getInstance.loadData<L_MISSION>(null, MC_LocalData.E_CONDITION.AND);
                            if (listWork != null && 0 < listWork.Count)
                            {
                                foreach (L_MISSION cData in listWork)
                                {
                                    if (!dicMission.ContainsKey(cData.MISSION_ID))
                                    {
                                        if (cData.IS_RECEIVED == (int)E_MISSION_CLEAR.IS_CLEARED)
                                        {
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
                                    // 受取期限も達成日付も無い場合は有効
                                    bool isValid = string.IsNullOrEmpty(dicData.Value.RECEIVE_END_DATE) && string.IsNullOrEmpty(dicData.Value.CLEARED_DATE);

                                    // 受取期限と達成日付があり、受取期限を過ぎていなければ有効
                                    if (!isValid && !string.IsNullOrEmpty(dicData.Value.RECEIVE_END_DATE) && !string.IsNullOrEmpty(dicData.Value.CLEARED_DATE))
                                    {
                                        isValid = DateTime.Parse(dicData.Value.RECEIVE_END_DATE).CompareTo(MC_Clock.getServerTime()) != -1;
                                    }

                                    if (!isValid)
                                    {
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
                            Singleton<MC_GameData>.getInstance.listL_Mission = listL_Mission;

                            break;
                    }
                    Singleton<MC_LocalData>.getInstance.saveData<T>(Singleton<MC_GameData>.getInstance.getParams<T>());
                    Singleton<MC_GameData>.getInstance.listL_SyncTable.Clear();
                }
                break;

            case "M_CARD":
            case "M_BACKGROUND":
            case "M_CHARA_SOUND":
            case "M_TALK":
                switch (cType.Name)
                {
                    // カード
                    case "M_CARD":
                        if (nDLCnt == 0)
                        {
                            Singleton<MC_GameData>.getInstance.setParamDic<T>(dicValue, "CARD_ID");
                        }
                        else
                        {
                            Singleton<MC_GameData>.getInstance.mergeParamDic<T>(MC_Master.convartClassDic_fromDics<T>(dicValue, "CARD_ID"));
                        }
                        break;

                    // 背景カード
                    case "M_BACKGROUND":
                        if (nDLCnt == 0)
                        {
                            Singleton<MC_GameData>.getInstance.setParamDic<T>(dicValue, "BG_ID");
                        }
                        else
                        {
                            Singleton<MC_GameData>.getInstance.mergeParamDic<T>(MC_Master.convartClassDic_fromDics<T>(dicValue, "BG_ID"));
                        }
                        break;

                    // キャラ音声
                    case "M_CHARA_SOUND":
                        if (nDLCnt == 0)
                        {
                            Singleton<MC_GameData>.getInstance.setParamDic<T>(dicValue, "SE_KEY_NAME");
                        }
                        else
                        {
                            Singleton<MC_GameData>.getInstance.mergeParamDic<T>(MC_Master.convartClassDic_fromDics<T>(dicValue, "SE_KEY_NAME"));
                        }
                        break;

                    // セリフ
                    case "M_TALK":
                        if (nDLCnt == 0)
                        {
                            Singleton<MC_GameData>.getInstance.setParamDic<T>(dicValue, "TALK_ID");
                        }
                        else
                        {
                            Singleton<MC_GameData>.getInstance.mergeParamDic<T>(MC_Master.convartClassDic_fromDics<T>(dicValue, "TALK_ID"));
                        }
                        break;
                }
                // 分割して送られてきた場合は、残りを次のリクエストで呼べるように設定しておく
                if (nDLCnt != nDLCntMax && nDLCntMax != -1)
                {
                    // 続きから取得するように設定
                    L_SYNC_TABLE cData = new L_SYNC_TABLE();
                    cData.TRANSACTIONID = sTableId + (nDLCnt + 1);
                    cData.API = sTableId;
                    cData.DOWNLOAD_CNT = nDLCnt + 1;
                    List<L_SYNC_TABLE> list = new List<L_SYNC_TABLE>();
                    list.Add(cData);
                    Singleton<MC_GameData>.getInstance.listL_SyncTable.Clear();
                    Singleton<MC_GameData>.getInstance.listL_SyncTable = list;
                }
                else
                {

                    Singleton<MC_LocalData>.getInstance.saveData<T>(Singleton<MC_GameData>.getInstance.getParamDic<T>());
                    Singleton<MC_GameData>.getInstance.listL_SyncTable.Clear();
                }
                break;

            default:
                Debug.Log("その他 : " + typeof(T));
                break;
        }
    }
}
