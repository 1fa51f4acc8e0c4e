/*
 * Asks the avatar endpoint to create an avatar for one character id. On success it merges the
 * returned avatar, avatar item and avatar book rows with the rows already kept in local storage.
 * Each merged list then becomes both the in-memory list and the saved data. The returned error
 * code is kept in the config before the callback runs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ユーザー作成キャラAPI.
/// </summary>
public class CreateUserAvatarAPI : MC_ApiBase
{
    //=========================================================
    //	Variables.
    //=========================================================
    int nUserId;
    string sUuid = string.Empty;
    /// <summary>
    /// This field holds the id passed in; it is only read when building the request.
    /// </summary>
    int nCharacterId;

    //=========================================================
    //	 Functions.
    //=========================================================

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public CreateUserAvatarAPI (
        int nCharacterId,
        OnSuccess onSuccess
        )
    {
        // Unlike CreateUserAPI, this class requires a numeric stored user id, and int.Parse throws
        // otherwise.
        this.nUserId = int.Parse (MC_Config.getInstance.sUserId);
        this.sUuid = MC_Config.getInstance.sUuId;
        this.nCharacterId = nCharacterId;

        // コールバック処理.
        this.onConnected = onSuccess;

        // Transaction.
        sTransactionId = MC_ApiMng.getInstance.createTransactionID (nUserId, sUuid);

        // パラメータ.
        wwwUnit.addParam ("USER_ID"			, nUserId);
        wwwUnit.addParam ("UUID"			, sUuid);
        wwwUnit.addParam ("TRANSACTIONID"	, sTransactionId);
        //
        wwwUnit.addParam ("CHARACTER_ID"	, this.nCharacterId);

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/avatar/" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Net_wwwMng.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if( isError (www, true) == true) {
            // On error nothing is merged and the callback is skipped.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // アバター取得中のキャラを開放.
        List<L_USER_AVATAR> listL_UserAvatar = MC_LocalData.getInstance.loadData<L_USER_AVATAR> (null, MC_LocalData.E_CONDITION.AND);
        // setParams replaces listL_UserAvatar with only the returned rows, which is why the stored
        // rows are loaded first. The returned rows are then appended after them.
        MC_GameData.getInstance.setParams<L_USER_AVATAR> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR"]);

        for (int i = 0; i < MC_GameData.getInstance.listL_UserAvatar.Count; i++) {
            // There is no duplicate check. For example, 3 stored rows plus 1 returned row gives a
            // list of 4, and a row returned again is added a second time.
            listL_UserAvatar.Add (MC_GameData.getInstance.listL_UserAvatar[i]);
        }

        // Assigning the merged list keeps memory in step with what is saved on the next line.
        MC_GameData.getInstance.listL_UserAvatar = listL_UserAvatar;
        MC_LocalData.getInstance.saveData<L_USER_AVATAR> (listL_UserAvatar);

        // アバター取得中のキャラのアイテムを開放
        List<L_USER_AVATAR_ITEM> listL_UserAvatarItem = MC_LocalData.getInstance.loadData<L_USER_AVATAR_ITEM> (null, MC_LocalData.E_CONDITION.AND);
        MC_GameData.getInstance.setParams<L_USER_AVATAR_ITEM> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_ITEM"]);

        // Items follow the same load, replace, append and save steps as the avatars above.
        for (int i = 0; i < MC_GameData.getInstance.listL_UserAvatarItem.Count; i++) {
            listL_UserAvatarItem.Add (MC_GameData.getInstance.listL_UserAvatarItem[i]);
        }

        MC_GameData.getInstance.listL_UserAvatarItem = listL_UserAvatarItem;
        MC_LocalData.getInstance.saveData<L_USER_AVATAR_ITEM> (listL_UserAvatarItem);

        // アバター取得中のキャラの図鑑を開放
        List<L_USER_AVATAR_BOOK> listL_UserAvatarBook = MC_LocalData.getInstance.loadData<L_USER_AVATAR_BOOK> (null, MC_LocalData.E_CONDITION.AND);
        MC_GameData.getInstance.setParams<L_USER_AVATAR_BOOK> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_BOOK"]);

        // Book rows are merged the same way; the stored rows stay first, followed by the returned
        // ones.
        for (int i = 0; i < MC_GameData.getInstance.listL_UserAvatarBook.Count; i++) {
            listL_UserAvatarBook.Add (MC_GameData.getInstance.listL_UserAvatarBook[i]);
        }

        MC_GameData.getInstance.listL_UserAvatarBook = listL_UserAvatarBook;
        // All three merges are saved before ERR_CODE is read, so a bad ERR_CODE value throws only
        // after the data is already stored.
        MC_LocalData.getInstance.saveData<L_USER_AVATAR_BOOK> (listL_UserAvatarBook);

        // エラーコードを保存
        MC_Config.getInstance.ERR_CODE = (int)(long) dicJson ["ERR_CODE"];

        // 成功判定.
        if( wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE ) {
            // 成功したのでコールバック
            onConnected(true);
        } else {
            // 失敗したのでコールバック
            onConnected(false);
        }

        // 完了通知.
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
