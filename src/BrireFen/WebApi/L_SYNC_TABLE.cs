/*
 * Keeps a text TRANSACTIONID, an API string and an integer download count as one row, with
 * TRANSACTIONID as its only IsPrimary column. ToString writes the row as JSON, and Parse/ParseList
 * read it back.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_SYNC_TABLE")]
	public class L_SYNC_TABLE
	{
		public L_SYNC_TABLE()
		{
			// Only DOWNLOAD_CNT gets a -1 default, so a default instance has null in
			// TRANSACTIONID, its only IsPrimary column.
			DOWNLOADCNT = -1;
		}

		public L_SYNC_TABLE(string tRANSACTIONID, string aPI, int dOWNLOADCNT)
		{
			TRANSACTIONID = tRANSACTIONID;
			API = aPI;
			DOWNLOADCNT = dOWNLOADCNT;
		}

		[FieldData("TRANSACTIONID", "TEXT" , IsPrimary=true)]
		public string TRANSACTIONID { get; set; }

		[FieldData("API", "TEXT")]
		public string API { get; set; }

		[FieldData("DOWNLOAD_CNT", "INTEGER")]
		public int DOWNLOADCNT { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"TRANSACTIONID\":" + JsonExtensions.ToJson(TRANSACTIONID),
							"\"API\":" + JsonExtensions.ToJson(API),
							"\"DOWNLOAD_CNT\":" + JsonExtensions.ToJson(DOWNLOADCNT),
			};
			// With all three columns set, the output is a three-key object in the order
			// TRANSACTIONID, API, DOWNLOAD_CNT.
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_SYNC_TABLE Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_SYNC_TABLE)null);
		}

		public static List<L_SYNC_TABLE> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_SYNC_TABLE>)null);
		}
		
	}
}
