/// <summary>
/// Plain mutable record of one event mission: ids, flags, stamina use, title, and note and treasure
/// counts, with no logic.
/// </summary>
public class EventInfo
{
    public int EventId;

    public int EventMissionId;

    public int EventMissionSubId;

    public bool IsNew;

    public bool IsClear;

    public bool IsSpecial;

    public int UseStamina;

    public string Title;

    public int AppearNoteCount;

    public int AppearTreasureCount;

    public int GetNoteCount;

    public int GetTreasureCount;
}
