/// <summary>
/// Holds one stage record of twenty-five properties covering identifiers, damage rates, resource
/// paths, map data and score settings. The constructor sets most of them. Copy, which overrides
/// DB_TableBase, overwrites all twenty-five from another L_TEMP_STAGE, so a copied instance matches
/// its source even in the properties the constructor leaves alone.
/// </summary>
public class L_TEMP_STAGE : DB_TableBase
{
	public int AREA_ID { get; set; }
	public int STAGE_ID { get; set; }
	public int QUEST_ID { get; set; }
	public int QUEST_SUB_ID { get; set; }
	public int QUEST_MAP_ID { get; set; }
	public string NAME { get; set; }
	public int EVENT_FLAG { get; set; }
	public int TARGET_SET_ID { get; set; }
	public float SMALL_DAMAGE_RATE { get; set; }
	public float BIG_DAMAGE_RATE { get; set; }
	public int NOTE_LV { get; set; }
	public string RESOURCES_PATH { get; set; }
	public string RESOURCES_BGM_FILE_NAME { get; set; }
	public string MAP_DATA { get; set; }
	public int DENY_CONTINUE { get; set; }
	public int FIRST_USER_ID { get; set; }
	public int USER_RAID_BOSS_ID { get; set; }
	public int QUEST_RULE { get; set; }
	public int HIGH_SCORE { get; set; }
	public float DAMAGE { get; set; }
	public int IS_FIXED_VALUE { get; set; }
	public int IS_SCORE_RANKING { get; set; }
	public int START_TALK_ID { get; set; }
	public string BG_ID { get; set; }
	public int TIMEZONE { get; set; }

	public L_TEMP_STAGE ()
	{
		// QUEST_SUB_ID, QUEST_MAP_ID, DAMAGE and IS_FIXED_VALUE are not assigned here, so they
		// start at the language default of 0, or 0f for DAMAGE.
		this.AREA_ID = 0;
		this.STAGE_ID = 0;
		this.QUEST_ID = 0;
		this.NAME = string.Empty;
		this.EVENT_FLAG = 0;
		this.TARGET_SET_ID = 0;
		// Both damage rates start at -1 rather than 0, so a default stage carries a negative rate
		// until a rate is set or copied in.
		this.SMALL_DAMAGE_RATE = -1f;
		this.BIG_DAMAGE_RATE = -1f;
		this.NOTE_LV = 0;
		this.RESOURCES_PATH = string.Empty;
		this.RESOURCES_BGM_FILE_NAME = string.Empty;
		// MAP_DATA is held as a single string, and this type neither parses nor checks it.
		this.MAP_DATA = string.Empty;
		this.DENY_CONTINUE = 0;
		this.FIRST_USER_ID = 0;
		this.USER_RAID_BOSS_ID = 0;
		this.HIGH_SCORE = 0;
		this.IS_SCORE_RANKING = 0;
		this.QUEST_RULE = 0;
		this.START_TALK_ID = 0;
		this.BG_ID = string.Empty;
		this.TIMEZONE = 0;
	}

	/// <summary>
	/// Copies every field listed below from objParam. objParam must
	/// be an L_TEMP_STAGE, or the cast throws.
	/// </summary>
	public override void copy (object objParam)
	{
		// If objParam is null, the cast succeeds and the next line throws NullReferenceException,
		// leaving every property unchanged.
		L_TEMP_STAGE p1 = (L_TEMP_STAGE)objParam;
		this.AREA_ID = p1.AREA_ID;
		this.STAGE_ID = p1.STAGE_ID;
		this.QUEST_ID = p1.QUEST_ID;
		this.QUEST_SUB_ID = p1.QUEST_SUB_ID;
		this.QUEST_MAP_ID = p1.QUEST_MAP_ID;
		this.NAME = p1.NAME;
		this.EVENT_FLAG = p1.EVENT_FLAG;
		this.TARGET_SET_ID = p1.TARGET_SET_ID;
		this.SMALL_DAMAGE_RATE = p1.SMALL_DAMAGE_RATE;
		this.BIG_DAMAGE_RATE = p1.BIG_DAMAGE_RATE;
		this.NOTE_LV = p1.NOTE_LV;
		this.RESOURCES_PATH = p1.RESOURCES_PATH;
		this.RESOURCES_BGM_FILE_NAME = p1.RESOURCES_BGM_FILE_NAME;
		this.MAP_DATA = p1.MAP_DATA;
		this.DENY_CONTINUE = p1.DENY_CONTINUE;
		this.FIRST_USER_ID = p1.FIRST_USER_ID;
		this.USER_RAID_BOSS_ID = p1.USER_RAID_BOSS_ID;
		this.HIGH_SCORE = p1.HIGH_SCORE;
		this.DAMAGE = p1.DAMAGE;
		this.IS_FIXED_VALUE = p1.IS_FIXED_VALUE;
		this.IS_SCORE_RANKING = p1.IS_SCORE_RANKING;
		this.QUEST_RULE = p1.QUEST_RULE;
		this.START_TALK_ID = p1.START_TALK_ID;
		this.BG_ID = p1.BG_ID;
		this.TIMEZONE = p1.TIMEZONE;
	}
}
