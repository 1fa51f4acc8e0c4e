/// <summary>
/// NotReceived is 0 here, while PresentState gives Received the value 0.
/// </summary>
public enum MissionState
{
	Received = 1,
	NotReceived = 0,
	SystemStash = 2,
}
