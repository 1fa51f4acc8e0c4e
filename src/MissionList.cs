/// <summary>
/// ミッション画面 (ホームのページ)。種類は画面を離れても MC_GameMaster に残す
/// </summary>
public partial class MissionList : PageBase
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

	// 一覧の表示を切り替えて作り直す
	private bool bChangeList;

	private void Start()
	{
		foreach (MC_DrawStyle part in GetComponentsInChildren<MC_DrawStyle>(true))
		{
			addParts(part.gameObject);
			part.gameObject.SetActive(false);
		}
	}

	private void Update()
	{
		switch (ePhase)
		{
			case E_PHASE.ACT_IN:
				updateActIn();
				break;
			case E_PHASE.ACT_OUT:
				updateActOut();
				break;
			case E_PHASE.HIDE:
				if (isPartsAnimComplete())
				{
					ePhase = E_PHASE.NONE;
					if (bChangeList)
					{
						bChangeList = false;
						age.changePage(Home.E_PAGE.MISSION_LIST);
					}
				}
				break;
		}
	}

	/// <summary>バナーの一覧と項目の一覧を切り替える (ページを作り直す)</summary>
	public void changeListType()
	{
		if (bChangeList)
		{
			return;
		}
		bChangeList = true;
		MC_GameMaster cMaster = Singleton<MC_GameMaster>.getInstance;
		cMaster.eMissionListType = MissionListType.Banner == cMaster.eMissionListType ? MissionListType.Item : MissionListType.Banner;
		hideParts();
	}
}
