/// <summary>
/// Costume change tabs, numbered as the tab objects tab01..tab04 (TabChange01..04).
/// </summary>
public enum HsearchId
{
    HEAD_INDEX = 1,
    CLOTHE_INDEX = 2,
    RIGHT_INDEX = 3,
    LEFT_INDEX = 4,
}
