using UnityEngine;

/// <summary>
/// 戦闘終了後に格納するスキル効果テーブルクラス
/// </summary>
public class L_TEMP_CAST_STATUS : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_CAST_STATUS()
	{
        // Unlike most tables here, every number starts at 0, so a fresh row is a zero-amount
        // effect rather than a -1 marker.
        this.SKILL_GROWTH_ID = string.Empty;
        this.SKILL_LV = 0;
        this.CAST_CHARACTER = 0;
        this.CAST_ENEMY_ID = 0;
        this.CAST_CHARACTER_IDX = 0;
        this.CAST_STATUS = 0;
        this.CAST_VALUE = 0f;
        // MIN and MAX both start at 0f, which gives a draw range of 0 to 0 until they are set.
        this.CAST_VALUE_MIN = 0f;
        this.CAST_VALUE_MAX = 0f;
        this.CAST_VALUE_EFFECT = 0f;
        this.IS_PERCENT = 0;
        this.TURN = 0;
        // By the property note, 0 means every rate is 1, so a fresh row uses that mode and not the
        // normal rates.
        this.NORMALIZE_PROBABILITY = 0;
    }

	/// <summary> 成長効果ID </summary>
	public string SKILL_GROWTH_ID { get; set; }
	/// <summary> スキルレベル </summary>
	public int SKILL_LV { get; set; }
	/// <summary> 効果対象キャラクター </summary>
	public int CAST_CHARACTER { get; set; }
	/// <summary> 効果対象敵ID </summary>
	public int CAST_ENEMY_ID { get; set; }
	/// <summary> 効果対象キャラIndex </summary>
	public int CAST_CHARACTER_IDX { get; set; }
	/// <summary> 効果対象ステータス </summary>
	public int CAST_STATUS { get; set; }
	/// <summary> 効果対象量 </summary>
	public float CAST_VALUE { get; set; }
	/// <summary> 効果対象量(発動率抽選用) </summary>
	public float CAST_VALUE_MIN { get; set; }
	/// <summary> 効果対象量(発動率抽選用) </summary>
	public float CAST_VALUE_MAX { get; set; }
	/// <summary> 効果対象量(エフェクト設定用) </summary>
	public float CAST_VALUE_EFFECT { get; set; }
	/// <summary> 効果が%指定かどうか </summary>
	public int IS_PERCENT { get; set; }
	/// <summary> 効果が有効だった場合の経過ターン数 </summary>
	public int TURN { get; set; }
	/// <summary>
	/// 1=発動率が通常か 0=全部1か
	/// </summary>
	public int NORMALIZE_PROBABILITY { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// Thirteen fields are copied. A field added to the class must be added here and in the
		// constructor too.
		L_TEMP_CAST_STATUS obj = (L_TEMP_CAST_STATUS)objParam;
        this.SKILL_GROWTH_ID = obj.SKILL_GROWTH_ID;
        this.SKILL_LV = obj.SKILL_LV;
        this.CAST_CHARACTER = obj.CAST_CHARACTER;
        this.CAST_ENEMY_ID = obj.CAST_ENEMY_ID;
        this.CAST_CHARACTER_IDX = obj.CAST_CHARACTER_IDX;
        this.CAST_STATUS = obj.CAST_STATUS;
        this.CAST_VALUE = obj.CAST_VALUE;
        this.CAST_VALUE_MIN = obj.CAST_VALUE_MIN;
        this.CAST_VALUE_MAX = obj.CAST_VALUE_MAX;
        this.CAST_VALUE_EFFECT = obj.CAST_VALUE_EFFECT;
        this.IS_PERCENT = obj.IS_PERCENT;
        this.TURN = obj.TURN;
        this.NORMALIZE_PROBABILITY = obj.NORMALIZE_PROBABILITY;
	}
}
