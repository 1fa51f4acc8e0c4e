/*
 * Holds one row of the U_ITEM_DETAIL table and converts it to and from JSON. ToString emits an
 * object keyed by the FieldData column names. Parse and ParseList send LitJson's parsed tree to
 * JsonExtensions.Create for one row or many.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_ITEM_DETAIL」の構造と同様です。
	/// </summary>
	[Table("U_ITEM_DETAIL")]
	public class U_ITEM_DETAIL {

		/// <summary>
		/// The five int properties start at -1. The two date strings stay null.
		/// </summary>
		public U_ITEM_DETAIL() {
			ID = -1;
			USERID = -1;
			ITEMID = -1;
			ITEMCHANGENUM = -1;
			ENABLE = -1;
		}

		public U_ITEM_DETAIL(int iD, int uSERID, int iTEMID, int iTEMCHANGENUM, int eNABLE, string iNSDATE, string uPDDATE) {
			ID = iD;
			USERID = uSERID;
			ITEMID = iTEMID;
			ITEMCHANGENUM = iTEMCHANGENUM;
			ENABLE = eNABLE;
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
		}

		[FieldData("ID","INTEGER",IsPrimary=true)]public int ID { get; set; }
		[FieldData("USER_ID","INTEGER",IsPrimary=true)]public int USERID { get; set; }
		[FieldData("ITEM_ID","INTEGER",IsPrimary=true)]public int ITEMID { get; set; }
		/// <summary>
		/// A single signed int holds the change, unlike U_ITEM's separate increase and decrease
		/// columns. A real change of -1 therefore looks the same as the unset default.
		/// </summary>
		[FieldData("ITEM_CHANGE_NUM","INTEGER")]public int ITEMCHANGENUM { get; set; }
		[FieldData("ENABLE","INTEGER")]public int ENABLE { get; set; }
		[FieldData("INS_DATE","TEXT")]public string INSDATE { get; set; }
		[FieldData("UPD_DATE","TEXT")]public string UPDDATE { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"ID\":" + this.ID.ToJson(),
				"\"USER_ID\":" + this.USERID.ToJson(),
				"\"ITEM_ID\":" + this.ITEMID.ToJson(),
				"\"ITEM_CHANGE_NUM\":" + this.ITEMCHANGENUM.ToJson(),
				"\"ENABLE\":" + this.ENABLE.ToJson(),
				"\"INS_DATE\":" + this.INSDATE.ToJson(),
				"\"UPD_DATE\":" + this.UPDDATE.ToJson()
			};
			// Seven entries joined give six commas. The keys are maintained by hand.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_ITEM_DETAIL Parse(string json) {
			// The null cast only fixes the target type for Create.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_ITEM_DETAIL)null);
		}

		public static List<U_ITEM_DETAIL> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_ITEM_DETAIL>)null);
		}
	}
}
