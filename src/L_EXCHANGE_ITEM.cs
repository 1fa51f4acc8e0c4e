/// <summary>
/// Holds one row of an exchange's item list, keyed by EXCHANGE_ID, with item name, counts, unit
/// text and an asset path and name. It carries only values: nothing here ties ITEM_COUNT to
/// ITEM_OWN_COUNT or checks either one.
/// </summary>
public class L_EXCHANGE_ITEM : DB_TableBase
{
	public int EXCHANGE_ID
	{
		get;
		set;
	}

	public int EXCHANGE_ITEM_TYPE
	{
		get;
		set;
	}

	public string ITEM_NAME
	{
		get;
		set;
	}

	public int ITEM_TYPE
	{
		get;
		set;
	}

	public int ITEM_COUNT
	{
		get;
		set;
	}

	public int ITEM_OWN_COUNT
	{
		get;
		set;
	}

	public string ITEM_UNIT
	{
		get;
		set;
	}

	public int CARD_ATTRIBUTE_TYPE
	{
		get;
		set;
	}

	public string ASSET_PATH
	{
		get;
		set;
	}

	public string ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// ITEM_TYPE and CARD_ATTRIBUTE_TYPE start at 0 while the other ints start at -1. A check for
	/// an unset value must use the right sentinel for each field.
	/// </summary>
	public L_EXCHANGE_ITEM()
	{
		this.EXCHANGE_ID = -1;
		this.EXCHANGE_ITEM_TYPE = -1;
		this.ITEM_NAME = string.Empty;
		this.ITEM_TYPE = 0;
		this.ITEM_COUNT = -1;
		this.ITEM_OWN_COUNT = -1;
		this.ITEM_UNIT = string.Empty;
		this.CARD_ATTRIBUTE_TYPE = 0;
		this.ASSET_PATH = string.Empty;
		this.ASSET_NAME = string.Empty;
	}

	/// <summary>
	/// Copies all ten properties from objParam, which must be an L_EXCHANGE_ITEM or the cast
	/// throws.
	/// </summary>
	public override void copy(object objParam)
	{
		L_EXCHANGE_ITEM l_EXCHANGE_ITEM = (L_EXCHANGE_ITEM)objParam;
		this.EXCHANGE_ID = l_EXCHANGE_ITEM.EXCHANGE_ID;
		this.EXCHANGE_ITEM_TYPE = l_EXCHANGE_ITEM.EXCHANGE_ITEM_TYPE;
		this.ITEM_NAME = l_EXCHANGE_ITEM.ITEM_NAME;
		this.ITEM_TYPE = l_EXCHANGE_ITEM.ITEM_TYPE;
		this.ITEM_COUNT = l_EXCHANGE_ITEM.ITEM_COUNT;
		this.ITEM_OWN_COUNT = l_EXCHANGE_ITEM.ITEM_OWN_COUNT;
		this.ITEM_UNIT = l_EXCHANGE_ITEM.ITEM_UNIT;
		this.CARD_ATTRIBUTE_TYPE = l_EXCHANGE_ITEM.CARD_ATTRIBUTE_TYPE;
		this.ASSET_PATH = l_EXCHANGE_ITEM.ASSET_PATH;
		this.ASSET_NAME = l_EXCHANGE_ITEM.ASSET_NAME;
	}
}
