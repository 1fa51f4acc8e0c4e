/// <summary>
/// Holds one display item of a reserved present, linked by reservation ID, with a name and an image
/// path and name. The constructor defaults the ID to -1 and the strings to empty, and copy
/// overwrites all four members.
/// </summary>
public class L_PRESENT_RESERVED_ITEM : DB_TableBase
{
	public L_PRESENT_RESERVED_ITEM ()
	{
		PRESENT_RESERVED_ID = -1;
		ITEM_NAME = string.Empty;
		ASSET_PATH = string.Empty;
		ASSET_NAME = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 受取プレゼント予約ID
	/// </summary>
	public int PRESENT_RESERVED_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 項目名称
	/// </summary>
	public string ITEM_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// パス
	/// </summary>
	public string ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// 画像名称
	/// </summary>
	public string ASSET_NAME
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// The cast throws if objParam is not an L_PRESENT_RESERVED_ITEM.
		L_PRESENT_RESERVED_ITEM src = (L_PRESENT_RESERVED_ITEM)objParam;
		this.PRESENT_RESERVED_ID = src.PRESENT_RESERVED_ID;
		this.ITEM_NAME = src.ITEM_NAME;
		this.ASSET_PATH = src.ASSET_PATH;
		this.ASSET_NAME = src.ASSET_NAME;
	}
}
