/*
 * Holds one row of L_TEMP_TREASURE as five int columns keyed by ID. Parse and ParseList read JSON
 * through LitJson and JsonExtensions.Create. ToString writes each column under its column name.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrireFen.WebApi
{
    [Table("L_TEMP_TREASURE")]
	public class L_TEMP_TREASURE
	{
		#region 制約なしコンストラクタ
		/// <summary>
		/// All five properties are ints and all start at -1. ISGET is therefore -1 until it is set.
		/// </summary>
		public L_TEMP_TREASURE()	
				{
			ID = -1; 
			TYPE = -1; 
			ITEMID = -1; 
			COUNT = -1; 
			ISGET = -1; 
		}			 		
		#endregion 制約なしコンストラクタ
	
		#region 制約ありコンストラクタ
		/// <summary>
		/// Stores each argument unchanged. COUNT is not checked against zero or negative values.
		/// </summary>
		public L_TEMP_TREASURE(
			int iD, 
			int tYPE, 
			int iTEMID, 
			int cOUNT, 
			int iSGET		)
		{			
			ID = iD;
			TYPE = tYPE;
			ITEMID = iTEMID;
			COUNT = cOUNT;
			ISGET = iSGET;
					}
		#endregion 制約ありコンストラクタ
		
		#region プロパティ
		/// <summary>
		/// 連番
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }

    	/// <summary>
		/// 種別
		/// </summary>
		[FieldData("TYPE", "INTEGER")]
		public int TYPE { get; set; }

    	/// <summary>
		/// アイテムID
		/// </summary>
		[FieldData("ITEM_ID", "INTEGER")]
		public int ITEMID { get; set; }

    	/// <summary>
		/// 個数
		/// </summary>
		[FieldData("COUNT", "INTEGER")]
		public int COUNT { get; set; }

    	/// <summary>
		/// アイテムゲット
		/// </summary>
		[FieldData("IS_GET", "INTEGER")]
		public int ISGET { get; set; }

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
                                    // Produces the shape
                                    // {"ID":a,"TYPE":b,"ITEM_ID":c,"COUNT":d,"IS_GET":e}, with
                                    // keys taken from the column names.
                                    string[] tokens = new string[] {
                  
                                    "\"ID\":" + JsonExtensions.ToJson(ID),
                              
				                    "\"TYPE\":" + JsonExtensions.ToJson(TYPE),
                              
				                    "\"ITEM_ID\":" + JsonExtensions.ToJson(ITEMID),
                              
				                    "\"COUNT\":" + JsonExtensions.ToJson(COUNT),
                              
				                    "\"IS_GET\":" + JsonExtensions.ToJson(ISGET),
                               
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
		public static L_TEMP_TREASURE Parse(string json)
		{
			// Only the static type of the null tells JsonExtensions.Create what to build.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(L_TEMP_TREASURE));
		}
		
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static List<L_TEMP_TREASURE> ParseList(string json)
		{
			// Same as Parse, but produces a List.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(List<L_TEMP_TREASURE>));
		}
		#endregion json変換
	}
}
