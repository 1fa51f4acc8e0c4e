using UnityEngine;

/// <summary>
/// 扉状況テーブルクラス
/// </summary>
public class L_TEMP_DOOR : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_DOOR()
	{
        this.ID = 0;
        this.LINK_ID = 0;
        this.MODE = 0;
        // 0 is listed as door open, so a fresh row describes a door that starts open.
        this.INIT_FLAG = 0;
        this.LIMIT_COUNT = 0;
        this.COUNT = 0;
        this.ASSET_PATH = string.Empty;
        this.ASSET_NAME = string.Empty;
        // X and Y start at 0, the same as a real coordinate of 0, so the position alone does not
        // show that a row was filled.
        this.X = 0;
        this.Y = 0;
    }

	/// <summary> 扉ID </summary>
	public int ID { get; set; }
	/// <summary> 解開対象の光ブロックID </summary>
	public int LINK_ID { get; set; }
	/// <summary> モード </summary>
	public int MODE { get; set; }
	/// <summary>
	/// 初期状態フラグ
	/// 0=扉開 / 1=扉閉
	/// </summary>
	public int INIT_FLAG { get; set; }
	/// <summary> 回数設定 </summary>
	public int LIMIT_COUNT { get; set; }
	/// <summary> 解錠回数 </summary>
	public int COUNT { get; set; }
	/// <summary> 扉のアセットパス </summary>
	public string ASSET_PATH { get; set; }
	/// <summary> 扉のアセット名 </summary>
	public string ASSET_NAME { get; set; }
	/// <summary> 扉のX座標 </summary>
	public int X { get; set; }
	/// <summary> 扉のY座標 </summary>
	public int Y { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_DOOR obj = (L_TEMP_DOOR)objParam;
        this.ID = obj.ID;
        this.LINK_ID = obj.LINK_ID;
        this.MODE = obj.MODE;
        this.INIT_FLAG = obj.INIT_FLAG;
        this.LIMIT_COUNT = obj.LIMIT_COUNT;
        this.COUNT = obj.COUNT;
        this.ASSET_PATH = obj.ASSET_PATH;
        this.ASSET_NAME = obj.ASSET_NAME;
        this.X = obj.X;
        this.Y = obj.Y;
	}
}
