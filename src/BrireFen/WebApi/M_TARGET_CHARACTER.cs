/*
 * Holds one row of M_TARGET_CHARACTER and converts it to and from JSON. The row is a flat record
 * that repeats the target set columns of M_TARGET_SET and the attribute ID of M_TARGET, and adds
 * attribute and character details. Its eleven columns are five integers and six strings. ToString,
 * Parse and ParseList follow the same pattern as the other table classes.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// The key is TARGET_SET_ID plus TARGET_ID, as in M_TARGET_SET. CHARACTER_ID is not part of the
    /// key, so each set-target pair holds one character row.
    /// </summary>
    [Table("M_TARGET_CHARACTER")]
    public class M_TARGET_CHARACTER
    {
        /// <summary>
        /// The five integer columns start at -1, and the six strings, including both full names,
        /// stay null.
        /// </summary>
        public M_TARGET_CHARACTER()
        {
            TARGETSETID = -1;
            TARGETID = -1;
            ATTRIBUTEID = -1;
            CHARACTERID = -1;
            GENDER = -1;
        }

        /// <summary>
        /// Strings and ints alternate in the parameter list: for example, the target set
        /// description comes between two IDs, and the two full names come before GENDER. The
        /// compiler catches a swapped int and string, but not two swapped strings.
        /// </summary>
        public M_TARGET_CHARACTER(
            int tARGETSETID,
            int tARGETID,
            string tARGETSETDESCRIPTION,
            int aTTRIBUTEID,
            string aTTRIBUTENAME,
            int cHARACTERID,
            string cHARACTERNAME,
            string fULLNAMEJP,
            string fULLNAMEEN,
            int gENDER,
            string dESCRIPTION)
        {
            TARGETSETID = tARGETSETID;
            TARGETID = tARGETID;
            TARGETSETDESCRIPTION = tARGETSETDESCRIPTION;
            ATTRIBUTEID = aTTRIBUTEID;
            ATTRIBUTENAME = aTTRIBUTENAME;
            CHARACTERID = cHARACTERID;
            CHARACTERNAME = cHARACTERNAME;
            FULLNAMEJP = fULLNAMEJP;
            FULLNAMEEN = fULLNAMEEN;
            GENDER = gENDER;
            DESCRIPTION = dESCRIPTION;
        }

        /// <summary>
        /// ターゲットセットID
        /// </summary>
        [FieldData("TARGET_SET_ID", "INTEGER", IsPrimary = true)]
        public int TARGETSETID { get; set; }

        /// <summary>
        /// ターゲットID
        /// </summary>
        [FieldData("TARGET_ID", "INTEGER", IsPrimary = true)]
        public int TARGETID { get; set; }

        /// <summary>
        /// ターゲットセットの役割
        /// </summary>
        [FieldData("TARGET_SET_DESCRIPTION", "TEXT")]
        public string TARGETSETDESCRIPTION { get; set; }

        /// <summary>
        /// 属性ID
        /// </summary>
        [FieldData("ATTRIBUTE_ID", "INTEGER")]
        public int ATTRIBUTEID { get; set; }

        /// <summary>
        /// 属性名
        /// </summary>
        [FieldData("ATTRIBUTE_NAME", "TEXT")]
        public string ATTRIBUTENAME { get; set; }

        /// <summary>
        /// キャラクターID
        /// </summary>
        [FieldData("CHARACTER_ID", "INTEGER")]
        public int CHARACTERID { get; set; }

        /// <summary>
        /// キャラクター名
        /// </summary>
        [FieldData("CHARACTER_NAME", "TEXT")]
        public string CHARACTERNAME { get; set; }

        /// <summary>
        /// フルネーム日本語
        /// </summary>
        [FieldData("FULL_NAME_JP", "TEXT")]
        public string FULLNAMEJP { get; set; }

        /// <summary>
        /// フルネーム英語
        /// </summary>
        [FieldData("FULL_NAME_EN", "TEXT")]
        public string FULLNAMEEN { get; set; }

        /// <summary>
        /// 性別
        /// </summary>
        [FieldData("GENDER", "INTEGER")]
        public int GENDER { get; set; }

        /// <summary>
        /// 説明
        ///
        /// 詳細:
        /// 得られないスキルの場合：入手方法、他に当てはまるものがない場合は追加してください。
        /// </summary>
        [FieldData("DESCRIPTION", "TEXT")]
        public string DESCRIPTION { get; set; }
        
        
public override string ToString()
{
    // The key order follows the property order, so the JSON lists the set fields first, then the
    // attribute fields, then the character fields.
    string[] json = {
        "\"TARGET_SET_ID\":" + TARGETSETID.ToJson(),
"\"TARGET_ID\":" + TARGETID.ToJson(),
"\"TARGET_SET_DESCRIPTION\":" + TARGETSETDESCRIPTION.ToJson(),
"\"ATTRIBUTE_ID\":" + ATTRIBUTEID.ToJson(),
"\"ATTRIBUTE_NAME\":" + ATTRIBUTENAME.ToJson(),
"\"CHARACTER_ID\":" + CHARACTERID.ToJson(),
"\"CHARACTER_NAME\":" + CHARACTERNAME.ToJson(),
"\"FULL_NAME_JP\":" + FULLNAMEJP.ToJson(),
"\"FULL_NAME_EN\":" + FULLNAMEEN.ToJson(),
"\"GENDER\":" + GENDER.ToJson(),
"\"DESCRIPTION\":" + DESCRIPTION.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_TARGET_CHARACTER Parse(string json)
{
    // Create gets the type through default(M_TARGET_CHARACTER), which is null for a class.
    return LitJson.JsonMapper.ToObject(json).Create(default(M_TARGET_CHARACTER));
}

public static List<M_TARGET_CHARACTER> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_TARGET_CHARACTER>));
}
}
}
