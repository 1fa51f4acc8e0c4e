/*
 *********************************************************************
 * @file : 共通定義ソース
 *********************************************************************
 */
using UnityEngine;
using System;

/**
 * @class MC_Def
 * @brief 共通定義クラス
 */
public class MC_Def
{
    #region 共通定義
    public const string BASE_SCHEME = "https";
    /// <summary>
    /// BASE_SCHEME, BASE_URL and PLATFORM are const, so their values are copied into every place
    /// that uses them at compile time.
    /// </summary>
    public const string BASE_URL    = "https://api.game.example/";
    /// <summary>
    /// This is the E_PLATFORM value ANDROID, which is 2.
    /// </summary>
    public const int    PLATFORM    = (int)E_PLATFORM.ANDROID;

    /// <summary>
    /// These static paths are computed once, when MC_Def's static fields are initialized. The
    /// save-point and save-cache directories resolve to the same string.
    /// </summary>
    public static string LOCAL_SAVEPOINT_DIR = InternalDataPath.getInternalDataPath() + "/LocalData/";
    public static string LOCAL_SAVECACHE_DIR = InternalDataPath.getInternalDataPath() + "/LocalData/";
    public static string LOCAL_ASSETBUNDLE_DIR = InternalDataPath.getInternalDataPath() + "/";
    /// <summary>
    /// The trailing slash lets a file name be appended directly.
    /// </summary>
    public static string STREAMING_ASSET_DIR = UnityEngine.Application.streamingAssetsPath + "/";

    public const string RES_FONT = "Font";
	public const string TEX_NAME_SYS = "MC_SP_Common";
	public const string RES_SP_DEFAULT = "SpriteDefault";
	public const string RES_SP_DIFFUSE = "SpriteDiffuse";
	public const string RES_SD_MESH = "ShaderMesh";
	public const string RES_SD_PARTICLE = "ShaderParticle";
	public const string RES_ANIM_COMMON_BTN = "Button_Animation";

    /// <summary>
    /// Static initializers run in textual order. Width and height must stay declared above
    /// SCREEN_SIZE_ASPECT, or it would divide by 0.
    /// </summary>
    public static float SCREEN_SIZE_WIDTH = 640.0f;
    public static float SCREEN_SIZE_HEIGHT = 1136.0f;
    /// <summary>
    /// 1136 / 640 = 1.775, which lies between the min and max ratios below. The value is fixed at
    /// initialization, so reassigning width or height later does not update it.
    /// </summary>
    public static float SCREEN_SIZE_ASPECT = SCREEN_SIZE_HEIGHT / SCREEN_SIZE_WIDTH;     // 縦/横の比率（スマートフォン比率）
    public static float SCREEN_SIZE_ASPECT_MIN = 1.333333f;     // 縦/横の比率（最小比率）
    public static float SCREEN_SIZE_ASPECT_MAX = 2.055555f;     // 縦/横の比率（最大比率）

    public static int FPS_LV1 = 20;
    public static int FPS_LV2 = 30;
    public static int FPS_LV3 = 45;
    public static int FPS_LV4 = 60;
    public static int FPS_LV5 = 120;
    /// <summary>
    /// FPS_DEFAULT copies FPS_LV2 (30) when the type initializes. Later changes to FPS_LV2 do not
    /// carry over.
    /// </summary>
    public static int FPS_DEFAULT = FPS_LV2;
    public static int VSYNC_COUNT = 0;

    public static float DEFAULT_FADE_TIME = 0.4F;
    public static float LONG_TAP_TIME = 1F;
    public static float SWIPE_DISTANCE = 40.0F;         // スワイプ許容距離(ピクセル)

    /// <summary>
    /// API requests and asset downloads have separate concurrency limits: 1 and 20.
    /// </summary>
    public static int MULTIPLE_API_CONNECT_NUM = 1;     // API同時接続数
    public static int MULTIPLE_ASSET_CONNECT_NUM = 20;  // ASSET同時接続数

