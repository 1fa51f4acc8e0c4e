/*
 * Holds one row of the U_MATERIAL table and converts it to and from JSON. ToString writes an
 * object keyed by the FieldData column names. Parse and ParseList hand LitJson's parsed tree to
 * JsonExtensions.Create for one row or a list.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_MATERIAL」の構造と同様です。
	/// </summary>
	[Table("U_MATERIAL")]
	public class U_MATERIAL {

		/// <summary>
		/// The four int properties start at -1 as an unset mark. The date strings stay null.
		/// </summary>
		public U_MATERIAL() {
			ID = -1;
			USERID = -1;
			MATERIALID = -1;
			ENABLE = -1;
		}

		public U_MATERIAL(int iD, int uSERID, int mATERIALID, int eNABLE, string iNSDATE, string uPDDATE) {
			ID = iD;
			USERID = uSERID;
			MATERIALID = mATERIALID;
			ENABLE = eNABLE;
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
		}

		[FieldData("ID","INTEGER",IsPrimary=true)]public int ID { get; set; }
		[FieldData("USER_ID","INTEGER",IsPrimary=true)]public int USERID { get; set; }
		/// <summary>
		/// ID, USER_ID and MATERIAL_ID all carry IsPrimary. The class holds no count column.
		/// </summary>
		[FieldData("MATERIAL_ID","INTEGER",IsPrimary=true)]public int MATERIALID { get; set; }
		[FieldData("ENABLE","INTEGER")]public int ENABLE { get; set; }
		[FieldData("INS_DATE","TEXT")]public string INSDATE { get; set; }
		[FieldData("UPD_DATE","TEXT")]public string UPDDATE { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"ID\":" + this.ID.ToJson(),
				"\"USER_ID\":" + this.USERID.ToJson(),
				"\"MATERIAL_ID\":" + this.MATERIALID.ToJson(),
				"\"ENABLE\":" + this.ENABLE.ToJson(),
				"\"INS_DATE\":" + this.INSDATE.ToJson(),
				"\"UPD_DATE\":" + this.UPDDATE.ToJson()
			};
			// Six entries joined give five commas. Keys must match the attributes by hand.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_MATERIAL Parse(string json) {
			// The null cast only fixes the target type for Create.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_MATERIAL)null);
		}

		public static List<U_MATERIAL> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_MATERIAL>)null);
		}
	}
}
