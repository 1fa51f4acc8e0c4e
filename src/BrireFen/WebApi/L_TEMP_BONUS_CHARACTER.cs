/*
 * Holds one weighted entry that pairs an area with a character. AREA_ID and CHARACTER_ID are both
 * flagged IsPrimary, while WEIGHT is a plain integer column.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_BONUS_CHARACTER")]
	public class L_TEMP_BONUS_CHARACTER
	{
		public L_TEMP_BONUS_CHARACTER()
		{
			// All three columns default to -1, so a default instance carries a negative WEIGHT.
			// Nothing here checks that weights are non-negative.
			AREAID = -1;
			CHARACTERID = -1;
			WEIGHT = -1;
		}

		public L_TEMP_BONUS_CHARACTER(int aREAID, int cHARACTERID, int wEIGHT)
		{
			AREAID = aREAID;
			CHARACTERID = cHARACTERID;
			WEIGHT = wEIGHT;
		}

		[FieldData("AREA_ID", "INTEGER" , IsPrimary=true)]
		public int AREAID { get; set; }

		[FieldData("CHARACTER_ID", "INTEGER" , IsPrimary=true)]
		public int CHARACTERID { get; set; }

		[FieldData("WEIGHT", "INTEGER")]
		public int WEIGHT { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"AREA_ID\":" + JsonExtensions.ToJson(AREAID),
							"\"CHARACTER_ID\":" + JsonExtensions.ToJson(CHARACTERID),
							"\"WEIGHT\":" + JsonExtensions.ToJson(WEIGHT),
			};
			// Produces an object with the keys AREA_ID, CHARACTER_ID and WEIGHT, in that order.
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_BONUS_CHARACTER Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_BONUS_CHARACTER)null);
		}

		public static List<L_TEMP_BONUS_CHARACTER> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_BONUS_CHARACTER>)null);
		}
		
	}
}
