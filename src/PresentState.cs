/// <summary>
/// Received is 0 here, while MissionState gives NotReceived the value 0.
/// </summary>
public enum PresentState
{
	Received,
	NotReceived,
	SystemStash,
}
