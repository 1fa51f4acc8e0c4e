/*
 * Ties a PvP deck sort type to a button; Awake caches the Text on the child named "Text" as its
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPDeckSortTypeComponent : MonoBehaviour {
	[SerializeField]
	public Text cardSortLabel;
	/// <summary>
	/// オーナー属性カードソートタイプ
	/// </summary>
	private MC_PvPDeckSort.DeckSortType ownDeckSortType;
	public MC_PvPDeckSort.DeckSortType OwnDeckSortType {
		get{ return ownDeckSortType; }
		// Setting the property only stores the value; the label text is not changed.
		set{ 
			ownDeckSortType = value; 
			if (cardSortLabel != null) {
			}
		}
	}
	private const string LabelObjectName = "Text";
	// Use this for initialization
	void Awake () {
		GameObject obj = transform.FindChild (LabelObjectName).gameObject;
		if (obj != null) {
			cardSortLabel = obj.GetComponent<Text>();
		}
	}
}
