/*
 * Holds one row of the event table and converts it to and from JSON. Five columns carry the
 * primary-key flag: EVENT_ID, EVENT_TYPE, DAY_TYPE, START_DATE and END_DATE. Two rows that share
 * an event ID but differ in type, day type or date range therefore count as different keys. The
 * start, end and reward dates are stored and written as text, and nothing in this class parses,
 * orders or checks them. ToString writes all 14 columns under their FieldData names; Parse and
 * ParseList read JSON through LitJson and a Create extension.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> イベント </summary>
    [Table("M_EVENT")]
    public class M_EVENT
    {
        /// <summary>
        /// Sets the four int columns to -1, including three of the key columns. The ten text
        /// columns stay null, so the two date key columns of a default event are null rather than
        /// empty.
        /// </summary>
        public M_EVENT()
        {
          EVENTID = -1;
          EVENTTYPE = -1;
          DAYTYPE = -1;
          MUSICID = -1;
        }
        /// <summary>
        /// Takes 14 positional arguments. Four date strings come in a row (start, end, reward
        /// start, reward end), followed later by two path and file-name pairs for the image and the
        /// BGM, and every one of them is a string. Swapping two of them still compiles and only
        /// shows up as wrong data.
        /// </summary>
        public M_EVENT(int eVENTID, int eVENTTYPE, int dAYTYPE, string sTARTDATE, string eNDDATE, string rEWARDSTARTDATE, string rEWARDENDDATE, string tITLE, string cOMMENT, int mUSICID, string rESOURCESIMGPATH, string rESOURCESIMGFILENAME, string rESOURCESBGMPATH, string rESOURCESBGMFILENAME)
        {
          EVENTID = eVENTID;
          EVENTTYPE = eVENTTYPE;
          DAYTYPE = dAYTYPE;
          STARTDATE = sTARTDATE;
          ENDDATE = eNDDATE;
          REWARDSTARTDATE = rEWARDSTARTDATE;
          REWARDENDDATE = rEWARDENDDATE;
          TITLE = tITLE;
          COMMENT = cOMMENT;
          MUSICID = mUSICID;
          RESOURCESIMGPATH = rESOURCESIMGPATH;
          RESOURCESIMGFILENAME = rESOURCESIMGFILENAME;
          RESOURCESBGMPATH = rESOURCESBGMPATH;
          RESOURCESBGMFILENAME = rESOURCESBGMFILENAME;
        }

        /// <summary>
        /// イベントID
        /// </summary>
        [FieldData("EVENT_ID", "INTEGER", IsPrimary = true)]
        public int EVENTID { get; set; }

        /// <summary>
        /// イベント種別
        /// </summary>
        [FieldData("EVENT_TYPE", "INTEGER", IsPrimary = true)]
        public int EVENTTYPE { get; set; }

        /// <summary>
        /// 昼夜
        /// </summary>
        [FieldData("DAY_TYPE", "INTEGER", IsPrimary = true)]
        public int DAYTYPE { get; set; }

        /// <summary>
        /// イベントスタート
        /// </summary>
        [FieldData("START_DATE", "TEXT", IsPrimary = true)]
        public string STARTDATE { get; set; }

        /// <summary>
        /// イベントエンド
        /// </summary>
        [FieldData("END_DATE", "TEXT", IsPrimary = true)]
        public string ENDDATE { get; set; }

        /// <summary>
        /// イベント報酬配布開始日時
        /// </summary>
        [FieldData("REWARD_START_DATE", "TEXT")]
        public string REWARDSTARTDATE { get; set; }

        /// <summary>
        /// イベント報酬配布終了日時
        /// </summary>
        [FieldData("REWARD_END_DATE", "TEXT")]
        public string REWARDENDDATE { get; set; }

        /// <summary>
        /// イベント名
        /// </summary>
        [FieldData("TITLE", "TEXT")]
        public string TITLE { get; set; }

        /// <summary>
        /// イベント説明
        /// </summary>
        [FieldData("COMMENT", "TEXT")]
        public string COMMENT { get; set; }

        /// <summary>
        /// 楽曲ID
        /// </summary>
        [FieldData("MUSIC_ID", "INTEGER")]
        public int MUSICID { get; set; }

        /// <summary>
        /// 画像パス
        /// </summary>
        [FieldData("RESOURCES_IMG_PATH", "TEXT")]
        public string RESOURCESIMGPATH { get; set; }

        /// <summary>
        /// 画像ファイル名(拡張子なし)
        /// </summary>
        [FieldData("RESOURCES_IMG_FILE_NAME", "TEXT")]
        public string RESOURCESIMGFILENAME { get; set; }

        /// <summary>
        /// BGMパス
        /// </summary>
        [FieldData("RESOURCES_BGM_PATH", "TEXT")]
        public string RESOURCESBGMPATH { get; set; }

        /// <summary>
        /// BGMファイル名(拡張子なし)
        /// </summary>
        [FieldData("RESOURCES_BGM_FILE_NAME", "TEXT")]
        public string RESOURCESBGMFILENAME { get; set; }

        /// <summary>
        /// Builds the JSON object by hand from literal keys in declaration order. Each value goes
        /// through the ToJson extension, so the date columns are written as whatever text they
        /// hold.
        /// </summary>
        public override string ToString()
        {
            string[] args = new string[] {
                "\"EVENT_ID\":" + this.EVENTID.ToJson(),
                "\"EVENT_TYPE\":" + this.EVENTTYPE.ToJson(),
                "\"DAY_TYPE\":" + this.DAYTYPE.ToJson(),
                "\"START_DATE\":" + this.STARTDATE.ToJson(),
                "\"END_DATE\":" + this.ENDDATE.ToJson(),
                "\"REWARD_START_DATE\":" + this.REWARDSTARTDATE.ToJson(),
                "\"REWARD_END_DATE\":" + this.REWARDENDDATE.ToJson(),
                "\"TITLE\":" + this.TITLE.ToJson(),
                "\"COMMENT\":" + this.COMMENT.ToJson(),
                "\"MUSIC_ID\":" + this.MUSICID.ToJson(),
                "\"RESOURCES_IMG_PATH\":" + this.RESOURCESIMGPATH.ToJson(),
                "\"RESOURCES_IMG_FILE_NAME\":" + this.RESOURCESIMGFILENAME.ToJson(),
                "\"RESOURCES_BGM_PATH\":" + this.RESOURCESBGMPATH.ToJson(),
                "\"RESOURCES_BGM_FILE_NAME\":" + this.RESOURCESBGMFILENAME.ToJson()
            };
            // Joins the 14 entries with commas inside braces, with no spaces and no trailing
            // comma.
            return "{" + string.Join(",", args) + "}";
        }
        /// <summary>
        /// Reads one JSON object with LitJson's JsonMapper.ToObject; the null cast to M_EVENT only
        /// selects the Create overload that builds a single event.
        /// </summary>
        public static M_EVENT Parse(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((M_EVENT)null);
        }

        /// <summary>
        /// Reads a JSON array the same way; the List&lt;M_EVENT&gt; typed null selects the overload
        /// that returns a list.
        /// </summary>
        public static List<M_EVENT> ParseList(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((List<M_EVENT>)null);
        }
    }
}
