/*
 * Holds the deck list, deck status list and result block of one server reply. The Parse overloads
 * read it from JSON text or parsed JsonData, and ToString writes it back out as a JSON object.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class AutoUserDeckAPIResponse {
		public U_DECK[] UDECK { get; set; }
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"U_DECK\":" + UDECK.ToJson(),
				"\"U_DECK_STATUS\":" + UDECKSTATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static AutoUserDeckAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static AutoUserDeckAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (AutoUserDeckAPIResponse)null);
		}

		/// <summary>
		/// Reads only objectData[0] and copies its three properties into a new instance, so both
		/// arrays stay shared with the source and are not cloned.
		/// </summary>
		public static AutoUserDeckAPIResponse Parse(object[] objectData) {
			return new AutoUserDeckAPIResponse {
				UDECK = ((AutoUserDeckAPIResponse)objectData[0]).UDECK,
				UDECKSTATUS = ((AutoUserDeckAPIResponse)objectData[0]).UDECKSTATUS,
				RESULT = ((AutoUserDeckAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
