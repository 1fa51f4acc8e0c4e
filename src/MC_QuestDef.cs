// ------------------------------------------
// MC_QuestDef.cs
// Quest or battle
// Definition of a variety of value
// ------------------------------------------

using UnityEngine;

//-------------------------------------------------------
public class MC_QuestDef
{
	//　キャラクタータイプ
	public enum E_CHARA_TYPE {
		/// <summary>
		/// Members take the implicit values 0 to 3, so ALL is 3. These are plain consecutive
		/// numbers, not bit flags, so ALL cannot be built by combining the other three.
		/// </summary>
		PLAYER,
		CARD,
		ENEMY,
		ALL,
	}

	//　ターゲットタイプ
	public enum E_TARGET_TYPE {
		/// <summary>
		/// Values fall into bands: 1 to 6, UNIT at 20, 40 to 46, 50 to 52, 60 to 64, 100 to 104,
		/// and 1001 upward. Unnumbered members count on from the last explicit value, so inserting
		/// one inside a band shifts every later member of that band. For example, NON_ACTIVE is 46
		/// only because it is the sixth member after ACTIVE = 40.
		/// </summary>
		NONE,
		MIKU = 1,
		RIN = 2,
		LEN = 3,
		LUKA = 4,
		KAITO = 5,
		MEIKO = 6,
		UNIT = 20,
		ACTIVE = 40,
		PLAYER,
		FRIEND,
		LEADER,
		PLAYER_FRONT,
		PLAYER_BACK,
		NON_ACTIVE,
		CHARACTER_ALL = 50,	// 以下、敵を含んだタイプ
		ALLY_OTHER,			// 敵と味方
		TREASURE,			// 宝箱
		ENEMY = 60,			// 以下、敵かプレイヤーのタイプ
		SELF,				// 自分
		SELF_ENEMY,			// 自分及び自分以外の敵ランダム
		EVE_ENEMY,			// 自分以外の敵全員
		EVE_ENEMY_RAN,		// 自分以外の敵ランダム
		/// <summary>
		/// CHARA_PLAYER = 100 makes CHARA_FRIEND 101 and CHARA_ALL 102, and the two commented
		/// members below become 103 and 104.
		/// </summary>
		CHARA_PLAYER = 100,
		CHARA_FRIEND,
		CHARA_ALL,
		CHARA_PLAYER_BATTLE_ENEMY,			// 敵とプレイヤー
		CHARA_PLAYER_BATTLE_ENEMY_ATTACK,	// 敵
		/// <summary>
		/// Counting from RI_LE = 1001 gives MI_RI_LE 1002 through MI_LE_LU_ME_KA 1005. LE_KA
		/// restarts at 1008, leaving 1006 and 1007 unnamed, so MI_RI_LE_LU_ME_U lands on 1011.
		/// </summary>
		RI_LE = 1001,
		MI_RI_LE,			// ミクとリンとレンの属性全員
		MY_RI_LE,	
		MI_LE_LU_ME_KA_U,	// ミクとレンとルカとメイコとカイトとウの属性全員
		MI_LE_LU_ME_KA,		// ミクとレンとルカとメイコとカイトの属性全員
		LE_KA = 1008,
		MY_MI_LU,
		MY_ME_KA,
		MI_RI_LE_LU_ME_U,
		/// <summary>
		/// These four members carry explicit values (1240, 1260, 1340, 20000), so reordering them
		/// in the declaration changes none of their numbers.
		/// </summary>
		MY_RI = 1240,
		RI_E = 1260,
		MY_LE = 1340,
		MI_RI_LE_LU_ME_KA_U = 20000,
	}

	// ターゲットサーチタイプ
	public enum E_TARGET_SEARCH_TYPE {
		WEIGHT,		// 重複あり
		RANDOM,		// 重複なし
	}

	// ターゲット範囲
	public enum E_TARGET_RANGE {
		/// <summary>
		/// ZERO to THREE are 0 to 3, so each value equals the count it names. ALL is 99 rather than
		/// 4, so it sorts above every numbered range.
		/// </summary>
		ZERO,
		ONE,
		TWO,
		THREE,
		ALL = 99,
	}

