/*
 * Holds a user ID, a U_STATUS, an integer error code and a RESULT, and converts them to and from
 * JSON. The string Parse feeds LitJson's JsonData into the JsonData Parse, which calls
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class ExpandCostumeBoxAPIResponse
	{
		public ExpandCostumeBoxAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public Int32 ERRCODE { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Keys differ from the property names: ERRCODE becomes ERR_CODE and USERID becomes
			// USER_ID.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"ERR_CODE\":" + ERRCODE.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static ExpandCostumeBoxAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static ExpandCostumeBoxAPIResponse Parse(LitJson.JsonData jsonData)
		{
			ExpandCostumeBoxAPIResponse data = JsonExtensions.Create(jsonData, (ExpandCostumeBoxAPIResponse)null);
			return data;
		}

		public static ExpandCostumeBoxAPIResponse Parse(object[] objectData)
		{
			// Reads only the first element of objectData, which must be this type. Each field is
			// assigned from it in turn.
			return new ExpandCostumeBoxAPIResponse()
            {
                USERID = ((ExpandCostumeBoxAPIResponse)objectData[0]).USERID,
                USTATUS = ((ExpandCostumeBoxAPIResponse)objectData[0]).USTATUS,
                ERRCODE = ((ExpandCostumeBoxAPIResponse)objectData[0]).ERRCODE,
                RESULT = ((ExpandCostumeBoxAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