    public static int MULTIPLE_BGM_PLAY_NUM = 1;        // 同時再生可能数 BGM
    public static int MULTIPLE_SE_PLAY_NUM = 4;         // 同時再生可能数 SE

    /// <summary>
    /// Index 1–6 lines up with E_CHARA_TYPE MIKU..MEIKO. ENEMY (0) indexes "NONE", while
    /// E_CHARA_TYPE.NONE (100), UNIT, RIN_LEN and ALL fall outside the array.
    /// </summary>
    public static string[] CHARA_NAME = { "NONE", "Miku", "Rin", "Len", "Luka", "Kaito", "Meiko" };
 
	public const int DEFAULT_BG_ID = 1;		// ゲーム中のデフォルト背景ID
	#endregion 
    #region サウンド定義
    public const string BGM_MAIN        = "Ghost_Rule_Master1";          // サウンド：BGM メイン
    public const string BGM_ROOTERS_SONG = "Rooters_Song_Master1";
    public const string BGM_ROOTERS_INST = "BGM_ROOTERS";

    public const string SE_CLICK_OK     = "ClickSound_OK";          // サウンド：操作音[OK]
    public const string SE_CLICK_CANCEL = "ClickSound_Cancel";      // サウンド：操作音[Cancel]
    public const string SE_CLICK_TIPS   = "SE-C01-0929_4416";       // サウンド：操作音[Tips]

    public const string SE_SAMPLE       = "jump_small_yuki";         // サウンド：ジャンプ
 
    public const string VO_TITLE_CALL       = "miku_voice_001";     // ボイス：ミク
    public const string VO_START_CALL       = "miku_voice_002";     // ボイス：ミク

    public const string GACHA_POP_CARD      = "se_quest_slip_yuki_1";
    public const string VO_COSTUME_CHANGE   = "vo_costume_change";
    public const string VO_SYNTHESIS_GREAT_SUCCESS          = "vo_synthesis_great_success";
    public const string VO_SYNTHESIS_SUCCESS                = "vo_synthesis_success";
    public const string VO_DEPARTURE                        = "vo_departure";                   // ゲーム開始時
    public const string VO_LV_UP            = "vo_lv_up";
    public const string GACHA_SUCCESS       = "vo_gacha_success";
    public const string VO_PVP_START        = "vo_pvp_start";
    public const string VO_PVP_FINISH       = "vo_pvp_finish";


    public const string QUEST_UNLOCK        = "SE_Quest_Unlock";
    public const string SE_POINT_UP         = "kirakira_019";
    public const string SE_PRESENT_START    = "AS_optic_angle";
    public const string SE_PRESENT_END      = "MikuGraphy_AddVoice_172";
    #endregion

    #region 列挙型
    /// <summary>
    /// Values are None = 0, OK = 1 and Cancel = 2.
    /// </summary>
    public enum ClickSoundType
    {
        None = 0,   // なし

        OK,         // OK
        Cancel,     // Cancel
    }

    /**
	 * ナビタイプ
	 */
	public enum E_NAVI_TYPE
    {
        /// <summary>
        /// The members number 0 to 5 in declaration order.
        /// </summary>
        NONE = 0,
        TIPS,
        WINDOW,

        TIPS_CHARA_PLAY,    // ゲーム中TIPSでキャラクターが喋る
        TIPS_NAVI,          // ゲーム中のナビ
        TIPS_NAVI_RESIZE,   // ゲーム中のナビサイズ変更
    };

    // キャラクターを特定する際に利用
    public enum E_CHARA_TYPE
    {
        /// <summary>
        /// NONE is 100 rather than 0, so default(E_CHARA_TYPE) and an uninitialized field read as
        /// ENEMY. MIKU to MEIKO auto-number 1 to 6, and the group values jump to 20, 1001 and
        /// 20000.
        /// </summary>
        NONE    = 100,
        ENEMY   = 0,
        MIKU,
        RIN,
        LEN,
        LUKA,
        KAITO,
        MEIKO,
        UNIT    = 20,   // 初音ミク、鏡音リン＆鏡音レン
        RIN_LEN = 1001,   // 鏡音リン＆鏡音レン
        ALL     = 20000,
    };

