/*
 * Maps one L_SPECIAL_GACHA row, keyed by an integer ID, to JSON and back. Each row holds a
 * GET_STATUS and a reward icon's path and name, the same three non-key columns as L_LOGIN_BONUS.
 * ToString writes the columns under their column names, and Parse and ParseList produce one
 * instance or a list through LitJson.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_SPECIAL_GACHA")]
	public class L_SPECIAL_GACHA
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_SPECIAL_GACHA()
		{
			// ID and GET_STATUS start at -1, and the icon strings stay null.
			ID = -1;
			GETSTATUS = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_SPECIAL_GACHA( int iD, int gETSTATUS, string rEWARDICONPATH, string rEWARDICONNAME )
		{
			ID = iD;
			GETSTATUS = gETSTATUS;
			REWARDICONPATH = rEWARDICONPATH;
			REWARDICONNAME = rEWARDICONNAME;
		}
	    
		/// <summary>
		/// ID is the only column flagged IsPrimary.
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID {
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
			// There are four slots, at indices 0 to 3. Changing a column name in FieldData also
			// means changing its JSON key here.
			string[] strs = new string[4];
			strs[0] = "\"ID\":" + JsonExtensions.ToJson(ID);
			strs[1] = "\"GET_STATUS\":" + JsonExtensions.ToJson(GETSTATUS);
			strs[2] = "\"REWARD_ICON_PATH\":" + JsonExtensions.ToJson(REWARDICONPATH);
			strs[3] = "\"REWARD_ICON_NAME\":" + JsonExtensions.ToJson(REWARDICONNAME);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_SPECIAL_GACHA Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_SPECIAL_GACHA>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_SPECIAL_GACHA> ParseList(string json)
		{
			// The JSON text must be an array at the top level, and each element maps to one
			// L_SPECIAL_GACHA.
			return JsonMapper.ToObject(json).Create<List<L_SPECIAL_GACHA>>(null);
		}

	}
}
