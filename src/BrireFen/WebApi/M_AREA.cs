/*
 * Maps one M_AREA table row, keyed by AREA_ID alone, to an object with eleven columns and converts
 * it to and from JSON. ToString builds the text from the column names. Parse turns text back into
 * one row and ParseList into a list, both through LitJson and JsonExtensions.Create.
 */
namespace BrireFen.WebApi
{
	[Table("M_AREA")]
	public  class M_AREA
	{
		/// <summary>
		/// The five int columns start at -1, not 0. NAME, COMMENT and the four resource path and
		/// file name columns stay null.
		/// </summary>
		public M_AREA()
		{
			this.AREAID = -1;
			this.CLEARREWARDID = -1;
			this.COMPREWARDID = -1;
			this.MUSICID = -1;
			this.MAXNOTE = -1;
		}
		/// <summary>
		/// Image path and file name are separate arguments, as are BGM path and file name. All four
		/// are strings, so the compiler does not check their order.
		/// </summary>
		public M_AREA(int aREAID,string nAME,string cOMMENT,int cLEARREWARDID,int cOMPREWARDID,int mUSICID,int mAXNOTE,string rESOURCESIMGPATH,string rESOURCESIMGFILENAME,string rESOURCESBGMPATH,string rESOURCESBGMFILENAME)
		{
			this.AREAID = aREAID;
			this.NAME = nAME;
			this.COMMENT = cOMMENT;
			this.CLEARREWARDID = cLEARREWARDID;
			this.COMPREWARDID = cOMPREWARDID;
			this.MUSICID = mUSICID;
			this.MAXNOTE = mAXNOTE;
			this.RESOURCESIMGPATH = rESOURCESIMGPATH;
			this.RESOURCESIMGFILENAME = rESOURCESIMGFILENAME;
			this.RESOURCESBGMPATH = rESOURCESBGMPATH;
			this.RESOURCESBGMFILENAME = rESOURCESBGMFILENAME;
		}
		[FieldData("AREA_ID", "INTEGER", IsPrimary=true)] 
		public int AREAID { get; set; }
		[FieldData("NAME", "TEXT")] 
		public string NAME{ get; set; }
		[FieldData("COMMENT", "TEXT")] 
		public string COMMENT{ get; set; }
		[FieldData("CLEAR_REWARD_ID", "INTEGER")] 
		public int CLEARREWARDID { get; set; }
		[FieldData("COMP_REWARD_ID", "INTEGER")] 
		public int COMPREWARDID { get; set; }
		[FieldData("MUSIC_ID", "INTEGER")] 
		public int MUSICID { get; set; }
		[FieldData("MAX_NOTE", "INTEGER")] 
		public int MAXNOTE { get; set; }
		[FieldData("RESOURCES_IMG_PATH", "TEXT")] 
		public string RESOURCESIMGPATH{ get; set; }
		[FieldData("RESOURCES_IMG_FILE_NAME", "TEXT")] 
		public string RESOURCESIMGFILENAME{ get; set; }
		[FieldData("RESOURCES_BGM_PATH", "TEXT")] 
		public string RESOURCESBGMPATH{ get; set; }
		[FieldData("RESOURCES_BGM_FILE_NAME", "TEXT")] 
		public string RESOURCESBGMFILENAME{ get; set; }
		public override string ToString()
		{
			// The trailing comma after the last piece is legal C# and adds no element, so the 11
			// pieces are joined with 10 commas.
			string[] src =
			{
				"\"AREA_ID\":" + JsonExtensions.ToJson(this.AREAID),
				"\"NAME\":" + JsonExtensions.ToJson(this.NAME),
				"\"COMMENT\":" + JsonExtensions.ToJson(this.COMMENT),
				"\"CLEAR_REWARD_ID\":" + JsonExtensions.ToJson(this.CLEARREWARDID),
				"\"COMP_REWARD_ID\":" + JsonExtensions.ToJson(this.COMPREWARDID),
				"\"MUSIC_ID\":" + JsonExtensions.ToJson(this.MUSICID),
				"\"MAX_NOTE\":" + JsonExtensions.ToJson(this.MAXNOTE),
				"\"RESOURCES_IMG_PATH\":" + JsonExtensions.ToJson(this.RESOURCESIMGPATH),
				"\"RESOURCES_IMG_FILE_NAME\":" + JsonExtensions.ToJson(this.RESOURCESIMGFILENAME),
				"\"RESOURCES_BGM_PATH\":" + JsonExtensions.ToJson(this.RESOURCESBGMPATH),
				"\"RESOURCES_BGM_FILE_NAME\":" + JsonExtensions.ToJson(this.RESOURCESBGMFILENAME),
			};
			return "{" + string.Join(",", src) + "}";
		}
 		public static M_AREA Parse(string json)
		{
			// The typed null only fixes which Create overload is called. ParseList passes a
			// List-typed null instead.
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (M_AREA)null);
		}
		public static System.Collections.Generic.List<M_AREA> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<M_AREA>)null);
		}
	}
}
