/*
 * Two-integer row type for the CNT_LIST table, holding an ID and a count, with JSON output through
 * ToString and JSON input through Parse and ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson;



namespace BrireFen.WebApi
{
    /// <summary>
    /// CNT_LIST
    /// </summary>
    [Table("CNT_LIST")]
    public class CNT_LIST
    {
        /// <summary>
        /// 必要に応じて初期化処理を記載
        /// </summary>
        public CNT_LIST()
        {
                        // An instance made with the parameterless constructor starts with both
                        // columns at -1 rather than 0. The two-argument constructor sets no such
                        // default.
                        this.ID = -1;
            this.CNT = -1;
            
        }
        /// <summary>
        /// CNT_LIST 
        /// </summary>
        public CNT_LIST(
            int iD,
            int cNT
        )
        {
            this.ID = iD;
            this.CNT = cNT;
        }
        /// <summary>
        /// キー
        /// </summary>
        [FieldData("ID", "INTEGER")]
        public int ID { get; set; }
        /// <summary>
        /// 件数
        /// </summary>
        [FieldData("CNT", "INTEGER")]
        public int CNT { get; set; }

        public override string ToString()
        {
            // Produces an object with the keys ID then CNT, each value rendered by
            // JsonExtensions.ToJson.
            var array = new string[]
            {
                String.Format("\"{0}\":{1}", "ID", JsonExtensions.ToJson(ID)),
                String.Format("\"{0}\":{1}", "CNT", JsonExtensions.ToJson(CNT)),
            };
            return "{" + String.Join(",", array) + "}";
        }

        public static CNT_LIST Parse(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (CNT_LIST)null);
        }

        /// <summary>
        /// The typed null asks JsonExtensions.Create for a list result instead of the single object
        /// that Parse requests.
        /// </summary>
        public static List<CNT_LIST> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<CNT_LIST>)null);
        }
    }
}
