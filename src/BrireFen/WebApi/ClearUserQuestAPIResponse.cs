/*
 * Holds a quest clear reply: user status, lists of books, cards, avatar data and temporary result
 * items, a quest with its detail rows, two integer counters, tutorial rows and a result block.
 * JSON text goes through JsonMapper.ToObject into Parse(JsonData) and then JsonExtensions.Create,
 * and ToString writes the fourteen keys back in the order listed there.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class ClearUserQuestAPIResponse {
		public U_STATUS USTATUS { get; set; }
		public L_BOOK[] LBOOK { get; set; }
		public L_CARD[] LCARD { get; set; }
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public L_TEMP_RESULT_ITEM[] LTEMPRESULTITEM { get; set; }
		public U_QUEST UQUEST { get; set; }
		public U_QUEST_DETAIL[] UQUESTDETAIL { get; set; }
		public int YELLPOINT { get; set; }
		public U_TUTORIAL[] UTUTORIAL { get; set; }
		public int ITEMSTATUS { get; set; }
		public RESULT RESULT { get; set; }

		/// <summary>
		/// The underscored key names are literals separate from the property names, so a renamed
		/// property keeps its old key here, and a new property needs a line here as well as in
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
				"\"U_QUEST\":" + UQUEST.ToJson(),
				"\"U_QUEST_DETAIL\":" + UQUESTDETAIL.ToJson(),
				"\"YELL_POINT\":" + YELLPOINT.ToJson(),
				"\"U_TUTORIAL\":" + UTUTORIAL.ToJson(),
				"\"ITEM_STATUS\":" + ITEMSTATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static ClearUserQuestAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static ClearUserQuestAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (ClearUserQuestAPIResponse)null);
		}

		/// <summary>
		/// Copies every property of objectData[0] into a fresh instance; arrays and nested objects
		/// are the same references as in the source. Other elements of objectData are ignored, and
		/// an empty array or wrong-typed element throws.
		/// </summary>
		public static ClearUserQuestAPIResponse Parse(object[] objectData) {
			return new ClearUserQuestAPIResponse {
				USTATUS = ((ClearUserQuestAPIResponse)objectData[0]).USTATUS,
				LBOOK = ((ClearUserQuestAPIResponse)objectData[0]).LBOOK,
				LCARD = ((ClearUserQuestAPIResponse)objectData[0]).LCARD,
				LUSERAVATAR = ((ClearUserQuestAPIResponse)objectData[0]).LUSERAVATAR,
				LUSERAVATARITEM = ((ClearUserQuestAPIResponse)objectData[0]).LUSERAVATARITEM,
				LUSERAVATARBOOK = ((ClearUserQuestAPIResponse)objectData[0]).LUSERAVATARBOOK,
				LUSERAVATARMATERIAL = ((ClearUserQuestAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
				LTEMPRESULTITEM = ((ClearUserQuestAPIResponse)objectData[0]).LTEMPRESULTITEM,
				UQUEST = ((ClearUserQuestAPIResponse)objectData[0]).UQUEST,
				UQUESTDETAIL = ((ClearUserQuestAPIResponse)objectData[0]).UQUESTDETAIL,
				YELLPOINT = ((ClearUserQuestAPIResponse)objectData[0]).YELLPOINT,
				UTUTORIAL = ((ClearUserQuestAPIResponse)objectData[0]).UTUTORIAL,
				ITEMSTATUS = ((ClearUserQuestAPIResponse)objectData[0]).ITEMSTATUS,
				RESULT = ((ClearUserQuestAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
