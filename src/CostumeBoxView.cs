/*
 * Fills the costume box screen with sprites from the "UIParts" bundle, and marks each costume cell
 * with status icons and a cost or rank label. `Start` runs `InitLoad`, which sets the page arrows
 * and list background, then passes the number background to the first `SetUiSprite` overload. Both
 * `SetUiSprite` overloads share the `isLoad` flag as a one-at-a-time gate. Each waits frame by
 * frame while the flag is set, holds it during its loads and clears it at the end, so overlapping
 * calls run one after another.
 */
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CostumeBoxView : ArcMonoBehaviour
{
	/// <summary>
	/// Shared by both `SetUiSprite` overloads; it is true while one of them is loading, which makes
	/// any other call wait.
	/// </summary>
	private bool isLoad;

	private void Start()
	{
		base.StartCoroutine(this.InitLoad());
	}

	private IEnumerator InitLoad()
	{
		// `InitLoad` does not take the flag itself. It only clears it, so the `SetUiSprite`
		// started at its end can begin at once.
		this.isLoad = false;
		Sprite tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Arrow", delegate(Sprite r)
		{
			tempst = r;
		}));
		// The next and previous buttons use the same arrow sprite, and the previous button starts
		// hidden.
		base.gameObject.SearchChild("NextButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.SearchChild("NextButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		base.gameObject.SearchChild("PrevButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.SearchChild("PrevButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		base.gameObject.SearchChild("PrevButton").SetActive(false);
		tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_IconList_Background", delegate(Sprite r)
		{
			tempst = r;
		}));
		base.gameObject.SearchChild("CostumeListPageBG").GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.SearchChild("CostumeListPageBG").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		base.gameObject.SearchChild("CostumeListPageBG").SetActive(true);
		// Started without waiting, so `InitLoad` ends while the number background may still be
		// loading.
		base.StartCoroutine(this.SetUiSprite(base.gameObject.SearchChild("Costume_Number_Background"), "UIParts", "_UI_Number_Background"));
		yield break;
	}

	/// <summary>
	/// After waiting for the shared flag, loads one sprite by bundle path and name and puts it on
	/// `Obj`'s `UI2DSprite`.
	/// </summary>
	public IEnumerator SetUiSprite(GameObject Obj, string assetPath, string assetName)
	{
		while (this.isLoad)
		{
			yield return 0;
		}
		this.isLoad = true;
		Sprite tempst = null;
		yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(assetPath, assetName, delegate(Sprite r)
		{
			tempst = r;
		}));
		Obj.GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		this.isLoad = false;
		yield break;
	}

	/// <summary>
	/// Hides a costume cell's five overlay children, then turns on only those the item calls for.
	/// The equipped mark and the new mark exclude each other, with equipped checked first; the lock
	/// mark depends only on `FAVORITE` being 1.
	/// </summary>
	public IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem, Sprite image, bool isCostSort)
	{
		while (this.isLoad)
		{
			yield return 0;
		}
		this.isLoad = true;
		Sprite tempst = null;
		Obj.SearchChild("SetOn").SetActive(false);
		Obj.SearchChild("New").SetActive(false);
		Obj.SearchChild("Lock").SetActive(false);
		Obj.SearchChild("SelectorNo").SetActive(false);
		Obj.SearchChild("CostRankLabel").SetActive(false);
		if (vAvatarItem.STATUS == AvatarItemModel.AVATAR_ITEM_ON)
		{
			tempst = null;
			yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_StatusIcon_Equipment", delegate(Sprite r)
			{
				tempst = r;
			}));
			Obj.SearchChild("SetOn").SetActive(true);
			Obj.SearchChild("SetOn").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("SetOn").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		else if (vAvatarItem.ISNEW == 1)
		{
			tempst = null;
			yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_StatusIcon_New", delegate(Sprite r)
			{
				tempst = r;
			}));
			Obj.SearchChild("New").SetActive(true);
			Obj.SearchChild("New").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("New").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		if (vAvatarItem.FAVORITE == 1)
		{
			tempst = null;
			yield return base.StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Recycle_Icon_Lock", delegate(Sprite r)
			{
				tempst = r;
			}));
			Obj.SearchChild("Lock").SetActive(true);
			Obj.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		// The label is always shown. With `isCostSort` it shows `ITEMCOST` as a number; otherwise
		// it shows a star followed by `RANK`, so a `RANK` of 3 gives "★3".
		Obj.SearchChild("CostRankLabel").SetActive(true);
		if (isCostSort)
		{
			Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = vAvatarItem.ITEMCOST.ToString();
		}
		else
		{
			Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = "★" + vAvatarItem.RANK.ToString();
		}
		this.isLoad = false;
		yield break;
	}
}
