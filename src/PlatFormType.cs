/// <summary>
/// iOS is 1 and Android 2, leaving 0 unnamed.
/// </summary>
public enum PlatFormType
{
	iOS = 1,
	Android,
}
