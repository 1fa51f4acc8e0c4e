/*
 * Runs the player's battle deck. setup builds ten card slots with their UI objects and skills,
 * setAttackCard moves chosen cards onto the circle, and attackCard starts a pass in which each
 * listed card attacks, uses its skills and may join a skill combo. updateBattle must be called
 * every frame: it advances each card's E_CARD_STATE machine, timing each step with Time.time and
 * the durations from switchBattleSpeed. Each spawned battle effect raises nActCount and each
 * _charaAction callback lowers it, so a card moves on only when its effects have resolved.
 * comebackAttackCard ends the turn by returning cards and ticking cool times and status turns;
 * init must run before setup.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MC_QuestDeck
{
    /// <summary>
    /// Runtime record for one deck slot. Slots with no card keep card null and eCardState NONE, and
    /// the loops that test the state skip them for that reason.
    /// </summary>
    private class CardInfo
    {
        /// <summary>
        /// Slot number 0–9, equal to this record's position in cardInfo.
        /// </summary>
        public int             nIdx;
        public E_CARD_STATE    eCardState;
        public GameObject      goCard;
        /// <summary>
        /// goCard is the quest-view card; goBattleCard is the battle-view object whose child
        /// CardUnit is moved, scaled and tapped.
        /// </summary>
        public GameObject      goBattleCard;
        /// <summary>
        /// vecPos is the current CardUnit position during a move, and vecPosSt/vecPosEd are the
        /// move's world-space end points; after setup, vecPos first holds the local grid position.
        /// </summary>
        public Vector3         vecPos;
        public Vector3         vecPosSt;
        public Vector3         vecPosEd;
        /// <summary>
        /// Scale of CardUnit during a move, lerped from fScaleSt to fScaleEd (1 → 1.5 going out,
        /// 1.5 → 1 coming back).
        /// </summary>
        public float           fScale;
        public float           fScaleSt;
        public float           fScaleEd;
        public float           fMoveStartTime;
        /// <summary>
        /// Circle position given to setAttackCard.
        /// </summary>
        public int             nAtkIdx;
        /// <summary>
        /// Enemy indices last targeted by a skill. They are kept between hits of a repeating skill
        /// and rebuilt in _useSkill when the repeat starts over or one of them has died.
        /// </summary>
        public List<int>       nAtkPoint;
        public E_ATK_STATE     eAtkState;
        /// <summary>
        /// True once SKILL_POINT reaches SKILL_TRIGGER (set in _updateSkillPoint) or when a combo
        /// forces it. It makes the card follow its normal attack with its skills.
        /// </summary>
        public bool            bUseSkill;
        /// <summary>
        /// Index into cardSkill of the skill now in use; advances in updateBattle after each skill
        /// finishes its FREQUENCY hits.
        /// </summary>
        public int             nUsedSkill;
        /// <summary>
        /// Hits done of the current repeating skill. A value of zero also makes _useSkill pick
        /// fresh targets.
        /// </summary>
        public int             nFrequencyCount;
        /// <summary>
        /// Enemy to hit back, stored by damageCard when a counter is armed.
        /// </summary>
        public int             nCounterIdx;
        /// <summary>
        /// Bundle path and sprite key of the skill cut-in, set in setup only for cards with at
        /// least one skill.
        /// </summary>
        public string          sPath_Cutin;
        public string          sKey_Cutin;
        public L_TEMP_DECK                card;
        /// <summary>
        /// Skills in SKILL_ORDER sequence as built in setup; castStatus holds active statuses, and
        /// listCastStatusIcon holds one icon per status type.
        /// </summary>
        public List<L_TEMP_SKILL>         cardSkill;
        public List<L_TEMP_CAST_STATUS>   castStatus;
        public List<MC_BattleMaster.CastInfo>    listCastStatusIcon;
        /// <summary>
        /// Last min and max base values from getBaseParamater, cast to int before the random roll
        /// in _charaAction.
        /// </summary>
        public float                      fBaseParamMin;
        public float                      fBaseParamMax;
        /// <summary>
        /// Result of the card's last skill or counter. It is read back as the base when a skill
        /// uses SKILL_VALUE, and halved as the chance value for status skills during a combo.
        /// </summary>
        public float                      fSkillEffectValue;
        /// <summary>
        /// Damage from the last hit taken in damageCard, zero when that hit type was nullified;
        /// feeds skills based on DAMAGE.
        /// </summary>
        public int                        nDamageValue;
    }


    /// <summary>
    /// Which view the deck draws in; changeDrawParent acts only on BATTLE.
    /// </summary>
    public enum E_PARENT
    {
        QUEST,
        BATTLE
    }
    /// <summary>
    /// BACK is the deck row, FRONT is set on the circle by setAttackCard, and AFTER has finished
    /// attacking this turn. comebackAttackCard returns FRONT and AFTER cards to BACK.
    /// </summary>
    public enum E_ATK_STATE
    {
        BACK,
        FRONT,
        AFTER
    }
    /// <summary>
    /// Per-card step in updateBattle. A normal turn goes WAIT → MOVE → WAIT → ATTACK, with
    /// SKILL_CUTIN before the attack and SKILL after it for a ready card. COMBO_WAIT and COMBO
    /// belong to the skill combo, and COUNTER_WAIT and COUNTER to a counterattack.
    /// </summary>
    private enum E_CARD_STATE
    {
        NONE,
        WAIT,
        MOVE,
        SKILL_CUTIN,
        SKILL,
        ATTACK,
        COMBO_WAIT,
        COMBO,
        COUNTER_WAIT,
        COUNTER
    }
    /// <summary>
    /// Ten entries after setup, indexed by deck slot; slot 0 holds the leader and slot 5 the
    /// friend.
    /// </summary>
    private List<CardInfo>   cardInfo;
    private GameObject       goBattleDeckArea;
    private Quest            cQuest;
    /// <summary>
    /// Position within listAtkCardId of the card now acting, not a slot index. attackCard sets it
    /// to 0, it advances as cards finish, and comebackAttackCard sets it to -1, which makes
    /// addSkillPoint do nothing.
    /// </summary>
    private int              nAttackCard;
    /// <summary>
    /// Slot indices in attack order, as passed to attackCard; the list object itself is kept.
    /// </summary>
    private List<int>        listAtkCardId;
    /// <summary>
    /// True while an attack pass runs; isCardAttack reports it, and the ATTACK, SKILL and COMBO
    /// states drop to WAIT once it is false.
    /// </summary>
    private bool             bCardAttack;
    /// <summary>
    /// Number of battle effects still in flight. It is raised for each effect created here and
    /// lowered at the end of _charaAction.
    /// </summary>
    private int              nActCount;
    /// <summary>
    /// Cards that finished all their skills in this pass. When the last card finishes and this is
    /// three or more, a skill combo starts.
    /// </summary>
    private int              nSkillCount;
    private bool             bSkillCombo;
    /// <summary>
    /// Time.time when pauseCardMove ran, or 0 when not paused; resumptionCardMove uses it to shift
    /// MOVE timers.
    /// </summary>
    private float            fPauseTime;
    private L_TEMP_DECK      cL_Deck;
    /// <summary>
    /// Step durations in seconds, set only by switchBattleSpeed, so that method must run before
    /// cards animate.
    /// </summary>
    private float            fSpd_CardMove;
    private float            fSpd_Atk;
    private float            fSpd_AtkSkill;
    private float            fSpd_SkillNormal;
    private float            fSpd_SkillRepeat;
    private float            fSpd_ComboNormal;
    private float            fSpd_ComboRepeat;
    /// <summary>
    /// Fixed slots for the leader and friend card in setup's placement.
    /// </summary>
    private const int        LEADER_CARD_IDX    = 0;
    private const int        FRIEND_CARD_IDX    = 5;
    private string  HIERARCHY_DECK_BASE_QUEST   = "Quest_UI/Under/Deck_Base/Grid";
    private string  BATTLE_CARD_NAME            = "BattleCardUnit_UGUI";
    /// <summary>
    /// Local layout of the battle deck area and its five-wide card grid; setup uses
    /// BASE_POS_BATTLE_CARD and OFFSET_POS_BATTLE for each slot's position.
    /// </summary>
    private Vector3 BASE_POS_BATTLE_CARD_AREA   = new Vector3(0f, 164f, 0f);
    private Vector3 BASE_POS_BATTLE_CARD        = new Vector3(-250f, 80f);
    private Vector3 OFFSET_POS_BATTLE           = new Vector3(125f, 160f);
    #region CardFunctions
    /// <summary>
    /// Starts or continues the action of the card at position nAttackCard, choosing by combo mode
    /// and card state. A card with a ready skill first gets the cut-in (SKILL_CUTIN); updateBattle
    /// then sets it to ATTACK and calls back here, so the same card takes the last branch and makes
    /// its normal attack. When that attack ends, updateBattle sets SKILL and calls again, reaching
    /// the skill branch. nActCount is reset because each branch counts its own effects.
    /// </summary>
    private void _attackCard()
    {
        int nUseCardIdx = listAtkCardId[nAttackCard];
        cardInfo[nUseCardIdx].fMoveStartTime = Time.time;
        nActCount = 0;

        // Combo mode. The first attacker (position 0) shows the combo cut-in and waits in
        // COMBO_WAIT; COMBO_WAIT then calls back here, and the state check skips the cut-in. The
        // nUsedSkill and nFrequencyCount checks keep it from replaying between that card's skills.
        // Cards with no skills are passed over at once; the others play the skill at nUsedSkill in
        // COMBO state.
        if (bSkillCombo == true)
        {
            if (nAttackCard == LEADER_CARD_IDX && cardInfo[nUseCardIdx].eCardState != E_CARD_STATE.COMBO_WAIT && cardInfo[nUseCardIdx].nUsedSkill == 0 && cardInfo[nUseCardIdx].nFrequencyCount == 0)
            {
                cQuest.playTelop(MC_Telop.E_TELOP.BATTLE_CARD_CUTIN, "Cutin/Card", Singleton<GX_Sprite>.getInstance.getSprite("Cutin_SkillCombo", string.Empty), string.Empty);
                cQuest.playBattleSE(MC_QuestDef.E_BATTLE_SE.S_SKILL_COMBO);
                cardInfo[nUseCardIdx].eCardState = E_CARD_STATE.COMBO_WAIT;
            }
            else if (cardInfo[nUseCardIdx].cardSkill.Count == 0)
            {
                cardInfo[nUseCardIdx].eCardState = E_CARD_STATE.WAIT;
                _updateSkillPoint(nUseCardIdx);
                _nextComboCard();
            }
            else
            {
                cardInfo[nUseCardIdx].eCardState = E_CARD_STATE.COMBO;
                _useSkill(nUseCardIdx, cardInfo[nUseCardIdx].cardSkill[cardInfo[nUseCardIdx].nUsedSkill]);
            }
        }
        else if (cardInfo[nUseCardIdx].eCardState == E_CARD_STATE.SKILL)
        {
            _useSkill(nUseCardIdx, cardInfo[nUseCardIdx].cardSkill[cardInfo[nUseCardIdx].nUsedSkill]);
        }
        else if(cardInfo[nUseCardIdx].eCardState != E_CARD_STATE.ATTACK && cardInfo[nUseCardIdx].bUseSkill == true)
        {
            cQuest.playTelop(MC_Telop.E_TELOP.BATTLE_CARD_CUTIN, "Cutin/Card", Singleton<GX_Sprite>.getInstance.getSprite(cardInfo[nUseCardIdx].sKey_Cutin, string.Empty), cardInfo[nUseCardIdx].cardSkill[0].SKILL_NAME);
            cardInfo[nUseCardIdx].eCardState = E_CARD_STATE.SKILL_CUTIN;
            Singleton<MC_Sound>.getInstance.loadPlaySE(cardInfo[nUseCardIdx].card.SKILL_SE);
        }
        else
        {
            // Normal attack: one enemy picked by weight and one effect from the card toward it.
            // nActCount is raised to match, so ATTACK waits for _charaAction.
            cardInfo[nUseCardIdx].eCardState = E_CARD_STATE.ATTACK;
            nActCount++;
            List<int> listTargetId = cQuest.getTargetEnemy(MC_QuestDef.E_TARGET_TYPE.ENEMY, MC_QuestDef.E_TARGET_RANGE.ONE, MC_QuestDef.E_TARGET_SEARCH_TYPE.WEIGHT);
            cQuest.cBattleEffect.create("PlayerNormal", cardInfo[nUseCardIdx].goBattleCard.transform.Find("CardUnit").position, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, listTargetId[0]), listAtkCardId[nAttackCard], MC_QuestDef.E_CHARA_TYPE.ENEMY, listTargetId[0], null, false, true, new MC_BattleEffect.OnCharaAction(this._charaAction), cQuest.getTarget_BattleEnemyObj(listTargetId[0]));
        }
    }
    /// <summary>
    /// The combo pass moves on to the next attacker. After the last one the combo ends and does not
    /// set off another.
    /// </summary>
    private void _nextComboCard()
    {
        nAttackCard++;
        if (listAtkCardId.Count <= nAttackCard)
        {
            bSkillCombo = false;
            bCardAttack = false;
        }
        else
        {
            _attackCard();
        }
    }
    /// <summary>
    /// Counterattack against enemy nAtkIdx, using the skill named by the counter status's growth id
    /// and level. The effect is created with the counter flag true, so _charaAction takes its
    /// counter branch; COUNTER then waits for nActCount to fall back.
    /// </summary>
    private void _counterCard(int nIdx, int nAtkIdx, L_TEMP_CAST_STATUS cLCastStatus)
    {
        cardInfo[nIdx].eCardState = E_CARD_STATE.COUNTER;
        Vector3 nowPos = cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position;
        GameObject goTarget = cQuest.getTarget_BattleEnemyObj(nAtkIdx);
        L_TEMP_SKILL cLSkill = cQuest.getTempSkill(cLCastStatus.SKILL_GROWTH_ID, cLCastStatus.SKILL_LV);
        nActCount++;
        cQuest.cBattleEffect.create("PlayerNormal", nowPos, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nAtkIdx), nIdx, MC_QuestDef.E_CHARA_TYPE.ENEMY, nAtkIdx, cLSkill, true, true, new MC_BattleEffect.OnCharaAction(this._charaAction), goTarget);
    }
    /// <summary>
    /// Spawns one effect per target for cSkill and raises nActCount for each. Targets are
    /// recomputed on the first hit (nFrequencyCount 0) or when any remembered enemy has died;
    /// otherwise a repeating skill hits the enemies in nAtkPoint again. Player-card targets are
    /// gathered only on a recompute, so repeats that keep their targets hit only enemies.
    /// </summary>
    private void _useSkill(int nUsePlayerId, L_TEMP_SKILL cSkill)
    {
        List<int> listTargetId = new List<int>();
        List<int> listTargetPlayerId = new List<int>();
        List<int> listResultTargetId;
        List<int> listSkillTarget = cQuest.dicTargetSetid[cSkill.TARGET_SET_ID];
        bool bTargetMoment = false;
        int nCardIdx = nUsePlayerId;
        CardInfo infoCard = cardInfo[nCardIdx];
        Vector3 startPos;
        GameObject goTarget;

        if (infoCard.nFrequencyCount == 0)
        {
            bTargetMoment = true;
        }
        else
        {
            for (int i = 0; i < infoCard.nAtkPoint.Count; i++)
            {
                if (cQuest.cEnemy.isEnemyAlive(infoCard.nAtkPoint[i]) == false)
                {
                    bTargetMoment = true;
                    break;
                }
            }
        }

        if (bTargetMoment == true)
        {
            infoCard.nAtkPoint.Clear();

            for (int i = 0; i < listSkillTarget.Count; i++)
            {
                // Each entry of the skill's target set is cast to E_TARGET_TYPE. An entry of 60
                // searches enemies only, 50 searches both enemies and player cards, and any other
                // value searches player cards only.
                if (listSkillTarget[i] == 60)
                {
                    listResultTargetId = cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)listSkillTarget[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.WEIGHT);
                    infoCard.nAtkPoint.AddRange(listResultTargetId);
                }
                else if (listSkillTarget[i] == 50)
                {
                    listResultTargetId = cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)listSkillTarget[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.WEIGHT);
                    infoCard.nAtkPoint.AddRange(listResultTargetId);
                    listResultTargetId = cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)listSkillTarget[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
                    listTargetPlayerId.AddRange(listResultTargetId);
                }
                else
                {
                    listResultTargetId = cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)listSkillTarget[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
                    listTargetPlayerId.AddRange(listResultTargetId);
                }
            }
        }

        startPos = infoCard.goBattleCard.transform.Find("CardUnit").position;

        // Slots from the player search are 0-based, and +1 converts them to the 1-based index that
        // getEnemyAttackPoint, plusCoolTime_Card and the other card handlers take. Only skill type
        // 1 gets a target object here, and only the first effect of each loop passes true in the
        // flag after the counter flag.
        for (int i = 0; i < listTargetPlayerId.Count; i++)
        {
            nActCount++;
            goTarget = null;

            if (cSkill.SKILL_TYPE == 1)
            {
                goTarget = cQuest.getEnemyAttack_toPlayerObj(listTargetPlayerId[i] + 1);
            }
            cQuest.cBattleEffect.create(cSkill.EFFECT_ID, startPos, cQuest.getEnemyAttackPoint(listTargetPlayerId[i] + 1), nUsePlayerId, MC_QuestDef.E_CHARA_TYPE.CARD, listTargetPlayerId[i] + 1, cSkill, false, (i < 1), new MC_BattleEffect.OnCharaAction(this._charaAction), goTarget);
        }

        // Enemy targets get a target object for skill types 1 and 11; the same first-effect-only
        // flag rule applies.
        for (int i = 0; i < infoCard.nAtkPoint.Count; i++)
        {
            nActCount++;
            goTarget = null;

            if (cSkill.SKILL_TYPE == 1 || cSkill.SKILL_TYPE == 11)
            {
                goTarget = cQuest.getTarget_BattleEnemyObj(infoCard.nAtkPoint[i]);
            }
            cQuest.cBattleEffect.create(cSkill.EFFECT_ID, startPos, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, infoCard.nAtkPoint[i]), nUsePlayerId, MC_QuestDef.E_CHARA_TYPE.ENEMY, infoCard.nAtkPoint[i], cSkill, false, (i < 1), new MC_BattleEffect.OnCharaAction(this._charaAction), goTarget);
        }
        if (0 < listTargetId.Count)
        {
            nActCount++;
            cQuest.cBattleEffect.create(cSkill.EFFECT_ID, startPos, cQuest.cChara.getWorldPos(cQuest.nPlayerId), nUsePlayerId, MC_QuestDef.E_CHARA_TYPE.PLAYER, 0, cSkill, false, true, new MC_BattleEffect.OnCharaAction(this._charaAction), null);
        }
    }
    /// <summary>
    /// Resolves one hit for the card at nCharaIdx, given as the callback to each effect created in
    /// this class. An enemy target may dodge through isHitAttack on the caster's statuses. With no
    /// skill, it is a normal attack with ATT. Otherwise a value is rolled between the base min and
    /// max and scaled by UPPER_VALUE before the skill-type handler. nActCount is lowered at the end
    /// on every path, a miss included.
    /// </summary>
    private void _charaAction(int nCharaIdx, MC_QuestDef.E_CHARA_TYPE eTarget, int nTarget, L_TEMP_SKILL cLSkill = null, bool bCounter = false)
    {
        float fValue;
        int nAttAttr;
        CardInfo cInfo = cardInfo[nCharaIdx];

        if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY && MC_BattleMaster.isHitAttack(cInfo.castStatus) == false)
        {
            cQuest.cFryMess.create(MC_QuestDef.FRY_MESS_MISS, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTarget), MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, 0.5f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
        }
        else if (cLSkill == null)
        {
            _attackHit_normal(MC_QuestDef.E_ATK_TYPE.NORMAL, nCharaIdx, eTarget, nTarget, cInfo.card.ATT, cInfo.card.ATTRIBUTE_TYPE, 0, true, true, true);
        }
        else if (bCounter == true)
        {
            // Counter: base values are read with chara type CARD, so for skill types other than 1
            // and 11 getBaseParamater reads slot nTarget-1. A percentage skill scales by a rolled
            // percent, e.g. a base roll of 200, UPPER_VALUE 1 and a range roll of 150 give 300.
            cInfo.fBaseParamMin = getBaseParamater(nCharaIdx, cLSkill, 0, MC_QuestDef.E_CHARA_TYPE.CARD, nTarget);
            cInfo.fBaseParamMax = getBaseParamater(nCharaIdx, cLSkill, 1, MC_QuestDef.E_CHARA_TYPE.CARD, nTarget);
            cInfo.fSkillEffectValue = fValue = MC_BattleMaster.getRandom((int)cInfo.fBaseParamMin, (int)cInfo.fBaseParamMax) * cLSkill.UPPER_VALUE;

            if (cLSkill.IS_PERCENTAGE == 1 && 0f < fValue)
            {
                fValue *= MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX) / 100f;
            }

            if (cLSkill.IS_FIXED_VALUE == 0)
            {
                cInfo.fSkillEffectValue = _attackHit_normal(MC_QuestDef.E_ATK_TYPE.COUNTER, nCharaIdx, eTarget, nTarget, (int)fValue, cInfo.card.ATTRIBUTE_TYPE, cLSkill.IS_IGNORE_DEFENCE, false, false, false);
            }
            else
            {
                cInfo.fSkillEffectValue = _attackHit_fixing(MC_QuestDef.E_ATK_TYPE.COUNTER, nCharaIdx, eTarget, nTarget, (int)fValue, cInfo.card.ATTRIBUTE_TYPE, cLSkill.IS_IGNORE_DEFENCE, false);
            }
            Debug.Log("反撃 : " + fValue + " → " + cInfo.fSkillEffectValue);
        }
        else
        {
            cInfo.fBaseParamMin = getBaseParamater(nCharaIdx, cLSkill, 0, eTarget, nTarget);
            cInfo.fBaseParamMax = getBaseParamater(nCharaIdx, cLSkill, 1, eTarget, nTarget);
            // Fixed-value skills skip the avatar adjustment; all others add the sum from
            // _addAvatarSkillParamater to the rolled value.
            fValue = MC_BattleMaster.getRandom((int)cInfo.fBaseParamMin, (int)cInfo.fBaseParamMax) * cLSkill.UPPER_VALUE;

            if (cLSkill.IS_FIXED_VALUE == 0)
            {
                fValue += _addAvatarSkillParamater(nCharaIdx, cLSkill, fValue);
            }
            cInfo.fSkillEffectValue = fValue;

            switch ((MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE)
            {
                case MC_QuestDef.E_SKILL.ATK:
                case MC_QuestDef.E_SKILL.REPEAT_ATTACK:
                    // A skill attribute of 99 means the hit uses the card's own attribute.
                    nAttAttr = (cLSkill.ATTRIBUTE_TYPE == 99) ? cInfo.card.ATTRIBUTE_TYPE : cLSkill.ATTRIBUTE_TYPE;

                    if (cLSkill.IS_PERCENTAGE == 1)
                    {
                        fValue *= MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX) / 100f;
                    }

                    if (cLSkill.IS_FIXED_VALUE == 0)
                    {
                        cInfo.fSkillEffectValue = _attackHit_normal(MC_QuestDef.E_ATK_TYPE.SKILL, nCharaIdx, eTarget, nTarget, (int)fValue, nAttAttr, cLSkill.IS_IGNORE_DEFENCE, false, true, true);
                    }
                    else
                    {
                        cInfo.fSkillEffectValue = _attackHit_fixing(MC_QuestDef.E_ATK_TYPE.SKILL, nCharaIdx, eTarget, nTarget, (int)fValue, nAttAttr, cLSkill.IS_IGNORE_DEFENCE, false);
                    }
                    break;
                case MC_QuestDef.E_SKILL.HEAL:
                    // In a combo each numeric effect is halved before rounding up, so 15 becomes
                    // 7.5 and then 8; outside a combo 15 stays 15.
                    fValue = Mathf.CeilToInt(!bSkillCombo ? fValue : fValue / 2f);

                    // On a card target, a percentage heal is rolled again as a percent of the
                    // value and recovery uses mode 1. On other targets the value passes as is,
                    // with mode 2 when IS_PERCENTAGE is set.
                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.CARD)
                    {
                        if (cLSkill.IS_PERCENTAGE == 1)
                        {
                            fValue = Mathf.CeilToInt(fValue * (MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX) / 100f));
                        }
                        cQuest.hitRecoveryTile(fValue, 1);
                        cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_HEART, fValue), cQuest.getEnemyAttackPoint(nTarget), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.HEAL, 0f);
                    }
                    else
                    {
                        cQuest.hitRecoveryTile(fValue, cLSkill.IS_PERCENTAGE == 0 ? 1 : 2);
                    }
                    break;
                case MC_QuestDef.E_SKILL.PLUS_COOLTIME:
                    fValue = Mathf.CeilToInt(!bSkillCombo ? fValue : fValue / 2f);
                    cInfo.fSkillEffectValue = fValue;

                    // Enemies holding ADD_COOLTIME_INVALID show a guard effect instead. For card
                    // targets the check reads cInfo.castStatus, and the guard position converts
                    // the 1-based nTarget back to a slot.
                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID, cQuest.cEnemy.getCastStatus(cQuest.cBattle.nEncounterEnemyId, nTarget)))
                        {
                            cQuest.playEffectGuard(cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTarget), MC_QuestDef.FEY_MESS_COOLTIME);
                        }
                        else
                        {
                            cQuest.cEnemy.plusCoolTime_Enemy(nTarget, (int)fValue);
                        }
                    }
                    else if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID, cInfo.castStatus))
                    {
                        cQuest.playEffectGuard(getBattleCardWorldPos(nTarget - 1), MC_QuestDef.FEY_MESS_COOLTIME);
                    }
                    else
                    {
                        plusCoolTime_Card(nTarget, (int)fValue);
                    }
                    break;
                case MC_QuestDef.E_SKILL.MINUS_COOLTIME:
                    fValue = Mathf.CeilToInt(!bSkillCombo ? fValue : fValue / 2f);
                    cInfo.fSkillEffectValue = fValue;

                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        // Lowering cool time reuses the plus helpers with a negated value;
                        // plusCoolTime_Card sends negative values to TEMP_COOL_TIME.
                        cQuest.cEnemy.plusCoolTime_Enemy(nTarget, (int)(-fValue));
                    }
                    else
                    {
                        plusCoolTime_Card(nTarget, (int)(-fValue));
                    }
                    break;
                case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT:
                    fValue = Mathf.CeilToInt(!bSkillCombo ? fValue : fValue / 2f);
                    cInfo.fSkillEffectValue = fValue;

                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        cQuest.cEnemy.plusSkillPoint_Enemy(nTarget, (int)fValue);
                    }
                    else
                    {
                        plusSkillPoint_Card(nTarget, (int)fValue);
                    }
                    break;
                case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT:
                    fValue = Mathf.CeilToInt(!bSkillCombo ? fValue : fValue / 2f);
                    cInfo.fSkillEffectValue = fValue;

                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        // Lowering skill points also goes through the plus helpers with a negated
                        // value; for cards, _updateSkillPoint then clamps the result at 0.
                        cQuest.cEnemy.plusSkillPoint_Enemy(nTarget, (int)(-fValue));
                    }
                    else
                    {
                        plusSkillPoint_Card(nTarget, (int)(-fValue));
                    }
                    break;
                case MC_QuestDef.E_SKILL.BUFF_RELEASE:
                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        cQuest.cEnemy.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
                    }
                    else
                    {
                        releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
                    }
                    break;
                case MC_QuestDef.E_SKILL.DEBUFF_RELEASE:
                    if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        cQuest.cEnemy.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
                    }
                    else
                    {
                        releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
                    }
                    break;
                case MC_QuestDef.E_SKILL.BUFF:
                case MC_QuestDef.E_SKILL.DEBUFF:
                case MC_QuestDef.E_SKILL.COUNTER_ATTACK:
                case MC_QuestDef.E_SKILL.POISON:
                case MC_QuestDef.E_SKILL.DEADLY_POISON:
                case MC_QuestDef.E_SKILL.FREEZE:
                case MC_QuestDef.E_SKILL.DARKNESS:
                case MC_QuestDef.E_SKILL.ATK_ZERO:
                case MC_QuestDef.E_SKILL.DEF_ZERO:
                case MC_QuestDef.E_SKILL.NOMAL_ATK_INVALID:
                case MC_QuestDef.E_SKILL.SKILL_ATK_INVALID:
                case MC_QuestDef.E_SKILL.BUFF_INVALID:
                case MC_QuestDef.E_SKILL.DEBUFF_INVALID:
                case MC_QuestDef.E_SKILL.FREEZE_INVALID:
                case MC_QuestDef.E_SKILL.ADD_COOLTIME_INVALID:
                    // Status skills in a combo pass halved chance bounds and value, so a range of
                    // 40–60 becomes 20–30. addCastStatus gets _addCastStatus as a callback, and
                    // its return value is stored as the effect result. DURATION and
                    // NORMALIZE_PROBABILITY are strings parsed with int.Parse, so non-numeric data
                    // throws.
                    float probYower = (!bSkillCombo) ? cLSkill.VALUE_RANGE_MIN : cLSkill.VALUE_RANGE_MIN / 2f;
                    float probUpper = (!bSkillCombo) ? cLSkill.VALUE_RANGE_MAX : cLSkill.VALUE_RANGE_MAX / 2f;
                    float probValue = (!bSkillCombo) ? cInfo.fSkillEffectValue : cInfo.fSkillEffectValue / 2f;

                    cInfo.fSkillEffectValue = MC_BattleMaster.addCastStatus(eTarget, cQuest.cBattle.nEncounterEnemyId, nTarget, cLSkill.SKILL_GROWTH_ID, (int)cLSkill.SKILL_LV, (MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE,
                                                                            (MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE)cLSkill.TARGET_PARAMATER, fValue, probYower, probUpper, probValue,
                                                                            cLSkill.IS_PERCENTAGE, int.Parse(cLSkill.DURATION), int.Parse(cLSkill.NORMALIZE_PROBABILITY), this._addCastStatus);
                    break;
            }
        }
        nActCount--;
    }
    /// <summary>
    /// Sums avatar-skill adjustments for cLSkill. Entries are skipped when SCENE is 2, when
    /// TARGET_PARAMATER is below 201, or when the target set does not include this card's TYPE;
    /// type 32 adds getAvatarSkillParamater/100 and type 33 subtracts it. One type 32 giving 50 and
    /// one type 33 giving 20 return 0.5 - 0.2 = 0.3.
    /// </summary>
    private float _addAvatarSkillParamater(int nIdx, L_TEMP_SKILL cLSkill, float fValue)
    {
        float fResult = 0;
        float fSkillParamater = 0;
        CardInfo infoCard = cardInfo[nIdx];
        L_TEMP_AVATAR_SKILL cLAvatarSkill;

        for (int i = 0; i < cQuest.cLTempAvatarSkill.Count; i++)
        {
            cLAvatarSkill = cQuest.cLTempAvatarSkill[i];

            if (cQuest.cLTempAvatarSkill[i].SCENE == 2 ||
                cLAvatarSkill.TARGET_PARAMATER < 201)
            {
                continue;
            }

            if (cQuest.isTargetSetId(cLAvatarSkill.TARGET_SET_ID, infoCard.card.TYPE) == false)
            {
                continue;
            }

            if (cLAvatarSkill.SKILL_TYPE == 32 || cLAvatarSkill.SKILL_TYPE == 33)
            {
                fSkillParamater = MC_BattleMaster.getAvatarSkillParamater(fValue, cLSkill.TARGET_AMOUNT_TYPE, (MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE, MC_QuestDef.E_SCENE.BATTLE, cLAvatarSkill);
                fResult += (cLAvatarSkill.SKILL_TYPE == 32) ? fSkillParamater / 100f : -(fSkillParamater / 100f);
            }
        }
        return fResult;
    }
    /// <summary>
    /// Reads the caster card's stat for BASE_PARAMATER. MAX_HP, HP and HP_GAP all return card.HP,
    /// and SKILL_POINT_GAP is the missing points, e.g. trigger 10 and points 4 give 6. Base types
    /// not listed return 0.
    /// </summary>
    private float _getBaseParamater(int nIdx,  L_TEMP_SKILL cLSkill)
    {
        float fValue = 0;
        CardInfo infoCard = cardInfo[nIdx];

        switch ((MC_QuestDef.E_SKILL_PARAM_BASE_TYPE)cLSkill.BASE_PARAMATER)
        {
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DEF:
                fValue = infoCard.card.DEF;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.ATK:
                fValue = infoCard.card.ATT;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.MAX_HP:
                fValue = infoCard.card.HP;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP:
                fValue = infoCard.card.HP;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP_GAP:
                fValue = infoCard.card.HP;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_TRIGGER:
                fValue = infoCard.card.SKILL_TRIGGER;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT:
                fValue = infoCard.card.SKILL_POINT;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT_GAP:
                fValue = infoCard.card.SKILL_TRIGGER - infoCard.card.SKILL_POINT;
                break;
        }
        return fValue;
    }
    /// <summary>
    /// Computes and applies damage by the normal formula and returns the applied amount. With
    /// bBafBonus, nAtk is first adjusted by the attacker's cast statuses. Defence is skipped when
    /// nIgnoreDefence is non-zero, the attribute ratio compares the damage attribute with the
    /// target's, and the result is clamped to 1..nMaxDamage before damageEnemy or damagePlayer
    /// receives it.
    /// </summary>
    private int _attackHit_normal(MC_QuestDef.E_ATK_TYPE eAtkType, int nAtkIdx, MC_QuestDef.E_CHARA_TYPE eCharaType, int nTargetIdx, int nAtk, int nDamageAttr, int nIgnoreDefence, bool bEnableCounter, bool bAttakerBonus, bool bBafBonus)
    {
        float fAttribute = 1.0f;
        int nDefence;
        int nDamage;
        
        if(bBafBonus == true)
        {
            nAtk = MC_BattleMaster.getAttack(nAtk, cardInfo[nAtkIdx].castStatus);
        }

        int nBaseAtk = nAtk;

        // The circle boost, and the bonus when the position's symbol is 1, are both computed from
        // the buffed attack and looked up by nAttackCard, the position of the acting card in the
        // attack list.
        if (bAttakerBonus == true)
        {
            int symbol = cQuest.cCircle.getSymbolData(nAttackCard).SYMBOL;

            nAtk += cQuest.cCircle.getAtkBoost(nAttackCard, nBaseAtk);

            if (symbol == 1)
            {
                nAtk += cQuest.cCircle.getAtkBonus(nAttackCard, nBaseAtk);
            }
        }
        Vector3 posEffect;
        
        if (eCharaType == MC_QuestDef.E_CHARA_TYPE.ENEMY)
        {
            if (nIgnoreDefence == 0)
            {
                nDefence = cQuest.getEnemyDefValue(nTargetIdx);
            }
            else
            {
                nDefence = 0;
            }
            fAttribute = cQuest.getAttribute_Ratio(nDamageAttr, cQuest.getEnemyAttributeType(nTargetIdx));
            nDamage = MC_BattleMaster.mathDamageValue(nAtk, nDefence, 0f, bSkillCombo, fAttribute);

            // Clamp: a computed 0 becomes 1, and anything at or above nMaxDamage becomes
            // nMaxDamage.
            if (nDamage <= 0)
            {
                nDamage = 1;
            }

            if (cQuest.nMaxDamage <= nDamage)
            {
                nDamage = cQuest.nMaxDamage;
            }
            cQuest.damageEnemy(nAtkIdx, nTargetIdx, nDamage, eAtkType, fAttribute, bEnableCounter, true);

            posEffect = cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx);
        }
        else
        {
            if (nIgnoreDefence == 0)
            {
                nDefence = cQuest.getPlayerDefValue(nTargetIdx);
            }
            else
            {
                nDefence = 0;
            }
            fAttribute = cQuest.getAttribute_Ratio(nDamageAttr, cQuest.getPlayerAttributeType(nTargetIdx));
            nDamage = MC_BattleMaster.mathDamageValue(nAtk, nDefence, 0f, bSkillCombo, fAttribute);

            if (nDamage <= 0)
            {
                nDamage = 1;
            }

            if (cQuest.nMaxDamage <= nDamage)
            {
                nDamage = cQuest.nMaxDamage;
            }
            cQuest.damagePlayer(nAtkIdx, nTargetIdx, nDamage, eAtkType, fAttribute, bEnableCounter, false);

            posEffect = cQuest.getEnemyAttackPoint(nTargetIdx);
        }
        return nDamage;
    }
    /// <summary>
    /// Same flow as _attackHit_normal for fixed-value skills, except that nDamage is used as given
    /// with no status or circle bonus and the attribute ratio stays 1.0.
    /// </summary>
    private int _attackHit_fixing(MC_QuestDef.E_ATK_TYPE eAtkType, int nAtkIdx, MC_QuestDef.E_CHARA_TYPE eCharaType, int nTargetIdx, int nDamage, int nDamageAttr, int nIgnoreDefence, bool bEnableCounter)
    {
        float fAttribute = 1.0f;
        int nDefence;
        int nRealDamage;
        Vector3 posEffect;

        if (eCharaType == MC_QuestDef.E_CHARA_TYPE.ENEMY)
        {
            if (nIgnoreDefence == 0)
            {
                nDefence = cQuest.getEnemyDefValue(nTargetIdx);
            }
            else
            {
                nDefence = 0;
            }
            nRealDamage = MC_BattleMaster.mathDamageValue_fixing(nDamage, nDefence, bSkillCombo, fAttribute);

            if (nRealDamage <= 0)
            {
                nRealDamage = 1;
            }

            if (cQuest.nMaxDamage <= nRealDamage)
            {
                nRealDamage = cQuest.nMaxDamage;
            }
            cQuest.damageEnemy(nAtkIdx, nTargetIdx, nRealDamage, eAtkType, fAttribute, bEnableCounter, true);

            posEffect = cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx);
        }
        else
        {
            if (nIgnoreDefence == 0)
            {
                nDefence = cQuest.getPlayerDefValue(nTargetIdx);
            }
            else
            {
                nDefence = 0;
            }
            nRealDamage = MC_BattleMaster.mathDamageValue_fixing(nDamage, nDefence, bSkillCombo, fAttribute);

            if (nRealDamage <= 0)
            {
                nRealDamage = 1;
            }

            if (cQuest.nMaxDamage <= nRealDamage)
            {
                nRealDamage = cQuest.nMaxDamage;
            }
            cQuest.damagePlayer(nAtkIdx, nTargetIdx, nRealDamage, eAtkType, fAttribute, bEnableCounter, false);

            posEffect = cQuest.getEnemyAttackPoint(nTargetIdx);
        }
        return nRealDamage;
    }
    /// <summary>
    /// Applies a cast status and returns its effect size. CAST_CHARACTER 2 hands it to the enemy
    /// side with nIdx as the enemy index; otherwise nIdx is a 1-based card index. isSet true, used
    /// by setup, skips the chance roll and all block checks. Each new status is appended to
    /// castStatus and shown through an icon whose nStock counts the statuses of that type sharing
    /// it.
    /// </summary>
    private float _addCastStatus(int nIdx, L_TEMP_CAST_STATUS cLCastStatus, bool isSet = false)
    {
        int nTargetIdx;

        if (cLCastStatus.CAST_CHARACTER == 2)
        {
            nTargetIdx = nIdx;
            return cQuest.cEnemy.addCastStatusEnemy(nTargetIdx, cLCastStatus);
        }
        else
        {
            nTargetIdx = nIdx - 1;
            if (!isSet)
            {
                // Statuses 4, 5, 7 and 12–17 land only if a chance roll passes: a percent rolled
                // between CAST_VALUE_MIN and CAST_VALUE_MAX, divided by 100, goes to
                // checkprobability. On failure a miss message shows and 0 is returned.
                if (cLCastStatus.CAST_STATUS == 4
                    || cLCastStatus.CAST_STATUS == 5
                    || (cLCastStatus.CAST_STATUS == 7)
                    || (cLCastStatus.CAST_STATUS == 12)
                    || (cLCastStatus.CAST_STATUS == 13)
                    || (cLCastStatus.CAST_STATUS == 14)
                    || (cLCastStatus.CAST_STATUS == 15)
                    || (cLCastStatus.CAST_STATUS == 16)
                    || (cLCastStatus.CAST_STATUS == 17))
                {
                    if (!MC_BattleMaster.checkprobability(MC_BattleMaster.getRandom(cLCastStatus.CAST_VALUE_MIN, cLCastStatus.CAST_VALUE_MAX) / 100f))
                    {
                        cQuest.cFryMess.create(MC_QuestDef.FRY_MESS_MISS, cQuest.getEnemyAttackPoint(nIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
                        return 0;
                    }
                }

                // The status is blocked, with a guard effect and 0 returned, when the card holds
                // BUFF_INVALID and this is a buff, DEBUFF_INVALID and this is a debuff, or
                // FREEZE_INVALID and this is status 7.
                if ((MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.BUFF_INVALID, cardInfo[nTargetIdx].castStatus) == true && MC_BattleMaster.isBuffStatus((MC_QuestDef.E_CAST_STATUS)cLCastStatus.CAST_STATUS))
                    || (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.DEBUFF_INVALID, cardInfo[nTargetIdx].castStatus) == true && MC_BattleMaster.isDebuffStatus((MC_QuestDef.E_CAST_STATUS)cLCastStatus.CAST_STATUS))
                    || (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE_INVALID, cardInfo[nTargetIdx].castStatus) == true && cLCastStatus.CAST_STATUS == 7))
                {
                    cQuest.playEffectGuard(getBattleCardWorldPos(nTargetIdx), MC_QuestDef.CAST_STATUS_NAME[cLCastStatus.CAST_STATUS] + "\n");
                    return 0;
                }

                // Status 4 is refused while a status 5 is present. Adding a 5 sets each status 4
                // to TURN 0 and runs _updateCastStatus, so those are removed along with their icon
                // stock.
                if (cLCastStatus.CAST_STATUS == 4)
                {
                    for (int i = 0; i < cardInfo[nTargetIdx].castStatus.Count; i++)
                    {
                        if (cardInfo[nTargetIdx].castStatus[i].CAST_STATUS == 5)
                        {
                            return 0;
                        }
                    }
                }

                if (cLCastStatus.CAST_STATUS == 5)
                {
                    for (int i = 0; i < cardInfo[nTargetIdx].castStatus.Count; i++)
                    {
                        if (cardInfo[nTargetIdx].castStatus[i].CAST_STATUS == 4)
                        {
                            cardInfo[nTargetIdx].castStatus[i].TURN = 0;
                            _updateCastStatus(nTargetIdx);
                        }
                    }
                }
            }
        }
        cardInfo[nTargetIdx].castStatus.Add(cLCastStatus);

        MC_BattleMaster.CastInfo castInfo = null;

        // Each status type has one icon. Another status of a type already shown only raises nStock
        // on the existing icon, which is then re-parented under CardUnit/CastStatus.
        for (int i = 0; i < cardInfo[nTargetIdx].listCastStatusIcon.Count; i++)
        {
            if (cardInfo[nTargetIdx].listCastStatusIcon[i].nType == cLCastStatus.CAST_STATUS)
            {
                castInfo = cardInfo[nTargetIdx].listCastStatusIcon[i];
                castInfo.nStock++;
                castInfo.goIcon.transform.SetParent(cardInfo[nTargetIdx].goBattleCard.transform.Find("CardUnit"));
                break;
            }
        }

        if (castInfo == null)
        {
            castInfo = new MC_BattleMaster.CastInfo();
            castInfo.nStock++;
            castInfo.nType = cLCastStatus.CAST_STATUS;
            castInfo.goIcon = GX_ugUtility.createImage(MC_QuestDef.ICON_CAST_STATUS[cLCastStatus.CAST_STATUS], cardInfo[nTargetIdx].goBattleCard.transform.Find("CardUnit/CastStatus").gameObject, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", MC_QuestDef.ICON_CAST_STATUS[cLCastStatus.CAST_STATUS]));
            cardInfo[nTargetIdx].listCastStatusIcon.Add(castInfo);
        }
        else
        {
            castInfo.goIcon.transform.SetParent(cardInfo[nTargetIdx].goBattleCard.transform.Find("CardUnit/CastStatus"));
        }
        cQuest.cFryMess.create(MC_QuestDef.CAST_STATUS_NAME[castInfo.nType], cQuest.getEnemyAttackPoint(nIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 24, 0.4f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
        int nResult = 0;

        // For attack or defence buffs and debuffs, returns the change this one status makes alone.
        // ATT 200 turned into 240 gives 40, and turned into 150 gives 50; other statuses return 0.
        switch ((MC_QuestDef.E_CAST_STATUS)cLCastStatus.CAST_STATUS)
        {
            case MC_QuestDef.E_CAST_STATUS.BUF_ATK:
            case MC_QuestDef.E_CAST_STATUS.DEB_ATK:
                int nValueAtk = cardInfo[nTargetIdx].card.ATT;
                List<L_TEMP_CAST_STATUS> atkTemp = new List<L_TEMP_CAST_STATUS>();
                atkTemp.Add(cLCastStatus);
                nResult = MC_BattleMaster.getAttack(nValueAtk, atkTemp);
                nResult = Mathf.Abs(cardInfo[nTargetIdx].card.ATT - nResult);
                break;
            case MC_QuestDef.E_CAST_STATUS.BUF_DEF:
            case MC_QuestDef.E_CAST_STATUS.DEB_DEF:
                int nValueDef = cardInfo[nTargetIdx].card.DEF;
                List<L_TEMP_CAST_STATUS> defTemp = new List<L_TEMP_CAST_STATUS>();
                defTemp.Add(cLCastStatus);
                nResult = MC_BattleMaster.getDefense(nValueDef, defTemp);
                nResult = Mathf.Abs(cardInfo[nTargetIdx].card.DEF - nResult);
                break;
            default:
                break;
        }
        return nResult;
    }
    /// <summary>
    /// Removes expired statuses (TURN 0 or below) and their icon stock. A status is removed only
    /// when an icon of its type exists, and i steps back after each removal so the entry that slid
    /// into position i is checked too. An icon is destroyed once its stock reaches 0.
    /// </summary>
    private void _updateCastStatus(int nIdx)
    {
        for (int i = 0; i < cardInfo[nIdx].castStatus.Count; i++)
        {
            for (int j = 0; j < cardInfo[nIdx].listCastStatusIcon.Count; j++)
            {
                if (cardInfo[nIdx].listCastStatusIcon[j].nType != cardInfo[nIdx].castStatus[i].CAST_STATUS)
                {
                    continue;
                }

                if (0 < cardInfo[nIdx].castStatus[i].TURN)
                {
                    continue;
                }

                cardInfo[nIdx].listCastStatusIcon[j].nStock--;

                if (cardInfo[nIdx].listCastStatusIcon[j].nStock <= 0)
                {
                    GameObject.Destroy(cardInfo[nIdx].listCastStatusIcon[j].goIcon);
                    cardInfo[nIdx].listCastStatusIcon[j] = null;
                    cardInfo[nIdx].listCastStatusIcon.RemoveAt(j);
                }
                cardInfo[nIdx].castStatus.RemoveAt(i);
                i--;
                break;
            }
        }
    }
    /// <summary>
    /// Shows the remaining cool time (TEMP plus EX) over the card and greys the card while it
    /// waits; the text is red when any EX cool time is part of it. A frozen card stays grey even
    /// with no cool time.
    /// </summary>
    private void _updateCoolTime(int nIdx)
    {
        int totalCoolTime = cardInfo[nIdx].card.TEMP_COOL_TIME + cardInfo[nIdx].card.EX_COOL_TIME;

        if (0 < totalCoolTime)
        {
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/CoolTime").gameObject.SetActive(true);
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/CoolTime").GetComponent<Text>().text = string.Format("あと{0}", totalCoolTime);

            if (0 < cardInfo[nIdx].card.EX_COOL_TIME)
            {
                cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/CoolTime").GetComponent<Text>().color = Color.red;
            }
            else
            {
                cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/CoolTime").GetComponent<Text>().color = Color.white;
            }
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Card").GetComponent<Image>().color = Color.gray;
        }
        else
        {
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/CoolTime").gameObject.SetActive(false);
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Card").GetComponent<Image>().color = Color.white;
        }

        if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, cardInfo[nIdx].castStatus) == true)
        {
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Card").GetComponent<Image>().color = Color.gray;
        }
    }
    /// <summary>
    /// Clamps SKILL_POINT into 0..SKILL_TRIGGER, updates bUseSkill and redraws the skill gauge.
    /// With trigger 5, seven points clamp to 5, the ratio is 1, the skill becomes ready and both
    /// cool times clear. With three points the gauge's y scale is 0.6 and bUseSkill is false. A
    /// trigger of 0 or below hides the gauge and returns with bUseSkill false.
    /// </summary>
    private void _updateSkillPoint(int nIdx)
    {
        if (cardInfo[nIdx].card.SKILL_TRIGGER <= cardInfo[nIdx].card.SKILL_POINT)
        {
            cardInfo[nIdx].card.SKILL_POINT = cardInfo[nIdx].card.SKILL_TRIGGER;
        }

        if (cardInfo[nIdx].card.SKILL_POINT <= 0)
        {
            cardInfo[nIdx].card.SKILL_POINT = 0;
        }

        if (cardInfo[nIdx].card.SKILL_TRIGGER <= 0)
        {
            cardInfo[nIdx].bUseSkill = false;
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_Skill_1").localScale = new Vector3(1, 0, 1);
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_Skill_1").gameObject.SetActive(false);
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_SkillMax").gameObject.SetActive(false);
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_SkillMax_Symbol").gameObject.SetActive(false);
            return;
        }

        float fRatio = (float)cardInfo[nIdx].card.SKILL_POINT / (float)cardInfo[nIdx].card.SKILL_TRIGGER;
        if (1f <= fRatio)
        {
            // Cool times are cleared only on the change to ready, so later calls while the gauge
            // stays full leave them alone.
            if (cardInfo[nIdx].bUseSkill == false)
            {
                cardInfo[nIdx].bUseSkill = true;
                cardInfo[nIdx].nUsedSkill = 0;
                fRatio = 1f;
                cardInfo[nIdx].card.TEMP_COOL_TIME = 0;
                cardInfo[nIdx].card.EX_COOL_TIME = 0;
            }
        }
        else
        {
            cardInfo[nIdx].bUseSkill = false;
        }

        if (0 < cardInfo[nIdx].card.SKILL_ID && 0 < cardInfo[nIdx].card.SKILL_TRIGGER)
        {
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_Skill_1").gameObject.SetActive(true);
            cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_Skill_1").localScale = new Vector3(1, fRatio, 1);
        }
        cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_SkillMax").gameObject.SetActive(cardInfo[nIdx].bUseSkill);
        cardInfo[nIdx].goBattleCard.transform.Find("CardUnit/Battle_SkillMax_Symbol").gameObject.SetActive(cardInfo[nIdx].bUseSkill);

        _updateCoolTime(nIdx);
    }
    /// <summary>
    /// Prepares every attacker for the combo pass. Each returns to WAIT with bUseSkill forced on
    /// and skill progress cleared, even if its points are not full, and nAttackCard restarts at 0.
    /// The caller must run _attackCard next.
    /// </summary>
    private void _cardSkillCombo()
    {
        CardInfo infoCard;

        for (int i = 0; i < listAtkCardId.Count; i++)
        {
            infoCard = cardInfo[listAtkCardId[i]];
            infoCard.eCardState = E_CARD_STATE.WAIT;
            infoCard.bUseSkill = true;
            infoCard.nUsedSkill = 0;
            infoCard.nFrequencyCount = 0;
        }
        nAttackCard = 0;
        bSkillCombo = true;
    }
    #endregion

    #region PublicFunctions
    /// <summary>
    /// Sets each step duration from a speed factor; speed 2 gives a card move of 0.1 s, a normal
    /// attack of 0.25 s and a skill-card attack of 0.5 s.
    /// </summary>
    public void switchBattleSpeed(float fSpeed)
    {
        fSpd_CardMove = 0.2f / fSpeed;
        fSpd_Atk = 0.5f / fSpeed;
        fSpd_AtkSkill = 1.0f / fSpeed;
        fSpd_SkillNormal = 0.7f / fSpeed;
        fSpd_SkillRepeat = 0.2f / fSpeed;
        fSpd_ComboNormal = 0.7f / fSpeed;
        fSpd_ComboRepeat = 0.2f / fSpeed;
    }
    /// <summary>
    /// Finds the Quest component and creates the parent object for battle cards under the deck
    /// base; setup uses both, so this must run first.
    /// </summary>
    public void init()
    {
        cQuest = GameObject.Find("Quest").GetComponent<Quest>();
        cardInfo = new List<CardInfo>();

        goBattleDeckArea = GX_ugUtility.createGo("BattleDeckArea", null);
        goBattleDeckArea.transform.SetParent(GameObject.Find("Battle_UI/PlayerArea/Under/Deck_Base").transform);
        goBattleDeckArea.transform.localPosition = BASE_POS_BATTLE_CARD_AREA;
        goBattleDeckArea.transform.localScale = Vector3.one;

        fPauseTime = 0f;
    }

    /// <summary>
    /// Builds the ten slots. Each slot gets a quest-view card, then the deck is placed: the leader
    /// in slot 0, the friend in slot 5, and the others by DECK_ORDER, where 1–5 map to slots 0–4
    /// and higher orders to the slot of the same number (6 → 6). Filled slots get their skills,
    /// cut-in sprite, battle card object, gauge, icons, tap handlers and starting cast statuses.
    /// Battle cards start hidden until changeDrawParent(BATTLE).
    /// </summary>
    public void setup(List<L_TEMP_DECK> cLTempDeck, List<L_TEMP_SKILL> cLTempSkill)
    {
        Object goResorceCard = SingletonMono<ResourceMng>.getInstance.load("CardUnit", "Graphics/Common/Prefab/CardUnit");
        Object goResBattleCard = Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset(BATTLE_CARD_NAME);

        for (int i = 0; i < 10; i++)
        {
            CardInfo info = new CardInfo();
            info.nIdx = i;
            info.goCard = (GameObject)Object.Instantiate(goResorceCard);
            info.goCard.transform.SetParent(GameObject.Find(HIERARCHY_DECK_BASE_QUEST).transform);
            info.goCard.transform.localPosition = Vector3.zero;
            info.goCard.transform.localScale = Vector3.one;
            info.goCard.GetComponent<Image>().SetNativeSize();
            info.vecPos = Vector3.zero;
            info.eCardState = E_CARD_STATE.NONE;
            info.card = null;
            info.nAtkPoint = new List<int>();
            info.castStatus = new List<L_TEMP_CAST_STATUS>();
            info.listCastStatusIcon = new List<MC_BattleMaster.CastInfo>();
            info.eAtkState = E_ATK_STATE.BACK;
            cardInfo.Add(info);
        }

        List<L_TEMP_DECK> cLResultDeck = new List<L_TEMP_DECK>();

        for (int i = 0; i < 10; i++)
        {
            cLResultDeck.Add(null);
        }

        for (int i = 0; i < cLTempDeck.Count; i++)
        {
            if (cLTempDeck[i].IS_LEADER == 1)
            {
                cLResultDeck[LEADER_CARD_IDX] = cLTempDeck[i];
            }
            else if (cLTempDeck[i].IS_FRIEND == 1)
            {
                cLResultDeck[FRIEND_CARD_IDX] = cLTempDeck[i];
            }
            else
            {
                if (cLTempDeck[i].DECK_ORDER <= 5)
                {
                    cLResultDeck[cLTempDeck[i].DECK_ORDER - 1] = cLTempDeck[i];
                }
                else
                {
                    cLResultDeck[cLTempDeck[i].DECK_ORDER] = cLTempDeck[i];
                }
            }
        }

        for (int i = 0; i < cLResultDeck.Count; i++)
        {
            // Empty slots hide the image and keep card null and state NONE, and later methods test
            // these to skip the slot.
            if (cLResultDeck[i] == null)
            {
                if (cardInfo[i].goCard.transform.Find("Loading"))
                {
                    cardInfo[i].goCard.transform.Find("Loading").gameObject.SetActive(false);
                }
                cardInfo[i].goCard.GetComponent<Image>().enabled = false;
                cardInfo[i].goCard.GetComponent<MC_Card>().ePhase = MC_Card.E_STATE.DRAW;
                continue;
            }
            cardInfo[i].card = cLResultDeck[i];

            int nextOrder = 1;

            cardInfo[i].cardSkill = new List<L_TEMP_SKILL>();
            List<L_TEMP_SKILL> cardSkill = new List<L_TEMP_SKILL>();

            // Only skills matching the card's SKILL_ID and SKILL_LV are kept, and none when the
            // card's SKILL_TRIGGER is 0 or below.
            for (int j = 0; j < cLTempSkill.Count; j++)
            {
                if (cardInfo[i].card.SKILL_ID == cLTempSkill[j].SKILL_ID && cardInfo[i].card.SKILL_LV == cLTempSkill[j].SKILL_LV && 0 < cardInfo[i].card.SKILL_TRIGGER)
                {
                    cardSkill.Add(cLTempSkill[j]);
                }
            }

            // Appends skills in SKILL_ORDER sequence 1, 2, 3 and so on, resetting j after each
            // match to search again for the next order. Entries already ordered [1, 2, 3] are all
            // kept, in that order.
            for (int j = 0; j < cardSkill.Count; j++)
            {
                if (nextOrder == cardSkill[j].SKILL_ORDER)
                {
                    cardInfo[i].cardSkill.Add(cardSkill[j]);
                    nextOrder += 1;
                    j = 0;
                }
            }

            if (0 < cardInfo[i].cardSkill.Count)
            {
                // The cut-in sprite is loaded from the bundle at the lower-cased asset path plus
                // "_cutin" and registered under sKey_Cutin for _attackCard; those bundles are
                // unloaded at the end of setup.
                M_CARD cSkillCard = Singleton<MC_GameData>.getInstance.dicM_Card[cardInfo[i].card.CARD_ID.ToString()];
                cardInfo[i].sPath_Cutin = (cSkillCard.ASSET_PATH + "_cutin").ToLower();
                cardInfo[i].sKey_Cutin = cSkillCard.ASSET_NAME.ToString();
                Singleton<GX_Sprite>.getInstance.add(cardInfo[i].sKey_Cutin, Singleton<AssetBundleMng>.getInstance.getAssetBundle(cardInfo[i].sPath_Cutin).LoadAsset<Sprite>(cSkillCard.ASSET_NAME + ".png"), GX_Sprite.E_LOAD_TYPE.GAME);
            }
            cardInfo[i].goCard.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(Singleton<MC_GameData>.getInstance.dicM_Card[cardInfo[i].card.CARD_ID.ToString()].ASSET_NAME));
            cardInfo[i].goCard.GetComponent<MC_Card>().SetAttributeIcon(cardInfo[i].goCard, cardInfo[i].card.ATTRIBUTE_TYPE, MC_Def.CardSpriteSize.Quest, true);
            cardInfo[i].goBattleCard = (GameObject)Object.Instantiate(goResBattleCard);
            // The slot number is appended to the name so that onShortTap and onLongTap can parse
            // it back from the CardUnit's parent.
            cardInfo[i].goBattleCard.name = (BATTLE_CARD_NAME + i);
            cardInfo[i].goBattleCard.transform.SetParent(goBattleDeckArea.transform);
            cardInfo[i].goBattleCard.transform.localScale = new Vector3(1f, 1f, 1f);
            // Two rows of five: x = 125 * (i % 5) - 250 and y = 80 - 160 * (i / 5), so slot 7
            // gives x = 0 and y = -80.
            cardInfo[i].vecPos = new Vector3(OFFSET_POS_BATTLE.x * (i % 5) + BASE_POS_BATTLE_CARD.x, -OFFSET_POS_BATTLE.y * (i / 5) + BASE_POS_BATTLE_CARD.y, 0f);
            cardInfo[i].goBattleCard.transform.localPosition = cardInfo[i].vecPos;

            _updateSkillPoint(i);

            if (cardInfo[i].card.SKILL_ID == 0)
            {
                cardInfo[i].goBattleCard.transform.Find("CardUnit/Battle_Skill_1").gameObject.SetActive(false);
            }

            if (cardInfo[i].card.IS_LEADER == 1)
            {
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", "Battle_DeckIcon_Leader.png");
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 24f);
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().pivot = new Vector2(1f, 1f);
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().anchorMin = Vector2.one;
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().anchorMax = Vector2.one;
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            }
            else if (cardInfo[i].card.IS_FRIEND == 1)
            {
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", "Battle_DeckIcon_Friend.png");
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 24f);
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().pivot = new Vector2(1f, 1f);
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().anchorMin = Vector2.one;
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().anchorMax = Vector2.one;
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            }
            else
            {
                cardInfo[i].goBattleCard.transform.Find("CardUnit/TypeIcon").gameObject.SetActive(false);
            }
            MC_Master.createAttributeIcon(cardInfo[i].card.ATTRIBUTE_TYPE, "s", cardInfo[i].goBattleCard.transform.Find("CardUnit").gameObject, SpriteAlignment.TopLeft, 0f, 0f, 26f);
            // CardUnit gets a button animator, tap handlers and a shaker; isCardShake and
            // COUNTER_WAIT later read that shaker.
            cardInfo[i].goBattleCard.transform.Find("CardUnit").gameObject.AddComponent<Animator>();
            cardInfo[i].goBattleCard.transform.Find("CardUnit").gameObject.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Object.Instantiate(SingletonMono<ResourceMng>.getInstance.getResource("Button_Animation"));
            cardInfo[i].goBattleCard.transform.Find("CardUnit").gameObject.AddComponent<MC_MouseEvent>();
            cardInfo[i].goBattleCard.transform.Find("CardUnit").GetComponent<MC_MouseEvent>().onShortTap = new UnityAction<GameObject>(onShortTap);
            cardInfo[i].goBattleCard.transform.Find("CardUnit").GetComponent<MC_MouseEvent>().onLongTap = new UnityAction<GameObject>(onLongTap);
            cardInfo[i].goBattleCard.SetActive(false);
            cardInfo[i].eCardState = E_CARD_STATE.WAIT;
            cardInfo[i].goBattleCard.transform.Find("CardUnit/CoolTime").GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");
            cardInfo[i].goBattleCard.transform.Find("CardUnit").gameObject.AddComponent<MC_ShakeObject>();
            cardInfo[i].goBattleCard.transform.Find("CardUnit").gameObject.GetComponent<MC_ShakeObject>().setup(0.5f, 40f, MC_ShakeObject.E_SHAKE_TYPE.ALL);

            // Starting cast statuses with CAST_CHARACTER 1 are matched by their 1-based
            // CAST_CHARACTER_IDX and applied with isSet true, so no chance roll or block check
            // applies.
            for (int j = 0; j < cQuest.cLTempCastStatus.Count; j++)
            {
                if (cQuest.cLTempCastStatus[j].CAST_CHARACTER == 1 && i == cQuest.cLTempCastStatus[j].CAST_CHARACTER_IDX - 1)
                {
                    _addCastStatus(i + 1, cQuest.cLTempCastStatus[j], true);
                }
            }
            _updateCoolTime(i);
        }
        cLResultDeck = null;
        SingletonMono<ResourceMng>.getInstance.unload("CardUnit");
        SingletonMono<ResourceMng>.getInstance.unload(BATTLE_CARD_NAME);

        for (int i = 0; i < cardInfo.Count; i++)
        {
            if (string.IsNullOrEmpty(cardInfo[i].sPath_Cutin))
            {
                continue;
            }
            Singleton<AssetBundleMng>.getInstance.unload(cardInfo[i].sPath_Cutin, false, false);
        }
    }
    /// <summary>
    /// Advances each card's state machine once and must be called every frame. Timed states divide
    /// Time.time - fMoveStartTime by a duration from switchBattleSpeed, and a progress of 1 or more
    /// means the step has run its time.
    /// </summary>
    public void updateBattle()
    {
        if (cardInfo == null || cardInfo.Count == 0)
        {
            return;
        }

        foreach (CardInfo info in cardInfo)
        {
            switch (info.eCardState)
            {
                case E_CARD_STATE.WAIT:
                    break;
                case E_CARD_STATE.MOVE:
                    // Progress runs from 0 to 1. With fSpd_CardMove at 0.2, fMove is 0.5 at 0.1 s
                    // after the start, and the scale is halfway between start and end. The
                    // positions are world positions of CardUnit.
                    float fMove = (Time.time - info.fMoveStartTime) / fSpd_CardMove;

                    info.vecPos.x = MC_Math.getBezPoint(info.vecPosSt.x, info.vecPosEd.x, info.vecPosEd.x, fMove);
                    info.vecPos.y = MC_Math.getBezPoint(info.vecPosSt.y, info.vecPosEd.y, info.vecPosEd.y, fMove);
                    info.fScale = Mathf.Lerp(info.fScaleSt, info.fScaleEd, fMove);
                    if (1 <= fMove)
                    {
                        info.fScale = info.fScaleEd;
                        info.vecPos = info.vecPosEd;
                        info.eCardState = E_CARD_STATE.WAIT;

                        // Only cards returning to the deck row get their button animation back.
                        if (info.eAtkState == E_ATK_STATE.BACK)
                        {
                            info.goBattleCard.transform.Find("CardUnit").GetComponent<MC_MouseEvent>().setAnimEnable(true);
                        }
                    }
                    info.goBattleCard.transform.Find("CardUnit").transform.position = info.vecPos;
                    info.goBattleCard.transform.Find("CardUnit").transform.localScale = MC_Master.setVector(info.fScale, info.fScale, 1.0f);
                    break;
                // Once the cut-in telop ends, the card becomes ATTACK and _attackCard runs again,
                // now making the normal attack.
                case E_CARD_STATE.SKILL_CUTIN:
                    if (cQuest.cTelop.isAnimComplete())
                    {
                        info.eCardState = E_CARD_STATE.ATTACK;
                        _attackCard();
                    }
                    break;
                case E_CARD_STATE.ATTACK:
                    if (bCardAttack == false)
                    {
                        info.eCardState = E_CARD_STATE.WAIT;
                        break;
                    }

                    float fAtk;
                    if (info.bUseSkill == true)
                    {
                        fAtk = (Time.time - info.fMoveStartTime) / fSpd_AtkSkill;
                    }
                    else
                    {
                        fAtk = (Time.time - info.fMoveStartTime) / fSpd_Atk;
                    }

                    // A normal attack ends once its time is up, all its effects have resolved and
                    // no counter is pending. A card with a ready skill goes on to SKILL. Otherwise
                    // the next card in the list acts, and after the last one a combo starts if at
                    // least three cards finished their skills in this pass.
                    if (nActCount == 0 && 1 <= fAtk && cQuest.cBattle.nCounterCount == 0)
                    {
                        info.eCardState = E_CARD_STATE.WAIT;
                        info.eAtkState = E_ATK_STATE.AFTER;

                        // With all enemies down the pass stops here, and any remaining cards and
                        // skills are skipped.
                        if (cQuest.getEnemyAliveCount() == 0)
                        {
                            bCardAttack = false;
                            break;
                        }

                        if (!info.bUseSkill)
                        {
                            nAttackCard++;

                            if (listAtkCardId.Count <= nAttackCard)
                            {
                                if (3 <= nSkillCount)
                                {
                                    _cardSkillCombo();
                                    _attackCard();
                                }
                                else
                                {
                                    bCardAttack = false;
                                }
                            }
                            else
                            {
                                _attackCard();
                            }
                        }
                        else
                        {
                            // Skill phase: SKILL_POINT is spent now and nUsedSkill restarts, so
                            // _attackCard takes its SKILL branch.
                            info.eCardState = E_CARD_STATE.SKILL;
                            info.card.SKILL_POINT = 0;
                            info.nUsedSkill = 0;
                            _attackCard();
                        }
                    }
                    break;
                case E_CARD_STATE.SKILL:
                    if (bCardAttack == false)
                    {
                        info.eCardState = E_CARD_STATE.WAIT;
                        break;
                    }

                    float fSkill;
                    // FREQUENCY is a string parsed on each frame; a skill with more than one hit
                    // uses the shorter repeat duration.
                    if (int.Parse(info.cardSkill[info.nUsedSkill].FREQUENCY) > 1)
                    {
                        fSkill = (Time.time - info.fMoveStartTime) / fSpd_SkillRepeat;
                    }
                    else
                    {
                        fSkill = (Time.time - info.fMoveStartTime) / fSpd_SkillNormal;
                    }

                    if (nActCount == 0 && 1 <= fSkill)
                    {
                        // Repeat counting: with FREQUENCY "3", hits raise nFrequencyCount to 1, 2
                        // and 3, and the third moves on to the next skill. If all enemies are down
                        // it moves on early.
                        if (int.Parse(info.cardSkill[info.nUsedSkill].FREQUENCY) > 1)
                        {
                            info.nFrequencyCount++;

                            if (cQuest.getEnemyAliveCount() == 0 || int.Parse(info.cardSkill[info.nUsedSkill].FREQUENCY) <= info.nFrequencyCount)
                            {
                                info.nFrequencyCount = 0;
                                info.nUsedSkill++;
                            }
                        }
                        else
                        {
                            info.nUsedSkill++;
                        }

                        if (info.nUsedSkill < info.cardSkill.Count)
                        {
                            _attackCard();
                        }
                        else
                        {
                            // All skills are done: the card counts toward nSkillCount, the next
                            // card takes its turn, and the gauge is redrawn; SKILL_POINT was
                            // zeroed when SKILL began, so the skill is no longer ready.
                            info.eCardState = E_CARD_STATE.WAIT;
                            nSkillCount++;
                            nAttackCard++;

                            _updateSkillPoint(info.nIdx);

                            if (cQuest.getEnemyAliveCount() == 0)
                            {
                                bCardAttack = false;
                                break;
                            }

                            if (listAtkCardId.Count <= nAttackCard)
                            {
                                if (3 <= nSkillCount)
                                {
                                    _cardSkillCombo();
                                    _attackCard();
                                }
                                else
                                {
                                    bCardAttack = false;
                                }
                            }
                            else
                            {
                                _attackCard();
                            }
                        }
                    }
                    break;
                // Waits for the combo telop, then _attackCard finds COMBO_WAIT and skips the
                // cut-in.
                case E_CARD_STATE.COMBO_WAIT:
                    if (cQuest.cTelop.isAnimComplete())
                    {
                        _attackCard();
                    }
                    break;
                // Uses the same timing and repeat counting as SKILL, with the combo durations.
                // nSkillCount is not raised here, and a finished card hands over through
                // _nextComboCard.
                case E_CARD_STATE.COMBO:
                    if (bCardAttack == false)
                    {
                        info.eCardState = E_CARD_STATE.WAIT;
                        break;
                    }

                    float fCombo;
                    if (int.Parse(info.cardSkill[info.nUsedSkill].FREQUENCY) > 1)
                    {
                        fCombo = (Time.time - info.fMoveStartTime) / fSpd_ComboRepeat;
                    }
                    else
                    {
                        fCombo = (Time.time - info.fMoveStartTime) / fSpd_ComboNormal;
                    }

                    if (nActCount == 0 && 1 <= fCombo)
                    {
                        if (int.Parse(info.cardSkill[info.nUsedSkill].FREQUENCY) > 1)
                        {
                            info.nFrequencyCount++;

                            if (cQuest.getEnemyAliveCount() == 0 || int.Parse(info.cardSkill[info.nUsedSkill].FREQUENCY) <= info.nFrequencyCount)
                            {
                                info.nFrequencyCount = 0;
                                info.nUsedSkill++;
                            }
                        }
                        else
                        {
                            info.nUsedSkill++;
                        }

                        if (info.nUsedSkill < info.cardSkill.Count)
                        {
                            _attackCard();
                        }
                        else
                        {
                            info.eCardState = E_CARD_STATE.WAIT;

                            _updateSkillPoint(info.nIdx);

                            if (cQuest.getEnemyAliveCount() == 0)
                            {
                                bCardAttack = false;
                                break;
                            }

                            _nextComboCard();
                        }
                    }
                    break;
                // Waits for the hit shake to stop, then counters with the first status whose
                // CAST_STATUS is 8. The state moves to COUNTER even if no such status is found.
                // COUNTER waits for nActCount 0 and then lowers the battle's counter count, which
                // lets ATTACK finish.
                case E_CARD_STATE.COUNTER_WAIT:
                    if (info.goBattleCard.transform.Find("CardUnit").GetComponent<MC_ShakeObject>().isShake() == true)
                    {
                        break;
                    }

                    for (int i = 0; i < info.castStatus.Count; i++)
                    {
                        if (info.castStatus[i].CAST_STATUS != 8)
                        {
                            continue;
                        }
                        _counterCard(info.nIdx, info.nCounterIdx, info.castStatus[i]);
                        break;
                    }
                    info.eCardState = E_CARD_STATE.COUNTER;
                    break;
                case E_CARD_STATE.COUNTER:
                    if (nActCount == 0)
                    {
                        info.eCardState = E_CARD_STATE.WAIT;
                        cQuest.cBattle.nCounterCount--;

                        if (cQuest.cBattle.nCounterCount <= 0)
                        {
                            cQuest.cBattle.nCounterCount = 0;
                        }
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Applies end-of-turn poison damage to the player. fRatio starts at 1, and each avatar skill
    /// of type 42 whose SCENE is not 2 subtracts its VALUE, with a floor of 0. A poisoned card
    /// takes HP times the first setting's percent times fRatio, so HP 1000, a setting of 5 and
    /// fRatio 0.8 give 40; a deadly-poisoned card uses the second setting instead. The cards'
    /// damage is summed and applied as one hit.
    /// </summary>
    public void turnEndPhase()
    {
        L_TEMP_AVATAR_SKILL cLAvatarSkill;
        float fPOIZON_RATIO;
        float fPER_POIZON_RATIO;
        float fRatio = 1f;
        bool bFirstEffect = true;

        for (int i = 0; i < cQuest.cLTempAvatarSkill.Count; i++)
        {
            cLAvatarSkill = cQuest.cLTempAvatarSkill[i];

            if (cQuest.cLTempAvatarSkill[i].SCENE == 2 || cLAvatarSkill.SKILL_TYPE != 42)
            {
                continue;
            }
            fRatio -= cLAvatarSkill.VALUE;
        }

        if (fRatio <= 0f)
        {
            fRatio = 0f;
        }

        // The settings hold percents. A failed parse leaves the out value at 0, so that kind of
        // poison deals no damage.
        float.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_COT_SMALL", new string[0]), out fPOIZON_RATIO);
        fPOIZON_RATIO /= 100f;
        float.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_DOT_MIDDLE", new string[0]), out fPER_POIZON_RATIO);
        fPER_POIZON_RATIO /= 100f;

        int nTotalDamage = 0;

        foreach (CardInfo info in cardInfo)
        {
            if (info.card == null)
            {
                continue;
            }

            int nTurnEndDamage = 0;

            if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.POIZON, info.castStatus) == true)
            {
                nTurnEndDamage = (int)(info.card.HP * fPOIZON_RATIO * fRatio);
            }
            else if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.DEADLY_POIZON, info.castStatus) == true)
            {
                nTurnEndDamage = (int)(info.card.HP * fPER_POIZON_RATIO * fRatio);
            }

            if (0 < nTurnEndDamage)
            {
                nTotalDamage += nTurnEndDamage;
                // Only the first poison effect of the loop passes true in that flag position. No
                // callback is passed, and nActCount is not raised for these effects.
                cQuest.cBattleEffect.create("Damage_Poison", info.goBattleCard.transform.Find("CardUnit").position, info.goBattleCard.transform.Find("CardUnit").position, info.nIdx + 1, MC_QuestDef.E_CHARA_TYPE.ENEMY, info.nIdx + 1, null, false, bFirstEffect, null, info.goBattleCard);
                bFirstEffect = false;
            }
        }
        fPauseTime = 0f;

        // The summed damage applies unless this is a debug build with debug flag 1 set.
        if (!MC_Master.isVarsion_enableDebug(new MC_Master.E_VERSION[0]) || (MC_Master.isVarsion_enableDebug(new MC_Master.E_VERSION[0]) &&  !cQuest.bDebugMode[1]))
        {
            if (0 < nTotalDamage)
            {
                cQuest.damagePlayer(0, 0, nTotalDamage, MC_QuestDef.E_ATK_TYPE.POIZON, 1f, false, false);
            }
        }
    }
    /// <summary>
    /// Only BATTLE does anything: each battle card copies the sprite shown on its quest card and
    /// becomes visible.
    /// </summary>
    public void changeDrawParent(E_PARENT eParent)
    {
        if (eParent == E_PARENT.BATTLE)
        {
            for (int i = 0; i < cardInfo.Count; i++)
            {
                if (!cardInfo[i].goBattleCard)
                {
                    continue;
                }
                cardInfo[i].goBattleCard.transform.Find("CardUnit/Card").GetComponent<Image>().sprite = cardInfo[i].goCard.GetComponent<Image>().sprite;
                cardInfo[i].goBattleCard.SetActive(true);
            }
            fPauseTime = 0f;
        }
    }
    /// <summary>
    /// Ends the deck's turn. Cards that were set (FRONT or AFTER) move back to their slot and get a
    /// fresh cool time, or 0 if they used a skill, which also sets the battle's bUseCardSkill.
    /// Cards left in the row and not frozen count down EX cool time first, then TEMP. Statuses then
    /// age, icons and the cool-time UI refresh, and repeat targets are forgotten; nAttackCard ends
    /// at -1.
    /// </summary>
    public void comebackAttackCard()
    {
        foreach (CardInfo info in cardInfo)
        {
            if (info.card == null)
            {
                continue;
            }

            if (info.eAtkState == E_ATK_STATE.FRONT || info.eAtkState == E_ATK_STATE.AFTER)
            {
                info.eCardState = E_CARD_STATE.MOVE;
                info.fMoveStartTime = Time.time;
                // The move starts at CardUnit's current world position and ends at the battle card
                // root's position, its slot; MOVE then animates CardUnit.
                info.vecPosSt = info.goBattleCard.transform.Find("CardUnit").transform.position;
                info.vecPosEd = info.goBattleCard.transform.position;
                info.fScaleSt = 1.5f;
                info.fScaleEd = 1.0f;
                info.eAtkState = E_ATK_STATE.BACK;

                // nAttackCard stays -1 until attackCard runs, so cards set on the circle without
                // an attack pass keep their cool time unchanged.
                if (0 <= nAttackCard)
                {
                    info.card.TEMP_COOL_TIME = info.card.COOL_TIME;
                }

                if (info.bUseSkill == true)
                {
                    cQuest.cBattle.bUseCardSkill = true;
                    info.card.TEMP_COOL_TIME = 0;
                }
            }
            else if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, info.castStatus) == false)
            {
                if (0 < info.card.EX_COOL_TIME)
                {
                    info.card.EX_COOL_TIME--;
                    if (info.card.EX_COOL_TIME <= 0)
                    {
                        info.card.EX_COOL_TIME = 0;
                    }
                }
                else
                {
                    info.card.TEMP_COOL_TIME--;
                    if (info.card.TEMP_COOL_TIME <= 0)
                    {
                        info.card.TEMP_COOL_TIME = 0;
                    }
                }
            }

            // Status turns advance only while the player is alive.
            if (cQuest.isAlivePlayer() == true)
            {
                info.castStatus = MC_BattleMaster.courseCastStatus(info.castStatus);
                _updateCastStatus(info.nIdx);
            }
            _updateCoolTime(info.nIdx);
            info.nAtkPoint.Clear();
            info.nFrequencyCount = 0;
        }
        nAttackCard = -1;
        fPauseTime = 0f;
    }
    /// <summary>
    /// Both getters take a 0-based slot and return the CardUnit child.
    /// </summary>
    public Vector3 getBattleCardWorldPos(int nIdx)
    {
        return cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position;
    }
    public GameObject getBattleCardObj(int nIdx)
    {
        return cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").gameObject;
    }
    /// <summary>
    /// True when no card is in MOVE.
    /// </summary>
    public bool isCardMoveEnd()
    {
        foreach (CardInfo info in cardInfo)
        {
            if (info.eCardState == E_CARD_STATE.MOVE)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Moves slot nIdx (0-based) from its row position to circle slot nAtkIdx, growing from scale 1
    /// to 1.5; the tap animation stays off until the card returns to the row.
    /// </summary>
    public void setAttackCard(int nIdx, int nAtkIdx)
    {
        fPauseTime = 0f;
        cardInfo[nIdx].eCardState = E_CARD_STATE.MOVE;
        cardInfo[nIdx].fMoveStartTime = Time.time;
        cardInfo[nIdx].nAtkIdx = nAtkIdx;
        cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").GetComponent<MC_MouseEvent>().setAnimEnable(false);
        cardInfo[nIdx].vecPosSt = cardInfo[nIdx].goBattleCard.transform.position;
        cardInfo[nIdx].vecPosEd = cQuest.cCircle.getWorldPos(nAtkIdx);
        cardInfo[nIdx].fScaleSt = 1f;
        cardInfo[nIdx].fScaleEd = 1.5f;
        cardInfo[nIdx].eAtkState = E_ATK_STATE.FRONT;
    }
    /// <summary>
    /// Takes a 0-based slot; the returned defence includes cast-status changes.
    /// </summary>
    public int getCardDefValue(int nIdx)
    {
        return MC_BattleMaster.getDefense(cardInfo[nIdx].card.DEF, cardInfo[nIdx].castStatus);
    }
    public int getCardAttrybuteType(int nIdx)
    {
        return cardInfo[nIdx].card.ATTRIBUTE_TYPE;
    }
    /// <summary>
    /// Starts an attack pass over the given slots in order. An empty list ends at once with
    /// bCardAttack false; otherwise the counters reset and the first card acts.
    /// </summary>
    public void attackCard(List<int> listAtkCardId)
    {
        if (listAtkCardId.Count == 0)
        {
            bCardAttack = false;
            return;
        }
        nAttackCard = 0;
        nSkillCount = 0;
        this.listAtkCardId = listAtkCardId;
        bCardAttack = true;
        bSkillCombo = false;
        _attackCard();
    }
    /// <summary>
    /// nTargetIdx is 1-based, as in the card handlers below.
    /// </summary>
    public float addCastStatusCard(int nTargetIdx, L_TEMP_CAST_STATUS cLCastStatus)
    {
        return _addCastStatus(nTargetIdx, cLCastStatus);
    }
    /// <summary>
    /// nTargetIdx is 1-based. Positive values add to EX_COOL_TIME, which shows in red, and negative
    /// ones reduce TEMP_COOL_TIME. The popup keeps the sign, so 3 shows "+3" and -2 shows "-2"
    /// after the message prefix; 0 changes nothing and shows no text.
    /// </summary>
    public void plusCoolTime_Card(int nTargetIdx, int nCoolTime)
    {
        CardInfo infoCard;
        int nIdx = nTargetIdx - 1;
        infoCard = cardInfo[nIdx];

        if (0 < nCoolTime)
        {
            infoCard.card.EX_COOL_TIME += nCoolTime;
        }
        else
        {
            infoCard.card.TEMP_COOL_TIME += nCoolTime;
        }

        if (nCoolTime != 0)
        {
            string coolTimeText = (0 < nCoolTime) ? string.Format("{0}+{1}", MC_QuestDef.FEY_MESS_COOLTIME, nCoolTime) : string.Format("{0}{1}", MC_QuestDef.FEY_MESS_COOLTIME, nCoolTime);
            cQuest.cFryMess.create(coolTimeText, cQuest.getEnemyAttackPoint(nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 24, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
        }
        _updateCoolTime(infoCard.nIdx);
    }
    /// <summary>
    /// nTargetIdx is 1-based. The change then goes through _updateSkillPoint, which clamps to
    /// 0..SKILL_TRIGGER and may make the skill ready; a value of 0 shows the down message.
    /// </summary>
    public void plusSkillPoint_Card(int nTargetIdx, int nSkillPoint)
    {
        CardInfo infoCard;
        int nIdx = nTargetIdx - 1;
        infoCard = cardInfo[nIdx];
        infoCard.card.SKILL_POINT += nSkillPoint;

        if (0 < nSkillPoint)
        {
            cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_SKILL_POINT_UP, cQuest.getEnemyAttackPoint(nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 24, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
        }
        else
        {
            cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_SKILL_POINT_DOWN, cQuest.getEnemyAttackPoint(nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.DOWN_MOVE, 0.5f, 24, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
        }
        _updateSkillPoint(nIdx);
    }
    /// <summary>
    /// nTargetIdx is 1-based. After MC_BattleMaster releases the statuses of the given kind,
    /// _updateCastStatus removes expired entries and their icons.
    /// </summary>
    public void releaseCastStatus(int nTargetIdx, MC_QuestDef.E_CAST_STATUS eCastStatus)
    {
        int nIdx = nTargetIdx - 1;
        cQuest.cFryMess.create(MC_QuestDef.FEY_MESS_EFFECT_RELEASE, cQuest.getEnemyAttackPoint(nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.6f, 24, 0.4f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
        MC_BattleMaster.releaseCastStatus(cardInfo[nIdx].castStatus, new MC_QuestDef.E_CAST_STATUS[] { eCastStatus });
        _updateCastStatus(nIdx);
    }
    public bool isCardAttack()
    {
        return bCardAttack;
    }
    /// <summary>
    /// True while any battle card's CardUnit is shaking; empty slots with no battle card are
    /// skipped.
    /// </summary>
    public bool isCardShake()
    {
        for (int i = 0; i < cardInfo.Count; i++)
        {
            if (!cardInfo[i].goBattleCard)
            {
                continue;
            }

            if (cardInfo[i].goBattleCard.transform.Find("CardUnit").GetComponent<MC_ShakeObject>().isShake())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Shows the circle bonus each attacker gets, chosen by the symbol of its circle position i;
    /// nIdx is the card's slot. Symbol 1 shows attack boost plus bonus from the buffed ATT. Symbol
    /// 2 heals by a bonus computed from HP. Symbol 0 shows the skill-point bonus for cards with a
    /// skill. Only the heal changes state here, and skill points are added in addSkillPoint.
    /// </summary>
    public void getCircleBonusPoint(List<int> listAtkCardId)
    {
        int nPoint, nIdx, nSymbol;

        for (int i = 0; i < listAtkCardId.Count; i++)
        {
            nIdx = listAtkCardId[i];
            nSymbol = cQuest.cCircle.getSymbolData(i).SYMBOL;

            if (nSymbol == 1)
            {
                nPoint = cQuest.cCircle.getAtkBoost(i, MC_BattleMaster.getAttack((int)cardInfo[nIdx].card.ATT, cardInfo[nIdx].castStatus));
                nPoint += cQuest.cCircle.getAtkBonus(i, MC_BattleMaster.getAttack((int)cardInfo[nIdx].card.ATT, cardInfo[nIdx].castStatus));
                cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_NOTE, nPoint), cQuest.getEnemyAttackPoint(nIdx + 1), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 1f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NOTE, 0f);
                cQuest.cBattleEffect.create("SkillBuffSingle", cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position, cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position, nIdx, MC_QuestDef.E_CHARA_TYPE.CARD, nIdx, null, true, true, null, null);
            }
            else if (nSymbol == 2)
            {
                nPoint = cQuest.cCircle.getAtkBonus(i, (int)cardInfo[nIdx].card.HP);
                cQuest.hitRecoveryTile((float)nPoint, 1);
                cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_HEART, nPoint), cQuest.getEnemyAttackPoint(nIdx + 1), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 1f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.HEAL, 0f);
                cQuest.cBattleEffect.create("SkillHeal", cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position, cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position, nIdx, MC_QuestDef.E_CHARA_TYPE.CARD, nIdx, null, true, true, null, null);
            }
            else if (nSymbol == 0)
            {
                if (cardInfo[nIdx].card.SKILL_ID == 0 || cardInfo[nIdx].card.SKILL_TRIGGER <= 0)
                {
                    continue;
                }
                nPoint = cQuest.cCircle.getSkillBonus(i);
                cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_STAR, nPoint), cQuest.getEnemyAttackPoint(nIdx + 1), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, 32, 0.5f, MC_QuestFryMess.E_FONT_COLOR.STAR, 0f);
                cQuest.cBattleEffect.create("SkillPoint", cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position, cardInfo[nIdx].goBattleCard.transform.Find("CardUnit").position, nIdx, MC_QuestDef.E_CHARA_TYPE.CARD, nIdx, null, true, true, null, null);
            }
        }
    }
    /// <summary>
    /// Adds each attacker's circle skill bonus to SKILL_POINT and redraws the gauge. It does
    /// nothing after comebackAttackCard (nAttackCard -1) until attackCard runs. In a debug build
    /// with debug flag 3 set, the points are not added, but the gauge is still redrawn.
    /// </summary>
    public void addSkillPoint(List<int> listAtkCardId)
    {
        int nPoint;
        int nIdx;

        if (nAttackCard < 0)
        {
            return;
        }

        for (int i = 0; i < listAtkCardId.Count; i++)
        {
            nIdx = listAtkCardId[i];

            // Cards with SKILL_ID 0 and a positive trigger are skipped.
            if (cardInfo[nIdx].card.SKILL_ID == 0 && 0 < cardInfo[nIdx].card.SKILL_TRIGGER)
            {
                continue;
            }
            nPoint = cQuest.cCircle.getSkillBonus(i);
            if (!MC_Master.isVarsion_enableDebug(new MC_Master.E_VERSION[0]) || (MC_Master.isVarsion_enableDebug(new MC_Master.E_VERSION[0]) && !cQuest.bDebugMode[3]))
            {
                cardInfo[nIdx].card.SKILL_POINT += nPoint;
            }
            _updateSkillPoint(nIdx);
        }
    }
    /// <summary>
    /// Called when a card takes damage; nTargetIdx is a 0-based slot here. The damage is stored for
    /// DAMAGE-based skills, as 0 when NOMAL_ATK_INVALID or SKILL_ATK_INVALID covers the hit type.
    /// With a COUNTER status and a counterable hit, the card enters COUNTER_WAIT and the battle's
    /// counter count rises, holding the ATTACK step until the counter resolves.
    /// </summary>
    public void damageCard(int nTargetIdx, int nAtkIdx, int nDamage, MC_QuestDef.E_ATK_TYPE eAtkType, float fAttribute, bool bCounter)
    {
        int nIdx = nTargetIdx;

        if ((eAtkType == MC_QuestDef.E_ATK_TYPE.NORMAL && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.NOMAL_ATK_INVALID, cardInfo[nIdx].castStatus) == true)
            || (eAtkType == MC_QuestDef.E_ATK_TYPE.SKILL && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.SKILL_ATK_INVALID, cardInfo[nIdx].castStatus) == true))
        {
            cardInfo[nIdx].nDamageValue = 0;
        }
        else
        {
            cardInfo[nIdx].nDamageValue = nDamage;
        }

        if (bCounter == true && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.COUNTER, cardInfo[nIdx].castStatus) == true)
        {
            cardInfo[nIdx].nCounterIdx = nAtkIdx;
            cardInfo[nIdx].eCardState = E_CARD_STATE.COUNTER_WAIT;
            cQuest.cBattle.nCounterCount++;
        }
    }
    /// <summary>
    /// Returns 0-based slots of filled cards that match eTarget. ACTIVE, NON_ACTIVE and the MY_
    /// types compare with listAtkCardId[nAttackCard], so they need an attack pass under way. Any
    /// range other than ALL uses its integer value as the count drawn from a non-repeating random
    /// order, so five matches and a count of 2 give two different slots.
    /// </summary>
    public List<int> getTargetCardIdx(MC_QuestDef.E_TARGET_TYPE eTarget, MC_QuestDef.E_TARGET_RANGE eRange)
    {
        List<int> listTargetIdx;
        List<int> listSearchIdx = new List<int>();
        listTargetIdx = new List<int>();
        List<int> listRandom = new List<int>();

        for (int i = 0; i < cardInfo.Count; i++)
        {
            if (cardInfo[i].card == null)
            {
                continue;
            }

            switch (eTarget)
            {
                case MC_QuestDef.E_TARGET_TYPE.ACTIVE:
                    if (i == listAtkCardId[nAttackCard])
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                case MC_QuestDef.E_TARGET_TYPE.NON_ACTIVE:
                    if (i != listAtkCardId[nAttackCard])
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                case MC_QuestDef.E_TARGET_TYPE.FRIEND:
                    if (cardInfo[i].card.IS_FRIEND == 1)
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                case MC_QuestDef.E_TARGET_TYPE.LEADER:
                    if (cardInfo[i].card.IS_LEADER == 1)
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                case MC_QuestDef.E_TARGET_TYPE.PLAYER_FRONT:
                    if (cardInfo[i].eAtkState != E_ATK_STATE.BACK)
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                case MC_QuestDef.E_TARGET_TYPE.PLAYER_BACK:
                    if (cardInfo[i].eAtkState == E_ATK_STATE.BACK)
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                case MC_QuestDef.E_TARGET_TYPE.PLAYER:
                case MC_QuestDef.E_TARGET_TYPE.CHARACTER_ALL:
                    listSearchIdx.Add(i);
                    break;
                case MC_QuestDef.E_TARGET_TYPE.MY_MI_LU:
                case MC_QuestDef.E_TARGET_TYPE.MY_ME_KA:
                case MC_QuestDef.E_TARGET_TYPE.MY_RI_LE:
                case MC_QuestDef.E_TARGET_TYPE.MY_RI:
                case MC_QuestDef.E_TARGET_TYPE.MY_LE:
                    if (i == listAtkCardId[nAttackCard] || cQuest.isTargetSetId((int)eTarget, cardInfo[i].card.TYPE))
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
                default:
                    if (cQuest.isTargetSetId((int)eTarget, cardInfo[i].card.TYPE))
                    {
                        listSearchIdx.Add(i);
                    }
                    break;
            }
        }

        if (eRange == MC_QuestDef.E_TARGET_RANGE.ALL)
        {
            listTargetIdx.AddRange(listSearchIdx);
        }
        else
        {
            listRandom = MC_Math.getNotConflictRandom(listSearchIdx.Count);

            // A null random order returns the empty list.
            if (listRandom == null)
            {
                return listTargetIdx;
            }

            for (int i = 0; i < (int)eRange; i++)
            {
                if (listRandom.Count <= i)
                {
                    break;
                }
                listTargetIdx.Add(listSearchIdx[listRandom[i]]);
            }
        }
        return listTargetIdx;
    }
    public List<L_TEMP_CAST_STATUS> getCardCastStatus(int nIdx)
    {
        return cardInfo[nIdx].castStatus;
    }
    public L_TEMP_DECK getCardData(int nIdx)
    {
        return cardInfo[nIdx].card;
    }
    /// <summary>
    /// Revives the deck: debuffs are released, cards with a skill get full skill points, both cool
    /// times clear and the UI refreshes.
    /// </summary>
    public void continuePlayer()
    {
        for (int i = 0; i < cardInfo.Count; i++)
        {
            if (cardInfo[i].card == null)
            {
                continue;
            }

            MC_BattleMaster.releaseCastStatus(cardInfo[i].castStatus, new MC_QuestDef.E_CAST_STATUS[] { MC_QuestDef.E_CAST_STATUS.DEBUFF });
            _updateCastStatus(i);

            if (0 < cardInfo[i].card.SKILL_ID)
            {
                cardInfo[i].card.SKILL_POINT = cardInfo[i].card.SKILL_TRIGGER;
            }
            cardInfo[i].card.TEMP_COOL_TIME = 0;
            cardInfo[i].card.EX_COOL_TIME = 0;
            _updateSkillPoint(i);
            _updateCoolTime(i);
        }
    }
    /// <summary>
    /// Sums the attack of filled slots after cast-status changes; getTotalDef does the same for
    /// defence.
    /// </summary>
    public int getTotalAtk()
    {
        int nTotal = 0;
        foreach (CardInfo info in cardInfo)
        {
            if (info.card != null)
            {
                nTotal += MC_BattleMaster.getAttack((int)info.card.ATT, info.castStatus);
            }
        }
        return nTotal;
    }
    public int getTotalDef()
    {
        int nTotal = 0;
        foreach (CardInfo info in cardInfo)
        {
            if (info.card != null)
            {
                nTotal += MC_BattleMaster.getDefense((int)info.card.DEF, info.castStatus);
            }
        }
        return nTotal;
    }
    /// <summary>
    /// Returns the min base value for eParam 0 and the max for any other eParam. SET_VALUE uses the
    /// skill's range, and SKILL_VALUE and DAMAGE use the card's last effect value or last damage
    /// taken. Stat bases come from the caster for skill types 1 and 11; otherwise they come from
    /// the target, through cEnemy for an enemy or from slot nTarget-1 for a card. Base types not
    /// listed give 0.
    /// </summary>
    public float getBaseParamater(int nIdx, L_TEMP_SKILL cLSkill, int eParam, MC_QuestDef.E_CHARA_TYPE eChara, int nTarget)
    {
        float fMinValue = 0;
        float fMaxValue = 0;
        float nResult;

        CardInfo infoCard = cardInfo[nIdx];

        switch ((MC_QuestDef.E_SKILL_PARAM_BASE_TYPE)cLSkill.BASE_PARAMATER)
        {
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SET_VALUE:
                fMinValue = cLSkill.VALUE_RANGE_MIN;
                fMaxValue = cLSkill.VALUE_RANGE_MAX;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_VALUE:
                fMinValue = infoCard.fSkillEffectValue;
                fMaxValue = infoCard.fSkillEffectValue;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DAMAGE:
                fMinValue = infoCard.nDamageValue;
                fMaxValue = infoCard.nDamageValue;
                break;
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DEF:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.ATK:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.MAX_HP:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP_GAP:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_TRIGGER:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT:
            case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT_GAP:
                if (cLSkill.SKILL_TYPE == 1 || cLSkill.SKILL_TYPE == 11)
                {
                    fMinValue = _getBaseParamater(nIdx, cLSkill);
                    fMaxValue = _getBaseParamater(nIdx, cLSkill);
                }
                else
                {
                    if (eChara == MC_QuestDef.E_CHARA_TYPE.ENEMY)
                    {
                        fMinValue = cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 0, eChara, nTarget);
                        fMaxValue = fMinValue;
                    }
                    else
                    {
                        fMinValue = _getBaseParamater(nTarget - 1, cLSkill);
                        fMaxValue = _getBaseParamater(nTarget - 1, cLSkill);
                    }
                }
                break;
        }
        nResult = (eParam == 0) ? fMinValue : fMaxValue;

        return nResult;
    }
    /// <summary>
    /// Returns the lowest slot that can be set on the circle now (WAIT, no cool time, not frozen,
    /// in the row), or -1. Empty slots are in NONE, so the state test fails before card is read.
    /// </summary>
    public int desendingOrderCard_setCard()
    {
        for (int i = 0; i < cardInfo.Count; i++)
        {
            if (cardInfo[i].eCardState == E_CARD_STATE.WAIT && cardInfo[i].card.TEMP_COOL_TIME <= 0 && cardInfo[i].card.EX_COOL_TIME <= 0
                && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, cardInfo[i].castStatus) == false && cardInfo[i].eAtkState == E_ATK_STATE.BACK)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Records when moves were paused, for resumptionCardMove.
    /// </summary>
    public void pauseCardMove()
    {
        fPauseTime = Time.time;
    }
    /// <summary>
    /// Shifts MOVE start times by the paused span: a pause at 10.0 s and a resume at 12.5 s add 2.5
    /// s, so each move continues where it stopped. fPauseTime 0 means not paused, so a resume
    /// without a pause does nothing.
    /// </summary>
    public void resumptionCardMove()
    {
        if (fPauseTime == 0)
        {
            return;
        }

        for (int i = 0; i < cardInfo.Count; i++)
        {
            if (cardInfo[i].eCardState == E_CARD_STATE.MOVE)
            {
                cardInfo[i].fMoveStartTime += Time.time - fPauseTime;
            }
        }
        fPauseTime = 0;
    }

    /// <summary>
    /// Tap handler on CardUnit. The slot comes from the digits of the parent's name, e.g.
    /// "BattleCardUnit_UGUI7" gives 7. Only a waiting, ready, unfrozen card in the row during the
    /// card-set phase is passed to the battle.
    /// </summary>
    public void onShortTap(GameObject go)
    {
        int nIdx = int.Parse(Regex.Replace(go.transform.parent.name, "[^0-9]", ""));

        if (cardInfo[nIdx].eCardState != E_CARD_STATE.WAIT || !cQuest.cBattle.isCardSetPhase() || 0 < cardInfo[nIdx].card.TEMP_COOL_TIME
            || 0 < cardInfo[nIdx].card.EX_COOL_TIME || MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, cardInfo[nIdx].castStatus) == true || cardInfo[nIdx].eAtkState != E_ATK_STATE.BACK)
        {
            return;
        }
        cQuest.cBattle.setCardIdx(nIdx);
    }

    /// <summary>
    /// A long tap during the card-set phase opens the card detail window and pauses the countdown.
    /// Attack and defence show the buffed value plus the change: ATT 100 buffed to 120 shows
    /// "(+20)", debuffed to 90 shows "(-10)" because the number carries its sign, and no change
    /// shows nothing.
    /// </summary>
    public void onLongTap(GameObject go)
    {
        int nIdx = int.Parse(Regex.Replace(go.transform.parent.name, "[^0-9]", ""));

        if (cardInfo[nIdx].eCardState != E_CARD_STATE.WAIT || !cQuest.cBattle.isCardSetPhase() || Singleton<MC_WindowMng>.getInstance.isDrawWindow())
        {
            return;
        }

        int baseAtk = MC_BattleMaster.getAttack((int)cardInfo[nIdx].card.ATT, cardInfo[nIdx].castStatus);
        int diffAtk = baseAtk - (int)cardInfo[nIdx].card.ATT;
        string strAddAtk = string.Format("({0}{1})", diffAtk < 0 ? string.Empty : "+", diffAtk);

        if (diffAtk == 0)
        {
            strAddAtk = string.Empty;
        }

        int baseDef = MC_BattleMaster.getDefense((int)cardInfo[nIdx].card.DEF, cardInfo[nIdx].castStatus);
        int diffDef = baseDef - (int)cardInfo[nIdx].card.DEF;
        string strAddDef = string.Format("({0}{1})", diffDef < 0 ? string.Empty : "+", diffDef);

        if (diffDef == 0)
        {
            strAddDef = string.Empty;
        }

        string strSkillName = string.Empty;
        string strSkillExplain = string.Empty;

        // The skill name and text come from the first entry in cardSkill.
        if (0 < cardInfo[nIdx].card.SKILL_ID && 0 < cardInfo[nIdx].card.SKILL_TRIGGER)
        {
            strSkillName = cardInfo[nIdx].cardSkill[0].SKILL_NAME;
            strSkillExplain = cardInfo[nIdx].cardSkill[0].SKILL_EXPLAIN;
        }
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add(MC_WindowMng.KEY_TITLE, cardInfo[nIdx].card.CARD_NAME);
        dict.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Battle_CardDetail", new string[] {
            baseAtk.ToString(),
            strAddAtk,
            baseDef.ToString(),
            strAddDef,
            cardInfo[nIdx].card.HP.ToString(),
            (cardInfo[nIdx].card.TEMP_COOL_TIME + cardInfo[nIdx].card.EX_COOL_TIME).ToString(),
            cardInfo[nIdx].card.SKILL_POINT.ToString(),
            cardInfo[nIdx].card.SKILL_TRIGGER.ToString(),
            strSkillName,
            strSkillExplain }));
        dict.Add(MC_WindowMng.KEY_C_BTN, "閉じる");
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_CardDetail", dict, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, new MC_WindowMng.OnButtonClick(this.onCardDetail), null);
        cQuest.cBattleCountDown.pause();
    }
    /// <summary>
    /// Closes window 0 when the button type is THREE; other button types do nothing here.
    /// </summary>
    public void onCardDetail(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        if (eBtnType == MC_WindowMng.E_BTN_TYPE.THREE)
        {
            Singleton<MC_WindowMng>.getInstance.closeWindow(0);
        }
    }
    #endregion
}
