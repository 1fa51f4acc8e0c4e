/*
 * Records a yes (1) or no (0) answer in value and hides the object named Dialog.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour {
	public int value = 0;
	//タップ押した時
	void OnClickYes() {
		value = 1;
		GameObject.Find("Dialog").gameObject.SetActive(false);
	}
	
	void OnClickNo() {
		value = 0;
		GameObject.Find("Dialog").gameObject.SetActive(false);
	}
}
