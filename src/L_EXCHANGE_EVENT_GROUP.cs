/// <summary>
/// Holds one exchange event group row: an id, an event type, an asset path and name, and start and
/// end date strings. It is filled from defaults or copied wholesale from another row.
/// </summary>
public class L_EXCHANGE_EVENT_GROUP : DB_TableBase
{
	public int ID
	{
		get;
		set;
	}

	public int EVENT_TYPE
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

	/// <summary>
	/// Both ints start at -1 and all four strings at empty.
	/// </summary>
	public L_EXCHANGE_EVENT_GROUP()
	{
		this.ID = -1;
		this.EVENT_TYPE = -1;
		this.ASSET_PATH = string.Empty;
		this.ASSET_NAME = string.Empty;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
	}

	/// <summary>
	/// The cast throws unless objParam is an L_EXCHANGE_EVENT_GROUP, and a null argument fails on
	/// the first property read.
	/// </summary>
	public override void copy(object objParam)
	{
		L_EXCHANGE_EVENT_GROUP l_EXCHANGE_EVENT_GROUP = (L_EXCHANGE_EVENT_GROUP)objParam;
		this.ID = l_EXCHANGE_EVENT_GROUP.ID;
		this.EVENT_TYPE = l_EXCHANGE_EVENT_GROUP.EVENT_TYPE;
		this.ASSET_PATH = l_EXCHANGE_EVENT_GROUP.ASSET_PATH;
		this.ASSET_NAME = l_EXCHANGE_EVENT_GROUP.ASSET_NAME;
		this.START_DATE = l_EXCHANGE_EVENT_GROUP.START_DATE;
		this.END_DATE = l_EXCHANGE_EVENT_GROUP.END_DATE;
	}
}
