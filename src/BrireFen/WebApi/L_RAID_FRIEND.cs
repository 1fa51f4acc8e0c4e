/*
 * Maps one L_RAID_FRIEND row, keyed by USER_ID, to JSON and back. A row holds a friend's name and
 * comment, an LV, and a LEADER_CARD_ID with that card's CARD_LV, HP, ATT and DEF. ToString writes
 * all nine columns under their column names, and Parse and ParseList turn JSON objects or arrays
 * into instances through LitJson.
 */
using System;
using System.IO;
using System.Collections.Generic;

using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_RAID_FRIEND")]
	public class L_RAID_FRIEND
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public L_RAID_FRIEND()
		{
			// Seven integer columns start at -1. FRIEND_NAME and COMMENT stay null.
			USERID = -1;
			LV = -1;
			LEADERCARDID = -1;
			CARDLV = -1;
			HP = -1;
			ATT = -1;
			DEF = -1;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public L_RAID_FRIEND( int uSERID, string fRIENDNAME, string cOMMENT, int lV, int lEADERCARDID, int cARDLV, int hP, int aTT, int dEF )
		{
			// The nine arguments are positional, and most are ints, so the order must match this
			// signature exactly.
			USERID = uSERID;
			FRIENDNAME = fRIENDNAME;
			COMMENT = cOMMENT;
			LV = lV;
			LEADERCARDID = lEADERCARDID;
			CARDLV = cARDLV;
			HP = hP;
			ATT = aTT;
			DEF = dEF;
		}
	    
		/// <summary>
		/// USER_ID is the only column flagged IsPrimary.
		/// </summary>
		[FieldData("USER_ID", "INTEGER", IsPrimary = true)]
		public int USERID {
			get;
			set;
		}

		[FieldData("FRIEND_NAME", "TEXT")]
		public string FRIENDNAME {
			get;
			set;
		}

		[FieldData("COMMENT", "TEXT")]
		public string COMMENT {
			get;
			set;
		}

		/// <summary>
		/// LV and CARD_LV are separate columns. Only CARD_LV sits beside the card id and the HP,
		/// ATT and DEF values.
		/// </summary>
		[FieldData("LV", "INTEGER")]
		public int LV {
			get;
			set;
		}

		[FieldData("LEADER_CARD_ID", "INTEGER")]
		public int LEADERCARDID {
			get;
			set;
		}

		[FieldData("CARD_LV", "INTEGER")]
		public int CARDLV {
			get;
			set;
		}

		[FieldData("HP", "INTEGER")]
		public int HP {
			get;
			set;
		}

		[FieldData("ATT", "INTEGER")]
		public int ATT {
			get;
			set;
		}

		[FieldData("DEF", "INTEGER")]
		public int DEF {
			get;
			set;
		}

	

		/// <summary>
		/// To json style string
		/// </summary>
		public override string ToString()
		{
			// There are nine slots, at indices 0 to 8, in the same order as the constructor
			// parameters.
			string[] strs = new string[9];
			strs[0] = "\"USER_ID\":" + JsonExtensions.ToJson(USERID);
			strs[1] = "\"FRIEND_NAME\":" + JsonExtensions.ToJson(FRIENDNAME);
			strs[2] = "\"COMMENT\":" + JsonExtensions.ToJson(COMMENT);
			strs[3] = "\"LV\":" + JsonExtensions.ToJson(LV);
			strs[4] = "\"LEADER_CARD_ID\":" + JsonExtensions.ToJson(LEADERCARDID);
			strs[5] = "\"CARD_LV\":" + JsonExtensions.ToJson(CARDLV);
			strs[6] = "\"HP\":" + JsonExtensions.ToJson(HP);
			strs[7] = "\"ATT\":" + JsonExtensions.ToJson(ATT);
			strs[8] = "\"DEF\":" + JsonExtensions.ToJson(DEF);
			return "{" + String.Join(",", strs) + "}";
		}

		/// <summary>
		/// Parse of json style string
		/// </summary>
		public static L_RAID_FRIEND Parse(string json)
		{
			// JSON that LitJson cannot parse makes ToObject throw, and no instance is returned.
			return JsonMapper.ToObject(json).Create<L_RAID_FRIEND>(null);
		}
		
		/// <summary>
		/// Parse of json style array string to list 
		/// </summary>
		public static List<L_RAID_FRIEND> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<L_RAID_FRIEND>>(null);
		}

	}
}
