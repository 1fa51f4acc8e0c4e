/*
 * Registers a new user by sending the app version and a platform type to the user endpoint. From
 * the reply it fills the starting quest record and several lists: quest details, avatars, avatar
 * books, avatar items, book entries, cards, decks and deck status. Each is loaded into MC_GameData
 * with setParam or setParams and then saved from the matching member to local storage. The
 * callback and the COMPLETE state follow only after every table has been stored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ユーザー生成API.
/// </summary>
public class CreateUserAPI : MC_ApiBase
{
    //=========================================================
    //	Variables.
    //=========================================================
    int nUserId;
    /// <summary>
    /// Neither field is assigned anywhere in this class. The request therefore carries user id 0
    /// and an empty uuid, and the transaction id is built from those same defaults.
    /// </summary>
    string sUuid = string.Empty;

    //=========================================================
    //	 Functions.
    //=========================================================

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public CreateUserAPI (
        string sAppVersion,
        OnSuccess onSuccess
        )
    {
        // コールバック.
        this.onConnected = onSuccess;

        // Transaction.
        sTransactionId = MC_ApiMng.getInstance.createTransactionID (nUserId, sUuid);

        // パラメータ.
        wwwUnit.addParam ("USER_ID"			,	nUserId);
        wwwUnit.addParam ("UUID"			,	sUuid);
        wwwUnit.addParam ("TRANSACTIONID"	,	sTransactionId);
        wwwUnit.addParam ("APP_VERSION"		,	sAppVersion);
        // The platform type is a fixed value, not taken from the running device.
        wwwUnit.addParam ("PLATFORM_TYPE"	,	2);

        // AccessURL.
        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/user" + phpName;
    }

    /// <summary>
    /// 接続終了した時のコールバック.
    /// </summary>
    /// <param name="www">Net_wwwMng.</param>
    public override void onCompleted(WWW www)
    {
        // エラー判定.
        if( isError (www, true) == true) {
            // If the reply is an error, none of the starting data below is touched, and the
            // callback is skipped.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // レスポンスチェック.
        MC_User.SetU_Status (dicJson);

        // 解放されているクエストの開放
        MC_GameData.getInstance.setParam<U_QUEST> ((Dictionary<string, object>)dicJson ["U_QUEST"]);
        // U_QUEST is a single record held in cU_Quest, so it uses setParam. Every other table here
        // is a list and uses setParams.
        MC_LocalData.getInstance.saveData<U_QUEST> (MC_GameData.getInstance.cU_Quest);

        // Each value is cast to Dictionary<string, object>; a value of any other type throws
        // InvalidCastException and stops the remaining saves.
        MC_GameData.getInstance.setParams<U_QUEST_DETAIL> ((Dictionary<string, object>)dicJson ["U_QUEST_DETAIL"]);
        MC_LocalData.getInstance.saveData<U_QUEST_DETAIL> (MC_GameData.getInstance.listU_QuestDetail);

        // アバター取得中のキャラを開放
        MC_GameData.getInstance.setParams<L_USER_AVATAR> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR"]);
        // Each saveData reads the member that the setParams just above filled, so each pair must
        // stay in this order.
        MC_LocalData.getInstance.saveData<L_USER_AVATAR> (MC_GameData.getInstance.listL_UserAvatar);

        MC_GameData.getInstance.setParams<L_USER_AVATAR_BOOK> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_BOOK"]);
        MC_LocalData.getInstance.saveData<L_USER_AVATAR_BOOK> (MC_GameData.getInstance.listL_UserAvatarBook);

        MC_GameData.getInstance.setParams<L_USER_AVATAR_ITEM> ((Dictionary<string, object>)dicJson ["L_USER_AVATAR_ITEM"]);
        MC_LocalData.getInstance.saveData<L_USER_AVATAR_ITEM> (MC_GameData.getInstance.listL_UserAvatarItem);

        // 図鑑に作成キャラクターを登録
        MC_GameData.getInstance.setParams<L_BOOK> ((Dictionary<string, object>)dicJson ["L_BOOK"]);
        MC_LocalData.getInstance.saveData<L_BOOK> (MC_GameData.getInstance.listL_Book);

        // ユーザ情報に作成キャラクターのカードを登録
        MC_GameData.getInstance.setParams<L_CARD> ((Dictionary<string, object>)dicJson ["L_CARD"]);
        // The card list is stored before the deck tables, so local storage already holds the cards
        // when the decks are saved.
        MC_LocalData.getInstance.saveData<L_CARD> (MC_GameData.getInstance.listL_Card);

        // ユーザの初期デッキを設定
        MC_GameData.getInstance.setParams<U_DECK> ((Dictionary<string, object>)dicJson ["U_DECK"]);
        MC_LocalData.getInstance.saveData<U_DECK> (MC_GameData.getInstance.listU_Deck);

        MC_GameData.getInstance.setParams<U_DECK_STATUS> ((Dictionary<string, object>)dicJson ["U_DECK_STATUS"]);
        // All tables are saved before the DONE check, so a false callback still leaves the new
        // data in memory and on disk.
        MC_LocalData.getInstance.saveData<U_DECK_STATUS> (MC_GameData.getInstance.listU_DeckStatus);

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
