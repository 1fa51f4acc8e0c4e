/*
 * Holds the CODE, MESSAGE and APP_VERSION of a result record and converts it to and from JSON, in
 * the same way as the table classes beside it.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// No column here carries IsPrimary, unlike every other class in this set.
    /// </summary>
    [Table("RESULT")]
    public class RESULT
    {
        /// <summary>
        /// CODE starts at -1, which is neither of the two codes its summary lists, so a RESULT that
        /// is never filled in reads as neither success nor failure.
        /// </summary>
        public RESULT()
        {
            CODE = -1;
        }

        public RESULT(
            int cODE,
            string mESSAGE,
            string aPPVERSION)
        {
            CODE = cODE;
            MESSAGE = mESSAGE;
            APPVERSION = aPPVERSION;
        }

        /// <summary>
        /// 処理結果通知コード
        ///
        /// 詳細:
        /// 0 = 正常終了
        /// 99 = 異常終了
        /// </summary>
        [FieldData("CODE", "INTEGER")]
        public int CODE { get; set; }

        /// <summary>
        /// メッセージ
        /// </summary>
        [FieldData("MESSAGE", "TEXT")]
        public string MESSAGE { get; set; }

        /// <summary>
        /// APP_VERSION
        /// </summary>
        [FieldData("APP_VERSION", "TEXT")]
        public string APPVERSION { get; set; }
        
        
public override string ToString()
{
    string[] json = {
        "\"CODE\":" + CODE.ToJson(),
"\"MESSAGE\":" + MESSAGE.ToJson(),
"\"APP_VERSION\":" + APPVERSION.ToJson()
    };
    return "{" + string.Join(",", json) + "}";
}

public static RESULT Parse(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(RESULT));
}

public static List<RESULT> ParseList(string json)
{
    return LitJson.JsonMapper.ToObject(json).Create(default(List<RESULT>));
}
}
}
