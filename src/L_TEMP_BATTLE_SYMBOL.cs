using UnityEngine;

/// <summary>
/// プレイヤー戦闘時サークル設定テーブルクラス
/// </summary>
public class L_TEMP_BATTLE_SYMBOL : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BATTLE_SYMBOL()
	{
        // Every field starts at -1, so a symbol count or volume of 0 is a real setting, not the
        // default.
        this.CIRCLE_ID = -1;
        this.SYMBOL = -1;
        this.VOLUME = -1;
        this.SPEED = -1f;
    }

	/// <summary>
	/// サークルID
	/// </summary>
	public int CIRCLE_ID { get; set; }
	/// <summary>
	/// 配置するシンボル量
	/// </summary>
	public int SYMBOL { get; set; }
	/// <summary> ドラム音量 </summary>
	public int VOLUME { get; set; }
	/// <summary> ドラムスピード </summary>
	public float SPEED { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_BATTLE_SYMBOL obj = (L_TEMP_BATTLE_SYMBOL)objParam;
        this.CIRCLE_ID = obj.CIRCLE_ID;
        this.SYMBOL = obj.SYMBOL;
        this.VOLUME = obj.VOLUME;
        this.SPEED = obj.SPEED;
	}
}
