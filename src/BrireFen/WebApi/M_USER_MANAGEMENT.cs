/*
 * Holds one row of M_USER_MANAGEMENT, which pairs a text table ID with an integer ID, and converts
 * it to and from JSON.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// TABLE_ID is the only key, so each table ID has exactly one ID value.
    /// </summary>
    [Table("M_USER_MANAGEMENT")]
    public class M_USER_MANAGEMENT
    {
        /// <summary>
        /// ID starts at -1, and TABLEID stays null.
        /// </summary>
        public M_USER_MANAGEMENT()
        {
            ID = -1;
        }

        public M_USER_MANAGEMENT(
            string tABLEID,
            int iD)
        {
            TABLEID = tABLEID;
            ID = iD;
        }

        /// <summary>
        /// テーブルID
        /// </summary>
        [FieldData("TABLE_ID", "TEXT", IsPrimary = true)]
        public string TABLEID { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        [FieldData("ID", "INTEGER")]
        public int ID { get; set; }
        
        
public override string ToString()
{
    string[] json = {
        "\"TABLE_ID\":" + TABLEID.ToJson(),
"\"ID\":" + ID.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_USER_MANAGEMENT Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_USER_MANAGEMENT));
}

public static List<M_USER_MANAGEMENT> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_USER_MANAGEMENT>));
}
}
}
