using UnityEngine;

/// <summary>
/// 敵グループ情報テーブルクラス
/// </summary>
public class L_TEMP_ENEMY : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_ENEMY()
	{
        this.ENEMY_GROUP_ID = -1;
        this.VIEW_ENEMY_ID = -1;
        // BATTLE_TYPE -1 is neither normal enemy (0) nor boss (1), so a fresh row matches neither
        // listed type.
        this.BATTLE_TYPE = -1;
        this.IS_BATTLE = -1;
        // IS_DEFEAT starts at -1, not 0, so a test of == 0 for not defeated is false on a fresh
        // row. L_TEMP_ENEMY_DETAIL starts this flag at 0.
        this.IS_DEFEAT = -1;
        this.MOVE_PATTERN = -1;
        this.MOVE_PATTERN_INDEX = -1;
        this.POINT_X = -1;
        this.POINT_Y = -1;
        this.ASSET_NAME = string.Empty;
        this.ASSET_PATH = string.Empty;
        this.GIMMICK_TYPE = -1;
    }

	/// <summary> 敵グループID </summary>
	public int ENEMY_GROUP_ID { get; set; }
	/// <summary> 見た目の敵ID </summary>
	public int VIEW_ENEMY_ID { get; set; }
	/// <summary>
	/// バトル種類
	/// BATTLE_TYPE_ENEMY = 0	// 通常敵
	/// BATTLE_TYPE_BOSS = 1	// ボス
	/// </summary>
	public int BATTLE_TYPE { get; set; }
	/// <summary> バトルフラグ </summary>
	public int IS_BATTLE { get; set; }
	/// <summary>
	/// 撃破済みフラグ
	/// 0=未撃破　1=撃破済み
	/// </summary>
	public int IS_DEFEAT { get; set; }
	/// <summary> 移動パターン </summary>
	public int MOVE_PATTERN { get; set; }
	/// <summary> 移動パターンインデックス </summary>
	public int MOVE_PATTERN_INDEX { get; set; }
	/// <summary> 座標X </summary>
	public int POINT_X { get; set; }
	/// <summary> 座標Y </summary>
	public int POINT_Y { get; set; }
	/// <summary> アセット名設定 </summary>
	public string ASSET_NAME { get; set; }
	/// <summary> アセットパス名設定 </summary>
	public string ASSET_PATH { get; set; }
	/// <summary> グループのギミックの種類 </summary>
	public int GIMMICK_TYPE { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// A null objParam passes the cast, then throws NullReferenceException at the first read.
		L_TEMP_ENEMY obj = (L_TEMP_ENEMY)objParam;
        this.ENEMY_GROUP_ID = obj.ENEMY_GROUP_ID;
        this.VIEW_ENEMY_ID = obj.VIEW_ENEMY_ID;
        this.BATTLE_TYPE = obj.BATTLE_TYPE;
        this.IS_BATTLE = obj.IS_BATTLE;
        this.IS_DEFEAT = obj.IS_DEFEAT;
        this.MOVE_PATTERN = obj.MOVE_PATTERN;
        this.MOVE_PATTERN_INDEX = obj.MOVE_PATTERN_INDEX;
        this.POINT_X = obj.POINT_X;
        this.POINT_Y = obj.POINT_Y;
        this.ASSET_NAME = obj.ASSET_NAME;
        this.ASSET_PATH = obj.ASSET_PATH;
        this.GIMMICK_TYPE = obj.GIMMICK_TYPE;
	}
}
