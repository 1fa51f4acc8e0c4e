/// <summary>
/// Holds one limited gacha ticket row: an id, the ticket item's id and name, start and end date
/// strings, and an asset path and name. No check here keeps the end date after the start date.
/// </summary>
public class L_LIMITED_GACHA_TICKET : DB_TableBase
{
	public int ID
	{
		get;
		set;
	}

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

	public string START_DATE
	{
		get;
		set;
	}

	public string END_DATE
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
	/// Both ints start at -1 and every string at empty.
	/// </summary>
	public L_LIMITED_GACHA_TICKET()
	{
		this.ID = -1;
		this.ITEM_ID = -1;
		this.ITEM_NAME = string.Empty;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.ASSET_NAME = string.Empty;
	}

	/// <summary>
	/// Copies all seven properties, and objParam must be an L_LIMITED_GACHA_TICKET.
	/// </summary>
	public override void copy(object objParam)
	{
		L_LIMITED_GACHA_TICKET l_LIMITED_GACHA_TICKET = (L_LIMITED_GACHA_TICKET)objParam;
		this.ID = l_LIMITED_GACHA_TICKET.ID;
		this.ITEM_ID = l_LIMITED_GACHA_TICKET.ITEM_ID;
		this.ITEM_NAME = l_LIMITED_GACHA_TICKET.ITEM_NAME;
		this.START_DATE = l_LIMITED_GACHA_TICKET.START_DATE;
		this.END_DATE = l_LIMITED_GACHA_TICKET.END_DATE;
		this.ASSET_PATH = l_LIMITED_GACHA_TICKET.ASSET_PATH;
		this.ASSET_NAME = l_LIMITED_GACHA_TICKET.ASSET_NAME;
	}
}
