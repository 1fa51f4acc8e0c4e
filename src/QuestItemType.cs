/// <summary>
/// Values are declared out of order and grouped by hundreds: 1, 101, 201 to 203, and 301 to 302.
/// </summary>
public enum QuestItemType
{
	Exp = 302,
	GP = 101,
	Note = 301,
	Card = 201,
	Avatar = 202,
	AvatarMaterial = 203,
	MikuCoin = 1,
}
