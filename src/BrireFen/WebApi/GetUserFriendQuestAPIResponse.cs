/*
 * Carries just a friend list and a result block, read by Parse from JSON text or JsonData and
 * written back by ToString.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class GetUserFriendQuestAPIResponse {
		public L_FRIEND[] LFRIEND { get; set; }
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Only two keys are written, L_FRIEND then RESULT, with no user status, unlike the other
		/// friend replies.
		/// </summary>
		public override string ToString() {
			string[] objects = {
				"\"L_FRIEND\":" + LFRIEND.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static GetUserFriendQuestAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GetUserFriendQuestAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetUserFriendQuestAPIResponse)null);
		}

		public static GetUserFriendQuestAPIResponse Parse(object[] objectData) {
			return new GetUserFriendQuestAPIResponse {
				LFRIEND = ((GetUserFriendQuestAPIResponse)objectData[0]).LFRIEND,
				RESULT = ((GetUserFriendQuestAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
