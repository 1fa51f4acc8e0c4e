/*
 * Describes one reward row: an item type, id and count plus the item name, asset name and asset
 * path. It reuses the item column names found on the present row but has only REWARD_ID flagged
 * IsPrimary and no user or enable column. ToString and Parse/ParseList convert it to and from
 * JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_REWARD")]
	public class L_REWARD
	{
		public L_REWARD()
		{
			// The four integer columns start at -1, and the three strings stay null.
			REWARDID = -1;
			ITEMTYPEID = -1;
			ITEMID = -1;
			ITEMCOUNT = -1;
		}

		/// <summary>
		/// Parameter order is the reward id, then the three item integers, then the three strings.
		/// </summary>
		public L_REWARD(int rEWARDID, int iTEMTYPEID, int iTEMID, int iTEMCOUNT, string iTEMNAME, string aSSETNAME, string aSSETPATH)
		{
			REWARDID = rEWARDID;
			ITEMTYPEID = iTEMTYPEID;
			ITEMID = iTEMID;
			ITEMCOUNT = iTEMCOUNT;
			ITEMNAME = iTEMNAME;
			ASSETNAME = aSSETNAME;
			ASSETPATH = aSSETPATH;
		}

		[FieldData("REWARD_ID", "INTEGER" , IsPrimary=true)]
		public int REWARDID { get; set; }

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

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"REWARD_ID\":" + JsonExtensions.ToJson(REWARDID),
							"\"ITEM_TYPE_ID\":" + JsonExtensions.ToJson(ITEMTYPEID),
							"\"ITEM_ID\":" + JsonExtensions.ToJson(ITEMID),
							"\"ITEM_COUNT\":" + JsonExtensions.ToJson(ITEMCOUNT),
							"\"ITEM_NAME\":" + JsonExtensions.ToJson(ITEMNAME),
							"\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME),
							"\"ASSET_PATH\":" + JsonExtensions.ToJson(ASSETPATH),
			};
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_REWARD Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_REWARD)null);
		}

		/// <summary>
		/// Returns a List instead of a single row, because the typed null only fixes the result
		/// type Create produces.
		/// </summary>
		public static List<L_REWARD> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_REWARD>)null);
		}
		
	}
}
