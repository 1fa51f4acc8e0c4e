/*
 * Stores one coin row keyed by the IsPrimary ID column, with integer TYPE, GP and IS_GET columns,
 * and converts it to and from JSON like the other row classes.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_TEMP_COIN")]
	public class L_TEMP_COIN
	{
		public L_TEMP_COIN()
		{
			ID = -1;
			TYPE = -1;
			GP = -1;
			// IS_GET is an INTEGER column and starts at -1 like the others, so a default row holds
			// neither 0 nor 1 there.
			ISGET = -1;
		}

		public L_TEMP_COIN(int iD, int tYPE, int gP, int iSGET)
		{
			ID = iD;
			TYPE = tYPE;
			GP = gP;
			ISGET = iSGET;
		}

		[FieldData("ID", "INTEGER" , IsPrimary=true)]
		public int ID { get; set; }

		[FieldData("TYPE", "INTEGER")]
		public int TYPE { get; set; }

		[FieldData("GP", "INTEGER")]
		public int GP { get; set; }

		[FieldData("IS_GET", "INTEGER")]
		public int ISGET { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"ID\":" + JsonExtensions.ToJson(ID),
							"\"TYPE\":" + JsonExtensions.ToJson(TYPE),
							"\"GP\":" + JsonExtensions.ToJson(GP),
							"\"IS_GET\":" + JsonExtensions.ToJson(ISGET),
			};
			// Produces an object with four keys in declaration order.
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_TEMP_COIN Parse(string json)
		{
			// Malformed JSON throws in JsonMapper.ToObject before Create is reached.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_TEMP_COIN)null);
		}

		public static List<L_TEMP_COIN> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_TEMP_COIN>)null);
		}
		
	}
}
