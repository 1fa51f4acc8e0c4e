using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from RecycleAvatarItem.</summary>
	public class RecycleAvatarItemAPIResponse 
	{

		/// <summary>Gets or sets USER_ID.</summary>
		/// <value>The value of USER_ID.</value>
		public Int32 USERID { get; set; }

		/// <summary>Gets or sets U_STATUS.</summary>
		/// <value>The value of U_STATUS.</value>
		public U_STATUS USTATUS { get; set; }

		/// <summary>Gets or sets INT_LIST.</summary>
		/// <value>The value of INT_LIST.</value>
		public INT_LIST[] INTLIST { get; set; }

		/// <summary>Gets or sets L_BOOK.</summary>
		/// <value>The value of L_BOOK.</value>
		public L_BOOK[] LBOOK { get; set; }

		/// <summary>Gets or sets L_CARD.</summary>
		/// <value>The value of L_CARD.</value>
		public L_CARD[] LCARD { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_ITEM.</summary>
		/// <value>The value of L_USER_AVATAR_ITEM.</value>
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_MATERIAL.</summary>
		/// <value>The value of L_USER_AVATAR_MATERIAL.</value>
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }

		/// <summary>Gets or sets CNT_LIST.</summary>
		/// <value>The value of CNT_LIST.</value>
		public CNT_LIST[] CNTLIST { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_BOOK.</summary>
		/// <value>The value of L_USER_AVATAR_BOOK.</value>
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }

		/// <summary>Gets or sets ERR_CODE.</summary>
		/// <value>The value of ERR_CODE.</value>
		public Int32 ERRCODE { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply as one JSON object with eleven keys, in this order, from USER_ID
		/// through to RESULT. U_STATUS is a single object here, while INT_LIST and CNT_LIST are
		/// written as arrays.
		/// </summary>
		public override string ToString()
		{
			// Each fragment holds its own key. The join adds only the commas, so leaving a line
			// out drops that key from the output. For example, two fragments "USER_ID":1 and
			// "ERR_CODE":0 become {"USER_ID":1,"ERR_CODE":0}.
			string[] output = 
			{
"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
"\"INT_LIST\":" + JsonExtensions.ToJson<INT_LIST>(this.INTLIST),
"\"L_BOOK\":" + JsonExtensions.ToJson<L_BOOK>(this.LBOOK),
"\"L_CARD\":" + JsonExtensions.ToJson<L_CARD>(this.LCARD),
"\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM),
"\"L_USER_AVATAR_MATERIAL\":" + JsonExtensions.ToJson<L_USER_AVATAR_MATERIAL>(this.LUSERAVATARMATERIAL),
"\"CNT_LIST\":" + JsonExtensions.ToJson<CNT_LIST>(this.CNTLIST),
"\"L_USER_AVATAR_BOOK\":" + JsonExtensions.ToJson<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK),
"\"ERR_CODE\":" + JsonExtensions.ToJson(this.ERRCODE),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Malformed text throws inside LitJson's JsonMapper.ToObject. Valid text continues to the
		/// JsonData overload.
		/// </summary>
		public static RecycleAvatarItemAPIResponse Parse(string json)
		{
			return RecycleAvatarItemAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static RecycleAvatarItemAPIResponse Parse (string json)
		
		/// <summary>
		/// The null cast carries no value. It only fixes the type that JsonExtensions.Create
		/// produces.
		/// </summary>
		public static RecycleAvatarItemAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (RecycleAvatarItemAPIResponse)null);
		} // end public static RecycleAvatarItemAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Copies from objectData[0] alone, and throws on an empty array, a null element or a wrong
		/// type. All the arrays, including INTLIST and CNTLIST, are assigned by reference and stay
		/// shared with the source reply, while USERID and ERRCODE are copied by value.
		/// </summary>
		public static RecycleAvatarItemAPIResponse Parse(object[] objectData)
		{
			return new RecycleAvatarItemAPIResponse()
			{
USERID = ((RecycleAvatarItemAPIResponse)objectData[0]).USERID,
USTATUS = ((RecycleAvatarItemAPIResponse)objectData[0]).USTATUS,
INTLIST = ((RecycleAvatarItemAPIResponse)objectData[0]).INTLIST,
LBOOK = ((RecycleAvatarItemAPIResponse)objectData[0]).LBOOK,
LCARD = ((RecycleAvatarItemAPIResponse)objectData[0]).LCARD,
LUSERAVATARITEM = ((RecycleAvatarItemAPIResponse)objectData[0]).LUSERAVATARITEM,
LUSERAVATARMATERIAL = ((RecycleAvatarItemAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
CNTLIST = ((RecycleAvatarItemAPIResponse)objectData[0]).CNTLIST,
LUSERAVATARBOOK = ((RecycleAvatarItemAPIResponse)objectData[0]).LUSERAVATARBOOK,
ERRCODE = ((RecycleAvatarItemAPIResponse)objectData[0]).ERRCODE,
RESULT = ((RecycleAvatarItemAPIResponse)objectData[0]).RESULT
			};
		} // end public static RecycleAvatarItemAPIResponse Parse (object[] objectData)
		
	} // end class RecycleAvatarItemAPIResponse
} // namespace BrireFen.WebApi
