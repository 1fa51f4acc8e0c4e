/*
 * Manages the quest's player and friend characters, both walking on the tile map and casting
 * skills in battle, and hands game effects to the shared Quest component. Each character gets an
 * id from a small pool, and every public method maps that id to its list position with
 * listEntry.IndexOf, so listEntry and listPlayer must stay in the same order. Movement methods
 * such as walkChara, skateChara and warpChara only set a state, start time and end points;
 * update() then advances each character every frame until it returns to WAIT. A skill runs as
 * usePlayerSkill or useFriendSkill, then a SKILL_CUTIN wait, then updateSkill stepping through the
 * skill's rows via _usePlayerSkill, which spawns battle effects with _charaAction as their
 * callback. The shared nActCount counter holds the next step back until every effect spawned so
 * far has been resolved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One instance holds every character; the timing fields are shared by all characters and are only
/// filled in by switchSpeed and switchBattleSpeed.
/// </summary>
public class MC_Character {
	/// <summary>
	/// Records whether a PlayerSkill came from an avatar item's primary or secondary skill slot;
	/// friend skills are always tagged PRIMARY.
	/// </summary>
	private enum E_AVATAR_ITEM_SKILL_IDX {
		PRIMARY,		
		SECONDARY,	
	}

	/// <summary>
	/// Per-character movement state read by update(); every movement state moves back to WAIT once
	/// its animation time has run out.
	/// </summary>
	public enum E_STATE {
		WAIT,			
		MOVE,			
		SKATE,			
		FRIEND_ENCOUNTER, 
		WARP_IN,		
		WARP_MOVE,		
		WARP_OUT_WAIT,	
		WARP_OUT,		
		GOAL,			
	}

	/// <summary>
	/// Per-character skill state read by updateSkill(): WAIT is idle, SKILL_CUTIN waits for the
	/// telop, SKILL runs the skill rows.
	/// </summary>
	public enum E_BATTLE_STATE {
		WAIT,			
		SKILL_CUTIN,	
		SKILL,			
	}

	/// <summary>
	/// Runtime data for one character; its position in listPlayer matches the position of its id in
	/// listEntry.
	/// </summary>
	private class Player {
		/// <summary>
		/// Id handed out by _createId and used as the key in every public method.
		/// </summary>
		public int					nId;					

		public E_STATE				eState;					
		public E_BATTLE_STATE		eBattleState;			
		
		/// <summary>
		/// Root object that is positioned on the map; goAvatar is its child and takes the hop
		/// offset and scale flips.
		/// </summary>
		public GameObject			goChara;				
		public GameObject			goAvatar;				
		/// <summary>
		/// Name balloon that exists only for friends not yet met (IS_MEET == 0).
		/// </summary>
		public GameObject 			goFriendName;			
		public MC_QuestDef.E_TARGET_TYPE 		eCharaType;				
		public MC_QuestDef.E_MOVE_DIR			eMove;					
		public MC_Avatar			cAvatar;				
		/// <summary>
		/// Tile coordinates; x and y are truncated to int when converted to world positions.
		/// </summary>
		public Vector3				vecTilePos;				
		/// <summary>
		/// Destination tile of the current move, copied into vecTilePos when the move finishes.
		/// </summary>
		public Vector3				vecTileNextPos;			
		public Vector3				vecWorldPos;			
		/// <summary>
		/// Local offset of goAvatar inside goChara, used for the vertical hop in MOVE and WARP_OUT.
		/// </summary>
		public Vector3				vecAvatarPos;			
		public Vector3				vecScale;				
		/// <summary>
		/// Scale the avatar had right after creation; flips and the warp shrink and regrow are all
		/// derived from it.
		/// </summary>
		public Vector3				vecScaleInit;			

		/// <summary>
		/// Time the current skill row was fired; updateSkill compares against it to pace the rows.
		/// </summary>
		public float				fMoveStartTime;			
		public int					nDbIdx;					
		/// <summary>
		/// Enemy indices hit by the current skill row; kept between repeated firings so a repeat
		/// attack reuses its targets while they all live.
		/// </summary>
		public List<int>			nAtkPoint;				
		public List<PlayerSkill>	listSkill;				
		/// <summary>
		/// Index into listSkill of the skill being cast.
		/// </summary>
		public int					nUseSkillIdx;			
		/// <summary>
		/// Index into that skill's listTempSkill of the row being played; the skill ends when it
		/// reaches the row count.
		/// </summary>
		public int					nUsedSkill;				
		public Vector3				vecMoveStartPos;		
		public Vector3				vecMoveEndPos;			
		public L_TEMP_FRIEND		cLTempFriend;			
		public L_USER_AVATAR 		cLUserAvatar;			
		/// <summary>
		/// Start time of the current movement state; WARP_IN sets it into the future to delay
		/// WARP_MOVE.
		/// </summary>
		public float				fAnimStartTime;			
		/// <summary>
		/// How many times the current row has fired so far; zero makes _usePlayerSkill pick fresh
		/// targets.
		/// </summary>
		public int					nFrequencyCount;		
		/// <summary>
		/// Base minimum and maximum from _getBaseParamater for the last resolved hit.
		/// </summary>
		public float				fBaseParamMin;			
		public float				fBaseParamMax;			
		/// <summary>
		/// Result of the last resolved hit; a later row whose base type is SKILL_VALUE uses it as
		/// its own base.
		/// </summary>
		public float				fSkillEffectValue;		
	}

	/// <summary>
	/// One castable skill: its use counter record (null for friend skills) and the ordered skill
	/// rows played one after another.
	/// </summary>
	private class PlayerSkill {
		public L_TEMP_BATTLE_SKILL				cLTempBattleSkill;		
		public E_AVATAR_ITEM_SKILL_IDX			nItemSkillIdx;			
		public List<L_TEMP_SKILL>				listTempSkill;			
	}

	/// <summary>
	/// Characters in creation order; indexed by the position of their id in listEntry.
	/// </summary>
	private List<Player>	listPlayer;		

	/// <summary>
	/// Ids in use, in the same order as listPlayer.
	/// </summary>
	private List<int>		listEntry;		
	/// <summary>
	/// Ids returned by _removeId, reused first in first out by _createId.
	/// </summary>
	private List<int>		listEnpty;		

	/// <summary>
	/// Found by name in the constructor; almost every game effect here goes through it.
	/// </summary>
	public Quest	cQuest;					
	/// <summary>
	/// True from the start of a skill until its last row finishes; read through isPlayerSkill.
	/// </summary>
	public bool		bUseSkill;				
	/// <summary>
	/// Id of the character whose skill window is open, so onSkillClick knows whose skill was
	/// pressed.
	/// </summary>
	public int		nSkillWindowId;			

	/// <summary>
	/// Initial avatar scale for the prefab loaded from Resources; V2 below is for the CharacterV2
	/// asset bundle avatar.
	/// </summary>
	private Vector3		SCALE_CHARA_INIT_V1 = new Vector3(0.59f, 0.59f, 0.05f);
	private Vector3		SCALE_CHARA_INIT_V2 = new Vector3(0.65f, 0.65f, 1.00f);

	/// <summary>
	/// Durations in seconds, set by switchSpeed as a base time divided by the speed factor; they
	/// are zero until switchSpeed has run.
	/// </summary>
	private float		fSpd_CharaMove;			
	private float		fSpd_CharaSkate;		

	private float		fSpd_WarpIn;			
	private float		fSpd_WarpOut;			
	private float		fSpd_WarpMove;			
	private float		fSpd_WarpOutWait;		
	private float		fSpd_WarpJump;			

	/// <summary>
	/// Seconds between skill row firings, set by switchBattleSpeed; the repeat value is used when a
	/// row's FREQUENCY is above 1.
	/// </summary>
	private float		fSpd_SkillNormal;		
	private float		fSpd_SkillRepeat;		

	/// <summary>
	/// Number of spawned effects whose _charaAction callback has not yet run; incremented per
	/// effect in _usePlayerSkill and decremented at the end of _charaAction.
	/// </summary>
	private int			nActCount;				


	//	Constructor
	public MC_Character() {
		listPlayer = new List<Player>();
		listEntry = new List<int>();
		listEnpty = new List<int>();

		// GameObject.Find returns null if no object named "Quest" exists, and the GetComponent
		// call would then throw, so the scene must already contain it.
		cQuest = GameObject.Find("Quest").GetComponent<Quest>();

	}

	//	Destructor
	~MC_Character() {
		listPlayer = null;
		listEntry = null;
		listEnpty = null;
	}


	/// <summary>
	/// Hands out the oldest freed id when one exists, otherwise the next number after the ids in
	/// use, and records it in listEntry. With ids 1, 2 and 3 in use and none freed, the result is
	/// 4.
	/// </summary>
	private int _createId() {
		int nNewId;

		if (listEnpty.Count == 0) {
			nNewId = listEntry.Count + 1;
		} else {
			nNewId = listEnpty[0];
			listEnpty.RemoveAt(0);
		}

		listEntry.Add(nNewId);
		return nNewId;
	}

	/// <summary>
	/// Removes the id from listEntry and queues it for reuse; the matching listPlayer entry is not
	/// touched here.
	/// </summary>
	private void _removeId(int nId) {
		listEntry.Remove(nId);
		listEnpty.Add(nId);
	}

	/// <summary>
	/// Turns one equipped avatar item into up to two PlayerSkill entries, one per skill slot with
	/// an id above 0. A slot is added only if its id, as a string, matches a SKILL_ID in the battle
	/// skill list; that record then holds the use count. Every L_TEMP_SKILL row with the same id
	/// and the item's level for that slot becomes a row of the skill, in list order, and
	/// updateSkill plays them one after another. If the item is null, nothing is added.
	/// </summary>
	private void _setAvatarItemSkill(Player player, L_USER_AVATAR_ITEM item, List<L_TEMP_SKILL> listSkill, List<L_TEMP_BATTLE_SKILL> cLTempBattleSkill) {
		if (item == null) {
			return;
		}

		int					nSkillId;
		int					i;
		PlayerSkill			cPlayerSkill;


		nSkillId = item.PRIMARY_SKILL_ID;
		if (0 < nSkillId) {
			// Linear search; when nothing matches, i ends equal to Count and the check below skips
			// the slot.
			for (i=0; i<cLTempBattleSkill.Count; i++) {
				if (nSkillId.ToString() == cLTempBattleSkill[i].SKILL_ID) {
					break;
				}
			}
			if (i < cLTempBattleSkill.Count) {
				cPlayerSkill = new PlayerSkill();
				cPlayerSkill.nItemSkillIdx = E_AVATAR_ITEM_SKILL_IDX.PRIMARY;
				cPlayerSkill.listTempSkill = new List<L_TEMP_SKILL>();
				cPlayerSkill.cLTempBattleSkill = cLTempBattleSkill[i];
				// A matching battle skill with no rows for this level still gets added, with an
				// empty row list.
				for(int j=0; j<listSkill.Count; j++) {
					if (nSkillId == listSkill[j].SKILL_ID && item.PRIMARY_SKILL_LV == listSkill[j].SKILL_LV) {
						cPlayerSkill.listTempSkill.Add(listSkill[j]);
					}
				}
				player.listSkill.Add(cPlayerSkill);
			}
		}

		// Same steps as the primary slot, using the secondary id and level.
		nSkillId = item.SECONDARY_SKILL_ID;
		if (0 < item.SECONDARY_SKILL_ID) {
			for (i=0; i<cLTempBattleSkill.Count; i++) {
				if (nSkillId.ToString() == cLTempBattleSkill[i].SKILL_ID) {
					break;
				}
			}
			if (i < cLTempBattleSkill.Count) {
				cPlayerSkill = new PlayerSkill();
				cPlayerSkill.nItemSkillIdx = E_AVATAR_ITEM_SKILL_IDX.SECONDARY;
				cPlayerSkill.listTempSkill = new List<L_TEMP_SKILL>();
				cPlayerSkill.cLTempBattleSkill = cLTempBattleSkill[i];
				for(int j=0; j<listSkill.Count; j++) {
					if (nSkillId == listSkill[j].SKILL_ID && item.SECONDARY_SKILL_LV == listSkill[j].SKILL_LV) {
						cPlayerSkill.listTempSkill.Add(listSkill[j]);
					}
				}
				player.listSkill.Add(cPlayerSkill);
			}
		}
	}

	/// <summary>
	/// Gives a friend at most one skill, made of every row matching the friend's skill id and
	/// level. cLTempBattleSkill stays null, so friend skills have no use count, and a zero id adds
	/// nothing.
	/// </summary>
	private void _setFriendItemSkill(Player player, int nFriendSkillId, int nFriendSkillLv, List<L_TEMP_SKILL> listSkill) {
		if (nFriendSkillId == 0) {
			return;
		}

		PlayerSkill			cPlayerSkill;

		cPlayerSkill = new PlayerSkill();
		cPlayerSkill.nItemSkillIdx = E_AVATAR_ITEM_SKILL_IDX.PRIMARY;
		cPlayerSkill.listTempSkill = new List<L_TEMP_SKILL>();
		cPlayerSkill.cLTempBattleSkill = null;
		for(int j=0; j<listSkill.Count; j++) {
			if (nFriendSkillId == listSkill[j].SKILL_ID && nFriendSkillLv == listSkill[j].SKILL_LV) {
				cPlayerSkill.listTempSkill.Add(listSkill[j]);
			}
		}

		player.listSkill.Add(cPlayerSkill);
	}

	/// <summary>
	/// Fires one skill row for a character: picks targets, then spawns one battle effect per target
	/// with _charaAction as its callback. Targets are picked again on the first firing
	/// (nFrequencyCount 0), or on a repeat firing when at least one earlier target is no longer
	/// alive; otherwise a repeat hits the same nAtkPoint. Each target listed by the row's
	/// TARGET_SET_ID in cQuest.dicTargetSetid decides whether enemies go to nAtkPoint, players go
	/// to targetError, or both. Every spawned effect increments nActCount.
	/// </summary>
	private void _usePlayerSkill(int nId, L_TEMP_SKILL cSkill) {
		int								i;
		bool							bAliveEnemy = false;
		Player							cPlayer;
		List<int>						targetError = new List<int>();
		List<int>						lisTarget;

		// IndexOf returns -1 for an unknown id, and indexing listPlayer with -1 throws.
		i = listEntry.IndexOf(nId);
		cPlayer = listPlayer[i];

		List<int> listTargetType = cQuest.dicTargetSetid[cSkill.TARGET_SET_ID];

		bAliveEnemy = false;
		if (cPlayer.nFrequencyCount == 0) {
			bAliveEnemy = true;
		} else {
			for(int j=0; j<cPlayer.nAtkPoint.Count; j++) {
				if (cQuest.cEnemy.isEnemyAlive(cPlayer.nAtkPoint[j]) == false) {
					bAliveEnemy = true;
					break;
				}
			}
		}
		if (bAliveEnemy == true) {
			cPlayer.nAtkPoint.Clear();
			for(int j=0; j<listTargetType.Count; j++){
				if (listTargetType[j] == (int)MC_QuestDef.E_TARGET_TYPE.CHARA_PLAYER_BATTLE_ENEMY_ATTACK) {
					// 敵＋敵から攻撃されている箇所
					lisTarget = cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)listTargetType[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.RANDOM);
					cPlayer.nAtkPoint.AddRange(lisTarget);

				} else if (listTargetType[j] == (int)MC_QuestDef.E_TARGET_TYPE.CHARA_PLAYER_BATTLE_ENEMY) {
					// 敵＋敵から攻撃されている箇所
					lisTarget = cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)listTargetType[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.RANDOM);
					cPlayer.nAtkPoint.AddRange(lisTarget);
					// プレイヤー
					lisTarget = cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)listTargetType[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
					targetError.AddRange(lisTarget);

				} else {
					// プレイヤー
					lisTarget = cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)listTargetType[j], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
					targetError.AddRange(lisTarget);

				}
			}
		}

		// Every effect starts from the fixed PlayerPoint object in the battle UI, not from the
		// character's map position.
		GameObject goDefaultPos = GameObject.Find("Battle_UI/PlayerArea/PlayerPoint");		
		Vector3 worldPos = goDefaultPos.transform.position;		

		// アタックエラー位置
		for(int j=0; j<targetError.Count; j++) {

			nActCount++;
			GameObject goEnemyAttack = null;

			// For skill types 1 and 11 the effect is also handed the object of the attack aimed at
			// the target.
			if (cSkill.SKILL_TYPE == 1 || cSkill.SKILL_TYPE == 11) {
				goEnemyAttack = cQuest.getEnemyAttack_toPlayerObj(targetError[j] + 1);
			}
			cQuest.cBattleEffect.create(cSkill.EFFECT_ID, worldPos, cQuest.getEnemyAttackPoint(targetError[j] + 1), i, MC_QuestDef.E_CHARA_TYPE.CARD, targetError[j] + 1, cSkill, false, (j<1), _charaAction, goEnemyAttack);

		}

		// 通常の対象
		for(int j=0; j<cPlayer.nAtkPoint.Count; j++) {
			nActCount++;
			GameObject goEnemyAttack = null;

			if (cSkill.SKILL_TYPE == 1 || cSkill.SKILL_TYPE == 11) {
				goEnemyAttack = cQuest.getTarget_BattleEnemyObj(cPlayer.nAtkPoint[j]);
			}
			cQuest.cBattleEffect.create(cSkill.EFFECT_ID, worldPos, cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, cPlayer.nAtkPoint[j]), i, MC_QuestDef.E_CHARA_TYPE.ENEMY, cPlayer.nAtkPoint[j], cSkill, false, (j<1), _charaAction, goEnemyAttack);
		}
	}

	/// <summary>
	/// Resolves a hit when a battle effect arrives: works out a value and applies it according to
	/// the row's SKILL_TYPE. The base min and max come from _getBaseParamater, are truncated to
	/// int, and a random value is drawn between them. Unless the row is fixed-value, the equipment
	/// and friend bonus from _addAvatarSkillParamater is added. The value is kept in
	/// fSkillEffectValue, which the damage and status branches overwrite with what was actually
	/// applied. The final nActCount decrement balances the increment made when the effect was
	/// spawned.
	/// </summary>
	private void _charaAction(int nCharaIdx, MC_QuestDef.E_CHARA_TYPE eTarget, int nTarget, L_TEMP_SKILL cLSkill = null, bool bCounter = false) {
		float						fValue;
		int							nAtkAttr;
		Player 						cPlayer = listPlayer[nCharaIdx];

		cPlayer.fBaseParamMin = _getBaseParamater( nCharaIdx, cLSkill, 0, eTarget, nTarget);
		cPlayer.fBaseParamMax = _getBaseParamater( nCharaIdx, cLSkill, 1, eTarget, nTarget);
		fValue = MC_BattleMaster.getRandom((int)cPlayer.fBaseParamMin, (int)cPlayer.fBaseParamMax);

		if (cLSkill.IS_FIXED_VALUE == 0) {
			// 魔法増加率(装備/ソーシャル)
			fValue += _addAvatarSkillParamater( nCharaIdx, cLSkill, fValue);
		}

		cPlayer.fSkillEffectValue = fValue;

		switch ((MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE) {
		case MC_QuestDef.E_SKILL.ATK:					// 攻撃
		case MC_QuestDef.E_SKILL.REPEAT_ATTACK:			// 連撃
			// Attribute type 99 is treated as attribute 0 in the damage calculation.
			nAtkAttr = cLSkill.ATTRIBUTE_TYPE == 99 ? 0 : cLSkill.ATTRIBUTE_TYPE;

			// Percentage rows scale the value by a random percent; a value of 200 with a roll of
			// 50 becomes 200 * 0.5 = 100.
			if (cLSkill.IS_PERCENTAGE == 1) {
				// 割合
				fValue *= (float)(MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX) / 100f);
			}

			// ダメージ計算
			if (cLSkill.IS_FIXED_VALUE == 0) {
				// 通常時
				cPlayer.fSkillEffectValue = _attackHit_normal(MC_QuestDef.E_ATK_TYPE.SKILL, nCharaIdx, nTarget, (int)fValue, nAtkAttr, cLSkill.IS_IGNORE_DEFENCE, false);

			} else {
				// 固定ダメージ時
				cPlayer.fSkillEffectValue = _attackHit_fixing(MC_QuestDef.E_ATK_TYPE.SKILL, nCharaIdx, nTarget, (int)fValue, nAtkAttr, cLSkill.IS_IGNORE_DEFENCE, false);
			}
			break;

		// Heal value is rounded up first; for a player target a percentage row rounds up again
		// after scaling, so 15 at 30% gives ceil(4.5) = 5.
		case MC_QuestDef.E_SKILL.HEAL:					// HP回復
			fValue = Mathf.CeilToInt(fValue);
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.CARD) {
				// プレイヤーにかける
				if (cLSkill.IS_PERCENTAGE == 1) {
					fValue = Mathf.CeilToInt(fValue * (MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX) / 100f));
				}
				// Player heal is applied with mode 1 and shown as a floating message at the
				// target's attack point.
				cQuest.hitRecoveryTile((int)fValue, 1);
				cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_HEART, (int)fValue), cQuest.getEnemyAttackPoint(nTarget),
                    MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.6f, 32,
                    0.4f, MC_QuestFryMess.E_FONT_COLOR.HEAL);

			} else {
				// 敵にかける
				cQuest.hitRecoveryTile((int)fValue, cLSkill.IS_PERCENTAGE == 0 ? 1 : 2);
			}
			break;

		// Cooldown increase, blocked with a guard effect when the target has ADD_COOLTIME_INVALID
		// cast on it.
		case MC_QuestDef.E_SKILL.PLUS_COOLTIME:			// (使用アバター)のクールタイムを増やす力
			fValue = Mathf.CeilToInt(fValue);
			cPlayer.fSkillEffectValue = fValue;
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				// 敵のクールタイムを増加させる
				if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID, cQuest.cEnemy.getCastStatus(cQuest.cBattle.nEncounterEnemyId, nTarget))) {
					cQuest.playEffectGuard(cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTarget), MC_QuestDef.FEY_MESS_COOLTIME);
				} else {
					cQuest.cEnemy.plusCoolTime_Enemy(nTarget, (int)fValue);
				}
			} else {
				// プレイヤーのクールタイムを増加
				if (MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID, cQuest.cQuestDeck.getCardCastStatus(nTarget - 1))) {
					cQuest.playEffectGuard(cQuest.cQuestDeck.getBattleCardWorldPos(nTarget - 1), MC_QuestDef.FEY_MESS_COOLTIME);
				} else {
					cQuest.cQuestDeck.plusCoolTime_Card(nTarget, (int)fValue);
				}
			}
			break;

		// Cooldown decrease is a negative amount passed to the same plus methods; no
		// ADD_COOLTIME_INVALID check is made on this path.
		case MC_QuestDef.E_SKILL.MINUS_COOLTIME:			// (使用アバター)のクールタイムを減らす力
			fValue = Mathf.CeilToInt(fValue);
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				// 敵のクールタイムを減少
				cQuest.cEnemy.plusCoolTime_Enemy(nTarget, (int)-fValue);
			} else {
				// プレイヤーのクールタイムを減少
				cQuest.cQuestDeck.plusCoolTime_Card(nTarget, (int)-fValue);
			}
			break;

		case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT:		// 対象のスキルポイントを増やす力
			fValue = Mathf.CeilToInt(fValue);
			cPlayer.fSkillEffectValue = fValue;
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				cQuest.cEnemy.plusSkillPoint_Enemy(nTarget, (int)fValue);
			} else {
				cQuest.cQuestDeck.plusSkillPoint_Card(nTarget, (int)fValue);
			}
			break;

		// Skill point loss likewise passes the negated, rounded-up amount to the plus methods.
		case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT:		// 対象のスキルポイント減らす力
			fValue = Mathf.CeilToInt(fValue);
			cPlayer.fSkillEffectValue = fValue;
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				cQuest.cEnemy.plusSkillPoint_Enemy(nTarget, (int)-fValue);
			} else {
				cQuest.cQuestDeck.plusSkillPoint_Card(nTarget, (int)-fValue);
			}
			break;

		case MC_QuestDef.E_SKILL.BUFF_RELEASE:			// 対象に掛かっているバフを解除する力
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				cQuest.cEnemy.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
			} else {
				cQuest.cQuestDeck.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
			}
			break;

		case MC_QuestDef.E_SKILL.DEBUFF_RELEASE:		// 対象に掛かっているデバフを解除する力
			if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				cQuest.cEnemy.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
			} else {
				cQuest.cQuestDeck.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
			}
			break;

		// Every status-type skill goes through MC_BattleMaster.addCastStatus, which gets
		// _addCastStatus to apply the status to an enemy or a card and returns the value stored as
		// the effect value.
		case MC_QuestDef.E_SKILL.BUFF:					// バフ
		case MC_QuestDef.E_SKILL.DEBUFF:				// デバフ
		case MC_QuestDef.E_SKILL.COUNTER_ATTACK:		// 対象から攻撃を受けた時に反撃する力
		case MC_QuestDef.E_SKILL.POISON:				// 対象に毒を与える力
		case MC_QuestDef.E_SKILL.DEADLY_POISON:			// 対象に猛毒を与える力
		case MC_QuestDef.E_SKILL.FREEZE:				// 対象に凍結を与える力
		case MC_QuestDef.E_SKILL.DARKNESS:				// 対象に暗黒を与える力
		case MC_QuestDef.E_SKILL.NOMAL_ATK_INVALID:		// 対象を通常攻撃から無敵にさせる
		case MC_QuestDef.E_SKILL.SKILL_ATK_INVALID:		// 対象を魔法攻撃から無敵にさせる
		case MC_QuestDef.E_SKILL.BUFF_INVALID:			// 対象をバフ攻撃から無敵にさせる
		case MC_QuestDef.E_SKILL.DEBUFF_INVALID:		// 対象をデバフ攻撃から無敵にさせる
		case MC_QuestDef.E_SKILL.FREEZE_INVALID:		// 対象をフリーズから無敵にさせる
		case MC_QuestDef.E_SKILL.ADD_COOLTIME_INVALID:	// 対象をアタッカーのスキルチャージから無敵にさせる
			// DURATION and NORMALIZE_PROBABILITY are text fields; int.Parse throws if either is
			// not a whole number.
			cPlayer.fSkillEffectValue = MC_BattleMaster.addCastStatus(eTarget, cQuest.cBattle.nEncounterEnemyId, nTarget, cLSkill.SKILL_GROWTH_ID, (int)cLSkill.SKILL_LV, (MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE, (MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE)cLSkill.TARGET_PARAMATER, fValue, cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX, cPlayer.fSkillEffectValue, cLSkill.IS_PERCENTAGE, int.Parse(cLSkill.DURATION), int.Parse(cLSkill.NORMALIZE_PROBABILITY), this._addCastStatus);
		break;
		}

		nActCount--;

	}

	//-------------------------------------------------------//
	// 魔法増加率(装備/ソーシャル)
	//-------------------------------------------------------//
	private float _addAvatarSkillParamater(int nIdx, L_TEMP_SKILL cLSkill, float fValue) {
		float					nResult = 0.0f;
		float					nTypeBuff = 0.0f;
		Player					cPlayer = listPlayer[nIdx];

		for(int i=0; i<cQuest.cLTempAvatarSkill.Count; i++) 
		{	
			var dat = cQuest.cLTempAvatarSkill[ i ];

			// 事前条件
			if( (cQuest.cLTempAvatarSkill[i].SCENE == 2) || (dat.TARGET_PARAMATER < 251) || (cQuest.isTargetSetId( dat.TARGET_SET_ID, (int)cPlayer.eCharaType ) == false) || (( dat.SKILL_TYPE != 32 ) && ( dat.SKILL_TYPE != 33 )) )
				continue;

			nTypeBuff = MC_BattleMaster.getAvatarSkillParamater_magical( fValue, cLSkill.TARGET_AMOUNT_TYPE, (MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE, MC_QuestDef.E_SCENE.BATTLE, dat );
			nResult += ( dat.SKILL_TYPE == 32 ) ? (nTypeBuff / 100f) : (-(nTypeBuff / 100f));
		}

		return nResult;
	}

	/// <summary>
	/// Returns the minimum (eParam 0) or maximum (any other eParam) base for a skill row, chosen by
	/// its BASE_PARAMATER. SET_VALUE takes the row's own range, SKILL_VALUE repeats the previous
	/// hit's result, and the stat-based types ask the enemy or deck for the target's stats. Card
	/// targets are converted to 0-based with nTarget - 1. A base type not listed here gives 0.
	/// </summary>
	private float _getBaseParamater(int nIdx, L_TEMP_SKILL cLSkill, int eParam, MC_QuestDef.E_CHARA_TYPE eChara, int nTarget) {
		float				nBaseMin = 0.0f;
		float				nBaseMax = 0.0f;
		Player 				cPlayer = listPlayer[nIdx];

		switch ((MC_QuestDef.E_SKILL_PARAM_BASE_TYPE)cLSkill.BASE_PARAMATER) {
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SET_VALUE:			
			// 指定値
			nBaseMin = cLSkill.VALUE_RANGE_MIN;
			nBaseMax = cLSkill.VALUE_RANGE_MAX;
			break;

		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_VALUE:			
			// 魔法値(魔法値による攻撃回復)
			nBaseMin = cPlayer.fSkillEffectValue;
			nBaseMax = cPlayer.fSkillEffectValue;
			break;

		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.ATK:					
			// ATK
			if (cLSkill.SKILL_TYPE == 1 || cLSkill.SKILL_TYPE == 11) {
				nBaseMin = nBaseMax = cQuest.cQuestDeck.getTotalAtk();
			} else {
				if (eChara == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
					nBaseMin = cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 0, eChara, nTarget);
					nBaseMax = cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 1, eChara, nTarget);
				} else {
					nBaseMin = cQuest.cQuestDeck.getBaseParamater(nTarget - 1, cLSkill, 0, eChara, nTarget);
					nBaseMax = cQuest.cQuestDeck.getBaseParamater(nTarget - 1, cLSkill, 1, eChara, nTarget);
				}
			}
			break;

		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DEF:					
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DAMAGE:				
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.MAX_HP:				
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP:					
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP_GAP:				
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_TRIGGER:			
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT:			
		case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT_GAP:		
			if (eChara == MC_QuestDef.E_CHARA_TYPE.ENEMY) {
				nBaseMin = cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 0, eChara, nTarget);
				nBaseMax = cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 1, eChara, nTarget);
			} else {
				nBaseMin = cQuest.cQuestDeck.getBaseParamater(nTarget - 1, cLSkill, 0, eChara, nTarget);
				nBaseMax = cQuest.cQuestDeck.getBaseParamater(nTarget - 1, cLSkill, 1, eChara, nTarget);
			}
			break;
		}

		float				nBaseValue;
		nBaseValue = (eParam == 0) ? nBaseMin : nBaseMax;
		return nBaseValue;
	}

	/// <summary>
	/// Computes skill damage against an enemy and applies it through cQuest.damageEnemy, returning
	/// the amount dealt. Defence is 0 when nIgnoreDefence is nonzero, and the attribute ratio
	/// compares the skill's attribute with the enemy's. The result is raised to at least 1 and then
	/// capped at cQuest.nMaxDamage; with a cap of 9999, 12000 becomes 9999 and -5 becomes 1.
	/// Because the cap is checked after the floor, a cap below 1 wins.
	/// </summary>
	private int _attackHit_normal(MC_QuestDef.E_ATK_TYPE eAtkType, int nAtkIdx, int nTargetIdx, int nAtk, int nDamageAttr, int nIgnoreDefence, bool bEnableCounter) {
		int				nDef;
		int				nDamage;
		float			fRatio = 1.0f;
		Player 			cPlayer = listPlayer[nAtkIdx];

		// DEF
		if (nIgnoreDefence == 0) {
			nDef = cQuest.getEnemyDefValue(nTargetIdx);
		} else {
			nDef = 0;
		}

		// 属性適正計算
		fRatio = cQuest.getAttribute_Ratio(nDamageAttr, cQuest.getEnemyAttributeType(nTargetIdx));

		// ダメージ計算
		nDamage = MC_BattleMaster.mathDamageValue(nAtk, nDef, 0.0f, false, fRatio);

		// 1以下は1に
		if (nDamage <= 0) {
			nDamage = 1;
		}

		// 最大ダメージ
		if (cQuest.nMaxDamage <= nDamage) {
			nDamage = cQuest.nMaxDamage;
		}

		cQuest.damageEnemy(nAtkIdx, nTargetIdx, nDamage, eAtkType, fRatio, bEnableCounter, true);
		return nDamage;

	}


	/// <summary>
	/// Fixed-value variant: it clamps the result to between 1 and nMaxDamage, applies it through
	/// damageEnemy and returns it. Unlike _attackHit_normal the attribute ratio stays at 1.0.
	/// </summary>
	private int _attackHit_fixing(MC_QuestDef.E_ATK_TYPE eAtkType, int nAtkIdx, int nTargetIdx, int nDamage, int nDamageAttr, int nIgnoreDefence, bool bEnableCounter) {
		int				nDef;
		int				nAtkHitDamage;
		float			fRatio = 1.0f;
		Player 			cPlayer = listPlayer[nAtkIdx];

		// DEF
		if (nIgnoreDefence == 0) {
			// Defence still applies here unless nIgnoreDefence is nonzero.
			nDef = cQuest.getEnemyDefValue(nTargetIdx);
		} else {
			nDef = 0;
		}

		nAtkHitDamage = MC_BattleMaster.mathDamageValue_fixing(nDamage, nDef, false, fRatio);

		// 1以下は1に
		if (nAtkHitDamage <= 0) {
			nAtkHitDamage = 1;
		}

		// 最大ダメージ
		if (cQuest.nMaxDamage <= nAtkHitDamage) {
			nAtkHitDamage = cQuest.nMaxDamage;
		}

		cQuest.damageEnemy(nAtkIdx, nTargetIdx, nAtkHitDamage, eAtkType, fRatio, bEnableCounter, true);
		return nAtkHitDamage;

	}

	/// <summary>
	/// Routes a cast status by CAST_CHARACTER: 2 goes to the enemy at nIdx, 1 to the card at nIdx,
	/// and any other value applies nothing and returns 0.
	/// </summary>
	private float _addCastStatus(int nIdx, L_TEMP_CAST_STATUS cLCastStatus, bool isSet = false) {
		int			nDefault;

		if (cLCastStatus.CAST_CHARACTER == 2) {
			nDefault = nIdx;
			return cQuest.cEnemy.addCastStatusEnemy(nDefault, cLCastStatus);
		}

		if (cLCastStatus.CAST_CHARACTER == 1) {
			nDefault = nIdx;
			return cQuest.cQuestDeck.addCastStatusCard(nDefault, cLCastStatus);
		}

		return 0;
	}

	/// <summary>
	/// Converts movement base times into durations for the given speed factor, e.g. a factor of 2
	/// gives 0.25 / 2 = 0.125 s per hop, and sets every avatar's animation speed to match. It must
	/// run before update() is relied on, since the durations start at zero.
	/// </summary>
	public void switchSpeed(float fSpeed) {
		fSpd_CharaMove = 0.25f / fSpeed;
		fSpd_CharaSkate = 0.3f / fSpeed;
		fSpd_WarpIn = 0.3f / fSpeed;
		fSpd_WarpOut = 0.1f / fSpeed;
		fSpd_WarpOutWait = 0.2f / fSpeed;
		fSpd_WarpMove = 0.7f / fSpeed;
		fSpd_WarpJump = 0.5f / fSpeed;

		for(int i=0; i<listPlayer.Count; i++) {
			Player player = listPlayer[i];
			if (player.cAvatar) {
				player.cAvatar.setAnimSpeed(fSpeed);
			}
		}
	}

	/// <summary>
	/// Same idea for skill row pacing: a factor of 2 gives 0.1 s between normal rows and 0.35 s
	/// between repeat rows.
	/// </summary>
	public void switchBattleSpeed(float fSpeed) {
		fSpd_SkillNormal = 0.2f / fSpeed;
		fSpd_SkillRepeat = 0.7f / fSpeed;
	}

	/// <summary>
	/// Creates a character at a tile, builds its avatar, attaches its skills and returns its id.
	/// cAvatar must be an L_TEMP_FRIEND for CHARA_FRIEND and an L_USER_AVATAR otherwise, or the
	/// cast throws. The Resources "Avatar_3" prefab with the V1 scale is used when the hair or
	/// clothes item has VERSION 0; otherwise the CharacterV2 bundle asset with the V2 scale and a
	/// per-character animator is used. Both the id and the player entry are appended, which keeps
	/// listEntry and listPlayer aligned.
	/// </summary>
	public int addChara(Vector3 vecStart, GameObject goParent, MC_QuestDef.E_TARGET_TYPE eChara, System.Object cAvatar, int nDBIdx, List<L_TEMP_SKILL> cSkill, List<L_TEMP_BATTLE_SKILL> cLTempBattleSkill) {
		Player					cPlayer = new Player();

		// ID作成
		cPlayer.nId = _createId();

		cPlayer.eState = E_STATE.WAIT;

		cPlayer.eCharaType = eChara;
		cPlayer.vecTilePos = vecStart;
		cPlayer.vecScale = Vector3.one;
		cPlayer.nDbIdx = nDBIdx;
		cPlayer.listSkill = new List<PlayerSkill>();
		cPlayer.nAtkPoint = new List<int>();

		cPlayer.goChara = GX_ugUtility.createGo("Player_" + cPlayer.nId, goParent);

		// アバター設定
		if (cPlayer.eCharaType == MC_QuestDef.E_TARGET_TYPE.CHARA_FRIEND) {
			cPlayer.cLTempFriend = (L_TEMP_FRIEND)cAvatar;
			// Friend item ids index the avatar item master directly; a missing key makes the
			// dictionary throw.
			if ((0 < cPlayer.cLTempFriend.HAIR_ID && MC_GameData.getInstance.dicM_AvatarItem[cPlayer.cLTempFriend.HAIR_ID.ToString()].VERSION == 0) || (0 < cPlayer.cLTempFriend.CLOTHE_ID && MC_GameData.getInstance.dicM_AvatarItem[cPlayer.cLTempFriend.CLOTHE_ID.ToString()].VERSION == 0)) {

				cPlayer.goAvatar = (GameObject)GameObject.Instantiate(ResourceMng.getInstance.load("Avatar_3", "Graphics/Common/Prefab/Character"));
				cPlayer.goAvatar.transform.SetParent(cPlayer.goChara.transform);
				ResourceMng.getInstance.unload("Avatar_3");

				cPlayer.cAvatar = cPlayer.goAvatar.GetComponent<MC_Avatar>();
				cPlayer.cAvatar.setup(cPlayer.cLTempFriend);

				cPlayer.goAvatar.transform.localScale = SCALE_CHARA_INIT_V1;

			} else {
				cPlayer.goAvatar = GameObject.Instantiate(AssetBundleMng.getInstance.getAssetBundle("common").LoadAsset<GameObject>("CharacterV2"));
				cPlayer.goAvatar.transform.SetParent(cPlayer.goChara.transform);

				// The V2 prefab gets an MC_AvatarV2 component if it lacks one, and is then read
				// back through GetComponent<MC_Avatar>.
				if (!cPlayer.goAvatar.GetComponent<MC_AvatarV2>()) {
					cPlayer.goAvatar.AddComponent<MC_AvatarV2>();
				}

				cPlayer.cAvatar = cPlayer.goAvatar.GetComponent<MC_Avatar>();
				cPlayer.cAvatar.setup(cPlayer.cLTempFriend);

				cPlayer.cAvatar.setAnimator(AssetBundleMng.getInstance.getAssetBundle("common").LoadAsset<RuntimeAnimatorController>(MC_Def.CHARA_NAME[int.Parse(cPlayer.cLTempFriend.CHARACTER_ID)] + "Anim_Ctrl"));

				cPlayer.goAvatar.transform.localScale = SCALE_CHARA_INIT_V2;
			}
		} else {
			cPlayer.cLUserAvatar = (L_USER_AVATAR)cAvatar;
			// A user's hair and clothes ids refer to owned items, which are first mapped to their
			// AVATAR_ITEM_ID before the VERSION lookup.
			if ((0 < cPlayer.cLUserAvatar.HAIR_ID && MC_GameData.getInstance.dicM_AvatarItem[MC_GameData.getInstance.dicL_UserAvatarItem[cPlayer.cLUserAvatar.HAIR_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0) || (0 < cPlayer.cLUserAvatar.CLOTHE_ID && MC_GameData.getInstance.dicM_AvatarItem[MC_GameData.getInstance.dicL_UserAvatarItem[cPlayer.cLUserAvatar.CLOTHE_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0)) {
				cPlayer.goAvatar = (GameObject)GameObject.Instantiate(ResourceMng.getInstance.load("Avatar_3", "Graphics/Common/Prefab/Character"));
				cPlayer.goAvatar.transform.SetParent(cPlayer.goChara.transform);
				ResourceMng.getInstance.unload("Avatar_3");

				cPlayer.cAvatar = cPlayer.goAvatar.GetComponent<MC_Avatar>();
				cPlayer.cAvatar.setup(cPlayer.cLUserAvatar);

				cPlayer.goAvatar.transform.localScale = SCALE_CHARA_INIT_V1;

			} else {
				cPlayer.goAvatar = GameObject.Instantiate(AssetBundleMng.getInstance.getAssetBundle("common").LoadAsset<GameObject>("CharacterV2"));
				cPlayer.goAvatar.transform.SetParent(cPlayer.goChara.transform);

				if (!cPlayer.goAvatar.GetComponent<MC_AvatarV2>()) {
					cPlayer.goAvatar.AddComponent<MC_AvatarV2>();
				}

				cPlayer.cAvatar = cPlayer.goAvatar.GetComponent<MC_Avatar>();
				cPlayer.cAvatar.setup(cPlayer.cLUserAvatar);

				cPlayer.cAvatar.setAnimator(AssetBundleMng.getInstance.getAssetBundle("common").LoadAsset<RuntimeAnimatorController>(MC_Def.CHARA_NAME[cPlayer.cLUserAvatar.CHARACTER_ID] + "Anim_Ctrl"));
				cPlayer.goAvatar.transform.localScale = SCALE_CHARA_INIT_V2;

			}
		}

		cPlayer.cAvatar.hideShadow();

		// The scale saved here is what walkChara and the warp states later flip and shrink from.
		cPlayer.vecScaleInit = cPlayer.goAvatar.transform.localScale;
		if (cPlayer.eCharaType == MC_QuestDef.E_TARGET_TYPE.CHARA_FRIEND) {
			Vector3		scale;

			// 左向きにスケール変更
			scale = cPlayer.vecScaleInit;
			// Friends face the other way by negating the x scale.
			scale.x = -cPlayer.vecScaleInit.x;
			cPlayer.goAvatar.transform.localScale = scale;

			// ソーシャル出会い前フレンドの名前を表示
			if (cPlayer.cLTempFriend.IS_MEET == 0) {
				cPlayer.goFriendName = (GameObject)GameObject.Instantiate(AssetBundleMng.getInstance.getAssetBundle("quest").LoadAsset("NameBalloon"));
				cPlayer.goFriendName.transform.SetParent(cPlayer.goChara.transform);
				cPlayer.goFriendName.transform.localPosition = new Vector3(0.0f, 3.2f, 0.0f);

				cPlayer.goFriendName.transform.Find("Balloon/Name").GetComponent<Text>().font = (Font)ResourceMng.getInstance.getResource("Font");

				if (MC_Master.isVarsion_enableDebug(MC_Master.E_VERSION.V_0_0_999)) {
					cPlayer.goFriendName.transform.Find("Balloon/Name").GetComponent<Text>().text = cPlayer.cLTempFriend.FRIEND_NAME + "(" + cPlayer.cLTempFriend.LV;
				} else {
					cPlayer.goFriendName.transform.Find("Balloon/Name").GetComponent<Text>().text = cPlayer.cLTempFriend.FRIEND_NAME;
				}

			} else {
				// Friends already met are hidden at creation; setActive skips them so they stay
				// hidden.
				cPlayer.goChara.SetActive(false);
			}
			_setFriendItemSkill(cPlayer, (int)cPlayer.cLTempFriend.SKILL_ID, (int)cPlayer.cLTempFriend.SKILL_LV, cSkill);

		} else {
			// User skills come from the right-hand item first, then the left, which fixes the
			// skill index order used by the skill window.
			_setAvatarItemSkill(cPlayer, cPlayer.cAvatar.getAvatarItem(MC_Avatar.E_ASSET_TYPE.ITEM_R), cSkill, cLTempBattleSkill);
			_setAvatarItemSkill(cPlayer, cPlayer.cAvatar.getAvatarItem(MC_Avatar.E_ASSET_TYPE.ITEM_L), cSkill, cLTempBattleSkill);
		}

		listPlayer.Add(cPlayer);

		// 位置更新
		setPos(cPlayer.nId);

		return cPlayer.nId;
	}

	/// <summary>
	/// Advances each character's movement state once per frame, using Time.time against
	/// fAnimStartTime divided by the state's duration. Each finished state snaps to its exact end
	/// values so rounding in the last frame leaves no gap.
	/// </summary>
	public void update() {
		for(int i=0; i<listPlayer.Count; i++) {
			Player 				player = listPlayer[i];
			switch(player.eState) {
				case E_STATE.WAIT:					//　待機
				break;

				case E_STATE.MOVE:					// 移動 ジャンプ
					float				fPer;
					float				fPer2;
					// Mathf.Lerp clamps its factor to 0..1, so a late frame cannot overshoot the
					// end position.
					fPer = (Time.time - player.fAnimStartTime) / fSpd_CharaMove;

					// 水平
					player.vecWorldPos.x = Mathf.Lerp(player.vecMoveStartPos.x, player.vecMoveEndPos.x, fPer);
					player.vecWorldPos.y = Mathf.Lerp(player.vecMoveStartPos.y, player.vecMoveEndPos.y, fPer);
					player.vecWorldPos.z = Mathf.Lerp(player.vecMoveStartPos.z, player.vecMoveEndPos.z, fPer);

					// 垂直
					player.vecAvatarPos.y = MC_Math.getBezPoint(0.0f, 1.5f, 0.0f, fPer);

					if (1.0f <= fPer) {
						player.vecWorldPos = player.vecMoveEndPos;
						player.vecAvatarPos = Vector3.zero;
						player.vecTilePos = player.vecTileNextPos;
						player.eState = E_STATE.WAIT;
					}

					player.goAvatar.transform.localPosition = player.vecAvatarPos;
					player.goChara.transform.localPosition = player.vecWorldPos;

				break;

				case E_STATE.SKATE:					// スライド移動
					fPer = (Time.time - player.fAnimStartTime) / fSpd_CharaSkate;
					player.vecWorldPos.x = Mathf.Lerp(player.vecMoveStartPos.x, player.vecMoveEndPos.x, fPer);
					player.vecWorldPos.y = Mathf.Lerp(player.vecMoveStartPos.y, player.vecMoveEndPos.y, fPer);
					player.vecWorldPos.z = Mathf.Lerp(player.vecMoveStartPos.z, player.vecMoveEndPos.z, fPer);

					if (1.0f <= fPer) {
						player.vecWorldPos = player.vecMoveEndPos;
						player.vecTilePos = player.vecTileNextPos;
						player.eState = E_STATE.WAIT;
					}

					player.goChara.transform.localPosition = player.vecWorldPos;
				break;

				case E_STATE.FRIEND_ENCOUNTER:		
					// Until the FriendEncounter animation is playing and complete, this returns
					// out of update() for the frame. Once done, the whole character object is
					// destroyed and cAvatar cleared, after which isWait reports true and setActive
					// does nothing.
					if (!player.cAvatar.isAnim("FriendEncounter") || (player.cAvatar.isAnim("FriendEncounter") && !player.cAvatar.isAnimComplete(string.Empty))) {
						return;
					}

					GameObject.Destroy(player.goChara);
					player.cAvatar = null;

					player.eState = E_STATE.WAIT;
				break;

				case E_STATE.WARP_IN:				// ワープ中心へ吸い込まれる
					fPer = (Time.time - player.fAnimStartTime) / fSpd_WarpIn;
					player.vecScale.x = MC_Math.getBezPoint(player.vecScaleInit.x, player.vecScaleInit.x, 0.0f, fPer);
					player.vecScale.y = MC_Math.getBezPoint(player.vecScaleInit.y, player.vecScaleInit.y, 0.0f, fPer);

					if (1.0f <= fPer) {
						player.vecScale.x = 0.0f;
						player.vecScale.y = 0.0f;
						// Starting the next state 0.2 s in the future makes WARP_MOVE's progress
						// negative at first, which holds the character hidden for that time.
						player.fAnimStartTime = Time.time + 0.2f;
						player.eState = E_STATE.WARP_MOVE;
					}

					player.cAvatar.setScale(player.vecScale);
				break;

				case E_STATE.WARP_MOVE:				// ワープ移動
					fPer = (Time.time - player.fAnimStartTime) / fSpd_WarpMove;
					if (fPer < 0.0f) {
						break;
					}
					// Eases the progress with a cosine: 0 gives (cos 180° + 1) / 2 = 0, 0.5 gives
					// 0.5, and 1 gives 1; Lerp's clamp keeps it at 1 past the end.
					fPer = (Mathf.Cos(Mathf.Lerp(180.0f, 0.0f, fPer) * Mathf.Deg2Rad) + 1.0f) * 0.5f;

					// 舞台現在位置から目標位置の垂直・水平位置を求める
					player.vecWorldPos.x = MC_Math.getBezPoint(player.vecMoveStartPos.x, player.vecMoveEndPos.x, player.vecMoveEndPos.x, fPer);
					player.vecWorldPos.y = MC_Math.getBezPoint(player.vecMoveStartPos.y, player.vecMoveEndPos.y, player.vecMoveEndPos.y, fPer);
					player.vecWorldPos.z = Mathf.Lerp(player.vecMoveStartPos.z, player.vecMoveEndPos.z, fPer);

					if (1.0f <= fPer) {
						// Arrival plays the damage animation and waits in WARP_OUT_WAIT before
						// reappearing.
						player.cAvatar.playAnim(MC_Avatar.E_ANIM.DAMAGE);
						player.vecWorldPos = player.vecMoveEndPos;
						player.vecTilePos = player.vecTileNextPos;
						player.fAnimStartTime = Time.time;
						player.eState = E_STATE.WARP_OUT_WAIT;
					}

					player.goChara.transform.localPosition = player.vecWorldPos;
				break;

				case E_STATE.WARP_OUT_WAIT:			// ワープ待機
					fPer2 = (Time.time - player.fAnimStartTime) / fSpd_WarpOutWait;
					if (1.0f <= fPer2) {
						player.fAnimStartTime = Time.time;
						player.eState = E_STATE.WARP_OUT;

						// ワープ先のギミックを動かす
						cQuest.cMap.playGimmickAction((int)player.vecTilePos.x, (int)player.vecTilePos.y);
					}
				break;

				case E_STATE.WARP_OUT:				// ワープ先から飛び出す
					// Two clocks run from the same start: scale grows back over fSpd_WarpOut while
					// the hop of height 3 lasts fSpd_WarpJump, and only the hop's end finishes the
					// warp.
					fPer2 = (Time.time - player.fAnimStartTime) / fSpd_WarpJump;
					fPer = (Time.time - player.fAnimStartTime) / fSpd_WarpOut;
					if (fPer2 < 0.0f) {
						break;
					}

					// 垂直
					player.vecScale.x = Mathf.Lerp(0.0f, player.vecScaleInit.x, fPer);
					player.vecScale.y = Mathf.Lerp(0.0f, player.vecScaleInit.y, fPer);
					player.vecAvatarPos.y = MC_Math.getBezPoint(0.0f, 3.0f, 0.0f, fPer2);

					if (1.0f <= fPer2) {
						player.vecScale.x = player.vecScaleInit.x;
						player.vecScale.y = player.vecScaleInit.y;
						player.vecWorldPos = player.vecMoveEndPos;
						player.eState = E_STATE.WAIT;
					}

					player.goAvatar.transform.localPosition = player.vecAvatarPos;
					player.goChara.transform.localPosition = player.vecWorldPos;
					player.cAvatar.setScale(player.vecScale);
				break;
			}
		}
	}

	/// <summary>
	/// Drives each character's skill state. SKILL_CUTIN waits for the telop to finish, then fires
	/// the first row. In SKILL a row advances only once its interval has passed and nActCount is 0,
	/// meaning all earlier effects are resolved. A row with FREQUENCY 3 fires three times (count 1,
	/// 2, 3, then the next row), and stops early once no enemy is alive. After the last row the
	/// character returns to WAIT and the use is recorded.
	/// </summary>
	public void updateSkill() {
		if (listPlayer == null || listPlayer.Count == 0) {
			return;
		}

		for(int i=0; i<listPlayer.Count; i++) {
			Player 				cPlayer = listPlayer[i];
			if (cPlayer == null) {
				continue;
			}

			switch(cPlayer.eBattleState) {
			case E_BATTLE_STATE.WAIT:						
				break;

			case E_BATTLE_STATE.SKILL_CUTIN:				
				if (!cQuest.cTelop.isAnimComplete()) {
					break;
				}
				cPlayer.fMoveStartTime = Time.time;
				cPlayer.nFrequencyCount = 0;
				cPlayer.eBattleState = E_BATTLE_STATE.SKILL;
				_usePlayerSkill(cPlayer.nId, cPlayer.listSkill[cPlayer.nUseSkillIdx].listTempSkill[cPlayer.nUsedSkill]);
				break;

			case E_BATTLE_STATE.SKILL:						
				float			fPer;
				if (1 < int.Parse(cPlayer.listSkill[cPlayer.nUseSkillIdx].listTempSkill[cPlayer.nUsedSkill].FREQUENCY)) {
					fPer = (Time.time - cPlayer.fMoveStartTime) / fSpd_SkillRepeat;
				} else {
					fPer = (Time.time - cPlayer.fMoveStartTime) / fSpd_SkillNormal;
				}

				// nActCount is shared by all characters, so any effect still in flight holds every
				// caster back.
				if (0 == nActCount && 1.0f <= fPer) {
					if (1 < int.Parse(cPlayer.listSkill[cPlayer.nUseSkillIdx].listTempSkill[cPlayer.nUsedSkill].FREQUENCY)) {
						cPlayer.nFrequencyCount++;

						if (cQuest.getEnemyAliveCount() == 0 || int.Parse(cPlayer.listSkill[cPlayer.nUseSkillIdx].listTempSkill[cPlayer.nUsedSkill].FREQUENCY) <= cPlayer.nFrequencyCount) {
							cPlayer.nFrequencyCount = 0;
							cPlayer.nUsedSkill++;
						}
					} else {
						cPlayer.nUsedSkill++;
					}


					if (cPlayer.listSkill[cPlayer.nUseSkillIdx].listTempSkill.Count <= cPlayer.nUsedSkill) {
						// スキル完了
						bUseSkill = false;
						cPlayer.eBattleState = E_BATTLE_STATE.WAIT;

						if (cPlayer.eCharaType == MC_QuestDef.E_TARGET_TYPE.CHARA_FRIEND) {
							// スキル使用済み
							cPlayer.cLTempFriend.IS_EXEC = 1;
						}
						else{
							// 回数チェックはデバック時でもチェックする
							if(MC_Master.isVarsion_enableDebug() == false || (MC_Master.isVarsion_enableDebug() == true && cQuest.bDebugMode[5] == false) ){
								// 残り回数を減らす
								cPlayer.listSkill[cPlayer.nUseSkillIdx].cLTempBattleSkill.COUNT++;
							}
						}

					} else {
						// 次のスキルへ
						cPlayer.fMoveStartTime = Time.time;
						// This also fires a repeat of the same row when the frequency count has
						// not been reached, since nUsedSkill did not change.
						_usePlayerSkill(cPlayer.nId, cPlayer.listSkill[cPlayer.nUseSkillIdx].listTempSkill[cPlayer.nUsedSkill]);
					}
				}
				break;
			}
		}
	}

	public bool isLoadComplete(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);

		return listPlayer[i].cAvatar.isLoadComplete();
	}

	/// <summary>
	/// Places the character's root object at its tile's world position, pulled 0.8 back in z for
	/// CHARA_PLAYER and 0.7 for other types. vecWorldPos keeps the unshifted position.
	/// </summary>
	public void setPos(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);
		listPlayer[i].vecWorldPos = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTilePos.x, (int)listPlayer[i].vecTilePos.y);

		Vector3				vecTmp = listPlayer[i].vecWorldPos;
		if (listPlayer[i].eCharaType == MC_QuestDef.E_TARGET_TYPE.CHARA_PLAYER) {
			vecTmp.z = listPlayer[i].vecWorldPos.z - 0.8f;
		} else {
			vecTmp.z = listPlayer[i].vecWorldPos.z - 0.7f;
		}
		listPlayer[i].goChara.transform.localPosition = vecTmp;
	}

	public void setPos(int nId, Vector3 vecTilePos) {
		int					i;
		i = listEntry.IndexOf(nId);
		listPlayer[i].vecTilePos = vecTilePos;
		setPos(nId);
	}

	public Vector3 getTilePos(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);
		return listPlayer[i].vecTilePos;
	}

	public Vector3 getWorldPos(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);
		return listPlayer[i].vecWorldPos;
	}

	/// <summary>
	/// Starts a hop to vecEndPos. Start and end are world positions of the current and target tiles
	/// with z lowered by 0.8. vecTilePos changes only when update() finishes the move. R_UP and
	/// R_DOWN keep the saved x scale and every other direction negates it, while the current z
	/// scale is kept.
	/// </summary>
	public void walkChara(int nId, MC_QuestDef.E_MOVE_DIR eMove, Vector3 vecEndPos) {
		int					i;
		i = listEntry.IndexOf(nId);

		listPlayer[i].eMove = eMove;
		listPlayer[i].eState = E_STATE.MOVE;
		listPlayer[i].fAnimStartTime = Time.time;

		// 画面位置
		Vector3 vecTmp = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTilePos.x, (int)listPlayer[i].vecTilePos.y);

		vecTmp.z -= 0.8f;
		listPlayer[i].vecMoveStartPos = vecTmp;

		listPlayer[i].vecTileNextPos = vecEndPos;

		vecTmp = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTileNextPos.x, (int)listPlayer[i].vecTileNextPos.y);
		vecTmp.z -= 0.8f;
		listPlayer[i].vecMoveEndPos = vecTmp;

		listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.JUMP);

		Vector3		scale = listPlayer[i].vecScaleInit;
		if (eMove == MC_QuestDef.E_MOVE_DIR.R_UP || eMove == MC_QuestDef.E_MOVE_DIR.R_DOWN) {
			// 右移動の場合はそのまま
		} else {
			// 左移動はスケール
			scale.x = -listPlayer[i].vecScaleInit.x;
		}

		scale.z = listPlayer[i].goAvatar.transform.localScale.z;
		listPlayer[i].goAvatar.transform.localScale = scale;

	}


	/// <summary>
	/// Starts a slide to vecEndPos with the same start and end setup as walkChara, but with no hop
	/// and no direction flip.
	/// </summary>
	public void skateChara(int nId, MC_QuestDef.E_MOVE_DIR eMove, Vector3 vecEndPos) {
		int					i;
		i = listEntry.IndexOf(nId);

		listPlayer[i].eMove = eMove;
		listPlayer[i].eState = E_STATE.SKATE;
		listPlayer[i].fAnimStartTime = Time.time;

		// 画面位置
		Vector3 vecTmp = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTilePos.x, (int)listPlayer[i].vecTilePos.y);
		vecTmp.z -= 0.8f;
		listPlayer[i].vecMoveStartPos = vecTmp;

		listPlayer[i].vecTileNextPos = vecEndPos;

		vecTmp = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTileNextPos.x, (int)listPlayer[i].vecTileNextPos.y);
		vecTmp.z -= 0.8f;
		listPlayer[i].vecMoveEndPos = vecTmp;

		listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.SKATE);
	}

	
	/// <summary>
	/// Sets up the warp start and end the same way, then leaves the shrink, move, wait and regrow
	/// sequence to update().
	/// </summary>
	public void warpChara(int nId, Vector3 vecEndPos) {
		int					i;
		i = listEntry.IndexOf(nId);

		listPlayer[i].eState = E_STATE.WARP_IN;
		listPlayer[i].fAnimStartTime = Time.time;

		// 画面位置
		Vector3 vecTmp = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTilePos.x, (int)listPlayer[i].vecTilePos.y);
		vecTmp.z -= 0.8f;
		listPlayer[i].vecMoveStartPos = vecTmp;

		listPlayer[i].vecTileNextPos = vecEndPos;

		vecTmp = MC_Map.getWorldPos_fromTilePos((int)listPlayer[i].vecTileNextPos.x, (int)listPlayer[i].vecTileNextPos.y);
		vecTmp.z -= 0.8f;
		listPlayer[i].vecMoveEndPos = vecTmp;

	}

	/// <summary>
	/// Plays the avatar's reaction to the tile it landed on; tile types not listed, or listed
	/// without a call, cause no reaction. The reverse-start tile also sets cQuest.bReversal.
	/// </summary>
	public void playAction_forTile(int nId, MC_Map.E_TYPE eTileType) {
		int						i;
		i = listEntry.IndexOf(nId);

		switch(eTileType) {
			case MC_Map.E_TYPE.ENPTY:		//　移動できるブロックなし
			case MC_Map.E_TYPE.GROUND:		//　地面 【ノーマル】
				break;
			case MC_Map.E_TYPE.START:		// スタート場所
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.QUEST_START);
				break;
			case MC_Map.E_TYPE.GOAL:		// ゴール場所
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.QUEST_GOAL);
				break;
			case MC_Map.E_TYPE.COIN:		// 特殊アイテム
				break;
			case MC_Map.E_TYPE.TREASURE:	// 宝箱
				break;
			case MC_Map.E_TYPE.NOTE:		// 本
				break;
			case MC_Map.E_TYPE.ENEMY:		// 敵
				break;
			case MC_Map.E_TYPE.FRIEND:		// フレンド
				break;
			case MC_Map.E_TYPE.OBSTACLE:	// 障害物
				break;
			case MC_Map.E_TYPE.SIGNBOARD:	// 看板
				break;
			case MC_Map.E_TYPE.REVARSE:		//	リバーススタート　ダーク系
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.REVERSE);
				cQuest.bReversal = true;
				break;
			case MC_Map.E_TYPE.MOVE_U:		// ↑
				break;
			case MC_Map.E_TYPE.MOVE_D:		// ↓
				break;
			case MC_Map.E_TYPE.DAMAGE_S:	// ダメージ　緑
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.DAMAGE);
				break;
			case MC_Map.E_TYPE.DAMAGE_L:	// ダメージ　赤
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.DAMAGE);
				break;
			case MC_Map.E_TYPE.DAMAGE_EFFECT:	// ダメージ　白
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.DAMAGE);
				break;
			case MC_Map.E_TYPE.JUMP_U:		// ↑
				break;
			case MC_Map.E_TYPE.JUMP_D:		// ↓
				break;
			case MC_Map.E_TYPE.WARP_I:		// ワープ場所（IN）
				break;
			case MC_Map.E_TYPE.WARP_O:		// ワープ場所（OUT）
				break;
			case MC_Map.E_TYPE.RECOVERY:	// 回復ブロック
				listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.RECOVERY);
				break;
		}
	}

	public void setAnim(int nId, MC_Avatar.E_ANIM eAnim) {
		int					i;
		i = listEntry.IndexOf(nId);
		// The enum is turned into an animation name through MC_Avatar.ANIM_NAME before playing.
		listPlayer[i].cAvatar.playAnim(MC_Avatar.ANIM_NAME[(int)eAnim]);
	}

	public void setAnim(int nId, string sAnim) {
		int					i;
		i = listEntry.IndexOf(nId);
		listPlayer[i].cAvatar.playAnim(sAnim);
	}

	public void setAnim_fixed(int nId, MC_Avatar.E_ANIM eAnim) {
		int					i;
		i = listEntry.IndexOf(nId);
		listPlayer[i].cAvatar.playAnim_fixed(eAnim, true);
	}

	/// <summary>
	/// Starts the friend encounter animation, moves the object 2 units lower in z and hides the
	/// name balloon; update() later destroys the object.
	/// </summary>
	public void playAnim_FriendEncounter(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);
		listPlayer[i].eState = E_STATE.FRIEND_ENCOUNTER;

		listPlayer[i].cAvatar.playAnim(MC_Avatar.E_ANIM.FRIEND_ENCOUNTER);

		Vector3		pos = listPlayer[i].goChara.transform.position;
		pos.z += -2.0f;
		listPlayer[i].goChara.transform.position = pos;

		// 名前フキダシ消去
		if (listPlayer[i].goFriendName) {
			listPlayer[i].goFriendName.SetActive(false);
		}
	}

	/// <summary>
	/// True when the character has no avatar or its object is inactive in the hierarchy; otherwise
	/// it must be in WAIT and the avatar standing.
	/// </summary>
	public bool isWait(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);

		if (null == listPlayer[i].cAvatar || !listPlayer[i].goChara.activeInHierarchy) {
			return true;
		}

		return (listPlayer[i].eState == E_STATE.WAIT) && (listPlayer[i].cAvatar.isStand());
	}

	public bool isGoalAnimComplete(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);

		return (listPlayer[i].eState == E_STATE.WAIT) && (listPlayer[i].cAvatar.isAnimComplete(string.Empty));
	}

	/// <summary>
	/// Does nothing for a character without an avatar or for a friend already met, so those keep
	/// their current visibility.
	/// </summary>
	public void setActive(int nId, bool bActive) {
		int					i;
		i = listEntry.IndexOf(nId);

		// 非表示条件
		if (null == listPlayer[i].cAvatar || (listPlayer[i].cLTempFriend != null && listPlayer[i].cLTempFriend.IS_MEET == 1)) {
			return;
		}

		listPlayer[i].goChara.SetActive(bActive);
	}

	public int getDbIdx(int nId) {
		int					i;
		i = listEntry.IndexOf(nId);

		return listPlayer[i].nDbIdx;
	}

	/// <summary>
	/// One entry per skill in index order; friend entries are null because friend skills have no
	/// battle skill record.
	/// </summary>
	public List<L_TEMP_BATTLE_SKILL> getBattleSkill(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);
		List<L_TEMP_BATTLE_SKILL>	lLisTempBattleSkill = new List<L_TEMP_BATTLE_SKILL>();

		for(int j=0; j<listPlayer[i].listSkill.Count; j++) {
			lLisTempBattleSkill.Add(listPlayer[i].listSkill[j].cLTempBattleSkill);
		}

		return lLisTempBattleSkill;
	}

	/// <summary>
	/// True while uses remain, e.g. COUNT 2 and COUNT_TOTAL 3 leaves one use.
	/// </summary>
	public bool isHoldingSkill(int nId, int nSkillIdx) {
		int							i;
		i = listEntry.IndexOf(nId);

		return (listPlayer[i].listSkill[nSkillIdx].cLTempBattleSkill.COUNT < listPlayer[i].listSkill[nSkillIdx].cLTempBattleSkill.COUNT_TOTAL);
	}

	public bool isPlayerSkill() {
		return bUseSkill;
	}

	/// <summary>
	/// Starts a user skill by index. The selection and targets are reset before
	/// cBattle.usePlayerSkill() is asked, so they change even when the skill is then refused. On
	/// success the cut-in telop shows the first row's name and updateSkill takes over.
	/// </summary>
	public void usePlayerSkill(int nId, int nIdx) {
		int							i;
		i = listEntry.IndexOf(nId);

		Debug.Log("Use Skill : " + nIdx);

		listPlayer[i].nUseSkillIdx = nIdx;
		listPlayer[i].nUsedSkill = 0;
		listPlayer[i].nAtkPoint.Clear();

		// スキル使うのに条件を満たしていない場合は使用しない
		if (!cQuest.cBattle.usePlayerSkill()) {
			return;
		}
		bUseSkill = true;

		listPlayer[i].eBattleState = E_BATTLE_STATE.SKILL_CUTIN;
		cQuest.playTelop(MC_Telop.E_TELOP.BATTLE_MAGICAL_SKILL, listPlayer[i].listSkill[nIdx].listTempSkill[0].SKILL_NAME);

		// SE
		cQuest.playBattleSE(MC_QuestDef.E_BATTLE_SE.S_MAGICAL_SKILL);

	}

	/// <summary>
	/// Starts the friend's only skill without the battle-side check made for user skills.
	/// </summary>
	public void useFriendSkill(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);

		bUseSkill = true;
		listPlayer[i].nUseSkillIdx = 0;
		listPlayer[i].nUsedSkill = 0;
		listPlayer[i].nAtkPoint.Clear();

		listPlayer[i].eBattleState = E_BATTLE_STATE.SKILL_CUTIN;
		cQuest.playTelop(MC_Telop.E_TELOP.BATTLE_FRIEND_SKILL, listPlayer[i].listSkill[0].listTempSkill[0].SKILL_NAME);

	}
	
	public bool isUseSkill_player(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);

		return (0 < listPlayer[i].listSkill.Count);
	}
	
	public bool isUseSkill_friend(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);

		// The early exit matters: with a zero SKILL_ID the friend has no skill entry, and
		// listSkill[0] below would throw.
		if (listPlayer[i].cLTempFriend.SKILL_ID == 0.0f) {
			return false;
		}
		return (	0.0f < listPlayer[i].cLTempFriend.SKILL_ID
			&&		listPlayer[i].cLTempFriend.IS_MEET == 1
			&& 		listPlayer[i].cLTempFriend.IS_EXEC == 0
			&& 	(null != listPlayer[i].listSkill && null != listPlayer[i].listSkill[0]));
	}
	
	/// <summary>
	/// Restores every skill's full use count by setting COUNT back to 0.
	/// </summary>
	public void continueChara(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);

		if (listPlayer[i].listSkill.Count == 0) {
			return;
		}

		for(int j=0; j<listPlayer[i].listSkill.Count; j++) {
			listPlayer[i].listSkill[j].cLTempBattleSkill.COUNT = 0;
		}

	}

	/// <summary>
	/// Marks a met friend's skill as already used, so isUseSkill_friend returns false for it.
	/// </summary>
	public void continueFriend(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);

		// ソーシャルが出会い後の条件
		if (listPlayer[i].cLTempFriend.IS_MEET == 1) {
			listPlayer[i].cLTempFriend.IS_EXEC = 1;
		}
	}

	/// <summary>
	/// Opens the skill choice window with one set of numbered keys per skill: name, remaining uses
	/// (COUNT_TOTAL - COUNT, e.g. 3 - 1 = 2), total uses and a "1" or "0" usable flag. The caster's
	/// id is saved so onSkillClick can find them.
	/// </summary>
	public void openWindow_MagicalSkill(int nId) {
		int							i;
		i = listEntry.IndexOf(nId);
		Player						cPlayer = listPlayer[i];

		nSkillWindowId = nId;

		Dictionary<string, string> w = new Dictionary<string, string>();	
		w.Add("SkillNum", cPlayer.listSkill.Count.ToString());
		for(int j=0; j<cPlayer.listSkill.Count; j++) {
			w.Add("SkillName_" + j, cPlayer.listSkill[j].listTempSkill[0].SKILL_NAME);
			w.Add("SkillCount_" + j, (cPlayer.listSkill[j].cLTempBattleSkill.COUNT_TOTAL - cPlayer.listSkill[j].cLTempBattleSkill.COUNT).ToString());
			w.Add("SkillCountTotal_" + j, cPlayer.listSkill[j].cLTempBattleSkill.COUNT_TOTAL.ToString());
			w.Add("SkillUse_" + j, (cPlayer.listSkill[j].cLTempBattleSkill.COUNT < cPlayer.listSkill[j].cLTempBattleSkill.COUNT_TOTAL) ? "1" : "0");
		}	
		MC_WindowMng.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_MagicalSkill", "Graphics/Battle/Prefab/", w, onSkillClick);

	}

	public void onSkillClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType) {
		int							j;
		j = listEntry.IndexOf(nSkillWindowId);
		int							nSkillIdx;
		Player						cPlayer = listPlayer[j];

		// The skill index is every digit in the button's name joined together, so "Btn_2" gives 2;
		// a name with no digits makes int.Parse throw.
		nSkillIdx = int.Parse(System.Text.RegularExpressions.Regex.Replace(go.name, @"[^0-9]", string.Empty));

		// Presses are ignored while that character is already casting.
		if (cPlayer.eBattleState != E_BATTLE_STATE.WAIT) {
			return;
		}

		// Button ONE closes the window and casts if uses remain; button TWO opens a detail window
		// with the skill's explanation and remaining uses.
		if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE) {
			if (cPlayer.listSkill[nSkillIdx].cLTempBattleSkill.COUNT_TOTAL <= cPlayer.listSkill[nSkillIdx].cLTempBattleSkill.COUNT) {
				return;
			}

			MC_WindowMng.getInstance.closeWindow(0);
			usePlayerSkill(nSkillWindowId, nSkillIdx);

		} else if(eBtnType == MC_WindowMng.E_BTN_TYPE.TWO) {

			Dictionary<string, string>	w = new Dictionary<string, string>();
			w.Add(MC_WindowMng.KEY_TITLE, cPlayer.listSkill[nSkillIdx].listTempSkill[0].SKILL_NAME);
			w.Add(MC_WindowMng.KEY_MESSAGE, string.Format("{0}\n\n残り使用回数：{1}回", cPlayer.listSkill[nSkillIdx].listTempSkill[0].SKILL_EXPLAIN, cPlayer.listSkill[nSkillIdx].cLTempBattleSkill.COUNT_TOTAL - cPlayer.listSkill[nSkillIdx].cLTempBattleSkill.COUNT));
			w.Add(MC_WindowMng.KEY_C_BTN, "閉じる");

			MC_WindowMng.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.ADD, "Win_SkillDetile", w, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, onSkillDetileClose);

		}
	}

	public void onSkillDetileClose(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType) {

		// Closes the detail window by the id of the window it was opened from.
		MC_WindowMng.getInstance.closeWindow(go.GetComponent<MC_WinBase>().getPrevWindowId());

	}


}
