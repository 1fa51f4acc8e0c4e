/*
 * Holds one row of the home banner table and converts it to and from JSON. BANNER_ID is the only
 * primary-key column. The display order, display seconds and move type are ints, while the move
 * value and the start and end dates are text that this class neither parses nor checks. ToString
 * writes the nine columns under their FieldData names; Parse and ParseList go through LitJson and
 * a Create extension.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> ホームバナー </summary>
    [Table("M_HOME_BANNER")]
    public class M_HOME_BANNER
    {
        /// <summary>
        /// Sets the four int columns to -1, so a default banner reports -1 for its order and its
        /// display seconds. The five text columns stay null.
        /// </summary>
        public M_HOME_BANNER()
        {
          BANNERID = -1;
          ORDERNUM = -1;
          DISPLAYSECONDS = -1;
          MOVETYPE = -1;
        }
        /// <summary>
        /// Takes nine positional arguments; the order, seconds and move type are three adjacent
        /// ints that can be swapped without a compile error.
        /// </summary>
        public M_HOME_BANNER(int bANNERID, string aSSETNAME, string aSSETPATH, int oRDERNUM, int dISPLAYSECONDS, int mOVETYPE, string mOVEVALUE, string sTARTDATE, string eNDDATE)
        {
          BANNERID = bANNERID;
          ASSETNAME = aSSETNAME;
          ASSETPATH = aSSETPATH;
          ORDERNUM = oRDERNUM;
          DISPLAYSECONDS = dISPLAYSECONDS;
          MOVETYPE = mOVETYPE;
          MOVEVALUE = mOVEVALUE;
          STARTDATE = sTARTDATE;
          ENDDATE = eNDDATE;
        }

        /// <summary>
        /// バナーＩＤ
        /// </summary>
        [FieldData("BANNER_ID", "INTEGER", IsPrimary = true)]
        public int BANNERID { get; set; }

        /// <summary>
        /// 画像ファイル(拡張子無し)
        /// </summary>
        [FieldData("ASSET_NAME", "TEXT")]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// 画像ファイルパス
        /// </summary>
        [FieldData("ASSET_PATH", "TEXT")]
        public string ASSETPATH { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        [FieldData("ORDER_NUM", "INTEGER")]
        public int ORDERNUM { get; set; }

        /// <summary>
        /// 表示時間(秒)
        /// </summary>
        [FieldData("DISPLAY_SECONDS", "INTEGER")]
        public int DISPLAYSECONDS { get; set; }

        /// <summary>
        /// 遷移種別
        /// </summary>
        [FieldData("MOVE_TYPE", "INTEGER")]
        public int MOVETYPE { get; set; }

        /// <summary>
        /// 遷移値
        /// </summary>
        [FieldData("MOVE_VALUE", "TEXT")]
        public string MOVEVALUE { get; set; }

        /// <summary>
        /// 掲載開始
        /// </summary>
        [FieldData("START_DATE", "TEXT")]
        public string STARTDATE { get; set; }

        /// <summary>
        /// 掲載終了
        /// </summary>
        [FieldData("END_DATE", "TEXT")]
        public string ENDDATE { get; set; }

        /// <summary>
        /// Keys are literals in declaration order and must be kept equal to the FieldData names by
        /// hand.
        /// </summary>
        public override string ToString()
        {
            string[] args = new string[] {
                "\"BANNER_ID\":" + this.BANNERID.ToJson(),
                "\"ASSET_NAME\":" + this.ASSETNAME.ToJson(),
                "\"ASSET_PATH\":" + this.ASSETPATH.ToJson(),
                "\"ORDER_NUM\":" + this.ORDERNUM.ToJson(),
                "\"DISPLAY_SECONDS\":" + this.DISPLAYSECONDS.ToJson(),
                "\"MOVE_TYPE\":" + this.MOVETYPE.ToJson(),
                "\"MOVE_VALUE\":" + this.MOVEVALUE.ToJson(),
                "\"START_DATE\":" + this.STARTDATE.ToJson(),
                "\"END_DATE\":" + this.ENDDATE.ToJson()
            };
            // Joins the nine entries with commas inside braces, with no spaces and no trailing
            // comma.
            return "{" + string.Join(",", args) + "}";
        }
        /// <summary>
        /// The null cast to M_HOME_BANNER only steers Create to the overload that builds one banner
        /// from the parsed JsonData.
        /// </summary>
        public static M_HOME_BANNER Parse(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((M_HOME_BANNER)null);
        }

        /// <summary>
        /// The List&lt;M_HOME_BANNER&gt; typed null steers Create to the overload that builds a
        /// list from a JSON array.
        /// </summary>
        public static List<M_HOME_BANNER> ParseList(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((List<M_HOME_BANNER>)null);
        }
    }
}
