using UnityEngine;

public class SettingSceneTransitioner : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SceneTransitionToMyRoom()
	{
		Log4u.Log("SceneTransitionToMyRoom called");
		// Loads by name, so "MyRoom" must be in build settings.
		Application.LoadLevel ("MyRoom");
	}
}
