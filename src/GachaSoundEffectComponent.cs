/*
 * Wraps three calls to the shared SoundPlayer for the gacha animation: start the halo jingle, stop
 * it when the animation is skipped, and play the comet landing effect.
 */
using UnityEngine;
using BrireFen;
using BrireFen.Sound;


public class GachaSoundEffectComponent : ArcMonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void startToPlayHaloSound(){
		SingletonMonoBehaviour<SoundPlayer>.Instance.JinglePlay("SE-G01_4416");	
	}
	public void fadeOutHaloSound(){
		SingletonMonoBehaviour<SoundPlayer>.Instance.JingleStop();	
	}
	public void playCometLandingSound(){
		SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay("0627SE-B61m_4416");
	}
}
