/*
 * Holds one row of the M_SKILL_DETAIL table as a plain object and converts it to and from JSON
 * text. The Table and FieldData attributes name the table and give each column its storage type
 * and key role. ToString writes the twelve integer columns as a JSON object, and Parse and
 * ParseList use LitJson to turn JSON back into one object or a list.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// The key is composite: SKILL_DETAIL_ID and SKILL_ORDER both carry IsPrimary, so one detail ID
    /// can repeat with a different order value.
    /// </summary>
    [Table("M_SKILL_DETAIL")]
    public class M_SKILL_DETAIL
    {
        /// <summary>
        /// Sets all twelve columns to -1 rather than 0, so an object that is never filled in can be
        /// told apart from one that holds real zeros.
        /// </summary>
        public M_SKILL_DETAIL()
        {
            SKILLDETAILID = -1;
            SKILLTYPE = -1;
            TARGETSETID = -1;
            TARGETAMOUNTTYPE = -1;
            TARGETPARAMATER = -1;
            ISCONTINUOUS = -1;
            BASEPARAMATER = -1;
            ISIGNOREDEFENCE = -1;
            ISFIXEDVALUE = -1;
            ISPERCENTAGE = -1;
            SKILLORDER = -1;
            SKILLGROWTHID = -1;
        }

        /// <summary>
        /// Arguments follow the property order, and all twelve are int, so two swapped arguments
        /// still compile and their values land in the wrong columns.
        /// </summary>
        public M_SKILL_DETAIL(
            int sKILLDETAILID,
            int sKILLTYPE,
            int tARGETSETID,
            int tARGETAMOUNTTYPE,
            int tARGETPARAMATER,
            int iSCONTINUOUS,
            int bASEPARAMATER,
            int iSIGNOREDEFENCE,
            int iSFIXEDVALUE,
            int iSPERCENTAGE,
            int sKILLORDER,
            int sKILLGROWTHID)
        {
            SKILLDETAILID = sKILLDETAILID;
            SKILLTYPE = sKILLTYPE;
            TARGETSETID = tARGETSETID;
            TARGETAMOUNTTYPE = tARGETAMOUNTTYPE;
            TARGETPARAMATER = tARGETPARAMATER;
            ISCONTINUOUS = iSCONTINUOUS;
            BASEPARAMATER = bASEPARAMATER;
            ISIGNOREDEFENCE = iSIGNOREDEFENCE;
            ISFIXEDVALUE = iSFIXEDVALUE;
            ISPERCENTAGE = iSPERCENTAGE;
            SKILLORDER = sKILLORDER;
            SKILLGROWTHID = sKILLGROWTHID;
        }

        /// <summary>
        /// スキル詳細ID（パックごと（123発）に被らないID）
        /// </summary>
        [FieldData("SKILL_DETAIL_ID", "INTEGER", IsPrimary = true)]
        public int SKILLDETAILID { get; set; }

        /// <summary>
        /// スキルタイプID（※スキルの定数）
        /// </summary>
        [FieldData("SKILL_TYPE", "INTEGER")]
        public int SKILLTYPE { get; set; }

        /// <summary>
        /// ターゲットセットID
        /// </summary>
        [FieldData("TARGET_SET_ID", "INTEGER")]
        public int TARGETSETID { get; set; }

        /// <summary>
        /// ターゲット数の値による変動を使用するか（絶対数変動、固定値）
        /// </summary>
        [FieldData("TARGET_AMOUNT_TYPE", "INTEGER")]
        public int TARGETAMOUNTTYPE { get; set; }

        /// <summary>
        /// ターゲット数、周囲の範囲幅
        /// </summary>
        [FieldData("TARGET_PARAMATER", "INTEGER")]
        public int TARGETPARAMATER { get; set; }

        /// <summary>
        /// スキルの効果が持続するか
        /// </summary>
        [FieldData("IS_CONTINUOUS", "INTEGER")]
        public int ISCONTINUOUS { get; set; }

        /// <summary>
        /// 基礎ステータスに補正を行うか
        /// </summary>
        [FieldData("BASE_PARAMATER", "INTEGER")]
        public int BASEPARAMATER { get; set; }

        /// <summary>
        /// 防御力無視の場合は1、それ以外は-1
        /// </summary>
        [FieldData("IS_IGNORE_DEFENCE", "INTEGER")]
        public int ISIGNOREDEFENCE { get; set; }

        /// <summary>
        /// 固定数値かどうか。
        /// 固定数値の場合は1、それ以外は-1
        /// </summary>
        [FieldData("IS_FIXED_VALUE", "INTEGER")]
        public int ISFIXEDVALUE { get; set; }

        /// <summary>
        /// パーセンテージかどうか
        /// パーセンテージの場合は1、それ意外は-1
        /// </summary>
        [FieldData("IS_PERCENTAGE", "INTEGER")]
        public int ISPERCENTAGE { get; set; }

        /// <summary>
        /// 発動順
        /// </summary>
        [FieldData("SKILL_ORDER", "INTEGER", IsPrimary = true)]
        public int SKILLORDER { get; set; }

        /// <summary>
        /// スキル成長ID
        /// M_SKILLと、PACKNUMでリンクする（１２２ど）
        /// </summary>
        [FieldData("SKILL_GROWTH_ID", "INTEGER")]
        public int SKILLGROWTHID { get; set; }
        
        
public override string ToString()
{
    // Keys are written here as literal text rather than read from FieldData, so renaming a column
    // there needs the same change here or the JSON and table names drift apart.
    string[] json = {
        "\"SKILL_DETAIL_ID\":" + SKILLDETAILID.ToJson(),
"\"SKILL_TYPE\":" + SKILLTYPE.ToJson(),
"\"TARGET_SET_ID\":" + TARGETSETID.ToJson(),
"\"TARGET_AMOUNT_TYPE\":" + TARGETAMOUNTTYPE.ToJson(),
"\"TARGET_PARAMATER\":" + TARGETPARAMATER.ToJson(),
"\"IS_CONTINUOUS\":" + ISCONTINUOUS.ToJson(),
"\"BASE_PARAMATER\":" + BASEPARAMATER.ToJson(),
"\"IS_IGNORE_DEFENCE\":" + ISIGNOREDEFENCE.ToJson(),
"\"IS_FIXED_VALUE\":" + ISFIXEDVALUE.ToJson(),
"\"IS_PERCENTAGE\":" + ISPERCENTAGE.ToJson(),
"\"SKILL_ORDER\":" + SKILLORDER.ToJson(),
"\"SKILL_GROWTH_ID\":" + SKILLGROWTHID.ToJson()
    };
    // Joining with commas inside braces gives a single object with no trailing comma; for example,
    // entries a, b and c become {a,b,c}.
    return "{" + string.Join(",", json) + "}";
}

public static M_SKILL_DETAIL Parse(string json)
{
    // default(M_SKILL_DETAIL) is null for a class, so the argument carries only its type, which
    // selects what Create builds from the parsed JsonData.
    return LitJson.JsonMapper.ToObject(json).Create(default(M_SKILL_DETAIL));
}

public static List<M_SKILL_DETAIL> ParseList(string json)
{
    // Takes the same path as Parse, but the List type asks Create for a collection.
    return LitJson.JsonMapper.ToObject(json).Create(default(List<M_SKILL_DETAIL>));
}
}
}
