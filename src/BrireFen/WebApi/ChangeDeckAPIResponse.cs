/*
 * Carries a main deck id and a result block. Parse turns JSON text into JsonData and then into
 * this type, and ToString writes both keys back out.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class ChangeDeckAPIResponse {
		public int MAINDECKID { get; set; }
		public RESULT RESULT { get; set; }

		/// <summary>
		/// The key MAIN_DECK_ID keeps underscores that the property name drops, so this line is the
		/// only link between the two names.
		/// </summary>
		public override string ToString() {
			string[] objects = {
				"\"MAIN_DECK_ID\":" + MAINDECKID.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static ChangeDeckAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static ChangeDeckAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (ChangeDeckAPIResponse)null);
		}

		public static ChangeDeckAPIResponse Parse(object[] objectData) {
			return new ChangeDeckAPIResponse {
				MAINDECKID = ((ChangeDeckAPIResponse)objectData[0]).MAINDECKID,
				RESULT = ((ChangeDeckAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
