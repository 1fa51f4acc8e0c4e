/*
 * Computes and applies a skill's effects in battle. ExecuteSkill fires the current attacker's
 * skill once its skill points reach the trigger amount; CalculateSkill walks the skill's details
 * in order and passes each to a handler chosen by effect type. Handlers select targets through
 * MyBattleModel.SetTarget, visit them with SetNextTarget, apply damage, stat changes, cooldown
 * shifts, heals or bad statuses to TempTarget, and record each hit with EffectAttach. They share
 * execSkill, which reports whether the last detail reached a target and halts later details when
 * it did not, and SkillEffectValue, a running maximum that later SkillValue-based details build
 * on.
 */
using System;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;
using UnityEngine;

public class CastSkillCalc
{
    #region Attribute
    /// <summary>
    /// ResetValue writes this field directly because the property setter can only raise it.
    /// </summary>
    private int skillEffectValue = 0;
    #endregion

    #region getter &&& setter
    /// <summary>
    /// Effects of the detail being processed; set before each handler and recorded against every
    /// target by EffectAttach.
    /// </summary>
    public List<BrireFen.WebApi.M_EFFECT> TempEffect = new List<BrireFen.WebApi.M_EFFECT>();

    public BattleModel MyBattleModel { get; set; }

    public int SkillEffectValue
    {
        get
        {
            return this.skillEffectValue;
        }
        set
        {
            // Keeps the largest value since the last reset: with 40 stored, setting 25 leaves 40
            // and setting 60 stores 60.
            if (value > this.skillEffectValue)
            {
                this.skillEffectValue = value;
            }
        }
    }
    #endregion

    #region AttackDamageRange
    /// <summary>
    /// Damage that provoked a counter attack, used as the base when a detail's BaseParamater is
    /// Damage.
    /// </summary>
    private int tempEffectedValue = 0;

    /// <summary>
    /// Multiplier bounds for the random damage spread, 85% to 115%.
    /// </summary>
    private float effectRangeMin = 0.85F;
    private float effectRangeMax = 1.15F;

    #endregion

    /// <summary>
    /// True while a combo runs; it halves CalcValue results and skips counter-attack setup.
    /// </summary>
    private bool isCombo = false;

    /// <summary>
    /// Each handler sets this false on entry and true once any target is affected; CalculateSkill
    /// reads it before each detail.
    /// </summary>
    private bool execSkill = true;

