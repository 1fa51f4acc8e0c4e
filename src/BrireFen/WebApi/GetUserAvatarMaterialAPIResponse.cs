/*
 * Holds a user ID, an L_USER_AVATAR_MATERIAL array and a RESULT, and converts them to and from
 * JSON. Parse(string) feeds a LitJson JsonData tree to the JsonData overload, which depends on
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetUserAvatarMaterialAPIResponse
	{
		public GetUserAvatarMaterialAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Keys are underscored, USER_ID and L_USER_AVATAR_MATERIAL, while the properties are
			// not.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"L_USER_AVATAR_MATERIAL\":" + LUSERAVATARMATERIAL.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetUserAvatarMaterialAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetUserAvatarMaterialAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetUserAvatarMaterialAPIResponse data = JsonExtensions.Create(jsonData, (GetUserAvatarMaterialAPIResponse)null);
			return data;
		}

		public static GetUserAvatarMaterialAPIResponse Parse(object[] objectData)
		{
			// Reads objectData[0] only. An empty array throws IndexOutOfRangeException, and the
			// material array is shared rather than copied.
			return new GetUserAvatarMaterialAPIResponse()
            {
                USERID = ((GetUserAvatarMaterialAPIResponse)objectData[0]).USERID,
                LUSERAVATARMATERIAL = ((GetUserAvatarMaterialAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
                RESULT = ((GetUserAvatarMaterialAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
