/*
 * Holds one row of M_TEXT, a message string looked up by a text ID, and converts it to and from
 * JSON.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    [Table("M_TEXT")]
    public class M_TEXT
    {
        /// <summary>
        /// There are no -1 defaults here because both columns are strings, so TEXTID and MESSAGE
        /// both stay null.
        /// </summary>
        public M_TEXT()
        {
        }

        public M_TEXT(
            string tEXTID,
            string mESSAGE)
        {
            TEXTID = tEXTID;
            MESSAGE = mESSAGE;
        }

        /// <summary>
        /// テキストID
        /// </summary>
        [FieldData("TEXT_ID", "TEXT", IsPrimary = true)]
        public string TEXTID { get; set; }

        /// <summary>
        /// メッセージ
        /// </summary>
        [FieldData("MESSAGE", "TEXT")]
        public string MESSAGE { get; set; }
        
        
public override string ToString()
{
    string[] json = {
        "\"TEXT_ID\":" + TEXTID.ToJson(),
"\"MESSAGE\":" + MESSAGE.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_TEXT Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_TEXT));
}

public static List<M_TEXT> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_TEXT>));
}
}
}
