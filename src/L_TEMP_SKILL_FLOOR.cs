/// <summary>
/// Holds one skill-floor record made of five int identifiers and six strings: a fly text, two asset
/// path and name pairs, and a motion name. The constructor sets the ints to 0 and the strings to
/// empty, and copy overwrites all eleven from another L_TEMP_SKILL_FLOOR.
/// </summary>
public class L_TEMP_SKILL_FLOOR : DB_TableBase
{
	public int SKILL_FLOOR_ID { get; set; }
	public int SKILL_ID { get; set; }
	public int SKILL_DETAIL_ID { get; set; }
	public int SKILL_GROWTH_ID { get; set; }
	public int SKILL_LV { get; set; }
	public string FLY_TEXT { get; set; }
	public string SKILL_ASSET_PATH { get; set; }
	public string SKILL_ASSET_NAME { get; set; }
	public string SKILL_ASSET_SE_PATH { get; set; }
	public string SKILL_ASSET_SE_NAME { get; set; }
	public string MOTION_NAME { get; set; }

	public L_TEMP_SKILL_FLOOR ()
	{
		this.SKILL_FLOOR_ID = 0;
		this.SKILL_ID = 0;
		this.SKILL_DETAIL_ID = 0;
		this.SKILL_GROWTH_ID = 0;
		this.SKILL_LV = 0;
		this.FLY_TEXT = string.Empty;
		this.SKILL_ASSET_PATH = string.Empty;
		this.SKILL_ASSET_NAME = string.Empty;
		this.SKILL_ASSET_SE_PATH = string.Empty;
		this.SKILL_ASSET_SE_NAME = string.Empty;
		this.MOTION_NAME = string.Empty;
	}

	public override void copy (object objParam)
	{
		// String properties are assigned by reference, and because strings are immutable, later
		// reassigning one on either instance leaves the other unchanged.
		L_TEMP_SKILL_FLOOR p1 = (L_TEMP_SKILL_FLOOR)objParam;
		this.SKILL_FLOOR_ID = p1.SKILL_FLOOR_ID;
		this.SKILL_ID = p1.SKILL_ID;
		this.SKILL_DETAIL_ID = p1.SKILL_DETAIL_ID;
		this.SKILL_GROWTH_ID = p1.SKILL_GROWTH_ID;
		this.SKILL_LV = p1.SKILL_LV;
		this.FLY_TEXT = p1.FLY_TEXT;
		this.SKILL_ASSET_PATH = p1.SKILL_ASSET_PATH;
		this.SKILL_ASSET_NAME = p1.SKILL_ASSET_NAME;
		this.SKILL_ASSET_SE_PATH = p1.SKILL_ASSET_SE_PATH;
		this.SKILL_ASSET_SE_NAME = p1.SKILL_ASSET_SE_NAME;
		this.MOTION_NAME = p1.MOTION_NAME;
	}
}
