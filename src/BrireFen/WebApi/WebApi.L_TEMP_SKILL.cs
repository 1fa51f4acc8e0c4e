/*
 * Holds one row of the L_TEMP_SKILL table as a plain object with one property per column, and
 * converts it to and from JSON. Values come in through the full constructor, through property
 * setters, or through Parse and ParseList, which hand a LitJson tree to JsonExtensions.Create.
 * ToString goes the other way and writes every column under its table column name. The object
 * holds no state beyond its properties, and no method needs another to be called first.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrireFen.WebApi
{
    /// <summary>
    /// The Table attribute links the class to a table name. Each FieldData attribute below links a
    /// property to a column name and a storage type (INTEGER, TEXT or REAL), and IsPrimary marks
    /// the four leading ID and level columns.
    /// </summary>
    [Table("L_TEMP_SKILL")]
	public class L_TEMP_SKILL
	{
		#region 制約なしコンストラクタ
		/// <summary>
		/// Every int property starts at -1 rather than 0. This constructor does not assign the
		/// three strings or the two doubles, so they keep the language defaults null and 0.0. An
		/// unset VALUERANGEMIN or VALUERANGEMAX therefore cannot be told apart from a real 0.0.
		/// </summary>
		public L_TEMP_SKILL()	
				{
			SKILLID = -1; 
			SKILLDETAILID = -1; 
			SKILLGROWTHID = -1; 
			SKILLLV = -1; 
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
			DURATION = -1; 
			FREQUENCY = -1; 
			NORMALIZEPROBABILITY = -1; 
		}			 		
		#endregion 制約なしコンストラクタ
	
		#region 制約ありコンストラクタ
		/// <summary>
		/// Takes one argument per column, in the same order as the properties and the ToString
		/// keys, and stores each one unchanged with no null or range checks. A VALUERANGEMIN above
		/// VALUERANGEMAX, for example, is kept as given. Seventeen of the 22 parameters are ints,
		/// so swapping two of them still compiles.
		/// </summary>
		public L_TEMP_SKILL(
			int sKILLID, 
			int sKILLDETAILID, 
			int sKILLGROWTHID, 
			int sKILLLV, 
			string sKILLNAME, 
			string sKILLEXPLAIN, 
			string eFFECTID, 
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
			double vALUERANGEMIN, 
			double vALUERANGEMAX, 
			int dURATION, 
			int fREQUENCY, 
			int nORMALIZEPROBABILITY		)
		{			
			SKILLID = sKILLID;
			SKILLDETAILID = sKILLDETAILID;
			SKILLGROWTHID = sKILLGROWTHID;
			SKILLLV = sKILLLV;
			SKILLNAME = sKILLNAME;
			SKILLEXPLAIN = sKILLEXPLAIN;
			EFFECTID = eFFECTID;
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
			VALUERANGEMIN = vALUERANGEMIN;
			VALUERANGEMAX = vALUERANGEMAX;
			DURATION = dURATION;
			FREQUENCY = fREQUENCY;
			NORMALIZEPROBABILITY = nORMALIZEPROBABILITY;
					}
		#endregion 制約ありコンストラクタ
		
		#region プロパティ
		/// <summary>
		/// スキルID
		/// </summary>
		[FieldData("SKILL_ID", "INTEGER", IsPrimary = true)]
		public int SKILLID { get; set; }

    	/// <summary>
		/// スキル詳細ID
		/// </summary>
		[FieldData("SKILL_DETAIL_ID", "INTEGER", IsPrimary = true)]
		public int SKILLDETAILID { get; set; }

    	/// <summary>
		/// スキル成長ID
		/// </summary>
		[FieldData("SKILL_GROWTH_ID", "INTEGER", IsPrimary = true)]
		public int SKILLGROWTHID { get; set; }

    	/// <summary>
		/// スキル強化段階
		/// </summary>
		[FieldData("SKILL_LV", "INTEGER", IsPrimary = true)]
		public int SKILLLV { get; set; }

    	/// <summary>
		/// スキル名
		/// </summary>
		[FieldData("SKILL_NAME", "TEXT")]
		public string SKILLNAME { get; set; }

    	/// <summary>
		/// スキル説明文
		/// </summary>
		[FieldData("SKILL_EXPLAIN", "TEXT")]
		public string SKILLEXPLAIN { get; set; }

		/// <summary>
		/// EFFECT_ID is a TEXT column held as a string, unlike the other ID columns. The
		/// parameterless constructor therefore leaves it null instead of -1.
		/// </summary>
		[FieldData("EFFECT_ID", "TEXT")]
		public string EFFECTID { get; set; }

    	/// <summary>
		/// スキルカテゴリ
		/// </summary>
		[FieldData("SKILL_TYPE", "INTEGER")]
		public int SKILLTYPE { get; set; }

    	/// <summary>
		/// 対象SETID
		/// </summary>
		[FieldData("TARGET_SET_ID", "INTEGER")]
		public int TARGETSETID { get; set; }

    	/// <summary>
		/// 対象数タイプ
		/// </summary>
		[FieldData("TARGET_AMOUNT_TYPE", "INTEGER")]
		public int TARGETAMOUNTTYPE { get; set; }

    	/// <summary>
		/// 対象パラメーター
		/// </summary>
		[FieldData("TARGET_PARAMATER", "INTEGER")]
		public int TARGETPARAMATER { get; set; }

    	/// <summary>
		/// 永続効果か否か
		/// </summary>
		[FieldData("IS_CONTINUOUS", "INTEGER")]
		public int ISCONTINUOUS { get; set; }

		/// <summary>
		/// The property name and the column string are separate. Renaming the property leaves the
		/// column name and the JSON key BASE_PARAMATER unchanged.
		/// </summary>
		[FieldData("BASE_PARAMATER", "INTEGER")]
		public int BASEPARAMATER { get; set; }

    	/// <summary>
		/// 無視有無
		/// </summary>
		[FieldData("IS_IGNORE_DEFENCE", "INTEGER")]
		public int ISIGNOREDEFENCE { get; set; }

    	/// <summary>
		/// 固定値
		/// </summary>
		[FieldData("IS_FIXED_VALUE", "INTEGER")]
		public int ISFIXEDVALUE { get; set; }

    	/// <summary>
		/// 割合
		/// </summary>
		[FieldData("IS_PERCENTAGE", "INTEGER")]
		public int ISPERCENTAGE { get; set; }

    	/// <summary>
		/// スキル発動ステップ
		/// </summary>
		[FieldData("SKILL_ORDER", "INTEGER")]
		public int SKILLORDER { get; set; }

    	/// <summary>
		/// 効果値範囲MIN
		/// </summary>
		[FieldData("VALUE_RANGE_MIN", "REAL")]
		public double VALUERANGEMIN { get; set; }

    	/// <summary>
		/// 効果値範囲MAX
		/// </summary>
		[FieldData("VALUE_RANGE_MAX", "REAL")]
		public double VALUERANGEMAX { get; set; }

    	/// <summary>
		/// 存続ターン数
		/// </summary>
		[FieldData("DURATION", "INTEGER")]
		public int DURATION { get; set; }

    	/// <summary>
		/// 使用頻度
		/// </summary>
		[FieldData("FREQUENCY", "INTEGER")]
		public int FREQUENCY { get; set; }

    	/// <summary>
		/// 消費ゲージ値
		/// </summary>
		[FieldData("NORMALIZE_PROBABILITY", "INTEGER")]
		public int NORMALIZEPROBABILITY { get; set; }

#endregion プロパティ
		
		#region Dictionary変換
		#endregion Dictionary変換

		#region ToString

		/// <summary>
        /// ToString
        /// </summary>
        /// <returns>変換後の文字列</returns>
		public override string ToString()
		{
                                    // Builds one "key":value token per column in declaration
                                    // order. The keys are the column names with underscores, not
                                    // the property names. Nothing here adds quotes, so any quoting
                                    // or escaping of the string values must come from
                                    // JsonExtensions.ToJson. The trailing comma after the last
                                    // element is legal in a C# array initializer and adds no empty
                                    // element.
                                    string[] tokens = new string[] {
                  
                                    "\"SKILL_ID\":" + JsonExtensions.ToJson(SKILLID),
                              
				                    "\"SKILL_DETAIL_ID\":" + JsonExtensions.ToJson(SKILLDETAILID),
                              
				                    "\"SKILL_GROWTH_ID\":" + JsonExtensions.ToJson(SKILLGROWTHID),
                              
				                    "\"SKILL_LV\":" + JsonExtensions.ToJson(SKILLLV),
                              
				                    "\"SKILL_NAME\":" + JsonExtensions.ToJson(SKILLNAME),
                              
				                    "\"SKILL_EXPLAIN\":" + JsonExtensions.ToJson(SKILLEXPLAIN),
                              
				                    "\"EFFECT_ID\":" + JsonExtensions.ToJson(EFFECTID),
                              
				                    "\"SKILL_TYPE\":" + JsonExtensions.ToJson(SKILLTYPE),
                              
				                    "\"TARGET_SET_ID\":" + JsonExtensions.ToJson(TARGETSETID),
                              
				                    "\"TARGET_AMOUNT_TYPE\":" + JsonExtensions.ToJson(TARGETAMOUNTTYPE),
                              
				                    "\"TARGET_PARAMATER\":" + JsonExtensions.ToJson(TARGETPARAMATER),
                              
				                    "\"IS_CONTINUOUS\":" + JsonExtensions.ToJson(ISCONTINUOUS),
                              
				                    "\"BASE_PARAMATER\":" + JsonExtensions.ToJson(BASEPARAMATER),
                              
				                    "\"IS_IGNORE_DEFENCE\":" + JsonExtensions.ToJson(ISIGNOREDEFENCE),
                              
				                    "\"IS_FIXED_VALUE\":" + JsonExtensions.ToJson(ISFIXEDVALUE),
                              
				                    "\"IS_PERCENTAGE\":" + JsonExtensions.ToJson(ISPERCENTAGE),
                              
				                    "\"SKILL_ORDER\":" + JsonExtensions.ToJson(SKILLORDER),
                              
				                    "\"VALUE_RANGE_MIN\":" + JsonExtensions.ToJson(VALUERANGEMIN),
                              
				                    "\"VALUE_RANGE_MAX\":" + JsonExtensions.ToJson(VALUERANGEMAX),
                              
				                    "\"DURATION\":" + JsonExtensions.ToJson(DURATION),
                              
				                    "\"FREQUENCY\":" + JsonExtensions.ToJson(FREQUENCY),
                              
				                    "\"NORMALIZE_PROBABILITY\":" + JsonExtensions.ToJson(NORMALIZEPROBABILITY),
                               
                                    };
        	// Joins the tokens with commas and no spaces, then wraps them in braces. For example,
        	// tokens "SKILL_ID":a and "SKILL_DETAIL_ID":b become
        	// {"SKILL_ID":a,"SKILL_DETAIL_ID":b,...}.
        	return "{" + string.Join(",", tokens) + "}";
		}
		
		#endregion ToString
		
		#region json変換
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static L_TEMP_SKILL Parse(string json)
		{
			// LitJson's JsonMapper.ToObject parses the text into a JsonData tree and throws on
			// malformed input before Create runs. default(L_TEMP_SKILL) is null for a class, so it
			// carries no data; only its static type tells JsonExtensions.Create what to build.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(L_TEMP_SKILL));
		}
		
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static List<L_TEMP_SKILL> ParseList(string json)
		{
			// Works like Parse, but the typed null list asks Create for a List of rows rather than
			// a single instance.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(List<L_TEMP_SKILL>));
		}
		#endregion json変換
	}
}
