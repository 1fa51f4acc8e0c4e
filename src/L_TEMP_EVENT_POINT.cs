using UnityEngine;

/// <summary>
/// イベントポイントテーブルクラス
/// </summary>
public class L_TEMP_EVENT_POINT : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_EVENT_POINT()
	{
        this.EVENT_POINT_ID = string.Empty;
        this.ITEM_ID = 0;
        this.EVENT_POINT_VALUE = -1;
        // Type 0 is the add-as-is mode, so the -1 default is not that mode and must be set before
        // use.
        this.EVENT_POINT_TYPE = -1;
        this.ASSET_PATH = string.Empty;
        this.ASSET_NAME = string.Empty;
        this.SOUND_PATH = string.Empty;
        this.SOUND_NAME = string.Empty;
        // USE_FLAG and IS_GET start at 0, while VALUE and TYPE start at -1.
        this.USE_FLAG = 0;
        this.IS_GET = 0;
    }

	/// <summary> イベントポイントID </summary>
	public string EVENT_POINT_ID { get; set; }
	/// <summary> アイテムID </summary>
	public int ITEM_ID { get; set; }
	/// <summary> イベントポイント量 </summary>
	public int EVENT_POINT_VALUE { get; set; }
	/// <summary>
	/// イベントポイント種類
	/// 0=そのまま加算
	/// </summary>
	public int EVENT_POINT_TYPE { get; set; }
	/// <summary> ベースとなるプレハブへのパス </summary>
	public string ASSET_PATH { get; set; }
	/// <summary>
	/// ベースとなるプレハブ名
	/// 画像はここから取得
	/// </summary>
	public string ASSET_NAME { get; set; }
	/// <summary> 取得時のSEへのパス </summary>
	public string SOUND_PATH { get; set; }
	/// <summary> 取得時のSE名 </summary>
	public string SOUND_NAME { get; set; }
	/// <summary> 本機能を利用するかどうか </summary>
	public int USE_FLAG { get; set; }
	/// <summary> イベントポイントを入手済みかどうか </summary>
	public int IS_GET { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// All ten fields are copied, IS_GET included, so copying a collected point marks the
		// target as collected too.
		L_TEMP_EVENT_POINT obj = (L_TEMP_EVENT_POINT)objParam;
        this.EVENT_POINT_ID = obj.EVENT_POINT_ID;
        this.ITEM_ID = obj.ITEM_ID;
        this.EVENT_POINT_VALUE = obj.EVENT_POINT_VALUE;
        this.EVENT_POINT_TYPE = obj.EVENT_POINT_TYPE;
        this.ASSET_PATH = obj.ASSET_PATH;
        this.ASSET_NAME = obj.ASSET_NAME;
        this.SOUND_PATH = obj.SOUND_PATH;
        this.SOUND_NAME = obj.SOUND_NAME;
        this.USE_FLAG = obj.USE_FLAG;
        this.IS_GET = obj.IS_GET;
	}
}
