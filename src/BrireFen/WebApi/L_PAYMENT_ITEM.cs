/*
 * Describes one product as a data row with six columns and none flagged IsPrimary. It shares the
 * PRODUCT_ID column name with the payment row. ToString writes the columns as a JSON object, and
 * Parse or ParseList rebuild instances from JSON text.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_PAYMENT_ITEM")]
	public class L_PAYMENT_ITEM
	{
		public L_PAYMENT_ITEM()
		{
			// PRICE and NUM start at -1, and the four string columns stay null until set.
			PRICE = -1;
			NUM = -1;
		}

		/// <summary>
		/// Parameters follow the column order.
		/// </summary>
		public L_PAYMENT_ITEM(string pRODUCTID, int pRICE, string pRODUCTNAME, string dESCRIPTION, int nUM, string aSSETNAME)
		{
			PRODUCTID = pRODUCTID;
			PRICE = pRICE;
			PRODUCTNAME = pRODUCTNAME;
			DESCRIPTION = dESCRIPTION;
			NUM = nUM;
			ASSETNAME = aSSETNAME;
		}

		[FieldData("PRODUCT_ID", "TEXT")]
		public string PRODUCTID { get; set; }

		[FieldData("PRICE", "INTEGER")]
		public int PRICE { get; set; }

		[FieldData("PRODUCT_NAME", "TEXT")]
		public string PRODUCTNAME { get; set; }

		[FieldData("DESCRIPTION", "TEXT")]
		public string DESCRIPTION { get; set; }

		[FieldData("NUM", "INTEGER")]
		public int NUM { get; set; }

		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME { get; set; }

		public override string ToString()
		{
			var jsons = new[]
			{		
							"\"PRODUCT_ID\":" + JsonExtensions.ToJson(PRODUCTID),
							"\"PRICE\":" + JsonExtensions.ToJson(PRICE),
							"\"PRODUCT_NAME\":" + JsonExtensions.ToJson(PRODUCTNAME),
							"\"DESCRIPTION\":" + JsonExtensions.ToJson(DESCRIPTION),
							"\"NUM\":" + JsonExtensions.ToJson(NUM),
							"\"ASSET_NAME\":" + JsonExtensions.ToJson(ASSETNAME),
			};
			return "{" + string.Join(",", jsons) + "}";
		}

		/// <summary>
		/// The typed null passed to Create carries no data. It only fixes, at compile time, which
		/// result type Create returns.
		/// </summary>
		public static L_PAYMENT_ITEM Parse(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_PAYMENT_ITEM)null);
		}

		public static List<L_PAYMENT_ITEM> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_PAYMENT_ITEM>)null);
		}
		
	}
}
