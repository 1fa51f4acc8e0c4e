/*
 * Maps one M_AVATAR_ITEM row, keyed by AVATAR_ITEM_ID and made of four int columns, to an object
 * and converts it to and from JSON.
 */
namespace BrireFen.WebApi
{
	[Table("M_AVATAR_ITEM")]
	public  class M_AVATAR_ITEM
	{
		/// <summary>
		/// With no string columns, a default row has no null properties, and all four ints read -1.
		/// </summary>
		public M_AVATAR_ITEM()
		{
			this.AVATARITEMID = -1;
			this.BOOKID = -1;
			this.TARGETSETID = -1;
			this.AVATARITEMTYPE = -1;
		}
		/// <summary>
		/// All four arguments are ints, so only position keeps them apart. Swapping BOOK_ID and
		/// TARGET_SET_ID would still compile.
		/// </summary>
		public M_AVATAR_ITEM(int aVATARITEMID,int bOOKID,int tARGETSETID,int aVATARITEMTYPE)
		{
			this.AVATARITEMID = aVATARITEMID;
			this.BOOKID = bOOKID;
			this.TARGETSETID = tARGETSETID;
			this.AVATARITEMTYPE = aVATARITEMTYPE;
		}
		[FieldData("AVATAR_ITEM_ID", "INTEGER", IsPrimary=true)] 
		public int AVATARITEMID { get; set; }
		[FieldData("BOOK_ID", "INTEGER")] 
		public int BOOKID { get; set; }
		[FieldData("TARGET_SET_ID", "INTEGER")] 
		public int TARGETSETID { get; set; }
		[FieldData("AVATAR_ITEM_TYPE", "INTEGER")] 
		public int AVATARITEMTYPE { get; set; }
		public override string ToString()
		{
			string[] src =
			{
				"\"AVATAR_ITEM_ID\":" + JsonExtensions.ToJson(this.AVATARITEMID),
				"\"BOOK_ID\":" + JsonExtensions.ToJson(this.BOOKID),
				"\"TARGET_SET_ID\":" + JsonExtensions.ToJson(this.TARGETSETID),
				"\"AVATAR_ITEM_TYPE\":" + JsonExtensions.ToJson(this.AVATARITEMTYPE),
			};
			return "{" + string.Join(",", src) + "}";
		}
 		public static M_AVATAR_ITEM Parse(string json)
		{
			// The typed null selects the single-row Create overload.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (M_AVATAR_ITEM)null);
		}
		public static System.Collections.Generic.List<M_AVATAR_ITEM> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<M_AVATAR_ITEM>)null);
		}
	}
}
