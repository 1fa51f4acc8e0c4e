/*
 * Shared definitions for PvP battles: enum values for play state, outcome, per-group action,
 * battle log kind, status flags, affinity and critical rank, plus deck limits, animation timings,
 * font sizes and message text. Several arrays line up by index with these enums, so an enum value
 * cast to int selects its matching entry.
 */
using UnityEngine;

public class MC_PvPDef
{
    // 進行状態
    public enum E_PLAY_STATE
    {
        WAIT,       // 待機
        PLAY,       // 進行
        RESULT,     // 結果
    }

    // 勝敗状態
    public enum E_ISSUE_STATE
    {
        WIN,        // 勝ち
        LOSE,       // 負け
        DRAW,       // 引き分け
    }

    // 計算されたデッキの該当グループ
    public enum E_ACT
    {
        WAIT,           // 待機
        ATTACK_SET,     // 攻撃準備
        ATTACK,         // 攻撃
        ATTACK_BACK,    // 攻撃帰還
        SKILL,          // スキル
        DEAD,           // 死亡
    }

    // ログ情報
    public enum E_LOG
    {
        GROUP_STATUS,                   // グループ情報
        GROUP_ACT,                      // グループ行動
        GROUP_ATK,                      // グループ攻撃
        GROUP_ATK_CRI,                  // グループ会心攻撃
        GROUP_DEAD,                     // グループ死亡
        TURN_NUM,                       // ターン経過回数
        WINNER,                         // 勝利
        DRAW,                           // 引き分け
        /// <summary>
        /// MAX equals 8, the number of entries in LOG_FORMAL, so it can bound loops over log kinds.
        /// </summary>
        MAX,
    }

    // 対戦の状態 (L_TEMP_PVP_STATUS.IS_PLAYING: 0 対戦なし, 1 対戦中)
    public enum E_IS_PLAYING
    {
        /// <summary>
        /// Only 2 has a member here; the values 0 and 1 named in the comment above have none.
        /// </summary>
        DISP_END = 2,           // 対戦を見終えた
    }

    // 開催 (L_TEMP_PVP_STATUS.IS_HOLDING: 0 開催期間外)
    public enum E_IS_HOLDING
    {
        HOLDING = 1,            // 開催中
    }

    // 編成 (L_TEMP_PVP_STATUS.IS_EDIT: 1 デバグ編成)
    public enum E_IS_EDIT
    {
        NOT_EDIT = 0,           // 通常の対戦
    }

    // 対相性情報
    public enum E_STRENGTH
    {
        NONE,                   // 相性無し(0)
        WEAK,                   // 不利判定(1)
        EQUAL,                  // 等倍判定(2)
        STRONG,                 // 有利判定(3)
    }
    // 会心判定
    public enum E_CRITICAL_RANK
    {
        /// <summary>
        /// Values run 0 to 7 and index CRITICAL_RATE and CRITICAL_RANK; for example B is 4, which
        /// gives 0.15 and "B".
        /// </summary>
        NONE = 0,               // 会心無し
        E,                      // E判定
        D,                      // D判定
        C,                      // C判定
        B,                      // B判定
        A,                      // A判定
        S,                      // S判定
        SS,                     // SS判定
    }

    /// <summary>
    /// Equals PVP_DECK_GROUP_MAX times PVP_DECK_GROUP_CARD_MAX: 3 groups of 3 cards.
    /// </summary>
    public const int PVP_DECK_CARD_MAX = 9;                         // デッキカード数
    public const int PVP_DECK_GROUP_MAX = 3;                        // デッキ編成グループ数
    public const int PVP_DECK_GROUP_CARD_MAX = 3;                   // デッキのグループ毎の編成最大数

    public const float PVP_CRITICAL_RATE = 1.5f;                    // 会心のダメデバフ

    /// <summary>
    /// Ordered as E_ISSUE_STATE (WIN, LOSE, DRAW), so (int)E_ISSUE_STATE.DRAW, which is 2, picks
    /// the draw text.
    /// </summary>
    public static string[] MESS_ISSUE = { "勝ち", "負け", "引き分け" };                 // 対戦結果

    /// <summary>
    /// Entries follow E_LOG order from GROUP_STATUS to DRAW for string.Format; the group-status
    /// line takes six arguments {0} to {5}, the two attack lines take three, the winner line two
    /// (winner, then turn count), and the others one.
    /// </summary>
    public static string[] LOG_FORMAL = {                                               // ログ書式の配列
        "\nGrp{0}：COST {1}\n          HP {2} CRI {3}\n          ATK {4} DEF {5}\n",     // グループ情報
        "\nGrp{0}が 行動\n",                                                             // グループ行動
        "\nGrp{0}が Grp{1}を 通常  攻撃 {2} ダメ\n",                                    // グループ攻撃
        "\nGrp{0}が Grp{1}を 会心☆攻撃 {2} ダメ\n",                                    // グループ会心攻撃
        "Grp{0} ダウン\n",                                                              // グループ死亡
        "\n{0}ターン\n",                                                                // ターン数
        "\n{0}の勝ち 決着{1}ターン",                                                    // 決着
        "\n引き分け {0}ターン"                                                          // 引分
    };

