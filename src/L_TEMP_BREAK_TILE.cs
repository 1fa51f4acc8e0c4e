using UnityEngine;

/// <summary>
/// 壊れるブロック通過状況テーブルクラス
/// </summary>
public class L_TEMP_BREAK_TILE : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BREAK_TILE()
	{
        // ID starts at 0, not -1 as in most tables here, so an unset row shares ID 0 with a real
        // block 0.
        this.ID = 0;
        this.ASSET_PATH = string.Empty;
        this.ASSET_NAME = string.Empty;
        this.PASSED = 0;
    }

	/// <summary> ブロックID </summary>
	public int ID { get; set; }
	/// <summary>
	/// ブロックのアセットのパス
	/// </summary>
	public string ASSET_PATH { get; set; }
	/// <summary> ブロックのアセット名 </summary>
	public string ASSET_NAME { get; set; }
	/// <summary> 通過状況 </summary>
	public int PASSED { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_BREAK_TILE obj = (L_TEMP_BREAK_TILE)objParam;
        this.ID = obj.ID;
        this.ASSET_PATH = obj.ASSET_PATH;
        this.ASSET_NAME = obj.ASSET_NAME;
        this.PASSED = obj.PASSED;
	}
}
