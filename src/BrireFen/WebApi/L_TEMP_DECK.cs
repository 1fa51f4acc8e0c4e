/*
 * Holds one card slot keyed by the IsPrimary DECK_ORDER column. The slot records the card's id,
 * name, type and rarity, its HP, ATT and DEF values, a real CRITICAL_RATE, two cooldown columns, a
 * skill id, level and trigger, a SKILL_SE text, and integer IS_LEADER and IS_FRIEND columns.
 * ToString writes all seventeen columns as one JSON object, and Parse/ParseList rebuild rows from
 * JSON text.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_DECK")]
	public class L_TEMP_DECK
	{
		public L_TEMP_DECK()
		{
			// The fourteen integer columns start at -1. CARD_NAME and SKILL_SE stay null, and
			// CRITICAL_RATE keeps the double default 0.0.
			DECKORDER = -1;
			CARDID = -1;
			TYPE = -1;
			RARE = -1;
			HP = -1;
			ATT = -1;
			DEF = -1;
			COOLTIME = -1;
			TEMPCOOLTIME = -1;
			SKILLID = -1;
			SKILLLV = -1;
			SKILLTRIGGER = -1;
			ISLEADER = -1;
			ISFRIEND = -1;
		}

		/// <summary>
		/// The seventeen parameters follow column order, with the strings at positions 3 and 15 and
		/// the double at position 9. An int passed at position 9 converts to double without a cast,
		/// so a shifted positional argument can still compile.
		/// </summary>
		public L_TEMP_DECK(int dECKORDER, int cARDID, string cARDNAME, int tYPE, int rARE, int hP, int aTT, int dEF, double cRITICALRATE, int cOOLTIME, int tEMPCOOLTIME, int sKILLID, int sKILLLV, int sKILLTRIGGER, string sKILLSE, int iSLEADER, int iSFRIEND)
		{
			DECKORDER = dECKORDER;
			CARDID = cARDID;
			CARDNAME = cARDNAME;
			TYPE = tYPE;
			RARE = rARE;
			HP = hP;
			ATT = aTT;
			DEF = dEF;
			CRITICALRATE = cRITICALRATE;
			COOLTIME = cOOLTIME;
			TEMPCOOLTIME = tEMPCOOLTIME;
			SKILLID = sKILLID;
			SKILLLV = sKILLLV;
			SKILLTRIGGER = sKILLTRIGGER;
			SKILLSE = sKILLSE;
			ISLEADER = iSLEADER;
			ISFRIEND = iSFRIEND;
		}

		[FieldData("DECK_ORDER", "INTEGER" , IsPrimary=true)]
		public int DECKORDER { get; set; }

		[FieldData("CARD_ID", "INTEGER")]
		public int CARDID { get; set; }

		[FieldData("CARD_NAME", "TEXT")]
		public string CARDNAME { get; set; }

		[FieldData("TYPE", "INTEGER")]
		public int TYPE { get; set; }

		[FieldData("RARE", "INTEGER")]
		public int RARE { get; set; }

		[FieldData("HP", "INTEGER")]
		public int HP { get; set; }

		[FieldData("ATT", "INTEGER")]
		public int ATT { get; set; }

		[FieldData("DEF", "INTEGER")]
		public int DEF { get; set; }

		[FieldData("CRITICAL_RATE", "REAL")]
		public double CRITICALRATE { get; set; }

		/// <summary>
		/// COOL_TIME and TEMP_COOL_TIME are independent columns, and nothing in this class derives
		/// or resets one from the other.
		/// </summary>
		[FieldData("COOL_TIME", "INTEGER")]
		public int COOLTIME { get; set; }

		[FieldData("TEMP_COOL_TIME", "INTEGER")]
		public int TEMPCOOLTIME { get; set; }

		[FieldData("SKILL_ID", "INTEGER")]
		public int SKILLID { get; set; }

		[FieldData("SKILL_LV", "INTEGER")]
		public int SKILLLV { get; set; }

		[FieldData("SKILL_TRIGGER", "INTEGER")]
		public int SKILLTRIGGER { get; set; }

		[FieldData("SKILL_SE", "TEXT")]
		public string SKILLSE { get; set; }

		/// <summary>
		/// Both IS_ columns are INTEGER and start at -1 in a default row, so neither holds 0 or 1
		/// until set.
		/// </summary>
		[FieldData("IS_LEADER", "INTEGER")]
		public int ISLEADER { get; set; }

		[FieldData("IS_FRIEND", "INTEGER")]
		public int ISFRIEND { get; set; }

		public override string ToString()
		{
			// The entries are written by hand in declaration order rather than generated from the
			// attributes. Adding a column therefore means updating the property, the full
			// constructor and this array together.
			var jsons = new[]
			{		
							"\"DECK_ORDER\":" + JsonExtensions.ToJson(DECKORDER),
							"\"CARD_ID\":" + JsonExtensions.ToJson(CARDID),
							"\"CARD_NAME\":" + JsonExtensions.ToJson(CARDNAME),
							"\"TYPE\":" + JsonExtensions.ToJson(TYPE),
							"\"RARE\":" + JsonExtensions.ToJson(RARE),
							"\"HP\":" + JsonExtensions.ToJson(HP),
							"\"ATT\":" + JsonExtensions.ToJson(ATT),
							"\"DEF\":" + JsonExtensions.ToJson(DEF),
							"\"CRITICAL_RATE\":" + JsonExtensions.ToJson(CRITICALRATE),
							"\"COOL_TIME\":" + JsonExtensions.ToJson(COOLTIME),
							"\"TEMP_COOL_TIME\":" + JsonExtensions.ToJson(TEMPCOOLTIME),
							"\"SKILL_ID\":" + JsonExtensions.ToJson(SKILLID),
							"\"SKILL_LV\":" + JsonExtensions.ToJson(SKILLLV),
							"\"SKILL_TRIGGER\":" + JsonExtensions.ToJson(SKILLTRIGGER),
							"\"SKILL_SE\":" + JsonExtensions.ToJson(SKILLSE),
							"\"IS_LEADER\":" + JsonExtensions.ToJson(ISLEADER),
							"\"IS_FRIEND\":" + JsonExtensions.ToJson(ISFRIEND),
			};
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_DECK Parse(string json)
		{
			// The typed null carries no data and only fixes the result type that Create returns.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_DECK)null);
		}

		public static List<L_TEMP_DECK> ParseList(string json)
		{
			// Returns a List of deck rows, and the typed null again only selects that result type.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_DECK>)null);
		}
		
	}
}
