/*
 * Holds a user ID, an M_CHARACTER array and a RESULT, and converts them to and from JSON.
 * Parse(string) hands a LitJson JsonData tree to the JsonData overload, which relies on
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetMasterCharacterAPIResponse
	{
		public GetMasterCharacterAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public M_CHARACTER[] MCHARACTER { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Three key:value chunks in fixed order; keys carry underscores, such as M_CHARACTER.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"M_CHARACTER\":" + MCHARACTER.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetMasterCharacterAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetMasterCharacterAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetMasterCharacterAPIResponse data = JsonExtensions.Create(jsonData, (GetMasterCharacterAPIResponse)null);
			return data;
		}

		public static GetMasterCharacterAPIResponse Parse(object[] objectData)
		{
			// objectData[0] must be this type, or the cast throws InvalidCastException.
			return new GetMasterCharacterAPIResponse()
            {
                USERID = ((GetMasterCharacterAPIResponse)objectData[0]).USERID,
                MCHARACTER = ((GetMasterCharacterAPIResponse)objectData[0]).MCHARACTER,
                RESULT = ((GetMasterCharacterAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
