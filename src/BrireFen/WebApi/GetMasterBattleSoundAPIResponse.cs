/*
 * Holds a user ID, an M_BATTLE_SOUND array and a RESULT, and converts them to and from JSON. Text
 * goes through LitJson.JsonMapper.ToObject, then JsonExtensions.Create builds the instance from
 * the JsonData.
 */
using System;

namespace BrireFen.WebApi
{
	public class GetMasterBattleSoundAPIResponse
	{
		public GetMasterBattleSoundAPIResponse()
		{
		}

		public Int32 USERID { get; set; }
		public M_BATTLE_SOUND[] MBATTLESOUND { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// The array is emitted under the key M_BATTLE_SOUND, between USER_ID and RESULT.
			string[] chanks = {
				"\"USER_ID\":" + USERID.ToJson(),
				"\"M_BATTLE_SOUND\":" + MBATTLESOUND.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static GetMasterBattleSoundAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static GetMasterBattleSoundAPIResponse Parse(LitJson.JsonData jsonData)
		{
			GetMasterBattleSoundAPIResponse data = JsonExtensions.Create(jsonData, (GetMasterBattleSoundAPIResponse)null);
			return data;
		}

		public static GetMasterBattleSoundAPIResponse Parse(object[] objectData)
		{
			// Copies fields from objectData[0]. The array reference is shared, not duplicated.
			return new GetMasterBattleSoundAPIResponse()
            {
                USERID = ((GetMasterBattleSoundAPIResponse)objectData[0]).USERID,
                MBATTLESOUND = ((GetMasterBattleSoundAPIResponse)objectData[0]).MBATTLESOUND,
                RESULT = ((GetMasterBattleSoundAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
