/// <summary>
/// ミッション画面の種類 (画面を離れても MC_GameMaster に残すもの)
/// </summary>
public partial class MissionList
{
	/// <summary> ミッションの種類 (サーバーへの EVENT_TYPE): 交換所 (ExchangeEventType) と同じくデイリー・イベント・通常 </summary>
	public enum MissionEventType
	{
		Daily = 0,
		Event = 1,
		Normal = 2,
	}

	/// <summary> 一覧の表示: 交換所 (ExchangeListType) と同じくバナーかアイテム </summary>
	public enum MissionListType
	{
		Banner = 0,
		Item = 1,
	}

	/// <summary> MissionDisplayStatus マスタの display_status_code </summary>
	public enum MissionDisplayStatusCode
	{
		Normal = 100,
		Log = 200,
	}
}
