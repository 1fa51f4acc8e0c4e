/*
 * Fills a costume material screen with sprites loaded from asset bundles, shows how many of each
 * material the user holds, and opens a detail popup for one material. Start runs InitLoad as a
 * coroutine. InitLoad awaits one LoadSprite call at a time, takes each sprite from the callback
 * through the shared local tmpSpr, puts it on a label frame or thumbnail button, and sets
 * AllPictLoadDone only at the end. The grey-out and zero helpers reset a list of buttons, and
 * ShowMaterailsQuantity then lights up each button whose count is at least one.
 * ShowMaterialDetailWindow and CloseWindow share the MaterialDetailWindow field, and both use
 * objPopUpEffect to scale the popup in or out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;

/// <summary>
/// Lookups go through SearchChild by object name, so renaming a child in the hierarchy silently
/// changes which object each line touches.
/// </summary>
public class CostumeMaterialBoxView : ArcMonoBehaviour
{
	/// <summary>
	/// These constants are passed as the isAppear argument of objPopUpEffect, so each call reads as
	/// a direction rather than a bare true or false.
	/// </summary>
	private const bool appear = true;
	private const bool disappear = false;
	/// <summary>
	/// Holds the one detail popup currently alive. ShowMaterialDetailWindow destroys any earlier
	/// window before creating a new one, and CloseWindow only animates when this is not null. After
	/// objPopUpEffect destroys the object, Unity's overloaded equality makes this field compare
	/// equal to null.
	/// </summary>
	private GameObject MaterialDetailWindow;
	/// <summary>
	/// Reads false from the start of InitLoad until every sprite has been assigned, and is set true
	/// only after the last thumbnail.
	/// </summary>
	public bool AllPictLoadDone;

	// Use this for initialization
	void Start()
	{
		// Start returns at once, and the sprites arrive over later frames as the coroutine
		// advances.
		StartCoroutine(InitLoad());
	}
	
	// 画像のロード
	public IEnumerator InitLoad()
	{
		// 全画像がビルド読み込み終わった>ことを判定する変数。
		AllPictLoadDone = false;
		// Yielding once pushes all lookups and loads to a later frame rather than running them
		// inside Start.
		yield return 0;
		
		// 一時保存先
		Sprite tmpSpr = null;

		// "Material_Label_Table"下の5つの「画像ラベルフレーム」画像の差し替え
		GameObject MaerialLabelTableObj = this.gameObject.SearchChild("MaerialLabelTable");

		// UIParts_01_Dp.AssetBundleをロード
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"UIParts",
			"Costume_Material_Frame",
		    delegate(Sprite r) { tmpSpr = r; }));			
		
		// One frame sprite is loaded once and shared by all five label frames under the label
		// table.
		MaerialLabelTableObj.SearchChild("MaterialLabelFrame01Scissors").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		MaerialLabelTableObj.SearchChild("MaterialLabelFrame02Strings").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		MaerialLabelTableObj.SearchChild("MaterialLabelFrame03MagicGems").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		MaerialLabelTableObj.SearchChild("MaterialLabelFrame04ShiningGems").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		MaerialLabelTableObj.SearchChild("MaterialLabelFrame05Souls").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		MaerialLabelTableObj.SearchChild("MaterialLabelFrame01Scissors").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// "Material_Thumbnail_Table"下の「画像ボタン」の差し替え
		GameObject MaterialThumnailTableObj = this.gameObject.SearchChild("MaterialThumnailTable");

		// 1個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_04_1",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		// Every thumbnail step below has the same shape: await LoadSprite with yield return so the
		// callback has run, then assign tmpSpr to one named button. tmpSpr is not cleared between
		// steps, so each assignment uses whatever value the latest callback left there.
		MaterialThumnailTableObj.SearchChild("MaterialButton10Scissors").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 2個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_03_1",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton20Scissors").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 3個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_04_2",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton11String").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 4個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_02_1",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton30Scissors").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 5個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_03_2",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton21String").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 6個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_04_3",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton12MagicGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 7個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_01_1",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton40Scissors").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 8個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_02_2",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton31String").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 9個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_03_3",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton22MagicGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 10個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_04_4",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton13ShiningGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 11個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_02_3",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton32MagicGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 12個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_03_4",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton23ShiningGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 13個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_04_5",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton14Soul").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 14個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_01_3",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton42MagicGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 15個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_02_4",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton33ShiningGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 16個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_03_5",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton24Soul").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 17個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_01_3",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton42MagicGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 18個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_01_4",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton43ShiningGem").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 19個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_02_5",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton34Soul").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 20個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_01_5",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		MaterialThumnailTableObj.SearchChild("MaterialButton44Soul").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 21個目
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"Material",
			"Icon_Material_01_2",
			delegate(Sprite r) { tmpSpr = r; }));			
		
		// Reaching this point means all earlier yields have finished, which is why the completion
		// flag is raised only after this assignment.
		MaterialThumnailTableObj.SearchChild("MaterialButton41String").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		
		// 画像のロードが終わったので、UIの受付を解禁。
		AllPictLoadDone = true;
	}
	
	// テキストの表示
	public void ShowTheText()
	{
		// "Material_Label_Table"下の5つの「画像ラベルフレーム」のテキスト表示
		// 各フレームの子である"MaterialLabel"というオブジェクトに文字を設定する。
		this.gameObject.SearchChild("MaterialLabelFrame01Scissors").SearchChild("MaterialLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeMaterialBox_Scissors");
		// These lookups start from this object itself rather than from the label table used in
		// InitLoad, and each writes into the frame's MaterialLabel child. The text comes from
		// CommonText by key.
		this.gameObject.SearchChild("MaterialLabelFrame02Strings").SearchChild("MaterialLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeMaterialBox_String");
		this.gameObject.SearchChild("MaterialLabelFrame03MagicGems").SearchChild("MaterialLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeMaterialBox_MagicGem");
		this.gameObject.SearchChild("MaterialLabelFrame04ShiningGems").SearchChild("MaterialLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeMaterialBox_ShiningGem");
		this.gameObject.SearchChild("MaterialLabelFrame05Souls").SearchChild("MaterialLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeMaterialBox_Soul");
	}

	// 全ての素材アイコンのグレーアウト、タッチ判定無し
	public void MakeMaterialThumbnailGrayout(List<GameObject> MaterialButtonObjList)
	{
		// Turns every listed button off for touch and tints it half grey at full alpha (0.5, 0.5,
		// 0.5, 1). ShowMaterailsQuantity later reverses both changes for held materials. An empty
		// list changes nothing.
		foreach (GameObject covMaterial in MaterialButtonObjList)
		{
			covMaterial.GetComponent<BoxCollider>().collider.enabled = false;
			covMaterial.GetComponent<UI2DSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
	}
	// 全ての素材アイコンの所持数表示を0にする
	public void MakeMaterialQuantityZero(List<GameObject> MaterialButtonObjList)
	{
		foreach (GameObject covMaterial in MaterialButtonObjList)
		{
			// A literal "0" is the default shown for every listed button. ShowMaterailsQuantity
			// overwrites it with the real count for the buttons it is given.
			covMaterial.SearchChild("MaterialQuantityLabel").GetComponent<UILabel>().text = "0";
		}
	}

	// 「1つ」の素材ボタンの所持数文字描画
	// 最初のマテリアル画面の準備のため、素材持数を表示するために一度に読んであげる。
	public void ShowMaterailsQuantity(BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterial, string materialButtonName)
	{
		// materialButtonNameのボタンの子である「MaterialQuantityLabel」の文字を書き出す
		this.gameObject.SearchChild(materialButtonName).SearchChild("MaterialQuantityLabel").GetComponent<UILabel>().text = avatarMaterial.MATERIALCNT.ToString();
		
		// 所持数が1以上なら、ボタンタッチ判定を有効にしてグレーアウトを解除
		if (avatarMaterial.MATERIALCNT >= 1)
		{
			// This branch only ever enables a button and never disables one, so buttons with a
			// zero count keep the state set by the grey-out helper. For example, MATERIALCNT 3
			// shows "3", turns the collider on and sets the colour to white. MATERIALCNT 0 shows
			// "0" and leaves the grey, untouchable state as it was.
			this.gameObject.SearchChild(materialButtonName).GetComponent<BoxCollider>().collider.enabled = true;
			// Full white with alpha 1 undoes the 0.5 grey tint applied by
			// MakeMaterialThumbnailGrayout.
			this.gameObject.SearchChild(materialButtonName).GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
	}
	
	// 「素材情報のウインドウ」の表示
	public IEnumerator ShowMaterialDetailWindow(BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterial)
	{
		// 一時保存先
		Sprite tmpSpr = null;
		// 親オブジェクト候補
		GameObject parentobject = this.gameObject.SearchChild("Table");

		// 既にウインドウがあれば破棄する
		if (MaterialDetailWindow != null)
			Destroy(MaterialDetailWindow);
		
		// オブジェクト生成の基礎部
		MaterialDetailWindow = (GameObject)Instantiate(Resources.Load("Costume/Prefabs/Hierarchy/MaterialdetailWindow"));
		// 名前
		MaterialDetailWindow.name = "MaterialDetailWindow";
		// 大きさを0にして、アニメーションで大きくしていく
		MaterialDetailWindow.transform.localScale = Vector3.zero;
		// 親に収める
		MaterialDetailWindow.transform.parent = this.gameObject.SearchChild("ScrollView").transform;
		// ポジション
		MaterialDetailWindow.transform.localPosition = new Vector3(0f, -70f, 0f);
		
		// 素材名の表示
		MaterialDetailWindow.SearchChild("MaterialNameLabel").GetComponent<UILabel>().text = avatarMaterial.MATERIALNAME;
		
		// 素材詳細の表示
		MaterialDetailWindow.SearchChild("MaterialDescriptionLabel").GetComponent<UILabel>().text = avatarMaterial.DESCRIPTION;
		
		// OKボタンの表示
		MaterialDetailWindow.SearchChild("ButtonConfirmLabel").GetComponent<UILabel>().text = CommonText.Get("OK");
		
		// 素材アイコン
		// ロードUI2DSprite
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			avatarMaterial.ASSETPATH,
			avatarMaterial.ASSETNAME,
			delegate(Sprite r) { tmpSpr = r; }));			
		// tmpSprをUI2DSprite.sprite2Dに受け渡す
		MaterialDetailWindow.SearchChild("MaterialThumbnail").GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		
		// もう片方使う前に初期化しておく
		tmpSpr = null;
		
		// ウインドウ画像
		// ロードUI2DSprite
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"UIParts",
			"_UI_Dialog_L_Background",
			delegate(Sprite r) { tmpSpr = r; }));			
		// tmpSprをUI2DSprite.sprite2Dに受け渡す
		MaterialDetailWindow.GetComponent<UI2DSprite>().sprite2D = tmpSpr;
		
		// もう片方使う前に初期化しておく
		tmpSpr = null;

		// OKボタン
		// ロードUI2DSprite
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
			"UIParts",
			"_UI_Dialog_Button_OK",
			delegate(Sprite r) { tmpSpr = r; }));			
		// tmpSprをUI2DSprite.sprite2Dに受け渡す
		MaterialDetailWindow.SearchChild("ButtonConfirm").GetComponent<UI2DSprite>().sprite2D = tmpSpr;

		// 出現アニメーション
		StartCoroutine(objPopUpEffect(MaterialDetailWindow, 1f, 0.35f, appear));
	}

	// 「素材情報のウインドウ」を閉じる
	public void CloseWindow()
	{
		// ウインドウがある時だけ退場アニメーション
		if (MaterialDetailWindow != null)
		    StartCoroutine(objPopUpEffect(MaterialDetailWindow, 0f, 0.2f, disappear));
	}

	// 「素材情報のウインドウ」のアニメーション
	private IEnumerator objPopUpEffect(GameObject gameObj, float howBig, float effectiveTime, bool isAppear)
	{
		// 出現アニメーション
		if (isAppear)
		{
			// When appearing, the popup starts at zero scale and iTween grows x and y to howBig
			// with easeInOutBack. ShowMaterialDetailWindow passes 1 and 0.35 seconds, and this
			// coroutine waits that same time. After the wait the scale is set exactly to (howBig,
			// howBig, 1) so the window ends at the target size.
			iTween.ScaleTo(gameObj, iTween.Hash(
				"x", howBig,
				"y", howBig,
				"time", effectiveTime,
				"easetype", iTween.EaseType.easeInOutBack));

			// 終了待ち
			yield return new WaitForSeconds(effectiveTime);

			// 誤差調整
			gameObj.transform.localScale = new Vector3(howBig, howBig, 1f);
		}

		// 退場アニメーション
		else
		{
			// When disappearing, CloseWindow passes 0 and 0.2 seconds: the popup shrinks to
			// nothing, the coroutine waits out the tween, and then the object is destroyed.
			// Destroying it is what lets the null check in CloseWindow and
			// ShowMaterialDetailWindow treat the window as gone.
			iTween.ScaleTo(gameObj, iTween.Hash(
				"x", howBig, // 0f
				"y", howBig, // 0f
				"time", effectiveTime));

			// 終了待ち
			yield return new WaitForSeconds(effectiveTime);

			// 退場したらオブジェクトを消す。
			Destroy(gameObj);
		}
	}

}
