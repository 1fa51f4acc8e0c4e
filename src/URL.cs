/*
 * Opens the link under the last touch or click on the attached NGUI label.
 */
using UnityEngine;

public class URL : ArcMonoBehaviour {

	public void OnClick () {
		var label = gameObject.GetComponent<UILabel>();
		string url = label.GetUrlAtPosition( UICamera.lastWorldPosition );
		if(!string.IsNullOrEmpty(url)){
			Application.OpenURL(url);
			return;
		}
	}
}
