/// <summary>
/// Has the same two members, defaults and copy as L_ROOKIE_LOGIN_BONUS_ITEM_INFO but is its own
/// type, so its copy cast accepts only an L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT, and L_ITEM_INFO's
/// members are left alone by copy.
/// </summary>
public class L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT : L_ITEM_INFO
{
	public L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT()
	{
		ITEM_NAME = string.Empty;
		ITEM_COUNT = -1;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 報酬名称
	/// </summary>
	public string ITEM_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬数
	/// </summary>
	public int ITEM_COUNT
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT src = (L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT)objParam;
		this.ITEM_NAME = src.ITEM_NAME;
		this.ITEM_COUNT = src.ITEM_COUNT;
	}
}
