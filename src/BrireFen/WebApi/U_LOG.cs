/*
 * Holds one row of the U_LOG table, pairing an API string with a message. It converts the row to
 * and from JSON. ToString writes the columns by hand under their FieldData names. Parse and
 * ParseList go through LitJson and JsonExtensions.Create.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_LOG」の構造と同様です。
	/// </summary>
	[Table("U_LOG")]
	public class U_LOG {

		/// <summary>
		/// Only ID, USERID and ENABLE get -1. API, MESSAGE and both dates stay null.
		/// </summary>
		public U_LOG() {
			ID = -1;
			USERID = -1;
			ENABLE = -1;
		}

		/// <summary>
		/// API and MESSAGE sit between USERID and ENABLE, so argument order matters.
		/// </summary>
		public U_LOG(int iD, int uSERID, string aPI, string mESSAGE, int eNABLE, string iNSDATE, string uPDDATE) {
			ID = iD;
			USERID = uSERID;
			API = aPI;
			MESSAGE = mESSAGE;
			ENABLE = eNABLE;
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
		}

		[FieldData("ID","INTEGER",IsPrimary=true)]public int ID { get; set; }
		[FieldData("USER_ID","INTEGER",IsPrimary=true)]public int USERID { get; set; }
		[FieldData("API","TEXT")]public string API { get; set; }
		[FieldData("MESSAGE","TEXT")]public string MESSAGE { get; set; }
		[FieldData("ENABLE","INTEGER")]public int ENABLE { get; set; }
		[FieldData("INS_DATE","TEXT")]public string INSDATE { get; set; }
		[FieldData("UPD_DATE","TEXT")]public string UPDDATE { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"ID\":" + this.ID.ToJson(),
				"\"USER_ID\":" + this.USERID.ToJson(),
				"\"API\":" + this.API.ToJson(),
				"\"MESSAGE\":" + this.MESSAGE.ToJson(),
				"\"ENABLE\":" + this.ENABLE.ToJson(),
				"\"INS_DATE\":" + this.INSDATE.ToJson(),
				"\"UPD_DATE\":" + this.UPDDATE.ToJson()
			};
			// Seven entries joined give six commas. A null API or MESSAGE is still passed to
			// ToJson.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_LOG Parse(string json) {
			// The typed null selects U_LOG as the type Create builds.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_LOG)null);
		}

		public static List<U_LOG> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_LOG>)null);
		}
	}
}
