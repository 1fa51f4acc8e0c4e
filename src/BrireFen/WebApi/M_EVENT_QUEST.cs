/*
 * Holds one row of the event quest table and converts it to and from JSON. Three int columns form
 * the primary key, EVENT_ID, EVENT_QUEST_ID and EVENT_QUEST_SUB_ID, so one quest ID can occur
 * under several events and sub IDs. The start and end times are plain text, and this class does
 * not interpret them. ToString writes the ten columns under their FieldData names; Parse and
 * ParseList go through LitJson and a Create extension.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> イベントクエスト </summary>
    [Table("M_EVENT_QUEST")]
    public class M_EVENT_QUEST
    {
        /// <summary>
        /// Sets the seven int columns to -1, all three key columns among them, so a default quest
        /// has -1 for its whole key. STARTTIME, ENDTIME and NAME stay null.
        /// </summary>
        public M_EVENT_QUEST()
        {
          EVENTID = -1;
          EVENTQUESTID = -1;
          EVENTQUESTSUBID = -1;
          STMUSE = -1;
          NOTEAPPEAR = -1;
          TREASUREAPPEAR = -1;
          MUSICLEVEL = -1;
        }
        /// <summary>
        /// The first three arguments are the key, in the order event, quest, sub ID. All three are
        /// ints, so passing them in a different order compiles but produces a different key.
        /// </summary>
        public M_EVENT_QUEST(int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, string sTARTTIME, string eNDTIME, int sTMUSE, int nOTEAPPEAR, int tREASUREAPPEAR, string nAME, int mUSICLEVEL)
        {
          EVENTID = eVENTID;
          EVENTQUESTID = eVENTQUESTID;
          EVENTQUESTSUBID = eVENTQUESTSUBID;
          STARTTIME = sTARTTIME;
          ENDTIME = eNDTIME;
          STMUSE = sTMUSE;
          NOTEAPPEAR = nOTEAPPEAR;
          TREASUREAPPEAR = tREASUREAPPEAR;
          NAME = nAME;
          MUSICLEVEL = mUSICLEVEL;
        }

        /// <summary>
        /// イベントID
        /// </summary>
        [FieldData("EVENT_ID", "INTEGER", IsPrimary = true)]
        public int EVENTID { get; set; }

        /// <summary>
        /// クエストID
        /// </summary>
        [FieldData("EVENT_QUEST_ID", "INTEGER", IsPrimary = true)]
        public int EVENTQUESTID { get; set; }

        /// <summary>
        /// クエストID
        /// </summary>
        [FieldData("EVENT_QUEST_SUB_ID", "INTEGER", IsPrimary = true)]
        public int EVENTQUESTSUBID { get; set; }

        /// <summary>
        /// 開始時刻
        /// </summary>
        [FieldData("START_TIME", "TEXT")]
        public string STARTTIME { get; set; }

        /// <summary>
        /// 終了時刻
        /// </summary>
        [FieldData("END_TIME", "TEXT")]
        public string ENDTIME { get; set; }

        /// <summary>
        /// 開放に必要なスタミナ
        /// </summary>
        [FieldData("STM_USE", "INTEGER")]
        public int STMUSE { get; set; }

        /// <summary>
        /// 出現する音符の数
        /// </summary>
        [FieldData("NOTE_APPEAR", "INTEGER")]
        public int NOTEAPPEAR { get; set; }

        /// <summary>
        /// 出現する宝箱
        /// </summary>
        [FieldData("TREASURE_APPEAR", "INTEGER")]
        public int TREASUREAPPEAR { get; set; }

        /// <summary>
        /// イベントクエスト名称
        /// </summary>
        [FieldData("NAME", "TEXT")]
        public string NAME { get; set; }

        /// <summary>
        /// 楽曲難易度
        /// </summary>
        [FieldData("MUSIC_LEVEL", "INTEGER")]
        public int MUSICLEVEL { get; set; }

        /// <summary>
        /// Uses literal keys in declaration order, kept equal to the FieldData names by hand; a
        /// column that is added must also be added here.
        /// </summary>
        public override string ToString()
        {
            string[] args = new string[] {
                "\"EVENT_ID\":" + this.EVENTID.ToJson(),
                "\"EVENT_QUEST_ID\":" + this.EVENTQUESTID.ToJson(),
                "\"EVENT_QUEST_SUB_ID\":" + this.EVENTQUESTSUBID.ToJson(),
                "\"START_TIME\":" + this.STARTTIME.ToJson(),
                "\"END_TIME\":" + this.ENDTIME.ToJson(),
                "\"STM_USE\":" + this.STMUSE.ToJson(),
                "\"NOTE_APPEAR\":" + this.NOTEAPPEAR.ToJson(),
                "\"TREASURE_APPEAR\":" + this.TREASUREAPPEAR.ToJson(),
                "\"NAME\":" + this.NAME.ToJson(),
                "\"MUSIC_LEVEL\":" + this.MUSICLEVEL.ToJson()
            };
            // Joins the ten entries with commas inside braces, with no spaces and no trailing
            // comma.
            return "{" + string.Join(",", args) + "}";
        }
        /// <summary>
        /// Reads one JSON object into JsonData; the null cast to M_EVENT_QUEST only picks the
        /// Create overload for a single quest.
        /// </summary>
        public static M_EVENT_QUEST Parse(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((M_EVENT_QUEST)null);
        }

        /// <summary>
        /// Same path for a JSON array; the List&lt;M_EVENT_QUEST&gt; typed null picks the overload
        /// that returns a list.
        /// </summary>
        public static List<M_EVENT_QUEST> ParseList(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((List<M_EVENT_QUEST>)null);
        }
    }
}
