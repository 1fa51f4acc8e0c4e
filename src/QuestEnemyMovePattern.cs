/// <summary>
/// An enemy's move pattern index on the quest map: 0 and up is the next step of its pattern.
/// </summary>
public enum QuestEnemyMovePattern
{
	Stop = -1,
}
