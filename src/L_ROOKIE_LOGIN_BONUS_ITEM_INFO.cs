/// <summary>
/// Adds an item name and count to L_ITEM_INFO, starting at empty and -1. copy assigns just these
/// two from another instance of this class and does not call base.copy, so members from L_ITEM_INFO
/// stay as they were.
/// </summary>
public class L_ROOKIE_LOGIN_BONUS_ITEM_INFO : L_ITEM_INFO
{
	public L_ROOKIE_LOGIN_BONUS_ITEM_INFO()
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
		L_ROOKIE_LOGIN_BONUS_ITEM_INFO src = (L_ROOKIE_LOGIN_BONUS_ITEM_INFO)objParam;
		this.ITEM_NAME = src.ITEM_NAME;
		this.ITEM_COUNT = src.ITEM_COUNT;
	}
}
