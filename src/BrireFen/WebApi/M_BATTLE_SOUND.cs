/*
 * Maps one M_BATTLE_SOUND row to an object and converts it to and from JSON. The row is keyed by
 * ID and holds a BATTLE_TYPE int plus two text columns, SE_KEY_NAME and SE_NAME.
 */
namespace BrireFen.WebApi
{
	[Table("M_BATTLE_SOUND")]
	public  class M_BATTLE_SOUND
	{
		/// <summary>
		/// ID and BATTLE_TYPE start at -1, and both text columns stay null.
		/// </summary>
		public M_BATTLE_SOUND()
		{
			this.ID = -1;
			this.BATTLETYPE = -1;
		}
		/// <summary>
		/// SE_KEY_NAME comes before SE_NAME. Both are strings, so only position keeps them apart.
		/// </summary>
		public M_BATTLE_SOUND(int iD,int bATTLETYPE,string sEKEYNAME,string sENAME)
		{
			this.ID = iD;
			this.BATTLETYPE = bATTLETYPE;
			this.SEKEYNAME = sEKEYNAME;
			this.SENAME = sENAME;
		}
		[FieldData("ID", "INTEGER", IsPrimary=true)] 
		public int ID { get; set; }
		[FieldData("BATTLE_TYPE", "INTEGER")] 
		public int BATTLETYPE { get; set; }
		[FieldData("SE_KEY_NAME", "TEXT")] 
		public string SEKEYNAME{ get; set; }
		[FieldData("SE_NAME", "TEXT")] 
		public string SENAME{ get; set; }
		public override string ToString()
		{
			string[] src =
			{
				"\"ID\":" + JsonExtensions.ToJson(this.ID),
				"\"BATTLE_TYPE\":" + JsonExtensions.ToJson(this.BATTLETYPE),
				"\"SE_KEY_NAME\":" + JsonExtensions.ToJson(this.SEKEYNAME),
				"\"SE_NAME\":" + JsonExtensions.ToJson(this.SENAME),
			};
			// The four pieces are joined with three commas.
			return "{" + string.Join(",", src) + "}";
		}
 		public static M_BATTLE_SOUND Parse(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (M_BATTLE_SOUND)null);
		}
		public static System.Collections.Generic.List<M_BATTLE_SOUND> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.JsonMapper.ToObject(json), (System.Collections.Generic.List<M_BATTLE_SOUND>)null);
		}
	}
}
