using UnityEngine;

/// <summary>
/// プレイヤー戦闘時スキル発動テーブルクラス
/// </summary>
public class L_TEMP_BATTLE_SKILL : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_BATTLE_SKILL()
	{
        this.ID = 0;
        this.SKILL_ID = string.Empty;
        this.SKILL_LV = string.Empty;
        // COUNT is kept per battle and COUNT_TOTAL per stage, and both start at 0.
        this.COUNT = 0;
        this.COUNT_TOTAL = 0;
    }

	/// <summary> ID </summary>
	public int ID { get; set; }
	/// <summary> スキルID </summary>
	public string SKILL_ID { get; set; }
	/// <summary> スキルレベル </summary>
	public string SKILL_LV { get; set; }
	/// <summary> このバトル内でのスキル発動回数(発動) </summary>
	public int COUNT { get; set; }
	/// <summary> 同ステージでのスキル発動回数(抽選) </summary>
	public int COUNT_TOTAL { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_TEMP_BATTLE_SKILL obj = (L_TEMP_BATTLE_SKILL)objParam;
        this.ID = obj.ID;
        this.SKILL_ID = obj.SKILL_ID;
        this.SKILL_LV = obj.SKILL_LV;
        // Both counters are overwritten, so copying a row carries its in-battle COUNT over as
        // well.
        this.COUNT = obj.COUNT;
        this.COUNT_TOTAL = obj.COUNT_TOTAL;
	}
}