	// スキル種別
	public enum E_SKILL {
		/// <summary>
		/// Unnumbered members count on from the previous one, so NONE to DEBUFF_RELEASE run 0 to
		/// 10. The explicit REPEAT_ATTACK = 11 therefore matches what it would get anyway. FREEZE
		/// is 22 by counting on from POISON = 20, and PASSIVE_BUFF to PASSIVE_SKILL_DEBUFF are 30
		/// to 33.
		/// </summary>
		NONE,					// 無し
		ATK,					// 通常攻撃(ダメージ)
		HEAL,					// 回復
		BUFF,					// 攻撃・防御アップ
		DEBUFF,					// 攻撃・防御ダウン
		PLUS_COOLTIME,			// クールタイル＋遅延
		MINUS_COOLTIME,			// クールタイル－短縮
		PLUS_SKILLPOINT,		// 士気＋
		MINUS_SKILLPOINT,		// 士気－
		BUFF_RELEASE,			// バフ解除
		DEBUFF_RELEASE,			// デバフ解除
		REPEAT_ATTACK = 11,		// 連続攻撃(ダメージ)
		COUNTER_ATTACK = 12,	// カウンター攻撃(ダメージ)
		POISON = 20,			// 毒付与
		DEADLY_POISON,			// 猛毒付与
		FREEZE,					// ボイスロック付与
		DARKNESS = 23,			// 暗黒付与
		CONFUSION = 24,			// 混乱付与
		PASSIVE_BUFF = 30,		// バフ
		PASSIVE_DEBUFF,			// デバフ
		PASSIVE_SKILL_BUFF,		// 攻撃アップ（スキルのみ）
		PASSIVE_SKILL_DEBUFF,	// 攻撃ダウン（スキルのみ）
		HALVE_POISON = 42,		// 毒ダメージ半減
		PASSIVE_TILE_DAMAGE_S = 50,// 演出を呼ばないダメージ床マスを踏んだ(１秒おき)
		PASSIVE_TILE_DAMAGE = 51,// ダメージ床マスを踏んだ(１秒おき)
		PASSIVE_HP_MAX_UP = 64,	// HP満たんからの攻撃UP
		PASSIVE_ENDURE,			// コンサート終了まで生存
		/// <summary>
		/// ATK_ZERO = 66 follows PASSIVE_ENDURE at 65 with no gap, and DEF_ZERO through
		/// ADD_COOLTIME_INVALID run 67 to 73. These eight share their order with ZERO_ATK through
		/// ADD_COOLTIME_INVALID in E_CAST_STATUS (10 to 17), so subtracting 56 from one gives the
		/// other, e.g. FREEZE_INVALID 72 becomes 16.
		/// </summary>
		ATK_ZERO = 66,			// 攻撃０
		DEF_ZERO,				// 防御０
		NOMAL_ATK_INVALID,		// 通常攻撃ダメージ無効
		SKILL_ATK_INVALID,		// スキル攻撃ダメージ無効
		BUFF_INVALID,			// バフ無効
		DEBUFF_INVALID,			// デバフ無効
		FREEZE_INVALID,			// フリーズ無効
		ADD_COOLTIME_INVALID,	// CT増加無効
	};

	// スキルの倍率計算種別
	public enum E_SKILL_PARAM_BASE_TYPE {
		/// <summary>
		/// Values run 0 to 11 with no gaps, with SKILL_POINT_GAP last at 11.
		/// </summary>
		NONE = 0,
		SET_VALUE,				// 値設定
		DEF,					// 守備力
		ATK,					// 攻撃力
		SKILL_VALUE,			// スキル倍率
		DAMAGE,					// ダメージ
		MAX_HP,					// 最大ＨＰ
		HP,						// ＨＰ
		HP_GAP,					// ＨＰ差分
		SKILL_TRIGGER,			// スキルの発動回数
		SKILL_POINT,			// スキルポイント
		SKILL_POINT_GAP,		// スキルポイント差分
	};

	// スキルの効果対象ステータス
	public enum E_SKILL_TARGET_PARAM_TYPE {
		/// <summary>
		/// NONE to SKILL_POINT are 0 to 7, after which REPEAT_ATK jumps to 23.
		/// </summary>
		NONE,					// 無し
		HP,						// ＨＰ
		DEF,					// 守備力
		ATK,					// 攻撃力
		MAX_HP,					// 最大ＨＰ
		STATUS,					// 状態異常
		COOL_TIME,				// クールタイム
		SKILL_POINT,			// スキルポイント
		REPEAT_ATK = 23,		// 連撃回数

