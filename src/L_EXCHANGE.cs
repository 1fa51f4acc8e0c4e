/// <summary>
/// Holds one exchange row as int and string properties, with -1 and empty strings marking values
/// not yet filled. Start and end dates and times stay as raw strings, and nothing here parses or
/// compares them.
/// </summary>
public class L_EXCHANGE : DB_TableBase
{
	public int EXCHANGE_ID
	{
		get;
		set;
	}

	public int EXCHANGE_EVENT_GROUP_ID
	{
		get;
		set;
	}

	public int EVENT_TYPE
	{
		get;
		set;
	}

	public string START_DATE
	{
		get;
		set;
	}

	public string START_TIME
	{
		get;
		set;
	}

	public string END_DATE
	{
		get;
		set;
	}

	public string END_TIME
	{
		get;
		set;
	}

	public int EXCHANGE_COUNT
	{
		get;
		set;
	}

	/// <summary>
	/// Every int starts at -1 and every string at empty, so a fresh row holds no null strings.
	/// </summary>
	public L_EXCHANGE()
	{
		this.EXCHANGE_ID = -1;
		this.EXCHANGE_EVENT_GROUP_ID = -1;
		this.EVENT_TYPE = -1;
		this.START_DATE = string.Empty;
		this.START_TIME = string.Empty;
		this.END_DATE = string.Empty;
		this.END_TIME = string.Empty;
		this.EXCHANGE_COUNT = -1;
	}

	/// <summary>
	/// Overwrites every property from objParam, which must be an L_EXCHANGE. All values are ints or
	/// immutable strings, so the two rows share nothing that can change under the other.
	/// </summary>
	public override void copy(object objParam)
	{
		L_EXCHANGE l_EXCHANGE = (L_EXCHANGE)objParam;
		this.EXCHANGE_ID = l_EXCHANGE.EXCHANGE_ID;
		this.EXCHANGE_EVENT_GROUP_ID = l_EXCHANGE.EXCHANGE_EVENT_GROUP_ID;
		this.EVENT_TYPE = l_EXCHANGE.EVENT_TYPE;
		this.START_DATE = l_EXCHANGE.START_DATE;
		this.START_TIME = l_EXCHANGE.START_TIME;
		this.END_DATE = l_EXCHANGE.END_DATE;
		this.END_TIME = l_EXCHANGE.END_TIME;
		this.EXCHANGE_COUNT = l_EXCHANGE.EXCHANGE_COUNT;
	}
}
