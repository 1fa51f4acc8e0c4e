/*
 * Sets up the costume-box sort menu's look when it starts: `Start` calls `InitLoad`, which clears
 * `isLoad` and runs the `SetUiSprite` coroutine. That coroutine loads sprites one at a time from
 * the "UIParts" bundle through `AssetBundleResources`, waiting for each load to finish. It puts
 * each sprite on a child object found by name with `SearchChild`, and fills labels from
 * `CommonText` keys. One checker sprite is loaded first and reused across the menu, and each
 * button group shares a single background sprite. `isLoad` stays true for the whole run, and a
 * second run waits frame by frame until it is cleared.
 */
using BrireFen.AssetBundleSystem;
using System.Collections;
using UnityEngine;

public class CostumeBoxSortMenuView : ArcMonoBehaviour
{
	/// <summary>
	/// True while `SetUiSprite` is running. It is public, so any holder of this component can read
	/// it to tell whether the menu is still being filled in.
	/// </summary>
	public bool isLoad;

	private void Start()
	{
		this.InitLoad();
	}

	/// <summary>
	/// Clears `isLoad` before starting `SetUiSprite`, so the coroutine's wait loop passes on its
	/// first check. `StartCoroutine` runs the coroutine synchronously up to its first yield.
	/// </summary>
	private void InitLoad()
	{
		this.isLoad = false;
		base.StartCoroutine(this.SetUiSprite());
	}

