/// <summary>
/// Holds one gacha list row: ids and type codes, limits and counters, name and description text,
/// prices, date strings, banner and button asset names and paths, and step-up fields. Default
/// values mix two sentinels. Some ints start at -1 and others at 0, so "unset" means a different
/// number depending on the field. BANNER_CNT and SPECIAL_GACHA_ID are strings, not ints, so any
/// numeric use needs parsing outside this class. copy overwrites all 39 properties from another
/// row.
/// </summary>
public class L_GACHA_LIST : DB_TableBase
{
	public int GACHA_ID
	{
		get;
		set;
	}

	public int GACHA_TYPE
	{
		get;
		set;
	}

	public int SP_TYPE
	{
		get;
		set;
	}

	public int PURCHASE_TYPE
	{
		get;
		set;
	}

	public int LIMIT_TYPE
	{
		get;
		set;
	}

	public int LIMIT_CNT
	{
		get;
		set;
	}

	public int FREE_LIMIT_CNT
	{
		get;
		set;
	}

	public int USE_EVENT_POINT_ID
	{
		get;
		set;
	}

	public string GACHA_NAME
	{
		get;
		set;
	}

	public int VIEW_ORDER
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
	/// PURCHASE_SINGLE_PAY_VALUE defaults to 0, but SINGLE_PAY_VALUE and N_TIMES_PAY_VALUE default
	/// to -1, so a caller testing for an unset price must check each field against its own
	/// sentinel.
	/// </summary>
	public int PURCHASE_SINGLE_PAY_VALUE
	{
		get;
		set;
	}

	public int SINGLE_PAY_VALUE
	{
		get;
		set;
	}

	public int N_TIMES_PAY_VALUE
	{
		get;
		set;
	}

	public string TITLE
	{
		get;
		set;
	}

	public string SINGLE_DESCRIPTION
	{
		get;
		set;
	}

	public string N_TIMES_DESCRIPTION
	{
		get;
		set;
	}

	public int RANK_MAX_TYPE
	{
		get;
		set;
	}

	public int RANK_MAX_RARE
	{
		get;
		set;
	}

	/// <summary>
	/// BANNER_CNT is held as a string and defaults to empty, so code that reads it as a count must
	/// parse it and handle the empty case.
	/// </summary>
	public string BANNER_CNT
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

	public string BUTTON_ASSET_NAME
	{
		get;
		set;
	}

	public string BUTTON_ASSET_PATH
	{
		get;
		set;
	}

	public string TEN_BUTTON_ASSET_NAME
	{
		get;
		set;
	}

	public string TEN_BUTTON_ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// SPECIAL_GACHA_ID is a string and defaults to empty, while GACHA_ID is an int that defaults
	/// to -1.
	/// </summary>
	public string SPECIAL_GACHA_ID
	{
		get;
		set;
	}

	public int GACHA_BONUS_ID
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

	/// <summary>
	/// Both flags are ints that start at 0, not bools.
	/// </summary>
	public int STEP_UP_FLAG
	{
		get;
		set;
	}

	public int COUNT_MAX_FLAG
	{
		get;
		set;
	}

	/// <summary>
	/// Both execution counters start at 0, so a fresh row reads as never executed rather than
	/// unknown.
	/// </summary>
	public int EXEC_CNT
	{
		get;
		set;
	}

	public int FREE_EXEC_CNT
	{
		get;
		set;
	}

	/// <summary>
	/// STEP_NO starts at -1 while GROUP_ID, STEP_MAX_COUNT and TICKET_ITEM_ID start at 0.
	/// </summary>
	public int STEP_NO
	{
		get;
		set;
	}

	public int GROUP_ID
	{
		get;
		set;
	}

	public int STEP_MAX_COUNT
	{
		get;
		set;
	}

	public int TICKET_ITEM_ID
	{
		get;
		set;
	}

