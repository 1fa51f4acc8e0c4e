/// <summary>
/// Holds one login bonus slot: its login count, a get-status code and a reward icon path and name,
/// with -1 and empty string as defaults.
/// </summary>
public class L_LOGIN_BONUS : DB_TableBase
{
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

	public L_LOGIN_BONUS()
	{
		this.LOGIN_COUNT = -1;
		this.GET_STATUS = -1;
		this.REWARD_ICON_PATH = string.Empty;
		this.REWARD_ICON_NAME = string.Empty;
	}

	/// <summary>
	/// The cast throws for any other row type, including L_LOGIN_BONUS_7DAYS.
	/// </summary>
	public override void copy(object objParam)
	{
		L_LOGIN_BONUS l_LOGIN_BONUS = (L_LOGIN_BONUS)objParam;
		this.LOGIN_COUNT = l_LOGIN_BONUS.LOGIN_COUNT;
		this.GET_STATUS = l_LOGIN_BONUS.GET_STATUS;
		this.REWARD_ICON_PATH = l_LOGIN_BONUS.REWARD_ICON_PATH;
		this.REWARD_ICON_NAME = l_LOGIN_BONUS.REWARD_ICON_NAME;
	}
}
