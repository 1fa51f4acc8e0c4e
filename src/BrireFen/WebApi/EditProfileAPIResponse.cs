/*
 * Holds a U_STATUS, an integer STATUS and a RESULT. ToString writes them as one JSON object, and
 * the Parse overloads read them from JSON text, from a JsonData tree or from a boxed instance. The
 * string overload only parses and forwards to the JsonData one.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class EditProfileAPIResponse {
		public EditProfileAPIResponse() {}
		public U_STATUS USTATUS { get; set; }
		public int STATUS { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			var parms = new [] {
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"STATUS\":" + JsonExtensions.ToJson(this.STATUS),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static EditProfileAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static EditProfileAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<EditProfileAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Fails with InvalidCastException when objectData[0] is some other type, because each
		/// property read casts it.
		/// </summary>
		public static EditProfileAPIResponse Parse(object[] objectData) {
			return new EditProfileAPIResponse {
				USTATUS = ((EditProfileAPIResponse)objectData[0]).USTATUS,
				STATUS = ((EditProfileAPIResponse)objectData[0]).STATUS,
				RESULT = ((EditProfileAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
