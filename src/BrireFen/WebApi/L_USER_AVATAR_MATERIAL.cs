/*
 * Maps one L_USER_AVATAR_MATERIAL table row to an object and converts it to and from JSON. The
 * Table and FieldData attributes give each property its column name and storage type, and three
 * columns together form the key. ToString writes the JSON by hand from the same column names.
 * Parse and ParseList read text with LitJson and pass the result to JsonExtensions.Create.
 */
namespace BrireFen.WebApi
{
	[Table("L_USER_AVATAR_MATERIAL")]
	public  class L_USER_AVATAR_MATERIAL
	{
		/// <summary>
		/// All eight int columns start at -1 rather than 0, and the six string columns stay null.
		/// </summary>
		public L_USER_AVATAR_MATERIAL()
		{
			this.ID = -1;
			this.USERID = -1;
			this.MATERIALID = -1;
			this.MATERIALCNT = -1;
			this.ENABLE = -1;
			this.MATERIALTYPE = -1;
			this.RANK = -1;
			this.ISNEW = -1;
		}
		/// <summary>
		/// Arguments run in column order with ints and strings interleaved, so two neighbouring int
		/// arguments that are swapped still compile but fill the wrong columns.
		/// </summary>
		public L_USER_AVATAR_MATERIAL(int iD,int uSERID,int mATERIALID,int mATERIALCNT,int eNABLE,string iNSDATE,string uPDDATE,string mATERIALNAME,int mATERIALTYPE,string dESCRIPTION,int rANK,string aSSETNAME,string aSSETPATH,int iSNEW)
		{
			this.ID = iD;
			this.USERID = uSERID;
			this.MATERIALID = mATERIALID;
			this.MATERIALCNT = mATERIALCNT;
			this.ENABLE = eNABLE;
			this.INSDATE = iNSDATE;
			this.UPDDATE = uPDDATE;
			this.MATERIALNAME = mATERIALNAME;
			this.MATERIALTYPE = mATERIALTYPE;
			this.DESCRIPTION = dESCRIPTION;
			this.RANK = rANK;
			this.ASSETNAME = aSSETNAME;
			this.ASSETPATH = aSSETPATH;
			this.ISNEW = iSNEW;
		}
		/// <summary>
		/// ID, USER_ID and MATERIAL_ID all carry IsPrimary, so a row is identified by the three
		/// values together, not by ID alone.
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary=true)] 
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER", IsPrimary=true)] 
		public int USERID { get; set; }
		[FieldData("MATERIAL_ID", "INTEGER", IsPrimary=true)] 
		public int MATERIALID { get; set; }
		[FieldData("MATERIAL_CNT", "INTEGER")] 
		public int MATERIALCNT { get; set; }
		[FieldData("ENABLE", "INTEGER")] 
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")] 
		public string INSDATE{ get; set; }
		[FieldData("UPD_DATE", "TEXT")] 
		public string UPDDATE{ get; set; }
		[FieldData("MATERIAL_NAME", "TEXT")] 
		public string MATERIALNAME{ get; set; }
		[FieldData("MATERIAL_TYPE", "INTEGER")] 
		public int MATERIALTYPE { get; set; }
		[FieldData("DESCRIPTION", "TEXT")] 
		public string DESCRIPTION{ get; set; }
		[FieldData("RANK", "INTEGER")] 
		public int RANK { get; set; }
		[FieldData("ASSET_NAME", "TEXT")] 
		public string ASSETNAME{ get; set; }
		[FieldData("ASSET_PATH", "TEXT")] 
		public string ASSETPATH{ get; set; }
		[FieldData("IS_NEW", "INTEGER")] 
		public int ISNEW { get; set; }
		public override string ToString()
		{
			// The keys repeat the FieldData column names in declaration order, so a new column
			// needs an entry here as well as a property and a constructor parameter.
			string[] src =
			{
				"\"ID\":" + JsonExtensions.ToJson(this.ID),
				"\"USER_ID\":" + JsonExtensions.ToJson(this.USERID),
				"\"MATERIAL_ID\":" + JsonExtensions.ToJson(this.MATERIALID),
				"\"MATERIAL_CNT\":" + JsonExtensions.ToJson(this.MATERIALCNT),
				"\"ENABLE\":" + JsonExtensions.ToJson(this.ENABLE),
				"\"INS_DATE\":" + JsonExtensions.ToJson(this.INSDATE),
				"\"UPD_DATE\":" + JsonExtensions.ToJson(this.UPDDATE),
				"\"MATERIAL_NAME\":" + JsonExtensions.ToJson(this.MATERIALNAME),
				"\"MATERIAL_TYPE\":" + JsonExtensions.ToJson(this.MATERIALTYPE),
				"\"DESCRIPTION\":" + JsonExtensions.ToJson(this.DESCRIPTION),
				"\"RANK\":" + JsonExtensions.ToJson(this.RANK),
				"\"ASSET_NAME\":" + JsonExtensions.ToJson(this.ASSETNAME),
				"\"ASSET_PATH\":" + JsonExtensions.ToJson(this.ASSETPATH),
				"\"IS_NEW\":" + JsonExtensions.ToJson(this.ISNEW),
			};
			// Joining the 14 pieces puts 13 commas between them inside the braces.
			return "{" + string.Join(",", src) + "}";
		}
 		public static L_USER_AVATAR_MATERIAL Parse(string json)
		{
			// The cast null carries no data. Its static type only makes the call resolve to the
			// single-row overload of Create.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (L_USER_AVATAR_MATERIAL)null);
		}
		public static System.Collections.Generic.List<L_USER_AVATAR_MATERIAL> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<L_USER_AVATAR_MATERIAL>)null);
		}
	}
}
