/// <summary>
/// AllReceived is 0 and Error 1, then LimitOver jumps to 100.
/// </summary>
public enum ReceiveRewardStatusCode
{
	AllReceived,
	Error,
	LimitOver = 100,
}
