/// <summary>
/// Holds one treasure record whose ID is a string, unlike most of these record types: the
/// constructor sets it empty and the six ints to 0, and copy overwrites all seven.
/// </summary>
public class L_TEMP_TREASURE : DB_TableBase
{
	public string ID { get; set; }
	public int RANDOM_TYPE { get; set; }
	public int ITEM_ID { get; set; }
	public int ITEM_TYPE { get; set; }
	public int ITEM_RANK { get; set; }
	public int VALUE { get; set; }
	public int IS_GET { get; set; }

	public L_TEMP_TREASURE ()
	{
		this.ID = string.Empty;
		this.RANDOM_TYPE = 0;
		this.ITEM_ID = 0;
		this.ITEM_TYPE = 0;
		this.ITEM_RANK = 0;
		this.VALUE = 0;
		this.IS_GET = 0;
	}

	public override void copy (object objParam)
	{
		L_TEMP_TREASURE p1 = (L_TEMP_TREASURE)objParam;
		this.ID = p1.ID;
		this.RANDOM_TYPE = p1.RANDOM_TYPE;
		this.ITEM_ID = p1.ITEM_ID;
		this.ITEM_TYPE = p1.ITEM_TYPE;
		this.ITEM_RANK = p1.ITEM_RANK;
		this.VALUE = p1.VALUE;
		this.IS_GET = p1.IS_GET;
	}
}
