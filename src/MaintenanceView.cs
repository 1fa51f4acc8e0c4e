using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;

public class MaintenanceView : ArcMonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (this.InitLoad());
	}
	
	private IEnumerator InitLoad() {

		// The schedule text is only set when StartDate was stored; EndDate is read without its own
		// check.
		if (PlayerPrefs.HasKey("StartDate") == true) {
			UILabel label = this.gameObject.SearchChild("ScheduleLabel").GetComponent<UILabel>();
			label.text = PlayerPrefs.GetString("StartDate") + " ～ " + PlayerPrefs.GetString("EndDate") + " 予定";
		}

		// Both keys are removed after a single display, so the schedule shows only once per save.
		PlayerPrefs.DeleteKey("StartDate");
		PlayerPrefs.DeleteKey("EndDate");

		yield return null;
	}
}
