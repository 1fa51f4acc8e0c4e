/// <summary>
/// Holds one reward entry: reward ID, item type and ID, count, card attribute, unit text, name, and
/// button texture name and path. The constructor sets all nine members, ints to -1 except
/// CARD_ATTRIBUTE_TYPE at 0, strings to empty, and copy overwrites all nine from another L_REWARD.
/// </summary>
public class L_REWARD : DB_TableBase
{
	public L_REWARD ()
	{
		REWARD_ID = -1;
		ITEM_TYPE_ID = -1;
		ITEM_ID = -1;
		ITEM_COUNT = -1;
		CARD_ATTRIBUTE_TYPE = 0;
		ITEM_UNIT = string.Empty;
		// Unlike in L_MUSIC_VOLTAGE_REWARD, the name and texture members here are defaulted and
		// copied along with the rest.
		ITEM_NAME = string.Empty;
		ASSET_NAME = string.Empty;
		ASSET_PATH = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 報酬ID
	/// </summary>
	public int REWARD_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬識別ID
	/// </summary>
	public int ITEM_TYPE_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬ID
	/// </summary>
	public int ITEM_ID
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

	/// <summary>
	/// カード属性タイプ
	/// </summary>
	public int CARD_ATTRIBUTE_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// 個数単位
	/// </summary>
	public string ITEM_UNIT
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬名称
	/// </summary>
	public string ITEM_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// ボタンテクスチャ名
	/// </summary>
	public string ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// ボタンテクスチャパス
	/// </summary>
	public string ASSET_PATH
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// A null objParam passes the cast and then fails on the next line.
		L_REWARD src = (L_REWARD)objParam;
		this.REWARD_ID = src.REWARD_ID;
		this.ITEM_TYPE_ID = src.ITEM_TYPE_ID;
		this.ITEM_ID = src.ITEM_ID;
		this.ITEM_COUNT = src.ITEM_COUNT;
		this.CARD_ATTRIBUTE_TYPE = src.CARD_ATTRIBUTE_TYPE;
		this.ITEM_UNIT = src.ITEM_UNIT;
		this.ITEM_NAME = src.ITEM_NAME;
		this.ASSET_NAME = src.ASSET_NAME;
		this.ASSET_PATH = src.ASSET_PATH;
	}
}
