/*
 * Holds one row of the effect table and converts it to and from JSON, like the other table
 * classes. Two columns carry the primary-key flag, EFFECT_NAME and EFFECT_ORDER, so one name can
 * appear in several rows as long as each row has its own order value. ToString writes each column
 * under its FieldData name; Parse and ParseList go through LitJson and a Create extension.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> エフェクトパス </summary>
    [Table("M_EFFECT")]
    public class M_EFFECT
    {
        /// <summary>
        /// EFFECTORDER, the only int column, starts at -1. EFFECTNAME, the other key column, and
        /// the three remaining text columns stay null, so a default object has a null in half of
        /// its key.
        /// </summary>
        public M_EFFECT()
        {
          EFFECTORDER = -1;
        }
        public M_EFFECT(string eFFECTNAME, int eFFECTORDER, string eFFECT, string sE, string eFFECTPATH)
        {
          EFFECTNAME = eFFECTNAME;
          EFFECTORDER = eFFECTORDER;
          EFFECT = eFFECT;
          SE = sE;
          EFFECTPATH = eFFECTPATH;
        }

        /// <summary>
        /// エフェクト名
        /// </summary>
        [FieldData("EFFECT_NAME", "TEXT", IsPrimary = true)]
        public string EFFECTNAME { get; set; }

        /// <summary>
        /// エフェクト順
        /// </summary>
        [FieldData("EFFECT_ORDER", "INTEGER", IsPrimary = true)]
        public int EFFECTORDER { get; set; }

        /// <summary>
        /// エフェクト名
        /// </summary>
        [FieldData("EFFECT", "TEXT")]
        public string EFFECT { get; set; }

        /// <summary>
        /// SE名
        /// </summary>
        [FieldData("SE", "TEXT")]
        public string SE { get; set; }

        /// <summary>
        /// ファイルパス
        /// </summary>
        [FieldData("EFFECT_PATH", "TEXT")]
        public string EFFECTPATH { get; set; }

        /// <summary>
        /// Writes the five keys as literals in declaration order; they must match the FieldData
        /// names by hand.
        /// </summary>
        public override string ToString()
        {
            string[] args = new string[] {
                "\"EFFECT_NAME\":" + this.EFFECTNAME.ToJson(),
                "\"EFFECT_ORDER\":" + this.EFFECTORDER.ToJson(),
                "\"EFFECT\":" + this.EFFECT.ToJson(),
                "\"SE\":" + this.SE.ToJson(),
                "\"EFFECT_PATH\":" + this.EFFECTPATH.ToJson()
            };
            return "{" + string.Join(",", args) + "}";
        }
        public static M_EFFECT Parse(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((M_EFFECT)null);
        }

        public static List<M_EFFECT> ParseList(string json)
        {
            return LitJson.JsonMapper.ToObject(json).Create((List<M_EFFECT>)null);
        }
    }
}
