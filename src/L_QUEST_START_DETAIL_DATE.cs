/// <summary>
/// Holds the detail shown for one quest: area, stage, quest and sub IDs, a continue flag, a name,
/// enemy attribute text, asset names and paths for an enemy icon and a drop icon, and a character
/// icon name. The constructor sets the five ints to 0 and the seven strings to empty, and copy
/// overwrites all twelve members from another instance.
/// </summary>
public class L_QUEST_START_DETAIL_DATE : DB_TableBase
{
	public L_QUEST_START_DETAIL_DATE ()
	{
		// The IDs default to 0 here, not -1, so a fresh object's IDs cannot be told apart from a
		// stored ID of 0.
		AREA_ID = 0;
		STAGE_ID = 0;
		QUEST_ID = 0;
		QUEST_SUB_ID = 0;
		// DENY_CONTINUE is an int flag; this class keeps any value it is given, not only 0 or 1.
		DENY_CONTINUE = 0;
		NAME = string.Empty;
		// ENEMY_ATTRIBUTE is held as a string, not an int like the card attribute members
		// elsewhere.
		ENEMY_ATTRIBUTE = string.Empty;
		QUEST_DETAIL_ENEMY_ICON_ASSET_NAME = string.Empty;
		QUEST_DETAIL_ENEMY_ICON_ASSET_PATH = string.Empty;
		QUEST_DETAIL_DROP_ICON_ASSET_NAME = string.Empty;
		QUEST_DETAIL_DROP_ICON_ASSET_PATH = string.Empty;
		CHARA_ICON = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// エリアID
	/// </summary>
	public int AREA_ID
	{
		get;
		set;
	}

	/// <summary>
	/// ステージID
	/// </summary>
	public int STAGE_ID
	{
		get;
		set;
	}

	/// <summary>
	/// クエストID
	/// </summary>
	public int QUEST_ID
	{
		get;
		set;
	}

	/// <summary>
	/// クエストサブID
	/// </summary>
	public int QUEST_SUB_ID
	{
		get;
		set;
	}

	/// <summary>
	/// コンティニュー回避フラグ
	/// </summary>
	public int DENY_CONTINUE
	{
		get;
		set;
	}

	/// <summary>
	/// クエスト名称
	/// </summary>
	public string NAME
	{
		get;
		set;
	}

	/// <summary>
	/// 敵属性
	/// </summary>
	public string ENEMY_ATTRIBUTE
	{
		get;
		set;
	}

	/// <summary>
	/// クエスト詳細敵アイコン名
	/// </summary>
	public string QUEST_DETAIL_ENEMY_ICON_ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// クエスト詳細敵アイコンパス
	/// </summary>
	public string QUEST_DETAIL_ENEMY_ICON_ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// クエスト詳細ドロップアイコン名
	/// </summary>
	public string QUEST_DETAIL_DROP_ICON_ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// クエスト詳細ドロップアイコンパス
	/// </summary>
	public string QUEST_DETAIL_DROP_ICON_ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// キャラクターアイコン名
	/// </summary>
	public string CHARA_ICON
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// Passing another type fails at this cast, and passing null fails on the next line.
		L_QUEST_START_DETAIL_DATE src = (L_QUEST_START_DETAIL_DATE)objParam;
		this.AREA_ID = src.AREA_ID;
		this.STAGE_ID = src.STAGE_ID;
		this.QUEST_ID = src.QUEST_ID;
		this.QUEST_SUB_ID = src.QUEST_SUB_ID;
		this.DENY_CONTINUE = src.DENY_CONTINUE;
		this.NAME = src.NAME;
		this.ENEMY_ATTRIBUTE = src.ENEMY_ATTRIBUTE;
		this.QUEST_DETAIL_ENEMY_ICON_ASSET_NAME = src.QUEST_DETAIL_ENEMY_ICON_ASSET_NAME;
		this.QUEST_DETAIL_ENEMY_ICON_ASSET_PATH = src.QUEST_DETAIL_ENEMY_ICON_ASSET_PATH;
		this.QUEST_DETAIL_DROP_ICON_ASSET_NAME = src.QUEST_DETAIL_DROP_ICON_ASSET_NAME;
		this.QUEST_DETAIL_DROP_ICON_ASSET_PATH = src.QUEST_DETAIL_DROP_ICON_ASSET_PATH;
		this.CHARA_ICON = src.CHARA_ICON;
	}
}
