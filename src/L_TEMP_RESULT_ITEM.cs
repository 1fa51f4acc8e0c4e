/// <summary>
/// Holds one result-item record as nine typed properties. The constructor puts each property in a
/// known starting state, and copy, which overrides DB_TableBase, overwrites all nine from another
/// L_TEMP_RESULT_ITEM.
/// </summary>
public class L_TEMP_RESULT_ITEM : DB_TableBase
{
	public int ITEM_TYPE { get; set; }
	public string ICON_SPRITE_NAME { get; set; }
	public string ICON_ASSET_NAME { get; set; }
	public string ICON_ASSET_PATH { get; set; }
	public string ITEM_ASSET_NAME { get; set; }
	public string ITEM_ASSET_PATH { get; set; }
	public int VALUE { get; set; }
	public int ATTRIBUTE_TYPE { get; set; }
	public int ITEM_RANK { get; set; }

	public L_TEMP_RESULT_ITEM ()
	{
		// ITEM_TYPE starts at -1 while the numeric fields below start at 0, so a default row can
		// be told apart from one whose type was set to 0.
		this.ITEM_TYPE = -1;
		this.ICON_SPRITE_NAME = string.Empty;
		this.ICON_ASSET_NAME = string.Empty;
		this.ICON_ASSET_PATH = string.Empty;
		this.ITEM_ASSET_NAME = string.Empty;
		this.ITEM_ASSET_PATH = string.Empty;
		this.VALUE = 0;
		this.ATTRIBUTE_TYPE = 0;
		this.ITEM_RANK = 0;
	}

	public override void copy (object objParam)
	{
		L_TEMP_RESULT_ITEM p1 = (L_TEMP_RESULT_ITEM)objParam;

		this.ITEM_TYPE = p1.ITEM_TYPE;
		this.ICON_SPRITE_NAME = p1.ICON_SPRITE_NAME;
		this.ICON_ASSET_NAME = p1.ICON_ASSET_NAME;
		this.ICON_ASSET_PATH = p1.ICON_ASSET_PATH;
		this.ITEM_ASSET_NAME = p1.ITEM_ASSET_NAME;
		this.ITEM_ASSET_PATH = p1.ITEM_ASSET_PATH;
		this.VALUE = p1.VALUE;
		this.ATTRIBUTE_TYPE = p1.ATTRIBUTE_TYPE;
		this.ITEM_RANK = p1.ITEM_RANK;
	}
}
