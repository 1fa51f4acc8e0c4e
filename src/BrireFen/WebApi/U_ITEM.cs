/*
 * Holds one row of the U_ITEM table and converts it to and from JSON. ToString writes a JSON
 * object whose keys are the FieldData column names. Parse and ParseList go through LitJson's
 * JsonMapper and then JsonExtensions.Create to build one instance or a list.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_ITEM」の構造と同様です。
	/// </summary>
	[Table("U_ITEM")]
	public class U_ITEM {

		/// <summary>
		/// Ints start at -1 to mark them unset. INSDATE and UPDDATE are left null by default.
		/// </summary>
		public U_ITEM() {
			ID = -1;
			USERID = -1;
			ITEMID = -1;
			ITEMINCREASENUM = -1;
			ITEMDECREASENUM = -1;
			ITEMNUM = -1;
			ENABLE = -1;
		}

		/// <summary>
		/// Arguments follow column order, with seven ints before the two date strings.
		/// </summary>
		public U_ITEM(int iD, int uSERID, int iTEMID, int iTEMINCREASENUM, int iTEMDECREASENUM, int iTEMNUM, int eNABLE, string iNSDATE, string uPDDATE) {
			ID = iD;
			USERID = uSERID;
			ITEMID = iTEMID;
			ITEMINCREASENUM = iTEMINCREASENUM;
			ITEMDECREASENUM = iTEMDECREASENUM;
			ITEMNUM = iTEMNUM;
			ENABLE = eNABLE;
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
		}

		[FieldData("ID","INTEGER",IsPrimary=true)]public int ID { get; set; }
		[FieldData("USER_ID","INTEGER",IsPrimary=true)]public int USERID { get; set; }
		[FieldData("ITEM_ID","INTEGER",IsPrimary=true)]public int ITEMID { get; set; }
		/// <summary>
		/// Increase, decrease and current count are three independent columns. Nothing in this
		/// class computes ITEM_NUM from the other two, so each is stored exactly as set.
		/// </summary>
		[FieldData("ITEM_INCREASE_NUM","INTEGER")]public int ITEMINCREASENUM { get; set; }
		[FieldData("ITEM_DECREASE_NUM","INTEGER")]public int ITEMDECREASENUM { get; set; }
		[FieldData("ITEM_NUM","INTEGER")]public int ITEMNUM { get; set; }
		[FieldData("ENABLE","INTEGER")]public int ENABLE { get; set; }
		[FieldData("INS_DATE","TEXT")]public string INSDATE { get; set; }
		[FieldData("UPD_DATE","TEXT")]public string UPDDATE { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"ID\":" + this.ID.ToJson(),
				"\"USER_ID\":" + this.USERID.ToJson(),
				"\"ITEM_ID\":" + this.ITEMID.ToJson(),
				"\"ITEM_INCREASE_NUM\":" + this.ITEMINCREASENUM.ToJson(),
				"\"ITEM_DECREASE_NUM\":" + this.ITEMDECREASENUM.ToJson(),
				"\"ITEM_NUM\":" + this.ITEMNUM.ToJson(),
				"\"ENABLE\":" + this.ENABLE.ToJson(),
				"\"INS_DATE\":" + this.INSDATE.ToJson(),
				"\"UPD_DATE\":" + this.UPDDATE.ToJson()
			};
			// Nine entries joined give eight commas. Keys are written by hand and must match the
			// column names.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_ITEM Parse(string json) {
			// The typed null only tells Create to build a U_ITEM.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_ITEM)null);
		}

		public static List<U_ITEM> ParseList(string json) {
			// Expects JSON holding many rows and returns them as a list of U_ITEM.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_ITEM>)null);
		}
	}
}
