/*
 * Has the same shape as L_TEMP_BONUS_CHARACTER but pairs an area with an integer bonus symbol.
 * AREA_ID and BONUS_SYMBOL are both flagged IsPrimary, and WEIGHT is not.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_BONUS_SYMBOL")]
	public class L_TEMP_BONUS_SYMBOL
	{
		public L_TEMP_BONUS_SYMBOL()
		{
			// Defaults are -1 for all three integers, including both IsPrimary columns.
			AREAID = -1;
			BONUSSYMBOL = -1;
			WEIGHT = -1;
		}

		public L_TEMP_BONUS_SYMBOL(int aREAID, int bONUSSYMBOL, int wEIGHT)
		{
			AREAID = aREAID;
			BONUSSYMBOL = bONUSSYMBOL;
			WEIGHT = wEIGHT;
		}

		[FieldData("AREA_ID", "INTEGER" , IsPrimary=true)]
		public int AREAID { get; set; }

		[FieldData("BONUS_SYMBOL", "INTEGER" , IsPrimary=true)]
		public int BONUSSYMBOL { get; set; }

		[FieldData("WEIGHT", "INTEGER")]
		public int WEIGHT { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"AREA_ID\":" + JsonExtensions.ToJson(AREAID),
							"\"BONUS_SYMBOL\":" + JsonExtensions.ToJson(BONUSSYMBOL),
							"\"WEIGHT\":" + JsonExtensions.ToJson(WEIGHT),
			};
			// Produces an object with the keys AREA_ID, BONUS_SYMBOL and WEIGHT, in that order.
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_BONUS_SYMBOL Parse(string json)
		{
			// The typed null selects Create's single-row result for this class.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_BONUS_SYMBOL)null);
		}

		public static List<L_TEMP_BONUS_SYMBOL> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_BONUS_SYMBOL>)null);
		}
		
	}
}
