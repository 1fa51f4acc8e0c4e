/*
 * Holds the reply to user creation: status, a quest with detail rows, avatar data, book and card
 * lists, deck and deck status lists, and a result block. Parse goes from text through JsonData to
 * JsonExtensions.Create, and ToString writes the eleven keys back as one JSON object.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class CreateUserAPIResponse {
		public U_STATUS USTATUS { get; set; }
		public U_QUEST UQUEST { get; set; }
		public U_QUEST_DETAIL[] UQUESTDETAIL { get; set; }
		/// <summary>
		/// This is a single avatar object, not an array as in the quest clear replies, so the
		/// L_USER_AVATAR key holds one value.
		/// </summary>
		public L_USER_AVATAR LUSERAVATAR { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_BOOK[] LBOOK { get; set; }
		public L_CARD[] LCARD { get; set; }
		public U_DECK[] UDECK { get; set; }
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"U_QUEST\":" + UQUEST.ToJson(),
				"\"U_QUEST_DETAIL\":" + UQUESTDETAIL.ToJson(),
				"\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
				"\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
				"\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
				"\"L_BOOK\":" + LBOOK.ToJson(),
				"\"L_CARD\":" + LCARD.ToJson(),
				"\"U_DECK\":" + UDECK.ToJson(),
				"\"U_DECK_STATUS\":" + UDECKSTATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static CreateUserAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static CreateUserAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (CreateUserAPIResponse)null);
		}

		/// <summary>
		/// Reads only objectData[0] and copies each property by reference into a new instance. An
		/// empty array or a wrong-typed first element throws.
		/// </summary>
		public static CreateUserAPIResponse Parse(object[] objectData) {
			return new CreateUserAPIResponse {
				USTATUS = ((CreateUserAPIResponse)objectData[0]).USTATUS,
				UQUEST = ((CreateUserAPIResponse)objectData[0]).UQUEST,
				UQUESTDETAIL = ((CreateUserAPIResponse)objectData[0]).UQUESTDETAIL,
				LUSERAVATAR = ((CreateUserAPIResponse)objectData[0]).LUSERAVATAR,
				LUSERAVATARBOOK = ((CreateUserAPIResponse)objectData[0]).LUSERAVATARBOOK,
				LUSERAVATARITEM = ((CreateUserAPIResponse)objectData[0]).LUSERAVATARITEM,
				LBOOK = ((CreateUserAPIResponse)objectData[0]).LBOOK,
				LCARD = ((CreateUserAPIResponse)objectData[0]).LCARD,
				UDECK = ((CreateUserAPIResponse)objectData[0]).UDECK,
				UDECKSTATUS = ((CreateUserAPIResponse)objectData[0]).UDECKSTATUS,
				RESULT = ((CreateUserAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
