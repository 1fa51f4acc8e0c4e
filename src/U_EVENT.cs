using System.Data.SqlClient;

/// <summary>
/// user_event (take from excel)
/// </summary>
public class U_EVENT : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_EVENT()
	{
		// The event, quest and sub-quest ids all start at -1.
		this.EVENT_ID = -1;
		this.EVENT_QUEST_ID = -1;
		this.EVENT_QUEST_SUB_ID = -1;
	}
	/// <summary>
	/// イベントID
	/// </summary>
	public int EVENT_ID  { get; set; }

	/// <summary>
	/// イベントクエストID
	/// </summary>
	public int EVENT_QUEST_ID  { get; set; }

	/// <summary>
	/// イベント詳細
	/// </summary>
	public int EVENT_QUEST_SUB_ID  { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws for another type; a null argument throws NullReferenceException.
		U_EVENT bean = (U_EVENT)objParam;

		this.EVENT_ID = bean.EVENT_ID;
		this.EVENT_QUEST_ID = bean.EVENT_QUEST_ID;
		this.EVENT_QUEST_SUB_ID = bean.EVENT_QUEST_SUB_ID;
		
	} // copy
} // class U_EVENT
