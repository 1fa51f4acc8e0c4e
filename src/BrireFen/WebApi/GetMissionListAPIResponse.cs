/*
 * Pairs an L_MISSION array and an L_REWARD array with a RESULT and moves them between JSON and
 * objects. JSON text becomes JsonData through LitJson before JsonExtensions.Create builds the
 * instance.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class GetMissionListAPIResponse {
		public GetMissionListAPIResponse() {}
		public L_MISSION[] LMISSION { get; set; }
		public L_REWARD[] LREWARD { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// Both array keys keep an underscore after the L, as L_MISSION and L_REWARD, unlike
			// the property names.
			var parms = new [] {
				"\"L_MISSION\":" + JsonExtensions.ToJson(this.LMISSION),
				"\"L_REWARD\":" + JsonExtensions.ToJson(this.LREWARD),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static GetMissionListAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetMissionListAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<GetMissionListAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Needs at least one element in objectData, and the first one must be a
		/// GetMissionListAPIResponse.
		/// </summary>
		public static GetMissionListAPIResponse Parse(object[] objectData) {
			return new GetMissionListAPIResponse {
				LMISSION = ((GetMissionListAPIResponse)objectData[0]).LMISSION,
				LREWARD = ((GetMissionListAPIResponse)objectData[0]).LREWARD,
				RESULT = ((GetMissionListAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
