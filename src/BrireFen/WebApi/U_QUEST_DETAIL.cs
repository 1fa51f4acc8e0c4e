/*
 * Holds one row of the U_QUEST_DETAIL table: the U_QUEST key of area, stage and quest plus four
 * counts. It converts the row to and from JSON. ToString writes an object keyed by FieldData
 * column names. Parse and ParseList go through LitJson and JsonExtensions.Create.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_QUEST_DETAIL」の構造と同様です。
	/// </summary>
	[Table("U_QUEST_DETAIL")]
	public class U_QUEST_DETAIL {

		/// <summary>
		/// All seven ints start at -1, so a real zero count can be told apart from an unset one.
		/// </summary>
		public U_QUEST_DETAIL() {
			AREAID = -1;
			STAGEID = -1;
			QUESTID = -1;
			CHALLENGECOUNT = -1;
			CLEARCOUNT = -1;
			NOTECOUNT = -1;
			TREASURECOUNT = -1;
		}

		/// <summary>
		/// Arguments are seven ints in column order. Swapping two still compiles.
		/// </summary>
		public U_QUEST_DETAIL(int aREAID, int sTAGEID, int qUESTID, int cHALLENGECOUNT, int cLEARCOUNT, int nOTECOUNT, int tREASURECOUNT) {
			AREAID = aREAID;
			STAGEID = sTAGEID;
			QUESTID = qUESTID;
			CHALLENGECOUNT = cHALLENGECOUNT;
			CLEARCOUNT = cLEARCOUNT;
			NOTECOUNT = nOTECOUNT;
			TREASURECOUNT = tREASURECOUNT;
		}

		[FieldData("AREA_ID","INTEGER",IsPrimary=true)]public int AREAID { get; set; }
		[FieldData("STAGE_ID","INTEGER",IsPrimary=true)]public int STAGEID { get; set; }
		[FieldData("QUEST_ID","INTEGER",IsPrimary=true)]public int QUESTID { get; set; }
		[FieldData("CHALLENGE_COUNT","INTEGER")]public int CHALLENGECOUNT { get; set; }
		[FieldData("CLEAR_COUNT","INTEGER")]public int CLEARCOUNT { get; set; }
		[FieldData("NOTE_COUNT","INTEGER")]public int NOTECOUNT { get; set; }
		[FieldData("TREASURE_COUNT","INTEGER")]public int TREASURECOUNT { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"AREA_ID\":" + this.AREAID.ToJson(),
				"\"STAGE_ID\":" + this.STAGEID.ToJson(),
				"\"QUEST_ID\":" + this.QUESTID.ToJson(),
				"\"CHALLENGE_COUNT\":" + this.CHALLENGECOUNT.ToJson(),
				"\"CLEAR_COUNT\":" + this.CLEARCOUNT.ToJson(),
				"\"NOTE_COUNT\":" + this.NOTECOUNT.ToJson(),
				"\"TREASURE_COUNT\":" + this.TREASURECOUNT.ToJson()
			};
			// Seven entries joined give six commas. The keys must be edited by hand if the columns
			// change.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_QUEST_DETAIL Parse(string json) {
			// The typed null only selects U_QUEST_DETAIL as the type Create builds.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_QUEST_DETAIL)null);
		}

		public static List<U_QUEST_DETAIL> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_QUEST_DETAIL>)null);
		}
	}
}
