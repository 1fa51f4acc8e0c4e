/// <summary>
/// Name-and-count row derived from L_ITEM_INFO that redeclares both properties with new.
/// </summary>
public class L_ITEM_INFO_NEXT : L_ITEM_INFO
{
	/// <summary>
	/// Because of new, these are separate from the base properties. Code holding this object as an
	/// L_ITEM_INFO reads the base pair, which this constructor and copy never set.
	/// </summary>
	public new string ITEM_NAME
	{
		get;
		set;
	}

	public new int ITEM_COUNT
	{
		get;
		set;
	}

	public L_ITEM_INFO_NEXT()
	{
		this.ITEM_NAME = string.Empty;
		this.ITEM_COUNT = -1;
	}

	public override void copy(object objParam)
	{
		L_ITEM_INFO_NEXT l_ITEM_INFO_NEXT = (L_ITEM_INFO_NEXT)objParam;
		this.ITEM_NAME = l_ITEM_INFO_NEXT.ITEM_NAME;
		this.ITEM_COUNT = l_ITEM_INFO_NEXT.ITEM_COUNT;
	}
}
