/*
 * Maps one L_EXCHANGE_ITEM row to JSON and back. Each row pairs an EXCHANGE_ID and an item type
 * with a name, count, unit and asset location. None of its columns carries IsPrimary. ToString
 * emits a JSON object keyed by column names, and Parse and ParseList build one instance or a list
 * from LitJson's parsed tree.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_EXCHANGE_ITEM")]
	public class L_EXCHANGE_ITEM
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_EXCHANGE_ITEM()
		{
			// Only the three integer columns are preset to -1. ITEM_NAME, ITEM_UNIT and the asset
			// strings stay null.
			EXCHANGEID = -1;
			EXCHANGEITEMTYPE = -1;
			ITEMCOUNT = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_EXCHANGE_ITEM( int eXCHANGEID, int eXCHANGEITEMTYPE, string iTEMNAME, int iTEMCOUNT, string iTEMUNIT, string aSSETPATH, string aSSETNAME )
		{
			EXCHANGEID = eXCHANGEID;
			EXCHANGEITEMTYPE = eXCHANGEITEMTYPE;
			ITEMNAME = iTEMNAME;
			ITEMCOUNT = iTEMCOUNT;
			ITEMUNIT = iTEMUNIT;
			ASSETPATH = aSSETPATH;
			ASSETNAME = aSSETNAME;
		}
	    
		/// <summary>
		/// This uses the same column name as the key column of L_EXCHANGE, but here it is not
		/// flagged IsPrimary.
		/// </summary>
		[FieldData("EXCHANGE_ID", "INTEGER")]
		public int EXCHANGEID {
			get;
			set;
		}

		[FieldData("EXCHANGE_ITEM_TYPE", "INTEGER")]
		public int EXCHANGEITEMTYPE {
			get;
			set;
		}

		[FieldData("ITEM_NAME", "TEXT")]
		public string ITEMNAME {
			get;
			set;
		}

		/// <summary>
		/// The count is an integer, and its unit is kept separately as text in ITEM_UNIT.
		/// </summary>
		[FieldData("ITEM_COUNT", "INTEGER")]
		public int ITEMCOUNT {
			get;
			set;
		}

		[FieldData("ITEM_UNIT", "TEXT")]
		public string ITEMUNIT {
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
			// There are seven slots, at indices 0 to 6. If a column is added, the array size, a
			// new index and the FieldData name used as the key must all change together.
			string[] strs = new string[7];
			strs[0] = "\"EXCHANGE_ID\":" + JsonExtensions.ToJson(EXCHANGEID);
			strs[1] = "\"EXCHANGE_ITEM_TYPE\":" + JsonExtensions.ToJson(EXCHANGEITEMTYPE);
			strs[2] = "\"ITEM_NAME\":" + JsonExtensions.ToJson(ITEMNAME);
			strs[3] = "\"ITEM_COUNT\":" + JsonExtensions.ToJson(ITEMCOUNT);
			strs[4] = "\"ITEM_UNIT\":" + JsonExtensions.ToJson(ITEMUNIT);
			strs[5] = "\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH);
			strs[6] = "\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_EXCHANGE_ITEM Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<L_EXCHANGE_ITEM>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_EXCHANGE_ITEM> ParseList(string json)
		{
			// ParseList expects the top level of the JSON to be an array. Parse expects a single
			// object.
			return JsonMapper.ToObject(json).Create<List<L_EXCHANGE_ITEM>>(null);
		}

	}
}
