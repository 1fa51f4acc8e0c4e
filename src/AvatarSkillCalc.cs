/*
 * Computes skill multipliers from the local L_TEMP_SKILL_UPPER table. Each public method turns its
 * inputs into query conditions, usually with an effect code chosen from the skill effect type and
 * whether more than one target is hit. It reads the matching rows through LocalDataController and
 * returns the product of their UPPERVALUE fields. GetBattleSkillUpper uses the Cast effect codes
 * without a target-type filter, while GetSkillUpper uses the Battle codes and also filters by the
 * character's target codes.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarSkillCalc {

    /// <summary>
    /// Multiplier for combo effects on the given character type, filtered only by its target codes
    /// and the combo effect code.
    /// </summary>
    public float ComboUpper(CharacterType charactorType)
    {
        int[] target = getTargetType(charactorType);

        var sql = new SqlCondition();
        sql.Where("TARGET_TYPE", target);
        sql.Where("EFFECT_TYPE", (int)EffectParamater.ComboEffect);

        return calcValues(LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL_UPPER>(sql));
    }

    public float GetBattleSkillUpper(int SkillCategory, SkillEffectType effectType, EffectParamater effectParam, int targetAmount)
    {
        // Counts above 1 select the multi form, so 0 and 1 both give the single form. Effect types
        // not listed, and buffs on anything but Attack or Defence, keep CastSingleAttack. For
        // example, Heal with targetAmount 3 gives CastMultiHeal, and the rows are also filtered by
        // TARGET_AMOUNT 3.
        EffectParamater battleTempSkill = EffectParamater.CastSingleAttack;
        switch (effectType)
        {
            case SkillEffectType.NormalAttack:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiAttack : EffectParamater.CastSingleAttack;
                break;
            case SkillEffectType.SerialAttack:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiSerialAttack : EffectParamater.CastSerialAttack;
                break;
            case SkillEffectType.Heal:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiHeal : EffectParamater.CastSingleHeal;
                break;
            case SkillEffectType.Buff:
                if (effectParam == EffectParamater.Attack)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiBuff_ATK : EffectParamater.CastSingleBuff_ATK;
                }
                else if (effectParam == EffectParamater.Defence)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiBuff_DEF : EffectParamater.CastSingleBuff_DEF;
                }
                break;
            case SkillEffectType.PlusCoolTime:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiCoolTime : EffectParamater.CastSingleCoolTime;
                break;
            case SkillEffectType.Poison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiPoison : EffectParamater.CastSinglePoison;
                break;
            case SkillEffectType.DeadlyPoison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiDeadlyPoison : EffectParamater.CastSingleDeadlyPoison;
                break;
            case SkillEffectType.Freeze:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiFreeze : EffectParamater.CastSingleFreeze;
                break;
            case SkillEffectType.Darkness:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiDarkness : EffectParamater.CastSingleDarkness;
                break;
        }

        // No target-type condition here, so rows for every target type can match.
        var sql = new SqlCondition();
        sql.Where("SKILL_CATEGORY", SkillCategory);
        sql.Where("EFFECT_TYPE", (int)battleTempSkill);
        sql.Where("TARGET_AMOUNT", targetAmount);

        return calcValues(LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL_UPPER>(sql));
    }

    public float GetSkillUpper(CharacterType charactorType, int SkillCategory, SkillEffectType effectType, EffectParamater effectParam, int targetAmount)
    {
        int[] target = getTargetType(charactorType);
        // Same mapping as GetBattleSkillUpper but with the Battle codes; the fallback for unlisted
        // cases is still CastSingleAttack.
        EffectParamater battleTempSkill = EffectParamater.CastSingleAttack;
        switch (effectType)
        {
            case SkillEffectType.NormalAttack:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiAttack : EffectParamater.BattleSingleAttack;
                break;
            case SkillEffectType.SerialAttack:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiSerialAttack : EffectParamater.BattleSerialAttack;
                break;
            case SkillEffectType.Heal:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiHeal : EffectParamater.BattleSingleHeal;
                break;
            case SkillEffectType.Buff:
                if (effectParam == EffectParamater.Attack)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiBuff_ATK : EffectParamater.BattleSingleBuff_ATK;
                }
                else if (effectParam == EffectParamater.Defence)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiBuff_DEF : EffectParamater.BattleSingleBuff_DEF;
                }
                break;
            case SkillEffectType.PlusCoolTime:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiCoolTime : EffectParamater.BattleSingleCoolTime;
                break;
            case SkillEffectType.Poison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiPoison : EffectParamater.BattleSinglePoison;
                break;
            case SkillEffectType.DeadlyPoison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiDeadlyPoison : EffectParamater.BattleSingleDeadlyPoison;
                break;
            case SkillEffectType.Freeze:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiFreeze : EffectParamater.BattleSingleFreeze;
                break;
            case SkillEffectType.Darkness:
                battleTempSkill = targetAmount > 1 ? EffectParamater.BattleMultiDarkness : EffectParamater.BattleSingleDarkness;
                break;
        }

        var sql = new SqlCondition();
        // The array from getTargetType is passed as a whole as the TARGET_TYPE condition.
        sql.Where("TARGET_TYPE", target);
        sql.Where("SKILL_CATEGORY", SkillCategory);
        sql.Where("EFFECT_TYPE", (int)battleTempSkill);
        sql.Where("TARGET_AMOUNT", targetAmount);

        return calcValues(LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL_UPPER>(sql));
    }

    /// <summary>
    /// Multiplies all row values starting from 1, so no rows give 1 and rows of 1.2 and 1.5 give
    /// 1.8. Each value is cast to float before it is multiplied.
    /// </summary>
    private float calcValues(List<BrireFen.WebApi.L_TEMP_SKILL_UPPER> tempSkillUpper)
    {
        float calcUpper = 1f;
        if (tempSkillUpper.Count > 0)
        {
            foreach (var upperValue in tempSkillUpper)
            {
                calcUpper *= (float)upperValue.UPPERVALUE;
            }
        }
        return calcUpper;
    }

    /// <summary>
    /// Maps a character type to its target codes: enemies get 60 alone, each listed character gets
    /// its own code plus 41, and any other type gets 41 only. A new array is made on each call.
    /// </summary>
    private int[] getTargetType(CharacterType charactorType)
    {
        var targetType = new int[] { };
        switch (charactorType)
        {
            case CharacterType.Enemy:
                targetType = new int[] { 60 };
                break;
            case CharacterType.Miku:
                targetType = new int[] { 1,41 };
                break;
            case CharacterType.Rin:
                targetType = new int[] { 2,41 };
                break;
            case CharacterType.Len:
                targetType = new int[] { 3,41 };
                break;
            case CharacterType.Luka:
                targetType = new int[] { 4,41 };
                break;
            case CharacterType.Meiko:
                targetType = new int[] { 6,41 };
                break;
            case CharacterType.Kaito:
                targetType = new int[] { 5,41 };
                break;
            case CharacterType.Unit:
                targetType = new int[] { 20,41 };
                break;
            default:
                targetType = new int[] { 41 };
                break;
        }
        return targetType;
    }
}
