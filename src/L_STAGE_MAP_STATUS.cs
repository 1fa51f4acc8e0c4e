using UnityEngine;

/// <summary>
/// ステージマップ状況管理テーブルクラス
/// </summary>
public class L_STAGE_MAP_STATUS : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_STAGE_MAP_STATUS()
	{
        // A new row starts at status 0, which the property note lists as not yet attempted.
        this.AREA_ID = 0;
        this.STAGE_CLEAR_STATUS = 0;
    }

	/// <summary> エリアID </summary>
	public int AREA_ID { get; set; }
	/// <summary>
	/// ステージクリア状況
	///  0=未攻略 1=攻略中 2=ノート回収コンプリート 3=一通りクリア
	/// </summary>
	public int STAGE_CLEAR_STATUS { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// Throws InvalidCastException unless objParam is an L_STAGE_MAP_STATUS.
		L_STAGE_MAP_STATUS obj = (L_STAGE_MAP_STATUS)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.STAGE_CLEAR_STATUS = obj.STAGE_CLEAR_STATUS;
	}
}
