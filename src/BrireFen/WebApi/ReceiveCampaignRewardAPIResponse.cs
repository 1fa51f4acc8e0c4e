/*
 * Carries a success flag, a message, a U_STATUS, an L_REWARD array and a RESULT, converting them
 * to and from JSON. Text reaches JsonExtensions.Create as a LitJson JsonData tree. ToString writes
 * the same five keys back out.
 */
using System;
using LitJson;

namespace BrireFen.WebApi {
    public class ReceiveCampaignRewardAPIResponse {
		public ReceiveCampaignRewardAPIResponse() {}
		public Boolean ISSUCCESS { get; set; }
		public string MESSAGE { get; set; }
        public U_STATUS USTATUS { get; set; }
		public L_REWARD[] LREWARD { get; set; }
		public RESULT RESULT { get; set; }
		//to string
		public override string ToString() {
			// Key order follows this array: IS_SUCCESS, MESSAGE, U_STATUS, L_REWARD, RESULT.
			var parms = new [] {
				"\"IS_SUCCESS\":" + JsonExtensions.ToJson(this.ISSUCCESS),
				"\"MESSAGE\":" + JsonExtensions.ToJson(this.MESSAGE),
				"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
				"\"L_REWARD\":" + JsonExtensions.ToJson(this.LREWARD),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT),
			};
			return "{" + String.Join("," , parms) + "}";
		}
		//parse
		public static ReceiveCampaignRewardAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}
		public static ReceiveCampaignRewardAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create<ReceiveCampaignRewardAPIResponse>(jsonData, null);
		}
		/// <summary>
		/// objectData must be non-null and non-empty, and its first element must be a non-null
		/// instance of this type. Otherwise the cast or the first property read throws.
		/// </summary>
		public static ReceiveCampaignRewardAPIResponse Parse(object[] objectData) {
			return new ReceiveCampaignRewardAPIResponse {
				ISSUCCESS = ((ReceiveCampaignRewardAPIResponse)objectData[0]).ISSUCCESS,
				MESSAGE = ((ReceiveCampaignRewardAPIResponse)objectData[0]).MESSAGE,
                USTATUS = ((ReceiveCampaignRewardAPIResponse)objectData[0]).USTATUS,
                LREWARD = ((ReceiveCampaignRewardAPIResponse)objectData[0]).LREWARD,
				RESULT = ((ReceiveCampaignRewardAPIResponse)objectData[0]).RESULT,
			};
		}
	} 
}
