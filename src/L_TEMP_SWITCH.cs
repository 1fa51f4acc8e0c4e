/// <summary>
/// Holds one switch record of ten int properties plus an asset path and name. The constructor sets
/// every int to 0 and both strings to empty, and copy overwrites all twelve from another
/// L_TEMP_SWITCH.
/// </summary>
public class L_TEMP_SWITCH : DB_TableBase
{
	public int ID { get; set; }
	public int TALK_ID { get; set; }
	public int LINK_ID { get; set; }
	public int MODE { get; set; }
	public int INIT_FLAG { get; set; }
	public int LIMIT_COUNT { get; set; }
	public int COUNT { get; set; }
	public string ASSET_PATH { get; set; }
	public string ASSET_NAME { get; set; }
	public int X { get; set; }
	public int Y { get; set; }
	public int IS_TALK { get; set; }

	public L_TEMP_SWITCH ()
	{
		this.ID = 0;
		this.TALK_ID = 0;
		this.LINK_ID = 0;
		this.MODE = 0;
		this.INIT_FLAG = 0;
		this.LIMIT_COUNT = 0;
		this.COUNT = 0;
		this.ASSET_PATH = string.Empty;
		this.ASSET_NAME = string.Empty;
		this.X = 0;
		this.Y = 0;
		this.IS_TALK = 0;
	}

	public override void copy (object objParam)
	{
		L_TEMP_SWITCH p1 = (L_TEMP_SWITCH)objParam;
		this.ID = p1.ID;
		this.TALK_ID = p1.TALK_ID;
		this.LINK_ID = p1.LINK_ID;
		this.MODE = p1.MODE;
		this.INIT_FLAG = p1.INIT_FLAG;
		this.LIMIT_COUNT = p1.LIMIT_COUNT;
		// COUNT and LIMIT_COUNT are copied as they stand, and neither method compares or clamps
		// one against the other.
		this.COUNT = p1.COUNT;
		this.ASSET_PATH = p1.ASSET_PATH;
		this.ASSET_NAME = p1.ASSET_NAME;
		this.X = p1.X;
		this.Y = p1.Y;
		this.IS_TALK = p1.IS_TALK;
	}
}
