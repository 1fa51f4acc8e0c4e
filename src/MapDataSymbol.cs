/// <summary>
/// Text codes for map cells, one per BoardType member with the same name. Most cells use one
/// character, such as "-", "*", "@" or "R", but Damage is "DS", LargeDamage "DL" and the jump,
/// increase, warp and obstacle tiles also take two letters. Tokens can therefore be one or two
/// characters long.
/// </summary>
public struct MapDataSymbol
{
	public const string Blank = "-";

	public const string Board = "*";

	public const string Treasure = "T";

	public const string Coin = "C";

	public const string Enemy = "E";

	public const string Start = "S";

	public const string Goal = "@";

	public const string Friend = "F";

	public const string Note = "N";

	public const string Damage = "DS";

	public const string LargeDamage = "DL";

	public const string JumpUpper = "JU";

	public const string JumpLower = "JD";

	public const string IncreaseUpper = "IU";

	public const string IncreaseLower = "ID";

	public const string Reverse = "R";

	public const string WarpIn = "WI";

	public const string WarpOut = "WO";

	public const string Obstacle = "OB";
}
