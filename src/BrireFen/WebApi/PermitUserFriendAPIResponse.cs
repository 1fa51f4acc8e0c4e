/*
 * Holds user status, a friend list, an integer STATUS and a result block. Parse goes from JSON
 * text through JsonData to JsonExtensions.Create, and ToString writes the four keys back in this
 * order.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class PermitUserFriendAPIResponse {
		public U_STATUS USTATUS { get; set; }
		public L_FRIEND[] LFRIEND { get; set; }
		/// <summary>
		/// As an int, this property has no null state, so it reads as 0 until something sets it.
		/// </summary>
		public int STATUS { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"L_FRIEND\":" + LFRIEND.ToJson(),
				"\"STATUS\":" + STATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static PermitUserFriendAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static PermitUserFriendAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (PermitUserFriendAPIResponse)null);
		}

		/// <summary>
		/// Reads only objectData[0]; STATUS is copied by value while the status, friend list and
		/// result are shared references.
		/// </summary>
		public static PermitUserFriendAPIResponse Parse(object[] objectData) {
			return new PermitUserFriendAPIResponse {
				USTATUS = ((PermitUserFriendAPIResponse)objectData[0]).USTATUS,
				LFRIEND = ((PermitUserFriendAPIResponse)objectData[0]).LFRIEND,
				STATUS = ((PermitUserFriendAPIResponse)objectData[0]).STATUS,
				RESULT = ((PermitUserFriendAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
