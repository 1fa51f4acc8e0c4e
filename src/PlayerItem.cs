using UnityEngine;

/// <summary>
/// An item dropped by a defeated enemy in battle; keeps what the player gets from it.
/// </summary>
public class PlayerItem : ArcMonoBehaviour {

	public QuestItemType ItemType { get; private set; }
	public int ItemId { get; private set; }
	public int Count { get; private set; }

	public void Init(QuestItemType itemType, int itemId, int count)
	{
		ItemType = itemType;
		ItemId = itemId;
		Count = count;
	}
}
