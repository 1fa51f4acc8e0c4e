/*
 * Holds a user ID, a U_STATUS, an integer error code and a RESULT, and converts them to and from
 * JSON. Parse(string) hands LitJson's JsonData tree to the JsonData overload, which defers to
 * JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class ContinueBattleAPIResponse
	{
		public ContinueBattleAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public Int32 ERRCODE { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// ERRCODE is written under the key ERR_CODE and USERID under USER_ID. The four chunks
			// keep this order.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"U_STATUS\":" + USTATUS.ToJson(),
				"\"ERR_CODE\":" + ERRCODE.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static ContinueBattleAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static ContinueBattleAPIResponse Parse(LitJson.JsonData jsonData)
		{
			// The cast null passes no instance; it only fixes the type that Create is called for.
			ContinueBattleAPIResponse data = JsonExtensions.Create(jsonData, (ContinueBattleAPIResponse)null);
			return data;
		}

		public static ContinueBattleAPIResponse Parse(object[] objectData)
		{
			return new ContinueBattleAPIResponse()
            {
                USERID = ((ContinueBattleAPIResponse)objectData[0]).USERID,
                USTATUS = ((ContinueBattleAPIResponse)objectData[0]).USTATUS,
                ERRCODE = ((ContinueBattleAPIResponse)objectData[0]).ERRCODE,
                RESULT = ((ContinueBattleAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
