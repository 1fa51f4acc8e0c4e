/// <summary>
/// Post-click control behavior: None is the 0 default, then Disable 1 and Interval 2.
/// </summary>
public enum AfterClickControlType
{
	None,
	Disable,
	Interval,
}
