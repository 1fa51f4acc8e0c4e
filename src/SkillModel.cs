/*
 * Loads one skill at one level from the local data tables and turns it into a display-ready model.
 * GetSkillData queries the skill rows by skill ID and level, copies the header fields from the
 * first row, and wraps every row in a SkillDetail. It then loads the effect rows named by the
 * first row's EFFECTID, sorted by effect order. Each SkillDetail runs its own target-set and
 * effect queries when it is built. SkillDetail entries pile up across loads, because only Init
 * clears that list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BrireFen.WebApi;


public class SkillModel
{
    /// <summary>
    /// Filled by setSkillDetailMaster, which appends. Call Init before loading another skill, or
    /// the details of both skills stay in the list.
    /// </summary>
    public List<SkillDetail> SkillDetail = new List<SkillDetail>(); //スキルの効果などのDetail

    /// <summary>
    /// Level used when GetSkillData gets no level. It stays 1, since nothing here changes it.
    /// </summary>
    private int dummyRank = 1;

    public SkillModel()
    {

    }

    public SkillModel(int skillID)
    {
        GetSkillData(skillID);
    }

    public SkillModel(int skillID, int reqRank)
    {
        GetSkillData(skillID, reqRank);
    }

    /// <summary>
    /// Copies only the header fields from the first row. SkillDetail stays empty and SkillEffect
    /// stays null, unlike the ID-based constructors. With an empty list every property keeps its
    /// default, so SkillName is null rather than "-".
    /// </summary>
    public SkillModel(List<BrireFen.WebApi.L_TEMP_SKILL> mSkill)
    {
        setSkillMaster(mSkill);
    }   

    public int SkillID { get; private set; }
    public string SkillName { get; private set; }
    public string SkillExplain { get; private set; }
    public string SkillEffectName { get; private set; }
    public int SkillDetailID { get; private set; }
    /// <summary>
    /// Null until GetSkillData finds at least one skill row. After that it is a list, empty when no
    /// effect row matches.
    /// </summary>
    public List<BrireFen.WebApi.M_EFFECT> SkillEffect { get; set; }

    /// <summary>
    /// データ初期化.
    /// </summary>
    public void Init()
    {
        // Uses the same values GetSkillData sets when nothing is found, so callers can read ID 0
        // with name "-" as no skill.
        SkillID = 0;
        SkillName = "-";
        SkillExplain = string.Empty;
        SkillEffectName = string.Empty;
        SkillDetailID = 0;
        SkillDetail.Clear();
    }

    /// <summary>
    /// スキルデータセット
    /// </summary>
    /// <param name="skillID">表示するスキルID</param>
    public void GetSkillData(int skillID)
    {
        GetSkillData(skillID, dummyRank);
    }

    /// <summary>
    /// スキルデータセット
    /// </summary>
    /// <param name="skillID">表示するスキルID</param>
    /// <param name="reqRank">スキルレベル</param>
    public void GetSkillData(int skillID, int reqRank)
    {
        // One row per detail of the skill at that level. For example, skill 10 at level 1 with
        // three rows gives three SkillDetail entries.
        List<BrireFen.WebApi.L_TEMP_SKILL> mSkill = getSkillDatas(skillID, reqRank);

        if (mSkill.Count > 0)
        {
            //スキルマスタの結果を格納
            setSkillMaster(mSkill);
            //スキルDetail情報を格納
            setSkillDetailMaster(mSkill);
            //スキルエフェクト情報格納
            setSkillEffect(getSkillEffect(mSkill[0].EFFECTID));
        }
        else
        {
            // Only the ID and name are reset here. Explanation, effect name, detail ID,
            // SkillDetail and SkillEffect keep whatever an earlier load left in them.
            SkillID = 0;
            SkillName = "-";
        }
    }


    /// <summary>
    /// スキル情報格納
    /// </summary>
    /// <param name="mSkill">SkillID,SkillLVで検索したスキルテーブル</param>
    private void setSkillMaster(List<BrireFen.WebApi.L_TEMP_SKILL> mSkill)
    {
        // An empty list changes nothing, so the properties keep their earlier values.
        if (mSkill.Count > 0)
        {
            SkillID = mSkill[0].SKILLID;
            SkillName = mSkill[0].SKILLNAME;
            SkillExplain = mSkill[0].SKILLEXPLAIN;
            // EFFECTID is a string key. It is stored as SkillEffectName and later matched against
            // EFFECT_NAME.
            SkillEffectName = mSkill[0].EFFECTID;
            SkillDetailID = mSkill[0].SKILLDETAILID;
        }
    }

    /// <summary>
    /// Detail情報格納
    /// </summary>
    /// <param name="mDetail">SkillIDと一致したスキルテーブル</param>
    private void setSkillDetailMaster(List<BrireFen.WebApi.L_TEMP_SKILL> mDetail)
    {
        // Keeps the query's row order. Each new SkillDetail can run up to two more lookups of its
        // own (targets and effects).
        mDetail.ForEach(detail =>
        {
            SkillDetail.Add(new SkillDetail(detail));
        });
    }

    /// <summary>
    /// スキルエフェクト格納
    /// </summary>
    /// <param name="mEffect">SkillEffectで検索したエフェクトデータ</param>
    private void setSkillEffect(List<BrireFen.WebApi.M_EFFECT> mEffect)
    {
        SkillEffect = mEffect;
    }

    /// <summary>
    /// SkillIDとLVで一致するデータをスキルマスタから取得
    /// </summary>
    /// <param name="skillID">SkillID</param>
    /// <param name="skillLV">Lv</param>
    /// <returns>一致するテーブル</returns>
    private List<BrireFen.WebApi.L_TEMP_SKILL> getSkillDatas(int skillID, int skillLV)
    {
        // The condition carries both the skill ID and the level, so rows of other levels of the
        // same skill are not returned.
        SqlCondition sqlCondition = new SqlCondition();
        sqlCondition.Where("SKILL_ID", skillID);
        sqlCondition.Where("SKILL_LV", skillLV);
        List<BrireFen.WebApi.L_TEMP_SKILL> tSkill = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_SKILL>(sqlCondition);
        return tSkill;
    }

    /// <summary>
    /// SkillEffectNameと一致するエフェクトテーブルをソートして取得
    /// </summary>
    /// <param name="effectName">SkillEffectName</param>
    /// <returns>ソートされたエフェクトテーブル</returns>
    private List<BrireFen.WebApi.M_EFFECT> getSkillEffect(string effectName)
    {
        List<BrireFen.WebApi.M_EFFECT> mEffect = new List<BrireFen.WebApi.M_EFFECT>();

        // A null effect name skips the query and gives an empty list. A null query result also
        // becomes an empty list, so this method never returns null.
        if (effectName != null)
        {
            SqlCondition sqlCondition = new SqlCondition();
            sqlCondition.Where("EFFECT_NAME", effectName);
            // Rows come back in EFFECT_ORDER sequence, and callers receive them in that order.
            sqlCondition.OrderBy("EFFECT_ORDER");
            List<BrireFen.WebApi.M_EFFECT> dbData = LocalDataController.GetData<BrireFen.WebApi.M_EFFECT>(sqlCondition);
            if (dbData != null)
            {
                mEffect = dbData;
            }
        }

        return mEffect;
    }
}

/// <summary>
/// スキル情報
/// </summary>
public class SkillDetail
{
    /// <summary>
    /// Filled once by the row constructor from the target-set table. It stays empty when
    /// TARGETSETID is 0 or less, or when nothing matches.
    /// </summary>
    public List<BattleModel.TargetType> Target = new List<BattleModel.TargetType>();    //スキル発動対象
    /// <summary>
    /// Leaves every value at its default: an empty Target, a null SkillEffect and a SkillUpper of
    /// 0.
    /// </summary>
    public SkillDetail() { }

    /// <summary>
    /// Copies one skill row, turning numeric columns into enums and 0/non-zero columns into bools.
    /// It then runs its own target and effect queries.
    /// </summary>
    public SkillDetail(BrireFen.WebApi.L_TEMP_SKILL mDetail)
    {
        SkillLV = mDetail.SKILLLV;
        SkillDetailID = mDetail.SKILLDETAILID;
        SkillGrowthID = mDetail.SKILLGROWTHID;
        SkillOrder = mDetail.SKILLORDER;
        // The enum casts do no range check. A number that matches no member is kept as that raw
        // number.
        SkillType = (SkillEffectType)mDetail.SKILLTYPE;
        SkillTargetID = mDetail.TARGETSETID;
        TargetAmount = mDetail.TARGETAMOUNTTYPE;
        TargetParamater = (EffectParamater)mDetail.TARGETPARAMATER;
        BaseParamater = (EffectBaseParamater)mDetail.BASEPARAMATER;

        // Any non-zero value counts as true: 2 gives true, 0 gives false.
        IsContinuous = (mDetail.ISCONTINUOUS != 0);
        IsIgnoreDefence = (mDetail.ISIGNOREDEFENCE != 0);
        IsFixedValue = (mDetail.ISFIXEDVALUE != 0);
        IsParcent = (mDetail.ISPERCENTAGE != 0);

        ValueRangeMin = (float)mDetail.VALUERANGEMIN;
        ValueRangeMax = (float)mDetail.VALUERANGEMAX;

        Duration = mDetail.DURATION;
        Frequency = mDetail.FREQUENCY;
        NormalizeProbability = mDetail.NORMALIZEPROBABILITY;
        // Starts at 1 for every row-built detail. Because it has a public setter, other code may
        // change it later.
        SkillUpper = 1;

        setSkillTarget(getTargetList(mDetail.TARGETSETID));
        setSkillEffect(getSkillEffect(mDetail.EFFECTID));
    }

    public int SkillDetailID { get; private set; }//スキルの個別データの参照ID
    public int SkillGrowthID { get; private set; }//スキルの連番データの参照ID
    public SkillEffectType SkillType { get; private set; }//スキルの種類
    public int SkillTargetID { get; private set; }//スキルのターゲットセットID
    public int TargetAmount { get; private set; }//取得ターゲットの規定数
    public EffectParamater TargetParamater { get; private set; }//取得ターゲットの指標
    public EffectBaseParamater BaseParamater { get; private set; }//効果量の計算ベース
    public bool IsContinuous { get; private set; }//継続
    public bool IsIgnoreDefence { get; private set; }//守備力無視
    public bool IsFixedValue { get; private set; }//固定値？
    public bool IsParcent { get; private set; }//％？
    public int SkillOrder { get; private set; }//Skillの種類での分別記号
    public int SkillLV { get; private set; }//Lv
    public float ValueRangeMin { get; private set; }//最小補正値
    public float ValueRangeMax { get; private set; }//最大補正値
    public int Duration { get; private set; }//効果持続時間
    public int Frequency { get; private set; }//効果発動頻度
    public int NormalizeProbability { get; private set; }//確率
    public float SkillUpper { get; set; }
    public List<BrireFen.WebApi.M_EFFECT> SkillEffect { get; set; }

    /// <summary>
    /// スキルエフェクトのターゲット情報格納
    /// </summary>
    /// <param name="mTarget">スキルターゲットセットIDと一致するターゲット情報</param>
    private void setSkillTarget(List<BrireFen.WebApi.M_TARGET_SET> mTarget)
    {
        mTarget.ForEach(target =>
        {
            // Each TARGETID is cast to BattleModel.TargetType. Query order is kept and duplicates
            // are not removed.
            Target.Add((BattleModel.TargetType)target.TARGETID);
        });
    }

    /// <summary>
    /// スキルエフェクト情報格納
    /// </summary>
    /// <param name="mEffect">SkillEffectの名前が一致するエフェクト情報</param>
    private void setSkillEffect(List<BrireFen.WebApi.M_EFFECT> mEffect)
    {
        SkillEffect = mEffect;
    }


    /// <summary>
    /// ターゲットセットIDと一致する情報をスキルターゲットセットから取得
    /// </summary>
    /// <param name="targetsetID">ターゲットセットID</param>
    /// <returns>一致するテーブル</returns>
    private List<BrireFen.WebApi.M_TARGET_SET> getTargetList(int targetsetID)
    {
        List<BrireFen.WebApi.M_TARGET_SET> mTargetList = new List<BrireFen.WebApi.M_TARGET_SET>();
        // A target-set ID of 0 or below means there is no target set, so no query runs.
        if (targetsetID > 0)
        {
            SqlCondition sqlCondition = new SqlCondition();
            sqlCondition.Where("TARGET_SET_ID", targetsetID);
            List<BrireFen.WebApi.M_TARGET_SET> targetList = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_SET>(sqlCondition);
            if (targetList != null)
            {
                mTargetList = targetList;
            }
        }
        return mTargetList;
    }

    /// <summary>
    /// SkillEffectNameと一致するエフェクトテーブルをソートして取得
    /// </summary>
    /// <param name="effectName">SkillEffectName</param>
    /// <returns>ソートされたエフェクトテーブル</returns>
    private List<BrireFen.WebApi.M_EFFECT> getSkillEffect(string effectName)
    {
        // Same lookup as the one in SkillModel, run for each detail row with that row's own
        // EFFECTID.
        List<BrireFen.WebApi.M_EFFECT> mEffect = new List<BrireFen.WebApi.M_EFFECT>();

        if (effectName != null)
        {
            SqlCondition sqlCondition = new SqlCondition();
            sqlCondition.Where("EFFECT_NAME", effectName);
            sqlCondition.OrderBy("EFFECT_ORDER");
            List<BrireFen.WebApi.M_EFFECT> dbData = LocalDataController.GetData<BrireFen.WebApi.M_EFFECT>(sqlCondition);
            if (dbData != null)
            {
                mEffect = dbData;
            }
        }

        return mEffect;
    }
}
