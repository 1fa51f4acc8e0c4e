namespace gyro
{
	/// <summary>
	/// イベントの種類 (M_EVENT.EVENT_TYPE; MC_Def.E_EVENT_QUEST_TYPE の番号)
	/// </summary>
	public enum eEvent_Type
	{
		ExtraEvent = (int)MC_Def.E_EVENT_QUEST_TYPE.ExtraQuest,		// 前のクエストをクリアすると次が開く
		MainSubStory = (int)MC_Def.E_EVENT_QUEST_TYPE.StepQuest,		// 欠片を集める
	}
}
