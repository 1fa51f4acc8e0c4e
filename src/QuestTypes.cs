/// <summary>
/// NormalQuest is 0 and EventQuest is 1.
/// </summary>
public enum QuestTypes
{
	NormalQuest,
	EventQuest,
}
