/*
 * Holds a user ID, arrays of L_USER_AVATAR_ITEM and L_USER_AVATAR_BOOK records, and a RESULT, and
 * converts them to and from JSON. String input is parsed into LitJson JsonData, and
 * JsonExtensions.Create builds the object from it.
 */
using System;

namespace BrireFen.WebApi
{
	public class SetUserAvatarItemAPIResponse
	{
		public SetUserAvatarItemAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Four chunks in fixed order: USER_ID, L_USER_AVATAR_ITEM, L_USER_AVATAR_BOOK, then
			// RESULT.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
				"\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static SetUserAvatarItemAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static SetUserAvatarItemAPIResponse Parse(LitJson.JsonData jsonData)
		{
			SetUserAvatarItemAPIResponse data = JsonExtensions.Create(jsonData, (SetUserAvatarItemAPIResponse)null);
			return data;
		}

		public static SetUserAvatarItemAPIResponse Parse(object[] objectData)
		{
			// Only objectData[0] is read and must be this type. Both arrays end up shared with it
			// by reference.
			return new SetUserAvatarItemAPIResponse()
            {
                USERID = ((SetUserAvatarItemAPIResponse)objectData[0]).USERID,
                LUSERAVATARITEM = ((SetUserAvatarItemAPIResponse)objectData[0]).LUSERAVATARITEM,
                LUSERAVATARBOOK = ((SetUserAvatarItemAPIResponse)objectData[0]).LUSERAVATARBOOK,
                RESULT = ((SetUserAvatarItemAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
