/// <summary>
/// Holds one item list row: an item id and name, a sort number, two start/end date string pairs, a
/// move label with type and value, a number with unit text, and an asset name and path. It is
/// filled from defaults or by copy.
/// </summary>
public class L_ITEM_LIST : DB_TableBase
{
	public int ITEM_ID
	{
		get;
		set;
	}

	public string ITEM_NAME
	{
		get;
		set;
	}

	public int ORDER_NUM
	{
		get;
		set;
	}

	/// <summary>
	/// Item dates and button dates are kept as separate raw string pairs. No relation between the
	/// two pairs is enforced here.
	/// </summary>
	public string ITEM_START_DATE
	{
		get;
		set;
	}

	public string ITEM_END_DATE
	{
		get;
		set;
	}

	public string BUTTON_START_DATE
	{
		get;
		set;
	}

	public string BUTTON_END_DATE
	{
		get;
		set;
	}

	public string MOVE_LABEL
	{
		get;
		set;
	}

	public int MOVE_TYPE
	{
		get;
		set;
	}

	public string MOVE_VALUE
	{
		get;
		set;
	}

	public int NUM
	{
		get;
		set;
	}

	public string UNIT
	{
		get;
		set;
	}

	public string ASSET_NAME
	{
		get;
		set;
	}

	public string ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// Every int starts at -1 and every string at empty.
	/// </summary>
	public L_ITEM_LIST()
	{
		this.ITEM_ID = -1;
		this.ITEM_NAME = string.Empty;
		this.ORDER_NUM = -1;
		this.ITEM_START_DATE = string.Empty;
		this.ITEM_END_DATE = string.Empty;
		this.BUTTON_START_DATE = string.Empty;
		this.BUTTON_END_DATE = string.Empty;
		this.MOVE_LABEL = string.Empty;
		this.MOVE_TYPE = -1;
		this.MOVE_VALUE = string.Empty;
		this.NUM = -1;
		this.UNIT = string.Empty;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
	}

	/// <summary>
	/// Copies all fourteen properties from objParam, which must be an L_ITEM_LIST or the cast
	/// throws.
	/// </summary>
	public override void copy(object objParam)
	{
		L_ITEM_LIST l_ITEM_LIST = (L_ITEM_LIST)objParam;
		this.ITEM_ID = l_ITEM_LIST.ITEM_ID;
		this.ITEM_NAME = l_ITEM_LIST.ITEM_NAME;
		this.ORDER_NUM = l_ITEM_LIST.ORDER_NUM;
		this.ITEM_START_DATE = l_ITEM_LIST.ITEM_START_DATE;
		this.ITEM_END_DATE = l_ITEM_LIST.ITEM_END_DATE;
		this.BUTTON_START_DATE = l_ITEM_LIST.BUTTON_START_DATE;
		this.BUTTON_END_DATE = l_ITEM_LIST.BUTTON_END_DATE;
		this.MOVE_LABEL = l_ITEM_LIST.MOVE_LABEL;
		this.MOVE_TYPE = l_ITEM_LIST.MOVE_TYPE;
		this.MOVE_VALUE = l_ITEM_LIST.MOVE_VALUE;
		this.NUM = l_ITEM_LIST.NUM;
		this.UNIT = l_ITEM_LIST.UNIT;
		this.ASSET_NAME = l_ITEM_LIST.ASSET_NAME;
		this.ASSET_PATH = l_ITEM_LIST.ASSET_PATH;
	}
}
