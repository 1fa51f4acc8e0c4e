/// <summary>
/// Numbering starts at 1, so Group is 7 and 0 is unnamed.
/// </summary>
public enum FriendType
{
	Miku = 1,
	Rin,
	Len,
	Luka,
	Meiko,
	Kaito,
	Group,
}
