/*
 * Dresses a costume detail panel once. Start runs InitLoad as a coroutine, which loads each
 * "UIParts" sprite in turn, waits for it, and puts it on the matching child's UI2DSprite. Two
 * labels are filled from CommonText keys along the way.
 */
using BrireFen.AssetBundleSystem;
using System.Collections;
using UnityEngine;

public class CostumeDetailView : ArcMonoBehaviour 
{
	void Start()
	{
		StartCoroutine(InitLoad());
	}

	IEnumerator InitLoad()
	{
		// temspr is cleared only here; every later step reuses it and relies on its load's
		// callback overwriting it before the following assignment reads it.
		Sprite temspr = null;
        temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Background_Cost", r => temspr = r));
        // The sprite is assigned only after the yield above returns, so this child shows nothing
        // new until that load completes.
        gameObject.SearchChild("Cost").GetComponent<UI2DSprite>().sprite2D = temspr;

        gameObject.SearchChild("Cost").SearchChild("CostLabel").GetComponent<UILabel>().text = CommonText.Get("Costume_CostLabel");
        
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Title_Button", r => temspr = r));
        gameObject.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D = temspr;
        	
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Background_Chara", r => temspr = r));
        gameObject.SearchChild("CharacterSelectionWindow").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        // Unlike the cost label, this label is searched for from the view itself rather than under
        // CharacterSelectionWindow.
        gameObject.SearchChild("CharacterSelectionWindowLabel").GetComponent<UILabel>().text = CommonText.Get("Costume_CharacterEquipAble");
        
        // The six icon loads run strictly one after another, each waiting for the previous, so the
        // icons appear one by one over several frames.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Miku", r => temspr = r));
        gameObject.SearchChild("Button01MikuIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Rin", r => temspr = r));
        gameObject.SearchChild("Button02RinIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Len", r => temspr = r));
        gameObject.SearchChild("Button03LenIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Luka", r => temspr = r));
        gameObject.SearchChild("Button04LukaIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
		
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Kaito", r => temspr = r));
        gameObject.SearchChild("Button05KaitoIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
		
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Icon_Meiko", r => temspr = r));
        gameObject.SearchChild("Button06MeikoIcon").GetComponent<UI2DSprite>().sprite2D = temspr;	
		
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_Detail_Background_Text", r => temspr = r));
        // Loaded last, so the description background is the final child to receive its sprite.
        gameObject.SearchChild("DiscriptionArea").GetComponent<UI2DSprite>().sprite2D = temspr;

	}
}
