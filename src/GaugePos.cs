/// <summary>
/// Left is 1, Center 2 and Right 3, so 0 matches no position.
/// </summary>
public enum GaugePos
{
	Left = 1,
	Center,
	Right,
}
