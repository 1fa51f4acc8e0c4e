/*
 * Holds one row of M_TARGET_SET, which is one member target of a target set together with the
 * set's description, and converts it to and from JSON.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// TARGET_SET_ID and TARGET_ID form the key, so a set spans several rows, one per target, and
    /// TARGET_SET_DESCRIPTION is repeated on each row.
    /// </summary>
    [Table("M_TARGET_SET")]
    public class M_TARGET_SET
    {
        /// <summary>
        /// Both IDs start at -1, and the description stays null.
        /// </summary>
        public M_TARGET_SET()
        {
            TARGETSETID = -1;
            TARGETID = -1;
        }

        public M_TARGET_SET(
            int tARGETSETID,
            int tARGETID,
            string tARGETSETDESCRIPTION)
        {
            TARGETSETID = tARGETSETID;
            TARGETID = tARGETID;
            TARGETSETDESCRIPTION = tARGETSETDESCRIPTION;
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
        
        
public override string ToString()
{
    string[] json = {
        "\"TARGET_SET_ID\":" + TARGETSETID.ToJson(),
"\"TARGET_ID\":" + TARGETID.ToJson(),
"\"TARGET_SET_DESCRIPTION\":" + TARGETSETDESCRIPTION.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static M_TARGET_SET Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(M_TARGET_SET));
}

public static List<M_TARGET_SET> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_TARGET_SET>));
}
}
}
