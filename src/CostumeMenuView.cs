/*
 * Skins the seven costume menu buttons under this object with one shared button sprite and
 * localized labels, and lets other code switch the character-change button on or off. Start runs
 * InitLoad, which waits a frame and awaits a single LoadSprite call. It then assigns the resulting
 * sprite and a CommonText label to each numbered button child in turn.
 */
using System.Collections;
using UnityEngine;
using BrireFen.AssetBundleSystem;

public class CostumeMenuView : ArcMonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Start returns immediately, and the buttons are skinned once the coroutine finishes its
		// load.
		StartCoroutine(InitLoad());
	}

	private IEnumerator InitLoad()
	{
		// Yielding once delays the lookups and the load to a later frame.
		yield return 0;

		// 一時保存先
		Sprite tempst = null;

		// "CostumeChange"の「テクスチャ」の差し替え
		// "CostumeChange"の「ラベル」の文字の差し替え
		tempst = null;
		
		// Only this one load runs, and all seven buttons below reuse tempst once the callback has
		// set it.
		yield return StartCoroutine(
			AssetBundleResources.Instance.LoadSprite(
			"UIParts",
			"_UI_Button_Menu",
			delegate(Sprite r) { tempst = r; }));
		
		this.gameObject.SearchChild("1_CostumeChange").GetComponent<UI2DSprite>().sprite2D = tempst;
		// Each button's text goes into its child named Label1, keyed through CommonText.
		this.gameObject.SearchChild("1_CostumeChange").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_Change");
		
		// 2_"CostumeCharacterChange"の「テクスチャ」の差し替え
		this.gameObject.SearchChild("2_CostumeCharacterChange").GetComponent<UI2DSprite>().sprite2D = tempst;
		// "CostumeCharacterChange"の「ラベル」の文字の差し替え
		this.gameObject.SearchChild("2_CostumeCharacterChange").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_CharacterChange");

		// 3_"CostumeEnhance"の「テクスチャ」の差し替え
		this.gameObject.SearchChild("3_CostumeEnhance").GetComponent<UI2DSprite>().sprite2D = tempst;
		// "CostumeEnhance"の「ラベル」の文字の差し替え
		this.gameObject.SearchChild("3_CostumeEnhance").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_Enhance");
		
		// 4_"CostumeBook"の「テクスチャ」の差し替え
		this.gameObject.SearchChild("4_CostumeBook").GetComponent<UI2DSprite>().sprite2D = tempst;
		// "CostumeBook"の「ラベル」の文字の差し替え
		this.gameObject.SearchChild("4_CostumeBook").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_Book");
		
		// 5_"CostumeRecycle"の「テクスチャ」の差し替え
		this.gameObject.SearchChild("5_CostumeRecycle").GetComponent<UI2DSprite>().sprite2D = tempst;
		// "CostumeRecycle"の「ラベル」の文字の差し替え
		this.gameObject.SearchChild("5_CostumeRecycle").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_Recycle");
		
		// 6_"CostumeBox"の「テクスチャ」の差し替え
		this.gameObject.SearchChild("6_CostumeBox").GetComponent<UI2DSprite>().sprite2D = tempst;
		// "Costume_Box"の「ラベル」の文字の差し替え
		this.gameObject.SearchChild("6_CostumeBox").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_Box");
		
		// 7_"CostumeMaterialBox"の「テクスチャ」の差し替え
		this.gameObject.SearchChild("7_CostumeMaterialBox").GetComponent<UI2DSprite>().sprite2D = tempst;
		// "CostumeMaterialBox"の「ラベル」の文字の差し替え
		this.gameObject.SearchChild("7_CostumeMaterialBox").SearchChild("Label1").GetComponent<UILabel>().text = CommonText.Get("Costume_MaterialBox");
	}

	public void isActiveChangeCharacter(bool isActive)
	{
		GameObject obj = this.gameObject.SearchChild("2_CostumeCharacterChange");

		// Toggling the BoxCollider decides whether the button takes touches. When disabled, it is
		// also tinted with the disabledColor from its ButtonScaleComponent. Enabling only turns
		// the collider back on and leaves the current colour as it is.
		obj.GetComponent<BoxCollider>().enabled = isActive;
		if(!isActive)
		{
			obj.GetComponent<UI2DSprite>().color = obj.GetComponent<ButtonScaleComponent>().disabledColor;
		}
	}

}
