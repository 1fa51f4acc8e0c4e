/*
 * Runs a sort-and-filter panel for avatar costume lists: it picks which of six characters and
 * three part kinds to show, one sort column, and ascending or descending order. Start loads the
 * working sort from a PlayerPrefs JSON string chosen by the page name in pageParent, or else
 * copies it from the parent page's list. InitLoad then sets each button's Checker child to match,
 * and SetUiSprite fills in sprites and localized labels. The public Set handlers are button
 * callbacks that edit costumeBoxSort in place and refresh the matching Checkers. OK hands the sort
 * to the parent list, stores it in MC_Config and writes it back to PlayerPrefs, while Close only
 * tells the parent to close the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarBoxSortMenu : MonoBehaviour
{
	/// <summary>
	/// Page root, found by the name in pageParent in Start and found again in Close and OK before
	/// use.
	/// </summary>
	private GameObject ParentObj;

	/// <summary>
	/// Working sort that every handler edits. Depending on Start it is a fresh object, the very
	/// object held in MC_Config, the AvatarChange component's object, or a fresh object filled by
	/// copying from the parent list; in the shared cases each edit reaches the other holder at
	/// once.
	/// </summary>
	private AvatarBoxSort costumeBoxSort;

	/// <summary>
	/// Set true by each edit handler, including a toggle that is refused, and cleared by Close and
	/// OK.
	/// </summary>
	private bool isChange;

	/// <summary>
	/// Scene object name of the hosting page. It picks the PlayerPrefs key (avatarBookSort,
	/// avatarChangeSort, or avatarBoxSort for any other name) and which labels and buttons are
	/// shown.
	/// </summary>
	public string pageParent = string.Empty;

	private void Start()
	{
		// Fallback object; it stays in use when nothing is saved and no parent sort is copied, or
		// when a saved string deserializes to null.
		costumeBoxSort = new AvatarBoxSort();
		ParentObj = GameObject.Find(pageParent);
		if (pageParent == "AvatarBook")
		{
			string bookSortJson = PlayerPrefs.GetString("avatarBookSort", string.Empty);
			// An empty string means nothing was saved under the key, and only then is the parent's
			// sort copied.
			if (bookSortJson != string.Empty)
			{
				// The config sort is overwritten with the result, so if Deserialize returns null,
				// MC_Config ends up holding null and the panel keeps its fresh object, with no
				// copy from the parent.
				Singleton<MC_Config>.getInstance.avatarBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<AvatarBoxSort>(PlayerPrefs.GetString("avatarBookSort", string.Empty));
				if (Singleton<MC_Config>.getInstance.avatarBoxSort != null)
				{
					// Shares the config object rather than copying it, so toggles change
					// MC_Config's sort before OK is pressed.
					costumeBoxSort = Singleton<MC_Config>.getInstance.avatarBoxSort;
				}
			}
			else if (ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort != null)
			{
				CopyParentSort();
			}
		}
		else if (pageParent == "AvatarChange")
		{
			string changeSortJson = PlayerPrefs.GetString("avatarChangeSort", string.Empty);
			if (changeSortJson != string.Empty)
			{
				// For this page only the column, the part filter and the order come from the saved
				// string. Characters keep the values in the AvatarChange component's sort, and
				// SortType comes from the config sort, which must already exist.
				AvatarBoxSort avatarBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<AvatarBoxSort>(PlayerPrefs.GetString("avatarChangeSort", string.Empty));
				if (avatarBoxSort != null)
				{
					Singleton<MC_Config>.getInstance.avatarBoxSort.SortColumn = avatarBoxSort.SortColumn;
					Singleton<MC_Config>.getInstance.avatarBoxSort.SortItme = avatarBoxSort.SortItme;
					Singleton<MC_Config>.getInstance.avatarBoxSort.SortSetting = avatarBoxSort.SortSetting;
					// The panel works directly on the AvatarChange component's sort object, so its
					// character toggles change that component's data without OK.
					costumeBoxSort = ParentObj.GetComponent<AvatarChange>().costumeBoxSort;
					costumeBoxSort.SortColumn = Singleton<MC_Config>.getInstance.avatarBoxSort.SortColumn;
					// SortItme and SortType are arrays assigned by reference, so the AvatarChange
					// sort and the config sort share them with this panel; toggling a part here
					// changes both of them.
					costumeBoxSort.SortItme = Singleton<MC_Config>.getInstance.avatarBoxSort.SortItme;
					costumeBoxSort.SortSetting = Singleton<MC_Config>.getInstance.avatarBoxSort.SortSetting;
					costumeBoxSort.SortType = Singleton<MC_Config>.getInstance.avatarBoxSort.SortType;
					if (costumeBoxSort.SortType == null)
					{
						// Default used when neither sort carries a SortType.
						costumeBoxSort.SortType = new int[4] { 0, 1, 0, 0 };
					}
				}
			}
			else if (ParentObj.GetComponent<AvatarList>() != null && ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort != null)
			{
				CopyParentSort();
			}
		}
		else
		{
			// Every other page name, including AvatarBox, AvatarRankup and AvatarRecycle, shares
			// the avatarBoxSort key, so a sort saved on one of them is loaded by the others.
			string boxSortJson = PlayerPrefs.GetString("avatarBoxSort", string.Empty);
			if (boxSortJson != string.Empty)
			{
				Singleton<MC_Config>.getInstance.avatarBoxSort = Singleton<MC_PlayerPrefs>.getInstance.Deserialize<AvatarBoxSort>(PlayerPrefs.GetString("avatarBoxSort", string.Empty));
				if (Singleton<MC_Config>.getInstance.avatarBoxSort != null)
				{
					costumeBoxSort = Singleton<MC_Config>.getInstance.avatarBoxSort;
				}
			}
			else if (pageParent == "AvatarBox")
			{
				if (ParentObj.GetComponent<AvatarList>() != null && ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort != null)
				{
					CopyParentSort();
				}
			}
			else if (pageParent == "AvatarRankup")
			{
				if (ParentObj.GetComponent<AvatarList>() != null && ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort != null)
				{
					CopyParentSort();
				}
			}
			else if (pageParent == "AvatarRecycle" && ParentObj.GetComponent<AvatarList>() != null && ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort != null)
			{
				CopyParentSort();
			}
		}
		// InitLoad runs before SetUiSprite. It only toggles Checker objects and the cost label,
		// which SetUiSprite leaves alone, so the sprites set later do not undo its state.
		InitLoad();
		InitLoadView();
	}

	/// <summary>
	/// Mirrors costumeBoxSort onto the Checkers. Each character and part entry is on when nonzero.
	/// SortColumn 0, 1, 2 and 3 select receive order, cost, rank and locked, and SortSetting 0 is
	/// ascending while any other value is descending. It needs at least six character entries and
	/// three part entries.
	/// </summary>
	private void InitLoad()
	{
		// The character index is the object name number minus one, so index 5 is 06MeikoIcon and
		// index 4 is 05KaitoIcon.
		setButtonColor(GameObject.Find("01MikuIcon"), costumeBoxSort.SortCharacter[0]);
		setButtonColor(GameObject.Find("02RinIcon"), costumeBoxSort.SortCharacter[1]);
		setButtonColor(GameObject.Find("03LenIcon"), costumeBoxSort.SortCharacter[2]);
		setButtonColor(GameObject.Find("06MeikoIcon"), costumeBoxSort.SortCharacter[5]);
		setButtonColor(GameObject.Find("04LukaIcon"), costumeBoxSort.SortCharacter[3]);
		setButtonColor(GameObject.Find("05KaitoIcon"), costumeBoxSort.SortCharacter[4]);
		setButtonColor(GameObject.Find("01PartsButtonHair"), costumeBoxSort.SortItme[0]);
		setButtonColor(GameObject.Find("02PartsButtonClothes"), costumeBoxSort.SortItme[1]);
		setButtonColor(GameObject.Find("03PartsButtonArms"), costumeBoxSort.SortItme[2]);
		// A SortColumn outside 0..3 leaves all four column Checkers off.
		if (costumeBoxSort.SortColumn == 1)
		{
			setButtonColor(GameObject.Find("01ButtonCost"), Color.white);
		}
		else
		{
			setButtonColor(GameObject.Find("01ButtonCost"), Color.gray);
		}
		if (costumeBoxSort.SortColumn == 2)
		{
			setButtonColor(GameObject.Find("02ButtonRank"), Color.white);
		}
		else
		{
			setButtonColor(GameObject.Find("02ButtonRank"), Color.gray);
		}
		if (costumeBoxSort.SortColumn == 0)
		{
			setButtonColor(GameObject.Find("03ButtonReceiveOrder"), Color.white);
		}
		else
		{
			setButtonColor(GameObject.Find("03ButtonReceiveOrder"), Color.gray);
		}
		if (costumeBoxSort.SortColumn == 3)
		{
			setButtonColor(GameObject.Find("04ButtonLocked"), Color.white);
		}
		else
		{
			setButtonColor(GameObject.Find("04ButtonLocked"), Color.gray);
		}
		if (costumeBoxSort.SortSetting == 0)
		{
			setButtonColor(GameObject.Find("01ButtonAssend"), Color.white);
			setButtonColor(GameObject.Find("02ButtonDescend"), Color.gray);
		}
		else
		{
			setButtonColor(GameObject.Find("01ButtonAssend"), Color.gray);
			setButtonColor(GameObject.Find("02ButtonDescend"), Color.white);
		}
		// Part filters are hidden on this page. Because GameObject.Find skips inactive objects,
		// later lookups of these buttons return null, which setButtonColor ignores.
		if (pageParent == "AvatarChange")
		{
			GameObject.Find("01PartsButtonHair").SetActive(false);
			GameObject.Find("02PartsButtonClothes").SetActive(false);
			GameObject.Find("03PartsButtonArms").SetActive(false);
		}
		// The book page sorts by costume ID only. The first column button is relabelled and forced
		// on whatever SortColumn holds, and the other three become non-interactable with their
		// Checkers hidden.
		if (pageParent == "AvatarBook")
		{
			GameObject.Find("01ButtonCost").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_CostumeID");
			GameObject.Find("01ButtonCost").transform.Find("Checker").gameObject.SetActive(true);
			setButtonCollider(GameObject.Find("02ButtonRank"), false);
			GameObject.Find("02ButtonRank").transform.Find("Checker").gameObject.SetActive(false);
			setButtonCollider(GameObject.Find("03ButtonReceiveOrder"), false);
			GameObject.Find("03ButtonReceiveOrder").transform.Find("Checker").gameObject.SetActive(false);
			setButtonCollider(GameObject.Find("04ButtonLocked"), false);
			GameObject.Find("04ButtonLocked").transform.Find("Checker").gameObject.SetActive(false);
		}
		else
		{
			GameObject.Find("01ButtonCost").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Cost");
		}
	}

	/// <summary>
	/// Shows the Checker child for white and hides it for any other color, so the colors stand only
	/// for on and off. A null target, such as a button not found, is skipped, but a target without
	/// a Checker child throws.
	/// </summary>
	private void setButtonColor(GameObject target, Color color)
	{
		if (target == null)
		{
			return;
		}
		if (color == Color.white)
		{
			target.transform.Find("Checker").gameObject.SetActive(true);
		}
		else
		{
			target.transform.Find("Checker").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Maps a sort flag to on or off: 0 is off, and any other value, for example 1 or 2, is on.
	/// </summary>
	private void setButtonColor(GameObject target, int Setting)
	{
		if (Setting == 0)
		{
			setButtonColor(target, Color.gray);
		}
		else
		{
			setButtonColor(target, Color.white);
		}
	}

	/// <summary>
	/// The target must carry a Button; there is no null check here, unlike setButtonColor.
	/// </summary>
	private void setButtonCollider(GameObject target, bool isSet)
	{
		target.GetComponent<Button>().interactable = isSet;
	}

	/// <summary>
	/// Returns false when five or six of the six characters are already off, that is, when at most
	/// one is on. The handlers call it only when switching an entry off, so the last selected
	/// character cannot be turned off: with only Miku on, offCount is 5 and SetMiku returns with
	/// nothing changed.
	/// </summary>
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
		if (offCount > 4)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same rule for the three part kinds: with two already off, offCount is 2, so the last
	/// selected part stays on.
	/// </summary>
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
		if (offCount > 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Each character and part handler flips its entry between 0 and 1. Turning on is always
	/// allowed. Turning off is refused when the check says the entry is the last one on, and the
	/// Checker is then left as it was.
	/// </summary>
	public void SetMiku()
	{
		// Set before the check, so a refused toggle still marks the panel as changed.
		isChange = true;
		if (costumeBoxSort.SortCharacter[0] == 0)
		{
			costumeBoxSort.SortCharacter[0] = 1;
		}
		else
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[0] = 0;
		}
		setButtonColor(GameObject.Find("01MikuIcon"), costumeBoxSort.SortCharacter[0]);
	}

	public void SetRin()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[1] == 0)
		{
			costumeBoxSort.SortCharacter[1] = 1;
		}
		else
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[1] = 0;
		}
		setButtonColor(GameObject.Find("02RinIcon"), costumeBoxSort.SortCharacter[1]);
	}

	public void SetLen()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[2] == 0)
		{
			costumeBoxSort.SortCharacter[2] = 1;
		}
		else
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[2] = 0;
		}
		setButtonColor(GameObject.Find("03LenIcon"), costumeBoxSort.SortCharacter[2]);
	}

	public void SetMeiko()
	{
		isChange = true;
		// Meiko uses index 5 and Kaito index 4, following the object name numbers rather than the
		// order of these handlers.
		if (costumeBoxSort.SortCharacter[5] == 0)
		{
			costumeBoxSort.SortCharacter[5] = 1;
		}
		else
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[5] = 0;
		}
		setButtonColor(GameObject.Find("06MeikoIcon"), costumeBoxSort.SortCharacter[5]);
	}

	public void SetLuka()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[3] == 0)
		{
			costumeBoxSort.SortCharacter[3] = 1;
		}
		else
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[3] = 0;
		}
		setButtonColor(GameObject.Find("04LukaIcon"), costumeBoxSort.SortCharacter[3]);
	}

	public void SerKaito()
	{
		isChange = true;
		if (costumeBoxSort.SortCharacter[4] == 0)
		{
			costumeBoxSort.SortCharacter[4] = 1;
		}
		else
		{
			if (!checkCharacterSort())
			{
				return;
			}
			costumeBoxSort.SortCharacter[4] = 0;
		}
		setButtonColor(GameObject.Find("05KaitoIcon"), costumeBoxSort.SortCharacter[4]);
	}

	/// <summary>
	/// Part handlers use SortItme indices 0, 1 and 2 for the hair, clothes and arms buttons.
	/// </summary>
	public void SetHead()
	{
		isChange = true;
		if (costumeBoxSort.SortItme[0] == 0)
		{
			costumeBoxSort.SortItme[0] = 1;
		}
		else
		{
			if (!checkItemSort())
			{
				return;
			}
			costumeBoxSort.SortItme[0] = 0;
		}
		setButtonColor(GameObject.Find("01PartsButtonHair"), costumeBoxSort.SortItme[0]);
	}

	public void SetBody()
	{
		isChange = true;
		if (costumeBoxSort.SortItme[1] == 0)
		{
			costumeBoxSort.SortItme[1] = 1;
		}
		else
		{
			if (!checkItemSort())
			{
				return;
			}
			costumeBoxSort.SortItme[1] = 0;
		}
		setButtonColor(GameObject.Find("02PartsButtonClothes"), costumeBoxSort.SortItme[1]);
	}

	public void SetArm()
	{
		isChange = true;
		if (costumeBoxSort.SortItme[2] == 0)
		{
			costumeBoxSort.SortItme[2] = 1;
		}
		else
		{
			if (!checkItemSort())
			{
				return;
			}
			costumeBoxSort.SortItme[2] = 0;
		}
		setButtonColor(GameObject.Find("03PartsButtonArms"), costumeBoxSort.SortItme[2]);
	}

	/// <summary>
	/// Ignored on the book page, where the first column button means costume ID and stays on. The
	/// column handlers act like radio buttons: each sets SortColumn and turns on only its own
	/// Checker.
	/// </summary>
	public void SetCost()
	{
		if (pageParent != "AvatarBook")
		{
			isChange = true;
			costumeBoxSort.SortColumn = 1;
			setButtonColor(GameObject.Find("01ButtonCost"), Color.white);
			setButtonColor(GameObject.Find("02ButtonRank"), Color.gray);
			setButtonColor(GameObject.Find("03ButtonReceiveOrder"), Color.gray);
			setButtonColor(GameObject.Find("04ButtonLocked"), Color.gray);
		}
	}

	public void SetRank()
	{
		isChange = true;
		costumeBoxSort.SortColumn = 2;
		setButtonColor(GameObject.Find("01ButtonCost"), Color.gray);
		setButtonColor(GameObject.Find("02ButtonRank"), Color.white);
		setButtonColor(GameObject.Find("03ButtonReceiveOrder"), Color.gray);
		setButtonColor(GameObject.Find("04ButtonLocked"), Color.gray);
	}

	public void SetReceiveOrder()
	{
		isChange = true;
		costumeBoxSort.SortColumn = 0;
		setButtonColor(GameObject.Find("01ButtonCost"), Color.gray);
		setButtonColor(GameObject.Find("02ButtonRank"), Color.gray);
		setButtonColor(GameObject.Find("03ButtonReceiveOrder"), Color.white);
		setButtonColor(GameObject.Find("04ButtonLocked"), Color.gray);
	}

	public void SetLocked()
	{
		isChange = true;
		costumeBoxSort.SortColumn = 3;
		setButtonColor(GameObject.Find("01ButtonCost"), Color.gray);
		setButtonColor(GameObject.Find("02ButtonRank"), Color.gray);
		setButtonColor(GameObject.Find("03ButtonReceiveOrder"), Color.gray);
		setButtonColor(GameObject.Find("04ButtonLocked"), Color.white);
	}

	/// <summary>
	/// SortSetting 0 is ascending and 1 descending, matching the test in InitLoad.
	/// </summary>
	public void SetButtonAssend()
	{
		isChange = true;
		costumeBoxSort.SortSetting = 0;
		setButtonColor(GameObject.Find("01ButtonAssend"), Color.white);
		setButtonColor(GameObject.Find("02ButtonDescend"), Color.gray);
	}

	public void SetButtonDescend()
	{
		isChange = true;
		costumeBoxSort.SortSetting = 1;
		setButtonColor(GameObject.Find("01ButtonAssend"), Color.gray);
		setButtonColor(GameObject.Find("02ButtonDescend"), Color.white);
	}

	/// <summary>
	/// Tells the parent to close the menu with false; it neither hands costumeBoxSort back nor
	/// saves it. Changes are dropped only when Start gave the panel its own copied object. Where
	/// the panel shares the config or AvatarChange object, the edits made so far stay in that
	/// object.
	/// </summary>
	public void SetCloseButton()
	{
		ParentObj = GameObject.Find(pageParent);
		if (pageParent == "AvatarBox")
		{
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(false);
			}
		}
		else if (pageParent == "AvatarChange")
		{
			// Unlike the other pages, this branch checks for the AvatarChange component and then
			// closes the menus of both that component and MC_AvatarList, so MC_AvatarList must
			// also be present.
			if (ParentObj.GetComponent<AvatarChange>() != null)
			{
				ParentObj.GetComponent<AvatarChange>().SetSortMenuClose(false);
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(false);
			}
		}
		else if (pageParent == "AvatarRankup")
		{
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(false);
			}
		}
		else if (pageParent == "AvatarRecycle")
		{
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(false);
			}
		}
		else if (pageParent == "AvatarBook" && ParentObj.GetComponent<AvatarList>() != null)
		{
			ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(false);
		}
		isChange = false;
	}

	/// <summary>
	/// Hands the working sort object itself, not a copy, to the parent list and closes with true.
	/// It then makes that object the config sort and writes it as JSON under the page's PlayerPrefs
	/// key, so afterwards the parent, MC_Config and this panel share one object.
	/// </summary>
	public void SetOKButton()
	{
		ParentObj = GameObject.Find(pageParent);
		if (pageParent == "AvatarBox")
		{
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort = costumeBoxSort;
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(true);
			}
		}
		else if (pageParent == "AvatarChange")
		{
			// Only MC_AvatarList is told to close here, whereas Close also calls the AvatarChange
			// component.
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort = costumeBoxSort;
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(true);
			}
		}
		else if (pageParent == "AvatarRankup")
		{
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort = costumeBoxSort;
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(true);
			}
		}
		else if (pageParent == "AvatarRecycle")
		{
			if (ParentObj.GetComponent<AvatarList>() != null)
			{
				ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort = costumeBoxSort;
				ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(true);
			}
		}
		else if (pageParent == "AvatarBook" && ParentObj.GetComponent<AvatarList>() != null)
		{
			ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort = costumeBoxSort;
			ParentObj.GetComponent<MC_AvatarList>().SetSortMenuClose(true);
		}
		// Runs for every page name, even one that matched no branch above or whose parent lacked
		// the component.
		Singleton<MC_Config>.getInstance.avatarBoxSort = costumeBoxSort;
		string data = Singleton<MC_PlayerPrefs>.getInstance.Serialize(Singleton<MC_Config>.getInstance.avatarBoxSort);
		// The key choice matches Start: the book and change pages have their own keys, and all
		// others share avatarBoxSort.
		if (pageParent == "AvatarBook")
		{
			PlayerPrefs.SetString("avatarBookSort", data);
		}
		else if (pageParent == "AvatarChange")
		{
			PlayerPrefs.SetString("avatarChangeSort", data);
		}
		else
		{
			PlayerPrefs.SetString("avatarBoxSort", data);
		}
		// Flushes PlayerPrefs to storage now rather than waiting for application exit.
		PlayerPrefs.Save();
		isChange = false;
	}

	private void InitLoadView()
	{
		SetUiSprite();
	}

	/// <summary>
	/// Loads the uiparts asset bundle, registers the MC_Costume sprite sheet with GX_Sprite, and
	/// fills the panel's sprites and localized labels from MC_CommonText. Icons and Checkers are
	/// looked up by child path under this object, while the order tables and the confirm table are
	/// found by scene-wide name.
	/// </summary>
	private void SetUiSprite()
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// Registration must come before the getSprite calls below, which read the
		// Costume_Detail_Icon sprites from this sheet.
		Singleton<GX_Sprite>.getInstance.add("MC_Costume", assetBundle.LoadAssetWithSubAssets<Sprite>("MC_Costume"), GX_Sprite.E_LOAD_TYPE.GAME);
		Sprite sprite = null;
		// This one checker sprite is given to the Checker child of every button.
		Sprite checkerSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Checker"));
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Background"));
		base.gameObject.transform.Find("Background").GetComponent<Image>().sprite = sprite;
		base.gameObject.transform.Find("01CostumeBoxSortManuText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_WindowTitle");
		GameObject section = base.gameObject.transform.Find("02EquipmentCharacterTable").gameObject;
		section.transform.Find("0201EquipmentCharacterTableText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Wear") + Singleton<MC_CommonText>.getInstance.Get("SortMenu_Character");
		GameObject subTable = section.transform.Find("0202CharacterIconTable").gameObject;
		sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Detail_Icon_Miku.png");
		subTable.transform.Find("01MikuIcon").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("01MikuIcon").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Detail_Icon_Rin.png");
		subTable.transform.Find("02RinIcon").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("02RinIcon").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Detail_Icon_Kaito.png");
		subTable.transform.Find("05KaitoIcon").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("05KaitoIcon").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Detail_Icon_Luka.png");
		subTable.transform.Find("04LukaIcon").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("04LukaIcon").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Detail_Icon_Meiko.png");
		subTable.transform.Find("06MeikoIcon").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("06MeikoIcon").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Detail_Icon_Len.png");
		subTable.transform.Find("03LenIcon").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("03LenIcon").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable = section.transform.Find("0203PartsNameTable").gameObject;
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Button_Orange"));
		subTable.transform.Find("01PartsButtonHair").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("01PartsButtonHair").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Head");
		subTable.transform.Find("01PartsButtonHair").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("02PartsButtonClothes").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("02PartsButtonClothes").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Clothe");
		subTable.transform.Find("02PartsButtonClothes").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("03PartsButtonArms").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("03PartsButtonArms").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Arms");
		subTable.transform.Find("03PartsButtonArms").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		section = base.gameObject.transform.Find("03DisplayOrderTable").gameObject;
		section.transform.Find("0301DisplayOrderTableText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_SortTypeTitle");
		// Found across the scene by name rather than under section, so only an active object with
		// this name is found.
		subTable = GameObject.Find("0302DispalyOrderTable01");
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Button_Green"));
		// The first column button's label is not set here; InitLoad sets it according to the page.
		subTable.transform.Find("01ButtonCost").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("01ButtonCost").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("02ButtonRank").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("02ButtonRank").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Rank");
		subTable.transform.Find("02ButtonRank").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("03ButtonReceiveOrder").GetComponent<Image>().sprite = sprite;
		// Filled only when the label in the scene is empty, so text already set on the object is
		// kept.
		if (subTable.transform.Find("03ButtonReceiveOrder").transform.Find("ButtonText").GetComponent<Text>().text == string.Empty)
		{
			subTable.transform.Find("03ButtonReceiveOrder").transform.Find("ButtonText").GetComponent<Text>()
				.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_GetId");
		}
		subTable.transform.Find("03ButtonReceiveOrder").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("04ButtonLocked").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("04ButtonLocked").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Favorite");
		subTable.transform.Find("04ButtonLocked").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("04ButtonLocked").transform.Find("Checker").GetComponent<Image>()
			.sprite.name = checkerSprite.name;
		subTable = GameObject.Find("0302DispalyOrderTable02");
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Button_White"));
		subTable.transform.Find("01ButtonAssend").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("01ButtonAssend").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Assend");
		subTable.transform.Find("01ButtonAssend").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		subTable.transform.Find("02ButtonDescend").GetComponent<Image>().sprite = sprite;
		subTable.transform.Find("02ButtonDescend").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Descend");
		subTable.transform.Find("02ButtonDescend").transform.Find("Checker").GetComponent<Image>()
			.sprite = checkerSprite;
		section = GameObject.Find("04ConfirmButtonTable").gameObject;
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Button_Close"));
		section.transform.Find("01CloseButton").GetComponent<Image>().sprite = sprite;
		section.transform.Find("01CloseButton").GetComponent<Image>().sprite.name = sprite.name;
		section.transform.Find("01CloseButton").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Close");
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Button_OK"));
		section.transform.Find("02OKButton").GetComponent<Image>().sprite = sprite;
		section.transform.Find("02OKButton").GetComponent<Image>().sprite.name = sprite.name;
		section.transform.Find("02OKButton").transform.Find("ButtonText").GetComponent<Text>()
			.text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Submit");
	}

	/// <summary>
	/// Copies the parent list's sort, with its first-visit flag, into the panel's own sort, so that
	/// Close can discard the panel's changes.
	/// </summary>
	private void CopyParentSort()
	{
		AvatarBoxSort parentSort = ParentObj.GetComponent<MC_AvatarList>().costumeBoxSort;
		SetCostumeSort(costumeBoxSort, parentSort);
		// Must follow SetCostumeSort, which always clears isFirst.
		costumeBoxSort.isFirst = parentSort.isFirst;
	}

	/// <summary>
	/// Copies setData into data. Character and part flags are copied element by element, so data's
	/// arrays must be at least as long as setData's and stay separate from them. SortType is
	/// assigned by reference and shared, and isFirst is always cleared.
	/// </summary>
	public void SetCostumeSort(AvatarBoxSort data, AvatarBoxSort setData)
	{
		for (int i = 0; i < setData.SortCharacter.Length; i++)
		{
			data.SortCharacter[i] = setData.SortCharacter[i];
		}
		data.SortSetting = setData.SortSetting;
		for (int j = 0; j < setData.SortItme.Length; j++)
		{
			data.SortItme[j] = setData.SortItme[j];
		}
		data.SortColumn = setData.SortColumn;
		data.SortType = setData.SortType;
		data.isFirst = false;
	}

	/// <summary>
	/// Overwrites the panel's sort from outside with isFirst cleared. The Checkers are not redrawn
	/// here, so a call after Start leaves the buttons showing the previous state.
	/// </summary>
	public void SetCostumeBoxSort(AvatarBoxSort SortData)
	{
		SetCostumeSort(costumeBoxSort, SortData);
	}

	/// <summary>
	/// Returns the live working object, so a caller's changes reach the panel and anything sharing
	/// the object.
	/// </summary>
	public AvatarBoxSort GetCostumeBoxSort()
	{
		return costumeBoxSort;
	}
}
