/*
 * Builds the screens of a costume recycle flow: the item grid with its status badges, the count
 * and execute bar, a confirmation dialog with ten thumbnails, and a result dialog. Each visual
 * comes from AssetBundleResources.LoadSprite and is assigned to a child found by name, with texts
 * taken from CommonText. InitLoad prepares the page and the dialog and stores the card-shadow
 * sprite that the thumbnail methods use for empty slots. The isLoad flag makes the SetUiSprite
 * coroutines take turns, and the methods that take an Action call it only after all their sprites
 * and labels are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

public class CostumeRecycleView : ArcMonoBehaviour
{
	private const int RECYCLE_LIMIT_NUM = 10;

	/// <summary>
	/// Set while a SetUiSprite coroutine is loading; coroutines started meanwhile wait one frame at
	/// a time until it clears. InitLoad and SetSelecNoSprite also reset it to false.
	/// </summary>
	private bool isLoad;

	private Dictionary<int, int> SelectItems = new Dictionary<int, int>();

	/// <summary>
	/// Assigned only at the end of InitLoad; until then the thumbnail slots that use it get a null
	/// sprite.
	/// </summary>
	private Sprite uiCardShadowS;

	private void Start()
	{
	}

	/// <summary>
	/// Loads run one after another, each awaited before its sprite is applied, so the prev button
	/// is hidden and the page background shown only after their sprites arrive. If a load leaves
	/// tempst null, the following .name access throws and the coroutine ends there. obj is the
	/// dialog root that holds the confirmation texts and buttons.
	/// </summary>
	public IEnumerator InitLoad(GameObject obj)
	{
		isLoad = false;
		Sprite tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Allow_Right", delegate(Sprite r)
		{
			tempst = r;
		}));
		base.gameObject.SearchChild("NextButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.SearchChild("NextButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Allow_Left", delegate(Sprite r)
		{
			tempst = r;
		}));
		base.gameObject.SearchChild("PrevButton").GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.SearchChild("PrevButton").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		base.gameObject.SearchChild("PrevButton").SetActive(false);
		tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_IconList_Background", delegate(Sprite r)
		{
			tempst = r;
		}));
		base.gameObject.SearchChild("CostumeListPageBG").GetComponent<UI2DSprite>().sprite2D = tempst;
		base.gameObject.SearchChild("CostumeListPageBG").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		base.gameObject.SearchChild("CostumeListPageBG").SetActive(true);
		// Started without being awaited, so InitLoad goes on while this sprite loads; that
		// SetUiSprite holds isLoad for its duration.
		StartCoroutine(SetUiSprite(base.gameObject.SearchChild("Costume_Number_Background"), "UIParts", "_UI_Number_Background"));
		tempst = null;
		obj.SearchChild("Label01RecyleDialogTitle").GetComponent<UILabel>().text = CommonText.Get("Costume_Recycle_MessageConfirmation");
		obj.SearchChild("Label02RecyleDialogMessage").GetComponent<UILabel>().text = CommonText.Get("Costume_Recycle_DialogMessage");
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_L_Background", delegate(Sprite r)
		{
			tempst = r;
		}));
		obj.SearchChild("RecycleConfirmDialog").GetComponent<UI2DSprite>().sprite2D = tempst;
		obj.SearchChild("RecycleConfirmDialog").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_No", delegate(Sprite r)
		{
			tempst = r;
		}));
		obj.SearchChild("Button01Cancel").GetComponent<UI2DSprite>().sprite2D = tempst;
		obj.SearchChild("Button01Cancel").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		obj.SearchChild("Button01Cancel").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Cancel");
		tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_Yes", delegate(Sprite r)
		{
			tempst = r;
		}));
		obj.SearchChild("Button02OK").GetComponent<UI2DSprite>().sprite2D = tempst;
		obj.SearchChild("Button02OK").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		obj.SearchChild("Button02OK").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("OK");
		tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_CardShadow_S", delegate(Sprite r)
		{
			tempst = r;
		}));
		uiCardShadowS = tempst;
	}

	/// <summary>
	/// Waits until isLoad is false, claims it, loads the named sprite onto Obj and releases the
	/// flag. The check and the set run with no yield between them, so two waiting coroutines cannot
	/// both claim the flag in the same frame.
	/// </summary>
	public IEnumerator SetUiSprite(GameObject Obj, string assetPath, string assetName)
	{
		while (isLoad)
		{
			yield return 0;
		}
		isLoad = true;
		Sprite tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(assetPath, assetName, delegate(Sprite r)
		{
			tempst = r;
		}));
		Obj.GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		isLoad = false;
	}

	/// <summary>
	/// Redraws one grid slot for vAvatarItem: all badges are first hidden and the slot made
	/// clickable, then the badges that apply are loaded and shown. An equipped item (STATUS equal
	/// to AvatarItemModel.AVATAR_ITEM_ON) shows SetOn and never New; otherwise ISNEW == 1 shows
	/// New. FAVORITE == 1 adds Lock on its own, so an equipped favorite shows both SetOn and Lock.
	/// </summary>
	public IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem, Sprite image, bool isCostSort)
	{
		// Becomes true for equipped or favorite items; such slots end with the collider off and
		// the disabled color, so they cannot be picked.
		bool notSelect = false;
		while (isLoad)
		{
			yield return 0;
		}
		isLoad = true;
		Sprite tempst = null;
		Obj.GetComponent<BoxCollider>().enabled = true;
		Obj.GetComponent<UI2DSprite>().color = Obj.GetComponent<ButtonScaleComponent>().defaultColor;
		Obj.SearchChild("SetOn").SetActive(false);
		Obj.SearchChild("New").SetActive(false);
		Obj.SearchChild("Lock").SetActive(false);
		Obj.SearchChild("SelectorNo").SetActive(false);
		Obj.SearchChild("CostRankLabel").SetActive(false);
		if (vAvatarItem.STATUS == AvatarItemModel.AVATAR_ITEM_ON)
		{
			tempst = null;
			yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_StatusIcon_Equipment", delegate(Sprite r)
			{
				tempst = r;
			}));
			Obj.SearchChild("SetOn").SetActive(true);
			Obj.SearchChild("SetOn").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("SetOn").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
			notSelect = true;
		}
		else if (vAvatarItem.ISNEW == 1)
		{
			tempst = null;
			yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_StatusIcon_New", delegate(Sprite r)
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
			yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Costume_Recycle_Icon_Lock", delegate(Sprite r)
			{
				tempst = r;
			}));
			Obj.SearchChild("Lock").SetActive(true);
			Obj.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
			notSelect = true;
		}
		CostumeRecycleSceneController costumeRecycle = base.gameObject.GetComponent<CostumeRecycleSceneController>();
		// Hands the item ID and the slot to the CostumeRecycleSceneController on this same
		// GameObject before the label is filled.
		costumeRecycle.ResetTecycleItems(vAvatarItem.ID, Obj);
		Obj.SearchChild("CostRankLabel").SetActive(true);
		// With cost sorting the label shows ITEMCOST alone, for example 12 as "12"; otherwise it
		// shows a star and the rank, so RANK 3 becomes "★3".
		if (isCostSort)
		{
			Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = vAvatarItem.ITEMCOST.ToString();
		}
		else
		{
			Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = "★" + vAvatarItem.RANK;
		}
		if (notSelect)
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

	/// <summary>
	/// Shows the selection-order badge only when the slot's CostumeBoxItemController holds itemId.
	/// number is formatted with two digits, so 3 loads "Card_Enhance_Select_CardFrame_03" and 12
	/// loads "Card_Enhance_Select_CardFrame_12". isLoad is cleared at the end whether or not the
	/// IDs matched.
	/// </summary>
	public IEnumerator SetSelecNoSprite(int itemId, GameObject Obj, int number)
	{
		int ObjItemId = Obj.GetComponent<CostumeBoxItemController>().ItemId;
		if (ObjItemId == itemId)
		{
			string assetName = "Card_Enhance_Select_CardFrame_" + number.ToString("D2");
			Sprite tempst = null;
			yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", assetName, delegate(Sprite r)
			{
				tempst = r;
			}));
			Obj.SearchChild("SelectorNo").SetActive(true);
			Obj.SearchChild("SelectorNo").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("SelectorNo").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		isLoad = false;
	}

	/// <summary>
	/// Puts the shadow sprite into the ten thumbnails CostumeThumbnail01 to CostumeThumbnail10,
	/// then hides the dialog so it later opens with empty slots. A thumbnail without a UI2DSprite
	/// is skipped.
	/// </summary>
	public void InitRecycleConfirmDialogCluster(GameObject obj)
	{
		GameObject thumbnailGrid = obj.SearchChild("GridforCostumeThumbnails");
		string thumbnailName = string.Empty;
		for (int i = 0; i < 10; i++)
		{
			int thumbnailNo = i + 1;
			thumbnailName = "CostumeThumbnail" + thumbnailNo.ToString("D2");
			UI2DSprite thumbnail = thumbnailGrid.SearchChild(thumbnailName).GetComponent<UI2DSprite>();
			if (thumbnail != null)
			{
				thumbnail.sprite2D = uiCardShadowS;
			}
		}
		obj.SetActive(false);
	}

	/// <summary>
	/// Fills the ten confirmation thumbnails in order: slot n gets the icon of item n-1, and slots
	/// past vItems.Count get the shadow sprite with no load. With three items, slots 01 to 03 show
	/// icons and 04 to 10 show shadows; items after the tenth are not shown. The grid is
	/// repositioned and callback called once all ten slots are set.
	/// </summary>
	public IEnumerator SetSelectItems(GameObject Obj, List<BrireFen.WebApi.L_USER_AVATAR_ITEM> vItems, Action callback)
	{
		Sprite temp2d = null;
		GameObject thumbnailGrid = Obj.SearchChild("GridforCostumeThumbnails");
		string listName = string.Empty;
		string path = string.Empty;
		string name = string.Empty;
		int rank = 0;
		int counter = 0;
		while (counter < 10)
		{
			int thumbnailNo = counter + 1;
			listName = "CostumeThumbnail" + thumbnailNo.ToString("D2");
			path = string.Empty;
			name = string.Empty;
			rank = 0;
			temp2d = null;
			if (thumbnailNo > vItems.Count)
			{
				path = "UIParts";
				name = "_UI_CardShadow_S";
				temp2d = uiCardShadowS;
			}
			else
			{
				rank = vItems[counter].RANK;
				path = vItems[counter].ICONASSETPATH;
				// Items at their maximum rank use the "_Max_Icon" asset, so AVATARITEMID 501 with
				// RANK equal to MAXRANK loads "501_Max_Icon", and any lower rank loads "501_Icon".
				if (vItems[counter].RANK == vItems[counter].MAXRANK)
				{
					name = vItems[counter].AVATARITEMID + "_Max_Icon";
				}
				else
				{
					name = vItems[counter].AVATARITEMID + "_Icon";
				}
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(path, name, delegate(Sprite r)
				{
					temp2d = r;
				}));
			}
			UI2DSprite tmpSprite2D = thumbnailGrid.SearchChild(listName).GetComponent<UI2DSprite>();
			if (tmpSprite2D != null)
			{
				tmpSprite2D.sprite2D = temp2d;
			}
			counter++;
		}
		Obj.SearchChild("GridforCostumeThumbnails").GetComponent<UIGrid>().Reposition();
		callback();
	}

	/// <summary>
	/// Shows the count bar and skins its reset and execute buttons. The execute button is disabled
	/// when ItemNum is 0 and enabled otherwise; ItemNumsText is displayed as given, so the caller
	/// formats the count.
	/// </summary>
	public IEnumerator SetSelectItemsView(int ItemNum, string ItemNumsText, Action callback)
	{
		Sprite temp2d = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Background", delegate(Sprite r)
		{
			temp2d = r;
		}));
		base.gameObject.SearchChild("RecycleCountDisplay").SetActive(true);
		base.gameObject.SearchChild("RecycleCountDisplay").GetComponent<UI2DSprite>().sprite2D = temp2d;
		base.gameObject.SearchChild("RecycleCountDisplay").GetComponent<UI2DSprite>().sprite2D.name = temp2d.name;
		temp2d = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Button_No", delegate(Sprite r)
		{
			temp2d = r;
		}));
		GameObject ResetBtn = base.gameObject.SearchChild("RecycleCountDisplay").SearchChild("ButtonReset");
		ResetBtn.GetComponent<UI2DSprite>().sprite2D = temp2d;
		ResetBtn.GetComponent<UI2DSprite>().sprite2D.name = temp2d.name;
		ResetBtn.SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Reset");
		temp2d = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Button_Yes", delegate(Sprite r)
		{
			temp2d = r;
		}));
		GameObject ExecBtn = base.gameObject.SearchChild("RecycleCountDisplay").SearchChild("ButtonExecRecycle");
		ExecBtn.GetComponent<UI2DSprite>().sprite2D = temp2d;
		ExecBtn.GetComponent<UI2DSprite>().sprite2D.name = temp2d.name;
		if (ItemNum == 0)
		{
			ExecBtn.GetComponent<BoxCollider>().enabled = false;
			ExecBtn.GetComponent<UI2DSprite>().color = ExecBtn.GetComponent<ButtonScaleComponent>().disabledColor;
		}
		else
		{
			ExecBtn.GetComponent<BoxCollider>().enabled = true;
			ExecBtn.GetComponent<UI2DSprite>().color = ExecBtn.GetComponent<ButtonScaleComponent>().defaultColor;
		}
		ExecBtn.SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Costume_RecycleShortName");
		base.gameObject.SearchChild("RecycleCountDisplay").SearchChild("Label01SelectedCount").GetComponent<UILabel>()
			.text = CommonText.Get("SelectCnt") + " : ";
		base.gameObject.SearchChild("RecycleCountDisplay").SearchChild("Label02CountDigit").GetComponent<UILabel>()
			.text = ItemNumsText;
		callback();
	}

	/// <summary>
	/// Shorthand that always leaves the execute button enabled.
	/// </summary>
	public void CountSelectItems(string ItemNums)
	{
		CountSelectItems(ItemNums, false);
	}

	/// <summary>
	/// Updates the count text, then disables the execute button when isReset is true and enables it
	/// otherwise; the count itself is not checked here.
	/// </summary>
	public void CountSelectItems(string ItemNums, bool isReset)
	{
		base.gameObject.SearchChild("RecycleCountDisplay").SearchChild("Label02CountDigit").GetComponent<UILabel>()
			.text = ItemNums;
		GameObject ExecBtn = base.gameObject.SearchChild("RecycleCountDisplay").SearchChild("ButtonExecRecycle");
		if (isReset)
		{
			ExecBtn.GetComponent<BoxCollider>().enabled = false;
			ExecBtn.GetComponent<UI2DSprite>().color = ExecBtn.GetComponent<ButtonScaleComponent>().disabledColor;
		}
		else
		{
			ExecBtn.GetComponent<BoxCollider>().enabled = true;
			ExecBtn.GetComponent<UI2DSprite>().color = ExecBtn.GetComponent<ButtonScaleComponent>().defaultColor;
		}
	}

	/// <summary>
	/// Hides only the selection-order badge; the other badges on the slot keep their state.
	/// </summary>
	public void ResetSelectItems(GameObject Obj)
	{
		Obj.SearchChild("SelectorNo").SetActive(false);
	}

	/// <summary>
	/// Skins the result dialog and its OK button; the title is the recycle short name followed
	/// directly by the result text, with no separator.
	/// </summary>
	public IEnumerator SetResultView(GameObject Obj, Action callback)
	{
		Sprite temp2d = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_L_Background", delegate(Sprite r)
		{
			temp2d = r;
		}));
		Obj.SearchChild("RecycleResultDialog").GetComponent<UI2DSprite>().sprite2D = temp2d;
		Obj.SearchChild("RecycleResultDialog").GetComponent<UI2DSprite>().sprite2D.name = temp2d.name;
		Obj.SearchChild("RecycleResultDialog").SearchChild("Label01RecyleDialogTitle").GetComponent<UILabel>()
			.text = CommonText.Get("Costume_RecycleShortName") + CommonText.Get("Result");
		temp2d = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_OK", delegate(Sprite r)
		{
			temp2d = r;
		}));
		Obj.SearchChild("ButtonOK").GetComponent<UI2DSprite>().sprite2D = temp2d;
		Obj.SearchChild("ButtonOK").GetComponent<UI2DSprite>().sprite2D.name = temp2d.name;
		Obj.SearchChild("ButtonOK").SearchChild("Label").GetComponent<UILabel>()
			.text = CommonText.Get("OK");
		callback();
	}

	/// <summary>
	/// Fills one result row with an image, a name and a count. With isValue, the dots and amount
	/// labels are hidden and Label4Value shows Cnt followed directly by unit. Otherwise the dots
	/// and amount labels get text, so Cnt 4 shows "4" plus the Unit_Number text, while every label
	/// keeps its current active state.
	/// </summary>
	public IEnumerator SetResultViewDetail(GameObject GmObj, string AssetPath, string AssetName, string Name, int Cnt, bool isValue, string unit, Action callback)
	{
		Sprite temp2d = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(AssetPath, AssetName, delegate(Sprite r)
		{
			temp2d = r;
		}));
		GmObj.SearchChild("MaterialImage").GetComponent<UI2DSprite>().sprite2D = temp2d;
		GmObj.SearchChild("MaterialImage").GetComponent<UI2DSprite>().sprite2D.name = temp2d.name;
		GmObj.SearchChild("Label1MaterialName").GetComponent<UILabel>().text = Name;
		if (isValue)
		{
			GmObj.SearchChild("Label2threeDots").SetActive(false);
			GmObj.SearchChild("Label3Amount").SetActive(false);
			GmObj.SearchChild("Label4Value").SetActive(true);
			GmObj.SearchChild("Label4Value").GetComponent<UILabel>().text = Cnt + unit;
		}
		else
		{
			GmObj.SearchChild("Label2threeDots").GetComponent<UILabel>().text = CommonText.Get("ThreeDots");
			GmObj.SearchChild("Label3Amount").GetComponent<UILabel>().text = Cnt + CommonText.Get("Unit_Number");
		}
		callback();
	}
}
