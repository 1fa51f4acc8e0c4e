/*
 * Prepares an event quest on the server. When the returned STATUS is 0, it copies the quest's
 * temporary data (status, stage, friends, deck, skills, enemies, drops, bonuses and map objects)
 * into MC_GameData and saves each set with MC_LocalData. A non-zero STATUS skips all of that but
 * still updates user status, the quest limit flag and the optional talk ID. Each setParam or
 * setParams call fills the MC_GameData field that the following saveData call reads, so each pair
 * must stay in that order.
 */
using UnityEngine;
using System.Collections.Generic;

// // イベントクエスト準備
public class PrepareEventQuestAPI : MC_ApiBase {
    private int nUserId    = 0;
    private string sUuid       = string.Empty;

    /// <summary>
    /// Every argument is sent unchanged under its own key. None is checked here, so a zero friend
    /// or raid boss ID reaches the server as zero.
    /// </summary>
    public PrepareEventQuestAPI(int nEventId, int nEventQuestId, int nEventQuestSubId, int nDeckId, int nFriendId, int nFirstUserId, int nUserRaidBossId, int nIsPlaying, MC_ApiBase.OnSuccess onSuccess)
    {
        // int.Parse throws a FormatException for a non-numeric stored user ID, before the
        // transaction ID or any parameter exists.
        nUserId = int.Parse(MC_Config.getInstance.sUserId);
        sUuid = MC_Config.getInstance.sUuId;
        onConnected = onSuccess;

        this.sTransactionId = MC_ApiMng.getInstance.createTransactionID(this.nUserId, this.sUuid);

        this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
        this.wwwUnit.addParam("EVENT_ID", nEventId);
        this.wwwUnit.addParam("EVENT_QUEST_ID", nEventQuestId);
        this.wwwUnit.addParam("EVENT_QUEST_SUB_ID", nEventQuestSubId);
        this.wwwUnit.addParam("DECK_ID", nDeckId);
        this.wwwUnit.addParam("FRIEND_ID", nFriendId);
        this.wwwUnit.addParam("FIRST_USER_ID", nFirstUserId);
        this.wwwUnit.addParam("USER_RAID_BOSS_ID", nUserRaidBossId);
        this.wwwUnit.addParam("IS_PLAYING", nIsPlaying);

        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/quest" + this.phpName;
    }