    /**
	 * カードのレアリティ
	 */
	public enum CardRarity
	{
		/// <summary>
		/// Normal is 1 and SSRarePlus is 8. MAX is 9, one past the last real rarity.
		/// </summary>
		NONE = 0,       // NONE
		Normal,         // ノーマル
		NormalPlus,     // ノーマル+
		Rare,           // レア
		RarePlus,       // レア+
		SRare,          // SRare
		SRarePlus,      // SRare+
		SSRare,         // SSRare
		SSRarePlus,     // SSRare+
		MAX,
	};

	/**
	 * カードの種別
	 */
	public enum CardCategory
	{
		/// <summary>
		/// The members number 0 to 3 in declaration order.
		/// </summary>
		Normal = 0,     // 通常
		LimitBreak,     // 限界突破用
		Mix,            // 合成用
		Gold,           // 金枠
	};

	/**
	 * カードスプライトのサイズ区分
	 */
	public enum CardSpriteSize
	{
		/// <summary>
		/// Only Small, Medium and Large have a suffix in CardSpriteSizeName. Unknown, value 19,
		/// stands for no suffix.
		/// </summary>
		Small = 0,         // 小サイズ (129x185)
		Medium,            // 中サイズ (206x296)
		Large,             // 大サイズ (327x470)
        DeckSmall,         // 小サイズに共通フレーム
        DeckMedium,        // 中サイズに共通フレーム
        DeckSelect,        // 中サイズに共通フレーム 枠付き
        PvPDeck,           // PvPデッキ編成用スプライト
        Gacha,             // ガチャ用スプライト
        GachaReport,       // ガチャ結果用スプライト
        Present,           // プレゼント用スプライト
        Exchange,          // プレゼント交換イベント用スプライト
        Mission,           // ミッション用スプライト
        Reward,            // ミッション達成報酬用スプライト
        CardSell,          // カード売却用スプライト
        CardMix,           // カード合成用スプライト
        CardLimitBreak,    // カード限界突破用スプライト
        CardMixResult,     // カード合成結果用スプライト
        CardLimitBreakResult, // カード限界突破結果用スプライト
		Quest,				// クエスト結果用スプライト
		Unknown,			// サイズ指定なし (接尾辞なし)
    }

	/**
	 * ソートタイプ
	 */
	public enum CardSortType
	{
		/// <summary>
		/// The numbering matches CardViewLabelType through BookId (10). After that CardSortType has
		/// CardId = 11 and Id = 12, while CardViewLabelType has Id = 11, so casting between the two
		/// enums is only aligned up to BookId.
		/// </summary>
		None = 0,        // ソートしない

		Attack,          // 攻撃力
		Defense,         // 防御力
		HP,            // HP
		StrengthenCard,  // 強化に使用可能回数
		Cost,            // コスト
		Rarity,          // レアリティ
		Favorite,        // お気に入り
		GotDate,         // 取得日時
		Level,           // レベル
		BookId,          // ぼっくむ
		CardId,          // カードマスタ
		Id,              // ID
    }

	/**
	 * カードボックス用の並び順（昇順、降順）
	 */
	public enum SortOrder
	{
		/// <summary>
		/// Desc is -1 and Asc is 1, so the value has magnitude 1 and its sign gives the direction.
		/// The default value 0 is neither member.
		/// </summary>
		Desc = -1,    // 降順
		Asc = 1      // 昇順
	}

	/**
	 * カード（コスト）ボックスソート条件
	 */
	public class CardSortData
	{
		public CardSortType SortType = CardSortType.None;
		/// <summary>
		/// Order has no initializer, so a new CardSortData starts at 0, which is not a named
		/// SortOrder.
		/// </summary>
		public SortOrder Order;
	}

