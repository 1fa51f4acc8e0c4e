/*
 * Loads the CardBox scene when the card list button handler runs.
 */
using UnityEngine;

public class NGUIMyRoomUI : MonoBehaviour {

	void Start() {
	}

	void OnCardListButtonClick() {
		Application.LoadLevel("CardBox");
	}
}
