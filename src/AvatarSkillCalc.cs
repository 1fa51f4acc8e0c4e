using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill bonus multipliers are the product of every matching L_TEMP_SKILL_UPPER row. If no row
/// matches, the result is 1.
/// </summary>
public class AvatarSkillCalc {

    public float ComboUpper(CharacterType charactorType)
    {
        int[] target = getTargetType(charactorType);

        var sql = new SqlCondition();
        sql.Where("TARGET_TYPE", target);
        sql.Where("EFFECT_TYPE", (int)EffectParamater.Combo);

        return calcValues(LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL_UPPER>(sql));
    }

    public float GetBattleSkillUpper(int SkillCategory, SkillEffectType effectType, EffectParamater effectParam, int targetAmount)
    {
        EffectParamater battleTempSkill = EffectParamater.CastSingleAttack;
        switch (effectType)
        {
            case SkillEffectType.NormalAttack:
                // A targetAmount of 2 or more picks the multi-target effect; 1 or less picks the
                // single-target one. A Buff with any other parameter, or an effect type not
                // listed, falls back to CastSingleAttack.
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiAttack : EffectParamater.CastSingleAttack;
                break;
            case SkillEffectType.SerialAttack:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiCommboAttack : EffectParamater.CastSingleCommboAttack;
                break;
            case SkillEffectType.Heal:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiHeal : EffectParamater.CastSingleHeal;
                break;
            case SkillEffectType.Buff:
                if (effectParam == EffectParamater.Attack)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiAtkUp : EffectParamater.CastSingleAtkUp;
                }
                else if (effectParam == EffectParamater.Defence)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiDefUp : EffectParamater.CastSingleDefUp;
                }
                break;
            case SkillEffectType.PlusCoolTime:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiNextUp : EffectParamater.CastSingleNextUp;
                break;
            case SkillEffectType.Poison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiPoison : EffectParamater.CastSinglePoison;
                break;
            case SkillEffectType.DeadlyPoison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiDeathPoison : EffectParamater.CastSingleDeathPoison;
                break;
            case SkillEffectType.Freeze:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiFreeze : EffectParamater.CastSingleFreeze;
                break;
            case SkillEffectType.Darkness:
                battleTempSkill = targetAmount > 1 ? EffectParamater.CastMultiDarkness : EffectParamater.CastSingleDarkness;
                break;
        }

        var sql = new SqlCondition();
        sql.Where("SKILL_CATEGORY", SkillCategory);
        sql.Where("EFFECT_TYPE", (int)battleTempSkill);
        // Rows must also match targetAmount exactly, not just the single/multi choice made above.
        sql.Where("TARGET_AMOUNT", targetAmount);

        return calcValues(LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL_UPPER>(sql));
    }

    public float GetSkillUpper(CharacterType charactorType, int SkillCategory, SkillEffectType effectType, EffectParamater effectParam, int targetAmount)
    {
        int[] target = getTargetType(charactorType);
        EffectParamater battleTempSkill = EffectParamater.CastSingleAttack;
        switch (effectType)
        {
            case SkillEffectType.NormalAttack:
                // Uses a separate set of effect codes from GetBattleSkillUpper, and the rows are
                // also filtered by character target type.
                battleTempSkill = targetAmount > 1 ? EffectParamater.AttackMulti : EffectParamater.AttackSingle;
                break;
            case SkillEffectType.SerialAttack:
                battleTempSkill = targetAmount > 1 ? EffectParamater.ComboAttackMulti : EffectParamater.ComboAttackSingle;
                break;
            case SkillEffectType.Heal:
                battleTempSkill = targetAmount > 1 ? EffectParamater.HealMulti : EffectParamater.HealSingle;
                break;
            case SkillEffectType.Buff:
                if (effectParam == EffectParamater.Attack)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.PowerUpMulti : EffectParamater.PowerUpSingle;
                }
                else if (effectParam == EffectParamater.Defence)
                {
                    battleTempSkill = targetAmount > 1 ? EffectParamater.DefenceUpMulti : EffectParamater.DefenceUpSingle;
                }
                break;
            case SkillEffectType.PlusCoolTime:
                battleTempSkill = targetAmount > 1 ? EffectParamater.NextAttackUpMulti : EffectParamater.NextAttackUpSingle;
                break;
            case SkillEffectType.Poison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.PoisonMulti : EffectParamater.PoisonSingle;
                break;
            case SkillEffectType.DeadlyPoison:
                battleTempSkill = targetAmount > 1 ? EffectParamater.WeakPoisonMulti : EffectParamater.WeakPoisonSingle;
                break;
            case SkillEffectType.Freeze:
                battleTempSkill = targetAmount > 1 ? EffectParamater.FreezeMulti : EffectParamater.FreezeSingle;
                break;
            case SkillEffectType.Darkness:
                battleTempSkill = targetAmount > 1 ? EffectParamater.DarknessMulti : EffectParamater.DarknessSingle;
                break;
        }

        var sql = new SqlCondition();
        sql.Where("TARGET_TYPE", target);
        sql.Where("SKILL_CATEGORY", SkillCategory);
        sql.Where("EFFECT_TYPE", (int)battleTempSkill);
        sql.Where("TARGET_AMOUNT", targetAmount);

        return calcValues(LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL_UPPER>(sql));
    }

    private float calcValues(List<BrireFen.WebApi.L_TEMP_SKILL_UPPER> tempSkillUpper)
    {
        // Example: matching rows with UPPERVALUE 1.2 and 1.5 give 1.8. An empty list gives 1,
        // which leaves the value unchanged.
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

    private int[] getTargetType(CharacterType charactorType)
    {
        var targetType = new int[] { };
        switch (charactorType)
        {
            case CharacterType.Enemy:
                // Each character matches its own target type plus 41, which every non-enemy type
                // shares. Enemy matches only 60, and any other type matches only 41.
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
