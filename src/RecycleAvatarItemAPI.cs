/*
 * Sends avatar item IDs to the avatar endpoint, then reconciles several locally saved lists with
 * the response. Books and materials are merged into the stored lists by CARD_ID and MATERIAL_ID.
 * Avatar items are updated or removed according to their ENABLE flag, and avatar book entries are
 * appended. INT_LIST and CNT_LIST are taken as received. Each merged list is saved and assigned
 * back to game data, and then user status and the error code are stored and the caller is
 * notified.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// アバター 売却 API
/// </summary>
public class RecycleAvatarItemAPI : MC_ApiBase
{
    private string sUuid = string.Empty;
    private int nUserId = 0;

    /// <summary>
    /// nId is a list of IDs, sent together under the single ID parameter.
    /// </summary>
    public RecycleAvatarItemAPI(List<int> nId, OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("ID", nId);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/avatar" + phpName;
    }

    public override void onCompleted(WWW www)
    {
        // WebAPI呼び出し時の共通処理
        if (isError(www))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        /* 各Prefabの呼び出し時の処理 */
        Singleton<MC_GameData>.getInstance.setParams<INT_LIST>((Dictionary<string, object>)dicJson["INT_LIST"]);
        Singleton<MC_LocalData>.getInstance.saveData<INT_LIST>(Singleton<MC_GameData>.getInstance.listIntList);

        // 入手図鑑リスト
        List<L_BOOK> listTmpLBook = Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>();
        // The received books are saved and then merged into the reloaded local list; the
        // OWN_TYPE marks below also change it.
        Singleton<MC_GameData>.getInstance.setParams<L_BOOK>((Dictionary<string, object>)dicJson["L_BOOK"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(Singleton<MC_GameData>.getInstance.listL_Book);
        // Each received book replaces the first stored book with the same CARD_ID, and a CARD_ID
        // not yet stored is appended. For example, stored [10, 20] with received [20, 30] gives
        // [10, received 20, 30].
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Book.Count; i++)
        {
            bool bFound = false;
            for (int j = 0; j < listTmpLBook.Count; j++)
            {
                if (Singleton<MC_GameData>.getInstance.listL_Book[i].CARD_ID == listTmpLBook[j].CARD_ID)
                {
                    listTmpLBook[j] = Singleton<MC_GameData>.getInstance.listL_Book[i];
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                listTmpLBook.Add(Singleton<MC_GameData>.getInstance.listL_Book[i]);
            }
        }

        // Every merged book whose CARD_ID matches a card in listL_Card gets OWN_TYPE 1; this
        // method reads the card list but never changes it.
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++)
        {
            for (int j = 0; j < listTmpLBook.Count; j++)
            {
                if (Singleton<MC_GameData>.getInstance.listL_Card[i].CARD_ID == listTmpLBook[j].CARD_ID)
                {
                    listTmpLBook[j].OWN_TYPE = 1;
                    break;
                }
            }
        }
        Singleton<MC_GameData>.getInstance.listL_Book = listTmpLBook;
        Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(listTmpLBook);

        // アバターアイテム保持リスト

        Singleton<MC_GameMaster>.getInstance.listU_AvatarItem = MC_Master.convartClass_fromDics<L_USER_AVATAR_ITEM>((Dictionary<string, object>)dicJson["L_USER_AVATAR_ITEM"]);

        List <L_USER_AVATAR_ITEM> listTmpLUserAvatarItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>();

        bool bResult = false;
        // A received item whose ID is not already stored is never added. A matching stored item is
        // replaced when ENABLE is 1 and removed otherwise, and the break ends the scan right after
        // that change. Stored items with no received match stay as they are.
        for (int i = 0; i < Singleton<MC_GameMaster>.getInstance.listU_AvatarItem.Count; i++)
        {
            for (int j = 0; j < listTmpLUserAvatarItem.Count; j++)
            {
                if (Singleton<MC_GameMaster>.getInstance.listU_AvatarItem[i].ID == listTmpLUserAvatarItem[j].ID)
                {
                    if (Singleton<MC_GameMaster>.getInstance.listU_AvatarItem[i].ENABLE == 1)
                    {
                        listTmpLUserAvatarItem[j] = Singleton<MC_GameMaster>.getInstance.listU_AvatarItem[i];
                    }
                    else
                    {
                        listTmpLUserAvatarItem.RemoveAt(j);
                    }
                    break;
                }
            }
        }

        Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = listTmpLUserAvatarItem;

        // ToDictionary throws ArgumentException if two remaining items share an ID, and that
        // happens before the list is saved.
        Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem =
            listTmpLUserAvatarItem.ToDictionary(value => value.ID.ToString());

        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(listTmpLUserAvatarItem);

        // アバターパーツ素材保持リスト
        List<L_USER_AVATAR_MATERIAL> listTmpLUserAvatarMaterial = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>();
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>((Dictionary<string, object>)dicJson["L_USER_AVATAR_MATERIAL"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);

        bResult = false;
        // Same update-or-append as the books, keyed by MATERIAL_ID; bResult is cleared for each
        // received entry before the scan.
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count; i++)
        {
            bResult = false;
            for (int j = 0; j < listTmpLUserAvatarMaterial.Count; j++)
            {
                if (Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i].MATERIAL_ID == listTmpLUserAvatarMaterial[j].MATERIAL_ID)
                {
                    listTmpLUserAvatarMaterial[j] = Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i];
                    bResult = true;
                    break;
                }

            }
            if (!bResult)
            {
                listTmpLUserAvatarMaterial.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i]);
            }
        }
        Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial = listTmpLUserAvatarMaterial;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(listTmpLUserAvatarMaterial);
        
        // 素材所持リスト
        Singleton<MC_GameData>.getInstance.setParams<CNT_LIST>((Dictionary<string, object>)dicJson["CNT_LIST"]);
        Singleton<MC_LocalData>.getInstance.saveData<CNT_LIST>(Singleton<MC_GameData>.getInstance.listCntList);

        // アバターアイテム図鑑保持リスト
        List<L_USER_AVATAR_BOOK> lTmpL_Book = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>();
        Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)dicJson["L_USER_AVATAR_BOOK"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);

        // Received avatar book entries are appended with no ID check, so all stored entries are
        // kept and a received entry that is already stored is stored again.
        for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count; i++)
        {
            lTmpL_Book.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i]);
        }
        // Both the saved copy and listL_UserAvatarBook in memory get the combined list.
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(lTmpL_Book);
        Singleton<MC_GameData>.getInstance.listL_UserAvatarBook = lTmpL_Book;

        // ユーザーステータス
        MC_User.SetU_Status(dicJson);

        // ERR_CODE is stored only after every list has been saved, so the lists are written
        // whatever code the server returns.
        Singleton<MC_GameMaster>.getInstance.nAvatarErrCode
            = int.Parse(dicJson["ERR_CODE"].ToString());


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
