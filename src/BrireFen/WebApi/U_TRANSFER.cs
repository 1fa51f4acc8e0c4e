/*
 * Holds one row of the U_TRANSFER table and converts it to and from JSON in the same way as
 * U_STATUS. The row ties a USER_ID to an old and a new UUID, a customer id, a password and an
 * availability date. The default constructor sets both integer fields to -1 and leaves the four
 * strings null.
 */
using LitJson;

using System.Collections.Generic;

namespace BrireFen.WebApi
{
    [Table("U_TRANSFER")]
    public class U_TRANSFER
    {
        public U_TRANSFER()
        {
            USERID = -1;
            CUSTOMERID = -1;
        }
        /// <summary>
        /// Copies all six values. Unlike U_STATUS, this class has no property that a constructor
        /// leaves out.
        /// </summary>
        public U_TRANSFER(int uSERID, string oLDUUID, string nEWUUID, int cUSTOMERID, string pASSWORD, string aVAILABLEDATE)
        {
            USERID = uSERID;
            OLDUUID = oLDUUID;
            NEWUUID = nEWUUID;
            CUSTOMERID = cUSTOMERID;
            PASSWORD = pASSWORD;
            AVAILABLEDATE = aVAILABLEDATE;
        }

        [FieldData("USER_ID", "INTEGER", IsPrimary = true)]
        public int USERID { get; set; }
        [FieldData("OLD_UUID", "TEXT")]
        public string OLDUUID { get; set; }
        [FieldData("NEW_UUID", "TEXT")]
        public string NEWUUID { get; set; }
        [FieldData("CUSTOMER_ID", "INTEGER")]
        public int CUSTOMERID { get; set; }
        [FieldData("PASSWORD", "TEXT")]
        public string PASSWORD { get; set; }
        [FieldData("AVAILABLE_DATE", "TEXT")]
        public string AVAILABLEDATE { get; set; }

        /// <summary>
        /// Writes all six properties as a JSON object keyed by their column names, with five commas
        /// between entries. AVAILABLE_DATE goes out as whatever string it holds and is not
        /// reformatted as a date.
        /// </summary>
        public override string ToString()
        {
            string[] datas = new string[]{
                "\"USER_ID\":"  + USERID .ToJson(),
                "\"OLD_UUID\":"  + OLDUUID .ToJson(),
                "\"NEW_UUID\":"  + NEWUUID .ToJson(),
                "\"CUSTOMER_ID\":"  + CUSTOMERID .ToJson(),
                "\"PASSWORD\":"  + PASSWORD .ToJson(),
                "\"AVAILABLE_DATE\":"  + AVAILABLEDATE .ToJson(),
            };
            return "{" + string.Join(",", datas) + "}";
        }
        /// <summary>
        /// Parses the text with LitJson and builds the object through Create, as U_STATUS.Parse
        /// does. ParseList asks Create for a List instead.
        /// </summary>
        public static U_TRANSFER Parse(string json) { return JsonMapper.ToObject(json).Create<U_TRANSFER>(null); }
        public static List<U_TRANSFER> ParseList(string json) { return JsonMapper.ToObject(json).Create<List<U_TRANSFER>>(null); }
    }
}
