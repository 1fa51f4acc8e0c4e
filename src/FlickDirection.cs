/// <summary>
/// None is the 0 default; Left, Right, Up and Down are 1 to 4.
/// </summary>
public enum FlickDirection
{
	None,
	Left,
	Right,
	Up,
	Down,
}
