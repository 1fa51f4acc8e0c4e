/*
 * Destroys its own GameObject whenever this component is disabled.
 */
using UnityEngine;

public class ItemWindowController : ArcMonoBehaviour {

	 void OnDisable(){
		Destroy(gameObject);
	}
}
