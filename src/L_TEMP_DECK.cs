using UnityEngine;

/// <summary>
/// プレイヤーの装備デッキ情報テーブルクラス
/// </summary>
public class L_TEMP_DECK : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_DECK()
	{
        this.DECK_ORDER = -1;
        this.CARD_ID = -1;
        this.CARD_NAME = string.Empty;
        this.TYPE = -1;
        this.RARE = -1;
        this.HP = -1;
        this.ATT = -1;
        this.DEF = -1;
        // CRITICAL_RATE starts at 0f, not -1, so a fresh card reads as a rate of 0 rather than as
        // an unset marker.
        this.CRITICAL_RATE = 0f;
        this.COOL_TIME = -1;
        // TEMP_COOL_TIME and EX_COOL_TIME start at 0 while COOL_TIME is -1. EX_COOL_TIME is a
        // change from the initial value, so 0 means unchanged.
        this.TEMP_COOL_TIME = 0;
        this.EX_COOL_TIME = 0;
        this.SKILL_ID = -1;
        this.SKILL_LV = -1;
        this.SKILL_TRIGGER = -1;
        this.SKILL_POINT = 0;
        this.SKILL_SE = string.Empty;
        // IS_LEADER and IS_FRIEND start at -1, so a flag test written as == 0 does not match a
        // fresh row.
        this.IS_LEADER = -1;
        this.IS_FRIEND = -1;
        this.ATTRIBUTE_TYPE = -1;
    }

	/// <summary> デッキオーダー </summary>
	public int DECK_ORDER { get; set; }
	/// <summary> カードID </summary>
	public int CARD_ID { get; set; }
	/// <summary> カード名 </summary>
	public string CARD_NAME { get; set; }
	/// <summary> カードのタイプ </summary>
	public int TYPE { get; set; }
	/// <summary> レア度 </summary>
	public int RARE { get; set; }
	/// <summary> 体力のベース値 </summary>
	public int HP { get; set; }
	/// <summary> 攻撃力のベース値 </summary>
	public int ATT { get; set; }
	/// <summary> 守備力のベース値 </summary>
	public int DEF { get; set; }
	/// <summary> クリティカル率のベース値 </summary>
	public float CRITICAL_RATE { get; set; }
	/// <summary> クールタイム </summary>
	public int COOL_TIME { get; set; }
	/// <summary> 一時クールタイム </summary>
	public int TEMP_COOL_TIME { get; set; }
	/// <summary> 初期値からの増減 </summary>
	public int EX_COOL_TIME { get; set; }
	/// <summary> スキルID </summary>
	public int SKILL_ID { get; set; }
	/// <summary> スキルレベル </summary>
	public int SKILL_LV { get; set; }
	/// <summary> スキル発動条件 </summary>
	public int SKILL_TRIGGER { get; set; }
	/// <summary> スキル発動条件 </summary>
	public int SKILL_POINT { get; set; }
	/// <summary> スキル発動SE </summary>
	public string SKILL_SE { get; set; }
	/// <summary> リーダーカードかどうか? </summary>
	public int IS_LEADER { get; set; }
	/// <summary> フレンドからのカードかどうか? </summary>
	public int IS_FRIEND { get; set; }
	/// <summary> 属性 </summary>
	public int ATTRIBUTE_TYPE { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// All twenty fields are copied. The order has no effect, since no field of this row is
		// read while copying.
		L_TEMP_DECK obj = (L_TEMP_DECK)objParam;
        this.DECK_ORDER = obj.DECK_ORDER;
        this.CARD_ID = obj.CARD_ID;
        this.CARD_NAME = obj.CARD_NAME;
        this.TYPE = obj.TYPE;
        this.RARE = obj.RARE;
        this.HP = obj.HP;
        this.ATT = obj.ATT;
        this.DEF = obj.DEF;
        this.CRITICAL_RATE = obj.CRITICAL_RATE;
        this.COOL_TIME = obj.COOL_TIME;
        this.TEMP_COOL_TIME = obj.TEMP_COOL_TIME;
        this.EX_COOL_TIME = obj.EX_COOL_TIME;
        this.SKILL_ID = obj.SKILL_ID;
        this.SKILL_LV = obj.SKILL_LV;
        this.SKILL_TRIGGER = obj.SKILL_TRIGGER;
        this.SKILL_POINT = obj.SKILL_POINT;
        this.SKILL_SE = obj.SKILL_SE;
        this.IS_LEADER = obj.IS_LEADER;
        this.IS_FRIEND = obj.IS_FRIEND;
        this.ATTRIBUTE_TYPE = obj.ATTRIBUTE_TYPE;
	}
}
