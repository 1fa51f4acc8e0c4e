/*
 * Maps one row of M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM, the widest record here with 26 columns, to
 * an object and converts it to and from JSON. Four columns form the key, so the same item id can
 * appear in many rows that differ by rank, rank-up type or material. Besides the key and the
 * material count, the row carries material text and asset columns along with item asset, series,
 * rarity, cost and category columns. ToString writes the JSON by hand, and Parse and ParseList
 * read it back through LitJson and JsonExtensions.Create.
 */
namespace BrireFen.WebApi
{
	[Table("M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM")]
	public  class M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM
	{
		/// <summary>
		/// All fourteen int columns start at -1 rather than 0, including MATERIAL_NUM and
		/// ITEM_COST, so a default row reports -1 for both. The twelve text columns stay null.
		/// </summary>
		public M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM()
		{
			this.AVATARITEMID = -1;
			this.RANK = -1;
			this.RANKUPTYPE = -1;
			this.MATERIALID = -1;
			this.MATERIALNUM = -1;
			this.MATERIALRANK = -1;
			this.MATERIALTYPE = -1;
			this.TARGETSETID = -1;
			this.GENDER = -1;
			this.SERIESID = -1;
			this.RARE = -1;
			this.MAXRANK = -1;
			this.ITEMCOST = -1;
			this.AVATARITEMTYPE = -1;
		}
		/// <summary>
		/// The 26 arguments follow column order and switch between int and string many times.
		/// Neighbouring values of the same type, such as RANK and RANK_UP_TYPE or ITEM_ASSET_NAME
		/// and ITEM_ASSET_PATH, are kept apart only by position.
		/// </summary>
		public M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM(int aVATARITEMID,int rANK,int rANKUPTYPE,int mATERIALID,int mATERIALNUM,int mATERIALRANK,string mATERIALNAME,int mATERIALTYPE,string dESCRIPTION,string mATERIALASSETNAME,string mATERIALASSETPATH,int tARGETSETID,int gENDER,string iTEMASSETNAME,string iTEMASSETPATH,string iTEMMAXRANKASSETNAME,string iTEMMAXRANKASSETPATH,int sERIESID,string sERIESTYPE,string iTEMNAME,int rARE,int mAXRANK,int iTEMCOST,int aVATARITEMTYPE,string cATEGORY,string iCONASSETPATH)
		{
			this.AVATARITEMID = aVATARITEMID;
			this.RANK = rANK;
			this.RANKUPTYPE = rANKUPTYPE;
			this.MATERIALID = mATERIALID;
			this.MATERIALNUM = mATERIALNUM;
			this.MATERIALRANK = mATERIALRANK;
			this.MATERIALNAME = mATERIALNAME;
			this.MATERIALTYPE = mATERIALTYPE;
			this.DESCRIPTION = dESCRIPTION;
			this.MATERIALASSETNAME = mATERIALASSETNAME;
			this.MATERIALASSETPATH = mATERIALASSETPATH;
			this.TARGETSETID = tARGETSETID;
			this.GENDER = gENDER;
			this.ITEMASSETNAME = iTEMASSETNAME;
			this.ITEMASSETPATH = iTEMASSETPATH;
			this.ITEMMAXRANKASSETNAME = iTEMMAXRANKASSETNAME;
			this.ITEMMAXRANKASSETPATH = iTEMMAXRANKASSETPATH;
			this.SERIESID = sERIESID;
			this.SERIESTYPE = sERIESTYPE;
			this.ITEMNAME = iTEMNAME;
			this.RARE = rARE;
			this.MAXRANK = mAXRANK;
			this.ITEMCOST = iTEMCOST;
			this.AVATARITEMTYPE = aVATARITEMTYPE;
			this.CATEGORY = cATEGORY;
			this.ICONASSETPATH = iCONASSETPATH;
		}
		/// <summary>
		/// AVATAR_ITEM_ID, RANK, RANK_UP_TYPE and MATERIAL_ID all carry IsPrimary, so two rows that
		/// match on these four values would share a key.
		/// </summary>
		[FieldData("AVATAR_ITEM_ID", "INTEGER", IsPrimary=true)] 
		public int AVATARITEMID { get; set; }
		[FieldData("RANK", "INTEGER", IsPrimary=true)] 
		public int RANK { get; set; }
		[FieldData("RANK_UP_TYPE", "INTEGER", IsPrimary=true)] 
		public int RANKUPTYPE { get; set; }
		[FieldData("MATERIAL_ID", "INTEGER", IsPrimary=true)] 
		public int MATERIALID { get; set; }
		[FieldData("MATERIAL_NUM", "INTEGER")] 
		public int MATERIALNUM { get; set; }
		/// <summary>
		/// MATERIAL_RANK is a separate column from the key column RANK.
		/// </summary>
		[FieldData("MATERIAL_RANK", "INTEGER")] 
		public int MATERIALRANK { get; set; }
		[FieldData("MATERIAL_NAME", "TEXT")] 
		public string MATERIALNAME{ get; set; }
		[FieldData("MATERIAL_TYPE", "INTEGER")] 
		public int MATERIALTYPE { get; set; }
		[FieldData("DESCRIPTION", "TEXT")] 
		public string DESCRIPTION{ get; set; }
		[FieldData("MATERIAL_ASSET_NAME", "TEXT")] 
		public string MATERIALASSETNAME{ get; set; }
		[FieldData("MATERIAL_ASSET_PATH", "TEXT")] 
		public string MATERIALASSETPATH{ get; set; }
		[FieldData("TARGET_SET_ID", "INTEGER")] 
		public int TARGETSETID { get; set; }
		[FieldData("GENDER", "INTEGER")] 
		public int GENDER { get; set; }
		[FieldData("ITEM_ASSET_NAME", "TEXT")] 
		public string ITEMASSETNAME{ get; set; }
		[FieldData("ITEM_ASSET_PATH", "TEXT")] 
		public string ITEMASSETPATH{ get; set; }
		/// <summary>
		/// The max-rank asset name and path are stored in columns of their own, next to the regular
		/// item asset columns.
		/// </summary>
		[FieldData("ITEM_MAX_RANK_ASSET_NAME", "TEXT")] 
		public string ITEMMAXRANKASSETNAME{ get; set; }
		[FieldData("ITEM_MAX_RANK_ASSET_PATH", "TEXT")] 
		public string ITEMMAXRANKASSETPATH{ get; set; }
		[FieldData("SERIES_ID", "INTEGER")] 
		public int SERIESID { get; set; }
		/// <summary>
		/// SERIES_TYPE is TEXT while SERIES_ID is INTEGER, so the two are not interchangeable.
		/// </summary>
		[FieldData("SERIES_TYPE", "TEXT")] 
		public string SERIESTYPE{ get; set; }
		[FieldData("ITEM_NAME", "TEXT")] 
		public string ITEMNAME{ get; set; }
		[FieldData("RARE", "INTEGER")] 
		public int RARE { get; set; }
		[FieldData("MAX_RANK", "INTEGER")] 
		public int MAXRANK { get; set; }
		[FieldData("ITEM_COST", "INTEGER")] 
		public int ITEMCOST { get; set; }
		[FieldData("AVATAR_ITEM_TYPE", "INTEGER")] 
		public int AVATARITEMTYPE { get; set; }
		[FieldData("CATEGORY", "TEXT")] 
		public string CATEGORY{ get; set; }
		[FieldData("ICON_ASSET_PATH", "TEXT")] 
		public string ICONASSETPATH{ get; set; }
		public override string ToString()
		{
			// Keys must match the FieldData names exactly and stay in declaration order. A column
			// added above needs a line here as well as a constructor parameter.
			string[] src =
			{
				"\"AVATAR_ITEM_ID\":" + JsonExtensions.ToJson(this.AVATARITEMID),
				"\"RANK\":" + JsonExtensions.ToJson(this.RANK),
				"\"RANK_UP_TYPE\":" + JsonExtensions.ToJson(this.RANKUPTYPE),
				"\"MATERIAL_ID\":" + JsonExtensions.ToJson(this.MATERIALID),
				"\"MATERIAL_NUM\":" + JsonExtensions.ToJson(this.MATERIALNUM),
				"\"MATERIAL_RANK\":" + JsonExtensions.ToJson(this.MATERIALRANK),
				"\"MATERIAL_NAME\":" + JsonExtensions.ToJson(this.MATERIALNAME),
				"\"MATERIAL_TYPE\":" + JsonExtensions.ToJson(this.MATERIALTYPE),
				"\"DESCRIPTION\":" + JsonExtensions.ToJson(this.DESCRIPTION),
				"\"MATERIAL_ASSET_NAME\":" + JsonExtensions.ToJson(this.MATERIALASSETNAME),
				"\"MATERIAL_ASSET_PATH\":" + JsonExtensions.ToJson(this.MATERIALASSETPATH),
				"\"TARGET_SET_ID\":" + JsonExtensions.ToJson(this.TARGETSETID),
				"\"GENDER\":" + JsonExtensions.ToJson(this.GENDER),
				"\"ITEM_ASSET_NAME\":" + JsonExtensions.ToJson(this.ITEMASSETNAME),
				"\"ITEM_ASSET_PATH\":" + JsonExtensions.ToJson(this.ITEMASSETPATH),
				"\"ITEM_MAX_RANK_ASSET_NAME\":" + JsonExtensions.ToJson(this.ITEMMAXRANKASSETNAME),
				"\"ITEM_MAX_RANK_ASSET_PATH\":" + JsonExtensions.ToJson(this.ITEMMAXRANKASSETPATH),
				"\"SERIES_ID\":" + JsonExtensions.ToJson(this.SERIESID),
				"\"SERIES_TYPE\":" + JsonExtensions.ToJson(this.SERIESTYPE),
				"\"ITEM_NAME\":" + JsonExtensions.ToJson(this.ITEMNAME),
				"\"RARE\":" + JsonExtensions.ToJson(this.RARE),
				"\"MAX_RANK\":" + JsonExtensions.ToJson(this.MAXRANK),
				"\"ITEM_COST\":" + JsonExtensions.ToJson(this.ITEMCOST),
				"\"AVATAR_ITEM_TYPE\":" + JsonExtensions.ToJson(this.AVATARITEMTYPE),
				"\"CATEGORY\":" + JsonExtensions.ToJson(this.CATEGORY),
				"\"ICON_ASSET_PATH\":" + JsonExtensions.ToJson(this.ICONASSETPATH),
			};
			// The 26 pieces are joined with 25 commas, and the trailing comma inside the
			// initializer adds no element.
			return "{" + string.Join(",", src) + "}";
		}
 		public static M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM Parse(string json)
		{
			// The typed null carries no value. It only picks the Create overload for one row,
			// while ParseList passes a List-typed null.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM)null);
		}
		public static System.Collections.Generic.List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>)null);
		}
	}
}
