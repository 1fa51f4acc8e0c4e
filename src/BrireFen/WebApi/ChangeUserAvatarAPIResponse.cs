/*
 * Holds a user ID, an array of L_USER_AVATAR records and a RESULT, and converts them to and from
 * JSON text. Parse(string) reads the text with LitJson.JsonMapper into a JsonData tree, and the
 * JsonData overload hands that tree to JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class ChangeUserAvatarAPIResponse
	{
		public ChangeUserAvatarAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			// Each chunk is already a key:value pair, so joining them with commas inside braces
			// gives one JSON object. Keys keep underscores, such as USER_ID, unlike the property
			// names.
			return "{" + String.Join(",", chanks) + "}";
		}

		public static ChangeUserAvatarAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static ChangeUserAvatarAPIResponse Parse(LitJson.JsonData jsonData)
		{
			ChangeUserAvatarAPIResponse data = JsonExtensions.Create(jsonData, (ChangeUserAvatarAPIResponse)null);
			return data;
		}

		public static ChangeUserAvatarAPIResponse Parse(object[] objectData)
		{
			return new ChangeUserAvatarAPIResponse()
            {
                USERID = ((ChangeUserAvatarAPIResponse)objectData[0]).USERID,
                LUSERAVATAR = ((ChangeUserAvatarAPIResponse)objectData[0]).LUSERAVATAR,
                RESULT = ((ChangeUserAvatarAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
