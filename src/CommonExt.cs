/// <summary>
/// 共通の定義
/// </summary>
public static class CommonExt
{
    /// <summary>
    /// イベントの種別 (M_EVENT.EVENT_TYPE; QuestAreaSelectView lists type 2 as open all through its period, 3 as the special song's)
    /// </summary>
    public enum EventType
    {
        NORMAL_EVENT = 2,
        SPECIAL_EVENT = 3,
    }
}