    /* カードスプライトサイズの接尾辞 */
    public struct CardSpriteSizeName
    {
        /// <summary>
        /// These are const strings in a struct. They are used as CardSpriteSizeName.Small and so
        /// on, without an instance.
        /// </summary>
        public const string Small = "_S";
        public const string Medium = "_M";
        public const string Large = "_L";
    }

    /**
	 * カードの所有判定
	 */
    public enum CardOwnType
    {
        None = 0,   // 存在しない
        Owned,      // 所持
        Owning,     // 未所持
        Unkown,     // 未発見 (図鑑で見たことがない)
    }

	/**
     * カードボックス用のカード描画のレイアウト項目タイプ
	 */
    public enum CardViewLabelType
    {
        /// <summary>
        /// Name and Type come after Id, at 12 and 13.
        /// </summary>
        None = 0,   // なし
        Attack,     // 攻撃力
        Defense,    // 防御力
        HP,         // HP
        Strengthen, // 強化回数
        Cost,       // コスト
        Rarity,     // レアリティ
        Favorite,   // お気に入り
        GotDate,    // 取得日時
        Level,      // レベル
        BookId,     // ぼっくむID
        Id,         // ID
        Name,       // カード名
        Type,       // アイコン
    }

	/**
	 * カードシーンタイプ
	 */
	public enum E_CARD_SCENE
	{
		/// <summary>
		/// MAX is 8, one past BOX.
		/// </summary>
		NONE = 0,   // NONE
		EDIT,					// 編成画面
		STRENGTHEN,				// 強化コンファーム
		STRENGTHEN_SELECT,		// 強化選択
		LIMITBREAK,				// 限界突破コンファーム
		LIMITBREAK_SELECT,		// 限界突破選択
		SELL,					// 売却
		BOX,					// カードボックス
		MAX,
	};

	/**
	 * カードタイプ
	 */
	public enum E_CARD_TYPE
	{
		/// <summary>
		/// CUT_IN is 0, CARD_M is 1 and CARD_S is 2.
		/// </summary>
		CUT_IN = 0,	// カットイン
		CARD_M,		// 中
		CARD_S,		// 小
	};

	public enum E_AVATAR_VERTION
	{
		RELEASE = 0,				// 通常リリース版
		RENEWAL_V2,					// リニューアルUI版
	};

	/**
	 * プラットフォーム判定用 (swapiのenumと合わせる必要あり)
	 */
	public enum E_PLATFORM
	{
		/// <summary>
		/// These values are explicit, so reordering the members does not change what is sent or
		/// compared.
		/// </summary>
		OTHER	= 0,		// その他
		IOS		= 1,		// ios
		ANDROID	= 2,		// android
	}
    #endregion
    #region イベントクエスト種類(swapi.aspx内の enum enumEventQuestType と同期している必要あり）
	/// <summary>
	/// Numbering starts at 1, so 0 has no name here. A default or missing value therefore matches
	/// no quest type.
	/// </summary>
	public enum E_EVENT_QUEST_TYPE
	{
		Daily					= 1,
		PrivateQuest			= 2,
		MeetQuest				= 3,
		ClearQuest				= 4,
		ExtraQuest				= 5,
		RaidQuest				= 6,
		StepQuest				= 7,
		LimitQuest				= 8,
		UnlockQuest				= 9,
		EpisodeEvent			= 10,
	}

    /**
	 * 通知登録種類. プッシュ通知種別ID
     * notificationCategory.id
	 */
    public enum E_PUSH_REGIST
    {
        /// <summary>
        /// These are fixed ids stored as int values. They are compared by number, not by member
        /// order.
        /// </summary>
        STAMINA						= 39390001,	//!< スタミナ
        BP							= 39390002,	//!< バトルポイント
        SEARCH                      = 39390003, //!< エリアサーチ
    }
    #endregion

    /// <summary>
    /// レイヤー (Unity の組み込みレイヤーの番号)
    /// </summary>
    public enum Layer
    {
        /// <summary>
        /// Unity layer masks use 1 &lt;&lt; layer, so the mask for UI (5) is 32.
        /// </summary>
        UI = 5,
    }
}
