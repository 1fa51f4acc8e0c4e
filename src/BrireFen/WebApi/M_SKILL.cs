/// 
/// M_Skill.cs
/// スキルマスターテーブルデータモデル(Skill)
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one row of the M_SKILL table, keyed by the integer SKILL_ID, and converts it to and
    /// from JSON. Integer columns give the category, scene, a detail ID and SKILL_LV_MAX. Text
    /// columns hold the name, the explanation and EFFECT_ID. ToString writes the eight columns in
    /// declaration order under their FieldData names, and Parse and ParseList read JSON back into
    /// one skill or a list through LitJson.
    /// </summary>
    [Table("M_SKILL")]
    /// <summary>
    /// M_SKILLデータモデル.
    /// </summary>
    public class M_SKILL
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_SKILL()
        {
            // The five integer columns start at -1, while SKILLNAME, SKILLEXPLAIN and EFFECTID
            // stay null.
            this.SKILLID = -1;
            this.SKILLCATEGORY = -1;
            this.SCENE = -1;
            this.SKILLDETAILID = -1;
            this.SKILLLVMAX = -1;
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_SKILL(
		int SKILLID, 
		int SKILLCATEGORY, 
		int SCENE, 
		int SKILLDETAILID, 
		string SKILLNAME, 
		string SKILLEXPLAIN, 
		int SKILLLVMAX, 
		string EFFECTID)
        {
            this.SKILLID = SKILLID;
            this.SKILLCATEGORY = SKILLCATEGORY;
            this.SCENE = SCENE;
            this.SKILLDETAILID = SKILLDETAILID;
            this.SKILLNAME = SKILLNAME;
            this.SKILLEXPLAIN = SKILLEXPLAIN;
            this.SKILLLVMAX = SKILLLVMAX;
            // EFFECTID is a text column while the other IDs here are integers, so it is passed and
            // stored as a string.
            this.EFFECTID = EFFECTID;
        }

        /// <summary>
        /// スキルID.
        /// </summary>
        [FieldData("SKILL_ID", "INTEGER", IsPrimary = true)]
        public int SKILLID { get; set; }

        /// <summary>
        /// スキルカテゴリ.
        /// </summary>
        [FieldData("SKILL_CATEGORY", "INTEGER")]
        public int SKILLCATEGORY { get; set; }

        /// <summary>
        /// シーン.
        /// </summary>
        [FieldData("SCENE", "INTEGER")]
        public int SCENE { get; set; }

        /// <summary>
        /// スキル詳細ID.
        /// </summary>
        [FieldData("SKILL_DETAIL_ID", "INTEGER")]
        public int SKILLDETAILID { get; set; }

        /// <summary>
        /// スキル名.
        /// </summary>
        [FieldData("SKILL_NAME", "TEXT")]
        public string SKILLNAME { get; set; }

        /// <summary>
        /// スキル説明.
        /// </summary>
        [FieldData("SKILL_EXPLAIN", "TEXT")]
        public string SKILLEXPLAIN { get; set; }

        /// <summary>
        /// スキル最大値.
        /// </summary>
        [FieldData("SKILL_LV_MAX", "INTEGER")]
        public int SKILLLVMAX { get; set; }

        /// <summary>
        /// エフェクトID.
        /// </summary>
        [FieldData("EFFECT_ID", "TEXT")]
        public string EFFECTID { get; set; }

        #endregion

        #region Json変換
        public override string ToString()
        {
            // Eight slots for eight columns. Adding a column means growing this size and adding
            // its index below.
            string[] buffer = new string[8];
            buffer[0] = "\"SKILL_ID\":" + this.SKILLID.ToJson();
            buffer[1] = "\"SKILL_CATEGORY\":" + this.SKILLCATEGORY.ToJson();
            buffer[2] = "\"SCENE\":" + this.SCENE.ToJson();
            buffer[3] = "\"SKILL_DETAIL_ID\":" + this.SKILLDETAILID.ToJson();
            buffer[4] = "\"SKILL_NAME\":" + this.SKILLNAME.ToJson();
            buffer[5] = "\"SKILL_EXPLAIN\":" + this.SKILLEXPLAIN.ToJson();
            buffer[6] = "\"SKILL_LV_MAX\":" + this.SKILLLVMAX.ToJson();
            buffer[7] = "\"EFFECT_ID\":" + this.EFFECTID.ToJson();

            // Uses commas and braces only, so the result is a compact one-line JSON object.
            return "{" + string.Join(",", buffer) + "}";
        }
        public static M_SKILL Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_SKILL>();
        }
        /// <summary>
        /// Expects a JSON array and returns a List with one M_SKILL per element.
        /// </summary>
        public static List<M_SKILL> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_SKILL>>();
        }
        #endregion
    }

	#endregion
}
