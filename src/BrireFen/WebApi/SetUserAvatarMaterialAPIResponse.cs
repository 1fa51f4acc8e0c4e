/*
 * Holds a user ID, an L_USER_AVATAR_MATERIAL array and a RESULT, and converts them to and from
 * JSON. Text goes through LitJson.JsonMapper.ToObject and then JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class SetUserAvatarMaterialAPIResponse
	{
		public SetUserAvatarMaterialAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// The material array uses the underscored key L_USER_AVATAR_MATERIAL.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_MATERIAL\":" + LUSERAVATARMATERIAL.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static SetUserAvatarMaterialAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static SetUserAvatarMaterialAPIResponse Parse(LitJson.JsonData jsonData)
		{
			SetUserAvatarMaterialAPIResponse data = JsonExtensions.Create(jsonData, (SetUserAvatarMaterialAPIResponse)null);
			return data;
		}

		public static SetUserAvatarMaterialAPIResponse Parse(object[] objectData)
		{
			// Copies from objectData[0]. An empty array throws IndexOutOfRangeException, and a
			// wrong element type throws InvalidCastException.
			return new SetUserAvatarMaterialAPIResponse()
            {
                USERID = ((SetUserAvatarMaterialAPIResponse)objectData[0]).USERID,
                LUSERAVATARMATERIAL = ((SetUserAvatarMaterialAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
                RESULT = ((SetUserAvatarMaterialAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
