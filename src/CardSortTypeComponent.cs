/*
 * Shows a card sort type as text on a child label: setting the type stores it and, when a label
 * exists, refreshes the label text.
 */
using UnityEngine;

public class CardSortTypeComponent : ArcMonoBehaviour 
{
    private const string LabelObjectName = "Label";

	public UILabel cardSortLabel;

    private CardSortType ownCardSortType;
    public CardSortType OwnCardSortType
    {
        get{ return ownCardSortType; }
        set
        { 
            ownCardSortType = value;
            // If no label is set yet, the type is still stored, but the text only updates on a
            // later set.
            if(cardSortLabel!=null)
            {
                cardSortLabel.text = CardModel.GetCardSortLabelText(ownCardSortType);
            }
        }
    }

	void Awake()
	{
		GameObject labelObject = gameObject.SearchChild(LabelObjectName);
		// With no child found, any inspector-assigned label is kept.
		if(labelObject != null)
		{
			cardSortLabel = labelObject.GetComponent<UILabel>();
		}
	}
}
