using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from StartEventQuest.</summary>
	public class StartEventQuestAPIResponse 
	{

		/// <summary>Gets or sets IS_PLAYING.</summary>
		/// <value>The value of IS_PLAYING.</value>
		public Int32 ISPLAYING { get; set; }

		/// <summary>Gets or sets U_STATUS.</summary>
		/// <value>The value of U_STATUS.</value>
		public U_STATUS USTATUS { get; set; }

		/// <summary>Gets or sets U_EVENT_DETAIL.</summary>
		/// <value>The value of U_EVENT_DETAIL.</value>
		public U_EVENT_DETAIL[] UEVENTDETAIL { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply as one JSON object keyed by the underscored wire names, with
		/// U_EVENT_DETAIL taking the place that U_QUEST_DETAIL holds in the StartQuest reply.
		/// </summary>
		public override string ToString()
		{
			// Each fragment carries its own key. A property left off this list never reaches the
			// output.
			string[] output = 
			{
"\"IS_PLAYING\":" + JsonExtensions.ToJson(this.ISPLAYING),
"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
"\"U_EVENT_DETAIL\":" + JsonExtensions.ToJson<U_EVENT_DETAIL>(this.UEVENTDETAIL),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// LitJson's JsonMapper.ToObject throws on malformed text. Otherwise the tree goes on to
		/// the JsonData overload.
		/// </summary>
		public static StartEventQuestAPIResponse Parse(string json)
		{
			return StartEventQuestAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static StartEventQuestAPIResponse Parse (string json)
		
		/// <summary>
		/// The null cast is only there to fix the target type for JsonExtensions.Create.
		/// </summary>
		public static StartEventQuestAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (StartEventQuestAPIResponse)null);
		} // end public static StartEventQuestAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Reads objectData[0] only, and throws on an empty array, a null element or a wrong type.
		/// UEVENTDETAIL stays the same array instance as in the source.
		/// </summary>
		public static StartEventQuestAPIResponse Parse(object[] objectData)
		{
			return new StartEventQuestAPIResponse()
			{
ISPLAYING = ((StartEventQuestAPIResponse)objectData[0]).ISPLAYING,
USTATUS = ((StartEventQuestAPIResponse)objectData[0]).USTATUS,
UEVENTDETAIL = ((StartEventQuestAPIResponse)objectData[0]).UEVENTDETAIL,
RESULT = ((StartEventQuestAPIResponse)objectData[0]).RESULT
			};
		} // end public static StartEventQuestAPIResponse Parse (object[] objectData)
		
	} // end class StartEventQuestAPIResponse
} // namespace BrireFen.WebApi
