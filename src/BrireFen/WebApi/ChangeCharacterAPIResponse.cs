using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from ChangeCharacter.</summary>
	public class ChangeCharacterAPIResponse 
	{

		/// <summary>Gets or sets USER_ID.</summary>
		/// <value>The value of USER_ID.</value>
		public Int32 USERID { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR.</summary>
		/// <value>The value of L_USER_AVATAR.</value>
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }

		/// <summary>Gets or sets U_DECK_STATUS.</summary>
		/// <value>The value of U_DECK_STATUS.</value>
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }

		/// <summary>Gets or sets U_STATUS.</summary>
		/// <value>The value of U_STATUS.</value>
		public U_STATUS[] USTATUS { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply as one JSON object. Unlike the other replies, U_STATUS here is an
		/// array, so it goes through ToJson&lt;U_STATUS&gt; and is written as a list rather than a
		/// single object.
		/// </summary>
		public override string ToString()
		{
			// Fragments are joined with commas only. Each one must already hold its key, and
			// anything not listed is left out.
			string[] output = 
			{
"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
"\"L_USER_AVATAR\":" + JsonExtensions.ToJson<L_USER_AVATAR>(this.LUSERAVATAR),
"\"U_DECK_STATUS\":" + JsonExtensions.ToJson<U_DECK_STATUS>(this.UDECKSTATUS),
"\"U_STATUS\":" + JsonExtensions.ToJson<U_STATUS>(this.USTATUS),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// LitJson's JsonMapper.ToObject throws on malformed input before the JsonData overload is
		/// reached.
		/// </summary>
		public static ChangeCharacterAPIResponse Parse(string json)
		{
			return ChangeCharacterAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static ChangeCharacterAPIResponse Parse (string json)
		
		/// <summary>
		/// The null cast only fixes the target type for JsonExtensions.Create.
		/// </summary>
		public static ChangeCharacterAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (ChangeCharacterAPIResponse)null);
		} // end public static ChangeCharacterAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Copies from objectData[0] alone, so an empty array, a null element or another type
		/// throws. The USTATUS array, along with the avatar and deck arrays, is shared with the
		/// source.
		/// </summary>
		public static ChangeCharacterAPIResponse Parse(object[] objectData)
		{
			return new ChangeCharacterAPIResponse()
			{
USERID = ((ChangeCharacterAPIResponse)objectData[0]).USERID,
LUSERAVATAR = ((ChangeCharacterAPIResponse)objectData[0]).LUSERAVATAR,
UDECKSTATUS = ((ChangeCharacterAPIResponse)objectData[0]).UDECKSTATUS,
USTATUS = ((ChangeCharacterAPIResponse)objectData[0]).USTATUS,
RESULT = ((ChangeCharacterAPIResponse)objectData[0]).RESULT
			};
		} // end public static ChangeCharacterAPIResponse Parse (object[] objectData)
		
	} // end class ChangeCharacterAPIResponse
} // namespace BrireFen.WebApi
