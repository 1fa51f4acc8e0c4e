/*
 * Dresses a costume enhancement list. InitLoad sets up the page arrows and background, and the two
 * SetUiSprite coroutines each update one object. One form applies a single sprite; the other sets
 * a list entry's status icons, label and clickability. The isLoad flag makes these coroutines take
 * turns: each waits a frame at a time until the flag is clear, then sets it, works, and clears it.
 * Unity runs coroutines on the main thread, so no other coroutine can run between the check and
 * the set.
 */
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using System.Collections;
using UnityEngine;

public class CostumeEnhanceView : ArcMonoBehaviour 
{
	/// <summary>
	/// True while a SetUiSprite coroutine is working; InitLoad's own loads do not take it.
	/// </summary>
	bool isLoad;
	void Start()
	{
		StartCoroutine(InitLoad());
	}

	IEnumerator InitLoad()
	{
		isLoad = false;
		
		Sprite tempst = null;
		
		/// Next button.
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Allow_Right", r => tempst = r));
		gameObject.SearchChild("NextButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("NextButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		
		/// Prev button.
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Allow_Left", r => tempst = r));
		gameObject.SearchChild("PrevButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("PrevButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		// The previous-page arrow starts hidden, while the next-page arrow stays visible.
		gameObject.SearchChild("PrevButton").SetActive(false);
		
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_IconList_Background", r => tempst = r));
		gameObject.SearchChild("CostumeListPageBG").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("CostumeListPageBG").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		gameObject.SearchChild("CostumeListPageBG").SetActive(true);
		
		// Started without a yield, so InitLoad ends while this load is still running; because it
		// goes through SetUiSprite, it waits its turn behind any other holder of isLoad.
		StartCoroutine(SetUiSprite(gameObject.SearchChild("Costume_Number_Background"), "UIParts", "_UI_Number_Background"));
	}
	
	//スプライト更新
	public IEnumerator SetUiSprite(GameObject Obj, string assetPath, string assetName)
	{
		while (isLoad)
		{
			// Yielding 0 resumes this coroutine on the next frame.
			yield return 0;
		}
		
		isLoad = true;
		Sprite tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath, assetName, r => tempst = r));
		Obj.GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		isLoad = false;
	}
	
	/// 強化一覧用.
	/// Obj 相手オブジェクト
	/// vAvatarItem 格納データ
	/// sprite画像
	/// isCostSort 真：コストで降順　偽：レア度で降順
	public IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem, Sprite image, bool isCostSort)
	{
		while (isLoad)
		{
			yield return 0;
		}

		isLoad = true;
		Sprite tempst = null;
		
		// All four markers are hidden first, so a reused object shows only the markers that match
		// this item.
		Obj.SearchChild("SetOn").SetActive(false);
		Obj.SearchChild("New").SetActive(false);
		Obj.SearchChild("Lock").SetActive(false);
		Obj.SearchChild("CostRankLabel").SetActive(false);
		
		
		//装備する中だったら
		if (vAvatarItem.STATUS == AvatarItemModel.AVATAR_ITEM_ON)
		{
			tempst = null;
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_StatusIcon_Equipment", r => tempst = r));
			Obj.SearchChild("SetOn").SetActive(true);
			Obj.SearchChild("SetOn").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("SetOn").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		else if (vAvatarItem.ISNEW == 1)//新規　
		{
			tempst = null;
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_StatusIcon_New", r => tempst = r));
			Obj.SearchChild("New").SetActive(true);
			Obj.SearchChild("New").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("New").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		
		
		//お気に入り
		if (vAvatarItem.FAVORITE == 1)
		{
			tempst = null;
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Recycle_Icon_Lock", r => tempst = r));
			Obj.SearchChild("Lock").SetActive(true);
			Obj.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		
		Obj.SearchChild("CostRankLabel").SetActive(true);
		// For example, ITEMCOST 12 shows "12" when sorting by cost; otherwise RANK 3 shows "★3".
		if (isCostSort == true)
		{
			Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = vAvatarItem.ITEMCOST.ToString();
		}
		else
		{
			Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = "★" + vAvatarItem.RANK.ToString();
		}
		
		// An item at its maximum rank, e.g. RANK 5 with MAXRANK 5, cannot be clicked and is tinted
		// disabledColor. Any other rank is re-enabled, which undoes an earlier disable on a reused
		// object.
		if (vAvatarItem.RANK == vAvatarItem.MAXRANK)
		{
			Obj.GetComponent<BoxCollider>().enabled = false;
			Obj.GetComponent<UI2DSprite>().color = Obj.GetComponent<ButtonScaleComponent>().disabledColor;
		}
		else 
		{
			Obj.GetComponent<BoxCollider>().enabled = true;
			Obj.GetComponent<UI2DSprite>().color = Obj.GetComponent<ButtonScaleComponent>().defaultColor;
		}
		isLoad = false;
	}
}
