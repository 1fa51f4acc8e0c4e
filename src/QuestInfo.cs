/// <summary>
/// Plain mutable quest record: id, flags, stamina use, and note and treasure counts; no logic.
/// </summary>
public class QuestInfo
{
    public int QuestId;

    public bool IsNew;

    public bool IsClear;

    public int UseStamina;

    public int AppearNoteCount;

    public int AppearTreasureCount;

    public int GetNoteCount;

    public int GetTreasureCount;
}
