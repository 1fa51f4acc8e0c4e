using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from GetPresentList.</summary>
	public class GetPresentListAPIResponse 
	{

		/// <summary>Gets or sets L_PRESENT.</summary>
		/// <value>The value of L_PRESENT.</value>
		public L_PRESENT[] LPRESENT { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes only two keys, L_PRESENT and RESULT, as one compact JSON object.
		/// </summary>
		public override string ToString()
		{
			// The fragments are joined with commas alone, so every entry must already include its
			// quoted key.
			string[] output = 
			{
"\"L_PRESENT\":" + JsonExtensions.ToJson<L_PRESENT>(this.LPRESENT),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Malformed text throws inside LitJson's JsonMapper.ToObject before the JsonData overload
		/// runs.
		/// </summary>
		public static GetPresentListAPIResponse Parse(string json)
		{
			return GetPresentListAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static GetPresentListAPIResponse Parse (string json)
		
		/// <summary>
		/// The typed null just selects which type JsonExtensions.Create produces.
		/// </summary>
		public static GetPresentListAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (GetPresentListAPIResponse)null);
		} // end public static GetPresentListAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Copies from objectData[0] and ignores the rest. The present array is shared, so changing
		/// an element through the copy changes the source too.
		/// </summary>
		public static GetPresentListAPIResponse Parse(object[] objectData)
		{
			return new GetPresentListAPIResponse()
			{
LPRESENT = ((GetPresentListAPIResponse)objectData[0]).LPRESENT,
RESULT = ((GetPresentListAPIResponse)objectData[0]).RESULT
			};
		} // end public static GetPresentListAPIResponse Parse (object[] objectData)
		
	} // end class GetPresentListAPIResponse
} // namespace BrireFen.WebApi
