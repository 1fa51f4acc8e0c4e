/*
 * Converts a response between JSON and an object: a user id, L_BOOK, L_CARD and ID_LIST arrays, a
 * U_STATUS, an error code and a RESULT. Text is parsed by LitJson's JsonMapper.ToObject and the
 * JsonData goes to JsonExtensions.Create. ToString serializes each field under its underscored
 * key.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class ExecGachaAPIResponse {
		public ExecGachaAPIResponse() {}
		public int USERID { get; set; }
		public L_BOOK[] LBOOK { get; set; }
		public L_CARD[] LCARD { get; set; }
		public ID_LIST[] IDLIST { get; set; }
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// The fragment order here sets the key order in the output: USER_ID comes first and
			// RESULT last, with seven entries joined by six commas.
			var parms = new [] {
				"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
				"\"L_BOOK\":" + JsonExtensions.ToJson(this.LBOOK),
				"\"L_CARD\":" + JsonExtensions.ToJson(this.LCARD),
				"\"ID_LIST\":" + JsonExtensions.ToJson(this.IDLIST),
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"ERR_CODE\":" + JsonExtensions.ToJson(this.ERRCODE),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static ExecGachaAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static ExecGachaAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<ExecGachaAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// The three arrays are assigned by reference, so changing an element through the copy also
		/// changes the source.
		/// </summary>
		public static ExecGachaAPIResponse Parse(object[] objectData) {
			return new ExecGachaAPIResponse {
				USERID = ((ExecGachaAPIResponse)objectData[0]).USERID,
				LBOOK = ((ExecGachaAPIResponse)objectData[0]).LBOOK,
				LCARD = ((ExecGachaAPIResponse)objectData[0]).LCARD,
				IDLIST = ((ExecGachaAPIResponse)objectData[0]).IDLIST,
				USTATUS = ((ExecGachaAPIResponse)objectData[0]).USTATUS,
				ERRCODE = ((ExecGachaAPIResponse)objectData[0]).ERRCODE,
				RESULT = ((ExecGachaAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
