/*
 * Single-column row type for the ID_LIST table, holding one integer ID and convertible to and from
 * JSON like the other table types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson;



namespace BrireFen.WebApi
{
    /// <summary>
    /// ID_LIST
    /// </summary>
    [Table("ID_LIST")]
    public class ID_LIST
    {
        /// <summary>
        /// 必要に応じて初期化処理を記載
        /// </summary>
        public ID_LIST()
        {
                        // The parameterless constructor leaves ID at -1, while the one-argument
                        // constructor sets whatever value is passed.
                        this.ID = -1;

        }
        /// <summary>
        /// ID_LIST 
        /// </summary>
        public ID_LIST(
            int iD
        )
        {
            this.ID = iD;
        }
        /// <summary>
        /// キー
        /// </summary>
        [FieldData("ID", "INTEGER")]
        public int ID { get; set; }

        public override string ToString()
        {
            // The result is the text of a JSON object with the single key ID.
            var array = new string[]
            {
                String.Format("\"{0}\":{1}", "ID", JsonExtensions.ToJson(ID)),
            };
            return "{" + String.Join(",", array) + "}";
        }

        public static ID_LIST Parse(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (ID_LIST)null);
        }

        public static List<ID_LIST> ParseList(string json)
        {
            // Parses the text with LitJson and lets JsonExtensions.Create build a List<ID_LIST>
            // from it.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ID_LIST>)null);
        }
    }
}
