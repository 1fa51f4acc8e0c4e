/*
 * Holds one row of the U_QUEST table: an area, stage and quest id, all flagged IsPrimary. It
 * converts the row to and from JSON. ToString writes the three columns by hand. Parse and
 * ParseList use LitJson and JsonExtensions.Create.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_QUEST」の構造と同様です。
	/// </summary>
	[Table("U_QUEST")]
	public class U_QUEST {

		/// <summary>
		/// All three ids start at -1 to mark them unset.
		/// </summary>
		public U_QUEST() {
			AREAID = -1;
			STAGEID = -1;
			QUESTID = -1;
		}

		public U_QUEST(int aREAID, int sTAGEID, int qUESTID) {
			AREAID = aREAID;
			STAGEID = sTAGEID;
			QUESTID = qUESTID;
		}

		[FieldData("AREA_ID","INTEGER",IsPrimary=true)]public int AREAID { get; set; }
		[FieldData("STAGE_ID","INTEGER",IsPrimary=true)]public int STAGEID { get; set; }
		[FieldData("QUEST_ID","INTEGER",IsPrimary=true)]public int QUESTID { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"AREA_ID\":" + this.AREAID.ToJson(),
				"\"STAGE_ID\":" + this.STAGEID.ToJson(),
				"\"QUEST_ID\":" + this.QUESTID.ToJson()
			};
			// Three entries joined give two commas inside the braces.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_QUEST Parse(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_QUEST)null);
		}

		public static List<U_QUEST> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_QUEST>)null);
		}
	}
}
