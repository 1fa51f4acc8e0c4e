/*
 * Row type for the APITRANSACTION table, which records which API ran under which transaction ID
 * and when. The FieldData attributes map each property to a TEXT column, with TRANSACTIONID as the
 * primary key. API controllers write instances to local storage, and instances can be rendered to
 * JSON or read back from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson;



namespace BrireFen.WebApi
{
    /// <summary>
    /// APIトランザクションテーブル
    /// </summary>
    [Table("APITRANSACTION")]
    public class APITRANSACTION
    {
        /// <summary>
        /// API Nなし
        /// </summary>
        public APITRANSACTION()
        {
        }
        /// <summary>
        /// API 
        /// </summary>
        public APITRANSACTION(
            string tRANSACTIONID,
            string aPI,
            string dODATE
        )
        {
            this.TRANSACTIONID = tRANSACTIONID;
            this.API = aPI;
            this.DODATE = dODATE;
        }
        /// <summary>
        /// トランザクションID
        /// </summary>
        [FieldData("TRANSACTIONID", "TEXT", IsPrimary=true)]
        public string TRANSACTIONID { get; set; }
        /// <summary>
        /// API
        /// </summary>
        [FieldData("API", "TEXT")]
        public string API { get; set; }
        /// <summary>
        /// DO_DATE
        /// </summary>
        [FieldData("DODATE", "TEXT")]
        public string DODATE { get; set; }

        public override string ToString()
        {
            // Pairs each column name with JsonExtensions.ToJson of its value, then joins the pairs
            // with commas inside braces, in declaration order.
            var array = new string[]
            {
                String.Format("\"{0}\":{1}", "TRANSACTIONID", JsonExtensions.ToJson(TRANSACTIONID)),
                String.Format("\"{0}\":{1}", "API", JsonExtensions.ToJson(API)),
                String.Format("\"{0}\":{1}", "DODATE", JsonExtensions.ToJson(DODATE)),
            };
            return "{" + String.Join(",", array) + "}";
        }

        public static APITRANSACTION Parse(string json)
        {
            // LitJson parses the text into JsonData. The typed null only fixes which Create
            // overload, and so which result type, the call resolves to.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (APITRANSACTION)null);
        }

        public static List<APITRANSACTION> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<APITRANSACTION>)null);
        }
    }
}
