/*
 * Holds a user ID, an L_USER_AVATAR array and a RESULT, and converts them to and from JSON.
 * Parse(string) passes LitJson's JsonData to the JsonData overload, which calls
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetUserAvatarAPIResponse
	{
		public GetUserAvatarAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Writes USER_ID, L_USER_AVATAR and RESULT in this order.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetUserAvatarAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetUserAvatarAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetUserAvatarAPIResponse data = JsonExtensions.Create(jsonData, (GetUserAvatarAPIResponse)null);
			return data;
		}

		public static GetUserAvatarAPIResponse Parse(object[] objectData)
		{
			// Field values come from objectData[0]; the avatar array is shared by reference.
			return new GetUserAvatarAPIResponse()
            {
                USERID = ((GetUserAvatarAPIResponse)objectData[0]).USERID,
                LUSERAVATAR = ((GetUserAvatarAPIResponse)objectData[0]).LUSERAVATAR,
                RESULT = ((GetUserAvatarAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
