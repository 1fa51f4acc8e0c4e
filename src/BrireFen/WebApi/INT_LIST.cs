/*
 * Single-column row type for the INT_LIST table, holding one integer under the column KEY, with
 * JSON conversion in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson;



namespace BrireFen.WebApi
{
    /// <summary>
    /// INT_LIST
    /// </summary>
    [Table("INT_LIST")]
    public class INT_LIST
    {
        /// <summary>
        /// 必要に応じて初期化処理を記載
        /// </summary>
        public INT_LIST()
        {
                        // KEY starts at -1 for instances made without arguments, so such an
                        // instance never reads 0 until KEY is set.
                        this.KEY = -1;

        }
        /// <summary>
        /// INT_LIST 
        /// </summary>
        public INT_LIST(
            int kEY
        )
        {
            this.KEY = kEY;
        }
        /// <summary>
        /// キー
        /// </summary>
        [FieldData("KEY", "INTEGER")]
        public int KEY { get; set; }

        public override string ToString()
        {
            // Outputs an object with the single key KEY.
            var array = new string[]
            {
                String.Format("\"{0}\":{1}", "KEY", JsonExtensions.ToJson(KEY)),
            };
            return "{" + String.Join(",", array) + "}";
        }

        public static INT_LIST Parse(string json)
        {
            // The typed null argument selects the single-object form of JsonExtensions.Create.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (INT_LIST)null);
        }

        public static List<INT_LIST> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<INT_LIST>)null);
        }
    }
}
