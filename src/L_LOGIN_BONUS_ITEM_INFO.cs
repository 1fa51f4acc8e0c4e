/// <summary>
/// Name-and-count row derived from L_ITEM_INFO that redeclares both properties with new.
/// </summary>
public class L_LOGIN_BONUS_ITEM_INFO : L_ITEM_INFO
{
	/// <summary>
	/// These hide the base properties, so the object read as an L_ITEM_INFO shows the base pair.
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

	public L_LOGIN_BONUS_ITEM_INFO()
	{
		this.ITEM_NAME = string.Empty;
		this.ITEM_COUNT = -1;
	}

	public override void copy(object objParam)
	{
		L_LOGIN_BONUS_ITEM_INFO l_LOGIN_BONUS_ITEM_INFO = (L_LOGIN_BONUS_ITEM_INFO)objParam;
		this.ITEM_NAME = l_LOGIN_BONUS_ITEM_INFO.ITEM_NAME;
		this.ITEM_COUNT = l_LOGIN_BONUS_ITEM_INFO.ITEM_COUNT;
	}
}
