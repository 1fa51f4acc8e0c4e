/*
 * Holds a user ID, an M_EFFECT array and a RESULT, and converts them to and from JSON. String
 * input is parsed into LitJson JsonData and then mapped by JsonExtensions.Create.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetMasterEffectAPIResponse
	{
		public GetMasterEffectAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public M_EFFECT[] MEFFECT { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Writes USER_ID, M_EFFECT and RESULT in that order.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"M_EFFECT\":" + MEFFECT.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetMasterEffectAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetMasterEffectAPIResponse Parse(LitJson.JsonData jsonData)
		{
			// The typed null only selects the type Create works with; no object is passed in.
			GetMasterEffectAPIResponse data = JsonExtensions.Create(jsonData, (GetMasterEffectAPIResponse)null);
			return data;
		}

		public static GetMasterEffectAPIResponse Parse(object[] objectData)
		{
			return new GetMasterEffectAPIResponse()
            {
                USERID = ((GetMasterEffectAPIResponse)objectData[0]).USERID,
                MEFFECT = ((GetMasterEffectAPIResponse)objectData[0]).MEFFECT,
                RESULT = ((GetMasterEffectAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
