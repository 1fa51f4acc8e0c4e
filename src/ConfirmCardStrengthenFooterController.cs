/*
 * Resets the strengthen footer's expense and gained-experience labels to zero when Init is called.
 * Each step of the child lookup is null-checked, so a missing object simply leaves that label as
 * it was.
 */
using UnityEngine;

public class ConfirmCardStrengthenFooterController : ArcMonoBehaviour
{
	/// <summary>
	/// Expects the paths CardStrengthenFooter/Expense/Value and CardStrengthenFooter/GetExp/Value.
	/// Each label is the first UILabel found at or below its Value object.
	/// </summary>
	public void Init()
	{
		GameObject footer = GameObjectExtensions.SearchChild(base.gameObject, "CardStrengthenFooter");
		if (footer != null)
		{
			GameObject child = GameObjectExtensions.SearchChild(footer, "Expense");
			if (child != null)
			{
				child = GameObjectExtensions.SearchChild(child, "Value");
				if (child != null)
				{
					UILabel expenseLabel = child.GetComponentInChildren<UILabel>();
					if (expenseLabel != null)
					{
						expenseLabel.text = 0.ToString();
					}
				}
			}
			child = GameObjectExtensions.SearchChild(footer, "GetExp");
			if (child != null)
			{
				child = GameObjectExtensions.SearchChild(child, "Value");
				if (child != null)
				{
					UILabel getExpLabel = child.GetComponentInChildren<UILabel>();
					if (getExpLabel != null)
					{
						getExpLabel.text = 0.ToString();
					}
				}
			}
			child = GameObjectExtensions.SearchChild(footer, "StrengthenCardButton");
			if (child != null)
			{
			}
		}
	}
}
