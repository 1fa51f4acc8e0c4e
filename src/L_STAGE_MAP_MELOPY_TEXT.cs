/// <summary>
/// Holds one stage map text entry keyed by area, stage and quest IDs; the three IDs start at 0 and
/// the text at empty, and copy overwrites all four from another instance.
/// </summary>
public class L_STAGE_MAP_MELOPY_TEXT : DB_TableBase
{
	public L_STAGE_MAP_MELOPY_TEXT ()
	{
		AREA_ID = 0;
		STAGE_ID = 0;
		QUEST_ID = 0;
		STAGE_MAP_MELOPY_TEXT = string.Empty;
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
	/// ステージマップメロピーテキスト
	/// </summary>
	public string STAGE_MAP_MELOPY_TEXT
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// The cast throws if objParam is any other type; a null objParam fails on the next line.
		L_STAGE_MAP_MELOPY_TEXT src = (L_STAGE_MAP_MELOPY_TEXT)objParam;
		this.AREA_ID = src.AREA_ID;
		this.STAGE_ID = src.STAGE_ID;
		this.QUEST_ID = src.QUEST_ID;
		this.STAGE_MAP_MELOPY_TEXT = src.STAGE_MAP_MELOPY_TEXT;
	}
}
