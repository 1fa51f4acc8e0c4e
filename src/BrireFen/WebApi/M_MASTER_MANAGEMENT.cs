/// 
/// M_MasterManagement.cs
/// マスターデータ版管理データ(MasterManagement)
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one row of M_MASTER_MANAGEMENT and converts it to and from JSON. The row is keyed by
    /// the text column TABLE_ID and also has a text VERSION and an integer CNT. ToString writes the
    /// three columns in a fixed order under their column names. Parse and ParseList hand the text
    /// to LitJson's JsonMapper and convert the result into one row or a list.
    /// </summary>
    [Table("M_MASTER_MANAGEMENT")]
    /// <summary>
    /// M_MASTER_MANAGEMENTデータモデル.
    /// </summary>
    public class M_MASTER_MANAGEMENT
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_MASTER_MANAGEMENT()
        {
            // Only the integer CNT gets -1; TABLE_ID and VERSION stay null until set.
            this.CNT = -1;
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_MASTER_MANAGEMENT(
		string TABLEID, 
		string VERSION, 
		int CNT)
        {
            this.TABLEID = TABLEID;
            this.VERSION = VERSION;
            this.CNT = CNT;
        }

        /// <summary>
        /// 管理対象マスターデータテーブルID.
        /// </summary>
        [FieldData("TABLE_ID", "TEXT", IsPrimary = true)]
        public string TABLEID { get; set; }

        /// <summary>
        /// バージョン.
        /// </summary>
        [FieldData("VERSION", "TEXT")]
        public string VERSION { get; set; }

        /// <summary>
        /// 件数.
        /// </summary>
        [FieldData("CNT", "INTEGER")]
        public int CNT { get; set; }

        #endregion

        #region Json変換
        public override string ToString()
        {
            // Three slots, one per column. The size has to change with any column added below, or
            // an assignment past the end throws.
            string[] buffer = new string[3];
            buffer[0] = "\"TABLE_ID\":" + this.TABLEID.ToJson();
            buffer[1] = "\"VERSION\":" + this.VERSION.ToJson();
            buffer[2] = "\"CNT\":" + this.CNT.ToJson();

            return "{" + string.Join(",", buffer) + "}";
        }
        public static M_MASTER_MANAGEMENT Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_MASTER_MANAGEMENT>();
        }
        public static List<M_MASTER_MANAGEMENT> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_MASTER_MANAGEMENT>>();
        }
        #endregion

    }

	#endregion
}
