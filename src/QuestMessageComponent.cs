/*
 * Holds one quest board message's id, title, text, asset path and name, and dialog type. Awake
 * resets these to -1, nulls and MessageM.
 */
using UnityEngine;
using BrireFen.AssetBundleSystem;


//マスターデータをダイアログやクエストボードが参照するコンポーネント
/// <summary>
/// クエストの看板上で使用するメッセージを保持するクラス
/// </summary>
public class QuestMessageComponent : ArcMonoBehaviour
{
	public int Id { get; set; }
	public string Title { get; set; }
	public string Message { get; set; }
	public string AssetPath { get; set; }
	public string AssetName { get; set; }
	public QuestSignBoardDialogType DialogType { get; set; }

	private void Awake()
	{
		Id = -1;
		Title = null;
		Message = null;
		AssetPath = null;
		AssetName = null;
		DialogType = QuestSignBoardDialogType.MessageM;
	}
}
