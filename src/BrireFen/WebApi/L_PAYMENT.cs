/*
 * Holds one payment record as a plain row: the Table and FieldData attributes give the column
 * names and SQL-style types, and ToString writes those same names as its JSON keys. Parse and
 * ParseList go the other way, turning JSON text into one instance or a list of them.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	[Table("L_PAYMENT")]
	public class L_PAYMENT
	{
		public L_PAYMENT()
		{
			// Integer columns start at -1 instead of 0, while the five string columns are left
			// null.
			PAYMENTID = -1;
			PAY = -1;
		}

		public L_PAYMENT(int pAYMENTID, string pRODUCTID, int pAY, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE)
		{
			PAYMENTID = pAYMENTID;
			PRODUCTID = pRODUCTID;
			PAY = pAY;
			RECEIPTID = rECEIPTID;
			IOSRECEIPT = iOSRECEIPT;
			ANDROIDSIGNEDDATA = aNDROIDSIGNEDDATA;
			ANDROIDSIGNATURE = aNDROIDSIGNATURE;
		}

		/// <summary>
		/// PAYMENT_ID is the only column in this class flagged IsPrimary.
		/// </summary>
		[FieldData("PAYMENT_ID", "INTEGER" , IsPrimary=true)]
		public int PAYMENTID { get; set; }

		[FieldData("PRODUCT_ID", "TEXT")]
		public string PRODUCTID { get; set; }

		[FieldData("PAY", "INTEGER")]
		public int PAY { get; set; }

		[FieldData("RECEIPT_ID", "TEXT")]
		public string RECEIPTID { get; set; }

		[FieldData("IOS_RECEIPT", "TEXT")]
		public string IOSRECEIPT { get; set; }

		[FieldData("ANDROID_SIGNED_DATA", "TEXT")]
		public string ANDROIDSIGNEDDATA { get; set; }

		[FieldData("ANDROID_SIGNATURE", "TEXT")]
		public string ANDROIDSIGNATURE { get; set; }

		public override string ToString()
		{
			// The trailing comma after the last entry is legal in a C# array initializer and adds
			// no empty element, so string.Join produces no stray comma before the closing brace.
			var jsons = new[]
			{		
							"\"PAYMENT_ID\":" + JsonExtensions.ToJson(PAYMENTID),
							"\"PRODUCT_ID\":" + JsonExtensions.ToJson(PRODUCTID),
							"\"PAY\":" + JsonExtensions.ToJson(PAY),
							"\"RECEIPT_ID\":" + JsonExtensions.ToJson(RECEIPTID),
							"\"IOS_RECEIPT\":" + JsonExtensions.ToJson(IOSRECEIPT),
							"\"ANDROID_SIGNED_DATA\":" + JsonExtensions.ToJson(ANDROIDSIGNEDDATA),
							"\"ANDROID_SIGNATURE\":" + JsonExtensions.ToJson(ANDROIDSIGNATURE),
			};
			return "{" + string.Join(",", jsons) + "}";
		}

		public static L_PAYMENT Parse(string json)
		{
			// Malformed JSON makes JsonMapper.ToObject throw before Create runs.
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (L_PAYMENT)null);
		}

		public static List<L_PAYMENT> ParseList(string json)
		{
			return JsonExtensions.Create((JsonData)JsonMapper.ToObject(json), (List<L_PAYMENT>)null);
		}
		
	}
}
