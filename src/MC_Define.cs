/// <summary>
/// 画面の番号 (MC_Master.nSceneNum, MC_GameMain.E_SCENE の値)
/// </summary>
public static class MC_Define
{
	/// <summary> クエストの結果 (ショップをクエストの報告から開いた) </summary>
	public const int SCENE_QUEST_REPORT = (int)MC_GameMain.E_SCENE.QUEST_RESULT;
}
