/// <summary>
/// Holds one gacha menu entry: a menu id, the gacha it points to, type codes, an asset name and
/// path, a sort number and start and end date strings. Rows are filled from defaults or by copy,
/// and no ordering or date check happens here.
/// </summary>
public class L_GACHA_MENU : DB_TableBase
{
	public int MENU_ID
	{
		get;
		set;
	}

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

	public int SPECIAL_TYPE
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

	public int ORDER_NUM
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
	/// Unlike most rows in this set, every int defaults to 0 rather than -1, so an unset field
	/// reads as 0.
	/// </summary>
	public L_GACHA_MENU()
	{
		this.MENU_ID = 0;
		this.GACHA_ID = 0;
		this.GACHA_TYPE = 0;
		this.SPECIAL_TYPE = 0;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.ORDER_NUM = 0;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
	}

	/// <summary>
	/// Copies all nine properties from objParam, which must be an L_GACHA_MENU.
	/// </summary>
	public override void copy(object objParam)
	{
		L_GACHA_MENU l_GACHA_MENU = (L_GACHA_MENU)objParam;
		this.MENU_ID = l_GACHA_MENU.MENU_ID;
		this.GACHA_ID = l_GACHA_MENU.GACHA_ID;
		this.GACHA_TYPE = l_GACHA_MENU.GACHA_TYPE;
		this.SPECIAL_TYPE = l_GACHA_MENU.SPECIAL_TYPE;
		this.ASSET_NAME = l_GACHA_MENU.ASSET_NAME;
		this.ASSET_PATH = l_GACHA_MENU.ASSET_PATH;
		this.ORDER_NUM = l_GACHA_MENU.ORDER_NUM;
		this.START_DATE = l_GACHA_MENU.START_DATE;
		this.END_DATE = l_GACHA_MENU.END_DATE;
	}
}
