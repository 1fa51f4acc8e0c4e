/*
 * Maps one M_AVATAR row, keyed by AVATAR_ID, to an object holding six int columns plus two text
 * asset columns, and converts it to and from JSON. ToString emits the columns in declaration
 * order. Parse and ParseList rebuild rows from text through LitJson and JsonExtensions.Create.
 */
namespace BrireFen.WebApi
{
	[Table("M_AVATAR")]
	public  class M_AVATAR
	{
		/// <summary>
		/// The six int columns start at -1, while ASSET_NAME and ASSET_PATH stay null.
		/// </summary>
		public M_AVATAR()
		{
			this.AVATARID = -1;
			this.CHARACTERID = -1;
			this.GENDER = -1;
			this.HAIRID = -1;
			this.CLOTHEID = -1;
			this.SERIESID = -1;
		}
		/// <summary>
		/// SERIES_ID comes last, after the two asset strings, matching its position among the
		/// columns rather than sitting beside the other ids.
		/// </summary>
		public M_AVATAR(int aVATARID,int cHARACTERID,int gENDER,int hAIRID,int cLOTHEID,string aSSETNAME,string aSSETPATH,int sERIESID)
		{
			this.AVATARID = aVATARID;
			this.CHARACTERID = cHARACTERID;
			this.GENDER = gENDER;
			this.HAIRID = hAIRID;
			this.CLOTHEID = cLOTHEID;
			this.ASSETNAME = aSSETNAME;
			this.ASSETPATH = aSSETPATH;
			this.SERIESID = sERIESID;
		}
		[FieldData("AVATAR_ID", "INTEGER", IsPrimary=true)] 
		public int AVATARID { get; set; }
		[FieldData("CHARACTER_ID", "INTEGER")] 
		public int CHARACTERID { get; set; }
		[FieldData("GENDER", "INTEGER")] 
		public int GENDER { get; set; }
		[FieldData("HAIR_ID", "INTEGER")] 
		public int HAIRID { get; set; }
		[FieldData("CLOTHE_ID", "INTEGER")] 
		public int CLOTHEID { get; set; }
		[FieldData("ASSET_NAME", "TEXT")] 
		public string ASSETNAME{ get; set; }
		[FieldData("ASSET_PATH", "TEXT")] 
		public string ASSETPATH{ get; set; }
		[FieldData("SERIES_ID", "INTEGER")] 
		public int SERIESID { get; set; }
		public override string ToString()
		{
			string[] src =
			{
				"\"AVATAR_ID\":" + JsonExtensions.ToJson(this.AVATARID),
				"\"CHARACTER_ID\":" + JsonExtensions.ToJson(this.CHARACTERID),
				"\"GENDER\":" + JsonExtensions.ToJson(this.GENDER),
				"\"HAIR_ID\":" + JsonExtensions.ToJson(this.HAIRID),
				"\"CLOTHE_ID\":" + JsonExtensions.ToJson(this.CLOTHEID),
				"\"ASSET_NAME\":" + JsonExtensions.ToJson(this.ASSETNAME),
				"\"ASSET_PATH\":" + JsonExtensions.ToJson(this.ASSETPATH),
				"\"SERIES_ID\":" + JsonExtensions.ToJson(this.SERIESID),
			};
			// Eight pieces are joined with seven commas, and the keys must stay identical to the
			// FieldData names.
			return "{" + string.Join(",", src) + "}";
		}
 		public static M_AVATAR Parse(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (M_AVATAR)null);
		}
		public static System.Collections.Generic.List<M_AVATAR> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<M_AVATAR>)null);
		}
	}
}
