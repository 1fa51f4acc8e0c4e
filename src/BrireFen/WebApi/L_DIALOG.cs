/*
 * Maps one L_DIALOG row of four TEXT columns, keyed by TITLE, to string properties. ToString emits
 * them as a JSON object under the column names, for example ASSET_PATH rather than ASSETPATH.
 * Parse and ParseList let LitJson read the text and build one instance or a list.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_DIALOG")]
	public class L_DIALOG
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_DIALOG()
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_DIALOG( string tITLE, string dESCRIPTION, string aSSETPATH, string aSSETNAME )
		{
			TITLE = tITLE;
			DESCRIPTION = dESCRIPTION;
			ASSETPATH = aSSETPATH;
			ASSETNAME = aSSETNAME;
		}
	    
		/// <summary>
		/// TITLE is the only column flagged IsPrimary, so a text value rather than an integer id is
		/// this table's key.
		/// </summary>
		[FieldData("TITLE", "TEXT", IsPrimary = true)]
		public string TITLE {
			get;
			set;
		}

		[FieldData("DESCRIPTION", "TEXT")]
		public string DESCRIPTION {
			get;
			set;
		}

		[FieldData("ASSET_PATH", "TEXT")]
		public string ASSETPATH {
			get;
			set;
		}

		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// There are four slots, at indices 0 to 3, filled in the same order as the constructor
			// parameters.
			string[] strs = new string[4];
			strs[0] = "\"TITLE\":" + JsonExtensions.ToJson(TITLE);
			strs[1] = "\"DESCRIPTION\":" + JsonExtensions.ToJson(DESCRIPTION);
			strs[2] = "\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH);
			strs[3] = "\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_DIALOG Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_DIALOG>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_DIALOG> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_DIALOG>>(null);
		}

	}
}
