/*
 * Holds one row of the U_PAYMENT_IOS table and converts it to and from JSON. It has the same
 * columns as U_PAYMENT_ANDROID except that UUID is text. ToString writes the columns by hand under
 * their FieldData names. Parse and ParseList go through LitJson and JsonExtensions.Create.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_PAYMENT_IOS」の構造と同様です。
	/// </summary>
	[Table("U_PAYMENT_IOS")]
	public class U_PAYMENT_IOS {

		/// <summary>
		/// Only the five ints get -1. UUID is a string here, so it stays null along with PAYMENTID,
		/// PRODUCTID and the dates.
		/// </summary>
		public U_PAYMENT_IOS() {
			ID = -1;
			USERID = -1;
			PAY = -1;
			PAYVALUE = -1;
			ENABLE = -1;
		}

		public U_PAYMENT_IOS(int iD, int uSERID, string uUID, string pAYMENTID, string pRODUCTID, int pAY, int pAYVALUE, int eNABLE, string iNSDATE, string uPDDATE) {
			ID = iD;
			USERID = uSERID;
			UUID = uUID;
			PAYMENTID = pAYMENTID;
			PRODUCTID = pRODUCTID;
			PAY = pAY;
			PAYVALUE = pAYVALUE;
			ENABLE = eNABLE;
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
		}

		[FieldData("ID","INTEGER",IsPrimary=true)]public int ID { get; set; }
		[FieldData("USER_ID","INTEGER",IsPrimary=true)]public int USERID { get; set; }
		/// <summary>
		/// UUID is TEXT in this table, so ToJson is called on a string and may be null.
		/// </summary>
		[FieldData("UUID","TEXT")]public string UUID { get; set; }
		[FieldData("PAYMENT_ID","TEXT")]public string PAYMENTID { get; set; }
		[FieldData("PRODUCT_ID","TEXT")]public string PRODUCTID { get; set; }
		[FieldData("PAY","INTEGER")]public int PAY { get; set; }
		[FieldData("PAY_VALUE","INTEGER")]public int PAYVALUE { get; set; }
		[FieldData("ENABLE","INTEGER")]public int ENABLE { get; set; }
		[FieldData("INS_DATE","TEXT")]public string INSDATE { get; set; }
		[FieldData("UPD_DATE","TEXT")]public string UPDDATE { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"ID\":" + this.ID.ToJson(),
				"\"USER_ID\":" + this.USERID.ToJson(),
				"\"UUID\":" + this.UUID.ToJson(),
				"\"PAYMENT_ID\":" + this.PAYMENTID.ToJson(),
				"\"PRODUCT_ID\":" + this.PRODUCTID.ToJson(),
				"\"PAY\":" + this.PAY.ToJson(),
				"\"PAY_VALUE\":" + this.PAYVALUE.ToJson(),
				"\"ENABLE\":" + this.ENABLE.ToJson(),
				"\"INS_DATE\":" + this.INSDATE.ToJson(),
				"\"UPD_DATE\":" + this.UPDDATE.ToJson()
			};
			// Ten entries joined give nine commas. The order matches the property declarations.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_PAYMENT_IOS Parse(string json) {
			// The null cast only fixes which type Create builds.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_PAYMENT_IOS)null);
		}

		public static List<U_PAYMENT_IOS> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_PAYMENT_IOS>)null);
		}
	}
}
