/*
 * Implements four tile gimmicks for the quest map: a skill tile, a start tile, a switch tile and a
 * warp entry tile. Each setup override runs the base setup, looks up its own row in a quest table
 * by the tile index, and builds a visual gimmick object from an asset bundle under the tile.
 * playGimmick is what runs when the tile is triggered. The skill tile applies each skill row to
 * targets, adds up damage and healing, then plays an effect, a sound and a floating label. The
 * switch and warp tiles read and write their table rows on the shared Quest object, so other quest
 * code sees their state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スキルマス
/// </summary>
public class MC_TileSkill : MC_TileBase
{
	/// <summary>
	/// Skill rows for this floor's skill and level, loaded in setup. When it is null, playGimmick
	/// shows the failure label and applies no effect.
	/// </summary>
	private List<L_TEMP_SKILL>				listTempSkill	= null;
	/// <summary>
	/// Floor-skill row whose SKILL_FLOOR_ID matches this tile's index. It stays null when setup
	/// finds no match, and playGimmick then only logs.
	/// </summary>
	private L_TEMP_SKILL_FLOOR				cLMapSkill		= null;
	/// <summary>
	/// Running total of the damage dealt and the healing given to cards during one playGimmick
	/// call. It is reset to zero at the start of each call.
	/// </summary>
	private float							fSkillValueTotal;
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// スキルを使用する プレイヤー／敵が対象
	/// </summary>
	private void _useSkill(L_TEMP_SKILL cSkill)
	{
		// Targets are collected into separate player and enemy lists first, and effects are
		// applied only after all target types are resolved. The lists are not deduplicated, so a
		// character returned for two target types is hit twice.
		List<int>			listPlayerList	= new List<int>();
		List<int>			listEnemyList	= new List<int>();
		List<int>			tmpTargetList	= new List<int>();

		// The dictionary indexer throws KeyNotFoundException if the skill's TARGET_SET_ID has no
		// entry.
		List<int>			tmpTargetSet	= cQuest.dicTargetSetid[cSkill.TARGET_SET_ID];
		for (int i = 0; i < tmpTargetSet.Count; i++)
		{
			// 宝箱
			if (tmpTargetSet[i] == (int)MC_QuestDef.E_TARGET_TYPE.TREASURE)
			{
				// Treasure-type targets are looked up on the enemy side with the WEIGHT search
				// mode, so they end up in the enemy list.
				tmpTargetList	= cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)tmpTargetSet[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.WEIGHT);
				listEnemyList.AddRange(tmpTargetList);
			}
			else if (tmpTargetSet[i] == (int)MC_QuestDef.E_TARGET_TYPE.ALLY_OTHER)
			{
				// ALLY_OTHER gathers targets from both sides: enemies with the WEIGHT search, then
				// players.
				tmpTargetList	= cQuest.getTargetEnemy((MC_QuestDef.E_TARGET_TYPE)tmpTargetSet[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE, MC_QuestDef.E_TARGET_SEARCH_TYPE.WEIGHT);
				listEnemyList.AddRange(tmpTargetList);
				tmpTargetList	= cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)tmpTargetSet[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
				listPlayerList.AddRange(tmpTargetList);
			}
			else
			{
				// Every other target type is resolved on the player side only.
				tmpTargetList	= cQuest.getTargetPlayer((MC_QuestDef.E_TARGET_TYPE)tmpTargetSet[i], (MC_QuestDef.E_TARGET_RANGE)cSkill.TARGET_AMOUNT_TYPE);
				listPlayerList.AddRange(tmpTargetList);
			}
		}

		// 対象に効果を発動する
		for (int i = 0; i < listPlayerList.Count; i++)
		{
			//プレイヤーキャラクタへの効果
			_charaAction(MC_QuestDef.E_CHARA_TYPE.CARD, listPlayerList[i] + 1, cSkill, false);
		}
		// Enemies are processed after all players. Enemy indices are passed unchanged, but player
		// indices were shifted by one in the loop above.
		for (int j = 0; j < listEnemyList.Count; j++)
		{
			//敵キャラクタへの効果
			_charaAction(MC_QuestDef.E_CHARA_TYPE.ENEMY, listEnemyList[j], cSkill, false);
		}
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// //ベースステータスの取得
	/// </summary>
	private float _getBaseParamater(L_TEMP_SKILL cLSkill, int eParam, MC_QuestDef.E_CHARA_TYPE eChara, int nTarget)
	{
		// Both bounds stay 0 for SKILL_VALUE and for any type not listed below, so the later roll
		// works from 0 to 0.
		float fMin = 0f;
		float fMax = 0f;
		switch ((MC_QuestDef.E_SKILL_PARAM_BASE_TYPE)cLSkill.BASE_PARAMATER)
		{
			// The bounds come straight from the skill row's value range. For example, MIN 100 and
			// MAX 200 give 100 or 200 depending on eParam.
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SET_VALUE:		//プレイヤーステータス 設定値
			{
				fMin = cLSkill.VALUE_RANGE_MIN;
				fMax = cLSkill.VALUE_RANGE_MAX;
				break;
			}
			
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_VALUE:	//スキル効果値からの増減値
			{
				break;
			}
			
			// For stat-based types, the enemy or deck object computes the bound. The third
			// argument asks for the min (0) or the max (1).
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DEF:			//DEF値
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.ATK:			//ATK値
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.DAMAGE:		//DMGの計算に利用された値
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.MAX_HP:		//最大HPの値
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP:			//HPの値(残り)
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.HP_GAP:		//HP現在値と最大値の差
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_TRIGGER:	//スキル効果値からの増減値
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT:	//現在のスキル発生値
			case MC_QuestDef.E_SKILL_PARAM_BASE_TYPE.SKILL_POINT_GAP:	//スキル発生値と最大値の差
			{
				if (eChara == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					//敵の場合
					fMin	= cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 0, eChara, nTarget);
					fMax	= cQuest.cEnemy.getBaseParamater(nTarget, cLSkill, 1, eChara, nTarget);
				}
				else
				{
					//プレイヤーの場合
					fMin	= cQuest.cQuestDeck.getBaseParamater(nTarget - 1, cLSkill, 0, eChara, nTarget);
					fMax	= cQuest.cQuestDeck.getBaseParamater(nTarget - 1, cLSkill, 1, eChara, nTarget);
				}
				break;
			}
		}

		//ロールの決定
		float fVal = (eParam == 0 ? fMin : fMax);
		// eParam 0 selects the minimum and any other value selects the maximum.
		return fVal;
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// キャスト情報を追加する
	/// </summary>
	private float _addCastStatus(int nIdx, L_TEMP_CAST_STATUS cLCastStatus, bool isSet = false)
	{
		// The call is routed by CAST_CHARACTER in the cast-status row, not by the caller. A value
		// that is neither ENEMY nor CARD returns 0 and adds nothing.
		if (cLCastStatus.CAST_CHARACTER == (int)MC_QuestDef.E_CHARA_TYPE.ENEMY)
		{
			int nEnemyIdx				= nIdx;	//敵なのでそのまま
			return cQuest.cEnemy.addCastStatusEnemy(nEnemyIdx, cLCastStatus);
		}
		else if (cLCastStatus.CAST_CHARACTER == (int)MC_QuestDef.E_CHARA_TYPE.CARD)
		{
			int nPlayerIdx				= nIdx;	//プレイヤーなのでそのまま
			return cQuest.cQuestDeck.addCastStatusCard(nPlayerIdx, cLCastStatus);
		}
		return 0f;
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 敵・味方の通常攻撃ヒット
	/// </summary>
	/// <returns>与えたダメージ</returns>
	private int _attackHit_normal(MC_QuestDef.E_CHARA_TYPE eCharaType, int nTargetIdx, int nAtk, int nIgnoreDefence)
	{
		// Damage is computed against the target's DEF unless the ignore flag is nonzero. It is
		// clamped to 0..nMaxDamage, applied as GIMMICK damage, and shown as floating text.
		int nDefence	= 0;
		int nDamage		= 0;
		Vector3 vecPos;
		if (eCharaType == MC_QuestDef.E_CHARA_TYPE.ENEMY)
		{
			//防御力無視フラグがONのときは敵の防御力を無視する
			if (nIgnoreDefence == 0)
			{
				nDefence			= cQuest.getEnemyDefValue(nTargetIdx);
			}
			else
			{
				nDefence			= 0;
			}

			// ダメージを算出する
			nDamage					= MC_BattleMaster.mathDamageValue(nAtk, nDefence, 0f, false, 1f);
			// A negative formula result is raised to 0, so the damage call never heals.
			if (nDamage < 0)
			{
				nDamage				= 0;
			}

			// 上限値
			if (cQuest.nMaxDamage <= nDamage)
			{
				nDamage				= cQuest.nMaxDamage;
			}
			
			// ダメージ
			cQuest.damageEnemy(0, nTargetIdx, nDamage, MC_QuestDef.E_ATK_TYPE.GIMMICK, 0f, false, true);
			vecPos					= cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx);
		}
		else
		{
			//防御力無視フラグがONのときはプレイヤーの防御力を無視する
			if (nIgnoreDefence == 0)
			{
				nDefence			= cQuest.getPlayerDefValue(nTargetIdx);
			}
			else
			{
				nDefence			= 0;
			}

			// ダメージを算出する
			nDamage					= MC_BattleMaster.mathDamageValue(nAtk, nDefence, 0f, false, 1f);
			if (nDamage < 0)
			{
				nDamage				= 0;
			}

			// 上限値
			if (cQuest.nMaxDamage <= nDamage)
			{
				nDamage				= cQuest.nMaxDamage;
			}

			cQuest.damagePlayer(0, nTargetIdx, nDamage, MC_QuestDef.E_ATK_TYPE.GIMMICK, 0f, false, true);
			// For a player target, the floating number is placed at the point getEnemyAttackPoint
			// returns for that index.
			vecPos					= cQuest.getEnemyAttackPoint(nTargetIdx);
		}

		//ダメージ量に応じた文字サイズ
		int nFontSize;
		// Font size grows in steps with the damage dealt. For example, 7500 fails the 20000 and
		// 10000 checks, passes 5000, and gets size 32.
		if (20000 <= nDamage)
		{
			nFontSize	= 48;
		}
		else if (10000 <= nDamage)
		{
			nFontSize	= 38;
		}
		else if (5000 <= nDamage)
		{
			nFontSize	= 32;
		}
		else if (1000 <= nDamage)
		{
			nFontSize	= 28;
		}
		else
		{
			nFontSize	= 24;
		}
		cQuest.cFryMess.create(nDamage.ToString(), vecPos, MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, 0.5f, nFontSize, 0.5f, MC_QuestFryMess.E_FONT_COLOR.DAMAGE, 0f);
		// The clamped damage is returned, and _charaAction adds it to fSkillValueTotal.
		return nDamage;
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 敵・味方の固定値攻撃ヒット
	/// </summary>
	/// <returns>与えたダメージ</returns>
	private int _attackHit_fixing(MC_QuestDef.E_CHARA_TYPE eCharaType, int nTargetIdx, int nDamage, int nIgnoreDefence)
	{
		// This mirrors _attackHit_normal, but it passes the given value to the fixed-damage
		// formula instead of the attack formula. The clamping and display steps are the same.
		int nDefence	= 0;
		int nTmp		= 0;
		Vector3 vecPos;
		if (eCharaType == MC_QuestDef.E_CHARA_TYPE.ENEMY)
		{
			//防御力無視フラグがONのときは敵の防御力を無視する
			if (nIgnoreDefence == 0)
			{
				nDefence			= cQuest.getEnemyDefValue(nTargetIdx);
			}
			else
			{
				nDefence			= 0;
			}

			// ダメージを算出する
			nTmp					= MC_BattleMaster.mathDamageValue_fixing(nDamage, nDefence, false, 1f);
			if (nTmp < 0)
			{
				nTmp				= 0;
			}

			// 上限値
			if (cQuest.nMaxDamage <= nTmp)
			{
				nTmp				= cQuest.nMaxDamage;
			}
			
			// ダメージ
			cQuest.damageEnemy(0, nTargetIdx, nTmp, MC_QuestDef.E_ATK_TYPE.GIMMICK, 0f, false, true);
			vecPos					= cQuest.cEnemy.getWorldPos(cQuest.cBattle.nEncounterEnemyId, nTargetIdx);
		}
		else
		{
			//防御力無視フラグがONのときはプレイヤーの防御力を無視する
			if (nIgnoreDefence == 0)
			{
				nDefence			= cQuest.getPlayerDefValue(nTargetIdx);
			}
			else
			{
				nDefence			= 0;
			}

			// ダメージを算出する
			nTmp					= MC_BattleMaster.mathDamageValue_fixing(nDamage, nDefence, false, 1f);
			if (nTmp < 0)
			{
				nTmp				= 0;
			}

			// 上限値
			if (cQuest.nMaxDamage <= nTmp)
			{
				nTmp					= cQuest.nMaxDamage;
			}

			cQuest.damagePlayer(0, nTargetIdx, nTmp, MC_QuestDef.E_ATK_TYPE.GIMMICK, 0f, false, true);
			vecPos					= cQuest.getEnemyAttackPoint(nTargetIdx);
		}

		//ダメージ量に応じた文字サイズ
		int nFontSize;
		if (20000 <= nTmp)
		{
			nFontSize	= 48;
		}
		else if (10000 <= nTmp)
		{
			nFontSize	= 38;
		}
		else if (5000 <= nTmp)
		{
			nFontSize	= 32;
		}
		else if (1000 <= nTmp)
		{
			nFontSize	= 28;
		}
		else
		{
			nFontSize	= 24;
		}
		cQuest.cFryMess.create(nTmp.ToString(), vecPos, MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, 0.5f, nFontSize, 0.5f, MC_QuestFryMess.E_FONT_COLOR.DAMAGE, 0f);
		return nTmp;
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// キャラクターアクション処理(スキル効果開始時)
	/// </summary>
	private void _charaAction(MC_QuestDef.E_CHARA_TYPE eTarget, int nTarget, L_TEMP_SKILL cLSkill = null, bool bCounter = false)
	{
		// Each bound is resolved separately for the target, so stat-based skills use that target's
		// own stats.
		float	fMin		= _getBaseParamater(cLSkill, 0, eTarget, nTarget);
		float	fMax		= _getBaseParamater(cLSkill, 1, eTarget, nTarget);

		//値の決定
		float	fVal		= MC_BattleMaster.getRandom((int)fMin, (int)fMax);

		// The random value is rolled once per target before the switch, so each target in a
		// multi-target skill can get a different value.
		switch ((MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE)
		{
			case MC_QuestDef.E_SKILL.ATK:			//攻撃
			case MC_QuestDef.E_SKILL.REPEAT_ATTACK:			//攻撃
			{
				//%なら処理を入れる
				if (cLSkill.IS_PERCENTAGE == 1)
				{
					// For percentage skills, the value range is used again as a percent. For
					// example, a base of 1000 with a roll of 150 gives 1000 × 1.5 = 1500.
					fVal	*= (MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX)/100.0f);
				}
				
				//ダメージ計算などの処理
				if (cLSkill.IS_FIXED_VALUE == 0)
				{
					// The float is truncated to int before the hit, so 1499.9 becomes 1499.
					fSkillValueTotal	+= _attackHit_normal(eTarget, nTarget, (int)fVal, cLSkill.IS_IGNORE_DEFENCE);
				}
				else
				{
					fSkillValueTotal	+= _attackHit_fixing(eTarget, nTarget, (int)fVal, cLSkill.IS_IGNORE_DEFENCE);
				}
				break;
			}
			// Healing is rounded up first. For example, 12.2 becomes 13.
			case MC_QuestDef.E_SKILL.HEAL:			//HP回復
			{
				// 切り上げ
				fVal	= Mathf.CeilToInt(fVal);

				//キャラチェック
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.CARD)
				{
					//%なら処理を入れる
					if (cLSkill.IS_PERCENTAGE == 1)
					{
						// For cards, a percentage skill scales the already rounded value and
						// rounds up again. For example, 13 × 0.5 = 6.5 becomes 7.
						fVal	= Mathf.CeilToInt(fVal * (MC_BattleMaster.getRandom(cLSkill.VALUE_RANGE_MIN, cLSkill.VALUE_RANGE_MAX)/100.0f));
					}

					//プレイヤーの場合回復の実装
					fSkillValueTotal	+= fVal;
					// Only healing on card targets is added to the total and shown as a heart
					// message. The heal amount goes through hitRecoveryTile with mode 1.
					cQuest.hitRecoveryTile((int)fVal, 1);

					cQuest.cFryMess.create(string.Format(MC_QuestDef.FRY_MESS_HEART, (int)fVal), cQuest.getEnemyAttackPoint(nTarget), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.6f, 32, 0.4f, MC_QuestFryMess.E_FONT_COLOR.HEAL, 0f);
				}
				else
				{
					//%か回復量見て設定値判定
					cQuest.hitRecoveryTile((int)fVal, (cLSkill.IS_PERCENTAGE == 0) ? 1 : 2);
				}
				break;
			}
			case MC_QuestDef.E_SKILL.PLUS_COOLTIME:		//CTが増加
			{
				// 切り上げ
				fVal	= Mathf.CeilToInt(fVal);

				//CTを増減させる
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					cQuest.cEnemy.plusCoolTime_Enemy(nTarget, (int)fVal);
				}
				else
				{
					cQuest.cQuestDeck.plusCoolTime_Card(nTarget, (int)fVal);
				}
				break;
			}
			case MC_QuestDef.E_SKILL.MINUS_COOLTIME:		//CTが減少
			{
				// 切り上げ
				fVal	= Mathf.CeilToInt(fVal);

				//CTを増減させる
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					// A decrease reuses the increase call with the rounded value negated. For
					// example, 2.3 rounds to 3 and is sent as -3.
					cQuest.cEnemy.plusCoolTime_Enemy(nTarget, (int)-fVal);
				}
				else
				{
					cQuest.cQuestDeck.plusCoolTime_Card(nTarget, (int)-fVal);
				}
				break;
			}
			case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT:		//スキル発生値の増加
			{
				// 切り上げ
				fVal	= Mathf.CeilToInt(fVal);

				//ゲージを増減させる
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					cQuest.cEnemy.plusSkillPoint_Enemy(nTarget, (int)fVal);
				}
				else
				{
					cQuest.cQuestDeck.plusSkillPoint_Card(nTarget, (int)fVal);
				}
				break;
			}

			case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT:		//スキル発生値に減少
			{
				// 切り上げ
				fVal	= Mathf.CeilToInt(fVal);

				//ゲージを増減させる
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					// The same negation pattern lowers the skill gauge.
					cQuest.cEnemy.plusSkillPoint_Enemy(nTarget, (int)-fVal);
				}
				else
				{
					cQuest.cQuestDeck.plusSkillPoint_Card(nTarget, (int)-fVal);
				}
				break;
			}
			
			case MC_QuestDef.E_SKILL.BUFF_RELEASE:		//バフを消す
			{
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					cQuest.cEnemy.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
				}
				else
				{
					cQuest.cQuestDeck.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.BUFF);
				}
				break;
			}
			case MC_QuestDef.E_SKILL.DEBUFF_RELEASE:		//デバフを消す
			{
				if (eTarget == MC_QuestDef.E_CHARA_TYPE.ENEMY)
				{
					cQuest.cEnemy.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
				}
				else
				{
					cQuest.cQuestDeck.releaseCastStatus(nTarget, MC_QuestDef.E_CAST_STATUS.DEBUFF);
				}
				break;
			}

			//以下キャストステータス処理
			case MC_QuestDef.E_SKILL.BUFF:					//バフ
			case MC_QuestDef.E_SKILL.DEBUFF:				//デバフ
			case MC_QuestDef.E_SKILL.COUNTER_ATTACK:		//カウンター攻撃
			case MC_QuestDef.E_SKILL.POISON:				//毒
			case MC_QuestDef.E_SKILL.DEADLY_POISON:			//猛毒
			case MC_QuestDef.E_SKILL.FREEZE:				//停止
			case MC_QuestDef.E_SKILL.DARKNESS:				//暗闇
			{
				// All lasting status effects go through one shared routine. _addCastStatus is
				// passed as the callback that routes the status to the enemy or the deck.
				MC_BattleMaster.addCastStatus(
					eTarget,
					cQuest.cBattle.nEncounterEnemyId,
					nTarget,
					cLSkill.SKILL_GROWTH_ID,
					(int)cLSkill.SKILL_LV,
					(MC_QuestDef.E_SKILL)cLSkill.SKILL_TYPE,
					(MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE)cLSkill.TARGET_PARAMATER,
					fVal,
					cLSkill.VALUE_RANGE_MIN,
					cLSkill.VALUE_RANGE_MAX,
					0.0f,
					cLSkill.IS_PERCENTAGE,
					int.Parse(cLSkill.DURATION),
					int.Parse(cLSkill.NORMALIZE_PROBABILITY),
					_addCastStatus
				);
				break;
			}
		}
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// エフェクト再生 
	/// </summary>
	private IEnumerator _playEffect()
	{
		// When setup finds no SkillEffect child, the coroutine ends at once.
		if (!goEffect)
		{
			yield break;
		}

		// An Animator on the effect takes priority and gets the "Play" trigger. Without one, every
		// ParticleSystem under the effect is started instead.
		if (goEffect.GetComponent<Animator>())//アニメーター
		{
			goEffect.GetComponent<Animator>().SetTrigger("Play");
		}
		else
		{
			MC_Master.actAllGameObject(goEffect, delegate(GameObject go)
			{
				if (go.GetComponent<ParticleSystem>())
				{
					go.GetComponent<ParticleSystem>().Play();
				}
			}, true);
		}

		// Yielding once makes this a coroutine, which lets it be started through
		// cQuest.StartCoroutine.
		yield return null;
	}

	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
	{
		// The base setup runs first, so cQuest and the tile fields are set before the lookups
		// below.
		base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);
		
		if (cQuest.cLTempSkillFloor != null)
		{
			for (int i = 0; i < cQuest.cLTempSkillFloor.Count; ++i)
			{
				// A linear search in which the first row whose SKILL_FLOOR_ID equals the tile
				// index wins.
				if (nIdx == cQuest.cLTempSkillFloor[i].SKILL_FLOOR_ID)
				{
					//選定
					cLMapSkill	= cQuest.cLTempSkillFloor[i];
					break;
				}
			}
		}

		if (cLMapSkill == null)
		{
			// If no row matches, no gimmick or effect is built and listTempSkill stays null.
			return;
		}

		//ギミック生成
		this.goGimmick							= (GameObject)GameObject.Instantiate(AssetBundleMng.getInstance.getAssetBundle(cLMapSkill.SKILL_ASSET_PATH.ToLower()).LoadAsset(cLMapSkill.SKILL_ASSET_NAME));
		this.goGimmick.transform.SetParent(transform);
		// The -0.1 z offset puts the gimmick slightly in front of the tile along z.
		this.goGimmick.transform.localPosition	= new Vector3(0.0f, 0.0f, -0.1f);

		
		if (this.goGimmick.transform.Find("SkillEffect"))
		{
			// The effect child is found once here, so _playEffect does not need to search again on
			// each activation.
			goEffect									= this.goGimmick.transform.Find("SkillEffect").gameObject;	//エフェクトここで探しておく
		}
		listTempSkill							= cQuest.getTempSkill(cLMapSkill.SKILL_ID, cLMapSkill.SKILL_LV);
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 削除
	/// </summary>
	public override void remove()
	{
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// ギミック再生
	/// </summary>
	public override void playGimmick()
	{
		// A missing row or a non-positive floor ID only logs, and nothing plays.
		if (cLMapSkill == null || cLMapSkill.SKILL_FLOOR_ID <= 0)
		{
			Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
			return;
		}

		Debug.Log("スキル発動 : " + cLMapSkill.SKILL_FLOOR_ID);
		
		//スキルトータル値初期化
		fSkillValueTotal	= 0f;

		//エフェクト再生
		//スキル表示
		string	strTxt	= "";
		if (listTempSkill != null)
		{
			// Each skill row is applied in table order. Damage and healing from all rows add into
			// the same fSkillValueTotal.
			for (int i = 0; i < listTempSkill.Count; ++i)
			{
				//攻撃対象のキャラと効果を割り出す
				_useSkill(listTempSkill[i]);
			}
			//SE再生
			Singleton<MC_Sound>.getInstance.loadPlaySE(cLMapSkill.SKILL_ASSET_SE_NAME, string.Empty);

			//エフェクト再生
			cQuest.StartCoroutine(_playEffect());

			//モーション再生
			if (!String.IsNullOrEmpty(cLMapSkill.MOTION_NAME))
			{
				// The motion plays only when the row names one, and it plays on the quest's player
				// character.
				cQuest.cChara.setAnim(cQuest.nPlayerId, cLMapSkill.MOTION_NAME);	//モーションを名が入っていたらその名前で再生
			}

			strTxt	= cLMapSkill.FLY_TEXT;
		}
		else
		{
			// With no skill rows, no effect, sound or motion plays, but the failure label is still
			// shown.
			strTxt	= "発動失敗";
		}

		// The label is drawn in 3D space 3.2 units above the player.
		cQuest.cFryMess.create3D(strTxt, cQuest.cChara.getWorldPos(cQuest.nPlayerId) + new Vector3(0.0f, 3.2f, 0.0f), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.8f, 32, 0.4f, MC_QuestFryMess.E_FONT_COLOR.NORMAL, 0f);
	}
}

/// <summary>
/// スタートマス
/// </summary>
public class MC_TileStart : MC_TileBase
{
	/// <summary>
	/// Guards the start sequence so the start action and telop play only once for this tile object.
	/// </summary>
	private bool			bAnimPlay			= false; 
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 削除
	/// </summary>
	public override void remove()
	{
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// ギミック再生
	/// </summary>
	public override void playGimmick()
	{
		// Later triggers of the same tile do nothing once the flag is set.
		if (!bAnimPlay)
		{
			//スタートアニメーションの再生
			cQuest.cChara.playAction_forTile(cQuest.nPlayerId, eTile);
			cQuest.playTelop(MC_Telop.E_TELOP.QUEST_START, string.Empty);
			bAnimPlay	= true;
		}
	}
}

/// <summary>
/// スイッチマス
/// </summary>
public class MC_TileSwitch : MC_TileBase
{
	/// <summary>
	/// Current visual state. It is derived from INIT_FLAG and COUNT at setup and flipped or forced
	/// on by each press.
	/// </summary>
	bool			bFlag			= false;			//スイッチのオン・オフ状態
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 会話再生処理完了
	/// </summary>
	private void _onSuccess(bool bError)
	{
		// Callback for when the talk finishes. It marks the talk as seen and saves, so the IS_TALK
		// check in playGimmick skips the talk on later presses. The bError argument is not
		// checked.
		cQuest.cLTempSwitch[nDbIdx].IS_TALK	= 1;
		cQuest.saveLocalData();

		//会話履歴追加
		cQuest.recordTalk(cQuest.cLTempSwitch[nDbIdx].TALK_ID);
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
	{
		base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);


		// Count is a not-found sentinel. If the search finds no row, nDbIdx stays equal to Count,
		// and the bound checks elsewhere treat that as no data.
		nDbIdx				= cQuest.cLTempSwitch.Count;
		if (cQuest.cLTempSwitch != null)
		{
			//データ検索
			for (int i = 0; i < cQuest.cLTempSwitch.Count; ++i)
			{
				// The first row whose ID equals the tile index is used. The tile's position is
				// written back into the shared row with truncation, so x 3.7 becomes 3.
				if (nIdx == cQuest.cLTempSwitch[i].ID)
				{
					//XYを書き込む
					cQuest.cLTempSwitch[i].X	= (int)vecPos.x;
					cQuest.cLTempSwitch[i].Y	= (int)vecPos.y;
					nDbIdx						= i;
					break;
				}
			}

			if (cQuest.cLTempSwitch.Count <= nDbIdx)
			{
				return;
			}
		}

		// アセット
		if (string.IsNullOrEmpty(cQuest.cLTempSwitch[nDbIdx].ASSET_PATH))
		{
			// An empty asset path falls back to the stage's resource path, and the fallback is
			// written into the shared row.
			cQuest.cLTempSwitch[nDbIdx].ASSET_PATH	= cQuest.cLTempStage.RESOURCES_PATH;
		}

		//ギミック生成
		this.goGimmick			= (GameObject)Instantiate(AssetBundleMng.getInstance.getAssetBundle(cQuest.cLTempSwitch[nDbIdx].ASSET_PATH.ToLower()).LoadAsset(cQuest.cLTempSwitch[nDbIdx].ASSET_NAME));
		this.goGimmick.transform.SetParent(transform);
		this.goGimmick.transform.localPosition					= new Vector3(0.0f, 0.0f, -0.1f);
		//アニメーションイベント用
		if (!this.goGimmick.GetComponent<MC_QuestAnimEvent>())
		{
			// A MC_QuestAnimEvent component is added only when the gimmick has none.
			this.goGimmick.AddComponent<MC_QuestAnimEvent>();
		}
	
		//スイッチの初期設定(反転方式と固定方式の場合)
		if (cQuest.cLTempSwitch[nDbIdx].MODE != (int)MC_QuestDef.E_SWITCH_MODE.ONE_WAY)
		{
			// The switch starts on when INIT_FLAG + COUNT is odd. For example, INIT_FLAG 1 and
			// COUNT 0 give on, and INIT_FLAG 1 and COUNT 1 give off.
			bFlag				= (0 != (cQuest.cLTempSwitch[nDbIdx].INIT_FLAG + cQuest.cLTempSwitch[nDbIdx].COUNT) % 2);
		}
		else	//設定ターン自動反転型の場合 自動でONの状態にする
		{
			bFlag				= true;
		}

		//アニメを手動に
		this.goGimmick.GetComponent<Animator>().enabled	= false;
		this.goGimmick.transform.Find("On").gameObject.SetActive(bFlag);
		this.goGimmick.transform.Find("Off").gameObject.SetActive(!bFlag);		
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 削除
	/// </summary>
	public override void remove()
	{
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// ギミック再生
	/// </summary>
	public override void playGimmick()
	{
		// nDbIdx equal to Count means setup found no row.
		if (cQuest.cLTempSwitch.Count <= nDbIdx)
		{
			Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
			return;
		}

		//回数に制限
		if (0 < cQuest.cLTempSwitch[nDbIdx].LIMIT_COUNT)
		{
			// With a positive limit, the switch stops responding once COUNT reaches it. For
			// example, LIMIT_COUNT 2 allows presses at COUNT 0 and 1, then returns.
			if (cQuest.cLTempSwitch[nDbIdx].LIMIT_COUNT <= cQuest.cLTempSwitch[nDbIdx].COUNT)
			{
				return;
			}
			else
			{
				cQuest.cLTempSwitch[nDbIdx].COUNT++;
			}
		}
		else
		{
			// With no limit, COUNT toggles between 0 and 1. This keeps the same parity that a
			// plain increment would give.
			cQuest.cLTempSwitch[nDbIdx].COUNT	= (cQuest.cLTempSwitch[nDbIdx].COUNT + 1) % 2;
		}

		// The Animator is re-enabled here because setup turned it off.
		goGimmick.GetComponent<Animator>().enabled = true;

		//アニメーション条件別で
		if (cQuest.cLTempSwitch[nDbIdx].MODE == (int)MC_QuestDef.E_SWITCH_MODE.REVERSE_TURN || cQuest.cLTempSwitch[nDbIdx].MODE == (int)MC_QuestDef.E_SWITCH_MODE.FIXED_TURN)
		{
			//反転方式か固定方式の場合
			bFlag				= !bFlag;
			if (bFlag)
			{
				// REVERSE_TURN and FIXED_TURN flip the state on each press and fire the matching
				// trigger.
				goGimmick.GetComponent<Animator>().SetTrigger("On");
			}
			else
			{
				goGimmick.GetComponent<Animator>().SetTrigger("Off");
			}
		}
		else if (cQuest.cLTempSwitch[nDbIdx].MODE == (int)MC_QuestDef.E_SWITCH_MODE.ONE_WAY)
		{
			//一方通行反転方式の場合
			bFlag				= true;
			// ONE_WAY always fires "On", whatever the previous state was.
			goGimmick.GetComponent<Animator>().SetTrigger("On");
		}

		//移動を止める
		cQuest.bStopFeet	= true;

		//クエストモードに通知する
		cQuest.pressSwitch(nDbIdx, bFlag);

		// スイッチ同期
		if (cQuest.cLTempSwitch[nDbIdx].MODE == (int)MC_QuestDef.E_SWITCH_MODE.FIXED_TURN)
		{
			// Only FIXED_TURN switches call the quest's sync routine.
			cQuest.syncSwitch(nDbIdx);
		}

		//会話表示
		if (cQuest.cLTempSwitch[nDbIdx].IS_TALK == 0)
		{
			// The talk plays only while IS_TALK is 0. _onSuccess sets it to 1 and saves, so the
			// talk shows once.
			Singleton<MC_UtageMng>.getInstance.drawUtage(cQuest.cLTempSwitch[nDbIdx].TALK_ID, _onSuccess, false);
		}
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	///クエストモードからスイッチのONOFFを同期させる関数
	/// </summary>
	public void actGimmick(int nCount)
	{
		if (cQuest.cLTempSwitch.Count <= nDbIdx)
		{
			Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
			return;
		}

		// The Animator must be enabled before the triggers below take effect, since setup left it
		// disabled.
		goGimmick.GetComponent<Animator>().enabled = true;
		// The caller's count overwrites the shared row, so a later press continues from this
		// value.
		cQuest.cLTempSwitch[nDbIdx].COUNT	= nCount;
		// This uses the parity of INIT_FLAG + COUNT, as setup does, and the triggers below fire
		// "On" when bFlag is true.
		bFlag				= (0 != (cQuest.cLTempSwitch[nDbIdx].INIT_FLAG + cQuest.cLTempSwitch[nDbIdx].COUNT) % 2);
		if (bFlag)
		{
			goGimmick.GetComponent<Animator>().SetTrigger("On");
		}
		else
		{
			goGimmick.GetComponent<Animator>().SetTrigger("Off");
		}
	}
}

/// <summary>
/// ワープインマス
/// </summary>
public class MC_TileWarpIn : MC_TileBase
{
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
	{
		base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);

		// Count serves as the not-found sentinel, as in the switch tile.
		nDbIdx						= cQuest.cLTempWarp.Count;
		if (cQuest.cLTempWarp != null)
		{
			//テーブルから検索
			for (int i = 0; i < cQuest.cLTempWarp.Count; ++i)
			{
				// The first row whose ID equals the tile index is used.
				if (nIdx == cQuest.cLTempWarp[i].ID)
				{
					nDbIdx				= i;
					break;
				}
			}
		}

		// Without a matching row or an IN_ASSET_NAME, a default look is built from a floor mesh
		// and the shared "Tile_Warp" asset.
		if (cQuest.cLTempWarp.Count <= nDbIdx || string.IsNullOrEmpty(cQuest.cLTempWarp[nDbIdx].IN_ASSET_NAME))
		{
			GameObject						goMesh;
			// The stage bundle is checked for a floor prefab named after the background ID. For
			// example, BG_ID 5 looks for "Tiles_5", and "Tiles" is used when it is absent.
			if (AssetBundleMng.getInstance.getAssetBundle(cQuest.cLTempStage.RESOURCES_PATH.ToLower()).LoadAsset("Tiles_" + cQuest.cLTempStage.BG_ID))
			{
				//背景に合わせた床を読み込む場合
				goMesh						= AssetBundleMng.getInstance.getAssetBundle(cQuest.cLTempStage.RESOURCES_PATH.ToLower()).LoadAsset<GameObject>("Tiles_" + cQuest.cLTempStage.BG_ID);

			}
			else
			{
				//通常時
				goMesh						= AssetBundleMng.getInstance.getAssetBundle(cQuest.cLTempStage.RESOURCES_PATH.ToLower()).LoadAsset<GameObject>("Tiles");
			}

			//共通の床をすべてのギミックマスで利用するように変更
			GameObject							goTile				= GameObject.Instantiate(goMesh.transform.Find("Tile").gameObject) as GameObject;
			goTile.transform.SetParent(transform);
			// The copied floor is squashed along z to a depth of 0.1.
			goTile.transform.localScale			= new Vector3(1.0f, 1.0f, 0.1f);

			//ギミック生成
			this.goGimmick						= (GameObject)GameObject.Instantiate(AssetBundleMng.getInstance.getAssetBundle("quest").LoadAsset("Tile_Warp"));
			this.goGimmick.transform.SetParent(transform);
			this.goGimmick.transform.localPosition	= new Vector3(0.0f, 0.0f, -0.1f);
			//アニメーションイベント用
			if (!this.goGimmick.GetComponent<MC_QuestAnimEvent>())
			{
				this.goGimmick.AddComponent<MC_QuestAnimEvent>();
			}
		}
		else
		{
			//アセットパス
			if (string.IsNullOrEmpty(cQuest.cLTempWarp[nDbIdx].IN_ASSET_PATH))
			{
				// An empty IN_ASSET_PATH falls back to the stage resource path, and the fallback
				// is written back into the shared warp row.
				cQuest.cLTempWarp[nDbIdx].IN_ASSET_PATH		= cQuest.cLTempStage.RESOURCES_PATH;
			}
			//ギミック生成
			this.goGimmick						= (GameObject)Instantiate(AssetBundleMng.getInstance.getAssetBundle(cQuest.cLTempWarp[nDbIdx].IN_ASSET_PATH.ToLower()).LoadAsset(cQuest.cLTempWarp[nDbIdx].IN_ASSET_NAME));
			this.goGimmick.transform.SetParent(transform);
			this.goGimmick.transform.localPosition	= new Vector3(0.0f, 0.0f, -0.1f);
			//アニメーションイベント用
			if (!this.goGimmick.GetComponent<MC_QuestAnimEvent>())
			{
				this.goGimmick.AddComponent<MC_QuestAnimEvent>();
			}
		}
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// 削除
	/// </summary>
	public override void remove()
	{
	}
	//--------------------------------------------------------------------------------------------------
	/// <summary>
	/// ギミック再生
	/// </summary>
	public override void playGimmick()
	{
		//SE
		if (nDbIdx < cQuest.cLTempWarp.Count)
		{
			// With a row found, the row's sound plays only if one is named. An empty name plays
			// nothing.
			if (!String.IsNullOrEmpty(cQuest.cLTempWarp[nDbIdx].IN_SE_ASSET_NAME))
			{
				cQuest.playStageSE(cQuest.cLTempWarp[nDbIdx].IN_SE_ASSET_NAME);
			}
		}
		else
		{
			// The default warp sound is used only when setup found no row.
			cQuest.playStageSE("Sound_Warp");
		}

		//プレイヤーをワープ
		cQuest.warpPlayer(nTileIdx);
	}
}
