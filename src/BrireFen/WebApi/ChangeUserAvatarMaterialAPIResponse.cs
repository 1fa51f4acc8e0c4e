/*
 * Holds a user ID, an L_USER_AVATAR_MATERIAL array and a RESULT, and converts them to and from
 * JSON. Parse(string) turns the text into LitJson JsonData and passes it to the JsonData overload,
 * which calls JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class ChangeUserAvatarMaterialAPIResponse
	{
		public ChangeUserAvatarMaterialAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// The material array is written under the key L_USER_AVATAR_MATERIAL.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_MATERIAL\":" + LUSERAVATARMATERIAL.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static ChangeUserAvatarMaterialAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static ChangeUserAvatarMaterialAPIResponse Parse(LitJson.JsonData jsonData)
		{
			ChangeUserAvatarMaterialAPIResponse data = JsonExtensions.Create(jsonData, (ChangeUserAvatarMaterialAPIResponse)null);
			return data;
		}

		/// <summary>
		/// Copies from objectData[0] alone. An empty array throws IndexOutOfRangeException, and any
		/// other type fails the cast.
		/// </summary>
		public static ChangeUserAvatarMaterialAPIResponse Parse(object[] objectData)
		{
			return new ChangeUserAvatarMaterialAPIResponse()
            {
                USERID = ((ChangeUserAvatarMaterialAPIResponse)objectData[0]).USERID,
                LUSERAVATARMATERIAL = ((ChangeUserAvatarMaterialAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
                RESULT = ((ChangeUserAvatarMaterialAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
