/*
 * Holds one row of M_SKILL_TARGET, which is a pair of integers, and converts it to and from JSON
 * with the same hand-built ToString and LitJson parsing as the sibling tables.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    [Table("M_SKILL_TARGET")]
    public class M_SKILL_TARGET
    {
        /// <summary>
        /// Both columns start at -1 until they are set.
        /// </summary>
        public M_SKILL_TARGET()
        {
            SKILLTARGETID = -1;
            TARGET = -1;
        }

        public M_SKILL_TARGET(
            int sKILLTARGETID,
            int tARGET)
        {
            SKILLTARGETID = sKILLTARGETID;
            TARGET = tARGET;
        }

        /// <summary>
        /// Both columns are marked primary, so the pair itself is the key and one ID can list many
        /// targets.
        /// </summary>
        [FieldData("SKILL_TARGET_ID", "INTEGER", IsPrimary = true)]
        public int SKILLTARGETID { get; set; }

        [FieldData("TARGET", "INTEGER", IsPrimary = true)]
        public int TARGET { get; set; }
        
        
public override string ToString()
{
    string[] json = {
        "\"SKILL_TARGET_ID\":" + SKILLTARGETID.ToJson(),
"\"TARGET\":" + TARGET.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_SKILL_TARGET Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_SKILL_TARGET));
}

public static List<M_SKILL_TARGET> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_SKILL_TARGET>));
}
}
}
