/*
 * Holds one row of L_USER_AVATAR: appearance and ownership IDs, flags, two date strings and asset
 * strings, keyed by ID alone. Parse and ParseList build instances from JSON through LitJson and
 * JsonExtensions.Create. ToString writes all eighteen columns under their column names in
 * declaration order.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrireFen.WebApi
{
    /// <summary>
    /// Unlike the other row classes here, only ID is marked IsPrimary. USER_ID is an ordinary
    /// column.
    /// </summary>
    [Table("L_USER_AVATAR")]
	public class L_USER_AVATAR
	{
		#region 制約なしコンストラクタ
		/// <summary>
		/// The fourteen int columns start at -1. INSDATE, UPDDATE, ASSETNAME and ASSETPATH are not
		/// assigned and stay null. For ISNEW, whose doc lists only 0 and 1, the start value -1 is
		/// neither.
		/// </summary>
		public L_USER_AVATAR()	
				{
			ID = -1; 
			USERID = -1; 
			AVATARID = -1; 
			HAIRID = -1; 
			CLOTHEID = -1; 
			LEFTID = -1; 
			RIGHTID = -1; 
			ISACTIVE = -1; 
			AVATARCOSTS = -1; 
			ENABLE = -1; 
			CHARACTERID = -1; 
			GENDER = -1; 
			SERIESID = -1; 
			ISNEW = -1; 
		}			 		
		#endregion 制約なしコンストラクタ
	
		#region 制約ありコンストラクタ
		/// <summary>
		/// Stores all eighteen arguments unchanged in declared order. The dates arrive as strings
		/// and are neither parsed nor validated, so any text is accepted.
		/// </summary>
		public L_USER_AVATAR(
			int iD, 
			int uSERID, 
			int aVATARID, 
			int hAIRID, 
			int cLOTHEID, 
			int lEFTID, 
			int rIGHTID, 
			int iSACTIVE, 
			int aVATARCOSTS, 
			int eNABLE, 
			string iNSDATE, 
			string uPDDATE, 
			int cHARACTERID, 
			int gENDER, 
			string aSSETNAME, 
			string aSSETPATH, 
			int sERIESID, 
			int iSNEW		)
		{			
			ID = iD;
			USERID = uSERID;
			AVATARID = aVATARID;
			HAIRID = hAIRID;
			CLOTHEID = cLOTHEID;
			LEFTID = lEFTID;
			RIGHTID = rIGHTID;
			ISACTIVE = iSACTIVE;
			AVATARCOSTS = aVATARCOSTS;
			ENABLE = eNABLE;
			// INS_DATE and UPD_DATE are TEXT columns held as strings, not DateTime. Any date
			// handling is left to callers.
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
			CHARACTERID = cHARACTERID;
			GENDER = gENDER;
			ASSETNAME = aSSETNAME;
			ASSETPATH = aSSETPATH;
			SERIESID = sERIESID;
			ISNEW = iSNEW;
					}
		#endregion 制約ありコンストラクタ
		
		#region プロパティ
		/// <summary>
		/// 連番
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }

    	/// <summary>
		/// ユーザーID
		/// </summary>
		[FieldData("USER_ID", "INTEGER")]
		public int USERID { get; set; }

    	/// <summary>
		/// アバターID
		/// </summary>
		[FieldData("AVATAR_ID", "INTEGER")]
		public int AVATARID { get; set; }

    	/// <summary>
		/// ヘアーID
		/// </summary>
		[FieldData("HAIR_ID", "INTEGER")]
		public int HAIRID { get; set; }

    	/// <summary>
		/// 服装ID
		/// </summary>
		[FieldData("CLOTHE_ID", "INTEGER")]
		public int CLOTHEID { get; set; }

    	/// <summary>
		/// 左手に持つアイテムID
		/// </summary>
		[FieldData("LEFT_ID", "INTEGER")]
		public int LEFTID { get; set; }

    	/// <summary>
		/// 右手に持つアイテムID
		/// </summary>
		[FieldData("RIGHT_ID", "INTEGER")]
		public int RIGHTID { get; set; }

    	/// <summary>
		/// 選択中か？
		/// </summary>
		[FieldData("IS_ACTIVE", "INTEGER")]
		public int ISACTIVE { get; set; }

    	/// <summary>
		/// 外見コスト
		/// </summary>
		[FieldData("AVATAR_COSTS", "INTEGER")]
		public int AVATARCOSTS { get; set; }

    	/// <summary>
		/// 有効フラグ
		/// </summary>
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }

    	/// <summary>
		/// 作成日時
		/// </summary>
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }

    	/// <summary>
		/// 更新日時
		/// </summary>
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }

    	/// <summary>
		/// 所持キャラクターID
		/// </summary>
		[FieldData("CHARACTER_ID", "INTEGER")]
		public int CHARACTERID { get; set; }

    	/// <summary>
		/// 性別
		/// </summary>
		[FieldData("GENDER", "INTEGER")]
		public int GENDER { get; set; }

    	/// <summary>
		/// ガチャアイテムの名称
		/// </summary>
		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME { get; set; }

    	/// <summary>
		/// ガチャアイテムのAssetUrl
		/// </summary>
		[FieldData("ASSET_PATH", "TEXT")]
		public string ASSETPATH { get; set; }

    	/// <summary>
		/// SERIES_ID
		/// </summary>
		[FieldData("SERIES_ID", "INTEGER")]
		public int SERIESID { get; set; }

    	/// <summary>
		/// 0:新着なし 1:新着
		/// </summary>
		[FieldData("IS_NEW", "INTEGER")]
		public int ISNEW { get; set; }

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
                                    // Writes one token per column in declaration order, with keys
                                    // taken from the column names, for example "CLOTHE_ID" and
                                    // "IS_NEW". The dates are passed through ToJson as the strings
                                    // they are.
                                    string[] tokens = new string[] {
                  
                                    "\"ID\":" + JsonExtensions.ToJson(ID),
                              
				                    "\"USER_ID\":" + JsonExtensions.ToJson(USERID),
                              
				                    "\"AVATAR_ID\":" + JsonExtensions.ToJson(AVATARID),
                              
				                    "\"HAIR_ID\":" + JsonExtensions.ToJson(HAIRID),
                              
				                    "\"CLOTHE_ID\":" + JsonExtensions.ToJson(CLOTHEID),
                              
				                    "\"LEFT_ID\":" + JsonExtensions.ToJson(LEFTID),
                              
				                    "\"RIGHT_ID\":" + JsonExtensions.ToJson(RIGHTID),
                              
				                    "\"IS_ACTIVE\":" + JsonExtensions.ToJson(ISACTIVE),
                              
				                    "\"AVATAR_COSTS\":" + JsonExtensions.ToJson(AVATARCOSTS),
                              
				                    "\"ENABLE\":" + JsonExtensions.ToJson(ENABLE),
                              
				                    "\"INS_DATE\":" + JsonExtensions.ToJson(INSDATE),
                              
				                    "\"UPD_DATE\":" + JsonExtensions.ToJson(UPDDATE),
                              
				                    "\"CHARACTER_ID\":" + JsonExtensions.ToJson(CHARACTERID),
                              
				                    "\"GENDER\":" + JsonExtensions.ToJson(GENDER),
                              
				                    "\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME),
                              
				                    "\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH),
                              
				                    "\"SERIES_ID\":" + JsonExtensions.ToJson(SERIESID),
                              
				                    "\"IS_NEW\":" + JsonExtensions.ToJson(ISNEW),
                               
                                    };
        	// Gives the shape {"ID":a,"USER_ID":b,...,"IS_NEW":r}.
        	return "{" + string.Join(",", tokens) + "}";
		}
		
		#endregion ToString
		
		#region json変換
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static L_USER_AVATAR Parse(string json)
		{
			// LitJson parses the text first and throws on malformed input. The typed null only
			// names the result type for JsonExtensions.Create.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(L_USER_AVATAR));
		}
		
		/// <summary>
        /// 生成
		/// </summary>
		/// <param name = "json">文字列</param>
        /// <returns>データ</returns>
		public static List<L_USER_AVATAR> ParseList(string json)
		{
			// Same as Parse, but asks Create for a List of avatar rows.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), default(List<L_USER_AVATAR>));
		}
		#endregion json変換
	}
}
