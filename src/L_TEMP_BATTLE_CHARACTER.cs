using UnityEngine;

/// <summary>
/// プレイヤー戦闘時能力値テーブルクラス
/// </summary>
public class L_TEMP_BATTLE_CHARACTER : DB_TableBase {
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public L_TEMP_BATTLE_CHARACTER ()
	{
	}

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy (object objParam)
	{
	}
}