    /// <summary>
    /// Both arrays have eight entries, one per E_CRITICAL_RANK value, and the rates rise from 0.0
    /// at NONE to 0.3 at SS.
    /// </summary>
    public static float[] CRITICAL_RATE = { 0.0f, 0.03f, 0.05f, 0.1f, 0.15f, 0.2f, 0.25f, 0.3f, };
    public static string[] CRITICAL_RANK = { "-", "E", "D", "C", "B", "A", "S", "SS" };

    public const float TIME_MOVE_CARD = 0.2f;                       // カード移動の移動時間
    public const float TIME_BACK_CARD = 0.5f;                       // カード引き戻り時間
    public const float TIME_SHAKE_CARD = 0.3f;                      // カード攻撃・会心時の震える演出時間
    public const float TIME_MOVE_EFFECT = 0.3f;                     // 完了エフェクト移動時間
    public const float TIME_RATIO_MAX = 1.0f;                       // 時間表現[ f ]の最大値
    public const float TIME_DAMAGE_SHAKE = 0.5f;                    // ダメ演出カーソル揺れ時間
    public const float DAMAGE_SHAKE_WIDTH = 40.0f;                 // ダメ演出カーソル揺れ時の幅

    /// <summary>
    /// Values rise from 0 to 20000 across the S, M, base, L and LL suffixes.
    /// </summary>
    public const int FONT_SIZE_DAMAGE_S = 0;
    public const int FONT_SIZE_DAMAGE_M = 1000;
    public const int FONT_SIZE_DAMAGE = 5000;
    public const int FONT_SIZE_DAMAGE_L = 10000;
    public const int FONT_SIZE_DAMAGE_LL = 20000;

    /// <summary>
    /// Sizes rise from 24 to 48 across the S, M, base, L and LL suffixes.
    /// </summary>
    public const int FONT_SIZE_FRY_MESSAGE_S = 24;
    public const int FONT_SIZE_FRY_MESSAGE_M = 28;
    public const int FONT_SIZE_FRY_MESSAGE = 32;
    public const int FONT_SIZE_FRY_MESSAGE_L = 38;
    public const int FONT_SIZE_FRY_MESSAGE_LL = 48;

    public const int FONT_SIZE_SKILL_NAME = 50;

    public const float GRAPHIC_SCALE = 0.457746f;                   // カードのスケール値

    public const int BP_RECOVERY_VALUE = 1;                     // 回復値
    public const string FONT_DAMAGE_WEAK = "WEAK";              // 弱点
    public const string FONT_DAMAGE_RESIST = "RESIST";          // 耐性
    public const string FONT_DAMAGE_CRITICAL = "CRITICAL";      // 会心

    public const string MESS_TURN = "{0}Turn";                                  // ターンテキスト
    public const string MESS_RESULT = "結果";                                   // リザルトテキスト
    public const string MESS_SPEED_NORMAL = "普通";                             // 普通速度
    public const string MESS_SPEED_SPEEDY = "早い";                             // 早い速度
    /// <summary>
    /// {0:00} pads each number to two digits, so 5 and 7 format as "(残り 05:07)".
    /// </summary>
    public const string MESS_HEAL_TIME = "(残り {0:00}:{1:00})";                // 全回復時間
    public const string MESS_WIN_COUNT = "{0}勝";                               // 勝ち回数
    public const string MESS_LOSE_COUNT = "{0}敗";                              // 負け回数
    /// <summary>
    /// Takes the current streak first, then the maximum streak.
    /// </summary>
    public const string MESS_WINNING_STREAK = "{0}連勝(最大{1})";               // 連勝数(最大連勝数)
    public const string MESS_STATUS_TOTAL = "総合力:{0}";                        // 総合力
    public const string MESS_BP_ENPTY = "BPがたりません\nミクコインでBPを回復しますか？";    // BP回復
    public const string MESS_FRIEND_BATTLE = "{0}さんと\n対戦しますか？";        // フレンド対戦
    public const string MESS_FRIEND_REQUEST = "{0}さんに\nフレンド申請しますか？"; //フレンド申請
    public const string MESS_NOT_HOLDING = "開催期間外です";                    // マッチング失敗
    /// <summary>
    /// Takes two arguments: a name, then the text placed before ました.
    /// </summary>
    public const string MESS_OPPENENT_ISSUE = "{0}さんに{1}ました";                       // 吹き出しテキスト

    public const string MESS_REWARD_CAUTON = "※報酬は直接付与されます"; // 注意事項表示

    public const string MESS_RECOVERY_SUCCESS = "BPを回復しました"; // BP回復
    public const string MESS_RECOVERY_MISS = "ミクコインが足りません\n購入しますか？"; 
    /// <summary>
    /// {0} fills the bracketed third line of the message.
    /// </summary>
    public const string MESS_RECOVERY_ERROR = "エラーが発生したため、\nタイトルに戻ります\n({0})";
}
