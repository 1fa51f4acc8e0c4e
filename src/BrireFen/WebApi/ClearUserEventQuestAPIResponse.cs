/*
 * Holds the contents of one JSON reply: user status, lists of books, cards, avatar data and
 * temporary result items, an event with its detail rows, three integer counters and a result
 * block. Parse(string) turns text into JsonData with JsonMapper.ToObject and passes it to
 * Parse(JsonData), which builds the object through JsonExtensions.Create. ToString goes the other
 * way and joins fifteen key/value pieces into one JSON object, while Parse(object[]) makes a
 * shallow copy of an instance that is already built.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class ClearUserEventQuestAPIResponse {
		public U_STATUS USTATUS { get; set; }
		public L_BOOK[] LBOOK { get; set; }
		public L_CARD[] LCARD { get; set; }
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public L_TEMP_RESULT_ITEM[] LTEMPRESULTITEM { get; set; }
		public U_EVENT UEVENT { get; set; }
		public U_EVENT_DETAIL[] UEVENTDETAIL { get; set; }
		public int YELLPOINT { get; set; }
		public U_TUTORIAL[] UTUTORIAL { get; set; }
		public int ITEMSTATUS { get; set; }
		public int EXTRASTATUS { get; set; }
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Each key is written by hand with underscores that the property names lack. A property
		/// added to the class stays out of the output until it also gets a line here and one in
		/// Parse(object[]).
		/// </summary>
		public override string ToString() {
			string[] objects = {
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"L_BOOK\":" + LBOOK.ToJson(),
				"\"L_CARD\":" + LCARD.ToJson(),
				"\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
				"\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
				"\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
				"\"L_USER_AVATAR_MATERIAL\":" + LUSERAVATARMATERIAL.ToJson(),
				"\"L_TEMP_RESULT_ITEM\":" + LTEMPRESULTITEM.ToJson(),
				"\"U_EVENT\":" + UEVENT.ToJson(),
				"\"U_EVENT_DETAIL\":" + UEVENTDETAIL.ToJson(),
				"\"YELL_POINT\":" + YELLPOINT.ToJson(),
				"\"U_TUTORIAL\":" + UTUTORIAL.ToJson(),
				"\"ITEM_STATUS\":" + ITEMSTATUS.ToJson(),
				"\"EXTRA_STATUS\":" + EXTRASTATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			// The pieces are joined in array order, so the key order in the output follows this
			// list and no separate sort takes place.
			return "{" + string.Join(",", objects) + "}";
		}

		public static ClearUserEventQuestAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static ClearUserEventQuestAPIResponse Parse(JsonData jsonData) {
			// The null is cast only so the argument has this class as its static type; it carries
			// no object.
			return JsonExtensions.Create(jsonData, (ClearUserEventQuestAPIResponse)null);
		}

		/// <summary>
		/// Only the first element is read. An empty array, a null element or an element of another
		/// type throws, and no instance is returned.
		/// </summary>
		public static ClearUserEventQuestAPIResponse Parse(object[] objectData) {
			return new ClearUserEventQuestAPIResponse {
				USTATUS = ((ClearUserEventQuestAPIResponse)objectData[0]).USTATUS,
				LBOOK = ((ClearUserEventQuestAPIResponse)objectData[0]).LBOOK,
				LCARD = ((ClearUserEventQuestAPIResponse)objectData[0]).LCARD,
				LUSERAVATAR = ((ClearUserEventQuestAPIResponse)objectData[0]).LUSERAVATAR,
				LUSERAVATARITEM = ((ClearUserEventQuestAPIResponse)objectData[0]).LUSERAVATARITEM,
				LUSERAVATARBOOK = ((ClearUserEventQuestAPIResponse)objectData[0]).LUSERAVATARBOOK,
				LUSERAVATARMATERIAL = ((ClearUserEventQuestAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
				LTEMPRESULTITEM = ((ClearUserEventQuestAPIResponse)objectData[0]).LTEMPRESULTITEM,
				UEVENT = ((ClearUserEventQuestAPIResponse)objectData[0]).UEVENT,
				UEVENTDETAIL = ((ClearUserEventQuestAPIResponse)objectData[0]).UEVENTDETAIL,
				YELLPOINT = ((ClearUserEventQuestAPIResponse)objectData[0]).YELLPOINT,
				UTUTORIAL = ((ClearUserEventQuestAPIResponse)objectData[0]).UTUTORIAL,
				ITEMSTATUS = ((ClearUserEventQuestAPIResponse)objectData[0]).ITEMSTATUS,
				EXTRASTATUS = ((ClearUserEventQuestAPIResponse)objectData[0]).EXTRASTATUS,
				RESULT = ((ClearUserEventQuestAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
