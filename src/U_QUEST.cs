using System.Data.SqlClient;

/// <summary>
/// user_quest (take from excel)
/// </summary>
public class U_QUEST : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_QUEST()
	{
		// Area, stage and quest ids start at -1.
		this.AREA_ID = -1;
		this.STAGE_ID = -1;
		this.QUEST_ID = -1;
	}
	/// <summary>
	/// エリアID
	/// </summary>
	public int AREA_ID  { get; set; }

	/// <summary>
	/// スタジＩＤ
	/// </summary>
	public int STAGE_ID  { get; set; }

	/// <summary>
	/// クエストＩＤ
	/// </summary>
	public int QUEST_ID  { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws for another type; a null argument throws NullReferenceException.
		U_QUEST bean = (U_QUEST)objParam;

		this.AREA_ID = bean.AREA_ID;
		this.STAGE_ID = bean.STAGE_ID;
		this.QUEST_ID = bean.QUEST_ID;
		
	} // copy
} // class U_QUEST
