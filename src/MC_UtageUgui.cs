using UnityEngine;
using Utage;

/// <summary>
/// 宴のメッセージウィンドウ (UI/MessageWindowManager) に付く
/// </summary>
public class MC_UtageUgui : MonoBehaviour
{
	/// <summary>
	/// スキップできない所も飛ばして最後まで進める (宴のスキップを入れる)
	/// </summary>
	public void ForceSkipInvalid()
	{
		GetComponentInParent<AdvEngine>().Config.IsSkip = true;
	}
}
