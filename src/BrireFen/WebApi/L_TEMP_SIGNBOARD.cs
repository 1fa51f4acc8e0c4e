/*
 * Holds one row of the L_TEMP_SIGNBOARD table. The attributes map each property to a column name
 * and type, with ID as the primary key. Rows can be built field by field or from JSON through
 * LitJson and JsonExtensions. ToString writes a row back as a JSON object keyed by column names.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    [Table("L_TEMP_SIGNBOARD")]
    public class L_TEMP_SIGNBOARD
    {
        /// <summary>
        /// -1 in ID and DIALOGTYPE marks a row not yet filled in; the string fields stay null.
        /// </summary>
        public L_TEMP_SIGNBOARD()
        {
            ID = -1;
            DIALOGTYPE = -1;
        }

        public L_TEMP_SIGNBOARD(
            int iD,
            string tITLE,
            string mESSAGE,
            string aSSETNAME,
            string aSSETPATH,
            int dIALOGTYPE
        )
        {
            this.ID = iD;
            this.TITLE = tITLE;
            this.MESSAGE = mESSAGE;
            this.ASSETNAME = aSSETNAME;
            this.ASSETPATH = aSSETPATH;
            this.DIALOGTYPE = dIALOGTYPE;
        }

        [FieldData("ID", "INTEGER", IsPrimary = true)]
        public int ID
        {
            get;
            set;
        }

        [FieldData("TITLE", "TEXT")]
        public string TITLE
        {
            get;
            set;
        }

        [FieldData("MESSAGE", "TEXT")]
        public string MESSAGE
        {
            get;
            set;
        }

        [FieldData("ASSET_NAME", "TEXT")]
        public string ASSETNAME
        {
            get;
            set;
        }

        [FieldData("ASSET_PATH", "TEXT")]
        public string ASSETPATH
        {
            get;
            set;
        }

        [FieldData("DIALOG_TYPE", "INTEGER")]
        public int DIALOGTYPE
        {
            get;
            set;
        }

        public override string ToString()
        {
            // Keys use the column names, such as ASSET_NAME rather than ASSETNAME, so the output
            // follows the table layout; fields appear in declaration order.
            string[] list = new string[]{
                "\"ID\":" + JsonExtensions.ToJson(ID),
                "\"TITLE\":" + JsonExtensions.ToJson(TITLE),
                "\"MESSAGE\":" + JsonExtensions.ToJson(MESSAGE),
                "\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME),
                "\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH),
                "\"DIALOG_TYPE\":" + JsonExtensions.ToJson(DIALOGTYPE)
            };
            return "{" + string.Join(",", list) + "}";
        }

        public static L_TEMP_SIGNBOARD Parse(string json)
        {
            // The typed null argument only selects which Create overload runs.
            return JsonExtensions.Create(JsonMapper.ToObject(json), null as L_TEMP_SIGNBOARD);
        }

        public static System.Collections.Generic.List<L_TEMP_SIGNBOARD> ParseList(string json)
        {
            // Same as Parse, but the null List argument picks the overload that builds a list of
            // rows.
            return JsonExtensions.Create(JsonMapper.ToObject(json), null as List<L_TEMP_SIGNBOARD>);
        }
    }
}