		/// <summary>
		/// Each of the four blocks below lists the same eleven effects in the same order, so an
		/// effect keeps one offset from its block start. The poison entries are start + 6, giving
		/// 207, 227, 257 and 277. The blocks end at 211, 231, 261 and 281, which leaves at least
		/// nine spare values before each next start.
		/// </summary>
		CARD_S_ATK = 201,		// カードの特技倍率
		CARD_S_REPEAT_ATK,		// カードの特技倍率(連撃回数)
		CARD_S_HEAL,			// カードの特技倍率(回復)
		CARD_S_BUFF_ATK,		// カードの特技倍率(攻撃バフ)
		CARD_S_BUFF_DEF,		// カードの特技倍率(防御バフ)
		CARD_S_COOL_TIME,		// カードの特技倍率(クールタイム)
		CARD_S_POISON,			// カードの特技倍率(毒)
		CARD_S_DEADLY_POISON,	// カードの特技倍率(猛毒)
		CARD_S_FREEZE,			// カードの特技倍率(フリーズ)
		CARD_S_DARKNESS,		// カードの特技倍率(暗黒)
		CARD_S_CONFUSION,		// カードの特技倍率(混乱)

		CARD_M_ATK = 221,		// カードの秘技倍率
		CARD_M_REPEAT_ATK,		// カードの秘技倍率(連撃回数)
		CARD_M_HEAL,			// カードの秘技倍率(回復)
		CARD_M_BUFF_ATK,		// カードの秘技倍率(攻撃バフ)
		CARD_M_BUFF_DEF,		// カードの秘技倍率(防御バフ)
		CARD_M_COOL_TIME,		// カードの秘技倍率(クールタイム)
		CARD_M_POISON,			// カードの秘技倍率(毒)
		CARD_M_DEADLY_POISON,	// カードの秘技倍率(猛毒)
		CARD_M_FREEZE,			// カードの秘技倍率(フリーズ)
		CARD_M_DARKNESS,		// カードの秘技倍率(暗黒)
		CARD_M_CONFUSION,		// カードの秘技倍率(混乱)

		BATTLE_S_ATK = 251,		// コンサートの特技倍率
		BATTLE_S_REPEAT_ATK,	// コンサートの特技倍率(連撃回数)
		BATTLE_S_HEAL,			// コンサートの特技倍率(回復)
		BATTLE_S_BUFF_ATK,		// コンサートの特技倍率(攻撃バフ)
		BATTLE_S_BUFF_DEF,		// コンサートの特技倍率(防御バフ)
		BATTLE_S_COOL_TIME,		// コンサートの特技倍率(クールタイム)
		BATTLE_S_POISON,		// コンサートの特技倍率(毒)
		BATTLE_S_DEADLY_POISON,	// コンサートの特技倍率(猛毒)
		BATTLE_S_FREEZE,		// コンサートの特技倍率(フリーズ)
		BATTLE_S_DARKNESS,		// コンサートの特技倍率(暗黒)
		BATTLE_S_CONFUSION,		// コンサートの特技倍率(混乱)

		BATTLE_M_ATK = 271,		// コンサートの秘技倍率
		BATTLE_M_REPEAT_ATK,	// コンサートの秘技倍率(連撃回数)
		BATTLE_M_HEAL,			// コンサートの秘技倍率(回復)
		BATTLE_M_BUFF_ATK,		// コンサートの秘技倍率(攻撃バフ)
		BATTLE_M_BUFF_DEF,		// コンサートの秘技倍率(防御バフ)
		BATTLE_M_COOL_TIME,		// コンサートの秘技倍率(クールタイム)
		BATTLE_M_POISON,		// コンサートの秘技倍率(毒)
		BATTLE_M_DEADLY_POISON,	// コンサートの秘技倍率(猛毒)
		BATTLE_M_FREEZE,		// コンサートの秘技倍率(フリーズ)
		BATTLE_M_DARKNESS,		// コンサートの秘技倍率(暗黒)
		BATTLE_M_CONFUSION,		// コンサートの秘技倍率(混乱)
	}; 

	// ユニット内での属性
	public enum E_ATTRIBUTE {
		/// <summary>
		/// NOT is 0, the five named attributes take 1 to 5, and MY_TYPE sits apart at 99.
		/// </summary>
		NOT = 0,
		MARS, 
		MERCURY, 
		JUPITER, 
		SUN, 
		MONTH, 
		MY_TYPE = 99, 
	}

	// 攻撃タイプ
	public enum E_ATK_TYPE {
		/// <summary>
		/// MAX is 5, equal to the number of members before it.
		/// </summary>
		NORMAL,
		SKILL,
		COUNTER, 
		POIZON,
		GIMMICK,
		MAX,
	}

