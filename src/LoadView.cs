/*
 * Shows loading progress: each frame Update copies LoadProgressValue, set from outside, onto a
 * progress bar as a fraction of LoadMaxProgressValue and onto a label as a rounded number, and
 * SetTexture swaps the loading image from Resources.
 */
using UnityEngine;
using System.Collections;

public class LoadView : ArcMonoBehaviour{
	
	//-----definition of properties-----

	public float LoadProgressValue {get;set;}
	public float LoadMaxProgressValue {get;set;}
	
	//-----definition of variables-----
	
	private UITexture uiTexture;
	private UIProgressBar uiProgressBar;
	private UILabel uiProgressLabel;
	//-----definition of methods-----
	void Start() {
		//initialize components
		uiTexture = gameObject.SearchChild ("LoadingTexture").GetComponent<UITexture> ();
		uiProgressBar = gameObject.SearchChild ("Progress Bar").GetComponent<UIProgressBar> ();
		uiProgressLabel = gameObject.SearchChild("ProgressLabel").GetComponent<UILabel> ();
		// The maximum is fixed at 100 here, so a progress value of 45 shows as 0.45 on the bar and
		// "45" on the label.
		LoadMaxProgressValue = 100.0f;
		if (uiProgressBar != null) {
			uiProgressBar.value = 0.0f;
		}
		if (uiProgressLabel != null) {
			uiProgressLabel.text = "0";
		}
		StartCoroutine(InitLoad ());
	}
	IEnumerator InitLoad() {
		yield return 0;
	}
	
	void OnDisable(){
	}
	
	void Update() {
		//set loading value
		if (uiProgressBar != null) {
			uiProgressBar.value = LoadProgressValue / LoadMaxProgressValue;
		}
		if (uiProgressLabel != null) {
			uiProgressLabel.text = Mathf.RoundToInt (LoadProgressValue).ToString ();
		}
	}

	//texture更新
	public void SetTexture(string path){
		if (uiTexture != null) {
			uiTexture.mainTexture = (Texture) Resources.Load (path);
		}
	}
}
