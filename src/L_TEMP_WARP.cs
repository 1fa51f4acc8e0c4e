/// <summary>
/// Holds one warp record as an int ID and eight strings, giving an asset path and name and an SE
/// path and name for each of the IN and OUT sides. The constructor sets ID to 0 and every string to
/// empty, and copy overwrites all nine properties.
/// </summary>
public class L_TEMP_WARP : DB_TableBase
{
	public int ID {get; set;}
	public string IN_ASSET_PATH {get; set;}
	public string IN_ASSET_NAME {get; set;}
	public string IN_SE_ASSET_PATH {get; set;}
	public string IN_SE_ASSET_NAME {get; set;}
	public string OUT_ASSET_PATH {get; set;}
	public string OUT_ASSET_NAME {get; set;}
	public string OUT_SE_ASSET_PATH {get; set;}
	public string OUT_SE_ASSET_NAME {get; set;}
	
	public L_TEMP_WARP ()
	{
		this.ID = 0;
		this.IN_ASSET_PATH = string.Empty;
		this.IN_ASSET_NAME = string.Empty;
		this.IN_SE_ASSET_PATH = string.Empty;
		this.IN_SE_ASSET_NAME = string.Empty;
		this.OUT_ASSET_PATH = string.Empty;
		this.OUT_ASSET_NAME = string.Empty;
		this.OUT_SE_ASSET_PATH = string.Empty;
		this.OUT_SE_ASSET_NAME = string.Empty;
	}
	
	public override void copy (object objParam)
	{
		// Each IN_ property is copied to its IN_ counterpart and each OUT_ property to its OUT_
		// counterpart, so no side is swapped.
		L_TEMP_WARP p1 = (L_TEMP_WARP)objParam;
		this.ID = p1.ID;
		this.IN_ASSET_PATH = p1.IN_ASSET_PATH;
		this.IN_ASSET_NAME = p1.IN_ASSET_NAME;
		this.IN_SE_ASSET_PATH = p1.IN_SE_ASSET_PATH;
		this.IN_SE_ASSET_NAME = p1.IN_SE_ASSET_NAME;
		this.OUT_ASSET_PATH = p1.OUT_ASSET_PATH;
		this.OUT_ASSET_NAME = p1.OUT_ASSET_NAME;
		this.OUT_SE_ASSET_PATH = p1.OUT_SE_ASSET_PATH;
		this.OUT_SE_ASSET_NAME = p1.OUT_SE_ASSET_NAME;
	}
}
