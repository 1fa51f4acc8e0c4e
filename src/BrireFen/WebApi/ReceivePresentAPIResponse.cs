using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from ReceivePresent.</summary>
	public class ReceivePresentAPIResponse 
	{

		/// <summary>Gets or sets IS_SUCCESS.</summary>
		/// <value>The value of IS_SUCCESS.</value>
		public Boolean ISSUCCESS { get; set; }

		/// <summary>Gets or sets ID_LIST.</summary>
		/// <value>The value of ID_LIST.</value>
		public ID_LIST[] IDLIST { get; set; }

		/// <summary>Gets or sets U_STATUS.</summary>
		/// <value>The value of U_STATUS.</value>
		public U_STATUS USTATUS { get; set; }

		/// <summary>Gets or sets L_BOOK.</summary>
		/// <value>The value of L_BOOK.</value>
		public L_BOOK[] LBOOK { get; set; }

		/// <summary>Gets or sets L_CARD.</summary>
		/// <value>The value of L_CARD.</value>
		public L_CARD[] LCARD { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_ITEM.</summary>
		/// <value>The value of L_USER_AVATAR_ITEM.</value>
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_BOOK.</summary>
		/// <value>The value of L_USER_AVATAR_BOOK.</value>
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK { get; set; }

		/// <summary>Gets or sets L_USER_AVATAR_MATERIAL.</summary>
		/// <value>The value of L_USER_AVATAR_MATERIAL.</value>
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply as one JSON object. IS_SUCCESS is a Boolean here and goes through the
		/// same ToJson overload family as the Int32 fields. The list-valued keys use the generic
		/// array form.
		/// </summary>
		public override string ToString()
		{
			// Keys follow wire spelling with underscores, such as L_USER_AVATAR_MATERIAL for
			// LUSERAVATARMATERIAL. A property dropped from this list disappears from the output
			// without any error.
			string[] output = 
			{
"\"IS_SUCCESS\":" + JsonExtensions.ToJson(this.ISSUCCESS),
"\"ID_LIST\":" + JsonExtensions.ToJson<ID_LIST>(this.IDLIST),
"\"U_STATUS\":" + JsonExtensions.ToJson(this.USTATUS),
"\"L_BOOK\":" + JsonExtensions.ToJson<L_BOOK>(this.LBOOK),
"\"L_CARD\":" + JsonExtensions.ToJson<L_CARD>(this.LCARD),
"\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM),
"\"L_USER_AVATAR_BOOK\":" + JsonExtensions.ToJson<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK),
"\"L_USER_AVATAR_MATERIAL\":" + JsonExtensions.ToJson<L_USER_AVATAR_MATERIAL>(this.LUSERAVATARMATERIAL),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Hands the text to LitJson's JsonMapper.ToObject, which throws if it is not valid JSON.
		/// </summary>
		public static ReceivePresentAPIResponse Parse(string json)
		{
			return ReceivePresentAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static ReceivePresentAPIResponse Parse (string json)
		
		/// <summary>
		/// The null cast only fixes the type built by JsonExtensions.Create.
		/// </summary>
		public static ReceivePresentAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (ReceivePresentAPIResponse)null);
		} // end public static ReceivePresentAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Reads from objectData[0] alone. An empty array, a null element or a wrong type throws.
		/// All six arrays and USTATUS are assigned as references, so the copy and the source point
		/// at the same lists.
		/// </summary>
		public static ReceivePresentAPIResponse Parse(object[] objectData)
		{
			return new ReceivePresentAPIResponse()
			{
ISSUCCESS = ((ReceivePresentAPIResponse)objectData[0]).ISSUCCESS,
IDLIST = ((ReceivePresentAPIResponse)objectData[0]).IDLIST,
USTATUS = ((ReceivePresentAPIResponse)objectData[0]).USTATUS,
LBOOK = ((ReceivePresentAPIResponse)objectData[0]).LBOOK,
LCARD = ((ReceivePresentAPIResponse)objectData[0]).LCARD,
LUSERAVATARITEM = ((ReceivePresentAPIResponse)objectData[0]).LUSERAVATARITEM,
LUSERAVATARBOOK = ((ReceivePresentAPIResponse)objectData[0]).LUSERAVATARBOOK,
LUSERAVATARMATERIAL = ((ReceivePresentAPIResponse)objectData[0]).LUSERAVATARMATERIAL,
RESULT = ((ReceivePresentAPIResponse)objectData[0]).RESULT
			};
		} // end public static ReceivePresentAPIResponse Parse (object[] objectData)
		
	} // end class ReceivePresentAPIResponse
} // namespace BrireFen.WebApi
