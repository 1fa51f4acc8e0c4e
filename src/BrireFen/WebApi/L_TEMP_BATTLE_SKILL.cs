/*
 * Tracks one battle skill row keyed by the IsPrimary ID column: skill id and level plus integer
 * COUNT and COUNT_TOTAL columns. All five columns are integers, and the parameterless constructor
 * sets every one of them to -1. JSON conversion follows the same pattern as the other row classes.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_BATTLE_SKILL")]
	public class L_TEMP_BATTLE_SKILL
	{
		public L_TEMP_BATTLE_SKILL()
		{
			ID = -1;
			SKILLID = -1;
			SKILLLV = -1;
			COUNT = -1;
			COUNTTOTAL = -1;
		}

		/// <summary>
		/// No relation between COUNT and COUNT_TOTAL is checked, so any pair of values is stored as
		/// given.
		/// </summary>
		public L_TEMP_BATTLE_SKILL(int iD, int sKILLID, int sKILLLV, int cOUNT, int cOUNTTOTAL)
		{
			ID = iD;
			SKILLID = sKILLID;
			SKILLLV = sKILLLV;
			COUNT = cOUNT;
			COUNTTOTAL = cOUNTTOTAL;
		}

		[FieldData("ID", "INTEGER" , IsPrimary=true)]
		public int ID { get; set; }

		[FieldData("SKILL_ID", "INTEGER")]
		public int SKILLID { get; set; }

		[FieldData("SKILL_LV", "INTEGER")]
		public int SKILLLV { get; set; }

		[FieldData("COUNT", "INTEGER")]
		public int COUNT { get; set; }

		[FieldData("COUNT_TOTAL", "INTEGER")]
		public int COUNTTOTAL { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"ID\":" + JsonExtensions.ToJson(ID),
							"\"SKILL_ID\":" + JsonExtensions.ToJson(SKILLID),
							"\"SKILL_LV\":" + JsonExtensions.ToJson(SKILLLV),
							"\"COUNT\":" + JsonExtensions.ToJson(COUNT),
							"\"COUNT_TOTAL\":" + JsonExtensions.ToJson(COUNTTOTAL),
			};
			// Each of the five keys appears once, in declaration order.
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_BATTLE_SKILL Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_BATTLE_SKILL)null);
		}

		public static List<L_TEMP_BATTLE_SKILL> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_BATTLE_SKILL>)null);
		}
		
	}
}
