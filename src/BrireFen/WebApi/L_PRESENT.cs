/*
 * Carries one present row: an item type, id and count, the item and asset names, an asset path, a
 * post date kept as text, a message and an integer ENABLE column. Two columns, ID and USER_ID, are
 * flagged IsPrimary. ToString and Parse/ParseList convert the row to and from JSON in the same way
 * as the other row classes.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_PRESENT")]
	public class L_PRESENT
	{
		public L_PRESENT()
		{
			// Every integer column, ENABLE included, starts at -1, while the five strings stay
			// null.
			ID = -1;
			USERID = -1;
			ITEMTYPEID = -1;
			ITEMID = -1;
			ITEMCOUNT = -1;
			ENABLE = -1;
		}

		/// <summary>
		/// Parameters follow the column order, so a positional call passes the five integers first,
		/// then the five strings, and ENABLE last.
		/// </summary>
		public L_PRESENT(int iD, int uSERID, int iTEMTYPEID, int iTEMID, int iTEMCOUNT, string iTEMNAME, string aSSETNAME, string aSSETPATH, string pOSTDATE, string pRESENTMESSAGE, int eNABLE)
		{
			ID = iD;
			USERID = uSERID;
			ITEMTYPEID = iTEMTYPEID;
			ITEMID = iTEMID;
			ITEMCOUNT = iTEMCOUNT;
			ITEMNAME = iTEMNAME;
			ASSETNAME = aSSETNAME;
			ASSETPATH = aSSETPATH;
			POSTDATE = pOSTDATE;
			PRESENTMESSAGE = pRESENTMESSAGE;
			ENABLE = eNABLE;
		}

		[FieldData("ID", "INTEGER" , IsPrimary=true)]
		public int ID { get; set; }

		[FieldData("USER_ID", "INTEGER" , IsPrimary=true)]
		public int USERID { get; set; }

		[FieldData("ITEM_TYPE_ID", "INTEGER")]
		public int ITEMTYPEID { get; set; }

		[FieldData("ITEM_ID", "INTEGER")]
		public int ITEMID { get; set; }

		[FieldData("ITEM_COUNT", "INTEGER")]
		public int ITEMCOUNT { get; set; }

		[FieldData("ITEM_NAME", "TEXT")]
		public string ITEMNAME { get; set; }

		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME { get; set; }

		[FieldData("ASSET_PATH", "TEXT")]
		public string ASSETPATH { get; set; }

		/// <summary>
		/// POST_DATE is a TEXT column, so no date parsing or checking happens here, and the string
		/// is written back by ToString exactly as set.
		/// </summary>
		[FieldData("POST_DATE", "TEXT")]
		public string POSTDATE { get; set; }

		[FieldData("PRESENT_MESSAGE", "TEXT")]
		public string PRESENTMESSAGE { get; set; }

		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }

		public override string ToString()
		{
			// Keys are written in property declaration order, and each key matches the FieldData
			// column name above it.
			var jsons = new[]
			{		
							"\"ID\":" + JsonExtensions.ToJson(ID),
							"\"USER_ID\":" + JsonExtensions.ToJson(USERID),
							"\"ITEM_TYPE_ID\":" + JsonExtensions.ToJson(ITEMTYPEID),
							"\"ITEM_ID\":" + JsonExtensions.ToJson(ITEMID),
							"\"ITEM_COUNT\":" + JsonExtensions.ToJson(ITEMCOUNT),
							"\"ITEM_NAME\":" + JsonExtensions.ToJson(ITEMNAME),
							"\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME),
							"\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH),
							"\"POST_DATE\":" + JsonExtensions.ToJson(POSTDATE),
							"\"PRESENT_MESSAGE\":" + JsonExtensions.ToJson(PRESENTMESSAGE),
							"\"ENABLE\":" + JsonExtensions.ToJson(ENABLE),
			};
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_PRESENT Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_PRESENT)null);
		}

		public static List<L_PRESENT> ParseList(string json)
		{
			// Returns a List rather than one row, and the typed null only selects that result
			// type.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_PRESENT>)null);
		}
		
	}
}
