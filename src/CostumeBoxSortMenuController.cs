/*
 * Runs the sort and filter menu shared by the five costume list scenes. Start finds the parent
 * scene object by pageParent, takes that controller's costumeBoxSort, and InitLoad shows its state
 * as Checker children on the buttons. The button handlers change costumeBoxSort and set isChange.
 * SetOKButton assigns the object back to the parent and closes the menu, and SetCloseButton closes
 * it with isSort false. Character and part filters refuse to turn off their last enabled entry.
 */
using System.Collections;
using UnityEngine;

public class CostumeBoxSortMenuController : ArcMonoBehaviour
{
	/// <summary>SortColumn values; the book keeps column 0 and shows it as the costume ID order.</summary>
	public enum SortColumnNumber { ID = 0 }

	public CostumeBoxSortMenuView costumeBoxSortMenuView;

	/// <summary>
	/// Must equal both the parent GameObject's name and one of the five handled scenes; otherwise
	/// costumeBoxSort stays null.
	/// </summary>
	public string pageParent = string.Empty;

	private GameObject ParentObj;

	private CostumeBoxSort costumeBoxSort;

	/// <summary>
	/// Set by every handler, even when a toggle is refused, and cleared when the menu closes.
	/// </summary>
	private bool isChange;

	private void Start()
	{
		ParentObj = GameObject.Find(pageParent);
		if (pageParent == "CostumeBox")
		{
			costumeBoxSort = ParentObj.GetComponent<CostumeBoxSceneController>().costumeBoxSort;
		}
		else if (pageParent == "CostumeChange")
		{
			costumeBoxSort = ParentObj.GetComponent<CostumeChangeSceneController>().costumeBoxSort;
		}
		else if (pageParent == "CostumeEnhance")
		{
			costumeBoxSort = ParentObj.GetComponent<CostumeEnhanceSceneController>().costumeBoxSort;
		}
		else if (pageParent == "CostumeRecycle")
		{
			costumeBoxSort = ParentObj.GetComponent<CostumeRecycleSceneController>().costumeBoxSort;
		}
		else if (pageParent == "CostumeBook")
		{
			costumeBoxSort = ParentObj.GetComponent<CostumeBookSceneController>().costumeBoxSort;
		}
		StartCoroutine(InitLoad());
	}

