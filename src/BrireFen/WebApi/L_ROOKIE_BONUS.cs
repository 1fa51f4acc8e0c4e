/*
 * Maps one L_ROOKIE_BONUS row to JSON and back. The row is identified by two columns together,
 * BONUS_ID and BONUS_COUNT, and carries a GET_STATUS and the path and name of a reward icon.
 * ToString emits the five columns under their column names, and Parse and ParseList build one
 * instance or a list through LitJson.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_ROOKIE_BONUS")]
	public class L_ROOKIE_BONUS
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_ROOKIE_BONUS()
		{
			// The three integer columns start at -1, and the icon strings stay null.
			BONUSID = -1;
			BONUSCOUNT = -1;
			GETSTATUS = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_ROOKIE_BONUS( int bONUSID, int bONUSCOUNT, int gETSTATUS, string rEWARDICONPATH, string rEWARDICONNAME )
		{
			BONUSID = bONUSID;
			BONUSCOUNT = bONUSCOUNT;
			GETSTATUS = gETSTATUS;
			REWARDICONPATH = rEWARDICONPATH;
			REWARDICONNAME = rEWARDICONNAME;
		}
	    
		/// <summary>
		/// BONUS_ID and BONUS_COUNT are both flagged IsPrimary, which makes a two-column key. For
		/// example, rows (1,1) and (1,2) are distinct.
		/// </summary>
		[FieldData("BONUS_ID", "INTEGER", IsPrimary = true)]
		public int BONUSID {
			get;
			set;
		}

		[FieldData("BONUS_COUNT", "INTEGER", IsPrimary = true)]
		public int BONUSCOUNT {
			get;
			set;
		}

		[FieldData("GET_STATUS", "INTEGER")]
		public int GETSTATUS {
			get;
			set;
		}

		[FieldData("REWARD_ICON_PATH", "TEXT")]
		public string REWARDICONPATH {
			get;
			set;
		}

		[FieldData("REWARD_ICON_NAME", "TEXT")]
		public string REWARDICONNAME {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// There are five slots, at indices 0 to 4. Keys use the column names, such as
			// BONUS_ID, not BONUSID.
			string[] strs = new string[5];
			strs[0] = "\"BONUS_ID\":" + JsonExtensions.ToJson(BONUSID);
			strs[1] = "\"BONUS_COUNT\":" + JsonExtensions.ToJson(BONUSCOUNT);
			strs[2] = "\"GET_STATUS\":" + JsonExtensions.ToJson(GETSTATUS);
			strs[3] = "\"REWARD_ICON_PATH\":" + JsonExtensions.ToJson(REWARDICONPATH);
			strs[4] = "\"REWARD_ICON_NAME\":" + JsonExtensions.ToJson(REWARDICONNAME);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_ROOKIE_BONUS Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_ROOKIE_BONUS>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_ROOKIE_BONUS> ParseList(string json)
		{
			// ParseList expects a JSON array, and Parse expects one object.
			return JsonMapper.ToObject(json).Create<List<L_ROOKIE_BONUS>>(null);
		}

	}
}
