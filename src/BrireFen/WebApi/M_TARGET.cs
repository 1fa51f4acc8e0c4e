/*
 * Holds one row of M_TARGET, which links a target ID to an attribute ID, and converts it to and
 * from JSON.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// TARGET_ID alone is the key, so each target has exactly one attribute ID.
    /// </summary>
    [Table("M_TARGET")]
    public class M_TARGET
    {
        /// <summary>
        /// Both IDs start at -1.
        /// </summary>
        public M_TARGET()
        {
            TARGETID = -1;
            ATTRIBUTEID = -1;
        }

        public M_TARGET(
            int tARGETID,
            int aTTRIBUTEID)
        {
            TARGETID = tARGETID;
            ATTRIBUTEID = aTTRIBUTEID;
        }

        /// <summary>
        /// ターゲットID
        /// </summary>
        [FieldData("TARGET_ID", "INTEGER", IsPrimary = true)]
        public int TARGETID { get; set; }

        /// <summary>
        /// 属性ID
        /// </summary>
        [FieldData("ATTRIBUTE_ID", "INTEGER")]
        public int ATTRIBUTEID { get; set; }
        
        
public override string ToString()
{
    string[] json = {
        "\"TARGET_ID\":" + TARGETID.ToJson(),
"\"ATTRIBUTE_ID\":" + ATTRIBUTEID.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_TARGET Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_TARGET));
}

public static List<M_TARGET> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_TARGET>));
}
}
}
