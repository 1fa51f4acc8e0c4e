using System.Xml.Serialization;

//----------------------------------------------------
// <入力：デフォルト初期化リスト>
#pragma warning disable 0219

/// <summary>
/// ボーナス報酬リスト
/// </summary>
public class L_BONUS_REWARD : DB_TableBase
{
	// コンストラクタ
	public L_BONUS_REWARD()
	{
		// IDs and count start at -1, the card attribute at 0, the unit empty; display strings stay
		// null.
		REWARD_ID = -1;
		ITEM_TYPE_ID = -1;
		ITEM_ID = -1;
		ITEM_COUNT = -1;
		CARD_ATTRIBUTE_TYPE = 0;
		ITEM_UNIT= string.Empty;
	}

	/// <summary>
	/// 報酬ID
	/// </summary>
	public int REWARD_ID { get; set; }

	/// <summary>
	/// アイテム種別ID
	/// </summary>
	public int ITEM_TYPE_ID { get; set; }

	/// <summary>
	/// アイテムID  
	/// 
	/// ITEM_TYPE_ID に依存する
	/// </summary>
	public int ITEM_ID { get; set; }

	/// <summary>
	/// 個数
	/// </summary>
	public int ITEM_COUNT { get; set; }

	/// <summary>
	/// 挿入：カード付与属性値
	/// </summary>
	public int CARD_ATTRIBUTE_TYPE { get; set; }

	/// <summary>
	/// 個数の単位
	/// </summary>
	public string ITEM_UNIT { get; set; }


	// 挿入コードより------------------------

	/// <summary>
	/// アイテム名
	/// </summary>
	public string ITEM_NAME { get; set; }

	/// <summary>
	/// アセット名
	/// </summary>
	public string ASSET_NAME { get; set; }

	/// <summary>
	/// アセットパス
	/// </summary>
	public string ASSET_PATH { get; set; }

	// 挿入コードより------------------------


	// オブジェクト内容コピー参照
	public override void copy(object objParam)
	{
		// A different runtime type throws InvalidCastException here; null passes the cast and
		// fails on the next read.
		L_BONUS_REWARD ctData = (L_BONUS_REWARD)objParam;

		// Only the core reward fields are copied; ITEM_NAME, ASSET_NAME and ASSET_PATH keep this
		// object's own values.
		REWARD_ID = ctData.REWARD_ID;
		ITEM_TYPE_ID = ctData.ITEM_TYPE_ID;
		ITEM_ID = ctData.ITEM_ID;
		ITEM_COUNT = ctData.ITEM_COUNT;
		CARD_ATTRIBUTE_TYPE = ctData.CARD_ATTRIBUTE_TYPE;
		ITEM_UNIT = ctData.ITEM_UNIT;
	}
}
#pragma warning restore 0219
// <入力：デフォルト初期化リスト>
//----------------------------------------------------
