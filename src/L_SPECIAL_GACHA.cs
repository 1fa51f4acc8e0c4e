/// <summary>
/// Holds one special gacha entry: its ID, a received status, the reward icon path and name, and a
/// skip target. The constructor sets ID and GET_STATUS to -1, the strings to empty and SKIP_TARGET
/// to 0, and copy overwrites all five from another instance.
/// </summary>
public class L_SPECIAL_GACHA : DB_TableBase
{
	public L_SPECIAL_GACHA ()
	{
		ID = -1;
		GET_STATUS = -1;
		REWARD_ICON_PATH = string.Empty;
		REWARD_ICON_NAME = string.Empty;
		// SKIP_TARGET alone starts at 0 rather than -1.
		SKIP_TARGET = 0;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 特別ガシャID
	/// </summary>
	public int ID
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

	/// <summary>
	/// スキップ先
	/// </summary>
	public int SKIP_TARGET
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		L_SPECIAL_GACHA src = (L_SPECIAL_GACHA)objParam;
		this.ID = src.ID;
		this.GET_STATUS = src.GET_STATUS;
		this.REWARD_ICON_PATH = src.REWARD_ICON_PATH;
		this.REWARD_ICON_NAME = src.REWARD_ICON_NAME;
		this.SKIP_TARGET = src.SKIP_TARGET;
	}
}
