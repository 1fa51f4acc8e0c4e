/*
 * Holds one row of M_SKILL_GROWTH, whose values are keyed by growth ID and skill level, and
 * converts it to and from JSON. It mixes INTEGER columns with two REAL columns held as double.
 * ToString, Parse and ParseList work the same way as in the other table classes here.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// SKILL_GROWTH_ID and SKILL_LV together form the key, so one growth ID has one row per level.
    /// M_SKILL_DETAIL carries a column with the same name, SKILL_GROWTH_ID.
    /// </summary>
    [Table("M_SKILL_GROWTH")]
    public class M_SKILL_GROWTH
    {
        /// <summary>
        /// Only the five int columns get -1. VALUE_RANGE_MIN and VALUE_RANGE_MAX keep the double
        /// default of 0.0, so an unfilled object shows a range of 0 to 0.
        /// </summary>
        public M_SKILL_GROWTH()
        {
            SKILLGROWTHID = -1;
            SKILLLV = -1;
            DURATION = -1;
            FREQUENCY = -1;
            NORMALIZEPROBABILITY = -1;
        }

        /// <summary>
        /// The two double parameters are third and fourth, which matches both the property order
        /// and the JSON order.
        /// </summary>
        public M_SKILL_GROWTH(
            int sKILLGROWTHID,
            int sKILLLV,
            double vALUERANGEMIN,
            double vALUERANGEMAX,
            int dURATION,
            int fREQUENCY,
            int nORMALIZEPROBABILITY)
        {
            SKILLGROWTHID = sKILLGROWTHID;
            SKILLLV = sKILLLV;
            VALUERANGEMIN = vALUERANGEMIN;
            VALUERANGEMAX = vALUERANGEMAX;
            DURATION = dURATION;
            FREQUENCY = fREQUENCY;
            NORMALIZEPROBABILITY = nORMALIZEPROBABILITY;
        }

        /// <summary>
        /// スキル成長ID
        /// </summary>
        [FieldData("SKILL_GROWTH_ID", "INTEGER", IsPrimary = true)]
        public int SKILLGROWTHID { get; set; }

        /// <summary>
        /// スキルレベル
        /// </summary>
        [FieldData("SKILL_LV", "INTEGER", IsPrimary = true)]
        public int SKILLLV { get; set; }

        /// <summary>
        /// 値の範囲（最小値）
        /// </summary>
        [FieldData("VALUE_RANGE_MIN", "REAL")]
        public double VALUERANGEMIN { get; set; }

        /// <summary>
        /// 値の範囲（最大値）
        /// </summary>
        [FieldData("VALUE_RANGE_MAX", "REAL")]
        public double VALUERANGEMAX { get; set; }

        /// <summary>
        /// 持続時間
        /// </summary>
        [FieldData("DURATION", "INTEGER")]
        public int DURATION { get; set; }

        /// <summary>
        /// 頻度
        /// </summary>
        [FieldData("FREQUENCY", "INTEGER")]
        public int FREQUENCY { get; set; }

        /// <summary>
        /// スキルの発動確率（上限1）
        /// </summary>
        [FieldData("NORMALIZE_PROBABILITY", "INTEGER")]
        public int NORMALIZEPROBABILITY { get; set; }
        
        
public override string ToString()
{
    // The two range values call ToJson on a double, while every other entry calls it on an int.
    string[] json = {
        "\"SKILL_GROWTH_ID\":" + SKILLGROWTHID.ToJson(),
"\"SKILL_LV\":" + SKILLLV.ToJson(),
"\"VALUE_RANGE_MIN\":" + VALUERANGEMIN.ToJson(),
"\"VALUE_RANGE_MAX\":" + VALUERANGEMAX.ToJson(),
"\"DURATION\":" + DURATION.ToJson(),
"\"FREQUENCY\":" + FREQUENCY.ToJson(),
"\"NORMALIZE_PROBABILITY\":" + NORMALIZEPROBABILITY.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_SKILL_GROWTH Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_SKILL_GROWTH));
}

public static List<M_SKILL_GROWTH> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_SKILL_GROWTH>));
}
}
}
