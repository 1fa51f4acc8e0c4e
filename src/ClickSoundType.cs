/// <summary>
/// None is the 0 default, then OK 1 and Cancel 2.
/// </summary>
public enum ClickSoundType
{
	None,
	OK,
	Cancel,
}
