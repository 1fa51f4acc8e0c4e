/*
 * Holds a user ID, an M_TARGET array and a RESULT, and converts them to and from JSON.
 * Parse(string) goes through LitJson.JsonMapper.ToObject to the JsonData overload and
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetMasterTargetAPIResponse
	{
		public GetMasterTargetAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public M_TARGET[] MTARGET { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// The M_TARGET array sits between USER_ID and RESULT in the output.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"M_TARGET\":" + MTARGET.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetMasterTargetAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetMasterTargetAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetMasterTargetAPIResponse data = JsonExtensions.Create(jsonData, (GetMasterTargetAPIResponse)null);
			return data;
		}

		public static GetMasterTargetAPIResponse Parse(object[] objectData)
		{
			// Builds a new instance from objectData[0]; the M_TARGET array is shared with that
			// source.
			return new GetMasterTargetAPIResponse()
            {
                USERID = ((GetMasterTargetAPIResponse)objectData[0]).USERID,
                MTARGET = ((GetMasterTargetAPIResponse)objectData[0]).MTARGET,
                RESULT = ((GetMasterTargetAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
