/// <summary>
/// Holds a single TALK_ID, starting at 0, which copy overwrites from another L_TEMP_TALK.
/// </summary>
public class L_TEMP_TALK : DB_TableBase
{
	public int TALK_ID { get; set; }
	
	public L_TEMP_TALK ()
	{
		this.TALK_ID = 0;
	}
	
	public override void copy (object objParam)
	{
		L_TEMP_TALK p1 = (L_TEMP_TALK)objParam;
		this.TALK_ID = p1.TALK_ID;
	}
}
