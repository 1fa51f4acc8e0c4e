using UnityEngine;

/// <summary>
/// ボーナス抽選に使用する音量情報テーブルクラス
/// </summary>
public class L_TEMP_BONUS_VOLUME : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BONUS_VOLUME()
	{
        this.AREA_ID = -1;
        this.BONUS_VOLUME = -1;
        // WEIGHT starts at -1, not 0, so an unset row does not act as a zero-weight entry in a
        // sum.
        this.WEIGHT = -1;
    }

	/// <summary>
	/// エリアID
	/// </summary>
	public int AREA_ID { get; set; }
	/// <summary> 音量情報 </summary>
	public int BONUS_VOLUME { get; set; }
	/// <summary> 比重 </summary>
	public int WEIGHT { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_BONUS_VOLUME obj = (L_TEMP_BONUS_VOLUME)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.BONUS_VOLUME = obj.BONUS_VOLUME;
        this.WEIGHT = obj.WEIGHT;
	}
}
