/*
 * Holds a response's user id, four arrays (L_USER_AVATAR, L_USER_AVATAR_BOOK, L_USER_AVATAR_ITEM
 * and L_USER_AVATAR_MATERIAL), a U_DECK_STATUS array, a U_STATUS, an error code and a RESULT. JSON
 * text is parsed by LitJson's JsonMapper.ToObject, and JsonExtensions.Create maps the resulting
 * JsonData to an instance. ToString serializes every field back in a fixed key order. The object[]
 * overload copies the properties of an instance already built elsewhere.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class RankUpAvatarItemAPIResponse {
		public RankUpAvatarItemAPIResponse() {}
		public int USERID { get; set; }
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// Nine fragments give nine keys joined by eight commas. Each key is the property name
			// with underscores between words, for example LUSERAVATARMATERIAL written as
			// L_USER_AVATAR_MATERIAL.
			var parms = new [] {
				"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
				"\"L_USER_AVATAR\":" + JsonExtensions.ToJson(this.LUSERAVATAR),
				"\"L_USER_AVATAR_BOOK\":" + JsonExtensions.ToJson(this.LUSERAVATARBOOK),
				"\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson(this.LUSERAVATARITEM),
				"\"L_USER_AVATAR_MATERIAL\":" + JsonExtensions.ToJson(this.LUSERAVATARMATERIAL),
				"\"U_DECK_STATUS\":" + JsonExtensions.ToJson(this.UDECKSTATUS),
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"ERR_CODE\":" + JsonExtensions.ToJson(this.ERRCODE),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static RankUpAvatarItemAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static RankUpAvatarItemAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<RankUpAvatarItemAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// The five arrays are shared with objectData[0], not duplicated, so edits to their
		/// elements show through both objects.
		/// </summary>
		public static RankUpAvatarItemAPIResponse Parse(object[] objectData) {
			return new RankUpAvatarItemAPIResponse {
				USERID = ((RankUpAvatarItemAPIResponse)objectData[0]).USERID,
				LUSERAVATAR = ((RankUpAvatarItemAPIResponse)objectData[0]).LUSERAVATAR,
				LUSERAVATARBOOK = ((RankUpAvatarItemAPIResponse)objectData[0]).LUSERAVATARBOOK,
				LUSERAVATARITEM = ((RankUpAvatarItemAPIResponse)objectData[0]).LUSERAVATARITEM,
				LUSERAVATARMATERIAL = ((RankUpAvatarItemAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
				UDECKSTATUS = ((RankUpAvatarItemAPIResponse)objectData[0]).UDECKSTATUS,
				USTATUS = ((RankUpAvatarItemAPIResponse)objectData[0]).USTATUS,
				ERRCODE = ((RankUpAvatarItemAPIResponse)objectData[0]).ERRCODE,
				RESULT = ((RankUpAvatarItemAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
