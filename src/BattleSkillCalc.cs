/// <summary>
/// Runs a skill for the whole player party rather than for one attacker. ExecuteBattleSkill clears
/// the running SkillEffectValue, takes the executing casts from MyBattleModel.PlayerCastList and
/// the skill from the given data, then runs CalculateSkill, which walks that skill's details and
/// hands each to the inherited per-effect handlers. Unlike the base loop, this one never checks or
/// resets execSkill, so every detail runs even when an earlier one reached no target. CalcBaseValue
/// replaces attacker-based bases with party totals, which the inherited handlers pick up through
/// virtual dispatch.
/// </summary>
public class BattleSkillCalc : CastSkillCalc
{
    public System.Collections.Generic.List<CastModel> SkillExecuter { get; set; }
    public SkillModel TempBattleSkill { get; set; }

    public bool ExecuteBattleSkill(BattleModel.BattleSkillData battleSkill)
    {

        bool result = false;

        // The reset must come first because the SkillEffectValue setter can only raise the value,
        // so a previous skill's result would otherwise carry into SkillValue-based details.
        ResetValue();
        SkillExecuter = MyBattleModel.PlayerCastList;
        TempBattleSkill = battleSkill.Skill;
        CalculateSkill();
        result = true;
        // The use counter rises on every call, and true is returned whether or not any detail
        // reached a target.
        ++battleSkill.TempCount;
        return result;
    }

    public override void CalculateSkill()
    {
        foreach (SkillDetail detail in TempBattleSkill.SkillDetail)
        {
            // EffectAttach inside each handler reads TempEffect, so it has to be set before the
            // handler runs.
            TempEffect = detail.SkillEffect;

            switch (detail.SkillType)
            {
                case SkillEffectType.NormalAttack:
                    this.skillNormalAttack(detail);
                    break;
                case SkillEffectType.SerialAttack:
                    this.skillSerialAttack(detail);
                    break;
                case SkillEffectType.Buff:
                    this.skillBuff(detail);
                    break;
                case SkillEffectType.Debuff:
                    this.skillDebuff(detail);
                    break;
                case SkillEffectType.PlusCoolTime:
                    this.skillPlusCoolTime(detail);
                    break;
                case SkillEffectType.MinusCoolTime:
                    this.skillMinusCoolTime(detail);
                    break;
                case SkillEffectType.CounterAttack:
                    this.skillCounterAttack(detail);
                    break;
                case SkillEffectType.Heal:
                    this.skillHeal(detail);
                    break;
                case SkillEffectType.Regain:
                    break;
                case SkillEffectType.Darkness:
                    this.skillDarkness(detail);
                    break;
                case SkillEffectType.Poison:
                    this.skillPoison(detail);
                    break;
                case SkillEffectType.DeadlyPoison:
                    this.skillDeadlyPoison(detail);
                    break;
                case SkillEffectType.Freeze:
                    this.skillFreeze(detail);
                    break;
                default:
                    break;
            }
        }
    }

    public override float CalcBaseValue(SkillDetail skillDetail)
    {
        float baseValueMin = 0F;
        float baseValueMax = 0F;
        // Damage and any other base type leave both bounds at 0.
        switch (skillDetail.BaseParamater)
        {
            case EffectBaseParamater.SetValue:
                baseValueMin = skillDetail.ValueRangeMin;
                baseValueMax = skillDetail.ValueRangeMax;
                break;
            case EffectBaseParamater.Attack:
                // Sums current ATK, not DefaultATK, over every executor: casts with ATK 100, 120
                // and 80 give 300 for both bounds. An empty list gives 0.
                baseValueMin = baseValueMax = this.getTempATKValue();
                break;
            case EffectBaseParamater.Defence:
                baseValueMin = baseValueMax = this.getTempDEFValue();
                break;
            case EffectBaseParamater.SkillValue:
                baseValueMin = baseValueMax = SkillEffectValue;
                break;
        }
        return this.CalcValue(skillDetail, baseValueMin, baseValueMax);
    }

    private float getTempATKValue()
    {
        float retValue = 0F;
        this.SkillExecuter.ForEach(cast => retValue += cast.ATK);
        return retValue;
    }

    private float getTempDEFValue()
    {
        float retValue = 0F;
        this.SkillExecuter.ForEach(cast => retValue += cast.DEF);
        return retValue;
    }


}
