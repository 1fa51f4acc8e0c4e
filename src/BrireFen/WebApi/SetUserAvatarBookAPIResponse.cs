/*
 * Holds a user ID, an L_USER_AVATAR_BOOK array and a RESULT, and converts them to and from JSON.
 * Parse(string) hands LitJson's JsonData to the JsonData overload, and that overload calls
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class SetUserAvatarBookAPIResponse
	{
		public SetUserAvatarBookAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// The book array is written under L_USER_AVATAR_BOOK, between USER_ID and RESULT.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static SetUserAvatarBookAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static SetUserAvatarBookAPIResponse Parse(LitJson.JsonData jsonData)
		{
			// The null cast to this type passes no instance; it only fixes which type Create
			// handles.
			SetUserAvatarBookAPIResponse data = JsonExtensions.Create(jsonData, (SetUserAvatarBookAPIResponse)null);
			return data;
		}

		public static SetUserAvatarBookAPIResponse Parse(object[] objectData)
		{
			return new SetUserAvatarBookAPIResponse()
            {
                USERID = ((SetUserAvatarBookAPIResponse)objectData[0]).USERID,
                LUSERAVATARBOOK = ((SetUserAvatarBookAPIResponse)objectData[0]).LUSERAVATARBOOK,
                RESULT = ((SetUserAvatarBookAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
