/*
 * Maps one L_GACHA_LIST row, the widest of these tables at eighteen columns, to properties and
 * converts it to and from JSON. GACHA_ID is the key. The other columns hold limits, counts, the
 * display order, start and end dates as text, single and N_TIMES pay values with matching
 * descriptions, banner and asset details, and a SPECIAL_GACHA_ID. ToString builds the JSON entry
 * by entry under the column names. Parse and ParseList go through LitJson to produce one instance
 * or a list.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_GACHA_LIST")]
	public class L_GACHA_LIST
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_GACHA_LIST()
		{
			// Ten integer columns start at -1, including SPECIAL_GACHA_ID. The eight string
			// columns stay null.
			GACHAID = -1;
			GACHATYPE = -1;
			LIMITTYPE = -1;
			LIMITCNT = -1;
			EXECCNT = -1;
			VIEWORDER = -1;
			SINGLEPAYVALUE = -1;
			NTIMESPAYVALUE = -1;
			BANNERCNT = -1;
			SPECIALGACHAID = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_GACHA_LIST( int gACHAID, int gACHATYPE, int lIMITTYPE, int lIMITCNT, int eXECCNT, string gACHANAME, int vIEWORDER, string sTARTDATE, string eNDDATE, string tITLE, int sINGLEPAYVALUE, int nTIMESPAYVALUE, string sINGLEDESCRIPTION, string nTIMESDESCRIPTION, int bANNERCNT, string aSSETNAME, string aSSETPATH, int sPECIALGACHAID )
		{
			// The constructor takes all eighteen values by position, and ten of them are ints.
			// Swapping two int arguments still compiles, so callers must match this exact order.
			GACHAID = gACHAID;
			GACHATYPE = gACHATYPE;
			LIMITTYPE = lIMITTYPE;
			LIMITCNT = lIMITCNT;
			EXECCNT = eXECCNT;
			GACHANAME = gACHANAME;
			VIEWORDER = vIEWORDER;
			STARTDATE = sTARTDATE;
			ENDDATE = eNDDATE;
			TITLE = tITLE;
			SINGLEPAYVALUE = sINGLEPAYVALUE;
			NTIMESPAYVALUE = nTIMESPAYVALUE;
			SINGLEDESCRIPTION = sINGLEDESCRIPTION;
			NTIMESDESCRIPTION = nTIMESDESCRIPTION;
			BANNERCNT = bANNERCNT;
			ASSETNAME = aSSETNAME;
			ASSETPATH = aSSETPATH;
			SPECIALGACHAID = sPECIALGACHAID;
		}
	    
		/// <summary>
		/// GACHA_ID is the only column flagged IsPrimary.
		/// </summary>
		[FieldData("GACHA_ID", "INTEGER", IsPrimary = true)]
		public int GACHAID {
			get;
			set;
		}

		[FieldData("GACHA_TYPE", "INTEGER")]
		public int GACHATYPE {
			get;
			set;
		}

		[FieldData("LIMIT_TYPE", "INTEGER")]
		public int LIMITTYPE {
			get;
			set;
		}

		[FieldData("LIMIT_CNT", "INTEGER")]
		public int LIMITCNT {
			get;
			set;
		}

		[FieldData("EXEC_CNT", "INTEGER")]
		public int EXECCNT {
			get;
			set;
		}

		[FieldData("GACHA_NAME", "TEXT")]
		public string GACHANAME {
			get;
			set;
		}

		[FieldData("VIEW_ORDER", "INTEGER")]
		public int VIEWORDER {
			get;
			set;
		}

		/// <summary>
		/// The start and end dates are TEXT and are stored and emitted exactly as given. There are
		/// no separate time columns, unlike L_EXCHANGE.
		/// </summary>
		[FieldData("START_DATE", "TEXT")]
		public string STARTDATE {
			get;
			set;
		}

		[FieldData("END_DATE", "TEXT")]
		public string ENDDATE {
			get;
			set;
		}

		[FieldData("TITLE", "TEXT")]
		public string TITLE {
			get;
			set;
		}

		/// <summary>
		/// The pay value for a single draw pairs with SINGLE_DESCRIPTION, and N_TIMES_PAY_VALUE
		/// pairs with N_TIMES_DESCRIPTION.
		/// </summary>
		[FieldData("SINGLE_PAY_VALUE", "INTEGER")]
		public int SINGLEPAYVALUE {
			get;
			set;
		}

		[FieldData("N_TIMES_PAY_VALUE", "INTEGER")]
		public int NTIMESPAYVALUE {
			get;
			set;
		}

		[FieldData("SINGLE_DESCRIPTION", "TEXT")]
		public string SINGLEDESCRIPTION {
			get;
			set;
		}

		[FieldData("N_TIMES_DESCRIPTION", "TEXT")]
		public string NTIMESDESCRIPTION {
			get;
			set;
		}

		[FieldData("BANNER_CNT", "INTEGER")]
		public int BANNERCNT {
			get;
			set;
		}

		/// <summary>
		/// ASSET_NAME is declared before ASSET_PATH here, and ToString keeps that order, which is
		/// the reverse of L_DIALOG.
		/// </summary>
		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME {
			get;
			set;
		}

		[FieldData("ASSET_PATH", "TEXT")]
		public string ASSETPATH {
			get;
			set;
		}

		/// <summary>
		/// This column's name matches the L_SPECIAL_GACHA table, but nothing here looks it up. It
		/// is just an integer that defaults to -1.
		/// </summary>
		[FieldData("SPECIAL_GACHA_ID", "INTEGER")]
		public int SPECIALGACHAID {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// There are eighteen slots, at indices 0 to 17. A mismatch between this size and the
			// filled indices either leaves null slots, which become empty items, or throws
			// IndexOutOfRangeException.
			string[] strs = new string[18];
			strs[0] = "\"GACHA_ID\":" + JsonExtensions.ToJson(GACHAID);
			strs[1] = "\"GACHA_TYPE\":" + JsonExtensions.ToJson(GACHATYPE);
			strs[2] = "\"LIMIT_TYPE\":" + JsonExtensions.ToJson(LIMITTYPE);
			strs[3] = "\"LIMIT_CNT\":" + JsonExtensions.ToJson(LIMITCNT);
			strs[4] = "\"EXEC_CNT\":" + JsonExtensions.ToJson(EXECCNT);
			strs[5] = "\"GACHA_NAME\":" + JsonExtensions.ToJson(GACHANAME);
			strs[6] = "\"VIEW_ORDER\":" + JsonExtensions.ToJson(VIEWORDER);
			strs[7] = "\"START_DATE\":" + JsonExtensions.ToJson(STARTDATE);
			strs[8] = "\"END_DATE\":" + JsonExtensions.ToJson(ENDDATE);
			strs[9] = "\"TITLE\":" + JsonExtensions.ToJson(TITLE);
			strs[10] = "\"SINGLE_PAY_VALUE\":" + JsonExtensions.ToJson(SINGLEPAYVALUE);
			strs[11] = "\"N_TIMES_PAY_VALUE\":" + JsonExtensions.ToJson(NTIMESPAYVALUE);
			strs[12] = "\"SINGLE_DESCRIPTION\":" + JsonExtensions.ToJson(SINGLEDESCRIPTION);
			strs[13] = "\"N_TIMES_DESCRIPTION\":" + JsonExtensions.ToJson(NTIMESDESCRIPTION);
			strs[14] = "\"BANNER_CNT\":" + JsonExtensions.ToJson(BANNERCNT);
			strs[15] = "\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME);
			strs[16] = "\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH);
			strs[17] = "\"SPECIAL_GACHA_ID\":" + JsonExtensions.ToJson(SPECIALGACHAID);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_GACHA_LIST Parse(string json)
		{
			// LitJson parses the text into a tree first, and Create then builds the typed object
			// from that tree.
			return JsonMapper.ToObject(json).Create<L_GACHA_LIST>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_GACHA_LIST> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_GACHA_LIST>>(null);
		}

	}
}
