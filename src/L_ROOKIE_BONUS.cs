/// <summary>
/// Holds one rookie login bonus entry: a bonus ID, a day count, a received status and the reward
/// icon path and name. Its members and defaults match L_PAYMENT_LOGIN_BONUS, ints at -1 and strings
/// empty; copy overwrites all five from another L_ROOKIE_BONUS.
/// </summary>
public class L_ROOKIE_BONUS : DB_TableBase
{
	public L_ROOKIE_BONUS ()
	{
		BONUS_ID = -1;
		BONUS_COUNT = -1;
		GET_STATUS = -1;
		REWARD_ICON_PATH = string.Empty;
		REWARD_ICON_NAME = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 新規ログインID
	/// </summary>
	public int BONUS_ID
	{
		get;
		set;
	}

	/// <summary>
	/// ログイン日数
	/// </summary>
	public int BONUS_COUNT
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬受領済み
	/// </summary>
	public int GET_STATUS
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬アイコンパス
	/// </summary>
	public string REWARD_ICON_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬アイコン名
	/// </summary>
	public string REWARD_ICON_NAME
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// The cast rejects an L_PAYMENT_LOGIN_BONUS even though the members match, since the two
		// classes are separate types.
		L_ROOKIE_BONUS src = (L_ROOKIE_BONUS)objParam;
		this.BONUS_ID = src.BONUS_ID;
		this.BONUS_COUNT = src.BONUS_COUNT;
		this.GET_STATUS = src.GET_STATUS;
		this.REWARD_ICON_PATH = src.REWARD_ICON_PATH;
		this.REWARD_ICON_NAME = src.REWARD_ICON_NAME;
	}
}
