/*
 * Static battle helpers shared by the quest and battle code. They cover random rolls, attack,
 * defense and hit checks adjusted by a list of L_TEMP_CAST_STATUS status records, damage formulas
 * tuned by values from MC_CommonSetting, and avatar skill multipliers. They also build status
 * records, advance their turns and release them, clear the temporary quest tables in MC_LocalData,
 * and play battle sounds and show confirmation windows. addCastStatus builds a record and passes
 * it to a caller-supplied callback. getAttack, getDefense and isHitAttack only read the list.
 * courseCastStatus and releaseCastStatus change TURN on the records in place and never remove
 * entries from the list. All randomness goes through UnityEngine.Random, so every roll here shares
 * its global state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MC_BattleMaster
{
	//--------------------------------------------------------------------------------------------------------------
	// カウンタの種類（アイコンの種類）
	//--------------------------------------------------------------------------------------------------------------
	public class CastInfo
	{
		public int nType;		//!< カウンタの種類（アイコンの種類）
		public int nStock;		//!< スタック数
		public GameObject goIcon;
	};

	/// <summary>
	/// Succeeds when a roll of UnityEngine.Random.value is at or below fValue; since that roll lies
	/// between 0 and 1 inclusive, a value of 1 or more always passes, and 0.25 passes about a
	/// quarter of the time.
	/// </summary>
	public static bool checkprobability(float fValue)
	{
		return UnityEngine.Random.value <= fValue;
	}
	//--------------------------------------------------------------------------------------------------------------
	// 確率的に入っているものをランダムに返す
	//--------------------------------------------------------------------------------------------------------------
	public static int winningProbability(float[] fValue)
	{
		// Picks an index with chance in proportion to its weight: roll a float between 0 and the
		// total weight, then walk the running sum until it first exceeds the roll. With weights
		// {1, 3} the total is 4; a roll of 2.5 is not below 1 but is below 4, so index 1 is
		// returned.
		float fSum = 0.0f;
		for (int i = 0; i < fValue.Length; i++)
		{
			fSum += fValue[i];
		}
		float fRet = getRandom(0.0f, fSum);
		float fCheckValue = 0.0f;
		for (int j = 0; j < fValue.Length; j++)
		{
			fCheckValue += fValue[j];
			if (fRet < fCheckValue)
			{
				return j;
			}
		}
		// Reached when no running sum exceeds the roll, as with an empty array, all-zero weights
		// or a roll equal to the total, and index 0 is then the answer.
		return 0;
	}

	//--------------------------------------------------------------------------------------------------------------
	// ランダム
	//--------------------------------------------------------------------------------------------------------------
	public static int getRandom(int nMin, int nMax)
	{
		// Integer overload; UnityEngine.Random.Range excludes nMax here, so getRandom(0, 3) yields
		// 0, 1 or 2, which is why callers pass a list count as the upper bound.
		return UnityEngine.Random.Range(nMin, nMax);
	}
	/// <summary>
	/// Float overload; UnityEngine.Random.Range includes both ends, unlike the integer overload.
	/// </summary>
	public static float getRandom(float fMin, float fMax)
	{
		return UnityEngine.Random.Range(fMin, fMax);
	}

	/// <summary>
	/// Without a DARKNESS status every attack hits. Otherwise each DARKNESS entry rolls a miss
	/// percentage between its MIN and MAX and turns it into a hit chance, and bHit keeps only the
	/// roll made for the last DARKNESS entry in the list.
	/// </summary>
	public static bool isHitAttack(List<L_TEMP_CAST_STATUS> listCastStatus)
	{
		if (!isCastStatus(MC_QuestDef.E_CAST_STATUS.DARKNESS, listCastStatus))
		{
			return true;
		}
		bool bHit = true;
		foreach (var data in listCastStatus)
		{
			if (data.CAST_STATUS != (int)MC_QuestDef.E_CAST_STATUS.DARKNESS)
			{
				continue;
			}

			// A rolled value of 30 gives (100 - 30) / 100 = 0.7, so the hit lands on about seventy
			// percent of checks.
			bHit = checkprobability((100.0f - getRandom(data.CAST_VALUE_MIN, data.CAST_VALUE_MAX)) / 100.0f);
		}


		return bHit;
	}

	//--------------------------------------------------------------------------------------------------------------
	// 攻撃力計算
	//--------------------------------------------------------------------------------------------------------------
	public static int getAttack(int nAtk, List<L_TEMP_CAST_STATUS> listCastStatus)
	{
		// Summed as a double so that stacked modifiers can pass the int range before the clamps
		// below bring the total back.
		double fRet = nAtk;

		// ZERO_ATK overrides every buff and debuff, so its presence returns 0 before any modifier
		// is rolled.
		if (isCastStatus(MC_QuestDef.E_CAST_STATUS.ZERO_ATK, listCastStatus))
		{
			return 0;
		}

		float fValue;
		for (int i=0;i<listCastStatus.Count;i++)
		{
			switch ((MC_QuestDef.E_CAST_STATUS)listCastStatus[i].CAST_STATUS)
			{
				case MC_QuestDef.E_CAST_STATUS.BUF_ATK:
				case MC_QuestDef.E_CAST_STATUS.DEB_ATK:
					// Each BUF_ATK or DEB_ATK entry makes a fresh roll between its MIN and MAX on
					// every call, so the same status list can give a different attack each time.
					fValue = getRandom(listCastStatus[i].CAST_VALUE_MIN, listCastStatus[i].CAST_VALUE_MAX);
					// Debuffs use the same rolled magnitude with a negative sign, so both kinds
					// share the flat and percent paths below.
					fValue *= ((listCastStatus[i].CAST_STATUS) == (int)MC_QuestDef.E_CAST_STATUS.DEB_ATK) ? -1 : 1;
					try
					{
						// IS_PERCENT 0 adds the roll as a flat amount, with the cast truncating
						// toward zero (12.7 adds 12, -12.7 adds -12).
						if (listCastStatus[i].IS_PERCENT == 0)
						{
							fRet += (int)fValue;
						}
						else
						{
							// The percent path scales the record's own CAST_VALUE, not nAtk, and
							// rounds up. CAST_VALUE 100 with a debuff roll of 10 gives
							// CeilToInt(100 * -0.1) = -10, so an attack of 120 becomes 110.
							fRet += Mathf.CeilToInt((float)listCastStatus[i].CAST_VALUE * (fValue / 100.0f));
						}
						// The running total is held within plus or minus 1e8 after every modifier,
						// so the final cast to int stays in range.
						if( 0.0 <= fRet )
						{
							//さすがに1億は超えないだろうという感じ
							if( 1.0e+8f <= fRet )
							{
								fRet = 1.0e+8f;
							}
						}
						else
						{
							//さすがに-1億は
							if( fRet <= -1.0e+8f )
							{
								fRet = -1.0e+8f;
							}
						}

					}
					catch (System.OverflowException)
					{
						fRet = (listCastStatus[i].CAST_STATUS == (int)MC_QuestDef.E_CAST_STATUS.DEB_ATK) ? -100000000 : 100000000;  
					}
					break;
			}
		}
		// Negative totals floor at 0, so heavy debuffs never yield a negative attack.
		if (fRet <= 0.0f)
		{
			fRet = 0.0f;
		}
		// The cast truncates any fraction left over, which is why both paths add whole numbers.
		return (int)fRet;
	}

	//--------------------------------------------------------------------------------------------------------------
	// 防御力計算
	//--------------------------------------------------------------------------------------------------------------
	public static int getDefense(int nDef, List<L_TEMP_CAST_STATUS> listCastStatus)
	{
		// Same scheme as getAttack but summed directly in an int, with no upper clamp.
		int nRet = nDef;

		// ZERO_DEF wins over all defense buffs and debuffs.
		if (isCastStatus(MC_QuestDef.E_CAST_STATUS.ZERO_DEF, listCastStatus))
		{
			return 0;
		}

		float fValue;
		foreach (var data in listCastStatus)
		{
			switch ((MC_QuestDef.E_CAST_STATUS)data.CAST_STATUS)
			{
				case MC_QuestDef.E_CAST_STATUS.BUF_DEF:
				case MC_QuestDef.E_CAST_STATUS.DEB_DEF:
					fValue = getRandom(data.CAST_VALUE_MIN, data.CAST_VALUE_MAX);
					fValue *= ((data.CAST_STATUS) == (int)MC_QuestDef.E_CAST_STATUS.DEB_DEF) ? -1 : 1;
					if (data.IS_PERCENT == 0)
					{
						// A flat roll of 5.9 adds 5 because the cast truncates; a debuff roll of
						// -5.9 subtracts 5.
						nRet += (int)fValue;
					}
					else
					{
						// Percent defense modifiers also scale the record's CAST_VALUE and round
						// up, so a record with CAST_VALUE 50 and a 20 percent buff adds
						// CeilToInt(10) = 10.
						nRet += Mathf.CeilToInt((float)data.CAST_VALUE * (fValue / 100.0f));
					}
					break;
			}
		}
		// Defense floors at 0, matching getAttack.
		if (nRet <= 0)
		{
			nRet = 0;
		}
		return nRet;
	}

	//--------------------------------------------------------------------------------------------------------------
	// ダメージ計算
	//--------------------------------------------------------------------------------------------------------------
	public static int mathDamageValue(
		int nAtk,
		int nDef,
		float fCritical,
		bool bCombo,
		float fAttribute)
	{
		// Zero or negative attack short-circuits to no damage before any setting is read or any
		// random roll is made.
		if (nAtk <= 0) { return 0; }
		// Defense counts double against damage. A defense of 20 removes 40 after the attack has
		// been scaled.
		int nDefDamage = nDef * 2;
		float fDamageScale;

		string strRatio = Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_DEFAULT_CRITICAL_RATIO");
		float fCriticalParam;
		// If the setting is missing or does not parse, TryParse leaves fCriticalParam at 0, and
		// the guard below then disables critical hits.
		float.TryParse(strRatio, out fCriticalParam);
		// The critical chance is the product of the setting and the caller's fCritical. With 0.1
		// and 0.5 the check passes about five percent of the time, and a hit doubles the attack.
		if (0.0f < fCriticalParam && 0.0f < fCritical && checkprobability(fCriticalParam * fCritical))
		{
			fDamageScale = nAtk * 2.0f;
		}
		else
		{
			fDamageScale = (int)(nAtk * 1.0f);
		}

		float fAttackDamage_minus;

		float f;
		// The same deflection setting sets both ends of the random spread, so the spread is
		// symmetric around 1.
		float.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_NORMAL_ATTACK_DAMAGE_DEFLECTION"), out fAttackDamage_minus);
		float.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_NORMAL_ATTACK_DAMAGE_DEFLECTION"), out f);

		// A setting of 10 gives a lower bound of 0.9 and an upper bound of 1.1; an unparsable
		// setting gives 1 for both, which removes the spread.
		fAttackDamage_minus	= 1.0f - fAttackDamage_minus / 100.0f;
		f	= 1.0f + f / 100.0f;

		// The float overload includes both ends, so any multiplier from 0.9 to 1.1 inclusive can
		// come up.
		float value = getRandom(fAttackDamage_minus, f);

		// With attack 100, no critical, multiplier 1.0, attribute 1.0 and defense 20, the result
		// is 100 - 40 = 60, and a combo halves it to 30. There is no floor at zero here, so a
		// defense term larger than the scaled attack gives a negative result.
		return Mathf.CeilToInt((fDamageScale * value * fAttribute - (nDefDamage)) * (bCombo ? 0.5f : 1.0f));
	}

	/// <summary>
	/// Fixed damage takes nDamage as the base, with no critical roll and no random spread, but it
	/// keeps the doubled defense, the attribute and the combo halving.
	/// </summary>
	public static int mathDamageValue_fixing(
		int nDamage,
		int nDef,
		bool bCombo,
		float fAttribute)
	{
		int nDefDamage = nDef * 2;
		float fDamageScale = nDamage;
		float value;
		// When nDef * 2 is zero or negative the attribute multiplier is forced to 1, so fAttribute
		// only applies when the target has some defense.
		if (0 < nDefDamage)
		{
			value = 1.0f;
		}
		else
		{
			value = 1.0f;
			fAttribute = 1.0f;
		}
		// With damage 50, defense 10 and attribute 1.5 the result is 75 - 20 = 55, and 27.5 rounds
		// up to 28 for a combo.
		return Mathf.CeilToInt((fDamageScale * value * fAttribute - (nDefDamage)) * ((bCombo ? 0.5f : 1.0f)));
	}

	//--------------------------------------------------------------------------------------------------------------
	// スキル補正取得
	//--------------------------------------------------------------------------------------------------------------
	public static float getAvatarSkillParamater(float fValue, int nAmount, MC_QuestDef.E_SKILL eSkillType, MC_QuestDef.E_SCENE eScene, L_TEMP_AVATAR_SKILL cLavatarSkill)
	{
		// The result is 0 unless a case below matches, so callers receive 0 for any skill type or
		// parameter code this method does not handle.
		float fRet = 0.0f;
		// No bonus is given when the scene is NONE, when a skill with SCENE 1 is checked in QUEST,
		// or when a skill with SCENE 2 is checked in BATTLE.
		if (eScene == MC_QuestDef.E_SCENE.NONE || (eScene == MC_QuestDef.E_SCENE.QUEST && cLavatarSkill.SCENE == 1) || (eScene == MC_QuestDef.E_SCENE.BATTLE && cLavatarSkill.SCENE == 2))
		{
			return fRet;
		}
		// nAmount 99 switches to the second set of parameter codes (221 to 223 instead of 201 to
		// 203) for the same ATK, REPEAT_ATTACK and HEAL checks.
		if (nAmount != 99)
		{
			switch (eSkillType)
			{
				case MC_QuestDef.E_SKILL.ATK:
					if (cLavatarSkill.TARGET_PARAMATER == 201)
					{
						// fValue is multiplied by the skill's VALUE, and only when
						// TARGET_PARAMATER matches this skill type's code; any other code leaves
						// the result at 0.
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.REPEAT_ATTACK:
					if (cLavatarSkill.TARGET_PARAMATER == 202)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.HEAL:
					if (cLavatarSkill.TARGET_PARAMATER == 203)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.PLUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.MINUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.BUFF: break;
				case MC_QuestDef.E_SKILL.DEBUFF: break;
				case MC_QuestDef.E_SKILL.COUNTER_ATTACK: break;
				case MC_QuestDef.E_SKILL.POISON: break;
				case MC_QuestDef.E_SKILL.DEADLY_POISON: break;
				case MC_QuestDef.E_SKILL.FREEZE: break;
				case MC_QuestDef.E_SKILL.DARKNESS: break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE_S:
					if (cLavatarSkill.SKILL_TYPE == 51)
					{
						// The tile damage cases return a reduced amount rather than a multiplier:
						// fValue 200 with VALUE 30 gives 200 * 0.7 = 140.
						fRet = fValue * ((100.0f - cLavatarSkill.VALUE) / 100.0f);
					}
					break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE:
					if (cLavatarSkill.SKILL_TYPE == 51 || cLavatarSkill.SKILL_TYPE == 50)
					{
						fRet = fValue * ((100.0f - cLavatarSkill.VALUE) / 100.0f);
					}
					break;
				case MC_QuestDef.E_SKILL.PASSIVE_ENDURE:
					// PASSIVE_ENDURE returns VALUE percent of fValue, so 80 with VALUE 25 gives
					// 20; the nAmount 99 branch has no case for it and returns 0.
					fRet = fValue * (cLavatarSkill.VALUE / 100.0f);
					break;
			}
		}
		else
		{
			// Besides the different codes, this branch has no PASSIVE_ENDURE case.
			switch (eSkillType)
			{
				case MC_QuestDef.E_SKILL.ATK:
					if (cLavatarSkill.TARGET_PARAMATER == 221)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.REPEAT_ATTACK:
					if (cLavatarSkill.TARGET_PARAMATER == 222)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.HEAL:
					if (cLavatarSkill.TARGET_PARAMATER == 223)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.PLUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.MINUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.BUFF: break;
				case MC_QuestDef.E_SKILL.DEBUFF: break;
				case MC_QuestDef.E_SKILL.COUNTER_ATTACK: break;
				case MC_QuestDef.E_SKILL.POISON: break;
				case MC_QuestDef.E_SKILL.DEADLY_POISON: break;
				case MC_QuestDef.E_SKILL.FREEZE: break;
				case MC_QuestDef.E_SKILL.DARKNESS: break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE_S:
					if (cLavatarSkill.SKILL_TYPE == 51)
					{
						fRet = fValue * ((100.0f - cLavatarSkill.VALUE) / 100.0f);
					}
					break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE:
					if (cLavatarSkill.SKILL_TYPE == 51 || cLavatarSkill.SKILL_TYPE == 50)
					{
						fRet = fValue * ((100.0f - cLavatarSkill.VALUE) / 100.0f);
					}
					break;
			}
		}

		return fRet;
	}
	/// <summary>
	/// Shares the scene gate and nAmount 99 split of getAvatarSkillParamater but checks codes 251
	/// to 253 and 271 to 273. Its tile damage cases return fValue multiplied by VALUE rather than
	/// the reduced (100 - VALUE) percent.
	/// </summary>
	public static float getAvatarSkillParamater_magical(float fValue, int nAmount, MC_QuestDef.E_SKILL eSkillType, MC_QuestDef.E_SCENE eScene, L_TEMP_AVATAR_SKILL cLavatarSkill)
	{
		float fRet = 0.0f;
		if (eScene == MC_QuestDef.E_SCENE.NONE || (eScene == MC_QuestDef.E_SCENE.QUEST && cLavatarSkill.SCENE == 1) || (eScene == MC_QuestDef.E_SCENE.BATTLE && cLavatarSkill.SCENE == 2))
		{
			return fRet;
		}
		if (nAmount != 99)
		{
			switch (eSkillType)
			{
				case MC_QuestDef.E_SKILL.ATK:
					if (cLavatarSkill.TARGET_PARAMATER == 251)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.REPEAT_ATTACK:
					if (cLavatarSkill.TARGET_PARAMATER == 252)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.HEAL:
					if (cLavatarSkill.TARGET_PARAMATER == 253)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.PLUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.MINUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.BUFF: break;
				case MC_QuestDef.E_SKILL.DEBUFF: break;
				case MC_QuestDef.E_SKILL.COUNTER_ATTACK: break;
				case MC_QuestDef.E_SKILL.POISON: break;
				case MC_QuestDef.E_SKILL.DEADLY_POISON: break;
				case MC_QuestDef.E_SKILL.FREEZE: break;
				case MC_QuestDef.E_SKILL.DARKNESS: break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE_S:
					if (cLavatarSkill.SKILL_TYPE == 51)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE:
					if (cLavatarSkill.SKILL_TYPE == 51 || cLavatarSkill.SKILL_TYPE == 50)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
			}
		}
		else
		{
			switch (eSkillType)
			{
				case MC_QuestDef.E_SKILL.ATK:
					if (cLavatarSkill.TARGET_PARAMATER == 271)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.REPEAT_ATTACK:
					if (cLavatarSkill.TARGET_PARAMATER == 272)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.HEAL:
					if (cLavatarSkill.TARGET_PARAMATER == 273)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.PLUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.MINUS_COOLTIME: break;
				case MC_QuestDef.E_SKILL.PLUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.MINUS_SKILLPOINT: break;
				case MC_QuestDef.E_SKILL.BUFF: break;
				case MC_QuestDef.E_SKILL.DEBUFF: break;
				case MC_QuestDef.E_SKILL.COUNTER_ATTACK: break;
				case MC_QuestDef.E_SKILL.POISON: break;
				case MC_QuestDef.E_SKILL.DEADLY_POISON: break;
				case MC_QuestDef.E_SKILL.FREEZE: break;
				case MC_QuestDef.E_SKILL.DARKNESS: break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE_S:
					if (cLavatarSkill.SKILL_TYPE == 51)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
				case MC_QuestDef.E_SKILL.PASSIVE_TILE_DAMAGE:
					if (cLavatarSkill.SKILL_TYPE == 51 || cLavatarSkill.SKILL_TYPE == 50)
					{
						fRet = fValue * cLavatarSkill.VALUE;
					}
					break;
			}
		}

		return fRet;
	}

	//--------------------------------------------------------------------------------------------------------------
	// ステータス異常追加
	//--------------------------------------------------------------------------------------------------------------
	public static float addCastStatus(MC_QuestDef.E_CHARA_TYPE eChara, int nEnemyId, int nIdx, string sSkillGrowthId, int nSkillId, MC_QuestDef.E_SKILL eSkillType, MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE eCastParameter, float fCastValue, float fCastValueMin, float fCastValueMax, float fCastValueEffect, int bParcent, int nTurn, int nNormalizeProbability, Func<int, L_TEMP_CAST_STATUS, bool, float> onCastStatus)
	{
		// A new record is created on every call; the caller's callback decides what to do with it
		// and what float to return.
		L_TEMP_CAST_STATUS cTempCastStatus = new L_TEMP_CAST_STATUS();
		cTempCastStatus.SKILL_GROWTH_ID = sSkillGrowthId;
		// The value passed as nSkillId is stored in SKILL_LV.
		cTempCastStatus.SKILL_LV = nSkillId;
		cTempCastStatus.CAST_CHARACTER = (int)eChara;
		cTempCastStatus.CAST_ENEMY_ID = nEnemyId;
		cTempCastStatus.CAST_CHARACTER_IDX = nIdx;
		switch (eSkillType)
		{
			case MC_QuestDef.E_SKILL.BUFF:
				// BUFF and DEBUFF map only ATK and DEF parameters; any other parameter, or a skill
				// type without a case, leaves CAST_STATUS at its default.
				if (eCastParameter == MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE.ATK)
				{
					cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.BUF_ATK;
				}
				if (eCastParameter == MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE.DEF)
				{
					cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.BUF_DEF;
				}
				break;
			case MC_QuestDef.E_SKILL.DEBUFF:
				if (eCastParameter == MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE.ATK)
				{
					cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.DEB_ATK;
				}
				if (eCastParameter == MC_QuestDef.E_SKILL_TARGET_PARAM_TYPE.DEF)
				{
					cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.DEB_DEF;
				}
				break;
			case MC_QuestDef.E_SKILL.COUNTER_ATTACK:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.COUNTER;
				break;
			case MC_QuestDef.E_SKILL.POISON:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.POIZON;
				break;
			case MC_QuestDef.E_SKILL.DEADLY_POISON:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.DEADLY_POIZON;
				break;
			case MC_QuestDef.E_SKILL.FREEZE:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.FREEZE;
				break;
			case MC_QuestDef.E_SKILL.DARKNESS:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.DARKNESS;
				break;
			case MC_QuestDef.E_SKILL.ATK_ZERO:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.ZERO_ATK;
				break;
			case MC_QuestDef.E_SKILL.DEF_ZERO:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.ZERO_DEF;
				break;
			case MC_QuestDef.E_SKILL.NOMAL_ATK_INVALID:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.NOMAL_ATK_INVALID;
				break;
			case MC_QuestDef.E_SKILL.SKILL_ATK_INVALID:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.SKILL_ATK_INVALID;
				break;
			case MC_QuestDef.E_SKILL.BUFF_INVALID:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.BUFF_INVALID;
				break;
			case MC_QuestDef.E_SKILL.DEBUFF_INVALID:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.DEBUFF_INVALID;
				break;
			case MC_QuestDef.E_SKILL.FREEZE_INVALID:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.FREEZE_INVALID;
				break;
			case MC_QuestDef.E_SKILL.ADD_COOLTIME_INVALID:
				cTempCastStatus.CAST_STATUS = (int)MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID;
				break;
		}
		// The fixed value and the MIN and MAX range are all copied. getAttack and getDefense roll
		// between MIN and MAX and use CAST_VALUE as the base for percent modifiers.
		cTempCastStatus.CAST_VALUE = fCastValue;
		cTempCastStatus.CAST_VALUE_MIN = 			fCastValueMin;
		cTempCastStatus.CAST_VALUE_MAX = 			fCastValueMax;
		cTempCastStatus.CAST_VALUE_EFFECT = 		fCastValueEffect;
		cTempCastStatus.IS_PERCENT = bParcent;
		cTempCastStatus.TURN = nTurn;
		cTempCastStatus.NORMALIZE_PROBABILITY = nNormalizeProbability;
		// A record with a positive NORMALIZE_PROBABILITY gets TURN 1, because courseCastStatus
		// ends such records by a chance roll instead of counting them down.
		if (0 < cTempCastStatus.NORMALIZE_PROBABILITY)
		{
			cTempCastStatus.TURN = 1;
		}
		// The record is passed along with the caster index and false, and the callback's result
		// becomes this method's result.
		return onCastStatus(nIdx, cTempCastStatus, false);
	}



	//--------------------------------------------------------------------------------------------------------------
	// ステータス状態
	//--------------------------------------------------------------------------------------------------------------
	public static bool isCastStatus(MC_QuestDef.E_CAST_STATUS eCastStatus, List<L_TEMP_CAST_STATUS> listCastStatus)
	{
		// A null list counts as having no statuses, so callers need not check for null first.
		if (listCastStatus == null)
		{
			return false;
		}
		for (int i = 0; i < listCastStatus.Count; i++)
		{
			if ((int)eCastStatus == listCastStatus[i].CAST_STATUS)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The same grouping as the BUFF branch of releaseCastStatus, so a change here must be made
	/// there as well.
	/// </summary>
	public static bool isBuffStatus(MC_QuestDef.E_CAST_STATUS eCastStatus)
	{
		switch (eCastStatus)
		{
		case MC_QuestDef.E_CAST_STATUS.NOMAL_ATK_INVALID:
		case MC_QuestDef.E_CAST_STATUS.SKILL_ATK_INVALID:
		case MC_QuestDef.E_CAST_STATUS.DEBUFF_INVALID:
		case MC_QuestDef.E_CAST_STATUS.FREEZE_INVALID:
		case MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID:
		case MC_QuestDef.E_CAST_STATUS.BUF_ATK:
		case MC_QuestDef.E_CAST_STATUS.BUF_DEF:
		case MC_QuestDef.E_CAST_STATUS.COUNTER:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// The same grouping as the DEBUFF branch of releaseCastStatus. BUFF_INVALID counts as a debuff
	/// because it blocks the holder's buffs.
	/// </summary>
	public static bool isDebuffStatus(MC_QuestDef.E_CAST_STATUS eCastStatus)
	{
		switch (eCastStatus)
		{
		case MC_QuestDef.E_CAST_STATUS.DEB_ATK:
		case MC_QuestDef.E_CAST_STATUS.DEB_DEF:
		case MC_QuestDef.E_CAST_STATUS.POIZON:
		case MC_QuestDef.E_CAST_STATUS.DEADLY_POIZON:
		case MC_QuestDef.E_CAST_STATUS.DARKNESS:
		case MC_QuestDef.E_CAST_STATUS.FREEZE:
		case MC_QuestDef.E_CAST_STATUS.ZERO_ATK:
		case MC_QuestDef.E_CAST_STATUS.ZERO_DEF:
		case MC_QuestDef.E_CAST_STATUS.BUFF_INVALID:
			return true;
		default:
			return false;
		}
	}

	//--------------------------------------------------------------------------------------------------------------
	// ステータス異常ターン進める
	//--------------------------------------------------------------------------------------------------------------
	public static List<L_TEMP_CAST_STATUS> courseCastStatus(List<L_TEMP_CAST_STATUS> listCastStatus)
	{
		// FREEZE is checked once before the loop, so while it is present only FREEZE records
		// advance and every other record keeps its turns.
		bool bFreeze = isCastStatus(MC_QuestDef.E_CAST_STATUS.FREEZE, listCastStatus);
		for (int i = 0; i < listCastStatus.Count; i++)
		{
			if( !bFreeze || listCastStatus[i].CAST_STATUS == (int)MC_QuestDef.E_CAST_STATUS.FREEZE )
			{
				// A positive NORMALIZE_PROBABILITY makes the record end by chance: a value of 30
				// gives a thirty percent chance on each call to set TURN to 0, and otherwise it is
				// left as it is.
				if (0 < listCastStatus[i].NORMALIZE_PROBABILITY)
				{
					if (checkprobability(listCastStatus[i].NORMALIZE_PROBABILITY / 100.0f))
					{
						listCastStatus[i].TURN = 0;
					}
				}
				else
				{
					// Other records lose one turn per call, and TURN may go below zero if the
					// records are not removed once they reach 0.
					listCastStatus[i].TURN--;
				}
			}
		}
		// The records are changed in place and the same list is returned, so the caller's list
		// already reflects the new turn counts.
		return listCastStatus;
	}

	/// <summary>
	/// Releasing a status sets its TURN to 0 and does not remove it from the list. ALL, BUFF and
	/// DEBUFF act as group selectors, and any other value matches records of that exact status; an
	/// empty argument list changes nothing.
	/// </summary>
	public static List<L_TEMP_CAST_STATUS> releaseCastStatus(List<L_TEMP_CAST_STATUS> listCastStatus, params MC_QuestDef.E_CAST_STATUS[] eCastStatus)
	{
		for (int i = 0; i < listCastStatus.Count; i++)
		{
			for (int k = 0; k < eCastStatus.Length; k++)
			{
				// ALL ends every record, whatever its status.
				if (eCastStatus[k] == MC_QuestDef.E_CAST_STATUS.ALL)
				{
					listCastStatus[i].TURN = 0;
				}
				else if (eCastStatus[k] == MC_QuestDef.E_CAST_STATUS.BUFF)
				{
					switch ((MC_QuestDef.E_CAST_STATUS)listCastStatus[i].CAST_STATUS)
					{
						case MC_QuestDef.E_CAST_STATUS.NOMAL_ATK_INVALID:
						case MC_QuestDef.E_CAST_STATUS.SKILL_ATK_INVALID:
						case MC_QuestDef.E_CAST_STATUS.DEBUFF_INVALID:
						case MC_QuestDef.E_CAST_STATUS.FREEZE_INVALID:
						case MC_QuestDef.E_CAST_STATUS.ADD_COOLTIME_INVALID:
						case MC_QuestDef.E_CAST_STATUS.BUF_ATK:
						case MC_QuestDef.E_CAST_STATUS.BUF_DEF:
						case MC_QuestDef.E_CAST_STATUS.COUNTER: 
							listCastStatus[i].TURN = 0; 
							break;
					}
				}
				else if (eCastStatus[k] == MC_QuestDef.E_CAST_STATUS.DEBUFF)
				{
					switch ((MC_QuestDef.E_CAST_STATUS)listCastStatus[i].CAST_STATUS)
					{
						case MC_QuestDef.E_CAST_STATUS.DEB_ATK:
						case MC_QuestDef.E_CAST_STATUS.DEB_DEF:
						case MC_QuestDef.E_CAST_STATUS.POIZON:
						case MC_QuestDef.E_CAST_STATUS.DEADLY_POIZON:
						case MC_QuestDef.E_CAST_STATUS.DARKNESS:
						case MC_QuestDef.E_CAST_STATUS.FREEZE:
						case MC_QuestDef.E_CAST_STATUS.ZERO_ATK:
						case MC_QuestDef.E_CAST_STATUS.ZERO_DEF:
						case MC_QuestDef.E_CAST_STATUS.BUFF_INVALID:
							listCastStatus[i].TURN = 0; 
							break;
					}
				}
				else if ((int)eCastStatus[k] == listCastStatus[i].CAST_STATUS)
				{
					// A direct match on the status code, used for any selector that is not ALL,
					// BUFF or DEBUFF.
					listCastStatus[i].TURN = 0;
				}
			}
		}
		return listCastStatus;
	}


	//--------------------------------------------------------------------------------------------------------------
	// ローカルデータ全て削除
	//--------------------------------------------------------------------------------------------------------------
	public static void removeQuestLocalData()
	{
		// Each call below clears one temporary quest table held by the MC_LocalData singleton; a
		// new temporary table needs its own line here to be cleared as well.
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_AVATAR_SKILL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BATTLE_DAMAGED>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BATTLE_SKILL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BATTLE_SYMBOL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BONUS_CHARACTER>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BONUS_SYMBOL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BREAK_TILE>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_BONUS_VOLUME>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_CAST_STATUS>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_GP>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_DAMAGE_EFFECT>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_DECK>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_DOOR>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_EFFECT_TILE>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_ENEMY>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_ENEMY_DETAIL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_ENEMY_DROP>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_EVENT_POINT>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_GET_ITEM>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_GOAL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_NOTE>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_NPC>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_RECOVERY>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_SIGNBOARD>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_SKILL>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_SKILL_FLOOR>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_SKILL_UPPER>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_STAGE>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_STATUS>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_SWITCH>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_TALK>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_TREASURE>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_UNLOCK>();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_UNLOCK_KEY>();
	}


	//バトルBGM再生
	//--------------------------------------------------------------------------------------------------------------
	public static void playBgm(int nNoteLv, string sAssetPath)
	{
		// サウンド再生
		Singleton<MC_Sound>.getInstance.loadPlayBGM(string.Format("Music_{0}", nNoteLv), sAssetPath, 2.0f);
	}

	//--------------------------------------------------------------------------------------------------------------
	//戦闘中で使われるすべてのSE
	//--------------------------------------------------------------------------------------------------------------
	public static void playM_BattleSound(MC_QuestDef.E_BATTLE_SE eSe, int nBattleType)
	{
		string sFileName;

		List<string> listSe = new List<string> ();

		// Collects every sound row whose battle type and key name both match. The key name is
		// looked up in MC_QuestDef.SE_BATTLE_NAME using the enum value as the index.
		for (int i = 0; i < Singleton<MC_GameData>.getInstance.listM_BattleSound.Count; i++)
		{
			if (nBattleType == Singleton<MC_GameData>.getInstance.listM_BattleSound[i].BATTLE_TYPE)
			{
				// eSe must be a valid index into SE_BATTLE_NAME, or the array lookup throws.
				if (MC_QuestDef.SE_BATTLE_NAME[(int)eSe] == Singleton<MC_GameData>.getInstance.listM_BattleSound[i].SE_KEY_NAME)
				{
					listSe.Add (Singleton<MC_GameData>.getInstance.listM_BattleSound[i].SE_NAME);
				}
			}
		}

		// When no row matches, nothing plays.
		if (listSe.Count == 0)
			return;

		if (1 < listSe.Count) 
		{
			// The integer getRandom excludes its upper bound, so any index from 0 to Count - 1 can
			// be chosen.
			sFileName = listSe [getRandom(0, listSe.Count)];
		}
		else 
		{
			sFileName = listSe [0]; //一つしかない場合は固定SEかなので。
		}


		// A file name with a {0} placeholder is filled with the lower-cased name of the current
		// user's character from MC_Def.CHARA_NAME.
		if( 0 <= sFileName.IndexOf("{0}") ) 	
		{
			// 連携名をキャラ名に置き換える
			sFileName = string.Format (sFileName, MC_Def.CHARA_NAME [MC_User.GetCharaId ()].ToLower());
		}

		Singleton<MC_Sound>.getInstance.loadPlaySE(sFileName);
	}

	// 共通ウィンドウ描画
	//--------------------------------------------------------------------------------------------------------------
	public static void drawWindow(string sWinName, MC_WindowMng.OnButtonClick onClick) 
	{
		// Button labels and click sounds are the same for every window, and each key is added
		// once, since Dictionary.Add throws on a duplicate key.
		Dictionary<string, string> dicButtonAssetPath = new Dictionary<string, string>();
		dicButtonAssetPath.Add(MC_WindowMng.KEY_L_BTN, "いいえ");
		dicButtonAssetPath.Add(MC_WindowMng.KEY_R_BTN, "はい");
		dicButtonAssetPath.Add(MC_WindowMng.KEY_C_BTN, "ＯＫ");
		dicButtonAssetPath.Add(MC_WindowMng.KEY_SE_L_CLICK, "ClickSound_Cancel");
		dicButtonAssetPath.Add(MC_WindowMng.KEY_SE_R_CLICK, "ClickSound_OK");
		dicButtonAssetPath.Add(MC_WindowMng.KEY_SE_C_CLICK, "ClickSound_OK");		
		dicButtonAssetPath.Add(MC_WindowMng.KEY_SE_CLOSE, "ClickSound_Cancel");		

		// Every window gets two buttons unless its case below chooses one; a name with no case
		// gets no title or message entries.
		MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.TWO;
		switch (sWinName)
		{
			// 本当にリタイアしますか？
		case "Win_QuestRetire":			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "クエストのリタイア");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "クエストをリタイアします。\nよろしいですか？");
			break;	
			// クエスト（バトル）リタイア確認
		case "Win_ReQuestRetire":
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "クエストのリタイア");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "取得したアイテム、経験値、\nGPなどが失われてしまいます。\n\n本当にリタイアしても\nよろしいですか？");
			break;	
			// 本当に復活しますか？
		case "Win_Continue":			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "バトルに負けちゃった！");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, string.Format("ＨＰがゼロになりました。\nミクコインを１枚消費して\n復活できます。\n復活しますか？\n所持ミクコイン：{0}枚", MC_User.GetUserStone()));
			// The continue window adds KEY_ENABLE_ESCAPE with "0", and its message shows the
			// user's current stone count from MC_User.GetUserStone.
			dicButtonAssetPath.Add(MC_WindowMng.KEY_ENABLE_ESCAPE, "0");
			break;	
			// 戦闘リタイア確認
		case "Win_ReContinue":
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "バトルに負けちゃった！");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "クエストで入手したアイテムや\n経験値、ＧＰは放棄されます。\n本当によろしいですか？");
			break;	
			// ミクコイン消費します
		case "Win_UseMikuCoin":
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "バトルに負けちゃった！");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "ミクコインを１枚消費します。\nよろしいですか？");	
			break;
		case "Win_NotMikuCoin":
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "バトルに負けちゃった！");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "ミクコインが不足しています！");	
			// The only single-button window here, since it has no choice to confirm.
			eBtnType = MC_WindowMng.E_BTN_TYPE.ONE;
			break;
			// バトル中リタイアの確認
		case "Win_BattleRetire":			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "クエストのリタイア");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "クエストをリタイアします。\nよろしいですか？");
			break;	
		case "Win_ReBattleRetire":
			dicButtonAssetPath.Add(MC_WindowMng.KEY_TITLE, "クエストのリタイア");			
			dicButtonAssetPath.Add(MC_WindowMng.KEY_MESSAGE, "取得したアイテム、経験値、GPなどが失われてしまいます。\n本当にリタイアしてもよろしいですか？");
			break;			
		}

		// The same onClick is passed in all three callback slots, so one handler receives the
		// result of every button.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, sWinName, dicButtonAssetPath, eBtnType, 0.0f, onClick, onClick, onClick, null);
	}
}
