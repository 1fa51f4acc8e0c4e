/*
 * Holds a user ID, a U_STATUS, an error code and a RESULT, with JSON conversion both ways. Text is
 * parsed by LitJson.JsonMapper, then JsonExtensions.Create maps the JsonData onto this type.
 */
using System;

namespace BrireFen.WebApi
{
	public class ExpandCardBoxAPIResponse
	{
		public ExpandCardBoxAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public Int32 ERRCODE { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"ERR_CODE\":" + ERRCODE.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			// Wrapping the comma-joined key:value chunks in braces forms a single JSON object.
			return "{" + String.Join(",", chanks) + "}";
		}

		public static ExpandCardBoxAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static ExpandCardBoxAPIResponse Parse(LitJson.JsonData jsonData)
		{
			ExpandCardBoxAPIResponse data = JsonExtensions.Create(jsonData, (ExpandCardBoxAPIResponse)null);
			return data;
		}

		public static ExpandCardBoxAPIResponse Parse(object[] objectData)
		{
			// An empty objectData throws IndexOutOfRangeException before any field is copied.
			// U_STATUS and RESULT are shared by reference if they are classes.
			return new ExpandCardBoxAPIResponse()
            {
                USERID = ((ExpandCardBoxAPIResponse)objectData[0]).USERID,
                USTATUS = ((ExpandCardBoxAPIResponse)objectData[0]).USTATUS,
                ERRCODE = ((ExpandCardBoxAPIResponse)objectData[0]).ERRCODE,
                RESULT = ((ExpandCardBoxAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
