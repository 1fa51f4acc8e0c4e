/*
 * Maps one L_LOGIN_BONUS row, keyed by LOGIN_COUNT, to JSON and back. Each row pairs an integer
 * GET_STATUS with the path and name of a reward icon. ToString emits the four columns under their
 * column names, and Parse and ParseList read JSON through LitJson into one instance or a list.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_LOGIN_BONUS")]
	public class L_LOGIN_BONUS
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_LOGIN_BONUS()
		{
			// LOGIN_COUNT and GET_STATUS start at -1, and the two icon strings stay null.
			LOGINCOUNT = -1;
			GETSTATUS = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_LOGIN_BONUS( int lOGINCOUNT, int gETSTATUS, string rEWARDICONPATH, string rEWARDICONNAME )
		{
			LOGINCOUNT = lOGINCOUNT;
			GETSTATUS = gETSTATUS;
			REWARDICONPATH = rEWARDICONPATH;
			REWARDICONNAME = rEWARDICONNAME;
		}
	    
		/// <summary>
		/// The login count itself is the only IsPrimary column, so each count value identifies one
		/// row.
		/// </summary>
		[FieldData("LOGIN_COUNT", "INTEGER", IsPrimary = true)]
		public int LOGINCOUNT {
			get;
			set;
		}

		[FieldData("GET_STATUS", "INTEGER")]
		public int GETSTATUS {
			get;
			set;
		}

		/// <summary>
		/// The icon is described by two TEXT columns, a path and a name, that are kept apart.
		/// </summary>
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
			// There are four slots, at indices 0 to 3, filled in declaration order.
			string[] strs = new string[4];
			strs[0] = "\"LOGIN_COUNT\":" + JsonExtensions.ToJson(LOGINCOUNT);
			strs[1] = "\"GET_STATUS\":" + JsonExtensions.ToJson(GETSTATUS);
			strs[2] = "\"REWARD_ICON_PATH\":" + JsonExtensions.ToJson(REWARDICONPATH);
			strs[3] = "\"REWARD_ICON_NAME\":" + JsonExtensions.ToJson(REWARDICONNAME);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_LOGIN_BONUS Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_LOGIN_BONUS>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_LOGIN_BONUS> ParseList(string json)
		{
			// ParseList needs a JSON array at the top level, and each element becomes one
			// L_LOGIN_BONUS.
			return JsonMapper.ToObject(json).Create<List<L_LOGIN_BONUS>>(null);
		}

	}
}
