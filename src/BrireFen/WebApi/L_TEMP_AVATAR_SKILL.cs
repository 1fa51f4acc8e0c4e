/*
 * Holds one avatar skill row keyed by the IsPrimary ID column: skill id and level, skill type,
 * target set id, base parameter, a real-valued VALUE and a scene number. Apart from the deck row,
 * this is the only class here with a REAL column, and that column maps to a C# double. ToString
 * and Parse/ParseList move rows to and from JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_AVATAR_SKILL")]
	public class L_TEMP_AVATAR_SKILL
	{
		public L_TEMP_AVATAR_SKILL()
		{
			// Every int column starts at -1. VALUE is not set here and keeps the double default
			// 0.0, so a default row cannot be told apart from one whose VALUE really is 0.
			ID = -1;
			SKILLID = -1;
			SKILLLV = -1;
			SKILLTYPE = -1;
			TARGETSETID = -1;
			BASEPARAMATER = -1;
			SCENE = -1;
		}

		/// <summary>
		/// The double vALUE comes between bASEPARAMATER and sCENE. An int passed in that position
		/// converts to double without any cast.
		/// </summary>
		public L_TEMP_AVATAR_SKILL(int iD, int sKILLID, int sKILLLV, int sKILLTYPE, int tARGETSETID, int bASEPARAMATER, double vALUE, int sCENE)
		{
			ID = iD;
			SKILLID = sKILLID;
			SKILLLV = sKILLLV;
			SKILLTYPE = sKILLTYPE;
			TARGETSETID = tARGETSETID;
			BASEPARAMATER = bASEPARAMATER;
			VALUE = vALUE;
			SCENE = sCENE;
		}

		[FieldData("ID", "INTEGER" , IsPrimary=true)]
		public int ID { get; set; }

		[FieldData("SKILL_ID", "INTEGER")]
		public int SKILLID { get; set; }

		[FieldData("SKILL_LV", "INTEGER")]
		public int SKILLLV { get; set; }

		[FieldData("SKILL_TYPE", "INTEGER")]
		public int SKILLTYPE { get; set; }

		[FieldData("TARGET_SET_ID", "INTEGER")]
		public int TARGETSETID { get; set; }

		[FieldData("BASE_PARAMATER", "INTEGER")]
		public int BASEPARAMATER { get; set; }

		[FieldData("VALUE", "REAL")]
		public double VALUE { get; set; }

		[FieldData("SCENE", "INTEGER")]
		public int SCENE { get; set; }

		public override string ToString()
		{
			// The JSON keys repeat the FieldData column names, so renaming a column means changing
			// both the attribute and this key.
			var jsons = new[]
			{		
							"\"ID\":" + JsonExtensions.ToJson(ID),
							"\"SKILL_ID\":" + JsonExtensions.ToJson(SKILLID),
							"\"SKILL_LV\":" + JsonExtensions.ToJson(SKILLLV),
							"\"SKILL_TYPE\":" + JsonExtensions.ToJson(SKILLTYPE),
							"\"TARGET_SET_ID\":" + JsonExtensions.ToJson(TARGETSETID),
							"\"BASE_PARAMATER\":" + JsonExtensions.ToJson(BASEPARAMATER),
							"\"VALUE\":" + JsonExtensions.ToJson(VALUE),
							"\"SCENE\":" + JsonExtensions.ToJson(SCENE),
			};
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_AVATAR_SKILL Parse(string json)
		{
			// Malformed text throws inside JsonMapper.ToObject, and the typed null only selects
			// the single-row result.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_AVATAR_SKILL)null);
		}

		public static List<L_TEMP_AVATAR_SKILL> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_AVATAR_SKILL>)null);
		}
		
	}
}
