/*
 * Maps a response holding a user id, a U_TUTORIAL array and a RESULT to and from JSON.
 * Parse(string) parses text with LitJson and hands the JsonData to JsonExtensions.Create. ToString
 * builds the JSON object back field by field.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class ChangeUserTutorialAPIResponse {
		public ChangeUserTutorialAPIResponse() {}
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
			// With three fragments this yields {"USER_ID":…,"U_TUTORIAL":…,"RESULT":…}, with one
			// comma between each pair.
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static ChangeUserTutorialAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static ChangeUserTutorialAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<ChangeUserTutorialAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// A null or empty objectData throws before any field is copied.
		/// </summary>
		public static ChangeUserTutorialAPIResponse Parse(object[] objectData) {
			return new ChangeUserTutorialAPIResponse {
				USERID = ((ChangeUserTutorialAPIResponse)objectData[0]).USERID,
				UTUTORIAL = ((ChangeUserTutorialAPIResponse)objectData[0]).UTUTORIAL,
				RESULT = ((ChangeUserTutorialAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
