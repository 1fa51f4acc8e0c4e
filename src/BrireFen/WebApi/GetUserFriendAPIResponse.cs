/*
 * Holds user status, a friend list and a result block. Parse builds it from JSON via JsonData, and
 * ToString emits the three keys in this order.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class GetUserFriendAPIResponse {
		public U_STATUS USTATUS { get; set; }
		public L_FRIEND[] LFRIEND { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"L_FRIEND\":" + LFRIEND.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static GetUserFriendAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GetUserFriendAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetUserFriendAPIResponse)null);
		}

		/// <summary>
		/// Copies the three properties of objectData[0] into a new instance. An empty array or a
		/// first element of another type throws.
		/// </summary>
		public static GetUserFriendAPIResponse Parse(object[] objectData) {
			return new GetUserFriendAPIResponse {
				USTATUS = ((GetUserFriendAPIResponse)objectData[0]).USTATUS,
				LFRIEND = ((GetUserFriendAPIResponse)objectData[0]).LFRIEND,
				RESULT = ((GetUserFriendAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
