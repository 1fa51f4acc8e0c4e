/// <summary>
/// 会話を見たことを記録する. 応答に会話の記録 (U_TALK) があれば持ち直して端末にも保存する.
/// </summary>
public class SetUserTalkAPI : MC_UserApiBase
{
	public SetUserTalkAPI(int nTalkId, int nAreaId, int nNoteLv, OnSuccess onSuccess) : base("/talk", onSuccess)
	{
		wwwUnit.addParam("TALK_ID", nTalkId);
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("NOTE_LV", nNoteLv);
	}

	protected override void readAnswer()
	{
		// A reply without a U_TALK entry leaves the local talk rows untouched, because saveRows
		// runs only when the key is present.
		if (dicJson.ContainsKey("U_TALK"))
		{
			saveRows<U_TALK>();
		}
	}
}
