/*
 * Holds user status and a result block. Parse builds it from JSON text or JsonData, and ToString
 * writes both back.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class GetUserInfoAPIResponse {
		public U_STATUS USTATUS { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static GetUserInfoAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GetUserInfoAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetUserInfoAPIResponse)null);
		}

		/// <summary>
		/// Copies both references from objectData[0]; the status object is shared, not duplicated.
		/// </summary>
		public static GetUserInfoAPIResponse Parse(object[] objectData) {
			return new GetUserInfoAPIResponse {
				USTATUS = ((GetUserInfoAPIResponse)objectData[0]).USTATUS,
				RESULT = ((GetUserInfoAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
