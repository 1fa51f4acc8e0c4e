using UnityEngine;

/// <summary>
/// ボーナス抽選に使用するシンボル情報テーブルクラス
/// </summary>
public class L_TEMP_BONUS_SYMBOL : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BONUS_SYMBOL()
	{
        this.AREA_ID = -1;
        this.BONUS_SYMBOL = -1;
        // As in the other bonus tables, a fresh WEIGHT of -1 lowers any weight total by one.
        this.WEIGHT = -1;
    }

	/// <summary>
	/// エリアID
	/// </summary>
	public int AREA_ID { get; set; }
	/// <summary> シンボル情報 </summary>
	public int BONUS_SYMBOL { get; set; }
	/// <summary> 比重 </summary>
	public int WEIGHT { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_BONUS_SYMBOL obj = (L_TEMP_BONUS_SYMBOL)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.BONUS_SYMBOL = obj.BONUS_SYMBOL;
        this.WEIGHT = obj.WEIGHT;
	}
}
