/// <summary>
/// Board cell kinds numbered 0 to 18; each has a same-named string symbol in MapDataSymbol.
/// </summary>
public enum BoardType
{
	Blank,
	Board,
	Treasure,
	Coin,
	Enemy,
	Start,
	Goal,
	Friend,
	Note,
	Damage,
	LargeDamage,
	JumpUpper,
	JumpLower,
	IncreaseUpper,
	IncreaseLower,
	Reverse,
	WarpIn,
	WarpOut,
	Obstacle,
}
