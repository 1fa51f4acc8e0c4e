/*
 * Holds one row of L_TEMP_SKILL_UPPER: four INTEGER columns marked IsPrimary plus one REAL value.
 * Parse and ParseList build instances from JSON through LitJson and JsonExtensions.Create.
 * ToString writes the columns back out under their column names.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrireFen.WebApi
{
    [Table("L_TEMP_SKILL_UPPER")]
	public class L_TEMP_SKILL_UPPER
	{
		#region 制約なしコンストラクタ
		/// <summary>
		/// The four key ints start at -1. UPPERVALUE is not assigned here, so it stays 0.0.
		/// </summary>
		public L_TEMP_SKILL_UPPER()	
				{
			TARGETTYPE = -1; 
			SKILLCATEGORY = -1; 
			EFFECTTYPE = -1; 
			TARGETAMOUNT = -1; 
		}			 		
		#endregion 制約なしコンストラクタ
	
		#region 制約ありコンストラクタ
		/// <summary>
		/// Stores each argument unchanged in declared order. Four of the five parameters are ints,
		/// so swapped key arguments still compile.
		/// </summary>
		public L_TEMP_SKILL_UPPER(
			int tARGETTYPE, 
			int sKILLCATEGORY, 
			int eFFECTTYPE, 
			int tARGETAMOUNT, 
			double uPPERVALUE		)
		{			
			TARGETTYPE = tARGETTYPE;
			SKILLCATEGORY = sKILLCATEGORY;
			EFFECTTYPE = eFFECTTYPE;
			TARGETAMOUNT = tARGETAMOUNT;
			UPPERVALUE = uPPERVALUE;
					}
		#endregion 制約ありコンストラクタ
		
		#region プロパティ
		/// <summary>
		/// 対象タイプ
		/// </summary>
		[FieldData("TARGET_TYPE", "INTEGER", IsPrimary = true)]
		public int TARGETTYPE { get; set; }

    	/// <summary>
		/// スキルカテゴリ
		/// </summary>
		[FieldData("SKILL_CATEGORY", "INTEGER", IsPrimary = true)]
		public int SKILLCATEGORY { get; set; }

    	/// <summary>
		/// エフェクトサブタイプ
		/// </summary>
		[FieldData("EFFECT_TYPE", "INTEGER", IsPrimary = true)]
		public int EFFECTTYPE { get; set; }

    	/// <summary>
		/// 対象数
		/// </summary>
		[FieldData("TARGET_AMOUNT", "INTEGER", IsPrimary = true)]
		public int TARGETAMOUNT { get; set; }

    	/// <summary>
		/// 上限値
		/// </summary>
		[FieldData("UPPER_VALUE", "REAL")]
		public double UPPERVALUE { get; set; }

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
                                    // Writes the four key columns before UPPER_VALUE, giving the
                                    // shape
                                    // {"TARGET_TYPE":a,"SKILL_CATEGORY":b,"EFFECT_TYPE":c,"TARGET_AMOUNT":d,"UPPER_VALUE":e}.
                                    string[] tokens = new string[] {
                  
                                    "\"TARGET_TYPE\":" + JsonExtensions.ToJson(TARGETTYPE),
                              
				                    "\"SKILL_CATEGORY\":" + JsonExtensions.ToJson(SKILLCATEGORY),
                              
				                    "\"EFFECT_TYPE\":" + JsonExtensions.ToJson(EFFECTTYPE),
                              
				                    "\"TARGET_AMOUNT\":" + JsonExtensions.ToJson(TARGETAMOUNT),
                              
				                    "\"UPPER_VALUE\":" + JsonExtensions.ToJson(UPPERVALUE),
                               
                                    };
        	return "{" + string.Join(",", tokens) + "}";
		}
		
		#endregion ToString
		
		#region json変換
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static L_TEMP_SKILL_UPPER Parse(string json)
		{
			// The typed null only names the result type for JsonExtensions.Create. Malformed text
			// fails inside ToObject.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(L_TEMP_SKILL_UPPER));
		}
		
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static List<L_TEMP_SKILL_UPPER> ParseList(string json)
		{
			// Same path as Parse, with a list type requested.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(List<L_TEMP_SKILL_UPPER>));
		}
		#endregion json変換
	}
}
