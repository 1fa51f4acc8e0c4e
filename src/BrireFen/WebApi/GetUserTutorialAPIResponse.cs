/*
 * Reads and writes a response with a user id, a U_TUTORIAL array and a RESULT. Parse(string) turns
 * text into JsonData with LitJson, then Parse(JsonData) builds the object through
 * JsonExtensions.Create. ToString produces JSON again.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class GetUserTutorialAPIResponse {
		public GetUserTutorialAPIResponse() {}
		public int USERID { get; set; }
		public U_TUTORIAL[] UTUTORIAL { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			var parms = new [] {
				"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
				"\"U_TUTORIAL\":" + JsonExtensions.ToJson(this.UTUTORIAL),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			// String.Join puts commas only between fragments, so no comma follows the last member.
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static GetUserTutorialAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetUserTutorialAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<GetUserTutorialAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// A null first element throws NullReferenceException at the first property read.
		/// </summary>
		public static GetUserTutorialAPIResponse Parse(object[] objectData) {
			return new GetUserTutorialAPIResponse {
				USERID = ((GetUserTutorialAPIResponse)objectData[0]).USERID,
				UTUTORIAL = ((GetUserTutorialAPIResponse)objectData[0]).UTUTORIAL,
				RESULT = ((GetUserTutorialAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
