/*
 * Holds two Boolean flags, EXISTNEWVERSION and ISINITDATA, plus a RESULT. It converts them between
 * JSON and an object through LitJson parsing, JsonExtensions.Create and a hand-built ToString.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class StartAppAPIResponse {
		public StartAppAPIResponse() {}
		public Boolean EXISTNEWVERSION { get; set; }
		public Boolean ISINITDATA { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// The output keys split the flag names into words: EXIST_NEW_VERSION and IS_INIT_DATA.
			var parms = new [] {
				"\"EXIST_NEW_VERSION\":" + JsonExtensions.ToJson(this.EXISTNEWVERSION),
				"\"IS_INIT_DATA\":" + JsonExtensions.ToJson(this.ISINITDATA),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static StartAppAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static StartAppAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<StartAppAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Both flags are copied as values, so changing them on the result leaves objectData[0]
		/// unchanged.
		/// </summary>
		public static StartAppAPIResponse Parse(object[] objectData) {
			return new StartAppAPIResponse {
				EXISTNEWVERSION = ((StartAppAPIResponse)objectData[0]).EXISTNEWVERSION,
				ISINITDATA = ((StartAppAPIResponse)objectData[0]).ISINITDATA,
				RESULT = ((StartAppAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
