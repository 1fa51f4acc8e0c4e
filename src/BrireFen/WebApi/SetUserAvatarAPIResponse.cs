/*
 * Holds a user ID, an L_USER_AVATAR array and a RESULT, and converts them to and from JSON. Text
 * is parsed by LitJson into JsonData, which JsonExtensions.Create maps onto this type.
 */
using System;

namespace BrireFen.WebApi
{
	public class SetUserAvatarAPIResponse
	{
		public SetUserAvatarAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Emits USER_ID, L_USER_AVATAR and RESULT in fixed order.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR\":" + LUSERAVATAR.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static SetUserAvatarAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static SetUserAvatarAPIResponse Parse(LitJson.JsonData jsonData)
		{
			SetUserAvatarAPIResponse data = JsonExtensions.Create(jsonData, (SetUserAvatarAPIResponse)null);
			return data;
		}

		public static SetUserAvatarAPIResponse Parse(object[] objectData)
		{
			// objectData[0] supplies every field and must be this type, or the cast throws.
			return new SetUserAvatarAPIResponse()
            {
                USERID = ((SetUserAvatarAPIResponse)objectData[0]).USERID,
                LUSERAVATAR = ((SetUserAvatarAPIResponse)objectData[0]).LUSERAVATAR,
                RESULT = ((SetUserAvatarAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
