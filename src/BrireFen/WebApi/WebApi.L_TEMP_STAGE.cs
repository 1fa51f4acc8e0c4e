/*
 * Holds one row of L_TEMP_STAGE, marked IsPrimary on area, stage and quest IDs, along with the
 * stage's name, flag, damage rates, level and resource strings. Parse and ParseList turn JSON into
 * instances through LitJson and JsonExtensions.Create. ToString serializes all twelve columns
 * under their column names in declaration order.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrireFen.WebApi
{
    [Table("L_TEMP_STAGE")]
	public class L_TEMP_STAGE
	{
		#region 制約なしコンストラクタ
		/// <summary>
		/// Only the six int columns get -1. NAME, RESOURCESPATH, RESOURCESBGMFILENAME and MAPDATA
		/// stay null, and both damage rates stay 0.0. Code that reads a default-constructed
		/// instance must therefore expect null strings.
		/// </summary>
		public L_TEMP_STAGE()	
				{
			AREAID = -1; 
			STAGEID = -1; 
			QUESTID = -1; 
			EVENTFLAG = -1; 
			TARGETSETID = -1; 
			NOTELV = -1; 
		}			 		
		#endregion 制約なしコンストラクタ
	
		#region 制約ありコンストラクタ
		/// <summary>
		/// Stores all twelve values as given. MAPDATA keeps the encoded text its property doc
		/// describes and is neither decoded nor checked here. The two doubles are stored as rates
		/// with no bounds applied.
		/// </summary>
		public L_TEMP_STAGE(
			int aREAID, 
			int sTAGEID, 
			int qUESTID, 
			string nAME, 
			int eVENTFLAG, 
			int tARGETSETID, 
			double sMALLDAMAGERATE, 
			double bIGDAMAGERATE, 
			int nOTELV, 
			string rESOURCESPATH, 
			string rESOURCESBGMFILENAME, 
			string mAPDATA		)
		{			
			AREAID = aREAID;
			STAGEID = sTAGEID;
			QUESTID = qUESTID;
			NAME = nAME;
			EVENTFLAG = eVENTFLAG;
			TARGETSETID = tARGETSETID;
			SMALLDAMAGERATE = sMALLDAMAGERATE;
			BIGDAMAGERATE = bIGDAMAGERATE;
			NOTELV = nOTELV;
			RESOURCESPATH = rESOURCESPATH;
			RESOURCESBGMFILENAME = rESOURCESBGMFILENAME;
			MAPDATA = mAPDATA;
					}
		#endregion 制約ありコンストラクタ
		
		#region プロパティ
		/// <summary>
		/// エリアID
		/// </summary>
		[FieldData("AREA_ID", "INTEGER", IsPrimary = true)]
		public int AREAID { get; set; }

    	/// <summary>
		/// ステージID
		/// </summary>
		[FieldData("STAGE_ID", "INTEGER", IsPrimary = true)]
		public int STAGEID { get; set; }

    	/// <summary>
		/// クエストID
		/// </summary>
		[FieldData("QUEST_ID", "INTEGER", IsPrimary = true)]
		public int QUESTID { get; set; }

    	/// <summary>
		/// ステージ名
		/// </summary>
		[FieldData("NAME", "TEXT")]
		public string NAME { get; set; }

    	/// <summary>
		/// 特殊フラグ
		/// </summary>
		[FieldData("EVENT_FLAG", "INTEGER")]
		public int EVENTFLAG { get; set; }

    	/// <summary>
		/// 対象SETID
		/// </summary>
		[FieldData("TARGET_SET_ID", "INTEGER")]
		public int TARGETSETID { get; set; }

    	/// <summary>
		/// 与ダメージ（味方受ダメージ）上昇率
		/// </summary>
		[FieldData("SMALL_DAMAGE_RATE", "REAL")]
		public double SMALLDAMAGERATE { get; set; }

    	/// <summary>
		/// 与ダメージ（敵受ダメージ）上昇率
		/// </summary>
		[FieldData("BIG_DAMAGE_RATE", "REAL")]
		public double BIGDAMAGERATE { get; set; }

    	/// <summary>
		/// 出現カード平均★数
		/// </summary>
		[FieldData("NOTE_LV", "INTEGER")]
		public int NOTELV { get; set; }

    	/// <summary>
		/// ステージに読み込むMapマスターに対するパス
		/// </summary>
		[FieldData("RESOURCES_PATH", "TEXT")]
		public string RESOURCESPATH { get; set; }

    	/// <summary>
		/// ステージで読み込むBGMのファイル名
		/// </summary>
		[FieldData("RESOURCES_BGM_FILE_NAME", "TEXT")]
		public string RESOURCESBGMFILENAME { get; set; }

    	/// <summary>
		/// ステージで読み込むMapデータのJSONを圧縮してbase64エンコードしたもの
		/// </summary>
		[FieldData("MAP_DATA", "TEXT")]
		public string MAPDATA { get; set; }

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
                                    // MAP_DATA is written through ToJson as one value like the
                                    // other strings, so the whole encoded map ends up inside the
                                    // output of ToString. The keys follow declaration order, from
                                    // AREA_ID to MAP_DATA.
                                    string[] tokens = new string[] {
                  
                                    "\"AREA_ID\":" + JsonExtensions.ToJson(AREAID),
                              
				                    "\"STAGE_ID\":" + JsonExtensions.ToJson(STAGEID),
                              
				                    "\"QUEST_ID\":" + JsonExtensions.ToJson(QUESTID),
                              
				                    "\"NAME\":" + JsonExtensions.ToJson(NAME),
                              
				                    "\"EVENT_FLAG\":" + JsonExtensions.ToJson(EVENTFLAG),
                              
				                    "\"TARGET_SET_ID\":" + JsonExtensions.ToJson(TARGETSETID),
                              
				                    "\"SMALL_DAMAGE_RATE\":" + JsonExtensions.ToJson(SMALLDAMAGERATE),
                              
				                    "\"BIG_DAMAGE_RATE\":" + JsonExtensions.ToJson(BIGDAMAGERATE),
                              
				                    "\"NOTE_LV\":" + JsonExtensions.ToJson(NOTELV),
                              
				                    "\"RESOURCES_PATH\":" + JsonExtensions.ToJson(RESOURCESPATH),
                              
				                    "\"RESOURCES_BGM_FILE_NAME\":" + JsonExtensions.ToJson(RESOURCESBGMFILENAME),
                              
				                    "\"MAP_DATA\":" + JsonExtensions.ToJson(MAPDATA),
                               
                                    };
        	// Joins the tokens with commas and wraps them in braces, for example
        	// {"AREA_ID":a,"STAGE_ID":b,...,"MAP_DATA":m}.
        	return "{" + string.Join(",", tokens) + "}";
		}
		
		#endregion ToString
		
		#region json変換
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static L_TEMP_STAGE Parse(string json)
		{
			// LitJson parses the text first, and the null of type L_TEMP_STAGE only tells
			// JsonExtensions.Create which type to produce.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(L_TEMP_STAGE));
		}
		
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static List<L_TEMP_STAGE> ParseList(string json)
		{
			// Same as Parse, but a List of stages is requested from Create.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(List<L_TEMP_STAGE>));
		}
		#endregion json変換
	}
}
