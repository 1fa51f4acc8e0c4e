/*
 * Holds one row of the U_EVENT_DETAIL table as an object and converts it to and from JSON text.
 * ToString builds a JSON object by hand. Its keys are the column names from the FieldData
 * attributes, not the property names. Parse and ParseList read text into a LitJson JsonData tree
 * with JsonMapper.ToObject and pass it to JsonExtensions.Create, which maps it onto this type or
 * onto a list of it.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_EVENT_DETAIL」の構造と同様です。
	/// </summary>
	[Table("U_EVENT_DETAIL")]
	public class U_EVENT_DETAIL {

		/// <summary>
		/// Every property is an int. Setting -1 instead of the int default 0 marks each one as
		/// unset, so a real count of zero can still be told apart.
		/// </summary>
		public U_EVENT_DETAIL() {
			EVENTID = -1;
			EVENTQUESTID = -1;
			EVENTQUESTSUBID = -1;
			CHALLENGECOUNT = -1;
			CLEARCOUNT = -1;
			NOTECOUNT = -1;
			TREASURECOUNT = -1;
		}

		/// <summary>
		/// Arguments are taken in column order. Because all seven are ints, swapping two of them
		/// still compiles.
		/// </summary>
		public U_EVENT_DETAIL(int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int cHALLENGECOUNT, int cLEARCOUNT, int nOTECOUNT, int tREASURECOUNT) {
			EVENTID = eVENTID;
			EVENTQUESTID = eVENTQUESTID;
			EVENTQUESTSUBID = eVENTQUESTSUBID;
			CHALLENGECOUNT = cHALLENGECOUNT;
			CLEARCOUNT = cLEARCOUNT;
			NOTECOUNT = nOTECOUNT;
			TREASURECOUNT = tREASURECOUNT;
		}

		/// <summary>
		/// EVENT_ID, EVENT_QUEST_ID and EVENT_QUEST_SUB_ID carry IsPrimary. The four count columns
		/// after them do not.
		/// </summary>
		[FieldData("EVENT_ID","INTEGER",IsPrimary=true)]public int EVENTID { get; set; }
		[FieldData("EVENT_QUEST_ID","INTEGER",IsPrimary=true)]public int EVENTQUESTID { get; set; }
		[FieldData("EVENT_QUEST_SUB_ID","INTEGER",IsPrimary=true)]public int EVENTQUESTSUBID { get; set; }
		[FieldData("CHALLENGE_COUNT","INTEGER")]public int CHALLENGECOUNT { get; set; }
		[FieldData("CLEAR_COUNT","INTEGER")]public int CLEARCOUNT { get; set; }
		[FieldData("NOTE_COUNT","INTEGER")]public int NOTECOUNT { get; set; }
		[FieldData("TREASURE_COUNT","INTEGER")]public int TREASURECOUNT { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"EVENT_ID\":" + this.EVENTID.ToJson(),
				"\"EVENT_QUEST_ID\":" + this.EVENTQUESTID.ToJson(),
				"\"EVENT_QUEST_SUB_ID\":" + this.EVENTQUESTSUBID.ToJson(),
				"\"CHALLENGE_COUNT\":" + this.CHALLENGECOUNT.ToJson(),
				"\"CLEAR_COUNT\":" + this.CLEARCOUNT.ToJson(),
				"\"NOTE_COUNT\":" + this.NOTECOUNT.ToJson(),
				"\"TREASURE_COUNT\":" + this.TREASURECOUNT.ToJson()
			};
			// Seven entries joined with commas give six separators inside the braces. Keys are
			// typed by hand, so a renamed or added column must also be changed in the array above.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_EVENT_DETAIL Parse(string json) {
			// The null cast only fixes at compile time which type Create builds. It carries no
			// data.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_EVENT_DETAIL)null);
		}

		public static List<U_EVENT_DETAIL> ParseList(string json) {
			// The same typed-null pattern as in Parse selects the list form, so the JSON is
			// expected to hold many rows instead of one object.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_EVENT_DETAIL>)null);
		}
	}
}
