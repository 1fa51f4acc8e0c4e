/*
 * Models one row of the U_TUTORIAL table and converts it to and from JSON. FieldData attributes
 * tie each property to a column name and SQL type. ToString writes the properties as a JSON object
 * keyed by those column names. Parse and ParseList read JSON through LitJson and hand the result
 * to JsonExtensions.Create.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /**
     * @brief ユーザーのチュートリアル状態
     */
    [Table("U_TUTORIAL")]
    public class U_TUTORIAL
    {
        /**
         * @brief コンストラクタ
         */
        public U_TUTORIAL() {
            // Both ids start at -1 and ENABLE at 1, while INSDATE and UPDDATE stay null until
            // assigned.
            USERID = -1;
            TUTORIALID = -1;
            ENABLE = 1;
        }

        /**
         * @brief コンストラクタ
         */
        public U_TUTORIAL(int uSERID, int tUTORIALID, int eNABLE, string iNSDATE, string uPDDATE){
            USERID = uSERID;
            TUTORIALID = tUTORIALID;
            ENABLE = eNABLE;
            INSDATE = iNSDATE;
            UPDDATE = uPDDATE;
        }

        [FieldData("USER_ID", "INTEGER")]
        public int USERID { get; set;}

        /// <summary>
        /// Only TUTORIAL_ID carries IsPrimary, so USER_ID is not part of the declared key.
        /// </summary>
        [FieldData("TUTORIAL_ID", "INTEGER", IsPrimary=true)]
        public int TUTORIALID { get; set;}

        [FieldData("ENABLE", "INTEGER")]
        public int ENABLE { get; set;}

        [FieldData("INS_DATE", "TEXT")]
        public  string INSDATE { get; set;}

        [FieldData("UPD_DATE", "TEXT")]
        public  string UPDDATE { get; set;}

        /**
         * @brief インスタンスの情報をJSONで出力する
         */
       public override string ToString()
        {
            // Keys use the column names from FieldData, such as USER_ID, not the property names.
            string[] a = {
                "\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
                "\"TUTORIAL_ID\":" + JsonExtensions.ToJson(this.TUTORIALID),
                "\"ENABLE\":" + JsonExtensions.ToJson(this.ENABLE),
                "\"INS_DATE\":" + JsonExtensions.ToJson(this.INSDATE),
                "\"UPD_DATE\":" + JsonExtensions.ToJson(this.UPDDATE),
            };

            return "{" + String.Join( ",", a) + "}";
        }

        /**
         * @brief JSON文字列からU_TUTORIALのインスタンスを作成する
         * @param json U_TUTORIALのJSON文字列
         * @return U_TUTORIALのインスタンス
         */
        public static U_TUTORIAL Parse(string json)
        {
            // The typed null only selects which Create overload runs; its value is never used.
            return JsonExtensions.Create( LitJson.JsonMapper.ToObject(json), (U_TUTORIAL)null);
        }

        /**
         * @brief JSON文字列からU_TUTORIALのインスタンスリストを作成する
         * @param json U_TUTORIALのJSON文字列
         * @return U_TUTORIALのインスタンスリスト
         */
        public static List<U_TUTORIAL> ParseList(string json)
        {
            // The List-typed null picks the list overload of Create in the same way.
            return JsonExtensions.Create( LitJson.JsonMapper.ToObject(json), (List<U_TUTORIAL>)null);
        }
    }
}
