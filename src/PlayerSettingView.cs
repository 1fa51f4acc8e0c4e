/*
 * Puts sprites on the player-settings screen once it starts: Start launches InitLoad, which loads
 * three UIParts sprites in turn and puts them on the Background, TransferButton and IDButton
 * children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen;
using BrireFen.AssetBundleSystem;

/// <summary>
/// PlayerSetting画面のView
/// </summary>
public class PlayerSettingView : ArcMonoBehaviour {

	//---------------------------------------
	// MonoBehaviour
	//---------------------------------------
	void Start()
	{
		StartCoroutine(InitLoad());
	}

	//---------------------------------------
	// Instance Methods
	//---------------------------------------
	/// <summary>
	/// 初期化ロード
	/// </summary>
	/// <returns>IEnumerator</returns>
	private IEnumerator InitLoad()
	{
		Sprite tempst = null;

		tempst = null;
		//Background
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Detail_Background", (Sprite r) => { tempst = r; }));
		GameObject backgroundObj = gameObject.SearchChild("Background");
		UI2DSprite backgroundUi2DSprite = backgroundObj.GetComponent<UI2DSprite>();
		backgroundUi2DSprite.sprite2D = tempst;

		//TransferButton
		tempst = null;
		// tempst is reset first, so if a load finishes without calling back, the button receives
		// null rather than the previous button's sprite.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_Yes", (Sprite r) => { tempst = r; }));
		GameObject transferButtonObj = gameObject.SearchChild("TransferButton");
		UI2DSprite transferButtonUi2DSprite = transferButtonObj.GetComponent<UI2DSprite>();
		transferButtonUi2DSprite.sprite2D = tempst;

		//IDButton
		tempst = null;
		// Same pattern as above; each button waits for its own load before the next one starts.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_No", (Sprite r) => { tempst = r; }));
		GameObject idButtonObj = gameObject.SearchChild("IDButton");
		UI2DSprite idButtonUi2DSprite = idButtonObj.GetComponent<UI2DSprite>();
		idButtonUi2DSprite.sprite2D = tempst;

	}

}
