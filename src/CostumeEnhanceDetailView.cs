/*
 * Sets up a costume rank-up dialog and fills it with data supplied by callers. Start runs InitLoad
 * as a coroutine, which loads each "UIParts" sprite in sequence, sets localized labels, hides the
 * explanation window and leaves the rank-up button disabled. A caller starts SetItemRecord once
 * per material row to dress that row. SetRankUpItemData writes the item summary and the button
 * state together, while SetExecButton changes only the button state. Every button change pairs the
 * BoxCollider's enabled flag with a ButtonScaleComponent tint.
 */
using BrireFen.AssetBundleSystem;
using System.Collections;
using UnityEngine;

public class CostumeEnhanceDetailView : ArcMonoBehaviour 
{
	void Start()
	{
		StartCoroutine(InitLoad());
	}

	IEnumerator InitLoad()
	{		
		Sprite tempst = null;
		
		tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Deck_Formation_BackGround_info", r => tempst = r));
		gameObject.SearchChild("RankUpExplainWindow").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("RankUpExplainWindow").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		// The window gets its sprite first and is then hidden, so showing it later needs no
		// further load.
		gameObject.SearchChild("RankUpExplainWindow").SetActive(false);
		
 		tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_Yes", r => tempst = r));
		gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		gameObject.SearchChild("ButtonExecRankUp").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("CostumeRankUp");
		// InitLoad spends several frames loading before it reaches this point. An earlier
		// SetRankUpItemData or SetExecButton call that enabled the button is therefore overwritten
		// here, and the button ends disabled.
		gameObject.SearchChild("ButtonExecRankUp").GetComponent<BoxCollider>().enabled = false;
		gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().color = gameObject.SearchChild("ButtonExecRankUp").GetComponent<ButtonScaleComponent>().disabledColor;
		
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Strengthen_Dialog_CostumeName_Background", r => tempst = r));
		gameObject.SearchChild("TextArea01ClothesName").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("TextArea01ClothesName").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Strengthen_Dialog_CostumeRank_Background", r => tempst = r));
		gameObject.SearchChild("TextArea02ClotherRank").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("TextArea02ClotherRank").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		gameObject.SearchChild("TextArea02ClotherRank").SearchChild("Label01ClotherRank").GetComponent<UILabel>().text = CommonText.Get("CostumeRank");
		
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Strengthen_Text_Background", r => tempst = r));
		gameObject.SearchChild("CostumeStrengthenTextBackground").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("CostumeStrengthenTextBackground").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		gameObject.SearchChild("CostumeStrengthenTextBackground").SearchChild("LabelTextColomn01").GetComponent<UILabel>().text = CommonText.Get("CostumeMaterial");
		gameObject.SearchChild("CostumeStrengthenTextBackground").SearchChild("LabelTextColomn02").GetComponent<UILabel>().text = CommonText.Get("Needs");
		gameObject.SearchChild("CostumeStrengthenTextBackground").SearchChild("LabelTextColomn03").GetComponent<UILabel>().text = CommonText.Get("Count");
	}
	
	// 強化一覧アイテム
	public IEnumerator SetItemRecord(GameObject Obj, string ItemAssetPath, string ItemAssetName,string ItemName, int ItemCnt, int ItemNeeds, int rank)
	{
		// Callers must run this as a coroutine. It fills one material row Obj with the panel
		// background, the item image from the given bundle path and asset name, the item name, and
		// the needed and owned counts. Its loads do not wait for InitLoad, so rows can be filled
		// while the dialog's own art is still loading.
		Sprite tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Strengthen_Panel_Background", r => tempst = r));
		Obj.GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(ItemAssetPath, ItemAssetName, r => tempst = r));
		Obj.SearchChild("MaterialImage").GetComponent<UI2DSprite>().sprite2D = tempst;
		Obj.SearchChild("MaterialImage").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		Obj.SearchChild("Label01MaterialName").GetComponent<UILabel>().text = ItemName;
		// For example, ItemNeeds 3 and ItemCnt 5 show "3" and "5"; the two counts are only
		// displayed, not compared.
		Obj.SearchChild("Label02MaterialRequired").GetComponent<UILabel>().text = ItemNeeds.ToString();	//必要個数
		Obj.SearchChild("Label03MaterialYouOwned").GetComponent<UILabel>().text = ItemCnt.ToString(); 	//現在有数
		// When rank is 0, the MaterialRank child is neither shown nor hidden, so a reused row
		// keeps whatever state it had. Any other rank shows the badge with the number, e.g. rank 2
		// gives "2".
		if (rank!=0) 
		{
			Obj.SearchChild("MaterialRank").SetActive(true);
			tempst = null;
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Recycle_Rank", r => tempst = r));
			Obj.SearchChild("MaterialRank").GetComponent<UI2DSprite>().sprite2D = tempst;
			Obj.SearchChild("MaterialRank").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
			Obj.SearchChild("MaterialRank").SearchChild("Label").GetComponent<UILabel>().text = rank.ToString();
		}
	}
	
	public void SetRankUpItemData(string ItemName,int BefRank, int AftRank, int GP, bool isRankUp)
	{
		// For example, GP 500 gives the text for "Needs" followed directly by the text for "Gold",
		// then " : 500".
		gameObject.SearchChild("LabelRequiredGP").GetComponent<UILabel>().text = CommonText.Get("Needs") + CommonText.Get("Gold") + " : "+ GP.ToString();
		gameObject.SearchChild("LabellothesName").GetComponent<UILabel>().text = ItemName;
		gameObject.SearchChild("Label02CurrentRank").GetComponent<UILabel>().text = BefRank.ToString();
		gameObject.SearchChild("Label03NextRank").GetComponent<UILabel>().text = AftRank.ToString();
		// isRankUp drives both the collider and the tint exactly as SetExecButton does, so this
		// call replaces any earlier SetExecButton state.
		gameObject.SearchChild("ButtonExecRankUp").GetComponent<BoxCollider>().enabled = isRankUp;
		if (!isRankUp) 
		{
			gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().color = gameObject.SearchChild("ButtonExecRankUp").GetComponent<ButtonScaleComponent>().disabledColor;
		}
		else
		{
			gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().color = gameObject.SearchChild("ButtonExecRankUp").GetComponent<ButtonScaleComponent>().defaultColor;
		}
	}
	
	/// <summary>
	/// Changes only the button's clickability and tint and leaves the labels from SetRankUpItemData
	/// as they are; false gives a disabled collider and disabledColor.
	/// </summary>
	public void SetExecButton(bool isView)
	{
		gameObject.SearchChild("ButtonExecRankUp").GetComponent<BoxCollider>().enabled = isView;
		if (!isView) 
		{
			gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().color = gameObject.SearchChild("ButtonExecRankUp").GetComponent<ButtonScaleComponent>().disabledColor;
		}
		else
		{
			gameObject.SearchChild("ButtonExecRankUp").GetComponent<UI2DSprite>().color = gameObject.SearchChild("ButtonExecRankUp").GetComponent<ButtonScaleComponent>().defaultColor;
		}
	}
}
