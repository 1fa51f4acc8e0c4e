/// <summary>
/// None is the 0 default; Normal is 1 and Event is 2.
/// </summary>
public enum AreaType
{
	None,
	Normal,
	Event,
}
