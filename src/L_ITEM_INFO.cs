/// <summary>
/// Base name-and-count row. L_ITEM_INFO_NEXT and both login bonus item classes derive from it and
/// hide its two properties with their own.
/// </summary>
public class L_ITEM_INFO : DB_TableBase
{
	public string ITEM_NAME
	{
		get;
		set;
	}

	public int ITEM_COUNT
	{
		get;
		set;
	}

	public L_ITEM_INFO()
	{
		this.ITEM_NAME = string.Empty;
		this.ITEM_COUNT = -1;
	}

	public override void copy(object objParam)
	{
		L_ITEM_INFO l_ITEM_INFO = (L_ITEM_INFO)objParam;
		this.ITEM_NAME = l_ITEM_INFO.ITEM_NAME;
		this.ITEM_COUNT = l_ITEM_INFO.ITEM_COUNT;
	}
}
