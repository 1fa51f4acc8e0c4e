using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>
	/// Row of the local L_DECK_SPECIAL_CARD table; DECK_ID and DECK_ORDER together form the primary
	/// key, so one deck can hold several rows that differ only in order.
	/// </summary>
	[Table("L_DECK_SPECIAL_CARD")]
	public class L_DECK_SPECIAL_CARD
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_DECK_SPECIAL_CARD()
		{
			// The parameterless constructor marks unset integer keys with -1, since zero could be
			// a real id or position.
			DECKID = -1;
			DECKORDER = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_DECK_SPECIAL_CARD( int dECKID, int dECKORDER )
		{
			DECKID = dECKID;
			DECKORDER = dECKORDER;
		}
	    
		[FieldData("DECK_ID", "INTEGER", IsPrimary = true)]
		public int DECKID {
			get;
			set;
		}

		[FieldData("DECK_ORDER", "INTEGER", IsPrimary = true)]
		public int DECKORDER {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			string[] strs = new string[2];
			// JSON keys here must match the FieldData column names, because Parse maps the same
			// names back onto properties.
			strs[0] = "\"DECK_ID\":" + JsonExtensions.ToJson(DECKID);
			strs[1] = "\"DECK_ORDER\":" + JsonExtensions.ToJson(DECKORDER);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_DECK_SPECIAL_CARD Parse(string json)
		{
			// A JSON object missing a key leaves that property at the -1 set by the parameterless
			// constructor.
			return JsonMapper.ToObject(json).Create<L_DECK_SPECIAL_CARD>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_DECK_SPECIAL_CARD> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_DECK_SPECIAL_CARD>>(null);
		}

	}
}
