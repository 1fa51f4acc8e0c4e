/*
 * Holds a user ID, an L_USER_AVATAR_ITEM array and a RESULT, and converts them to and from JSON.
 * String input goes through LitJson.JsonMapper to JsonData and then to JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetUserAvatarItemAPIResponse
	{
		public GetUserAvatarItemAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Three chunks, joined with commas and wrapped in braces, make one JSON object.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetUserAvatarItemAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetUserAvatarItemAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetUserAvatarItemAPIResponse data = JsonExtensions.Create(jsonData, (GetUserAvatarItemAPIResponse)null);
			return data;
		}

		public static GetUserAvatarItemAPIResponse Parse(object[] objectData)
		{
			// Copies each field from objectData[0]; no element beyond the first is read.
			return new GetUserAvatarItemAPIResponse()
            {
                USERID = ((GetUserAvatarItemAPIResponse)objectData[0]).USERID,
                LUSERAVATARITEM = ((GetUserAvatarItemAPIResponse)objectData[0]).LUSERAVATARITEM,
                RESULT = ((GetUserAvatarItemAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