	/// <summary>
	/// Builds the menu top to bottom in four sections: the wear/character table, the two display
	/// order tables, and the confirm buttons. Each sprite load is awaited before its result is
	/// used, so the whole setup spans at least as many frames as there are loads.
	/// </summary>
	private IEnumerator SetUiSprite()
	{
		// Waits one frame per pass while another run holds `isLoad`, so a second run starts
		// writing only after the first has cleared the flag.
		while (this.isLoad)
		{
			yield return 0;
		}
		this.isLoad = true;
		// The checker mark is loaded once and kept for the whole run. It goes on every character
		// icon and every parts, order and direction button below.
		Sprite checker = null;
		// Yielding on the nested coroutine suspends this one until the load coroutine finishes, so
		// the lines after it read the sprite the callback stored.
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Checker", delegate(Sprite r)
		{
			checker = r;
		}));
		// `tempst` is reused for every later load and set back to null before each one, so a
		// sprite from an earlier load is not carried into the next assignment.
		Sprite tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Costume_Background", delegate(Sprite r)
		{
			tempst = r;
		}));
		// The window background goes on this object's own `UI2DSprite`.
		base.gameObject.GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		base.gameObject.SearchChild("01CostumeBoxSortManuLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_WindowTitle", new string[0]);
		GameObject Obj = base.gameObject.SearchChild("02EquipmentCharacterTable");
		// The table title joins two text entries, the wear text then the character text, with
		// nothing between them.
		Obj.SearchChild("0201EquipmentCharacterTableLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Wear", new string[0]) + CommonText.Get("SortMenu_Character", new string[0]);
		tempst = null;
		// Each of the six character icons gets its own portrait sprite plus the shared checker.
		// They are filled in an order that differs from the numbers in their child names: 01, 02,
		// 05, 04, 06, 03.
		GameObject childObj = Obj.SearchChild("0202CharacterIconTable");
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Miku", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("01MikuIcon").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("01MikuIcon").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("01MikuIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("01MikuIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Rin", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("02RinIcon").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("02RinIcon").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("02RinIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("02RinIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Kaito", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("05KaitoIcon").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("05KaitoIcon").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("05KaitoIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("05KaitoIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Luka", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("04LukaIcon").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("04LukaIcon").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("04LukaIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("04LukaIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Meiko", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("06MeikoIcon").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("06MeikoIcon").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("06MeikoIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("06MeikoIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Len", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("03LenIcon").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("03LenIcon").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("03LenIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("03LenIcon").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		// The head, clothes and arms buttons share one orange sprite loaded once, and each also
		// gets its label text and the checker.
		childObj = Obj.SearchChild("0203PartsNameTable");
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Costume_Button_Orange", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("01PartsButtonHair").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("01PartsButtonHair").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("01PartsButtonHair").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Head", new string[0]);
		childObj.SearchChild("01PartsButtonHair").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("01PartsButtonHair").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		childObj.SearchChild("02PartsButtonClothes").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("02PartsButtonClothes").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("02PartsButtonClothes").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Clothe", new string[0]);
		childObj.SearchChild("02PartsButtonClothes").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("02PartsButtonClothes").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		childObj.SearchChild("03PartsButtonArms").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("03PartsButtonArms").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("03PartsButtonArms").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Arms", new string[0]);
		childObj.SearchChild("03PartsButtonArms").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("03PartsButtonArms").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		// `Obj` is used here only for the display order title label; the two button tables below
		// are looked up from this object rather than from `Obj`.
		Obj = base.gameObject.SearchChild("03DisplayOrderTable");
		Obj.SearchChild("0301DisplayOrderTableLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_SortTypeTitle", new string[0]);
		tempst = null;
		childObj = base.gameObject.SearchChild("0302DispalyOrderTable01");
		// One green sprite is shared by the four sort-key buttons. The cost button gets only the
		// sprite and checker here, so its label text is left as it already is.
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Costume_Button_Green", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("01ButtonCost").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("01ButtonCost").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("01ButtonCost").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("01ButtonCost").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		childObj.SearchChild("02ButtonRank").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("02ButtonRank").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("02ButtonRank").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Rank", new string[0]);
		childObj.SearchChild("02ButtonRank").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("02ButtonRank").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		childObj.SearchChild("03ButtonReceiveOrder").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("03ButtonReceiveOrder").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		// The receive order label is written only while it is still empty, so any text already on
		// it is kept.
		if (childObj.SearchChild("03ButtonReceiveOrder").SearchChild("ButtonLabel").GetComponent<UILabel>().text == string.Empty)
		{
			childObj.SearchChild("03ButtonReceiveOrder").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_GetId", new string[0]);
		}
		childObj.SearchChild("03ButtonReceiveOrder").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("03ButtonReceiveOrder").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		childObj.SearchChild("04ButtonLocked").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("04ButtonLocked").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("04ButtonLocked").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Favorite", new string[0]);
		childObj.SearchChild("04ButtonLocked").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("04ButtonLocked").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		tempst = null;
		// The second order table holds the ascending and descending buttons, which share one white
		// sprite.
		childObj = base.gameObject.SearchChild("0302DispalyOrderTable02");
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Costume_Button_White", delegate(Sprite r)
		{
			tempst = r;
		}));
		childObj.SearchChild("01ButtonAssend").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("01ButtonAssend").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("01ButtonAssend").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Assend", new string[0]);
		childObj.SearchChild("01ButtonAssend").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("01ButtonAssend").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		childObj.SearchChild("02ButtonDescend").GetComponent<UI2DSprite>().sprite2D = tempst;
		childObj.SearchChild("02ButtonDescend").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		childObj.SearchChild("02ButtonDescend").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Descend", new string[0]);
		childObj.SearchChild("02ButtonDescend").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D = checker;
		childObj.SearchChild("02ButtonDescend").SearchChild("Checker").GetComponent<UI2DSprite>().sprite2D.name = checker.name;
		// The close and OK buttons each get a sprite and a label, but no checker.
		Obj = base.gameObject.SearchChild("04ConfirmButtonTable");
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Card_Button_Close", delegate(Sprite r)
		{
			tempst = r;
		}));
		Obj.SearchChild("01CloseButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.SearchChild("01CloseButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		Obj.SearchChild("01CloseButton").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Close", new string[0]);
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Sort_Button_OK", delegate(Sprite r)
		{
			tempst = r;
		}));
		Obj.SearchChild("02OKButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.SearchChild("02OKButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		Obj.SearchChild("02OKButton").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("SortMenu_Submit", new string[0]);
		// Clearing the flag lets a waiting run go ahead. Reaching this line means every load above
		// has finished.
		this.isLoad = false;
		yield break;
	}
}
