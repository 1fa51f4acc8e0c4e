using UnityEngine;

/// <summary>
/// 敵固体値情報テーブルクラス
/// </summary>
public class L_TEMP_ENEMY_DETAIL : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_ENEMY_DETAIL()
	{
        this.ENEMY_GROUP_ID = -1;
        this.APPEAR_POSITION = -1;
        this.ENEMY_ID = -1;
        this.ENEMY_TYPE = -1;
        this.ENEMY_NAME = string.Empty;
        this.EXP = -1;
        this.GP = -1;
        // Most numbers start at -1, but YELL, TEMP_COOL_TIME, SKILL_POINT and the fields after
        // SKILL_TRIGGER start at 0, so a check for an unset row must know which default applies.
        this.YELL = 0;
        // HP is noted as a change amount and HP_MAX as the maximum. Both stay -1 until filled.
        this.HP = -1;
        this.HP_MAX = -1;
        this.ATT = -1;
        this.DEF = -1;
        this.SKILL_ID = -1;
        this.COOL_TIME = -1;
        this.TEMP_COOL_TIME = 0;
        this.DROP_ID = -1;
        this.ASSET_NAME = string.Empty;
        this.ASSET_PATH = string.Empty;
        this.SKILL_LV = -1;
        this.SKILL_TRIGGER = -1;
        this.SKILL_POINT = 0;
        // IS_DEFEAT starts at 0 here, which L_TEMP_ENEMY lists as not defeated, while a fresh
        // L_TEMP_ENEMY row holds -1.
        this.IS_DEFEAT = 0;
        this.ATTRIBUTE_TYPE = 0;
        this.FIRST_SKILL_ID = 0;
        this.FIRST_SKILL_LV = 0;
        this.FIRST_ATTACK = 0;
        // PARENT_ID starts at 0, not -1, so a row with no parent and a row pointing at ID 0 look
        // the same.
        this.PARENT_ID = 0;
    }

	/// <summary> 敵グループID </summary>
	public int ENEMY_GROUP_ID { get; set; }
	/// <summary> 出現位置 </summary>
	public int APPEAR_POSITION { get; set; }
	/// <summary> 敵ID </summary>
	public int ENEMY_ID { get; set; }
	/// <summary>
	/// 表示タイプ
	/// 0.小敵、1.中敵、2.大敵、3.巨大敵、4.巨大・大部分、
	/// 5.通常巨大、6.動かない巨大
	/// </summary>
	public int ENEMY_TYPE { get; set; }
	/// <summary> 敵名 </summary>
	public string ENEMY_NAME { get; set; }
	/// <summary> 経験値 </summary>
	public int EXP { get; set; }
	/// <summary> GP </summary>
	public int GP { get; set; }
	/// <summary> ヨミラー値 </summary>
	public int YELL { get; set; }
	/// <summary> HPの増減値 </summary>
	public int HP { get; set; }
	/// <summary> HP max値 </summary>
	public int HP_MAX { get; set; }
	/// <summary> 攻撃力 </summary>
	public int ATT { get; set; }
	/// <summary> 防御力 </summary>
	public int DEF { get; set; }
	/// <summary> スキルID </summary>
	public int SKILL_ID { get; set; }
	/// <summary> クールタイム </summary>
	public int COOL_TIME { get; set; }
	/// <summary> 一時クールタイム </summary>
	public int TEMP_COOL_TIME { get; set; }
	/// <summary> ドロップID </summary>
	public int DROP_ID { get; set; }
	/// <summary> アセット名設定 </summary>
	public string ASSET_NAME { get; set; }
	/// <summary> アセットパス名設定 </summary>
	public string ASSET_PATH { get; set; }
	/// <summary> スキルレベル </summary>
	public int SKILL_LV { get; set; }
	/// <summary> スキルの発動条件 </summary>
	public int SKILL_TRIGGER { get; set; }
	/// <summary> スキル発動条件 </summary>
	public int SKILL_POINT { get; set; }
	/// <summary>
	/// 撃破済みフラグ
	/// </summary>
	public int IS_DEFEAT { get; set; }
	/// <summary> 属性 </summary>
	public int ATTRIBUTE_TYPE { get; set; }
	/// <summary> 先制攻撃のスキル </summary>
	public int FIRST_SKILL_ID { get; set; }
	/// <summary> 先制攻撃スキルレベル </summary>
	public int FIRST_SKILL_LV { get; set; }
	/// <summary> 先制攻撃権 </summary>
	public int FIRST_ATTACK { get; set; }
	/// <summary> 大敵・巨大敵用親敵ID </summary>
	public int PARENT_ID { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// All 27 fields are copied. A new field must be added here and in the constructor, or a
		// copy keeps the target's old value for it.
		L_TEMP_ENEMY_DETAIL obj = (L_TEMP_ENEMY_DETAIL)objParam;
        this.ENEMY_GROUP_ID = obj.ENEMY_GROUP_ID;
        this.APPEAR_POSITION = obj.APPEAR_POSITION;
        this.ENEMY_ID = obj.ENEMY_ID;
        this.ENEMY_TYPE = obj.ENEMY_TYPE;
        this.ENEMY_NAME = obj.ENEMY_NAME;
        this.EXP = obj.EXP;
        this.GP = obj.GP;
        this.YELL = obj.YELL;
        this.HP = obj.HP;
        this.HP_MAX = obj.HP_MAX;
        this.ATT = obj.ATT;
        this.DEF = obj.DEF;
        this.SKILL_ID = obj.SKILL_ID;
        this.COOL_TIME = obj.COOL_TIME;
        this.TEMP_COOL_TIME = obj.TEMP_COOL_TIME;
        this.DROP_ID = obj.DROP_ID;
        this.ASSET_NAME = obj.ASSET_NAME;
        this.ASSET_PATH = obj.ASSET_PATH;
        this.SKILL_LV = obj.SKILL_LV;
        this.SKILL_TRIGGER = obj.SKILL_TRIGGER;
        this.SKILL_POINT = obj.SKILL_POINT;
        this.IS_DEFEAT = obj.IS_DEFEAT;
        this.ATTRIBUTE_TYPE = obj.ATTRIBUTE_TYPE;
        this.FIRST_SKILL_ID = obj.FIRST_SKILL_ID;
        this.FIRST_SKILL_LV = obj.FIRST_SKILL_LV;
        this.FIRST_ATTACK = obj.FIRST_ATTACK;
        this.PARENT_ID = obj.PARENT_ID;
	}
}
