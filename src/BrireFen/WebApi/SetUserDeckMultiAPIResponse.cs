/*
 * Has the same four members as SetUserDeckAPIResponse: decks, deck status, an integer STATUS and a
 * result block. Parse reads them from JSON text or JsonData, and ToString writes them back under
 * the same keys.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class SetUserDeckMultiAPIResponse {
		public U_DECK[] UDECK { get; set; }
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }
		public int STATUS { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"U_DECK\":" + UDECK.ToJson(),
				"\"U_DECK_STATUS\":" + UDECKSTATUS.ToJson(),
				"\"STATUS\":" + STATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static SetUserDeckMultiAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static SetUserDeckMultiAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (SetUserDeckMultiAPIResponse)null);
		}

		/// <summary>
		/// Copies objectData[0] member by member into a new instance. Arrays and the result object
		/// are shared, STATUS is copied by value, and an empty or wrong-typed input throws.
		/// </summary>
		public static SetUserDeckMultiAPIResponse Parse(object[] objectData) {
			return new SetUserDeckMultiAPIResponse {
				UDECK = ((SetUserDeckMultiAPIResponse)objectData[0]).UDECK,
				UDECKSTATUS = ((SetUserDeckMultiAPIResponse)objectData[0]).UDECKSTATUS,
				STATUS = ((SetUserDeckMultiAPIResponse)objectData[0]).STATUS,
				RESULT = ((SetUserDeckMultiAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
