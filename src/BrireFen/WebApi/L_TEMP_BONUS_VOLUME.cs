/*
 * Has the same shape as the other two bonus rows but pairs an area with an integer bonus volume.
 * AREA_ID and BONUS_VOLUME are both flagged IsPrimary, and WEIGHT is not.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_BONUS_VOLUME")]
	public class L_TEMP_BONUS_VOLUME
	{
		public L_TEMP_BONUS_VOLUME()
		{
			// All three integers default to -1, including both IsPrimary columns.
			AREAID = -1;
			BONUSVOLUME = -1;
			WEIGHT = -1;
		}

		public L_TEMP_BONUS_VOLUME(int aREAID, int bONUSVOLUME, int wEIGHT)
		{
			AREAID = aREAID;
			BONUSVOLUME = bONUSVOLUME;
			WEIGHT = wEIGHT;
		}

		[FieldData("AREA_ID", "INTEGER" , IsPrimary=true)]
		public int AREAID { get; set; }

		[FieldData("BONUS_VOLUME", "INTEGER" , IsPrimary=true)]
		public int BONUSVOLUME { get; set; }

		[FieldData("WEIGHT", "INTEGER")]
		public int WEIGHT { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"AREA_ID\":" + JsonExtensions.ToJson(AREAID),
							"\"BONUS_VOLUME\":" + JsonExtensions.ToJson(BONUSVOLUME),
							"\"WEIGHT\":" + JsonExtensions.ToJson(WEIGHT),
			};
			// Produces an object with the keys AREA_ID, BONUS_VOLUME and WEIGHT, in that order.
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_BONUS_VOLUME Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_BONUS_VOLUME)null);
		}

		public static List<L_TEMP_BONUS_VOLUME> ParseList(string json)
		{
			// The typed null only selects the list result type for Create.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_BONUS_VOLUME>)null);
		}
		
	}
}
