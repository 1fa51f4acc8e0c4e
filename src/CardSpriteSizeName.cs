/// <summary>
/// Suffix strings "_S", "_M" and "_L" for the three card sprite sizes.
/// </summary>
public struct CardSpriteSizeName
{
	public const string Small = "_S";

	public const string Medium = "_M";

	public const string Large = "_L";
}