	// 攻撃アシストシンボル
	public enum E_ATTACKER_SYMBOL {
		/// <summary>
		/// MAX is 3, the number of symbols before it.
		/// </summary>
		STAR,
		NOTE,
		HEART,
		MAX,
	}

	// 攻撃アシスト音量
	public enum E_ATTACKER_VOLUME {
		/// <summary>
		/// MAX is 3, the number of volumes before it.
		/// </summary>
		SMALL,
		MIDDLE,
		BIG,
		MAX,
	}

	// バトルモード
	public enum E_BATTLE_MODE {
		/// <summary>
		/// MAX is 2, the number of modes before it.
		/// </summary>
		NORMAL,
		AUTO,
		MAX,
	}

	// バトル演出 SE
	public enum E_BATTLE_SE {
		/// <summary>
		/// Counting from 0, S_ATTACKER_LV_0 to S_ATTACKER_LV_7 take 13 to 20, and MAX is 26, the
		/// length of SE_BATTLE_NAME.
		/// </summary>
		J_BATTLE_START,
		J_BATTLE_WIN,
		J_BATTLE_LOSE,
		J_QUEST_START,
		J_QUEST_GOAL,
		J_GET_NOTE,
		J_FRIEND_ENCOUNTER,
		J_POP_UNLOCKKEY,
		J_GET_UNLOCKKEY,
		S_MAGICAL_SKILL,
		S_SKILL_COMBO,			// 演奏スキル
		S_PERFECT,
		S_GET_COIN,
		S_ATTACKER_LV_0,
		S_ATTACKER_LV_1,
		S_ATTACKER_LV_2,
		S_ATTACKER_LV_3,
		S_ATTACKER_LV_4,
		S_ATTACKER_LV_5,
		S_ATTACKER_LV_6,
		S_ATTACKER_LV_7,
		V_LV_UP,
		V_STG_CLEAR,
		V_BATTLE_START,
		V_BATTLE_WIN,
		V_BATTLE_LOSE,
		MAX,
	}

	// 状態異常
	public enum E_STATUS_AILMENT {
		/// <summary>
		/// These twelve members share order and values 0 to 11 with the first twelve members of
		/// E_CAST_STATUS, so ATK_UP matches BUF_ATK and DEF_ZERO matches ZERO_DEF.
		/// </summary>
		ATK_UP = 0,             			// 攻撃アップ
		DEF_UP,             				// 防御アップ
		ATK_DOWN,							// 攻撃ダウン
		DEF_DOWN,							// 防御ダウン
		POISON,								// 毒
		DEADLY_POISON,						// 猛毒
		DARKNESS,							// 暗黒
		FREEZE,								// 凍結
		COUNTER,							// カウンター
		CONFUSION,							// 混乱
		ATK_ZERO,							// 攻撃力０
		DEF_ZERO,							// 防御力０
	}

	// 状態異常
	public enum E_CAST_STATUS {
		/// <summary>
		/// BUFF, DEBUFF and ALL (18 to 20) name groups of statuses. They sit after the single
		/// statuses because ICON_CAST_STATUS and CAST_STATUS_NAME only have entries for 0 to 17.
		/// </summary>
		BUF_ATK = 0,             			// 攻撃アップ
		BUF_DEF,             				// 防御アップ
		DEB_ATK,							// 攻撃ダウン
		DEB_DEF,							// 防御ダウン
		POIZON,								// 毒
		DEADLY_POIZON,						// 猛毒
		DARKNESS,							// 暗黒
		FREEZE,								// 凍結
		COUNTER,							// カウンター
		CONFUSION,							// 混乱
		ZERO_ATK,							// 攻撃力０
		ZERO_DEF,							// 防御力０
		NOMAL_ATK_INVALID,            		// 通常攻撃ダメージ無効
		SKILL_ATK_INVALID,					// スキル攻撃ダメージ無効
		BUFF_INVALID,            			// バフ無効
		DEBUFF_INVALID,						// デバフ無効
		FREEZE_INVALID,						// フリーズ無効
		ADD_COOLTIME_INVALID,				// ＣＴ増加無効
		BUFF,								// 全バフ
		DEBUFF,								// 全デバフ
		ALL,								// 全状態異常 
	}

