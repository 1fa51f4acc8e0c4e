/*
 * Holds one row of the gacha table and converts it to and from JSON. GACHA_ID is the only
 * primary-key column, while VIEW_ORDER and the start and end dates are ordinary columns, with the
 * dates kept as text that this class never parses. Each row carries two pay values and two
 * descriptions, one pair for a single draw and one pair for the multi-draw. ToString writes the 13
 * columns under their FieldData names; Parse and ParseList read JSON through LitJson and a Create
 * extension.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> ガチャ </summary>
    [Table("M_GACHA_LIST")]
    public class M_GACHA_LIST
    {
        /// <summary>
        /// Sets the five int columns to -1, both pay values included, so a default object reports
        /// -1 rather than 0 for each pay value. The eight text columns stay null.
        /// </summary>
        public M_GACHA_LIST()
        {
          GACHAID = -1;
          GACHATYPE = -1;
          VIEWORDER = -1;
          SINGLEPAYVALUE = -1;
          NTIMESPAYVALUE = -1;
        }
        /// <summary>
        /// Takes 13 positional arguments. The single and multi-draw values come as an adjacent int
        /// pair, and their descriptions as an adjacent string pair, so swapping either pair still
        /// compiles and only shows up as mixed-up prices or text.
        /// </summary>
        public M_GACHA_LIST(int gACHAID, int gACHATYPE, string gACHANAME, int vIEWORDER, string sTARTDATE, string eNDDATE, string tITLE, int sINGLEPAYVALUE, int nTIMESPAYVALUE, string sINGLEDESCRIPTION, string nTIMESDESCRIPTION, string aSSETNAME, string aSSETPATH)
        {
          GACHAID = gACHAID;
          GACHATYPE = gACHATYPE;
          GACHANAME = gACHANAME;
          VIEWORDER = vIEWORDER;
          STARTDATE = sTARTDATE;
          ENDDATE = eNDDATE;
          TITLE = tITLE;
          SINGLEPAYVALUE = sINGLEPAYVALUE;
          NTIMESPAYVALUE = nTIMESPAYVALUE;
          SINGLEDESCRIPTION = sINGLEDESCRIPTION;
          NTIMESDESCRIPTION = nTIMESDESCRIPTION;
          ASSETNAME = aSSETNAME;
          ASSETPATH = aSSETPATH;
        }

        /// <summary>
        /// ID
        /// </summary>
        [FieldData("GACHA_ID", "INTEGER", IsPrimary = true)]
        public int GACHAID { get; set; }

        /// <summary>
        /// ガチャタイプ
        /// </summary>
        [FieldData("GACHA_TYPE", "INTEGER")]
        public int GACHATYPE { get; set; }

        /// <summary>
        /// ガチャ名称
        /// </summary>
        [FieldData("GACHA_NAME", "TEXT")]
        public string GACHANAME { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        [FieldData("VIEW_ORDER", "INTEGER")]
        public int VIEWORDER { get; set; }

        /// <summary>
        /// ガチャ開始日時
        /// </summary>
        [FieldData("START_DATE", "TEXT")]
        public string STARTDATE { get; set; }

        /// <summary>
        /// ガチャ終了日時
        /// </summary>
        [FieldData("END_DATE", "TEXT")]
        public string ENDDATE { get; set; }

        /// <summary>
        /// タイトル名
        /// </summary>
        [FieldData("TITLE", "TEXT")]
        public string TITLE { get; set; }

        /// <summary>
        /// 単発の購入価値
        /// </summary>
        [FieldData("SINGLE_PAY_VALUE", "INTEGER")]
        public int SINGLEPAYVALUE { get; set; }

        /// <summary>
        /// 10連の購入価値
        /// </summary>
        [FieldData("N_TIMES_PAY_VALUE", "INTEGER")]
        public int NTIMESPAYVALUE { get; set; }

        /// <summary>
        /// ガチャ単発説明
        /// </summary>
        [FieldData("SINGLE_DESCRIPTION", "TEXT")]
        public string SINGLEDESCRIPTION { get; set; }

        /// <summary>
        /// ガチャ10連説明
        /// </summary>
        [FieldData("N_TIMES_DESCRIPTION", "TEXT")]
        public string NTIMESDESCRIPTION { get; set; }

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
        /// Writes literal keys in declaration order; renaming a FieldData column does not update
        /// them.
        /// </summary>
        public override string ToString()
        {
            string[] args = new string[] {
                "\"GACHA_ID\":" + this.GACHAID.ToJson(),
                "\"GACHA_TYPE\":" + this.GACHATYPE.ToJson(),
                "\"GACHA_NAME\":" + this.GACHANAME.ToJson(),
                "\"VIEW_ORDER\":" + this.VIEWORDER.ToJson(),
                "\"START_DATE\":" + this.STARTDATE.ToJson(),
                "\"END_DATE\":" + this.ENDDATE.ToJson(),
                "\"TITLE\":" + this.TITLE.ToJson(),
                "\"SINGLE_PAY_VALUE\":" + this.SINGLEPAYVALUE.ToJson(),
                "\"N_TIMES_PAY_VALUE\":" + this.NTIMESPAYVALUE.ToJson(),
                "\"SINGLE_DESCRIPTION\":" + this.SINGLEDESCRIPTION.ToJson(),
                "\"N_TIMES_DESCRIPTION\":" + this.NTIMESDESCRIPTION.ToJson(),
                "\"ASSET_NAME\":" + this.ASSETNAME.ToJson(),
                "\"ASSET_PATH\":" + this.ASSETPATH.ToJson()
            };
            // Joins the 13 entries with commas inside braces, with no spaces and no trailing
            // comma.
            return "{" + string.Join(",", args) + "}";
        }
        /// <summary>
        /// Reads one JSON object with JsonMapper.ToObject; the null cast to M_GACHA_LIST carries no
        /// value and only selects the Create overload for a single row.
        /// </summary>
        public static M_GACHA_LIST Parse(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((M_GACHA_LIST)null);
        }

        /// <summary>
        /// Reads a JSON array the same way; the List&lt;M_GACHA_LIST&gt; typed null selects the
        /// overload that returns a list.
        /// </summary>
        public static List<M_GACHA_LIST> ParseList(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((List<M_GACHA_LIST>)null);
        }
    }
}
