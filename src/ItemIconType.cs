/// <summary>
/// Icon categories numbered 0 to 4, with AvatarItem as the zero default.
/// </summary>
public enum ItemIconType
{
	AvatarItem,
	AvatarMaterial,
	Card,
	Treasure,
	Note,
}
