/// <summary>
/// ミッションの種類 (L_MISSION.IS_EVENT): 0 はデイリー (MissionList.MissionEventType と同じ番号)
/// </summary>
public enum E_MISSION_TYPE
{
	DAILY = 0,
}
