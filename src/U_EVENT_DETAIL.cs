using System.Data.SqlClient;

/// <summary>
/// user_event_detail (take from excel)
/// </summary>
public class U_EVENT_DETAIL : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_EVENT_DETAIL()
	{
		// Ids and counts start at -1, the enemy and first-user texts start empty, and the two key
		// and unlock flags start at 0.
		this.EVENT_ID = -1;
		this.EVENT_QUEST_ID = -1;
		this.EVENT_QUEST_SUB_ID = -1;

		// IS_RAID starts at -1, so it is neither 0 nor 1 until the record is filled.
		this.IS_RAID = -1;
        this.FIRST_USER_ID = -1;
		this.USER_RAID_BOSS_ID = -1;
        this.CHALLENGE_COUNT = -1;
		this.CLEAR_COUNT = -1;
		this.NOTE_COUNT = -1;
		this.TREASURE_COUNT = -1;

		this.ENEMY_NAME = "";
		// ENEMY_HP and ENEMY_LEVEL are strings, so numeric use requires parsing them.
		this.ENEMY_HP = "";
        this.ENEMY_LEVEL = "";
		this.FIRST_USER_NAME = "";
		// KEY_IS_GET and UNLOCK_PRODUCTION_FLAG start at 0, unlike the -1 defaults above.
		this.KEY_IS_GET = 0;
		this.UNLOCK_PRODUCTION_FLAG = 0;    //0：アンロック前	1：アンロック済
    }
	/// <summary>
	/// イベントID
	/// </summary>
	public int EVENT_ID  { get; set; }

	/// <summary>
	/// イベントクエストｉｄ
	/// </summary>
	public int EVENT_QUEST_ID  { get; set; }

	/// <summary>
	/// イベントクエスト詳細ID
	/// </summary>
	public int EVENT_QUEST_SUB_ID  { get; set; }

    /// <summary>
    /// Int flag read together with the raid boss and first user fields; it starts at -1.
    /// </summary>
    public int IS_RAID { get; set; }

    /// <summary>
    /// イベントレイド最初討伐者ID
    /// </summary>
    public int FIRST_USER_ID { get; set; }

	/// <summary>
	/// イベントレイドのボスID
	/// </summary>
	public int USER_RAID_BOSS_ID { get; set; }

	/// <summary>
	/// チャレンジ回数
	/// </summary>
	public int CHALLENGE_COUNT  { get; set; }

	/// <summary>
	/// クリアフラグ
	/// </summary>
	public int CLEAR_COUNT  { get; set; }

	/// <summary>
	/// ノート取得フラグ
	/// </summary>
	public int NOTE_COUNT  { get; set; }

	/// <summary>
	/// トレジャーフラグ
	/// </summary>
	public int TREASURE_COUNT  { get; set; }

	/// <summary>
	/// ENEMY_NAME
	/// </summary>
	public string ENEMY_NAME { get; set; }

	/// <summary>
	/// ENEMY_HP
	/// </summary>
	public string ENEMY_HP { get; set; }

    /// <summary>
    /// ENEMY_LEVEL
    /// </summary>
    public string ENEMY_LEVEL { get; set; }

   	/// <summary>
	/// ボス討伐者
	/// </summary>
	public string FIRST_USER_NAME { get; set; }

	/// <summary>
	/// KEYの取得状況
	/// </summary>
	public int KEY_IS_GET { get; set; }

	/// <summary>
	/// 部位破壊アンロックフラグ
	/// </summary>
	public int UNLOCK_PRODUCTION_FLAG { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws InvalidCastException for another type and NullReferenceException for
		// null.
		U_EVENT_DETAIL bean = (U_EVENT_DETAIL)objParam;

		this.EVENT_ID = bean.EVENT_ID;
		this.EVENT_QUEST_ID = bean.EVENT_QUEST_ID;
		this.EVENT_QUEST_SUB_ID = bean.EVENT_QUEST_SUB_ID;

        // The raid fields are copied along with the quest ids, so the copy keeps the raid state of
        // the same quest.
        this.IS_RAID = bean.IS_RAID;
        this.FIRST_USER_ID = bean.FIRST_USER_ID;
		this.USER_RAID_BOSS_ID = bean.USER_RAID_BOSS_ID;
		this.CHALLENGE_COUNT = bean.CHALLENGE_COUNT;
		this.CLEAR_COUNT = bean.CLEAR_COUNT;
		this.NOTE_COUNT = bean.NOTE_COUNT;
		this.TREASURE_COUNT = bean.TREASURE_COUNT;
		
		this.ENEMY_NAME = bean.ENEMY_NAME;
		this.ENEMY_HP = bean.ENEMY_HP;
        this.ENEMY_LEVEL = bean.ENEMY_LEVEL;
        this.FIRST_USER_NAME = bean.FIRST_USER_NAME;
		this.KEY_IS_GET = bean.KEY_IS_GET;
		this.UNLOCK_PRODUCTION_FLAG = bean.UNLOCK_PRODUCTION_FLAG;
	} // copy
} // class U_EVENT_DETAIL
