using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from StartQuest.</summary>
	public class StartQuestAPIResponse 
	{

		/// <summary>Gets or sets IS_PLAYING.</summary>
		/// <value>The value of IS_PLAYING.</value>
		public Int32 ISPLAYING { get; set; }

		/// <summary>Gets or sets U_STATUS.</summary>
		/// <value>The value of U_STATUS.</value>
		public U_STATUS USTATUS { get; set; }

		/// <summary>Gets or sets U_QUEST_DETAIL.</summary>
		/// <value>The value of U_QUEST_DETAIL.</value>
		public U_QUEST_DETAIL[] UQUESTDETAIL { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply as one JSON object under the underscored wire names (IS_PLAYING,
		/// U_STATUS, U_QUEST_DETAIL, RESULT), in that order.
		/// </summary>
		public override string ToString()
		{
			// Every fragment already holds its key and colon. A property missing from this list is
			// left out of the output.
			string[] output = 
			{
"\"IS_PLAYING\":" + JsonExtensions.ToJson(this.ISPLAYING),
"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
"\"U_QUEST_DETAIL\":" + JsonExtensions.ToJson<U_QUEST_DETAIL>(this.UQUESTDETAIL),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Parses text with LitJson's JsonMapper.ToObject, which throws on malformed JSON, then
		/// delegates to the JsonData overload.
		/// </summary>
		public static StartQuestAPIResponse Parse(string json)
		{
			return StartQuestAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static StartQuestAPIResponse Parse (string json)
		
		/// <summary>
		/// The typed null only selects the type JsonExtensions.Create builds.
		/// </summary>
		public static StartQuestAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (StartQuestAPIResponse)null);
		} // end public static StartQuestAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Uses objectData[0] alone. An empty array, a null element or another type throws.
		/// UQUESTDETAIL is shared with the source, not duplicated.
		/// </summary>
		public static StartQuestAPIResponse Parse(object[] objectData)
		{
			return new StartQuestAPIResponse()
			{
ISPLAYING = ((StartQuestAPIResponse)objectData[0]).ISPLAYING,
USTATUS = ((StartQuestAPIResponse)objectData[0]).USTATUS,
UQUESTDETAIL = ((StartQuestAPIResponse)objectData[0]).UQUESTDETAIL,
RESULT = ((StartQuestAPIResponse)objectData[0]).RESULT
			};
		} // end public static StartQuestAPIResponse Parse (object[] objectData)
		
	} // end class StartQuestAPIResponse
} // namespace BrireFen.WebApi