	/// <summary>
	/// Holds eighteen file names, one per E_CAST_STATUS value 0 to 17 in member order; for example,
	/// index 7 (FREEZE) gives "Battle_StatusIcon_Freeze.png". BUFF, DEBUFF and ALL have no entry,
	/// so indexing with them falls outside the array. The field is static but not readonly, so the
	/// array and its entries can be replaced at runtime.
	/// </summary>
	public static string[]	ICON_CAST_STATUS = {
		"Battle_StatusIcon_AttackUp.png",
		"Battle_StatusIcon_DefenseUp.png",
		"Battle_StatusIcon_AttackDown.png",
		"Battle_StatusIcon_DefenseDown.png",
		"Battle_StatusIcon_Poison.png",
		"Battle_StatusIcon_DeadlyPoison.png",
		"Battle_StatusIcon_Darkness.png",
		"Battle_StatusIcon_Freeze.png",
		"Battle_StatusIcon_Counter.png",
		"Battle_StatusIcon_Confusion.png",
		"Battle_StatusIcon_AttackInvalid.png",
		"Battle_StatusIcon_DefenseInvalid.png",
		"Battle_StatusIcon_N_DamageInvalid.png",
		"Battle_StatusIcon_S_DamageInvalid.png",
		"Battle_StatusIcon_BuffInvalid.png",
		"Battle_StatusIcon_DeBuffInvalid.png",
		"Battle_StatusIcon_FreezeInvalid.png",
		"Battle_StatusIcon_AddCooltimeInvalid.png",
	};

	/// <summary>
	/// Uses the same eighteen-entry layout as ICON_CAST_STATUS, one label per index. The embedded
	/// \n splits a label over two lines, e.g. BUF_ATK at index 0.
	/// </summary>
	public static string[] CAST_STATUS_NAME = {
		"歌唱力\nUP",			//BUF_ATK
		"防御力\nUP",			//BUF_DEF
		"歌唱力\nDOWN",			//DEB_ATK
		"防御力\nDOWN",			//DEB_DEF
		"どく",					//POIZON
		"もうどく",				//DEADLY_POIZON
		"くらやみ",				//DARKNESS
		"フリーズ",				//FREEZE
		"ｶｳﾝﾀｰ",				//COUNTER
		"こんらん",				//CONFUSION
		"歌唱力\n無効化",			//ZERO_ATK
		"防御力\n無効化",			//ZERO_DEF
		"通常ﾀﾞﾒｰｼﾞ\n無効化",			//NOMAL_ATK_INVALID
		"ｽｷﾙﾀﾞﾒｰｼﾞ\n無効化",			//SKILL_ATK_INVALID
		"バフ\n無効化",			//BUFF_INVALID
		"デバフ\n無効化",		//DEBUFF_INVALID
		"フリーズ\n無効化",		//FREEZE_INVALID
		"ｸｰﾙﾀｲﾑ増加\n無効化",			//ADD_COOLTIME_INVALID
	};

	// 文字列
	public static string  FRY_MESS_MISS = "ミス！";
	/// <summary>
	/// These prefixes end in a line break, so a value appended with + lands on its own second line,
	/// as with FEY_MESS_COOLTIME + "3".
	/// </summary>
	public static string  FEY_MESS_COOLTIME = "ｸｰﾙﾀｲﾑ\n";
	public static string  FEY_MESS_SKILL_POINT_UP = "ｽｷﾙﾎﾟｲﾝﾄ\nUP";
	public static string  FEY_MESS_SKILL_POINT_DOWN = "ｽｷﾙﾎﾟｲﾝﾄ\nDOWN";
	public static string  FEY_MESS_EXP = "経験値\n";
	public static string  FEY_MESS_GP = "GP\n";
	public static string  FEY_MESS_YELL = "エール\n";
	public static string  FEY_MESS_EFFECT_RELEASE = "効果解除";
	public static string  FEY_MESS_GUARD = "GUARD";
	/// <summary>
	/// {0} is a composite format placeholder, so string.Format(FRY_MESS_NOTE, 5) gives "♪5". The
	/// HEART and STAR strings take their number the same way.
	/// </summary>
	public static string  FRY_MESS_NOTE = "♪{0}";
	public static string  FRY_MESS_HEART = "♥{0}";
	public static string  FRY_MESS_STAR = "★{0}";

	// 敵の種別
	public enum E_ENEMY {
		NORMAL,
		BOSS,
		MIMIC,
	}

    // お宝タイプ
    public enum E_ITEM
    {
		/// <summary>
		/// Values fall into bands by hundreds: 1, 101 to 102, 201 to 203, and 301 to 303. MAX is
		/// 304, one past UNLOCK_KEY, not the count of the nine named members.
		/// </summary>
		TREASURE		= 1,
        GP				= 101,
        YELL			= 102,
        CARD			= 201,
        AVATAR			= 202,
		MATERIAL		= 203,
        NOTE			= 301,
        EXP				= 302,
		UNLOCK_KEY		= 303,
        MAX				= 304,
    }