	private IEnumerator InitLoad()
	{
		// SortCharacter index is the icon's numeric prefix minus one, so index 5 belongs to the 06
		// icon. A value of 0 means off and anything else means on.
		setButtonColor(base.gameObject.SearchChild("01MikuIcon"), costumeBoxSort.SortCharacter[0]);
		setButtonColor(base.gameObject.SearchChild("02RinIcon"), costumeBoxSort.SortCharacter[1]);
		setButtonColor(base.gameObject.SearchChild("03LenIcon"), costumeBoxSort.SortCharacter[2]);
		setButtonColor(base.gameObject.SearchChild("06MeikoIcon"), costumeBoxSort.SortCharacter[5]);
		setButtonColor(base.gameObject.SearchChild("04LukaIcon"), costumeBoxSort.SortCharacter[3]);
		setButtonColor(base.gameObject.SearchChild("05KaitoIcon"), costumeBoxSort.SortCharacter[4]);
		setButtonColor(base.gameObject.SearchChild("01PartsButtonHair"), costumeBoxSort.SortItme[0]);
		setButtonColor(base.gameObject.SearchChild("02PartsButtonClothes"), costumeBoxSort.SortItme[1]);
		setButtonColor(base.gameObject.SearchChild("03PartsButtonArms"), costumeBoxSort.SortItme[2]);
		// SortColumn 1 is cost, 2 is rank, 0 is receive order and 3 is locked. Exactly one of
		// these four buttons shows as checked.
		if (costumeBoxSort.SortColumn == 1)
		{
			setButtonColor(base.gameObject.SearchChild("01ButtonCost"), Color.white);
		}
		else
		{
			setButtonColor(base.gameObject.SearchChild("01ButtonCost"), Color.gray);
		}
		if (costumeBoxSort.SortColumn == 2)
		{
			setButtonColor(base.gameObject.SearchChild("02ButtonRank"), Color.white);
		}
		else
		{
			setButtonColor(base.gameObject.SearchChild("02ButtonRank"), Color.gray);
		}
		if (costumeBoxSort.SortColumn == 0)
		{
			setButtonColor(base.gameObject.SearchChild("03ButtonReceiveOrder"), Color.white);
		}
		else
		{
			setButtonColor(base.gameObject.SearchChild("03ButtonReceiveOrder"), Color.gray);
		}
		if (costumeBoxSort.SortColumn == 3)
		{
			setButtonColor(base.gameObject.SearchChild("04ButtonLocked"), Color.white);
		}
		else
		{
			setButtonColor(base.gameObject.SearchChild("04ButtonLocked"), Color.gray);
		}
		// SortSetting 0 checks ascending; any other value checks descending.
		if (costumeBoxSort.SortSetting == 0)
		{
			setButtonColor(base.gameObject.SearchChild("01ButtonAssend"), Color.white);
			setButtonColor(base.gameObject.SearchChild("02ButtonDescend"), Color.gray);
		}
		else
		{
			setButtonColor(base.gameObject.SearchChild("01ButtonAssend"), Color.gray);
			setButtonColor(base.gameObject.SearchChild("02ButtonDescend"), Color.white);
		}
		if (pageParent == "CostumeChange")
		{
			// The costume change screen hides the part-type filter entirely.
			base.gameObject.SearchChild("01PartsButtonHair").SetActive(value: false);
			base.gameObject.SearchChild("02PartsButtonClothes").SetActive(value: false);
			base.gameObject.SearchChild("03PartsButtonArms").SetActive(value: false);
		}
		if (pageParent == "CostumeBook")
		{
			// In the book, the first column button is relabeled, always checked whatever
			// SortColumn holds, and the other three column buttons are disabled and unchecked.
			base.gameObject.SearchChild("01ButtonCost").SearchChild("ButtonLabel").GetComponent<UILabel>()
				.text = CommonText.Get("SortMenu_CostumeID");
			base.gameObject.SearchChild("01ButtonCost").SearchChild("Checker").SetActive(value: true);
			setButtonCollider(base.gameObject.SearchChild("02ButtonRank"), isSet: false);
			base.gameObject.SearchChild("02ButtonRank").SearchChild("Checker").SetActive(value: false);
			setButtonCollider(base.gameObject.SearchChild("03ButtonReceiveOrder"), isSet: false);
			base.gameObject.SearchChild("03ButtonReceiveOrder").SearchChild("Checker").SetActive(value: false);
			setButtonCollider(base.gameObject.SearchChild("04ButtonLocked"), isSet: false);
			base.gameObject.SearchChild("04ButtonLocked").SearchChild("Checker").SetActive(value: false);
		}
		else
		{
			base.gameObject.SearchChild("01ButtonCost").SearchChild("ButtonLabel").GetComponent<UILabel>()
				.text = CommonText.Get("SortMenu_Cost");
		}
		// The whole body runs on the first step when Start calls StartCoroutine; this yield only
		// ends the coroutine.
		yield return 0;
	}

	private void setButtonColor(GameObject target, Color color)
	{
		// A null target is ignored, but the Checker child is used without a null check.
		if (target == null)
		{
			return;
		}
		// Only exactly white shows the Checker; gray or any other color hides it.
		if (color == Color.white)
		{
			target.SearchChild("Checker").SetActive(value: true);
		}
		else
		{
			target.SearchChild("Checker").SetActive(value: false);
		}
	}

	private void setButtonColor(GameObject target, int Setting)
	{
		// 0 hides the Checker, and any other value shows it.
		if (Setting == 0)
		{
			setButtonColor(target, Color.gray);
		}
		else
		{
			setButtonColor(target, Color.white);
		}
	}

	private void setButtonCollider(GameObject target, bool isSet)
	{
		// Requires a BoxCollider on the target. The sprite tint changes only when a
		// ButtonScaleComponent is present.
		target.GetComponent<BoxCollider>().enabled = isSet;
		ButtonScaleComponent buttonScale = target.GetComponent<ButtonScaleComponent>();
		if (isSet)
		{
			if (buttonScale != null)
			{
				target.GetComponent<UI2DSprite>().color = buttonScale.defaultColor;
			}
		}
		else if (buttonScale != null)
		{
			target.GetComponent<UI2DSprite>().color = buttonScale.disabledColor;
		}
	}

	private bool checkCharacterSort()
	{
		int offCount = 0;
		if (costumeBoxSort.SortCharacter[0] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortCharacter[1] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortCharacter[2] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortCharacter[3] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortCharacter[4] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortCharacter[5] == 0)
		{
			offCount++;
		}
		// Returns false when more than four of the six are off, that is, when at most one is on.
		// For example, with five zeros the caller refuses to turn off the remaining one, so at
		// least one character stays selected.
		if (offCount > 4)
		{
			return false;
		}
		return true;
	}

