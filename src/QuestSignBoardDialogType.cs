//看板の種類
public enum QuestSignBoardDialogType
{
	/// <summary>
	/// Values are numbered so the enum matches the request data.
	/// </summary>
	MessageM = 0,//中タイプのテキスト
	MessageL = 1,//大タイプのテキスト
	MessageAndPic = 2,//中タイプのテキスト＋CP絵
}
