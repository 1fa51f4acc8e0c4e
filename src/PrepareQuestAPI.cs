/*
 * Sends the area, stage, quest, deck and friend choices for a quest to the server and, when the
 * reply's STATUS is 0, copies the returned temporary tables into memory and local storage. The
 * constructor reads the user ID and UUID from MC_Config, builds a transaction ID from them, and
 * queues every request parameter plus the URL on wwwUnit. onCompleted stops in the ERROR state on
 * a failed reply. Otherwise it records STATUS, stores the table set only for status 0, refreshes
 * user status and picks up optional flags. It then reports through the callback and marks the call
 * COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrepareQuestAPI : MC_ApiBase
{
    /// <summary>
    /// Appended after the "/quest" directory in the constructor, so the request goes to sApiUrl +
    /// "/quest/prepareQuest.php?".
    /// </summary>
    const string phpName = "/prepareQuest.php?";
    /// <summary>
    /// Kept with sUuid so both feed createTransactionID and the USER_ID and UUID parameters of the
    /// same request.
    /// </summary>
    private int nUserId;
	private string sUuid = string.Empty;
	
	public PrepareQuestAPI(int nAreaId, int nStageId, int nQuestId, int nQuestSubId, int nDeckId, int nFriendId, int nTimeZone, int nIsPlaying, OnSuccess onSuccess)
	{
		// int.Parse throws a FormatException if the configured user ID is not a whole number, so
		// construction fails before any parameter is queued.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        // onConnected is invoked only from onCompleted, and only after the reply passes isError; a
        // failed reply leaves it uncalled.
        onConnected = onSuccess;
		// The transaction ID comes from the same user ID and UUID sent below and travels as
		// TRANSACTIONID, tying this request to that user.
		sTransactionId			= Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		// Area, stage, quest and sub-quest IDs pass through unchanged as integers; nothing here
		// checks their range, so any validation is the server's.
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("STAGE_ID", nStageId);
		wwwUnit.addParam("QUEST_ID", nQuestId);
        wwwUnit.addParam("QUEST_SUB_ID", nQuestSubId);
		wwwUnit.addParam("DECK_ID", nDeckId);
		wwwUnit.addParam("FRIEND_ID", nFriendId);
        wwwUnit.addParam("TIMEZONE", nTimeZone);
        // nIsPlaying is sent as a plain integer rather than a bool, so the caller chooses the
        // encoding.
        wwwUnit.addParam("IS_PLAYING", nIsPlaying);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + phpName;
	}

    public override void onCompleted(WWW www)
    {
        // エラーならここで終了
        if (isError(www))
        {
            // Returning here skips every table update and the callback, so quest data stored by an
            // earlier call stays as it was.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // STATUS is turned to text and then parsed, so both numeric and string JSON values work;
        // an absent key throws KeyNotFoundException. The value is kept on MC_GameMaster even when
        // it is not 0.
        Singleton<MC_GameMaster>.getInstance.nQuestStatus = int.Parse(dicJson["STATUS"].ToString());

        // 探索取得情報ある時のみ
        if (Singleton<MC_GameMaster>.getInstance.nQuestStatus == 0)
        {
            //一時テーブル = クエスト状態
            Singleton<MC_GameData>.getInstance.setParam<L_TEMP_STATUS>((Dictionary<string, object>)dicJson["L_TEMP_STATUS"]);
            // Each table follows the same pair of steps: the JSON object is handed to MC_GameData,
            // then the matching MC_GameData member is written with MC_LocalData.saveData. Tables
            // read without a ContainsKey check must be present, or the lookup throws and the
            // tables after it are not stored.
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempStatus);
            //一時テーブル = 設置一覧
            if (dicJson.ContainsKey("L_TEMP_STAGE"))
            {
                Singleton<MC_GameData>.getInstance.setParam<L_TEMP_STAGE>((Dictionary<string, object>)dicJson["L_TEMP_STAGE"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_STAGE>(Singleton<MC_GameData>.getInstance.cL_TempStage);

                // EVENT_FLAG is copied into MC_Config only when L_TEMP_STAGE arrives, and it is
                // read after setParam so it comes from this reply; without the key, nEventFlag
                // keeps its previous value.
                Singleton<MC_Config>.getInstance.nEventFlag = Singleton<MC_GameData>.getInstance.cL_TempStage.EVENT_FLAG;
            }
            //一時テーブル = フレンド一覧
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_FRIEND>((Dictionary<string, object>)dicJson["L_TEMP_FRIEND"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_FRIEND>(Singleton<MC_GameData>.getInstance.listL_TempFriend);
            //一時テーブル = デッキ一覧
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_DECK>((Dictionary<string, object>)dicJson["L_TEMP_DECK"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_DECK>(Singleton<MC_GameData>.getInstance.listL_TempDeck);
            //一時テーブル = ギフト設置効果
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_AVATAR_SKILL>((Dictionary<string, object>)dicJson["L_TEMP_AVATAR_SKILL"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_AVATAR_SKILL>(Singleton<MC_GameData>.getInstance.listL_TempAvatarSkill);
            //一時テーブル = バトル効果
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_BATTLE_SKILL>((Dictionary<string, object>)dicJson["L_TEMP_BATTLE_SKILL"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_BATTLE_SKILL>(Singleton<MC_GameData>.getInstance.listL_TempBattleSkill);
            //一時テーブル = キャラスキル設置効果
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_SKILL_UPPER>((Dictionary<string, object>)dicJson["L_TEMP_SKILL_UPPER"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_SKILL_UPPER>(Singleton<MC_GameData>.getInstance.listL_TempSkillUpper);
            //一時テーブル = キャラスキル発動効果
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_SKILL>((Dictionary<string, object>)dicJson["L_TEMP_SKILL"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_SKILL>(Singleton<MC_GameData>.getInstance.listL_TempSkill);
            //一時テーブル = 効果発生情報（床が有効なクエストのみ）
            if (dicJson.ContainsKey("L_TEMP_SKILL_FLOOR"))
            {
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_SKILL_FLOOR>((Dictionary<string, object>)dicJson["L_TEMP_SKILL_FLOOR"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_SKILL_FLOOR>(Singleton<MC_GameData>.getInstance.listL_TempSkillFloor);
            }
            else
            {
                // Without L_TEMP_SKILL_FLOOR, the in-memory floor list is emptied so floors from
                // an earlier quest do not carry over; the copy in local storage is not touched
                // here.
                Singleton<MC_GameData>.getInstance.listL_TempSkillFloor.Clear();
            }
            //一時テーブル = エネミー情報
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_ENEMY>((Dictionary<string, object>)dicJson["L_TEMP_ENEMY"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_ENEMY>(Singleton<MC_GameData>.getInstance.listL_TempEnemy);
            //一時テーブル = エネミー詳細情報(エネミーにスキルが付いている場合)
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_ENEMY_DETAIL>((Dictionary<string, object>)dicJson["L_TEMP_ENEMY_DETAIL"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_ENEMY_DETAIL>(Singleton<MC_GameData>.getInstance.listL_TempEnemyDetail);
            //一時テーブル = エネミードロップアイテム
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_ENEMY_DROP>((Dictionary<string, object>)dicJson["L_TEMP_ENEMY_DROP"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_ENEMY_DROP>(Singleton<MC_GameData>.getInstance.listL_TempEnemyDrop);
            //一時テーブル = GP回収情報
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_GP>((Dictionary<string, object>)dicJson["L_TEMP_GP"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_GP>(Singleton<MC_GameData>.getInstance.listL_TempGp);
            //一時テーブル = 宝箱情報
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_TREASURE>((Dictionary<string, object>)dicJson["L_TEMP_TREASURE"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_TREASURE>(Singleton<MC_GameData>.getInstance.listL_TempTreasure);
            //一時テーブル = ノート
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_NOTE>((Dictionary<string, object>)dicJson["L_TEMP_NOTE"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_NOTE>(Singleton<MC_GameData>.getInstance.listL_TempNote);
            //一時テーブル = 邪エネルギー（加算減算）
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_BONUS_CHARACTER>((Dictionary<string, object>)dicJson["L_TEMP_BONUS_CHARACTER"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_BONUS_CHARACTER>(Singleton<MC_GameData>.getInstance.listL_TempBonusCharacter);
            //一時テーブル = 邪エネルギー（倍々）
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_BONUS_SYMBOL>((Dictionary<string, object>)dicJson["L_TEMP_BONUS_SYMBOL"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_BONUS_SYMBOL>(Singleton<MC_GameData>.getInstance.listL_TempBonusSymbol);
            //一時テーブル = GP・経験値情報
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_BONUS_VOLUME>((Dictionary<string, object>)dicJson["L_TEMP_BONUS_VOLUME"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_BONUS_VOLUME>(Singleton<MC_GameData>.getInstance.listL_TempBonusVolume);
            //一時テーブル = 看板
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_SIGNBOARD>((Dictionary<string, object>)dicJson["L_TEMP_SIGNBOARD"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_SIGNBOARD>(Singleton<MC_GameData>.getInstance.listL_TempSignboard);
            //一時テーブル = ゴール
            Singleton<MC_GameData>.getInstance.setParams<L_TEMP_GOAL>((Dictionary<string, object>)dicJson["L_TEMP_GOAL"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_GOAL>(Singleton<MC_GameData>.getInstance.listL_TempGoal);

            // The optional tables from here down (recovery, door, switch, NPC, damage effect,
            // effect tile, break tile, warp) are updated only when present. Unlike the floor
            // table, an absent one keeps both its in-memory and stored data from before.
            if (dicJson.ContainsKey("L_TEMP_RECOVERY"))
            {
                //一時テーブル = 回復
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_RECOVERY>((Dictionary<string, object>)dicJson["L_TEMP_RECOVERY"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_RECOVERY>(Singleton<MC_GameData>.getInstance.listL_TempRecovery);
            }

            if (dicJson.ContainsKey("L_TEMP_DOOR"))
            {
                //一時テーブル = 封印
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_DOOR>((Dictionary<string, object>)dicJson["L_TEMP_DOOR"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_DOOR>(Singleton<MC_GameData>.getInstance.listL_TempDoor);
            }

            if (dicJson.ContainsKey("L_TEMP_SWITCH"))
            {
                // 一時テーブル = スイッチ
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_SWITCH>((Dictionary<string, object>)dicJson["L_TEMP_SWITCH"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_SWITCH>(Singleton<MC_GameData>.getInstance.listL_TempSwitch);
            }

            if (dicJson.ContainsKey("L_TEMP_NPC"))
            {
                // 一時テーブル = NPC
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_NPC>((Dictionary<string, object>)dicJson["L_TEMP_NPC"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_NPC>(Singleton<MC_GameData>.getInstance.listL_TempNpc);
            }
            
            if (dicJson.ContainsKey("L_TEMP_DAMAGE_EFFECT"))
            {
                // 一時テーブル = ダメージエフェクト
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_DAMAGE_EFFECT>((Dictionary<string, object>)dicJson["L_TEMP_DAMAGE_EFFECT"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_DAMAGE_EFFECT>(Singleton<MC_GameData>.getInstance.listL_TempDamageEffect);
            }
            
            if (dicJson.ContainsKey("L_TEMP_EFFECT_TILE"))
            {
                // 一時テーブル = エフェクトタイル
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_EFFECT_TILE>((Dictionary<string, object>)dicJson["L_TEMP_EFFECT_TILE"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_EFFECT_TILE>(Singleton<MC_GameData>.getInstance.listL_TempEffectTile);
            }

            if (dicJson.ContainsKey("L_TEMP_BREAK_TILE"))
            {
                // 一時テーブル = 割れるタイル
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_BREAK_TILE>((Dictionary<string, object>)dicJson["L_TEMP_BREAK_TILE"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_BREAK_TILE>(Singleton<MC_GameData>.getInstance.listL_TempBreakTile);
            }

            // ワープ対応
            if (dicJson.ContainsKey("L_TEMP_WARP"))
            {
                Singleton<MC_GameData>.getInstance.setParams<L_TEMP_WARP>((Dictionary<string, object>)dicJson["L_TEMP_WARP"]);
                Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_WARP>(Singleton<MC_GameData>.getInstance.listL_TempWarp);
            }

        }

        //ユーザー状態取得
        MC_User.SetU_Status(dicJson);

        // User status above is refreshed whatever STATUS was, so it updates even when no tables
        // were stored. QUEST_LIMIT_FLAG and, below, EX_TALK_ID are optional; when absent, their
        // previous values on MC_GameMaster are left unchanged.
        if (dicJson.ContainsKey("QUEST_LIMIT_FLAG"))
        {
            Singleton<MC_GameMaster>.getInstance.nQuestLimitFlag = int.Parse(dicJson["QUEST_LIMIT_FLAG"].ToString());
        }
        
        // イベントクエストの会話
        if (dicJson.ContainsKey("EX_TALK_ID"))
        {
            Singleton<MC_GameMaster>.getInstance.nQuestTalkId = int.Parse(dicJson["EX_TALK_ID"].ToString());
        }
       
        // エラーがない場合ロード完了
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            // The callback result depends only on wwwUnit.state, not on STATUS, so a caller that
            // receives true must still read nQuestStatus to know whether tables were stored.
            onConnected(true);
        }
        else
        { 
            onConnected(false);
        }

        // COMPLETE is assigned after the callback returns, so code running inside the callback
        // still sees the earlier API state.
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;       
    }
}
