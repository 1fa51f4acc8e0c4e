/*
 * Moves a response between JSON and objects: a success flag, an integer status, a mission id, a
 * U_STATUS, book and card arrays, three avatar-related arrays and a RESULT. Parsing runs JSON text
 * through LitJson into JsonData and on to JsonExtensions.Create. ToString emits ten keys, each the
 * property name with underscores between words. A third Parse builds a fresh instance from the
 * properties of one passed inside an object array.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class ReceiveMissionRewardAPIResponse {
		public ReceiveMissionRewardAPIResponse() {}
		public Boolean ISSUCCESS { get; set; }
		public int STATUS { get; set; }
		public int MISSIONID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public L_BOOK[] LBOOK { get; set; }
		public L_CARD[] LCARD { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// Keys come out in this order, so the avatar arrays appear as item, book, then
			// material, which differs from their declaration order only in that item precedes
			// book.
			var parms = new [] {
				"\"IS_SUCCESS\":" + JsonExtensions.ToJson(this.ISSUCCESS),
				"\"STATUS\":" + JsonExtensions.ToJson(this.STATUS),
				"\"MISSION_ID\":" + JsonExtensions.ToJson(this.MISSIONID),
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"L_BOOK\":" + JsonExtensions.ToJson(this.LBOOK),
				"\"L_CARD\":" + JsonExtensions.ToJson(this.LCARD),
				"\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson(this.LUSERAVATARITEM),
				"\"L_USER_AVATAR_BOOK\":" + JsonExtensions.ToJson(this.LUSERAVATARBOOK),
				"\"L_USER_AVATAR_MATERIAL\":" + JsonExtensions.ToJson(this.LUSERAVATARMATERIAL),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static ReceiveMissionRewardAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static ReceiveMissionRewardAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<ReceiveMissionRewardAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// Each array property of the result points to the same array as in objectData[0], so later
		/// edits to those arrays' elements are seen through both objects.
		/// </summary>
		public static ReceiveMissionRewardAPIResponse Parse(object[] objectData) {
			return new ReceiveMissionRewardAPIResponse {
				ISSUCCESS = ((ReceiveMissionRewardAPIResponse)objectData[0]).ISSUCCESS,
				STATUS = ((ReceiveMissionRewardAPIResponse)objectData[0]).STATUS,
				MISSIONID = ((ReceiveMissionRewardAPIResponse)objectData[0]).MISSIONID,
				USTATUS = ((ReceiveMissionRewardAPIResponse)objectData[0]).USTATUS,
				LBOOK = ((ReceiveMissionRewardAPIResponse)objectData[0]).LBOOK,
				LCARD = ((ReceiveMissionRewardAPIResponse)objectData[0]).LCARD,
				LUSERAVATARITEM = ((ReceiveMissionRewardAPIResponse)objectData[0]).LUSERAVATARITEM,
				LUSERAVATARBOOK = ((ReceiveMissionRewardAPIResponse)objectData[0]).LUSERAVATARBOOK,
				LUSERAVATARMATERIAL = ((ReceiveMissionRewardAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
				RESULT = ((ReceiveMissionRewardAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