	// GPタイプ
	public enum E_GP_TYPE {
		NONE,
		GOLD,
		SILVER,
	}

	//　シーン
	public enum E_SCENE {
		NONE,
		BATTLE,
		QUEST,
		ALL,
	}

	// 移動方向
	public enum E_MOVE_DIR {
		/// <summary>
		/// Each value is a single bit except DEAD_END, which is 0, and R_FREE, which is 0x03 = R_UP
		/// | R_DOWN. A set of directions can be tested with &amp;; for example, R_FREE &amp; R_DOWN
		/// is nonzero. Without a [Flags] attribute, unnamed combinations such as L_UP | L_DOWN (12)
		/// print as bare numbers.
		/// </summary>
		DEAD_END,
		R_UP 		= 0x01, 
		R_DOWN 		= 0x02, 
		R_FREE 		= 0x03, 
		L_UP 		= 0x04, 
		L_DOWN 		= 0x08, 
	} 

	// 宝箱ランク
	public enum E_ITEM_RANK {
		/// <summary>
		/// BRONZE to GOLD are 1 to 3 in that order and the next member is 4. NOTE sits apart at 10,
		/// and MAX is 11, one past NOTE.
		/// </summary>
		NONE			= 0,
		BRONZE			= 1,
		SILVER			= 2,
		GOLD			= 3,
		MIKUCOIN		= 4,
		NOTE			= 10,
		MAX				= 11,
	}

	// オブジェクトタイプ
	public enum E_OBJECT_TYPE {
		NONE,
		COIN,
		ENEMY_GROUP,
	}

	// ランキングタイプ
	public enum E_RANKING {
		NONE,
		HI,
		LOW,
		HI_LOW,
	}

    /// <summary>
    /// Unlike the const fields further down, these static fields can be reassigned at runtime,
    /// whereas const values are copied into each compiled use. CIRCLE_NUM is 3, the same as the
    /// length of CIRCLE_SYMBOL_BONUS. ATK_ADD_SKILLPOINT_MIN and ATK_ADD_SKILLPOINT_MAX bound a
    /// range from 50 to 100.
    /// </summary>
    public static int[] CIRCLE_SYMBOL_BONUS = { 10, 20, 30 };
    public static int CIRCLE_JUDGE_LV_MAX = 8;
    public static float CIRCLE_QUICK_TIME = 0;
    public static int CIRCLE_QUICK_BONUS = 30;
    public static int CIRCLE_CHARA_BONUS = 50;
    public static int ATK_ADD_SKILLPOINT_MIN = 50;
    public static int ATK_ADD_SKILLPOINT_MAX = 100;
    public static int CIRCLE_NUM = 3;

	public const float TIME_MOVE_WALK = 0.25f;
	public const float TIME_MOVE_SKATE = 0.3f;
	public const float Y_OFFSET_WALK_MIDPOINT = 1.5f;
	public const float TIME_WARP_IN = 0.3f;
	public const float TIME_WARP_OUT = 0.1f;
	public const float TIME_WARP_OUT_WAIT = 0.2f;
	public const float TIME_WARP_MOVE = 0.7f;
	public const float TIME_WARP_JUMP = 0.5f;
	public const float SPEED_NORMAL = 1.0f;
	public const float SPEED_UP = 1.5f;
	public const float INTERVAL_TILE_Z_POS = 1.0f;
	public const int PROGRESS_BAR_W = 410;
	public const int PROGRESS_BAR_H = 16;
	public const int DECK_CARD_NUM_MAX = 10;
	public const float TIME_MAP_LONG_TAP = 0.3f;

//-----------------------------------------------
// バトル
	public const int MAX_ATTACK_CARD = 3;

	public const float TIME_SKILL_WAIT = 0.7f;
	public const float TIME_REPEAT_WAIT = 0.2f;
	public const float TIME_ATTACK_WAIT = 0.5f;
	public const float TIME_ATTACK_WAIT_SKILL = 1f;
	public const float TIME_COMBO_WAIT = 0.7f;
	public const float TIME_ENEMY_DEAD = 0.6f;
	public const float TIME_MOVE_CARD = 0.2f; 
	public const float TIME_MOVE_EFFECT = 0.3f;

	public const float SCALE_ATK_CARD = 1.5f;
	public const float SCALE_ENEMY = 0.7f;

