using UnityEngine;

/// <summary>
/// Footer of the strengthen confirmation screen; Init puts both the cost and the gained-exp labels
/// back to 0 before any cards are picked.
/// </summary>
public class ConfirmCardStrengthenFooterController : ArcMonoBehaviour
{
	public void Init()
	{
		// Every lookup below is null-guarded, so a missing child just leaves that label as it was,
		// with no error.
		GameObject gameObject = GameObjectExtensions.SearchChild(base.gameObject, "CardStrengthenFooter");
		if (gameObject != null)
		{
			GameObject gameObject2 = GameObjectExtensions.SearchChild(gameObject, "Expense");
			if (gameObject2 != null)
			{
				gameObject2 = GameObjectExtensions.SearchChild(gameObject2, "Value");
				if (gameObject2 != null)
				{
					UILabel componentInChildren = gameObject2.GetComponentInChildren<UILabel>();
					if (componentInChildren != null)
					{
						componentInChildren.text = 0.ToString();
					}
				}
			}
			gameObject2 = GameObjectExtensions.SearchChild(gameObject, "GetExp");
			if (gameObject2 != null)
			{
				gameObject2 = GameObjectExtensions.SearchChild(gameObject2, "Value");
				if (gameObject2 != null)
				{
					UILabel componentInChildren2 = gameObject2.GetComponentInChildren<UILabel>();
					if (componentInChildren2 != null)
					{
						componentInChildren2.text = 0.ToString();
					}
				}
			}
			gameObject2 = GameObjectExtensions.SearchChild(gameObject, "StrengthenCardButton");
			if (gameObject2 != null)
			{
			}
		}
	}
}
