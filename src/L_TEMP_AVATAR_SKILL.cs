using UnityEngine;

/// <summary>
/// プレイヤー戦闘時一時適用ステータス反映スキルテーブルクラス
/// </summary>
public class L_TEMP_AVATAR_SKILL : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_AVATAR_SKILL()
	{
        this.ID = -1;
        // Skill ID and level are strings here, while L_TEMP_DECK holds them as int, so matching
        // the two needs a conversion.
        this.SKILL_ID = string.Empty;
        this.SKILL_LV = string.Empty;
        // SKILL_TYPE 0 is a real effect (own HP), so only the -1 default marks a row with no
        // effect type set.
        this.SKILL_TYPE = -1;
        this.TARGET_SET_ID = -1;
        this.BASE_PARAMATER = -1;
        this.TARGET_PARAMATER = -1;
        this.VALUE = -1f;
        // SCENE 0 means battle only, so a fresh row is limited to battle until it is set to 1.
        this.SCENE = 0;
    }

	/// <summary> ID </summary>
	public int ID { get; set; }
	/// <summary> スキルID </summary>
	public string SKILL_ID { get; set; }
	/// <summary> スキルレベル </summary>
	public string SKILL_LV { get; set; }
	/// <summary>
	/// スキル効果タイプ
	///  0=自身HP増減 1=自身ATT増減 2=自身DEF増減 3=自身クリティカル率増減 4=自身CT増減 5=自身シンボル増減 
	///  20=自身ダメージ増減(1ターンのみ) 21=自身回復(1ターンのみ) 22=自身バリア(1ターンのみ) 23=自身受けたダメージ回復
	///  24=自身プレイヤーダメージ増減 25=自身エネミーダメージ増減
	///  26=自身バリア消失リキャスト(自動発動しない) 27=体力全回復 28=グループに属する敵の強化バフ減少
	/// </summary>
	public int SKILL_TYPE { get; set; }
	/// <summary> スキル効果対象設定ID </summary>
	public int TARGET_SET_ID { get; set; }
	/// <summary>
	/// 対象能力値
	/// 1=HP 2=ATT 3=DEF 4=クリティカル率 5=CT 6=シンボル 20=ダメージ  21=回復 22=バリア
	/// </summary>
	public int BASE_PARAMATER { get; set; }
	/// <summary>
	/// 効果対象
	///  0=TGT_ME 1=TGT_ENEMY 2=TGT_PLAYER 3=TGT_FRIEND 4=TGT_ALL  5=TGT_ENEMY_ALL
	/// </summary>
	public int TARGET_PARAMATER { get; set; }
	/// <summary>
	/// 効果量
	/// 20-30% or 25% がそれぞれ対応
	/// </summary>
	public float VALUE { get; set; }
	/// <summary>
	/// 効果対象シーン
	/// 0=バトルのみ 1=全シーン
	/// </summary>
	public int SCENE { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_AVATAR_SKILL obj = (L_TEMP_AVATAR_SKILL)objParam;
        this.ID = obj.ID;
        this.SKILL_ID = obj.SKILL_ID;
        this.SKILL_LV = obj.SKILL_LV;
        this.SKILL_TYPE = obj.SKILL_TYPE;
        this.TARGET_SET_ID = obj.TARGET_SET_ID;
        this.BASE_PARAMATER = obj.BASE_PARAMATER;
        this.TARGET_PARAMATER = obj.TARGET_PARAMATER;
        this.VALUE = obj.VALUE;
        this.SCENE = obj.SCENE;
	}
}
