/// <summary>
/// Codes of the quest's results: L_TEMP_GET_ITEM.TYPE (the QuestItemType values) and U_STATUS.ISTUTORIALDONE.
/// </summary>
public static class ConstValue
{
	public const int ITEM_TYPE_EXP = (int)QuestItemType.Exp;
	public const int ITEM_TYPE_MIKU_COIN = (int)QuestItemType.MikuCoin;
	public const int ITEM_TYPE_GP = (int)QuestItemType.GP;
	public const int ITEM_TYPE_CARD = (int)QuestItemType.Card;
	public const int ITEM_TYPE_AVATER = (int)QuestItemType.Avatar;
	public const int ITEM_TYPE_MATERIAL = (int)QuestItemType.AvatarMaterial;
	public const int ITEM_TYPE_NOTE = (int)QuestItemType.Note;
	public const int TUTORIAL_INCOMPLETE = 0;
}
