using UnityEngine;

/// <summary>
/// ボーナス抽選に使用するキャラクター情報テーブルクラス
/// </summary>
public class L_TEMP_BONUS_CHARACTER : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BONUS_CHARACTER()
	{
        this.AREA_ID = -1;
        this.CHARACTER_ID = -1;
        // WEIGHT starts at -1, so summing weights 3, 5 and an unset row gives 7, not 8.
        this.WEIGHT = -1;
    }

	/// <summary>
	/// エリアID
	/// </summary>
	public int AREA_ID { get; set; }
	/// <summary> キャラクター情報 </summary>
	public int CHARACTER_ID { get; set; }
	/// <summary> 比重 </summary>
	public int WEIGHT { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_BONUS_CHARACTER obj = (L_TEMP_BONUS_CHARACTER)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.CHARACTER_ID = obj.CHARACTER_ID;
        this.WEIGHT = obj.WEIGHT;
	}
}
