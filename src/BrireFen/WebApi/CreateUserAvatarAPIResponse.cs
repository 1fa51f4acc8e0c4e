using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from CreateUserAvatar.</summary>
	public class CreateUserAvatarAPIResponse 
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
		/// Writes the reply as one JSON object. ERR_CODE is written as an Int32 next to RESULT, so
		/// both keys are always present, whatever their values.
		/// </summary>
		public override string ToString()
		{
			// Keys use the underscored wire spelling. A property missing from this list, such as a
			// newly added field, is dropped from the text without any error.
			string[] output = 
			{
"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
"\"L_USER_AVATAR\":" + JsonExtensions.ToJson<L_USER_AVATAR>(this.LUSERAVATAR),
"\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM),
"\"L_USER_AVATAR_BOOK\":" + JsonExtensions.ToJson<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK),
"\"ERR_CODE\":" + JsonExtensions.ToJson(this.ERRCODE),
"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Parses with LitJson's JsonMapper.ToObject, which throws on malformed text, and then
		/// delegates to the JsonData overload.
		/// </summary>
		public static CreateUserAvatarAPIResponse Parse(string json)
		{
			return CreateUserAvatarAPIResponse.Parse(JsonMapper.ToObject(json));
		} // end public static CreateUserAvatarAPIResponse Parse (string json)
		
		/// <summary>
		/// The typed null is only there to pick the type that JsonExtensions.Create builds.
		/// </summary>
		public static CreateUserAvatarAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (CreateUserAvatarAPIResponse)null);
		} // end public static CreateUserAvatarAPIResponse Parse (JsonData jsonData)

		/// <summary>
		/// Reads objectData[0] only; further elements are ignored. An empty array, a null element
		/// or a wrong type throws. The three avatar arrays are the same instances as in the source,
		/// and ERRCODE is copied by value.
		/// </summary>
		public static CreateUserAvatarAPIResponse Parse(object[] objectData)
		{
			return new CreateUserAvatarAPIResponse()
			{
USERID = ((CreateUserAvatarAPIResponse)objectData[0]).USERID,
LUSERAVATAR = ((CreateUserAvatarAPIResponse)objectData[0]).LUSERAVATAR,
LUSERAVATARITEM = ((CreateUserAvatarAPIResponse)objectData[0]).LUSERAVATARITEM,
LUSERAVATARBOOK = ((CreateUserAvatarAPIResponse)objectData[0]).LUSERAVATARBOOK,
ERRCODE = ((CreateUserAvatarAPIResponse)objectData[0]).ERRCODE,
RESULT = ((CreateUserAvatarAPIResponse)objectData[0]).RESULT
			};
		} // end public static CreateUserAvatarAPIResponse Parse (object[] objectData)
		
	} // end class CreateUserAvatarAPIResponse
} // namespace BrireFen.WebApi
