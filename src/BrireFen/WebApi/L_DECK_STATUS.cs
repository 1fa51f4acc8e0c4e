/*
 * Maps one row of the L_DECK_STATUS table, keyed by DECK_ID, to eight integer properties. Each
 * property's FieldData attribute gives its column name and type. ToString writes the columns as a
 * JSON object keyed by those column names, not by the property names. The static Parse and
 * ParseList hand JSON text to LitJson's JsonMapper and build either one instance or a list from an
 * array.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_DECK_STATUS")]
	public class L_DECK_STATUS
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_DECK_STATUS()
		{
			// The parameterless constructor starts every column at -1 rather than the int default
			// of 0, and a column keeps -1 unless something assigns it later.
			DECKID = -1;
			ATTTOTAL = -1;
			DEFTOTAL = -1;
			HPTOTAL = -1;
			COSTTOTAL = -1;
			ATTBONUS = -1;
			DEFBONUS = -1;
			HPBONUS = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_DECK_STATUS( int dECKID, int aTTTOTAL, int dEFTOTAL, int hPTOTAL, int cOSTTOTAL, int aTTBONUS, int dEFBONUS, int hPBONUS )
		{
			DECKID = dECKID;
			ATTTOTAL = aTTTOTAL;
			DEFTOTAL = dEFTOTAL;
			HPTOTAL = hPTOTAL;
			COSTTOTAL = cOSTTOTAL;
			ATTBONUS = aTTBONUS;
			DEFBONUS = dEFBONUS;
			HPBONUS = hPBONUS;
		}
	    
		/// <summary>
		/// DECK_ID is the only column in this table flagged IsPrimary.
		/// </summary>
		[FieldData("DECK_ID", "INTEGER", IsPrimary = true)]
		public int DECKID {
			get;
			set;
		}

		[FieldData("ATT_TOTAL", "INTEGER")]
		public int ATTTOTAL {
			get;
			set;
		}

		[FieldData("DEF_TOTAL", "INTEGER")]
		public int DEFTOTAL {
			get;
			set;
		}

		[FieldData("HP_TOTAL", "INTEGER")]
		public int HPTOTAL {
			get;
			set;
		}

		[FieldData("COST_TOTAL", "INTEGER")]
		public int COSTTOTAL {
			get;
			set;
		}

		[FieldData("ATT_BONUS", "INTEGER")]
		public int ATTBONUS {
			get;
			set;
		}

		[FieldData("DEF_BONUS", "INTEGER")]
		public int DEFBONUS {
			get;
			set;
		}

		[FieldData("HP_BONUS", "INTEGER")]
		public int HPBONUS {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// The array length must match the number of entries filled below. String.Join treats
			// an unfilled null slot as an empty item, which would leave a stray comma in the
			// output.
			string[] strs = new string[8];
			strs[0] = "\"DECK_ID\":" + JsonExtensions.ToJson(DECKID);
			strs[1] = "\"ATT_TOTAL\":" + JsonExtensions.ToJson(ATTTOTAL);
			strs[2] = "\"DEF_TOTAL\":" + JsonExtensions.ToJson(DEFTOTAL);
			strs[3] = "\"HP_TOTAL\":" + JsonExtensions.ToJson(HPTOTAL);
			strs[4] = "\"COST_TOTAL\":" + JsonExtensions.ToJson(COSTTOTAL);
			strs[5] = "\"ATT_BONUS\":" + JsonExtensions.ToJson(ATTBONUS);
			strs[6] = "\"DEF_BONUS\":" + JsonExtensions.ToJson(DEFBONUS);
			strs[7] = "\"HP_BONUS\":" + JsonExtensions.ToJson(HPBONUS);
			// With entries such as "DECK_ID":a and "ATT_TOTAL":b, the result is
			// {"DECK_ID":a,"ATT_TOTAL":b,...}, in index order.
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_DECK_STATUS Parse(string json)
		{
			// If the text is not valid JSON, LitJson's JsonMapper.ToObject throws before Create is
			// reached.
			return JsonMapper.ToObject(json).Create<L_DECK_STATUS>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_DECK_STATUS> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_DECK_STATUS>>(null);
		}

	}
}
