/*
 * Holds a user id, a U_STATUS, an error code and a RESULT, and converts them between JSON and an
 * object. JSON text is parsed by LitJson and then mapped by JsonExtensions.Create. ToString writes
 * each field under an underscored key.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class SetUserNameAPIResponse {
		public SetUserNameAPIResponse() {}
		public int USERID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			var parms = new [] {
				"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"ERR_CODE\":" + JsonExtensions.ToJson(this.ERRCODE),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			// Four fragments give {"USER_ID":…,"U_STATUS":…,"ERR_CODE":…,"RESULT":…}.
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static SetUserNameAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetUserNameAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<SetUserNameAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Only objectData[0] is read, so an empty array throws IndexOutOfRangeException. USERID
		/// and ERRCODE are ints and are copied by value.
		/// </summary>
		public static SetUserNameAPIResponse Parse(object[] objectData) {
			return new SetUserNameAPIResponse {
				USERID = ((SetUserNameAPIResponse)objectData[0]).USERID,
				USTATUS = ((SetUserNameAPIResponse)objectData[0]).USTATUS,
				ERRCODE = ((SetUserNameAPIResponse)objectData[0]).ERRCODE,
				RESULT = ((SetUserNameAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
