using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from ChangeCostume.</summary>
	public class ChangeCostumeAPIResponse 
	{

		/// <summary>Gets or sets USER_ID.</summary>
		/// <value>The value of USER_ID.</value>
		public Int32 USERID { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR.</summary>
		/// <value>The value of L_USER_AVATAR.</value>
		public L_USER_AVATAR[] LUSERAVATAR { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_ITEM.</summary>
		/// <value>The value of L_USER_AVATAR_ITEM.</value>
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }

		/// <summary>Gets or sets U_DECK_STATUS.</summary>
		/// <value>The value of U_DECK_STATUS.</value>
		public U_DECK_STATUS[] UDECKSTATUS { get; set; }

		/// <summary>Gets or sets IS_OVER_COST.</summary>
		/// <value>The value of IS_OVER_COST.</value>
		public Int32 ISOVERCOST { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply as one JSON object in the order USER_ID, L_USER_AVATAR,
		/// L_USER_AVATAR_ITEM, U_DECK_STATUS, IS_OVER_COST, RESULT. IS_OVER_COST is written as a
		/// plain Int32, not as a Boolean.
		/// </summary>
		public override string ToString()
		{
			// Every entry carries its own quoted key. A new property must be added here as well as
			// to the copying Parse below.
			string[] output = 
			{
"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
"\"L_USER_AVATAR\":" + JsonExtensions.ToJson<L_USER_AVATAR>(this.LUSERAVATAR),
"\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM),
"\"U_DECK_STATUS\":" + JsonExtensions.ToJson<U_DECK_STATUS>(this.UDECKSTATUS),
"\"IS_OVER_COST\":" + JsonExtensions.ToJson(this.ISOVERCOST),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Malformed text throws in LitJson's JsonMapper.ToObject. Valid text continues to the
		/// JsonData overload.
		/// </summary>
		public static ChangeCostumeAPIResponse Parse(string json)
		{
			return ChangeCostumeAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static ChangeCostumeAPIResponse Parse (string json)
		
		/// <summary>
		/// The typed null does not feed any value in. It only selects the type
		/// JsonExtensions.Create returns.
		/// </summary>
		public static ChangeCostumeAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (ChangeCostumeAPIResponse)null);
		} // end public static ChangeCostumeAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Uses objectData[0] only and throws on an empty array, a null element or a wrong type.
		/// The avatar, item and deck arrays are shared with the source.
		/// </summary>
		public static ChangeCostumeAPIResponse Parse(object[] objectData)
		{
			return new ChangeCostumeAPIResponse()
			{
USERID = ((ChangeCostumeAPIResponse)objectData[0]).USERID,
LUSERAVATAR = ((ChangeCostumeAPIResponse)objectData[0]).LUSERAVATAR,
LUSERAVATARITEM = ((ChangeCostumeAPIResponse)objectData[0]).LUSERAVATARITEM,
UDECKSTATUS = ((ChangeCostumeAPIResponse)objectData[0]).UDECKSTATUS,
ISOVERCOST = ((ChangeCostumeAPIResponse)objectData[0]).ISOVERCOST,
RESULT = ((ChangeCostumeAPIResponse)objectData[0]).RESULT
			};
		} // end public static ChangeCostumeAPIResponse Parse (object[] objectData)
		
	} // end class ChangeCostumeAPIResponse
} // namespace BrireFen.WebApi
