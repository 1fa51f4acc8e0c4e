/*
 * Holds user status, a friend list and a result block, with the same shape as the friend list
 * reply. Parse builds it from JSON text or JsonData, and ToString writes the three keys back.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class RefuseUserFriendAPIResponse {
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

		public static RefuseUserFriendAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static RefuseUserFriendAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (RefuseUserFriendAPIResponse)null);
		}

		/// <summary>
		/// Only objectData[0] is read and cast. An empty array, a null element or another type
		/// throws before anything is returned.
		/// </summary>
		public static RefuseUserFriendAPIResponse Parse(object[] objectData) {
			return new RefuseUserFriendAPIResponse {
				USTATUS = ((RefuseUserFriendAPIResponse)objectData[0]).USTATUS,
				LFRIEND = ((RefuseUserFriendAPIResponse)objectData[0]).LFRIEND,
				RESULT = ((RefuseUserFriendAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
