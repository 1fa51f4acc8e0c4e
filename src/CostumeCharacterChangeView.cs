/*
 * Fills a costume character-selection panel with artwork and localized text, and lets callers
 * switch its commit button between usable and greyed out. Start launches InitLoad as a coroutine.
 * InitLoad loads each sprite from the "UIParts" bundle one after another. It waits for each load
 * to finish, assigns the result to the named child's UI2DSprite, and sets the two labels from
 * CommonText. SetExecButton does not depend on the loading and only changes the commit button's
 * state.
 */
using System.Collections;
using BrireFen.AssetBundleSystem;
using UnityEngine;

public class CostumeCharacterChangeView : ArcMonoBehaviour 
{
	void Start()
	{
		// Loading spans several frames, so Start only schedules it and returns; each child keeps
		// its previous sprite until its own load completes.
		StartCoroutine(InitLoad());
	}

	IEnumerator InitLoad()
	{
		
		Sprite temspr = null;
        temspr = null;
		// The lambda writes into the captured local, and yield return on the nested coroutine
		// holds InitLoad until that load has finished, so the next line reads the loaded value;
		// temspr is cleared before each load, so if a load never invokes the callback, the child
		// receives null rather than the previous step's sprite.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Background",r => temspr = r));
        gameObject.SearchChild("CharacterSelectionWindow").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        // The label text is looked up by key in CommonText rather than written here; the same
        // applies to the commit button label further down.
        gameObject.SearchChild("CharacterSelectionWindow").SearchChild("CharacterSelectionWindowLabel").GetComponent<UILabel>().text = CommonText.Get("Costume_CharacterSelection");
			
		temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Miku", r => temspr = r));
        gameObject.SearchChild("Button01MikuIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Rin", r => temspr = r));
        gameObject.SearchChild("Button02RinIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Len", r => temspr = r));
        gameObject.SearchChild("Button03LenIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Luka", r => temspr = r));
        gameObject.SearchChild("Button04LukaIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
			
		temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Kaito", r => temspr = r));
        gameObject.SearchChild("Button05KaitoIcon").GetComponent<UI2DSprite>().sprite2D = temspr;
		
		temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Meiko", r => temspr = r));
        gameObject.SearchChild("Button06MeikoIcon").GetComponent<UI2DSprite>().sprite2D = temspr;	
			
		temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_IconFrame", r => temspr = r));
        gameObject.SearchChild("SelectedCursor").GetComponent<UI2DSprite>().sprite2D = temspr;
        			
		temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_CharaChange_Icon_Set", r => temspr = r));
        gameObject.SearchChild("SelectedCursorText").GetComponent<UI2DSprite>().sprite2D = temspr;
     	
        temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Button_Circle", r => temspr = r));
        gameObject.SearchChild("CommitAvatarButton").GetComponent<UI2DSprite>().sprite2D = temspr;
        
        gameObject.SearchChild("CommitAvatarButton").SearchChild("ChangeCommitButtonLabel").GetComponent<UILabel>().text = CommonText.Get("Costume_Commit");
        
        temspr = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_ChangeOfClothes_ Stand", r => temspr = r));
        gameObject.SearchChild("CostumeStand").GetComponent<UI2DSprite>().sprite2D = temspr;
	}
	
	/// <summary>
	/// Turns the commit button on or off. The BoxCollider decides whether it receives clicks, and a
	/// tint from its ButtonScaleComponent shows the state. For example, false disables the collider
	/// and applies disabledColor, and true restores defaultColor.
	/// </summary>
	public void SetExecButton(bool isView)
	{
		gameObject.SearchChild("CommitAvatarButton").GetComponent<BoxCollider>().enabled = isView;
        if(isView)
        {
			gameObject.SearchChild("CommitAvatarButton").GetComponent<UI2DSprite>().color = gameObject.SearchChild("CommitAvatarButton").GetComponent<ButtonScaleComponent>().defaultColor;
        }
        else
        {
			gameObject.SearchChild("CommitAvatarButton").GetComponent<UI2DSprite>().color = gameObject.SearchChild("CommitAvatarButton").GetComponent<ButtonScaleComponent>().disabledColor;
        }	
	}
}
