/*
 * Holds a user ID, arrays of L_USER_AVATAR_ITEM and L_USER_AVATAR_BOOK records, and a RESULT, and
 * converts them to and from JSON. String input becomes a LitJson JsonData tree before
 * JsonExtensions.Create builds the object.
 */
using System;

namespace BrireFen.WebApi
{
	public class ChangeUserAvatarItemAPIResponse
	{
		public ChangeUserAvatarItemAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Four chunks are written in fixed order, with keys spelled with underscores, such as
			// L_USER_AVATAR_BOOK.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_ITEM\":" + LUSERAVATARITEM.ToJson(),
				"\"L_USER_AVATAR_BOOK\":" + LUSERAVATARBOOK.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static ChangeUserAvatarItemAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static ChangeUserAvatarItemAPIResponse Parse(LitJson.JsonData jsonData)
		{
			ChangeUserAvatarItemAPIResponse data = JsonExtensions.Create(jsonData, (ChangeUserAvatarItemAPIResponse)null);
			return data;
		}

		/// <summary>
		/// Only objectData[0] is read, and it must be this type or the cast throws. Both arrays are
		/// shared by reference with that object, not cloned.
		/// </summary>
		public static ChangeUserAvatarItemAPIResponse Parse(object[] objectData)
		{
			return new ChangeUserAvatarItemAPIResponse()
            {
                USERID = ((ChangeUserAvatarItemAPIResponse)objectData[0]).USERID,
                LUSERAVATARITEM = ((ChangeUserAvatarItemAPIResponse)objectData[0]).LUSERAVATARITEM,
                LUSERAVATARBOOK = ((ChangeUserAvatarItemAPIResponse)objectData[0]).LUSERAVATARBOOK,
                RESULT = ((ChangeUserAvatarItemAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
