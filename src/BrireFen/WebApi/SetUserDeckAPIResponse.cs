/*
 * Holds the deck list, deck status list, an integer STATUS and a result block. Parse builds it
 * from JSON text via JsonData and JsonExtensions.Create, and ToString writes the four keys back.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class SetUserDeckAPIResponse {
		public U_DECK[] UDECK { get; set; }
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }
		public int STATUS { get; set; }
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Keys are literal strings with underscores, so they stay fixed even if properties are
		/// renamed, and a new property needs its own line here.
		/// </summary>
		public override string ToString() {
			string[] objects = {
				"\"U_DECK\":" + UDECK.ToJson(),
				"\"U_DECK_STATUS\":" + UDECKSTATUS.ToJson(),
				"\"STATUS\":" + STATUS.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static SetUserDeckAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static SetUserDeckAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (SetUserDeckAPIResponse)null);
		}

		public static SetUserDeckAPIResponse Parse(object[] objectData) {
			return new SetUserDeckAPIResponse {
				UDECK = ((SetUserDeckAPIResponse)objectData[0]).UDECK,
				UDECKSTATUS = ((SetUserDeckAPIResponse)objectData[0]).UDECKSTATUS,
				STATUS = ((SetUserDeckAPIResponse)objectData[0]).STATUS,
				RESULT = ((SetUserDeckAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
