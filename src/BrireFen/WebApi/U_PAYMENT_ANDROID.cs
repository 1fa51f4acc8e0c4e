/*
 * Holds one row of the U_PAYMENT_ANDROID table and converts it to and from JSON. The row carries
 * payment and product ids, PAY and PAY_VALUE amounts, and dates. ToString writes an object keyed
 * by the FieldData column names. Parse and ParseList use LitJson's JsonMapper and
 * JsonExtensions.Create to build one row or many.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_PAYMENT_ANDROID」の構造と同様です。
	/// </summary>
	[Table("U_PAYMENT_ANDROID")]
	public class U_PAYMENT_ANDROID {

		/// <summary>
		/// The six int properties get -1. PAYMENTID, PRODUCTID and the two dates stay null.
		/// </summary>
		public U_PAYMENT_ANDROID() {
			ID = -1;
			USERID = -1;
			UUID = -1;
			PAY = -1;
			PAYVALUE = -1;
			ENABLE = -1;
		}

		/// <summary>
		/// Ten arguments in column order. uUID is an int here, so string ids cannot be passed.
		/// </summary>
		public U_PAYMENT_ANDROID(int iD, int uSERID, int uUID, string pAYMENTID, string pRODUCTID, int pAY, int pAYVALUE, int eNABLE, string iNSDATE, string uPDDATE) {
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
		/// UUID is an INTEGER column here. U_PAYMENT_IOS stores it as TEXT, so code that moves
		/// values between the two classes must convert it.
		/// </summary>
		[FieldData("UUID","INTEGER")]public int UUID { get; set; }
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
			// Ten entries joined give nine commas. Keys are kept in step with the columns by hand.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_PAYMENT_ANDROID Parse(string json) {
			// The typed null only selects the target type for Create.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_PAYMENT_ANDROID)null);
		}

		public static List<U_PAYMENT_ANDROID> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_PAYMENT_ANDROID>)null);
		}
	}
}
