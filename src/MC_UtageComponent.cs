/*
 * coTalk jumps the AdvEngine on this object to a label and polls every frame until the scenario
 * ends, then notifies MC_UtageMng with false; ChangeActiveUtageCameras toggles the cameras below
 * it.
 */
using System.Collections;
using UnityEngine;
using Utage;

/// <summary>
/// 宴(AdvEngine)と同じオブジェクトに付く: 会話の再生と, 宴のカメラの切り替え
/// </summary>
public class MC_UtageComponent : MonoBehaviour
{
	/// <summary>
	/// ラベルの会話を再生し, 終わったら MC_UtageMng に知らせる
	/// </summary>
	public void coTalk(string sLabelName)
	{
		StartCoroutine(_talk(sLabelName));
	}

	private IEnumerator _talk(string sLabelName)
	{
		AdvEngine engine = GetComponent<AdvEngine>();
		engine.JumpScenario(sLabelName);
		while (!engine.IsEndScenario)
		{
			yield return null;
		}
		Singleton<MC_UtageMng>.getInstance.OnFinishedCallback(false);
	}

	/// <summary>
	/// 宴の下のカメラを出す・しまう
	/// </summary>
	public void ChangeActiveUtageCameras(bool bActive)
	{
		foreach (Camera cam in GetComponentsInChildren<Camera>(true))
		{
			// Includes inactive cameras and toggles their GameObjects, so a hidden camera can be
			// shown again.
			cam.gameObject.SetActive(bActive);
		}
	}
}
