/// <summary>
/// The odd values 1 to 9 match numeric keypad positions, with Neutral 5 at the center.
/// </summary>
public enum QuestMoveDirection
{
	DownLeft = 1,
	DownRight = 3,
	Neutral = 5,
	UpLeft = 7,
	UpRight = 9,
}
