/*
 * Holds one row of L_TEMP_STATUS, keyed by ID, with life points, play and clear flags, a grid
 * point and a continue count, all as ints. Parse and ParseList build instances from JSON through
 * LitJson and JsonExtensions.Create. ToString writes the columns back out under their column
 * names.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrireFen.WebApi
{
    [Table("L_TEMP_STATUS")]
	public class L_TEMP_STATUS
	{
		#region 制約なしコンストラクタ
		/// <summary>
		/// Every property is an int, so this constructor leaves none at a language default; all
		/// eight start at -1.
		/// </summary>
		public L_TEMP_STATUS()	
				{
			ID = -1; 
			HP = -1; 
			HPTOTAL = -1; 
			// -1 is also the value the ISPLAYING doc gives for a game in progress. A freshly
			// constructed instance therefore reads as in progress on this field alone.
			ISPLAYING = -1; 
			ISCLEAR = -1; 
			POINTX = -1; 
			POINTY = -1; 
			CONTINUECOUNT = -1; 
		}			 		
		#endregion 制約なしコンストラクタ
	
		#region 制約ありコンストラクタ
		/// <summary>
		/// Stores the eight ints unchanged in declared order. No check ties HP to HPTOTAL or limits
		/// the flags to their documented values.
		/// </summary>
		public L_TEMP_STATUS(
			int iD, 
			int hP, 
			int hPTOTAL, 
			int iSPLAYING, 
			int iSCLEAR, 
			int pOINTX, 
			int pOINTY, 
			int cONTINUECOUNT		)
		{			
			ID = iD;
			HP = hP;
			HPTOTAL = hPTOTAL;
			ISPLAYING = iSPLAYING;
			ISCLEAR = iSCLEAR;
			POINTX = pOINTX;
			POINTY = pOINTY;
			CONTINUECOUNT = cONTINUECOUNT;
					}
		#endregion 制約ありコンストラクタ
		
		#region プロパティ
		/// <summary>
		/// アクティブユーザID
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }

    	/// <summary>
		/// ライフポイント
		/// </summary>
		[FieldData("HP", "INTEGER")]
		public int HP { get; set; }

    	/// <summary>
		/// ライフポイント合計
		/// </summary>
		[FieldData("HP_TOTAL", "INTEGER")]
		public int HPTOTAL { get; set; }

    	/// <summary>
		/// 0:未プレイ; -1:ゲーム中; 1:ゲーム終了;
		/// </summary>
		[FieldData("IS_PLAYING", "INTEGER")]
		public int ISPLAYING { get; set; }

    	/// <summary>
		/// ステージクリアフラグ
		/// </summary>
		[FieldData("IS_CLEAR", "INTEGER")]
		public int ISCLEAR { get; set; }

    	/// <summary>
		/// パレットポイントX
		/// </summary>
		[FieldData("POINT_X", "INTEGER")]
		public int POINTX { get; set; }

    	/// <summary>
		/// パレットポイントY
		/// </summary>
		[FieldData("POINT_Y", "INTEGER")]
		public int POINTY { get; set; }

    	/// <summary>
		/// コンティニュー回数
		/// </summary>
		[FieldData("CONTINUE_COUNT", "INTEGER")]
		public int CONTINUECOUNT { get; set; }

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
                                    // Writes one token per column in declaration order, with the
                                    // column name as the key, for example "HP_TOTAL" for HPTOTAL.
                                    string[] tokens = new string[] {
                  
                                    "\"ID\":" + JsonExtensions.ToJson(ID),
                              
				                    "\"HP\":" + JsonExtensions.ToJson(HP),
                              
				                    "\"HP_TOTAL\":" + JsonExtensions.ToJson(HPTOTAL),
                              
				                    "\"IS_PLAYING\":" + JsonExtensions.ToJson(ISPLAYING),
                              
				                    "\"IS_CLEAR\":" + JsonExtensions.ToJson(ISCLEAR),
                              
				                    "\"POINT_X\":" + JsonExtensions.ToJson(POINTX),
                              
				                    "\"POINT_Y\":" + JsonExtensions.ToJson(POINTY),
                              
				                    "\"CONTINUE_COUNT\":" + JsonExtensions.ToJson(CONTINUECOUNT),
                               
                                    };
        	// Gives the shape {"ID":a,"HP":b,...,"CONTINUE_COUNT":h}.
        	return "{" + string.Join(",", tokens) + "}";
		}
		
		#endregion ToString
		
		#region json変換
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static L_TEMP_STATUS Parse(string json)
		{
			// The typed null carries only the target type to JsonExtensions.Create, and malformed
			// text fails inside ToObject.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(L_TEMP_STATUS));
		}
		
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static List<L_TEMP_STATUS> ParseList(string json)
		{
			// Requests a List of status rows instead of one instance.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(List<L_TEMP_STATUS>));
		}
		#endregion json変換
	}
}
