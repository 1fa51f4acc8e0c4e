/// <summary>
/// Holds one reward entry: reward and item IDs, count, card attribute, unit text, plus three shared
/// display members for the name and button texture. The constructor and copy both cover only the
/// six table members; ITEM_NAME, ASSET_NAME and ASSET_PATH start null, and copy leaves whatever the
/// target already holds in them.
/// </summary>
public class L_MUSIC_VOLTAGE_REWARD : DB_TableBase
{
	public L_MUSIC_VOLTAGE_REWARD ()
	{
		REWARD_ID = -1;
		ITEM_TYPE_ID = -1;
		ITEM_ID = -1;
		ITEM_COUNT = -1;
		// CARD_ATTRIBUTE_TYPE is the one int here defaulted to 0 instead of -1.
		CARD_ATTRIBUTE_TYPE = 0;
		ITEM_UNIT = string.Empty;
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
	#endregion
	///////////////////////////////////////////
	// 共通パラメータ
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 報酬名称
	/// </summary>
	public string ITEM_NAME{ get; set;}

	/// <summary>
	/// ボタンテクスチャ名
	/// </summary>
	public string ASSET_NAME{ get; set;}

	/// <summary>
	/// ボタンテクスチャパス
	/// </summary>
	public string ASSET_PATH{ get; set;}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// Passing an object of any other type in objParam makes this cast throw
		// InvalidCastException.
		L_MUSIC_VOLTAGE_REWARD src = (L_MUSIC_VOLTAGE_REWARD)objParam;
		this.REWARD_ID = src.REWARD_ID;
		this.ITEM_TYPE_ID = src.ITEM_TYPE_ID;
		this.ITEM_ID = src.ITEM_ID;
		this.ITEM_COUNT = src.ITEM_COUNT;
		this.CARD_ATTRIBUTE_TYPE = src.CARD_ATTRIBUTE_TYPE;
		this.ITEM_UNIT = src.ITEM_UNIT;
	}
}
