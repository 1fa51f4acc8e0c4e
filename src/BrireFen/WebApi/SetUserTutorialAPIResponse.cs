/*
 * Moves a user id, a U_TUTORIAL array and a RESULT between JSON and objects. Parse(string) parses
 * text with LitJson's JsonMapper.ToObject and passes the JsonData to JsonExtensions.Create.
 * ToString joins key/value fragments into one JSON object.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class SetUserTutorialAPIResponse {
		public SetUserTutorialAPIResponse() {}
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
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static SetUserTutorialAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetUserTutorialAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<SetUserTutorialAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// The U_TUTORIAL array is shared with objectData[0], so edits to its elements show through
		/// both objects.
		/// </summary>
		public static SetUserTutorialAPIResponse Parse(object[] objectData) {
			return new SetUserTutorialAPIResponse {
				USERID = ((SetUserTutorialAPIResponse)objectData[0]).USERID,
				UTUTORIAL = ((SetUserTutorialAPIResponse)objectData[0]).UTUTORIAL,
				RESULT = ((SetUserTutorialAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
