/// <summary>
/// Six modes, from List 0 to QuestClear 5.
/// </summary>
public enum FriendMode
{
	List,
	Apply,
	Reservation,
	Search,
	StageSelect,
	QuestClear,
}
