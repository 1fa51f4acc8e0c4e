/*
 * Carries one mission id as a public field on a GameObject.
 */
using UnityEngine;
using BrireFen;

public class MissionReceiveItemInfoComponent : ArcMonoBehaviour {

	/// <summery>
	/// ミッションID
	/// </summery>
	public int missionId;

}
