/// 
/// MInformation.cs
/// お知らせデータ(Information)
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one row of the M_INFORMATION table and moves it to and from JSON. The FieldData
    /// attributes tie each property to a column name and a column type, with INFORMATION_ID as the
    /// primary key. ToString writes the nine columns as a JSON object keyed by those column names.
    /// Parse and ParseList read JSON back through LitJson's JsonMapper into one object or a list.
    /// An instance is built either empty, with -1 in the integer columns, or from all nine values
    /// at once.
    /// </summary>
    [Table("M_INFORMATION")]
    /// <summary>
    /// M_INFORMATIONデータモデル.
    /// </summary>
    public class M_INFORMATION
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_INFORMATION()
        {
            // Integer columns start at -1 rather than 0, while the five string columns are left
            // null.
            this.INFORMATIONID = -1;
            this.INFORMATIONTYPE = -1;
            this.ORDERNUM = -1;
            this.MOVETYPE = -1;
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_INFORMATION(
		int INFORMATIONID, 
		int INFORMATIONTYPE, 
		string ASSETNAME, 
		string ASSETPATH, 
		int ORDERNUM, 
		int MOVETYPE, 
		string MOVEVALUE, 
		string STARTDATE, 
		string ENDDATE)
        {
            // Copies the arguments one to one in declaration order. No value is checked, so
            // negative or empty inputs are stored as given.
            this.INFORMATIONID = INFORMATIONID;
            this.INFORMATIONTYPE = INFORMATIONTYPE;
            this.ASSETNAME = ASSETNAME;
            this.ASSETPATH = ASSETPATH;
            this.ORDERNUM = ORDERNUM;
            this.MOVETYPE = MOVETYPE;
            this.MOVEVALUE = MOVEVALUE;
            this.STARTDATE = STARTDATE;
            this.ENDDATE = ENDDATE;
        }

        /// <summary>
        /// お知らせID.
        /// </summary>
        [FieldData("INFORMATION_ID", "INTEGER", IsPrimary = true)]
        public int INFORMATIONID { get; set; }

        /// <summary>
        /// お知らせ種別.
        /// </summary>
        [FieldData("INFORMATION_TYPE", "INTEGER")]
        public int INFORMATIONTYPE { get; set; }

        /// <summary>
        /// 物理名（アセット名）.
        /// </summary>
        [FieldData("ASSET_NAME", "TEXT")]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// 物理名（アセットパス）.
        /// </summary>
        [FieldData("ASSET_PATH", "TEXT")]
        public string ASSETPATH { get; set; }

        /// <summary>
        /// 表示順.
        /// </summary>
        [FieldData("ORDER_NUM", "INTEGER")]
        public int ORDERNUM { get; set; }

        /// <summary>
        /// 演出情報.
        /// </summary>
        [FieldData("MOVE_TYPE", "INTEGER")]
        public int MOVETYPE { get; set; }

        /// <summary>
        /// 文言.
        /// </summary>
        [FieldData("MOVE_VALUE", "TEXT")]
        public string MOVEVALUE { get; set; }

        /// <summary>
        /// 表示開始日時.
        /// </summary>
        [FieldData("START_DATE", "TEXT")]
        public string STARTDATE { get; set; }

        /// <summary>
        /// 表示終了日時.
        /// </summary>
        [FieldData("END_DATE", "TEXT")]
        public string ENDDATE { get; set; }

        #endregion

        #region Json変換
        /// <summary>
        /// Builds the JSON text by hand. Each slot of a nine-entry array holds one "key":value
        /// pair, keyed by the FieldData column name rather than the property name, and the slots
        /// are joined with commas inside braces.
        /// </summary>
        public override string ToString()
        {
            // The array size must equal the number of slots filled below. A larger array leaves
            // null entries that string.Join writes as empty, giving ",," in the output, and a
            // smaller one throws IndexOutOfRangeException.
            string[] buffer = new string[9];
            buffer[0] = "\"INFORMATION_ID\":" + this.INFORMATIONID.ToJson();
            buffer[1] = "\"INFORMATION_TYPE\":" + this.INFORMATIONTYPE.ToJson();
            buffer[2] = "\"ASSET_NAME\":" + this.ASSETNAME.ToJson();
            buffer[3] = "\"ASSET_PATH\":" + this.ASSETPATH.ToJson();
            buffer[4] = "\"ORDER_NUM\":" + this.ORDERNUM.ToJson();
            buffer[5] = "\"MOVE_TYPE\":" + this.MOVETYPE.ToJson();
            buffer[6] = "\"MOVE_VALUE\":" + this.MOVEVALUE.ToJson();
            buffer[7] = "\"START_DATE\":" + this.STARTDATE.ToJson();
            buffer[8] = "\"END_DATE\":" + this.ENDDATE.ToJson();

            // For example, slots a, b and c give {a,b,c}, with no spaces or line breaks added.
            return "{" + string.Join(",", buffer) + "}";
        }
        /// <summary>
        /// JsonMapper.ToObject parses the text into a JsonData tree, and the Create extension turns
        /// that tree into an M_INFORMATION. Malformed JSON fails inside ToObject before Create is
        /// reached.
        /// </summary>
        public static M_INFORMATION Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_INFORMATION>();
        }
        /// <summary>
        /// Takes the same path as Parse, but Create is asked for a List, so the text is expected to
        /// hold an array of rows.
        /// </summary>
        public static List<M_INFORMATION> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_INFORMATION>>();
        }
        #endregion
    }

	#endregion
}
