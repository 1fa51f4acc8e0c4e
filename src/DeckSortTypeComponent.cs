/*
 * A Unity component that stores a deck sort type. On Awake it looks up a child object named Text
 * and keeps that child's Text component in cardSortLabel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// デッキの番号に付与するソートの種類用のコンポーネント
/// </summary>
public class DeckSortTypeComponent : MonoBehaviour
{
	private MC_DeckSort.DeckSortType ownDeckSortType;
    public DeckSortTypeComponent() { }
    public Text cardSortLabel;
    private const string LabelObjectName = "Text";
    
    /// <summary>
    /// ソートの種類
    /// </summary>
    public MC_DeckSort.DeckSortType OwnDeckSortType
    {
        get
        {
            return ownDeckSortType;
        }
        set
        {
            ownDeckSortType = value;
            if (cardSortLabel != null)
            {
            }
        }
    }

	// Use this for initialization
	void Awake ()
	{
        // Only a direct child named "Text" is searched. If none exists, cardSortLabel keeps any
        // inspector value; a matching child without a Text component sets it to null.
        Transform labelTransform = base.gameObject.transform.Find(LabelObjectName);
        GameObject labelObj = labelTransform != null ? labelTransform.gameObject : null;
        if (labelObj!=null)
        {
            cardSortLabel = labelObj.GetComponent<Text>();
        }
	}
}
