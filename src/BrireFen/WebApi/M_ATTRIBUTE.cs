/*
 * Maps one M_ATTRIBUTE row, made of an ATTRIBUTE_ID key and an ATTRIBUTE_NAME text, to an object
 * with hand-written JSON output and LitJson-based parsing.
 */
namespace BrireFen.WebApi
{
	[Table("M_ATTRIBUTE")]
	public  class M_ATTRIBUTE
	{
		public M_ATTRIBUTE()
		{
			// Only the id is set, to -1, and the name stays null.
			this.ATTRIBUTEID = -1;
		}
		public M_ATTRIBUTE(int aTTRIBUTEID,string aTTRIBUTENAME)
		{
			this.ATTRIBUTEID = aTTRIBUTEID;
			this.ATTRIBUTENAME = aTTRIBUTENAME;
		}
		[FieldData("ATTRIBUTE_ID", "INTEGER", IsPrimary=true)] 
		public int ATTRIBUTEID { get; set; }
		[FieldData("ATTRIBUTE_NAME", "TEXT")] 
		public string ATTRIBUTENAME{ get; set; }
		public override string ToString()
		{
			string[] src =
			{
				"\"ATTRIBUTE_ID\":" + JsonExtensions.ToJson(this.ATTRIBUTEID),
				"\"ATTRIBUTE_NAME\":" + JsonExtensions.ToJson(this.ATTRIBUTENAME),
			};
			// The two pieces are joined with one comma inside the braces.
			return "{" + string.Join(",", src) + "}";
		}
 		public static M_ATTRIBUTE Parse(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (M_ATTRIBUTE)null);
		}
		public static System.Collections.Generic.List<M_ATTRIBUTE> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<M_ATTRIBUTE>)null);
		}
	}
}
