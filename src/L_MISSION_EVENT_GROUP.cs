/// <summary>
/// Holds one mission event group record: an ID, an event type, an asset path and name, and start
/// and end date strings. The constructor defaults the two ints to -1 and the four strings to empty,
/// and copy overwrites all six members from another instance.
/// </summary>
public class L_MISSION_EVENT_GROUP : DB_TableBase
{
	public L_MISSION_EVENT_GROUP ()
	{
		ID = -1;
		EVENT_TYPE = -1;
		ASSET_PATH = string.Empty;
		ASSET_NAME = string.Empty;
		START_DATE = string.Empty;
		END_DATE = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// ID
	/// </summary>
	public int ID
	{
		get;
		set;
	}

	/// <summary>
	/// イベントタイプ
	/// </summary>
	public int EVENT_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// アセットパス
	/// </summary>
	public string ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// アセット名
	/// </summary>
	public string ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// 開始日時
	/// </summary>
	public string START_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// 終了日時
	/// </summary>
	public string END_DATE
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// objParam must be an L_MISSION_EVENT_GROUP; any other type makes this cast throw
		// InvalidCastException.
		L_MISSION_EVENT_GROUP src = (L_MISSION_EVENT_GROUP)objParam;
		this.ID = src.ID;
		this.EVENT_TYPE = src.EVENT_TYPE;
		this.ASSET_PATH = src.ASSET_PATH;
		this.ASSET_NAME = src.ASSET_NAME;
		this.START_DATE = src.START_DATE;
		this.END_DATE = src.END_DATE;
	}
}