	/// <summary>
	/// These two bound a range from 0.75 to 1.5; the top is twice the bottom.
	/// </summary>
	public const float SPEED_CIRCLE_ROT_MIN = 0.75f;
	public const float SPEED_CIRCLE_ROT_MAX = 1.5f;

	public const int SIZE_HP_BAR_W = 557;
	public const float TIME_SKILL_NAME = 1f;

	/// <summary>
	/// The five values rise from 0 through 1000, 5000 and 10000 to 20000. Their suffixes match the
	/// five FRY_MESSAGE sizes below, from S to LL.
	/// </summary>
	public const int FONT_SIZE_DAMAGE_S = 0;
	public const int FONT_SIZE_DAMAGE_M = 1000;
	public const int FONT_SIZE_DAMAGE = 5000;
	public const int FONT_SIZE_DAMAGE_L = 10000;
	public const int FONT_SIZE_DAMAGE_LL = 20000;
	public const int FONT_SIZE_FRY_MESSAGE_S = 24;
	public const int FONT_SIZE_FRY_MESSAGE_M = 28;
	public const int FONT_SIZE_FRY_MESSAGE = 32;
	public const int FONT_SIZE_FRY_MESSAGE_L = 38;
	public const int FONT_SIZE_FRY_MESSAGE_LL = 48;
	public const int FONT_SIZE_SKILL_NAME = 50;

	public const float RATE_BASE_ATTACK_HIT = 100f;
	public const string FONT_DAMAGE_WEAK = "WEAK";
	public const string FONT_DAMAGE_RESIST = "RESIST";
	public const string FONT_DAMAGE_CRITICAL = "CRITICAL";
	
	/// <summary>
	/// The values rise from tile 0.0 through gimmick 0.1, item 0.2, enemy 0.4 and friend 0.7 to
	/// player 0.8. The player value is highest and the tile value lowest.
	/// </summary>
	public const float PRIORITY_TILE = 0.0f;
	public const float PRIORITY_GIMMICK = 0.1f;
	public const float PRIORITY_ITEM = 0.2f;
	public const float PRIORITY_ENEMY = 0.4f;
	public const float PRIORITY_FRIEND = 0.7f;
	public const float PRIORITY_PLAYER = 0.8f;

	public const int MULTIPLE_SE_PLAY_NUM = 1;
	public const int NOT_DENY_CONTINUE = 0;

	public const int TILE_JUMP_LARGE_SIZE = 2;
	public const float GRAPHIC_SCALE_HEIGHT = 0.4f;
	public const float GRAPHIC_SCALE_WIDTH = 0.457746f;

	/// <summary>
	/// The skip ratio of 0.2 is one fifth of the normal ratio of 1.
	/// </summary>
	public const float BATTLE_RATIO_TIME_NORMAL = 1f;
	public const float BATTLE_RATIO_TIME_SKIP = 0.2f;

    /// <summary>
    /// "area_" is a bare prefix with nothing after the underscore, unlike the complete bundle names
    /// below it.
    /// </summary>
    public const string ASSETBUNDLE_AREA = "area_";

	public const string ASSETBUNDLE_PATH_QUEST = "quest";
	public const string ASSETBUNDLE_PATH_UIPARTS_02 = "uiparts02";
	public const string ASSETBUNDLE_PATH_BATTLE_EFFECT = "battle_effect_001";
	public const string ASSETBUNDLE_PATH_BATTLE_PREFABS = "battle_prefabs";
	public const string ASSETBUNDLE_PATH_UIPARTS_NAVI = "uiparts_navigation";

	public const string HIERARCHY_3D_WORLD = "3DWorld";
	public const string HIERARCHY_QUEST_UI = "Quest_UI";
	public const string HIERARCHY_BATTLE_UI = "Battle_UI";
	public const string HIERARCHY_RANKING_UI = "Ranking_UI";
	/// <summary>
	/// Constant concatenation is evaluated at compile time, so this value is
	/// "Battle_UI/PlayerArea/Effect". All five battle paths start from HIERARCHY_BATTLE_UI, so
	/// changing that one constant moves all of them.
	/// </summary>
	public const string HIERARCHY_BATTLE_EFFECT = HIERARCHY_BATTLE_UI + "/PlayerArea/Effect";
	public const string HIERARCHY_BATTLE_CIRCLE = HIERARCHY_BATTLE_UI + "/PlayerArea/CircleArea";
	public const string HIERARCHY_BATTLE_DECK_BASE = HIERARCHY_BATTLE_UI + "/PlayerArea/Under/Deck_Base";
	public const string HIERARCHY_BATTLE_PLAYER = HIERARCHY_BATTLE_UI + "/PlayerArea";
	public const string HIERARCHY_BATTLE_PLAYER_POINT = HIERARCHY_BATTLE_UI + "/PlayerArea/PlayerPoint";