	/// <summary>
	/// The ints left at 0 are PURCHASE_TYPE, USE_EVENT_POINT_ID, PURCHASE_SINGLE_PAY_VALUE,
	/// RANK_MAX_TYPE, RANK_MAX_RARE, STEP_UP_FLAG, COUNT_MAX_FLAG, EXEC_CNT, FREE_EXEC_CNT,
	/// GROUP_ID, STEP_MAX_COUNT and TICKET_ITEM_ID. Every other int starts at -1 and every string
	/// at empty.
	/// </summary>
	public L_GACHA_LIST()
	{
		this.GACHA_ID = -1;
		this.GACHA_TYPE = -1;
		this.SP_TYPE = -1;
		this.PURCHASE_TYPE = 0;
		this.LIMIT_TYPE = -1;
		this.LIMIT_CNT = -1;
		this.FREE_LIMIT_CNT = -1;
		this.USE_EVENT_POINT_ID = 0;
		this.GACHA_NAME = string.Empty;
		this.VIEW_ORDER = -1;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
		this.PURCHASE_SINGLE_PAY_VALUE = 0;
		this.TITLE = string.Empty;
		this.SINGLE_PAY_VALUE = -1;
		this.N_TIMES_PAY_VALUE = -1;
		this.SINGLE_DESCRIPTION = string.Empty;
		this.N_TIMES_DESCRIPTION = string.Empty;
		this.RANK_MAX_TYPE = 0;
		this.RANK_MAX_RARE = 0;
		this.BANNER_CNT = string.Empty;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.BUTTON_ASSET_NAME = string.Empty;
		this.BUTTON_ASSET_PATH = string.Empty;
		this.TEN_BUTTON_ASSET_NAME = string.Empty;
		this.TEN_BUTTON_ASSET_PATH = string.Empty;
		this.SPECIAL_GACHA_ID = string.Empty;
		this.GACHA_BONUS_ID = -1;
		this.MOVE_TYPE = -1;
		this.MOVE_VALUE = string.Empty;
		this.STEP_UP_FLAG = 0;
		this.COUNT_MAX_FLAG = 0;
		this.EXEC_CNT = 0;
		this.FREE_EXEC_CNT = 0;
		this.STEP_NO = -1;
		this.GROUP_ID = 0;
		this.STEP_MAX_COUNT = 0;
		this.TICKET_ITEM_ID = 0;
	}

	/// <summary>
	/// The cast throws unless objParam is an L_GACHA_LIST. All values are ints or immutable
	/// strings, so the copy shares nothing mutable with the source.
	/// </summary>
	public override void copy(object objParam)
	{
		L_GACHA_LIST param = (L_GACHA_LIST)objParam;
		this.GACHA_ID = param.GACHA_ID;
		this.GACHA_TYPE = param.GACHA_TYPE;
		this.SP_TYPE = param.SP_TYPE;
		this.PURCHASE_TYPE = param.PURCHASE_TYPE;
		this.LIMIT_TYPE = param.LIMIT_TYPE;
		this.LIMIT_CNT = param.LIMIT_CNT;
		this.FREE_LIMIT_CNT = param.FREE_LIMIT_CNT;
		this.USE_EVENT_POINT_ID = param.USE_EVENT_POINT_ID;
		this.GACHA_NAME = param.GACHA_NAME;
		this.VIEW_ORDER = param.VIEW_ORDER;
		this.START_DATE = param.START_DATE;
		this.END_DATE = param.END_DATE;
		this.PURCHASE_SINGLE_PAY_VALUE = param.PURCHASE_SINGLE_PAY_VALUE;
		this.TITLE = param.TITLE;
		this.SINGLE_PAY_VALUE = param.SINGLE_PAY_VALUE;
		this.N_TIMES_PAY_VALUE = param.N_TIMES_PAY_VALUE;
		this.SINGLE_DESCRIPTION = param.SINGLE_DESCRIPTION;
		this.N_TIMES_DESCRIPTION = param.N_TIMES_DESCRIPTION;
		this.RANK_MAX_TYPE = param.RANK_MAX_TYPE;
		this.RANK_MAX_RARE = param.RANK_MAX_RARE;
		this.BANNER_CNT = param.BANNER_CNT;
		this.ASSET_NAME = param.ASSET_NAME;
		this.ASSET_PATH = param.ASSET_PATH;
		this.BUTTON_ASSET_NAME = param.BUTTON_ASSET_NAME;
		this.BUTTON_ASSET_PATH = param.BUTTON_ASSET_PATH;
		this.TEN_BUTTON_ASSET_NAME = param.TEN_BUTTON_ASSET_NAME;
		this.TEN_BUTTON_ASSET_PATH = param.TEN_BUTTON_ASSET_PATH;
		this.SPECIAL_GACHA_ID = param.SPECIAL_GACHA_ID;
		this.GACHA_BONUS_ID = param.GACHA_BONUS_ID;
		this.MOVE_TYPE = param.MOVE_TYPE;
		this.MOVE_VALUE = param.MOVE_VALUE;
		this.STEP_UP_FLAG = param.STEP_UP_FLAG;
		this.COUNT_MAX_FLAG = param.COUNT_MAX_FLAG;
		this.EXEC_CNT = param.EXEC_CNT;
		this.FREE_EXEC_CNT = param.FREE_EXEC_CNT;
		this.STEP_NO = param.STEP_NO;
		this.GROUP_ID = param.GROUP_ID;
		this.STEP_MAX_COUNT = param.STEP_MAX_COUNT;
		this.TICKET_ITEM_ID = param.TICKET_ITEM_ID;
	}
}
