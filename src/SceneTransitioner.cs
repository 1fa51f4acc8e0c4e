/*
 * Logs the call, then loads the Setting scene when this handler is invoked.
 */
using UnityEngine;

public class SceneTransitioner : MonoBehaviour {

	void Start() {
	}

	void Update() {
	}

	void SceneTransitionToSetting() {
		Log4u.Log("SceneTransitionToSetting called");
		Application.LoadLevel("Setting");
	}
}
