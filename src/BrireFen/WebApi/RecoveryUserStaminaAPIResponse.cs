/*
 * Converts a response made of a U_STATUS, an error code and a RESULT between JSON and objects.
 * LitJson parses text into JsonData, JsonExtensions.Create maps it, and ToString writes the three
 * fields back.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class RecoveryUserStaminaAPIResponse {
		public RecoveryUserStaminaAPIResponse() {}
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// ERRCODE goes out under ERR_CODE. The trailing comma in the initializer adds no empty
			// entry.
			var parms = new [] {
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"ERR_CODE\":" + JsonExtensions.ToJson(this.ERRCODE),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static RecoveryUserStaminaAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static RecoveryUserStaminaAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<RecoveryUserStaminaAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Extra elements after objectData[0] are ignored.
		/// </summary>
		public static RecoveryUserStaminaAPIResponse Parse(object[] objectData) {
			return new RecoveryUserStaminaAPIResponse {
				USTATUS = ((RecoveryUserStaminaAPIResponse)objectData[0]).USTATUS,
				ERRCODE = ((RecoveryUserStaminaAPIResponse)objectData[0]).ERRCODE,
				RESULT = ((RecoveryUserStaminaAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
