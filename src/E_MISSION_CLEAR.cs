/// <summary>
/// ミッションの受け取り状況 (L_MISSION.IS_RECEIVED)
/// </summary>
public enum E_MISSION_CLEAR
{
	IS_CLEARED = 1,
}
