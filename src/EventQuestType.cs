/// <summary>
/// Starts at Daily = 1 and runs to ExtraQuest = 5, so 0 is unnamed.
/// </summary>
public enum EventQuestType
{
	Daily = 1,
	PrivateQuest,
	MeetQuest,
	ClearQuest,
	ExtraQuest,
}
