/*
 * Puts sprites on the settings menu when it starts: one menu-button sprite is loaded once and put
 * on both the sound-setting and player-setting buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen;
using BrireFen.AssetBundleSystem;

/// <summary>
/// 設定メニュー画面のView
/// </summary>
public class SettingMenuView : ArcMonoBehaviour {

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

		//メニューボタン
		tempst = null;
		// The coroutine is awaited with yield return, so tempst holds the loaded sprite before
		// either button uses it.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Button_Menu", (Sprite r) => { tempst = r; }));
		GameObject soundSettingButtonObj = gameObject.SearchChild("1_SoundSettingButton");
		UI2DSprite soundSttingButtonUi2DSprite = soundSettingButtonObj.GetComponent<UI2DSprite>();
		soundSttingButtonUi2DSprite.sprite2D = tempst;

		// Reuses the same sprite object, so both buttons share one image without a second load.
		GameObject playerSettingButtonObj = gameObject.SearchChild("2_PlayerSettingButton");
		UI2DSprite playerSetttingButtonUi2DSprite = playerSettingButtonObj.GetComponent<UI2DSprite>();
		playerSetttingButtonUi2DSprite.sprite2D = tempst;
	}
}
