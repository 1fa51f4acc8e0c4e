/*
 * Maps one L_SHORT_NEWS row to JSON and back. It holds a DESCRIPTION text, an integer
 * TRY_MOVE_TYPE and a SETTING_KEY text. ToString writes the three columns under their column
 * names, and Parse and ParseList rebuild instances through LitJson.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_SHORT_NEWS")]
	public class L_SHORT_NEWS
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_SHORT_NEWS()
		{
			// Only TRY_MOVE_TYPE, the single integer column, is preset to -1. The two strings stay
			// null.
			TRYMOVETYPE = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_SHORT_NEWS( string dESCRIPTION, int tRYMOVETYPE, string sETTINGKEY )
		{
			DESCRIPTION = dESCRIPTION;
			TRYMOVETYPE = tRYMOVETYPE;
			SETTINGKEY = sETTINGKEY;
		}
	    
		/// <summary>
		/// The DESCRIPTION text itself is flagged IsPrimary, so the news text serves as the row's
		/// key.
		/// </summary>
		[FieldData("DESCRIPTION", "TEXT", IsPrimary = true)]
		public string DESCRIPTION {
			get;
			set;
		}

		[FieldData("TRY_MOVE_TYPE", "INTEGER")]
		public int TRYMOVETYPE {
			get;
			set;
		}

		[FieldData("SETTING_KEY", "TEXT")]
		public string SETTINGKEY {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// There are three slots, at indices 0 to 2, in declaration order.
			string[] strs = new string[3];
			strs[0] = "\"DESCRIPTION\":" + JsonExtensions.ToJson(DESCRIPTION);
			strs[1] = "\"TRY_MOVE_TYPE\":" + JsonExtensions.ToJson(TRYMOVETYPE);
			strs[2] = "\"SETTING_KEY\":" + JsonExtensions.ToJson(SETTINGKEY);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_SHORT_NEWS Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_SHORT_NEWS>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_SHORT_NEWS> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_SHORT_NEWS>>(null);
		}

	}
}