    /// <summary>
    /// ExecuteSKill
    /// </summary>
    /// <returns>成功時:true/発動なし:false</returns>
    public bool ExecuteSkill()
    {
        bool result = false;

        this.isCombo = false;
        this.ResetValue();
        // A trigger amount of 0 means the skill never fires, however many points the attacker has.
        if(this.MyBattleModel.TempAttacker.TriggerSkillPoint == 0)
        {
            return result;
        }
        if (this.MyBattleModel.TempAttacker.SkillPoint >= this.MyBattleModel.TempAttacker.TriggerSkillPoint)
        {
            this.CalculateSkill();
            // Points are spent only when every processed detail reached a target, since a miss
            // both stops the loop and leaves execSkill false; otherwise the points stay for a
            // later attempt.
            if(this.execSkill)
            {
                this.MyBattleModel.TempAttacker.SkillPoint = 0;
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Runs the attacker's skill again at half strength without checking or spending skill points
    /// and reports success. isCombo stays true until ExecuteSkill or ExecCounterAttack clears it.
    /// </summary>
    public bool ExecuteCombo()
    {
        this.isCombo = true;
        this.CalculateSkill();
        return true;
    }

    public void ResetValue()
    {
        this.skillEffectValue = 0;
    }

    public virtual void CalculateSkill()
    {
        this.execSkill = true;
        foreach (SkillDetail detail in this.MyBattleModel.TempAttacker.Skill.SkillDetail)
        {
            // A detail that reached no target ends the loop, so later details run only when
            // earlier ones landed. Regain and unknown types leave the flag as it was.
            if(!this.execSkill)
            {
                break;
            }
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

    /// <summary>
    /// skillNormalAttack
    /// </summary>
    public void skillNormalAttack(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        // The base is rolled once and shared by all targets; only the damage spread is rolled per
        // target.
        float tempEffectValue = this.CalcBaseValue(skillDetail);
        //各ターゲットに対してダメージ計算・付与
        while (this.MyBattleModel.SetNextTarget())
        {
            this.MyBattleModel.TempTarget.AddDamage(this.CalcAttackDamage(skillDetail, tempEffectValue));
            this.EffectAttach();
            this.execSkill = true;
        }
    }

    /// <summary>
    /// skillSerialAttack
    /// </summary>
    public void skillSerialAttack(SkillDetail skillDetail)
    {
        this.execSkill = false;
        float tempEffectValue = this.CalcBaseValue(skillDetail);
		
		int count = skillDetail.Frequency;
		// Targets are chosen afresh each round, so the same cast can be hit more than once:
		// Frequency 3 with two targets a round gives up to six hits. A Frequency of 0 or less runs
		// no round and leaves execSkill false.
		for(int i = count; i > 0;i--)
		{
			//ターゲット選定
			int execTargetCount = this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
			if(execTargetCount == 0)
			{
				break;
			}
			while (this.MyBattleModel.SetNextTarget())
			{
				this.MyBattleModel.TempTarget.AddDamage(this.CalcAttackDamage(skillDetail, tempEffectValue));
				this.EffectAttach();
				this.execSkill = true;
			}
		}
    }

    /// <summary>
    /// skillBuff
    /// </summary>
    public void skillBuff(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        int tmpValre = 0;
        //各ターゲットに対して発動
        while (this.MyBattleModel.SetNextTarget())
        {
            // Rolled per target with CalcBaseBuffValue, so Attack or Defence bases use each
            // target's own default stat; the result is rounded up.
            tmpValre = Mathf.CeilToInt(this.CalcBaseBuffValue(skillDetail));
            switch(skillDetail.TargetParamater)
            {
                case EffectParamater.Defence:
                    this.MyBattleModel.TempTarget.AddStatusDEF(tmpValre, skillDetail.Duration);
                    break;
                case EffectParamater.Attack:
                    this.MyBattleModel.TempTarget.AddStatusATK(tmpValre, skillDetail.Duration);
                    break;
                default:
                    break;
            }
            this.EffectAttach();
            this.execSkill = true;
        }
        // Only the value from the last target visited is offered to the running maximum, or 0 when
        // no target was found.
        this.SkillEffectValue = tmpValre;
    }

    /// <summary>
    /// skillDebuff
    /// </summary>
    public void skillDebuff(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        int tmpValue = 0;
        //各ターゲットに対して発動
        while (this.MyBattleModel.SetNextTarget())
        {
            // Unlike buffs, the base comes from the attacker's default stats; the rounded value is
            // negated when applied.
            tmpValue = Mathf.CeilToInt(this.CalcBaseValue(skillDetail));
            switch(skillDetail.TargetParamater)
            {
                case EffectParamater.Defence:
                    this.MyBattleModel.TempTarget.AddStatusDEF(-tmpValue, skillDetail.Duration);
                    break;
                case EffectParamater.Attack:
                    this.MyBattleModel.TempTarget.AddStatusATK(-tmpValue, skillDetail.Duration);
                    break;
                default:
                    break;
            }
            this.EffectAttach();
            this.execSkill = true;
        }
        this.SkillEffectValue = tmpValue;
    }

    public void skillPlusCoolTime(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        int tmpValue = Mathf.CeilToInt(this.CalcBaseValue(skillDetail));
        //各ターゲットに対して発動
        while (this.MyBattleModel.SetNextTarget())
        {
            // Cooldown changes only when TargetParamater is CoolTime, but every visited target is
            // still recorded and counts as affected.
            switch(skillDetail.TargetParamater)
            {
                case EffectParamater.CoolTime:
                    this.MyBattleModel.TempTarget.AddCoolTime(tmpValue);
                    break;
                default:
                    break;
            }
            this.EffectAttach();
            this.execSkill = true;
        }
        this.SkillEffectValue = tmpValue;
    }

    public void skillMinusCoolTime(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        int tmpValue = Mathf.CeilToInt(this.CalcBaseValue(skillDetail));
        //各ターゲットに対して発動
        while (this.MyBattleModel.SetNextTarget())
        {
            switch(skillDetail.TargetParamater)
            {
                case EffectParamater.CoolTime:
                    this.MyBattleModel.TempTarget.AddCoolTime(-tmpValue);
                    break;
                default:
                    break;
            }
            this.EffectAttach();
            this.execSkill = true;
        }
    }

    /// <summary>
    /// skillCounterAttack
    /// </summary>
    public void skillCounterAttack(SkillDetail skillDetail)
    {
        this.execSkill = false;
        // During a combo the counter setup is skipped yet reported as done, so the following
        // details still run.
        if(this.isCombo)
        {
            this.execSkill = true;
            return;
        }
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        while (this.MyBattleModel.SetNextTarget())
        {
            //カウンター攻撃の設定
            this.MyBattleModel.TempTarget.CounterData = new CastModel.CounterDatas(skillDetail.Duration, skillDetail);
            this.EffectAttach();
            this.execSkill = true;
        }
    }

    /// <summary>
    /// skillHeal
    /// </summary>
    public void skillHeal(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        int tmpValue = Mathf.CeilToInt(this.CalcBaseValue(skillDetail));
        //各ターゲットに対して発動
        while (this.MyBattleModel.SetNextTarget())
        {
            this.MyBattleModel.TempTarget.AddHeal(tmpValue);
            this.EffectAttach();
            this.execSkill = true;
        }
        this.SkillEffectValue = tmpValue;
    }

    /// <summary>
    /// skillRegain
    /// </summary>
    public void skillRegain()
    {
    }

    /// <summary>
    /// skillDarkness
    /// </summary>
    public void skillDarkness(SkillDetail skillDetail)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        while (this.MyBattleModel.SetNextTarget())
        {
            // Only targets with no bad status or already darkened are affected; others are skipped
            // and do not set execSkill.
            if(this.MyBattleModel.TempTarget.TempBadStatus == CastModel.BadStatusType.Normal || this.MyBattleModel.TempTarget.TempBadStatus == CastModel.BadStatusType.Darkness)
            {
                this.MyBattleModel.TempTarget.TempBadStatus = CastModel.BadStatusType.Darkness;
                float minRange = skillDetail.ValueRangeMin;
                float maxRange = skillDetail.ValueRangeMax;
                float updownValue = UnityEngine.Random.Range(minRange,maxRange);
                
                float defaultHit = this.MyBattleModel.TempTarget.DefaultHitRatio;
                // The hit penalty is a rolled percentage of the target's default hit ratio,
                // rounded up: a default of 90 with a roll of 20 gives 18.
                int addYourHit = Mathf.CeilToInt(defaultHit * updownValue / 100.0F);
                
                this.MyBattleModel.TempTarget.AddStatusHitRatio(-addYourHit, skillDetail.Duration);
                this.MyBattleModel.TempTarget.BadstatusNormalizeRate = 0;
                this.EffectAttach();
                this.execSkill = true;

            }
        }
    }

    /// <summary>
    /// skillPoison
    /// </summary>
    public void skillPoison(SkillDetail skillDetail)
    {
        badStatus(skillDetail,CastModel.BadStatusType.Poison);
    }

    /// <summary>
    /// skillDeadlyPoison
    /// </summary>
    public void skillDeadlyPoison(SkillDetail skillDetail)
    {
        badStatus(skillDetail,CastModel.BadStatusType.DeadlyPoison);
    }

    /// <summary>
    /// skillFreeze
    /// </summary>
    public void skillFreeze(SkillDetail skillDetail)
    {
        badStatus(skillDetail,CastModel.BadStatusType.Freeze);
    }

    public void ExecCounterAttack(SkillDetail skillDetail,int tempDamage)
    {
        // Clearing the combo flag keeps the counter from being halved in CalcValue.
        this.isCombo = false;
        //カウンター攻撃を実行し、攻撃者対攻撃対象を反転
        CastModel tmpTarget = this.MyBattleModel.TempTarget;
        CastModel tmpCast = this.MyBattleModel.TempAttacker;


        // Swapping roles makes CalcBaseValue read the countering cast's stats and sends AddDamage
        // to the original attacker; anything called before the restore below sees the reversed
        // roles.
        this.MyBattleModel.TempAttacker = tmpTarget;
        this.MyBattleModel.TempTarget = tmpCast;

        // Lets a Damage-based detail use the damage that provoked the counter.
        this.tempEffectedValue = tempDamage;

        float tempEffectValue = this.CalcBaseValue(skillDetail);
        this.MyBattleModel.TempTarget.AddDamage(this.CalcAttackDamage(skillDetail, tempEffectValue));

        // Recorded under CounterAttackinfo, apart from the normal attack info, with the countering
        // cast stored alongside.
        this.MyBattleModel.CounterAttackinfo.AddData(this.MyBattleModel.TempTarget, this.MyBattleModel.TempAttacker.AttackEffect);
        this.MyBattleModel.CounterAttackinfo.CounterCast = this.MyBattleModel.TempAttacker;

        this.MyBattleModel.TempAttacker = tmpCast;
        this.MyBattleModel.TempTarget = tmpTarget;
    }

    /// <summary>
    /// Matches CalcBaseValue except that Attack and Defence read the current target's defaults
    /// instead of the attacker's, so each target of a buff gets a value scaled to its own stats.
    /// </summary>
    public virtual float CalcBaseBuffValue(SkillDetail skillDetail)
    {
        float baseValueMin = 0F;
        float baseValueMax = 0F;
        switch (skillDetail.BaseParamater)
        {
            case EffectBaseParamater.SetValue:
                baseValueMin = skillDetail.ValueRangeMin;
                baseValueMax = skillDetail.ValueRangeMax;
                break;
            case EffectBaseParamater.Attack:
                baseValueMin = baseValueMax = this.MyBattleModel.TempTarget.DefaultATK;
                break;
            case EffectBaseParamater.Defence:
                baseValueMin = baseValueMax = this.MyBattleModel.TempTarget.DefaultDEF;
                break;
            case EffectBaseParamater.SkillValue:
                baseValueMin = baseValueMax = this.SkillEffectValue;
                break;
            case EffectBaseParamater.Damage:
                baseValueMin = baseValueMax = this.tempEffectedValue;
                break;
            default:
                break;
        }
        return this.CalcValue(skillDetail, baseValueMin, baseValueMax);
    }


    public virtual float CalcBaseValue(SkillDetail skillDetail)
    {
        float baseValueMin = 0F;
        float baseValueMax = 0F;
        switch (skillDetail.BaseParamater)
        {
            case EffectBaseParamater.SetValue:
                baseValueMin = skillDetail.ValueRangeMin;
                baseValueMax = skillDetail.ValueRangeMax;
                break;
            case EffectBaseParamater.Attack:
                baseValueMin = baseValueMax = this.MyBattleModel.TempAttacker.DefaultATK;
                break;
            case EffectBaseParamater.Defence:
                baseValueMin = baseValueMax = this.MyBattleModel.TempAttacker.DefaultDEF;
                break;
            case EffectBaseParamater.SkillValue:
                baseValueMin = baseValueMax = this.SkillEffectValue;
                break;
            case EffectBaseParamater.Damage:
                baseValueMin = baseValueMax = this.tempEffectedValue;
                break;
            default:
                break;
        }
        return this.CalcValue(skillDetail, baseValueMin, baseValueMax);
    }

    public float CalcValue(SkillDetail skillDetail, float baseValueMin, float baseValueMax)
    {
        float calcTarget = 0F;
        float ValueRangeMin = 100.0F;
        float ValueRangeMax = 100.0F;
        float baseParamMin = baseValueMin;
        float baseParamMax = baseValueMax;
        // Without IsParcent the factor is 100/100 = 1, so the base passes through scaled only by
        // SkillUpper and the combo factor.
        if (skillDetail.IsParcent)
        {
            ValueRangeMin = skillDetail.ValueRangeMin;
            ValueRangeMax = skillDetail.ValueRangeMax;
        }

        float comboValue = 1.0F;
        if(this.isCombo)
        {
            comboValue = 0.5F;
        }

        // Example: base 100 to 100, percent range 80 to 120 rolling 110, SkillUpper 1.5 and no
        // combo give ceil(100 × 1.1 × 1.5) = 165; in a combo 82.5 rounds up to 83.
        calcTarget = Mathf.Ceil(UnityEngine.Random.Range(baseParamMin, baseParamMax) * (UnityEngine.Random.Range(ValueRangeMin, ValueRangeMax) / 100.0F) * skillDetail.SkillUpper * comboValue);
        return calcTarget;
    }

    #region attackdaamage

    public int CalcAttackDamage(SkillDetail skillDetail, float tempEffectValue)
    {
        int effectDamage = 0;
        float damageRate = 1.0F;
        float effectRangeMin = this.effectRangeMin;
        float effectRangeMax = this.effectRangeMax;

        // Fixed-value skills skip the random spread and use a multiplier of exactly 1.
        if(skillDetail.IsFixedValue)
        {
            effectRangeMin = effectRangeMax = 1.0F;
        }



        damageRate = 1.0F;
        if (!skillDetail.IsIgnoreDefence)
        {
            // The ratio can only lower damage: a value of 50 against DEF 100 gives 0.5, while
            // against DEF 40 it is 1.25 and the rate stays 1. A DEF of 0 gives infinity or NaN,
            // and both leave the rate at 1.
            float tmpDivision = tempEffectValue / this.MyBattleModel.TempTarget.DEF;
            Log4u.Log("tmpDivision=" + tmpDivision,LogErrorLevel.INFO);
            if (1.0f > tmpDivision)
            {
                damageRate = tmpDivision;
            }
            Log4u.Log("damageRate=" + damageRate,LogErrorLevel.INFO);
        }

        effectDamage = Mathf.CeilToInt(tempEffectValue * damageRate * UnityEngine.Random.Range(effectRangeMin,effectRangeMax));
        Log4u.Log("effectDamage=" + effectDamage, LogErrorLevel.INFO);
        // The assignment yields effectDamage itself, while SkillEffectValue keeps only the largest
        // value since ResetValue. Example: value 50, rate 0.5 and a spread roll of 1.1 give
        // ceil(27.5) = 28.
        return this.SkillEffectValue = effectDamage;
    }

    #endregion

    private void badStatus(SkillDetail skillDetail, CastModel.BadStatusType badstatus)
    {
        this.execSkill = false;
        this.MyBattleModel.SetTarget(skillDetail.Target, skillDetail.TargetAmount);
        while (this.MyBattleModel.SetNextTarget())
        {
            // Eligible targets have no status, the same status, or Poison when DeadlyPoison is
            // applied, which upgrades it; any other status blocks the effect.
            if(this.MyBattleModel.TempTarget.TempBadStatus == CastModel.BadStatusType.Normal || this.MyBattleModel.TempTarget.TempBadStatus == badstatus ||
               (badstatus == CastModel.BadStatusType.DeadlyPoison && this.MyBattleModel.TempTarget.TempBadStatus == CastModel.BadStatusType.Poison))
            {
                
                // ValueRangeMin, rounded up, is the percent chance that the status attaches.
                if(this.judgeAttach(Mathf.CeilToInt(skillDetail.ValueRangeMin)))
                {
                    this.MyBattleModel.TempTarget.TempBadStatus = badstatus;
                    this.MyBattleModel.TempTarget.BadstatusNormalizeRate = skillDetail.NormalizeProbability;
                }

                // The target is recorded and counted as affected even when the roll fails.
                this.EffectAttach();
                this.execSkill = true;
            }

        }
    }

    private bool judgeAttach(int judgeTarget)
    {
        float rand = UnityEngine.Random.value;
        // The roll of 0 to 1 becomes 0 to 100 after rounding up; 0.234 gives 24, which passes a
        // chance of 30. A chance of 100 always passes, and 0 passes only when the roll is exactly
        // 0.
        if (Mathf.CeilToInt(rand * 100) <= judgeTarget)
        {
            return true;
        }
        return false;
    }

    public void EffectAttach()
    {
        // Pairs the current target with TempEffect in the battle's attack info.
        this.MyBattleModel.Attackinfo.AddData(this.MyBattleModel.TempTarget, TempEffect);
    }

}
