/*
 * Holds a user ID, an L_USER_AVATAR_BOOK array and a RESULT, and converts them to and from JSON.
 * LitJson parses the text into JsonData, then JsonExtensions.Create builds this type from it.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetUserAvatarBookAPIResponse
	{
		public GetUserAvatarBookAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// The book array goes under the key L_USER_AVATAR_BOOK, not the property name.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetUserAvatarBookAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetUserAvatarBookAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetUserAvatarBookAPIResponse data = JsonExtensions.Create(jsonData, (GetUserAvatarBookAPIResponse)null);
			return data;
		}

		public static GetUserAvatarBookAPIResponse Parse(object[] objectData)
		{
			// objectData[0] must hold an instance of this type, or the cast fails. The other
			// elements are ignored.
			return new GetUserAvatarBookAPIResponse()
            {
                USERID = ((GetUserAvatarBookAPIResponse)objectData[0]).USERID,
                LUSERAVATARBOOK = ((GetUserAvatarBookAPIResponse)objectData[0]).LUSERAVATARBOOK,
                RESULT = ((GetUserAvatarBookAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