	private bool checkItemSort()
	{
		int offCount = 0;
		if (costumeBoxSort.SortItme[0] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortItme[1] == 0)
		{
			offCount++;
		}
		if (costumeBoxSort.SortItme[2] == 0)
		{
			offCount++;
		}
		// Same rule for the three part types: with two of three off, the last enabled one cannot
		// be turned off.
		if (offCount > 1)
		{
			return false;
		}
		return true;
	}

	public void SetMiku()
	{
		// Toggles index 0. Turning off happens only when checkCharacterSort allows it, while
		// turning on always succeeds. The button is redrawn only after a change, not after a
		// refused toggle.
		isChange = true;
		if (costumeBoxSort.SortCharacter[0] != 0)
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[0] = 0;
		}
		else
		{
			costumeBoxSort.SortCharacter[0] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("01MikuIcon"), costumeBoxSort.SortCharacter[0]);
	}

	public void SetRin()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[1] != 0)
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[1] = 0;
		}
		else
		{
			costumeBoxSort.SortCharacter[1] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("02RinIcon"), costumeBoxSort.SortCharacter[1]);
	}

	/// <summary>
	/// Toggles index 2 with the same rule as SetMiku.
	/// </summary>
	public void SetLen()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[2] != 0)
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[2] = 0;
		}
		else
		{
			costumeBoxSort.SortCharacter[2] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("03LenIcon"), costumeBoxSort.SortCharacter[2]);
	}

	/// <summary>
	/// Toggles index 5, shown by the 06 icon.
	/// </summary>
	public void SetMeiko()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[5] != 0)
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[5] = 0;
		}
		else
		{
			costumeBoxSort.SortCharacter[5] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("06MeikoIcon"), costumeBoxSort.SortCharacter[5]);
	}

	/// <summary>
	/// Toggles index 3, shown by the 04 icon.
	/// </summary>
	public void SetLuka()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[3] != 0)
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[3] = 0;
		}
		else
		{
			costumeBoxSort.SortCharacter[3] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("04LukaIcon"), costumeBoxSort.SortCharacter[3]);
	}

	/// <summary>
	/// Toggles index 4, shown by the 05 icon.
	/// </summary>
	public void SerKaito()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[4] != 0)
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[4] = 0;
		}
		else
		{
			costumeBoxSort.SortCharacter[4] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("05KaitoIcon"), costumeBoxSort.SortCharacter[4]);
	}

	/// <summary>
	/// Toggles SortItme index 0 for the hair button, refused when it is the last part type still
	/// on.
	/// </summary>
	public void SetHead()
	{
		isChange = true;
		if (costumeBoxSort.SortItme[0] != 0)
		{
			if (!checkItemSort())
			{
				return;
			}
			costumeBoxSort.SortItme[0] = 0;
		}
		else
		{
			costumeBoxSort.SortItme[0] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("01PartsButtonHair"), costumeBoxSort.SortItme[0]);
	}

	/// <summary>
	/// Toggles SortItme index 1 for the clothes button.
	/// </summary>
	public void SetBody()
	{
		isChange = true;
		if (costumeBoxSort.SortItme[1] != 0)
		{
			if (!checkItemSort())
			{
				return;
			}
			costumeBoxSort.SortItme[1] = 0;
		}
		else
		{
			costumeBoxSort.SortItme[1] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("02PartsButtonClothes"), costumeBoxSort.SortItme[1]);
	}

	/// <summary>
	/// Toggles SortItme index 2 for the arms button.
	/// </summary>
	public void SetArm()
	{
		isChange = true;
		if (costumeBoxSort.SortItme[2] != 0)
		{
			if (!checkItemSort())
			{
				return;
			}
			costumeBoxSort.SortItme[2] = 0;
		}
		else
		{
			costumeBoxSort.SortItme[2] = 1;
		}
		setButtonColor(base.gameObject.SearchChild("03PartsButtonArms"), costumeBoxSort.SortItme[2]);
	}

	public void SetCost()
	{
		// Ignored in the book, where this button stands for costume ID and is always shown
		// checked.
		if (pageParent != "CostumeBook")
		{
			isChange = true;
			costumeBoxSort.SortColumn = 1;
			setButtonColor(base.gameObject.SearchChild("01ButtonCost"), Color.white);
			setButtonColor(base.gameObject.SearchChild("02ButtonRank"), Color.gray);
			setButtonColor(base.gameObject.SearchChild("03ButtonReceiveOrder"), Color.gray);
			setButtonColor(base.gameObject.SearchChild("04ButtonLocked"), Color.gray);
		}
	}

	/// <summary>
	/// The rank, receive order and locked setters have no book guard; in the book their colliders
	/// are disabled by InitLoad instead.
	/// </summary>
	public void SetRank()
	{
		isChange = true;
		costumeBoxSort.SortColumn = 2;
		setButtonColor(base.gameObject.SearchChild("01ButtonCost"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("02ButtonRank"), Color.white);
		setButtonColor(base.gameObject.SearchChild("03ButtonReceiveOrder"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("04ButtonLocked"), Color.gray);
	}

	public void SetReceiveOrder()
	{
		isChange = true;
		costumeBoxSort.SortColumn = 0;
		setButtonColor(base.gameObject.SearchChild("01ButtonCost"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("02ButtonRank"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("03ButtonReceiveOrder"), Color.white);
		setButtonColor(base.gameObject.SearchChild("04ButtonLocked"), Color.gray);
	}

	public void SetLocked()
	{
		isChange = true;
		costumeBoxSort.SortColumn = 3;
		setButtonColor(base.gameObject.SearchChild("01ButtonCost"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("02ButtonRank"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("03ButtonReceiveOrder"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("04ButtonLocked"), Color.white);
	}

	/// <summary>
	/// Sets ascending (0) and updates both direction buttons so exactly one is checked.
	/// </summary>
	public void SetButtonAssend()
	{
		isChange = true;
		costumeBoxSort.SortSetting = 0;
		setButtonColor(base.gameObject.SearchChild("01ButtonAssend"), Color.white);
		setButtonColor(base.gameObject.SearchChild("02ButtonDescend"), Color.gray);
	}

	public void SetButtonDescend()
	{
		isChange = true;
		costumeBoxSort.SortSetting = 1;
		setButtonColor(base.gameObject.SearchChild("01ButtonAssend"), Color.gray);
		setButtonColor(base.gameObject.SearchChild("02ButtonDescend"), Color.white);
	}

	public void SetCloseButton()
	{
		// Closes with isSort false, however many changes were made.
		if (pageParent == "CostumeBox")
		{
			ParentObj.GetComponent<CostumeBoxSceneController>().SetSortMenuClose(isSort: false);
		}
		else if (pageParent == "CostumeChange")
		{
			ParentObj.GetComponent<CostumeChangeSceneController>().SetSortMenuClose(isSort: false);
		}
		else if (pageParent == "CostumeEnhance")
		{
			ParentObj.GetComponent<CostumeEnhanceSceneController>().SetSortMenuClose(isSort: false);
		}
		else if (pageParent == "CostumeRecycle")
		{
			ParentObj.GetComponent<CostumeRecycleSceneController>().SetSortMenuClose(isSort: false);
		}
		else if (pageParent == "CostumeBook")
		{
			ParentObj.GetComponent<CostumeBookSceneController>().SetSortMenuClose(isSort: false);
		}
		isChange = false;
	}

	public void SetOKButton()
	{
		if (pageParent == "CostumeBox")
		{
			ParentObj.GetComponent<CostumeBoxSceneController>().costumeBoxSort = costumeBoxSort;
			ParentObj.GetComponent<CostumeBoxSceneController>().SetSortMenuClose(isChange);
		}
		else if (pageParent == "CostumeChange")
		{
			ParentObj.GetComponent<CostumeChangeSceneController>().costumeBoxSort = costumeBoxSort;
			ParentObj.GetComponent<CostumeChangeSceneController>().SetSortMenuClose(isChange);
		}
		else if (pageParent == "CostumeEnhance")
		{
			ParentObj.GetComponent<CostumeEnhanceSceneController>().costumeBoxSort = costumeBoxSort;
			ParentObj.GetComponent<CostumeEnhanceSceneController>().SetSortMenuClose(isChange);
		}
		else if (pageParent == "CostumeRecycle")
		{
			ParentObj.GetComponent<CostumeRecycleSceneController>().costumeBoxSort = costumeBoxSort;
			// The recycle scene always gets true here, whatever isChange holds; the other scenes
			// get isChange.
			ParentObj.GetComponent<CostumeRecycleSceneController>().SetSortMenuClose(isSort: true);
		}
		else if (pageParent == "CostumeBook")
		{
			ParentObj.GetComponent<CostumeBookSceneController>().costumeBoxSort = costumeBoxSort;
			ParentObj.GetComponent<CostumeBookSceneController>().SetSortMenuClose(isChange);
		}
		isChange = false;
	}
}
