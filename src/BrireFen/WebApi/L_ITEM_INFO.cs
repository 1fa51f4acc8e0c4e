using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>
	/// No column is marked primary, so duplicate item names can be stored.
	/// </summary>
	[Table("L_ITEM_INFO")]
	public class L_ITEM_INFO
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_ITEM_INFO()
		{
			// Only the count gets the -1 marker; ITEMNAME stays null.
			ITEMCOUNT = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_ITEM_INFO( string iTEMNAME, int iTEMCOUNT )
		{
			ITEMNAME = iTEMNAME;
			ITEMCOUNT = iTEMCOUNT;
		}
	    
		[FieldData("ITEM_NAME", "TEXT")]
		public string ITEMNAME {
			get;
			set;
		}

		[FieldData("ITEM_COUNT", "INTEGER")]
		public int ITEMCOUNT {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// Produces an object with just the name and count keys, which Parse can read back.
			string[] strs = new string[2];
			strs[0] = "\"ITEM_NAME\":" + JsonExtensions.ToJson(ITEMNAME);
			strs[1] = "\"ITEM_COUNT\":" + JsonExtensions.ToJson(ITEMCOUNT);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_ITEM_INFO Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_ITEM_INFO>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_ITEM_INFO> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_ITEM_INFO>>(null);
		}

	}
}
