/// <summary>
/// Holds one unlock record pairing a string KEY_ID with a string OBJECT_ID, plus an int OBJECT_TYPE
/// and IS_GET: the constructor zeroes or empties all five, and copy overwrites them.
/// </summary>
public class L_TEMP_UNLOCK : DB_TableBase
{
	public int ID { get; set; }
	public string KEY_ID { get; set; }
	public string OBJECT_ID { get; set; }
	public int OBJECT_TYPE { get; set; }
	public int IS_GET { get; set; }

	public L_TEMP_UNLOCK ()
	{
		this.ID = 0;
		this.KEY_ID = string.Empty;
		this.OBJECT_ID = string.Empty;
		this.OBJECT_TYPE = 0;
		this.IS_GET = 0;
	}

	public override void copy (object objParam)
	{
		L_TEMP_UNLOCK p1 = (L_TEMP_UNLOCK)objParam;

		this.ID = p1.ID;
		this.KEY_ID = p1.KEY_ID;
		this.OBJECT_ID = p1.OBJECT_ID;
		this.OBJECT_TYPE = p1.OBJECT_TYPE;
		this.IS_GET = p1.IS_GET;
	}
}
