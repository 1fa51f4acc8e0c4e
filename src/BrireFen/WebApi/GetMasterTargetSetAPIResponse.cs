/*
 * Holds a user ID, an M_TARGET_SET array and a RESULT, and converts them to and from JSON. Text is
 * turned into a LitJson JsonData tree, which JsonExtensions.Create maps onto a new instance.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetMasterTargetSetAPIResponse
	{
		public GetMasterTargetSetAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public M_TARGET_SET[] MTARGETSET { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// MTARGETSET is written under the underscored key M_TARGET_SET.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"M_TARGET_SET\":" + MTARGETSET.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetMasterTargetSetAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetMasterTargetSetAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetMasterTargetSetAPIResponse data = JsonExtensions.Create(jsonData, (GetMasterTargetSetAPIResponse)null);
			return data;
		}

		public static GetMasterTargetSetAPIResponse Parse(object[] objectData)
		{
			// Only the first element of objectData is used. An empty array throws
			// IndexOutOfRangeException, and a wrong type throws InvalidCastException.
			return new GetMasterTargetSetAPIResponse()
            {
                USERID = ((GetMasterTargetSetAPIResponse)objectData[0]).USERID,
                MTARGETSET = ((GetMasterTargetSetAPIResponse)objectData[0]).MTARGETSET,
                RESULT = ((GetMasterTargetSetAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