    public override void onCompleted(WWW www)
    {
        // On failure the method returns before touching dicJson, so no data changes and
        // onConnected is not called; only the state becomes ERROR.
        if (this.isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // The status is stored before the branch, so it updates even when the quest data below is
        // skipped. Calling ToString before int.Parse accepts a boxed number or a numeric string.
        MC_GameMaster.getInstance.nEventQuestStatus = int.Parse(this.dicJson["STATUS"].ToString());
        if (MC_GameMaster.getInstance.nEventQuestStatus == 0)
        {
            // Keys read without ContainsKey must be present whenever STATUS is 0: status, friend,
            // deck, the skill, enemy, event point, GP, treasure, note, bonus and signboard sets.
            // Otherwise the indexer throws KeyNotFoundException partway through, leaving earlier
            // sets already saved and later ones unchanged.
            MC_GameData.getInstance.setParam<L_TEMP_STATUS>((Dictionary<string, object>)this.dicJson["L_TEMP_STATUS"]);
            MC_LocalData.getInstance.saveData<L_TEMP_STATUS>(MC_GameData.getInstance.cL_TempStatus);

            // L_TEMP_STAGE is optional; when it is absent, both the stage record and
            // MC_Config.nEventFlag keep their previous values.
            if (this.dicJson.ContainsKey("L_TEMP_STAGE"))
            {
                MC_GameData.getInstance.setParam<L_TEMP_STAGE>((Dictionary<string, object>)this.dicJson["L_TEMP_STAGE"]);
                MC_LocalData.getInstance.saveData<L_TEMP_STAGE>(MC_GameData.getInstance.cL_TempStage);

                // EVENT_FLAG is read from cL_TempStage only after setParam has filled it from this
                // response.
                MC_Config.getInstance.nEventFlag = MC_GameData.getInstance.cL_TempStage.EVENT_FLAG;
            }

            MC_GameData.getInstance.setParams<L_TEMP_FRIEND>((Dictionary<string, object>)this.dicJson["L_TEMP_FRIEND"]);
            MC_LocalData.getInstance.saveData<L_TEMP_FRIEND>(MC_GameData.getInstance.listL_TempFriend);

            MC_GameData.getInstance.setParams<L_TEMP_DECK>((Dictionary<string, object>)this.dicJson["L_TEMP_DECK"]);
            MC_LocalData.getInstance.saveData<L_TEMP_DECK>(MC_GameData.getInstance.listL_TempDeck);

            MC_GameData.getInstance.setParams<L_TEMP_AVATAR_SKILL>((Dictionary<string, object>)this.dicJson["L_TEMP_AVATAR_SKILL"]);
            MC_LocalData.getInstance.saveData<L_TEMP_AVATAR_SKILL>(MC_GameData.getInstance.listL_TempAvatarSkill);

            MC_GameData.getInstance.setParams<L_TEMP_BATTLE_SKILL>((Dictionary<string, object>)this.dicJson["L_TEMP_BATTLE_SKILL"]);
            MC_LocalData.getInstance.saveData<L_TEMP_BATTLE_SKILL>(MC_GameData.getInstance.listL_TempBattleSkill);

            MC_GameData.getInstance.setParams<L_TEMP_SKILL_UPPER>((Dictionary<string, object>)this.dicJson["L_TEMP_SKILL_UPPER"]);
            MC_LocalData.getInstance.saveData<L_TEMP_SKILL_UPPER>(MC_GameData.getInstance.listL_TempSkillUpper);
            
            MC_GameData.getInstance.setParams<L_TEMP_SKILL>((Dictionary<string, object>)this.dicJson["L_TEMP_SKILL"]);
            MC_LocalData.getInstance.saveData<L_TEMP_SKILL>(MC_GameData.getInstance.listL_TempSkill);

            // When L_TEMP_SKILL_FLOOR is absent, only the in-memory list is cleared and nothing is
            // saved, so local storage keeps the previous floor skills.
            if (this.dicJson.ContainsKey("L_TEMP_SKILL_FLOOR"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_SKILL_FLOOR>((Dictionary<string, object>)this.dicJson["L_TEMP_SKILL_FLOOR"]);
                MC_LocalData.getInstance.saveData<L_TEMP_SKILL_FLOOR>(MC_GameData.getInstance.listL_TempSkillFloor);
            }
            else
            {
                MC_GameData.getInstance.listL_TempSkillFloor.Clear();
            }
            
            MC_GameData.getInstance.setParams<L_TEMP_ENEMY>((Dictionary<string, object>)this.dicJson["L_TEMP_ENEMY"]);
            MC_LocalData.getInstance.saveData<L_TEMP_ENEMY>(MC_GameData.getInstance.listL_TempEnemy);

            MC_GameData.getInstance.setParams<L_TEMP_ENEMY_DETAIL>((Dictionary<string, object>)this.dicJson["L_TEMP_ENEMY_DETAIL"]);
            MC_LocalData.getInstance.saveData<L_TEMP_ENEMY_DETAIL>(MC_GameData.getInstance.listL_TempEnemyDetail);
            
            MC_GameData.getInstance.setParams<L_TEMP_ENEMY_DROP>((Dictionary<string, object>)this.dicJson["L_TEMP_ENEMY_DROP"]);
            MC_LocalData.getInstance.saveData<L_TEMP_ENEMY_DROP>(MC_GameData.getInstance.listL_TempEnemyDrop);

            MC_GameData.getInstance.setParams<L_TEMP_EVENT_POINT>((Dictionary<string, object>)this.dicJson["L_TEMP_EVENT_POINT"]);
            MC_LocalData.getInstance.saveData<L_TEMP_EVENT_POINT>(MC_GameData.getInstance.listL_TempEventPoint);

            MC_GameData.getInstance.setParams<L_TEMP_GP>((Dictionary<string, object>)this.dicJson["L_TEMP_GP"]);
            MC_LocalData.getInstance.saveData<L_TEMP_GP>(MC_GameData.getInstance.listL_TempGp);

            MC_GameData.getInstance.setParams<L_TEMP_TREASURE>((Dictionary<string, object>)this.dicJson["L_TEMP_TREASURE"]);
            MC_LocalData.getInstance.saveData<L_TEMP_TREASURE>(MC_GameData.getInstance.listL_TempTreasure);
            
            MC_GameData.getInstance.setParams<L_TEMP_NOTE>((Dictionary<string, object>)this.dicJson["L_TEMP_NOTE"]);
            MC_LocalData.getInstance.saveData<L_TEMP_NOTE>(MC_GameData.getInstance.listL_TempNote);

            MC_GameData.getInstance.setParams<L_TEMP_BONUS_CHARACTER>((Dictionary<string, object>)this.dicJson["L_TEMP_BONUS_CHARACTER"]);
            MC_LocalData.getInstance.saveData<L_TEMP_BONUS_CHARACTER>(MC_GameData.getInstance.listL_TempBonusCharacter);

            MC_GameData.getInstance.setParams<L_TEMP_BONUS_SYMBOL>((Dictionary<string, object>)this.dicJson["L_TEMP_BONUS_SYMBOL"]);
            MC_LocalData.getInstance.saveData<L_TEMP_BONUS_SYMBOL>(MC_GameData.getInstance.listL_TempBonusSymbol);

            MC_GameData.getInstance.setParams<L_TEMP_BONUS_VOLUME>((Dictionary<string, object>)this.dicJson["L_TEMP_BONUS_VOLUME"]);
            MC_LocalData.getInstance.saveData<L_TEMP_BONUS_VOLUME>(MC_GameData.getInstance.listL_TempBonusVolume);

            MC_GameData.getInstance.setParams<L_TEMP_SIGNBOARD>((Dictionary<string, object>)this.dicJson["L_TEMP_SIGNBOARD"]);
            MC_LocalData.getInstance.saveData<L_TEMP_SIGNBOARD>(MC_GameData.getInstance.listL_TempSignboard);
            
            // MC_GameMaster takes MC_GameData's list when the key holds data, and a new empty list
            // when the key is absent.
            if (this.dicJson.ContainsKey("QUEST_LIMIT_CHECK_DATA")) {
                MC_GameData.getInstance.setParams<QUEST_LIMIT_CHECK_DATA>((Dictionary<string, object>)this.dicJson["QUEST_LIMIT_CHECK_DATA"]);
                MC_LocalData.getInstance.saveData<QUEST_LIMIT_CHECK_DATA>(MC_GameData.getInstance.listQuest_Limit_Check_Data);

                MC_GameMaster.getInstance.nQuestLimitCheckData = MC_GameData.getInstance.listQuest_Limit_Check_Data;
                // When the key exists with a null value, setParams and saveData still run first,
                // and the empty list then replaces what was taken from MC_GameData.
                if (this.dicJson["QUEST_LIMIT_CHECK_DATA"] == null) {
                    MC_GameMaster.getInstance.nQuestLimitCheckData = new List<QUEST_LIMIT_CHECK_DATA>();
                }
            }
            else {
                MC_GameMaster.getInstance.nQuestLimitCheckData = new List<QUEST_LIMIT_CHECK_DATA>();
            }

            // Recovery, unlock-key, door, switch, NPC, damage-effect, effect-tile, break-tile and
            // warp data are optional. When one is absent, its list keeps its previous contents in
            // memory and storage.
            if (this.dicJson.ContainsKey("L_TEMP_RECOVERY")) {
                MC_GameData.getInstance.setParams<L_TEMP_RECOVERY>((Dictionary<string, object>)this.dicJson["L_TEMP_RECOVERY"]);
                MC_LocalData.getInstance.saveData<L_TEMP_RECOVERY>(MC_GameData.getInstance.listL_TempRecovery);
            }

            if (this.dicJson.ContainsKey("L_TEMP_UNLOCK_KEY"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_UNLOCK_KEY>((Dictionary<string, object>)this.dicJson["L_TEMP_UNLOCK_KEY"]);
                MC_LocalData.getInstance.saveData<L_TEMP_UNLOCK_KEY>(MC_GameData.getInstance.listL_TempUnlockKey);
            }

            // L_TEMP_UNLOCK differs from the other optional sets: when it is absent, the list is
            // cleared and the empty list is saved, so no earlier unlock entries survive.
            if (this.dicJson.ContainsKey("L_TEMP_UNLOCK"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_UNLOCK>((Dictionary<string, object>)this.dicJson["L_TEMP_UNLOCK"]);
                MC_LocalData.getInstance.saveData<L_TEMP_UNLOCK>(MC_GameData.getInstance.listL_TempUnlock);
            }
            else
            {
                MC_GameData.getInstance.listL_TempUnlock.Clear();
                MC_LocalData.getInstance.saveData<L_TEMP_UNLOCK>(MC_GameData.getInstance.listL_TempUnlock);
            }

            if (this.dicJson.ContainsKey("L_TEMP_DOOR"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_DOOR>((Dictionary<string, object>)this.dicJson["L_TEMP_DOOR"]);
                MC_LocalData.getInstance.saveData<L_TEMP_DOOR>(MC_GameData.getInstance.listL_TempDoor);
            }

            if (this.dicJson.ContainsKey("L_TEMP_SWITCH"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_SWITCH>((Dictionary<string, object>)this.dicJson["L_TEMP_SWITCH"]);
                MC_LocalData.getInstance.saveData<L_TEMP_SWITCH>(MC_GameData.getInstance.listL_TempSwitch);
            }

            if (this.dicJson.ContainsKey("L_TEMP_NPC"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_NPC>((Dictionary<string, object>)this.dicJson["L_TEMP_NPC"]);
                MC_LocalData.getInstance.saveData<L_TEMP_NPC>(MC_GameData.getInstance.listL_TempNpc);
            }

            if (this.dicJson.ContainsKey("L_TEMP_DAMAGE_EFFECT"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_DAMAGE_EFFECT>((Dictionary<string, object>)this.dicJson["L_TEMP_DAMAGE_EFFECT"]);
                MC_LocalData.getInstance.saveData<L_TEMP_DAMAGE_EFFECT>(MC_GameData.getInstance.listL_TempDamageEffect);
            }
            
            if (this.dicJson.ContainsKey("L_TEMP_EFFECT_TILE"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_EFFECT_TILE>((Dictionary<string, object>)this.dicJson["L_TEMP_EFFECT_TILE"]);
                MC_LocalData.getInstance.saveData<L_TEMP_EFFECT_TILE>(MC_GameData.getInstance.listL_TempEffectTile);
            }

            if (this.dicJson.ContainsKey("L_TEMP_BREAK_TILE"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_BREAK_TILE>((Dictionary<string, object>)this.dicJson["L_TEMP_BREAK_TILE"]);
                MC_LocalData.getInstance.saveData<L_TEMP_BREAK_TILE>(MC_GameData.getInstance.listL_TempBreakTile);
            }

            if (this.dicJson.ContainsKey("L_TEMP_WARP"))
            {
                MC_GameData.getInstance.setParams<L_TEMP_WARP>((Dictionary<string, object>)this.dicJson["L_TEMP_WARP"]);
                MC_LocalData.getInstance.saveData<L_TEMP_WARP>(MC_GameData.getInstance.listL_TempWarp);
            }
        }

        // Runs after the STATUS branch for both outcomes, so user status is refreshed even when
        // STATUS is non-zero.
        MC_User.SetU_Status(this.dicJson);

        // A missing QUEST_LIMIT_FLAG resets the flag to 0, so a value left by an earlier response
        // never carries over.
        if (this.dicJson.ContainsKey("QUEST_LIMIT_FLAG"))
        {
            MC_GameMaster.getInstance.nQuestLimitFlag = int.Parse(this.dicJson["QUEST_LIMIT_FLAG"].ToString());
        }
        else
        {
            MC_GameMaster.getInstance.nQuestLimitFlag = 0;
        }

        // Unlike the limit flag, a missing EX_TALK_ID leaves nQuestTalkId at its previous value.
        if (this.dicJson.ContainsKey("EX_TALK_ID"))
        {
            MC_GameMaster.getInstance.nQuestTalkId = int.Parse(this.dicJson["EX_TALK_ID"].ToString());
        }
        
        // onConnected receives true only when the transfer state is DONE. The API state is set to
        // COMPLETE after the callback in either case.
        if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
