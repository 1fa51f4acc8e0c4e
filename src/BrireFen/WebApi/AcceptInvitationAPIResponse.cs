/*
 * Carries one response's success flag, message, U_STATUS, L_REWARD array and RESULT between JSON
 * and objects. Text goes through LitJson's JsonMapper.ToObject into a JsonData tree, which
 * JsonExtensions.Create turns into an instance. ToString writes the fields back out as a JSON
 * object.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class AcceptInvitationAPIResponse {
		public AcceptInvitationAPIResponse() {}
		public Boolean ISSUCCESS { get; set; }
		public string MESSAGE { get; set; }
		public U_STATUS USTATUS { get; set; }
		public L_REWARD[] LREWARD { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// Keys are written with underscores, so ISSUCCESS comes out as IS_SUCCESS. The
			// trailing comma in the initializer adds no element.
			var parms = new [] {
				"\"IS_SUCCESS\":" + JsonExtensions.ToJson(this.ISSUCCESS),
				"\"MESSAGE\":" + JsonExtensions.ToJson(this.MESSAGE),
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"L_REWARD\":" + JsonExtensions.ToJson(this.LREWARD),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static AcceptInvitationAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static AcceptInvitationAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<AcceptInvitationAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Only objectData[0] is read, and it must be this type or the cast throws. The LREWARD
		/// array is shared with the source, not copied.
		/// </summary>
		public static AcceptInvitationAPIResponse Parse(object[] objectData) {
			return new AcceptInvitationAPIResponse {
				ISSUCCESS = ((AcceptInvitationAPIResponse)objectData[0]).ISSUCCESS,
				MESSAGE = ((AcceptInvitationAPIResponse)objectData[0]).MESSAGE,
				USTATUS = ((AcceptInvitationAPIResponse)objectData[0]).USTATUS,
				LREWARD = ((AcceptInvitationAPIResponse)objectData[0]).LREWARD,
				RESULT = ((AcceptInvitationAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