	public const float DEFAULT_CRITICAL_RATIO = 1f;
	public const float CRITICAL_RATIO = 2f;

	public const string EFFECT_PLAYER_ATK = "PlayerNormal";
	public const string EFFECT_ENEMY_ATK = "EnemyNormal";
	public const string EFFECT_BONUS_BUF_ATK = "SkillBuffSingle";
	public const string EFFECT_BONUS_HEAL = "SkillHeal";
	public const string EFFECT_BONUS_SKILL_POINT = "SkillPoint";
	public const string EFFECT_STATE_POISON = "Damage_Poison";
	public const string EFFECT_STATE_CONFUSION = "Damage_Confusion";
	public const string EFFECT_SCORE_GET = "ScoreGet";
	public const string EFFECT_SKILL_BARRIER = "SkillBarrier";

	public const float DAMAGE_SHAKE_TIME = 0.5f;
	public const float DAMAGE_SHAKE_WIDTH = 40f;

	/// <summary>
	/// string.Format(BGM_STAGE, 3) gives "Music_3". The SE_ names below have no placeholder.
	/// </summary>
	public const string BGM_STAGE = "Music_{0}";
	public const string SE_INCREASE = "Sound_Increase";
	public const string SE_S_JUMP = "Sound_Jump";
	public const string SE_L_JUMP = "Sound_LargeJump";
	public const string SE_S_DAMAGE = "Sound_SmallDamage";
	public const string SE_L_DAMAGE = "Sound_LargeDamage";
	public const string SE_WARP = "Sound_Warp";
	public const string SE_RECOVERY = "Sound_Recovery";
	public const float BGM_FADE_IN_TIME = 2f;

	/// <summary>
	/// These twenty-six names line up by position with E_BATTLE_SE values 0 to 25, matching its
	/// MAX. The gauge names are numbered one higher than the enum: S_ATTACKER_LV_0 at 13 pairs with
	/// "se_gauge_level_1", and LV_7 at 20 pairs with "se_gauge_level_8". A new enum member needs a
	/// name at the same position here.
	/// </summary>
	public static string[] SE_BATTLE_NAME = {
		"se_start",
		"se_end_win",
		"se_end_lose",
		"se_quest_start",
		"se_quest_goal",
		"se_get_note",
		"se_friend_encounter",
		"se_pop_unlock_key",
		"se_get_unlock_key",
		"se_cutin_skill",
		"se_skill_combo",
		"se_gauge_perfect",
		"se_get_coin",
		"se_gauge_level_1",
		"se_gauge_level_2",
		"se_gauge_level_3",
		"se_gauge_level_4",
		"se_gauge_level_5",
		"se_gauge_level_6",
		"se_gauge_level_7",
		"se_gauge_level_8",
		"voice_lv_up",
		"voice_clear",
		"voice_start",
		"voice_end_win",
		"voice_end_lose"
	};

	// スイッチの方式
	public enum E_SWITCH_MODE {
		REVERSE_TURN,		// 押すたびに反転
		FIXED_TURN,			// 反転して同じ LINK_ID のスイッチと揃える
		ONE_WAY,			// 押すとON のまま
	}

	// 未取得鍵ステータス
	public enum E_UNLOCK_KEY_STATUS {
		/// <summary>
		/// Members run 0 to 3, from NONE through GET.
		/// </summary>
		NONE,
		ACTIVE,
		WAIT,
		GET,
	}

	/// <summary>
	/// Quest retire, battle continue and battle retire each come as a plain string and a
	/// Re-prefixed one. The two coin entries have no such pair.
	/// </summary>
	public const string WIN_QUEST_RETIRE = "Win_QuestRetire";
	public const string WIN_QUEST_RE_RETIRE = "Win_ReQuestRetire";
	public const string WIN_BATTLE_CONTINUE = "Win_Continue";
	public const string WIN_BATTLE_RE_CONTINUE = "Win_ReContinue";
	public const string WIN_BATTLE_USE_MIKUCOIN = "Win_UseMikuCoin";
	public const string WIN_BATTLE_NOT_MIKUCOIN = "Win_NotMikuCoin";
	public const string WIN_BATTLE_RETIRE = "Win_BattleRetire";
	public const string WIN_BATTLE_RE_RETIRE = "Win_ReBattleRetire";
}
