/*
 * Holds one row of the character table and converts it to and from JSON in the same shape as the
 * card class. The Table and FieldData attributes give the table and column names; ToString writes
 * all seven columns under those names; Parse and ParseList read one object or an array through
 * LitJson and a Create extension, with the typed null choosing the return type.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> カード(キャラクター) </summary>
    [Table("M_CHARACTER")]
    public class M_CHARACTER
    {
        /// <summary>
        /// Only the three int columns are set to -1; the four name and text columns stay null until
        /// they are assigned.
        /// </summary>
        public M_CHARACTER()
        {
          CHARACTERID = -1;
          ATTRIBUTEID = -1;
          GENDER = -1;
        }
        public M_CHARACTER(int cHARACTERID, string cHARACTERNAME, string fULLNAMEJP, string fULLNAMEEN, int aTTRIBUTEID, int gENDER, string dESCRIPTION)
        {
          CHARACTERID = cHARACTERID;
          CHARACTERNAME = cHARACTERNAME;
          FULLNAMEJP = fULLNAMEJP;
          FULLNAMEEN = fULLNAMEEN;
          ATTRIBUTEID = aTTRIBUTEID;
          GENDER = gENDER;
          DESCRIPTION = dESCRIPTION;
        }

        /// <summary>
        /// CHARACTER_ID is the one column flagged as primary key.
        /// </summary>
        [FieldData("CHARACTER_ID", "INTEGER", IsPrimary = true)]
        public int CHARACTERID { get; set; }

        [FieldData("CHARACTER_NAME", "TEXT")]
        public string CHARACTERNAME { get; set; }

        [FieldData("FULL_NAME_JP", "TEXT")]
        public string FULLNAMEJP { get; set; }

        [FieldData("FULL_NAME_EN", "TEXT")]
        public string FULLNAMEEN { get; set; }

        [FieldData("ATTRIBUTE_ID", "INTEGER")]
        public int ATTRIBUTEID { get; set; }

        [FieldData("GENDER", "INTEGER")]
        public int GENDER { get; set; }

        [FieldData("DESCRIPTION", "TEXT")]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// Writes the keys as literals in declaration order, so they have to be kept in step with
        /// the FieldData names by hand.
        /// </summary>
        public override string ToString()
        {
            string[] args = new string[] {
                "\"CHARACTER_ID\":" + this.CHARACTERID.ToJson(),
                "\"CHARACTER_NAME\":" + this.CHARACTERNAME.ToJson(),
                "\"FULL_NAME_JP\":" + this.FULLNAMEJP.ToJson(),
                "\"FULL_NAME_EN\":" + this.FULLNAMEEN.ToJson(),
                "\"ATTRIBUTE_ID\":" + this.ATTRIBUTEID.ToJson(),
                "\"GENDER\":" + this.GENDER.ToJson(),
                "\"DESCRIPTION\":" + this.DESCRIPTION.ToJson()
            };
            return "{" + string.Join(",", args) + "}";
        }
        public static M_CHARACTER Parse(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((M_CHARACTER)null);
        }

        public static List<M_CHARACTER> ParseList(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((List<M_CHARACTER>)null);
        }
    }
}
