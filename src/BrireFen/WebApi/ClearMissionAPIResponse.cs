/*
 * Converts a response of a mission id, an integer clear value, a move URL and a RESULT between
 * JSON and an object. JSON text is first parsed by LitJson into JsonData, and
 * JsonExtensions.Create then builds the instance. ToString reverses this.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class ClearMissionAPIResponse {
		public ClearMissionAPIResponse() {}
		public int MISSIONID { get; set; }
		public int ISCLEAR { get; set; }
		public string MOVEURL { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// ISCLEAR is an int rather than a Boolean, so its IS_CLEAR key holds whatever ToJson
			// produces for a number.
			var parms = new [] {
				"\"MISSION_ID\":" + JsonExtensions.ToJson(this.MISSIONID),
				"\"IS_CLEAR\":" + JsonExtensions.ToJson(this.ISCLEAR),
				"\"MOVE_URL\":" + JsonExtensions.ToJson(this.MOVEURL),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static ClearMissionAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static ClearMissionAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<ClearMissionAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Builds a new instance from the properties of objectData[0]. Any further elements are
		/// ignored.
		/// </summary>
		public static ClearMissionAPIResponse Parse(object[] objectData) {
			return new ClearMissionAPIResponse {
				MISSIONID = ((ClearMissionAPIResponse)objectData[0]).MISSIONID,
				ISCLEAR = ((ClearMissionAPIResponse)objectData[0]).ISCLEAR,
				MOVEURL = ((ClearMissionAPIResponse)objectData[0]).MOVEURL,
				RESULT = ((ClearMissionAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
