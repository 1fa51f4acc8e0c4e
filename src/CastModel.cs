/*
 * Holds one battle unit's live state: HP, attack, defence and hit ratio with timed boosts, cool
 * time, skill points, bad status and counter data. HP, cool-time, skill-point and ATK-buff changes
 * each enqueue an AddValue record in TempAddValueQueue, and GetMySE maps a record to a configured
 * sound-effect name. GoRound advances the round-based counters unless the unit is frozen. During
 * an attack, StackSkillPoint stages points and EndAttacking commits them before deciding whether
 * to refill the cool time. Reading Alive on a unit with 0 HP also sets its cool time to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;

public class CastModel
{
    public CastModel() { }
    public CastModel(int cardID, string cardName, int chara, int hp,int maxhp, int atk, int def, int ct, int skillID, int skillLv, int skillTrigger,int rarity, double crit)
    {
        CardID =cardID;
        CardName = cardName;
        Character = (CharacterType)chara;
        Rarity = (RarityType)rarity;
        this.MaxHP = maxhp;
        // MaxHP is assigned first because the HP setter clamps to MaxHP; with MaxHP still 0, HP
        // would become 0. DefaultHP keeps the unclamped hp.
        this.HP = DefaultHP = hp;
        this.DefaultATK = atk;
        this.DefaultDEF = def;
        this.BaseCoolTime = ct;
        this.SkillID = skillID;
        this.SkillLV = skillLv;
        // These bounds are the clamp range calcStatus applies to ATK and DEF after summing boosts.
        this.MaxATK = 1000000;
        this.MinATK = 1;
        this.MaxDEF = 1000000;
        this.MinDEF = 1;
        this.CriticalRatio = (float)crit;
        // DefaultHitRatio is also the upper bound in HitRatio, so hit-ratio boosts can only lower
        // the effective value below 100.
        this.DefaultHitRatio = 100;
        this.TargetAmount = 1;
        // getSkillModel reads SkillID and SkillLV, so those must already be assigned.
        Skill = getSkillModel();
        TriggerSkillPoint = skillTrigger;
        // SkillPoint is set after TriggerSkillPoint because its setter caps the value at
        // TriggerSkillPoint.
        this.SkillPoint = 0;
        this.TempBadStatus = BadStatusType.Normal;
        this.BadstatusNormalizeRate = 0;
    }

    #region パブリックメソッド
    public virtual void SetMySE(string se_heal, string se_miss,string se_cooltime, 
                        string se_minor, string se_middle, string se_serious)
    {
        SEName_Heal = se_heal;
        SEName_Miss = se_miss;
        SEName_CoolTime = se_cooltime;
        SEName_Minor = se_minor;
        SEName_Middle = se_middle;
        SEName_Serious = se_serious;
    }
    /// <summary>
    /// HP=0ならisAliveはfalse
    /// クールタイムが０ならisActiveはtrue
    /// </summary>
    private bool isActive()
    {
        // Freeze makes the unit inactive regardless of cool time.
        if (TempBadStatus == BadStatusType.Freeze) return false;
        // The CoolTime setter never stores a negative value, so this needs an alive unit with cool
        // time exactly 0.
        return Alive && CoolTime < 1 ? true : false; 
    }
    /// <summary>
    /// Besides testing HP, this zeroes CoolTime whenever HP is 0, so every read of Alive or Active
    /// on a dead unit clears its cool time.
    /// </summary>
    private bool isAlive()
    {
        if (HP > 0)
            return true;
        CoolTime = 0;
        return false;
    }

    /// <summary>
    /// Damage is taken from current HP, so each tick shrinks. For example, with HP 50 and DOT_small
    /// 10, the damage is 5. The product is divided as a float and then rounded up by CeilToInt.
    /// Returns true only when a tick was applied.
    /// </summary>
    public bool ProcessDOT()
    {
        bool result = false;
        if (!Alive) return false;
        if (TempBadStatus == BadStatusType.Poison)
        {
            AddDamage(Mathf.CeilToInt((float)HP * BattleConfig.DOT_small / 100f));
            result = true;
        }
        // TempBadStatus holds one value, so at most one of the two ticks applies per call. With
        // any positive rate, HP 1 still takes 1 damage because of the rounding up, which brings HP
        // to 0.
        if (TempBadStatus == BadStatusType.DeadlyPoison)
        {
            AddDamage(Mathf.CeilToInt((float)HP * BattleConfig.DOT_middle / 100f));
            result = true;
        }

        return result;
    }

    /// <summary>
    /// For a bad status, one random roll against BadstatusNormalizeRate decides recovery. A unit
    /// already in Normal always returns true.
    /// </summary>
    public bool JudgeNormalize()
    {
        if (!TempBadStatus.Equals(BadStatusType.Normal))
        {
            if (judgeNormalize())
            {
                TempBadStatus = BadStatusType.Normal;
                return true;
            }
            return false;
        }

        //既に通常時の場合はTempBadStatusをNormalとして、正常とする
        TempBadStatus = BadStatusType.Normal;
        return true;
    }

    /// <summary>
    /// The queued record keeps the absolute amount under the CoolTime type, and the setter floors
    /// the total at 0. For example, cool time 2 plus -5 gives 0.
    /// </summary>
    public int AddCoolTime(int addCooltime)
    {

        TempAddValueQueue.Enqueue(new AddValue(AddValueType.CoolTime, addCooltime));
        CoolTime += addCooltime;

        return CoolTime;
    }

    /// <summary>
    /// The amount is negated so that AddHP, and the AddValue it queues, classify it as Damage.
    /// Because AddHP is virtual, overrides apply to damage and heals alike.
    /// </summary>
    public int AddDamage(int addValue)
    {
        return AddHP( -addValue);
    }

    public int AddHeal(int addValue)
    {
        return AddHP(addValue);
    }

    /// <summary>
    /// Staged points are committed before fillCoolTime runs, so a charge completed by this attack
    /// skips the refill. For example, trigger 5 with 3 points plus 2 staged gives 5, and the cool
    /// time is left alone. The refill happens only for a unit marked by SetAttacker that is still
    /// Active.
    /// </summary>
    public void EndAttacking()
    {
        SkillPoint += StackedSkillPoint;
        StackedSkillPoint = 0;
        if (IsAttacker && Active) fillCoolTime();
        ResetAttacker();
    }

    public void SetAttacker()
    {
        IsAttacker = true;
    }

    public void ResetAttacker()
    {
        IsAttacker = false;
    }
    #endregion

    #region パブリック仮想メソッド
    /// <summary>
    /// The record holds the requested amount, not the clamped change. From HP 10, AddHP(-30) queues
    /// Damage 30 and leaves HP 0. An amount of 0 queues a Miss.
    /// </summary>
    public virtual int AddHP(int addHP)
    {
        TempAddValueQueue.Enqueue(new AddValue(addHP));
        this.HP = this.HP + addHP;
        return HP;
    }

    /// <summary>
    /// This overwrites StackedSkillPoint rather than adding to it, so if it is called twice before
    /// EndAttacking, only the last value is committed.
    /// </summary>
    public void StackSkillPoint(int addSkillPoint)
    {
        StackedSkillPoint = addSkillPoint;
        TempAddValueQueue.Enqueue(new AddValue(AddValueType.SkillPoint, StackedSkillPoint));
    }

    /// <summary>
    /// Same effect as AddStatusATK, plus a Buff record in the queue.
    /// </summary>
    public void AddBonusATK(int addValue, int duration)
    {
        AddStatusATK(addValue, duration);
        TempAddValueQueue.Enqueue(new AddValue(AddValueType.Buff, addValue));
    }

    /// <summary>
    /// The returned ATK already includes the new boost, clamped by calcStatus.
    /// </summary>
    public int AddStatusATK(int addValue, int duration)
    {
        ATKBoostList.Add(new BoostDatas(duration, addValue) );
        return this.ATK;
    }

    public int AddStatusDEF(int addValue, int duration)
    {
        DEFBoostList.Add(new BoostDatas(duration, addValue) );
        return this.DEF;
    }

    public virtual int AddStatusHitRatio(int addValue, int duration)
    {
        HitRatioList.Add(new BoostDatas(duration, addValue) );
        return this.HitRatio;
    }

    /// <summary>
    /// Each boost loses goRound rounds and is removed once fewer than 1 remain. A boost added with
    /// duration 2 survives one call with goRound 1 and is removed on the next. Until this runs, a
    /// boost added with duration 0 still counts toward ATK.
    /// </summary>
    public int UpdateStatusATK(int goRound)
    {
        ATKBoostList.ForEach(booster => booster.RoundToGo -= goRound );
        ATKBoostList.RemoveAll(booster => booster.RoundToGo < 1);

        return ATK;
    }

    public int UpdateStatusDEF(int goRound)
    {
        DEFBoostList.ForEach(booster => booster.RoundToGo -= goRound);
        DEFBoostList.RemoveAll(booster => booster.RoundToGo < 1);

        return DEF;
    }

    public int UpdateStatusHitRate(int goRound)
    {
        HitRatioList.ForEach(booster => booster.RoundToGo -= goRound);
        HitRatioList.RemoveAll(booster => booster.RoundToGo < 1);

        // Under Darkness, recovery is impossible (rate 0) while any hit-ratio boost remains. Once
        // all have expired the rate is 100, and judgeNormalize's roll never exceeds 100, so the
        // next JudgeNormalize clears it.
        if (TempBadStatus == BadStatusType.Darkness) BadstatusNormalizeRate = HitRatioList.Count > 0 ? 0 : 100;

        return HitRatio;
    }

    /// <summary>
    /// CounterData is a struct field, so these member assignments change the stored value directly.
    /// On expiry CounterDetail is cleared, which turns CounterAttack false.
    /// </summary>
    public void UpdateCounter(int goRound)
    {
        if (CounterData.CounterDetail != null)
        {
            CounterData.RoundToGo -= goRound;
            if (CounterData.RoundToGo < 1)
            {
                CounterData.RoundToGo = 0;
                CounterData.CounterDetail = null;
            }
        }
    }
    public void UpdateCoolTime(int goRound)
    {
        CoolTime = CoolTime - goRound < 0 ? 0 : CoolTime - goRound;
    }

    /// <summary>
    /// A frozen unit skips every countdown: boosts, counter and cool time stay where they are until
    /// Freeze ends.
    /// </summary>
    public virtual void GoRound(int goRound)
    {
        if (TempBadStatus == BadStatusType.Freeze) return;

        UpdateStatusATK(goRound);
        UpdateStatusDEF(goRound);
        UpdateStatusHitRate(goRound);
        UpdateCounter(goRound);
        UpdateCoolTime(goRound);
    }
    #endregion

    /// <summary>
    /// Damage picks a name by DamageRange. Damage with range None and the SkillPoint, Buff and
    /// Debuff types all yield an empty string.
    /// </summary>
    public string GetMySE(AddValue addValue)
    {
        string seNow = string.Empty;
        switch (addValue.ValueType)
        {
            case AddValueType.Heal:
                seNow = SEName_Heal;
                break;
            case AddValueType.Miss:
                seNow = SEName_Miss;
                break;
            case AddValueType.CoolTime:
                seNow = SEName_CoolTime;
                break;
            case AddValueType.Damage:
                if (addValue.DamageRange == RangeType.Large) seNow = SEName_Serious;
                else if (addValue.DamageRange == RangeType.Middle) seNow = SEName_Middle;
                else if (addValue.DamageRange == RangeType.Minor) seNow = SEName_Minor;
                break;
        }

        return seNow;
    }

    private SkillModel getSkillModel()
    {
        return new SkillModel(this.SkillID, this.SkillLV);
    }

    /// <summary>
    /// All EffectValues are summed and the total is clamped to [minValue, maxValue]. For example,
    /// DefaultATK 100 with boosts +50 and -200 gives -50, which is clamped to MinATK 1.
    /// </summary>
    private int calcStatus(int defaultValue, int maxValue, int minValue, List<BoostDatas> buffList)
    {
        int addValue = 0;
        buffList.ForEach(booster => addValue += booster.EffectValue);

        int result = defaultValue;
        if (defaultValue + addValue > maxValue) result = maxValue;
        else if (defaultValue + addValue < minValue) result = minValue;
        else result = defaultValue + addValue;

        return result;
    }

    private void fillCoolTime()
    {
        // A TriggerSkillPoint of 0 always refills, matching IsChargedSkillPoint, which never
        // reports such a unit as charged.
        if (SkillPoint < TriggerSkillPoint || TriggerSkillPoint == 0 ) this.CoolTime = this.BaseCoolTime;
    }

    private bool judgeNormalize()
    {
        // CeilToInt maps the roll in [1, 100] to 1..100, so rate 0 never succeeds and rate 100
        // always does. For rate 30, success needs a roll at or below 30, which is about 29 chances
        // in 99.
        float lotNumber = UnityEngine.Random.Range(1.0f, 100.0f);
        if (Mathf.CeilToInt(lotNumber) <= this.BadstatusNormalizeRate) return true;

        return false;
    }

    #region ローカルオブジェクト
    /// <summary>
    /// Damage, Heal and Miss take 0, 1 and 2. The other members have explicit values.
    /// </summary>
    public enum AddValueType
    {
        Damage,
        Heal,
        Miss,
        CoolTime = 9,
        Buff = 11,
        Debuff = 12,
        SkillPoint = 15,
    }

    /// <summary>
    /// One queued record per change, with the magnitude in Value and the direction in ValueType.
    /// </summary>
    public class AddValue
    {
        public AddValue(int addValue)
        {
            // Positive means Heal, negative means Damage, and zero means Miss.
            ValueType = addValue > 0 ? AddValueType.Heal : addValue < 0 ? AddValueType.Damage : addValue==0 ? AddValueType.Miss : AddValueType.Miss;

            Value = Math.Abs(addValue);
            setDamageRange();
        }

        public AddValue(AddValueType valueType,int addValue)
        {
            ValueType = valueType;
            Value = Math.Abs(addValue);
            setDamageRange();
        }

        public AddValueType ValueType { get; set; }
        public int Value { get; set; }
        public RangeType DamageRange { get; set; }

        /// <summary>
        /// Thresholds are tested from largest to smallest. Damage below DamageRange_Minor keeps the
        /// default None, as do all non-damage records.
        /// </summary>
        private void setDamageRange()
        {
            if (ValueType == AddValueType.Damage)
            {
                if (Value >= BattleConfig.DamageRange_Serious) DamageRange = RangeType.Large;
                else if (Value >= BattleConfig.DamageRange_Middle) DamageRange = RangeType.Middle;
                else if (Value >= BattleConfig.DamageRange_Minor) DamageRange = RangeType.Minor;
            }
            else DamageRange = RangeType.None;
        }
    }

    /// <summary>
    /// Because this is a reference type, the decrements inside the UpdateStatus ForEach lambdas
    /// change the entries stored in the lists.
    /// </summary>
    public class BoostDatas
    {
        public BoostDatas(int roundCnt, int effectValue)
        {
            RoundToGo = roundCnt;
            EffectValue = effectValue;
        }
        public int RoundToGo;
        public int EffectValue;
    }

    /// <summary>
    /// A null CounterDetail means no counter is active. UpdateCounter sets it to null when
    /// RoundToGo drops below 1.
    /// </summary>
    public struct CounterDatas
    {
        public CounterDatas(int roundCnt, SkillDetail effectValue)
        {
            RoundToGo = roundCnt;
            CounterDetail = effectValue;
        }
        public int RoundToGo;
        public SkillDetail CounterDetail;
    }

    public enum BadStatusType
    {
        Normal = 0,
        Poison = 1,
        DeadlyPoison = 2,
        Darkness = 3,
        Freeze = 4
    }

    public enum RangeType
    {
        None = 0,
        Minor = 1,
        Middle = 2,
        Large = 3,
    }

    public enum RarityType
    {
        None = 0,
        Normal = 1,
        NormalPlus = 2,
        Rare = 3,
        RarePlus = 4,
        SRare = 5,
        SRarePlus = 6,
        SSRare = 7,
        SSRarePlus = 8,
    }

    #endregion

    #region デリゲート
    public delegate int AddHPDelegate(int addHP);
    public delegate void UpdateHPInfoDelegate();
    public delegate void UpdateTempHPDelegate(int tempHP);
    public delegate CastComponent BridgeCastDelegate();

    public AddHPDelegate AddHPEx;
    public UpdateHPInfoDelegate UpdateHPInfo;
    public UpdateTempHPDelegate UpdateTempHP;
    public BridgeCastDelegate ReturnComponent;
    #endregion

    #region フィールド

    /// <summary>
    /// Backing fields for HP, CoolTime and SkillPoint, whose setters clamp the stored values.
    /// </summary>
    int tempHp;
    int coolTime;
    int skillPoint;
    #endregion

    #region プロパティ

    /// <summary>
    /// 基礎体力
    /// </summary>
    public int DefaultHP { get; set; }
    public int MaxHP { get; set; }
    /// <summary>
    /// 実効体力
    /// </summary>
    public int HP
    {
        get { return tempHp; }
        // The value is clamped to [0, MaxHP]. With MaxHP 100, setting 150 stores 100 and setting
        // -5 stores 0.
        set
        {
            if (value > MaxHP) tempHp = MaxHP;
            else if (value < 0) tempHp = 0;
            else tempHp = value;
        }
    }

    /// <summary>
    /// 実効攻撃力
    /// </summary>
    public int ATK
    {
        get { return calcStatus(DefaultATK, MaxATK, MinATK, ATKBoostList); }
    }

    /// <summary>
    /// 実効防御力
    /// </summary>
    public int DEF
    {
        get { return calcStatus(DefaultDEF, MaxDEF, MinDEF, DEFBoostList); }
    }

    /// <summary>
    /// 実効命中率
    /// </summary>
    public int HitRatio
    {
        // Minimum 0 and maximum DefaultHitRatio, so the result stays within 0..DefaultHitRatio.
        get { return calcStatus(DefaultHitRatio, DefaultHitRatio, 0, HitRatioList); }
    }

    /// <summary>
    /// 基礎攻撃力
    /// </summary>
    public int DefaultATK { get; set; }

    /// <summary>
    /// 攻撃力最大値
    /// </summary>
    public int MaxATK { get; set; }

    /// <summary>
    /// 攻撃力最小値
    /// </summary>
    public int MinATK { get; set; }

    /// <summary>
    /// 基礎防御力
    /// </summary>
    public int DefaultDEF { get; set; }

    /// <summary>
    /// 防御力最大値
    /// </summary>
    public int MaxDEF { get; set; }

    /// <summary>
    /// 防御力最小値
    /// </summary>
    public int MinDEF { get; set; }


    /// <summary>
    /// クリティカル率
    /// </summary>
    public float CriticalRatio { get; set; }

    /// <summary>
    /// 実効クールタイム
    /// </summary>
    public int CoolTime
    {
        get { return coolTime; }
        set
        {
            if (value < 0) coolTime = 0;
            else coolTime = value;
        }
    }

    /// <summary>
    /// 基礎クールタイム
    /// </summary>
    public int BaseCoolTime { get; private set; }


    /// <summary>
    /// 攻撃対象数
    /// </summary>
    public int TargetAmount { get; set; }

    public List<BattleModel.TargetType> Target { get; set; }

    /// <summary>
    /// 基礎命中率
    /// </summary>
    public int DefaultHitRatio { get; set; }

    /// <summary>
    /// 生存状態
    /// </summary>
    public bool Alive { get { return isAlive(); } }

    /// <summary>
    /// 稼働状態
    /// </summary>
    public bool Active { get { return isActive(); } }

    /// <summary>
    /// 攻撃中かどうか
    /// </summary>
    public bool IsAttacker { get; set; }

    /// <summary>
    /// スキルポイントのチャージが完了しているか
    /// </summary>
    public bool IsChargedSkillPoint
    {
        get {
            // A trigger of 0 means the skill never counts as charged.
            if (TriggerSkillPoint == 0) return false;
            if (SkillPoint < TriggerSkillPoint) return false;
            return true;
        }
    }

    /// <summary>
    /// 実効保有スキルポイント
    /// </summary>
    public int SkillPoint
    {
        get { return skillPoint; }
        set
        {
            // Values are capped at TriggerSkillPoint, with no lower bound.
            if (value > TriggerSkillPoint) skillPoint = TriggerSkillPoint;
            else skillPoint = value;
        }
    }

    /// <summary>
    /// 一時蓄積スキルポイント
    /// </summary>
    public int StackedSkillPoint { get; set; }

    /// <summary>
    /// スキルトリガー
    /// </summary>
    public int TriggerSkillPoint { get; private set; }

    /// <summary>
    /// スキルID
    /// </summary>
    public int SkillID { get; private set; }

    /// <summary>
    /// スキルレベル
    /// </summary>
    public int SkillLV { get; private set; }

    /// <summary>
    /// スキルモデル
    /// </summary>
    public SkillModel Skill { get; set; }

    /// <summary>
    /// 現在の状態異常状態
    /// </summary>
    public BadStatusType TempBadStatus { get; set; }

    /// <summary>
    /// 状態異常復活率
    /// </summary>
    public int BadstatusNormalizeRate { get; set; }

    /// <summary>
    /// カウンター中かどうか
    /// </summary>
    public bool CounterAttack { get{ if (CounterData.CounterDetail != null) return true; return false; } }

    public float ComboUpper { get; set; }

    /// <summary>
    /// AddHP, AddCoolTime, StackSkillPoint and AddBonusATK fill this queue, and each record can be
    /// passed to GetMySE.
    /// </summary>
    public Queue<AddValue> TempAddValueQueue = new Queue<AddValue>();

    public List<BrireFen.WebApi.M_EFFECT> AttackEffect = new List<BrireFen.WebApi.M_EFFECT>();

    /// <summary>
    /// Starts with a null detail, so CounterAttack is false until a counter is set.
    /// </summary>
    public CounterDatas CounterData = new CounterDatas(0, null);

    public List<BoostDatas> ATKBoostList = new List<BoostDatas>();
    public List<BoostDatas> DEFBoostList = new List<BoostDatas>();
    public List<BoostDatas> HitRatioList = new List<BoostDatas>();

    public string SkillSEName { get; set; }
    public string SEName_Miss { get; set; }
    public string SEName_Minor { get; set; }
    public string SEName_Middle { get; set; }
    public string SEName_Serious { get; set; }
    public string SEName_Heal { get; set; }
    public string SEName_CoolTime { get; set; }

    public int CardID { get; set; }
    public string CardName { get; set; }
    public CharacterType Character { get; set; }
    public RarityType Rarity { get; set; }
    #endregion
}
