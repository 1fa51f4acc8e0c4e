using UnityEngine;

/// <summary>
/// プレイヤー戦闘時受けたダメージテーブルクラス
/// </summary>
public class L_TEMP_BATTLE_DAMAGED : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BATTLE_DAMAGED()
	{
        this.ID = -1;
        this.CARD_ID = -1;
        this.ENEMY_ID = -1;
        // -1 keeps an unfilled row apart from a recorded hit that dealt 0 damage.
        this.DAMAGE = -1;
    }

	/// <summary> ID </summary>
	public int ID { get; set; }
	/// <summary> 攻撃したカードID </summary>
	public int CARD_ID { get; set; }
	/// <summary> 攻撃した敵ID </summary>
	public int ENEMY_ID { get; set; }
	/// <summary> ダメージ量 </summary>
	public int DAMAGE { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// objParam must be an L_TEMP_BATTLE_DAMAGED, and any other type throws at the cast.
		L_TEMP_BATTLE_DAMAGED obj = (L_TEMP_BATTLE_DAMAGED)objParam;
        this.ID = obj.ID;
        this.CARD_ID = obj.CARD_ID;
        this.ENEMY_ID = obj.ENEMY_ID;
        this.DAMAGE = obj.DAMAGE;
	}
}
