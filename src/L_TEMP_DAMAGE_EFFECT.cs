using UnityEngine;

/// <summary>
/// ダメージ床のエフェクト設定テーブルクラス
/// </summary>
public class L_TEMP_DAMAGE_EFFECT : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_DAMAGE_EFFECT()
	{
        this.ID = 0;
        // DAMAGE is a float read as either a fixed amount or a percent, per IS_FIXED_VALUE, so 10
        // can mean 10 points or 10%.
        this.DAMAGE = 0f;
        this.IS_FIXED_VALUE = 0;
        this.EFFECT_ASSET_PATH = string.Empty;
        this.EFFECT_ASSET_NAME = string.Empty;
    }

	/// <summary> ID </summary>
	public int ID { get; set; }
	/// <summary> ダメージ </summary>
	public float DAMAGE { get; set; }
	/// <summary> 固定値かどうか(%値か) </summary>
	public int IS_FIXED_VALUE { get; set; }
	/// <summary>
	/// エフェクトアセットパス
	/// </summary>
	public string EFFECT_ASSET_PATH { get; set; }
	/// <summary> エフェクトアセット名 </summary>
	public string EFFECT_ASSET_NAME { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// The asset strings are shared by reference with the source. Strings are immutable, so a
		// later change to one row does not alter the other.
		L_TEMP_DAMAGE_EFFECT obj = (L_TEMP_DAMAGE_EFFECT)objParam;
        this.ID = obj.ID;
        this.DAMAGE = obj.DAMAGE;
        this.IS_FIXED_VALUE = obj.IS_FIXED_VALUE;
        this.EFFECT_ASSET_PATH = obj.EFFECT_ASSET_PATH;
        this.EFFECT_ASSET_NAME = obj.EFFECT_ASSET_NAME;
	}
}
