/*
 * Holds one row of M_SYSTEM_LIMIT, a limit ID with its integer value and a text comment, and
 * converts it to and from JSON.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// LIMIT_ID alone is the key, so each limit ID maps to exactly one value.
    /// </summary>
    [Table("M_SYSTEM_LIMIT")]
    public class M_SYSTEM_LIMIT
    {
        /// <summary>
        /// The ID and the value start at -1, and COMMENT stays null.
        /// </summary>
        public M_SYSTEM_LIMIT()
        {
            LIMITID = -1;
            LIMITVALUE = -1;
        }

        public M_SYSTEM_LIMIT(
            int lIMITID,
            int lIMITVALUE,
            string cOMMENT)
        {
            LIMITID = lIMITID;
            LIMITVALUE = lIMITVALUE;
            COMMENT = cOMMENT;
        }

        /// <summary>
        /// リミットID
        ///
        /// 詳細:※不定期なので150番台から
        /// </summary>
        [FieldData("LIMIT_ID", "INTEGER", IsPrimary = true)]
        public int LIMITID { get; set; }

        /// <summary>
        /// リミット値
        /// </summary>
        [FieldData("LIMIT_VALUE", "INTEGER")]
        public int LIMITVALUE { get; set; }

        /// <summary>
        /// コメント
        /// </summary>
        [FieldData("COMMENT", "TEXT")]
        public string COMMENT { get; set; }
        
        
public override string ToString()
{
    // The three entries are written as LIMIT_ID, LIMIT_VALUE and COMMENT, in that order, inside
    // one pair of braces.
    string[] json = {
        "\"LIMIT_ID\":" + LIMITID.ToJson(),
"\"LIMIT_VALUE\":" + LIMITVALUE.ToJson(),
"\"COMMENT\":" + COMMENT.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_SYSTEM_LIMIT Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_SYSTEM_LIMIT));
}

public static List<M_SYSTEM_LIMIT> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_SYSTEM_LIMIT>));
}
}
}
