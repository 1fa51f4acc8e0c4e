/// <summary>
/// Holds one login bonus slot as L_LOGIN_BONUS does, plus a SEAT_ID, with -1 and empty string as
/// defaults. The two classes are unrelated types, so neither can be passed to the other's copy.
/// </summary>
public class L_LOGIN_BONUS_7DAYS : DB_TableBase
{
	public int SEAT_ID
	{
		get;
		set;
	}

	public int LOGIN_COUNT
	{
		get;
		set;
	}

	public int GET_STATUS
	{
		get;
		set;
	}

	public string REWARD_ICON_PATH
	{
		get;
		set;
	}

	public string REWARD_ICON_NAME
	{
		get;
		set;
	}

	public L_LOGIN_BONUS_7DAYS()
	{
		this.SEAT_ID = -1;
		this.LOGIN_COUNT = -1;
		this.GET_STATUS = -1;
		this.REWARD_ICON_PATH = string.Empty;
		this.REWARD_ICON_NAME = string.Empty;
	}

	/// <summary>
	/// Copies SEAT_ID along with the four shared fields, and objParam must be an
	/// L_LOGIN_BONUS_7DAYS.
	/// </summary>
	public override void copy(object objParam)
	{
		L_LOGIN_BONUS_7DAYS l_LOGIN_BONUS_7DAYS = (L_LOGIN_BONUS_7DAYS)objParam;
		this.SEAT_ID = l_LOGIN_BONUS_7DAYS.SEAT_ID;
		this.LOGIN_COUNT = l_LOGIN_BONUS_7DAYS.LOGIN_COUNT;
		this.GET_STATUS = l_LOGIN_BONUS_7DAYS.GET_STATUS;
		this.REWARD_ICON_PATH = l_LOGIN_BONUS_7DAYS.REWARD_ICON_PATH;
		this.REWARD_ICON_NAME = l_LOGIN_BONUS_7DAYS.REWARD_ICON_NAME;
	}
}
