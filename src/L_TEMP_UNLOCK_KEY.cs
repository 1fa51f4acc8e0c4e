/// <summary>
/// Holds one unlock-key record keyed by a string KEY_ID, the same type as KEY_ID in L_TEMP_UNLOCK:
/// the constructor sets it empty and the four ints to 0, and copy overwrites all five.
/// </summary>
public class L_TEMP_UNLOCK_KEY : DB_TableBase
{
	public string KEY_ID { get; set; }
	public int OPEN_TYPE { get; set; }
	public int OPEN_VALUE { get; set; }
	public int IS_GET { get; set; }
	public int KEY_STATUS { get; set; }

	public L_TEMP_UNLOCK_KEY ()
	{
		this.KEY_ID = string.Empty;
		this.OPEN_TYPE = 0;
		this.OPEN_VALUE = 0;
		this.IS_GET = 0;
		this.KEY_STATUS = 0;
	}

	public override void copy (object objParam)
	{
		L_TEMP_UNLOCK_KEY p1 = (L_TEMP_UNLOCK_KEY)objParam;

		this.KEY_ID = p1.KEY_ID;
		this.OPEN_TYPE = p1.OPEN_TYPE;
		this.OPEN_VALUE = p1.OPEN_VALUE;
		this.IS_GET = p1.IS_GET;
		this.KEY_STATUS = p1.KEY_STATUS;
	}
}
