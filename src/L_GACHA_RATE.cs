/// <summary>
/// Holds one rate row per gacha and rarity id, with the rarity name and the rate value both held as
/// strings. It is filled from defaults or by copy.
/// </summary>
public class L_GACHA_RATE : DB_TableBase
{
	public int GACHA_ID
	{
		get;
		set;
	}

	public int RARE_ID
	{
		get;
		set;
	}

	public string RARE_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// RARE is a string that defaults to empty, and nothing here parses it as a number.
	/// </summary>
	public string RARE
	{
		get;
		set;
	}

	public L_GACHA_RATE()
	{
		this.GACHA_ID = -1;
		this.RARE_ID = -1;
		this.RARE_NAME = string.Empty;
		this.RARE = string.Empty;
	}

	public override void copy(object objParam)
	{
		L_GACHA_RATE l_GACHA_RATE = (L_GACHA_RATE)objParam;
		this.GACHA_ID = l_GACHA_RATE.GACHA_ID;
		this.RARE_ID = l_GACHA_RATE.RARE_ID;
		this.RARE_NAME = l_GACHA_RATE.RARE_NAME;
		this.RARE = l_GACHA_RATE.RARE;
	}
}
