/*
 * Switches which scene object is on screen under the main root. Hiding moves a scene object to x =
 * 2, and showing moves it back to the origin, either at once or after an iTween slide of its
 * UIRoot child. ChangeView is the common path: it turns the footer menu off, finalizes and hides
 * the old scene, picks full-display or header/footer mode for the new scene, rebinds the back and
 * option buttons to its SceneController, and initializes it before displaying it. doDisplay ends
 * every show by turning the footer back on and hiding the loading label. The class also keeps two
 * colliders and two black masks, found by name in Start, which are switched as opposing pairs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;

/// <summary>
/// メインルートのビュークラス.
/// .
/// </summary>
public class MainView : ArcMonoBehaviour {
	// UIRoot用Collider.
	private BoxCollider contentCollider;
	// 全画面UI用Collider.
	private BoxCollider fullDisplayCollider;

	// UIRoot用マスク.
	private UI2DSprite contentBlackMaskSprite;
	// 全画面UI用マスク.
	private UI2DSprite fullDisplayBlackMaskSprite;

    /// <summary>
    /// Cleared at the start of ShowScene and set true once display has been started, so GetIsMove
    /// reports whether the latest show has got past its waits.
    /// </summary>
    private bool isMove = false;

	/// <summary>
	/// When true, DisableAllCollider leaves the full-display collider enabled, but it still
	/// disables the content collider.
	/// </summary>
	public bool IsForceColliderOn = false;

	// Use this for initialization
	void Start ()
	{
			// Each child is looked up by name, and a missing child leaves its field null; the
			// pair-switching methods check both fields of a pair before touching either one.
			GameObject objContentCollider = gameObject.SearchChild("ContentCollider");
			if (objContentCollider != null) {
				contentCollider = objContentCollider.GetComponent<BoxCollider>();
			}
			GameObject objFullDisplayCollider = gameObject.SearchChild("FullDisplayCollider");
			if (objFullDisplayCollider != null) {
				fullDisplayCollider = objFullDisplayCollider.GetComponent<BoxCollider>();
			}

		GameObject objContentMask = gameObject.SearchChild("ContentMask");
		if (objContentMask != null) {
			contentBlackMaskSprite = objContentMask.GetComponent<UI2DSprite>();
		}
		GameObject objFullDisplayMask = gameObject.SearchChild("FullDisplayMask");
		if (objFullDisplayMask != null) {
			fullDisplayBlackMaskSprite = objFullDisplayMask.GetComponent<UI2DSprite>();
		}
	}

	/// <summary>
	/// Waits one frame at a time until the AssetBundleResources singleton exists, then loads the
	/// loading-text sprite and assigns it to the child's SpriteRenderer once the load coroutine has
	/// finished.
	/// </summary>
	public IEnumerator Load()
	{
		Sprite sprite = null;
		while (SingletonMonoBehaviour<AssetBundleResources>.Instance == null) {
			yield return 0;
		}
		yield return StartCoroutine (SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts",
			"_UI_Text_Loading",
			true,
			(Sprite r) =>
		{
			sprite = r;
		}));
		SpriteRenderer renderer = gameObject.SearchChild("_UI_Text_Loading").GetComponent<SpriteRenderer>();
		renderer.sprite = sprite;
	}

	/// <summary>
	/// 初期画面のViewを作る.
	/// </summary>
	/// <param name="initSceneObj">Init scene object.</param>
	public void InitView(GameObject initSceneObj)
	{
		// Only moves the object off to x = 2; unlike HideScene, it does not call FinalizeScene.
		doHide (initSceneObj);
	}

	/// <summary>
	/// 最初に出すビュー
	/// </summary>
	/// <param name="nextSceneObj">Next scene object.</param>
	public void FirstView(GameObject nextSceneObj)
	{
		// Passing null as the hide object means nothing is finalized, and the scene is shown
		// without the slide effect.
		this.ChangeView (nextSceneObj, null, false);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="reloadSceneObj">リロードのオブジェクト.</param>
	public void ReloadView(GameObject reloadSceneObj, bool isScreenChangeEffect)
	{
		// The same object is passed as both hide and show, so the scene is finalized and moved
		// off, then re-initialized and shown again, because ChangeView hides before it shows.
		this.ChangeView (reloadSceneObj, reloadSceneObj, isScreenChangeEffect);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="nextSceneObj">表示したいシーンオブジェクト.</param>
	/// <param name="hideSceneObj">非表示にしたいシーンオブジェクト.</param>
	public void ChangeView(GameObject nextSceneObj, GameObject hideSceneObj, bool isScreenChangeEffect)
	{
		// The footer menu stays off for the whole transition; doDisplay turns it back on when the
		// new scene is in place.
		if (SingletonMonoBehaviour<FooterController>.Instance != null) {
	        SingletonMonoBehaviour<FooterController>.Instance.SwitchFooterMenu(false);
		}

		if (hideSceneObj != null)
		{
			HideScene (hideSceneObj);
		}

		if (nextSceneObj != null)
		{
			ShowScene (nextSceneObj, isScreenChangeEffect);
		}
	}

	/// <summary>
	/// シーンの表示処理.
	/// </summary>
	/// <param name="showSceneObj">表示したいシーンオブジェクト.</param>
	private void ShowScene(GameObject showSceneObj, bool isScreenChangeEffect)
	{
        // Reset before any work, so GetIsMove reads false until this show reaches doDisplay or
        // starts its tween.
        this.isMove = false;
        this.setLoadIngLable(true);

		// 1.表示処理前に
		changeDisplayType (showSceneObj.name);

		SceneController nextSceneController = showSceneObj.GetComponent<SceneController> ();
		if (nextSceneController != null) {
			// 2.イベントのセットをしなおす
			SingletonMonoBehaviour<MainSceneController>.Instance.CurrentSceneName = showSceneObj.name;

			SingletonMonoBehaviour<CommonRootController>.Instance.SetBackButtonClickEvent (
				new EventDelegate.Callback (nextSceneController.OnBackButtonClick));
			SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick (
				new EventDelegate.Callback (nextSceneController.OnOptionButtonClick));
			// With no effect, doDisplay runs in the same frame and isMove is set at once; with the
			// effect, the coroutine sets isMove after its init waits.
			nextSceneController.InitializeScene();

			// 3.表示順序
			//   表示アニメーションです!もしくは直操作!

			if (isScreenChangeEffect == false)
			{
				doDisplay(showSceneObj);

                isMove = true;
			}
			else
			{
				StartCoroutine (doDisplaySlideInUIRoot(showSceneObj));
			}
		}
		else
		{
			// Without a SceneController, the scene object is not moved and the header buttons keep
			// their previous bindings.
			Debug.LogWarning(showSceneObj.name + "オブジェクトのSceneControllerがNullです!。");
		}
	}

	/// <summary>
	/// シーンの非表示処理.
	/// </summary>
	/// <param name="hideSceneObj">非表示にしたいシーンオブジェクト.</param>
	private void HideScene(GameObject hideSceneObj)
	{
		SceneController hidedSceneController = hideSceneObj.GetComponent<SceneController> ();
		if (hidedSceneController != null) {
			// FinalizeScene runs before the object is moved off screen.
			hidedSceneController.FinalizeScene();
			doHide(hideSceneObj);
		} else {
			Debug.LogWarning(hideSceneObj.name + "オブジェクトのSceneControllerがNullです!。");
		}
	}

	/// <summary>
	/// シーン表示タイプ変更シーン.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	private void changeDisplayType(string sceneName)
	{
		// The scene name must be a key of SceneDisplayTypeDictionary, or the indexer throws. Only
		// Full turns on full display; every other type, including unlisted ones, which are logged
		// first, turns on the header and footer.
		SceneNames.DisplayType displayType = SceneNames.SceneDisplayTypeDictionary [sceneName];
		switch (displayType) {
		case SceneNames.DisplayType.Full:
			SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnFullDisplay ();
			break;
		case SceneNames.DisplayType.NormalMenu:
			SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnHeaderFooter ();
			break;
		case SceneNames.DisplayType.Normal:
			SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnHeaderFooter ();
			break;
		default:
			Log4u.Log (displayType.ToString());
  			SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnHeaderFooter ();
			break;
		}
	}

	/// <summary>
	/// UIRoot位置スライド表示.
	/// </summary>
	/// <returns>The display slide in UIR root.</returns>
	/// <param name="showSceneObj">Show scene object.</param>
	private IEnumerator doDisplaySlideInUIRoot(GameObject showSceneObj)
	{
		SceneController showSceneController = showSceneObj.GetComponent<SceneController> ();
		if (showSceneController != null) {
			// Marks the scene as transitioning until doDisplay clears the flag.
			showSceneController.isTransitioning = true;
		}
		GameObject myGameRootObject = showSceneObj.SearchChild ("GameRoot");
		if (myGameRootObject != null) {
			myGameRootObject.transform.position = new Vector3 (0, 0, 0);
		}


		// 画面ごとの読み込み待ち処理設定区間
		while (showSceneController.isWaitInitEnd) {
			yield return 0;
		}
		// Some scene names also wait on the isInitEnd flag of a scene-specific component, and
		// CostumeBox, CostumeEnhance and CostumeRecycle share CostumeItemListController. Any other
		// name waits a single frame.
		if (showSceneObj.name == "StoneShop") {
			while (showSceneObj.GetComponent<StoneShopController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeBox") {
			while (showSceneObj.GetComponent<CostumeItemListController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeChange") {
			while (showSceneObj.GetComponent<CostumeChangeSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeCharacterChange") {
			while (showSceneObj.GetComponent<CostumeCharacterChangeSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeEnhance") {
			while (showSceneObj.GetComponent<CostumeItemListController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeRecycle") {
			while (showSceneObj.GetComponent<CostumeItemListController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeBook") {
			while (showSceneObj.GetComponent<CostumeBookSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "CostumeMaterialBox") {
			while (showSceneObj.GetComponent<CostumeMaterialBoxSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "GachaTypeSelection") {
			while (showSceneObj.GetComponent<GachaTypeSelectionSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "FriendList") {
			while (showSceneObj.GetComponent<FriendListSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else if (showSceneObj.name == "BGMSetting") {
			while (showSceneObj.GetComponent<BGMSettingSceneController>().isInitEnd == false) {
				yield return 0;
			}
		} else {
			yield return 0;
		}

		this.setLoadIngLable(false);

		// 新規遷移スタックにプッシュ
		if (showSceneObj != null) {
			// Registers the scene with the NavigationController, with an empty completion
			// callback.
			SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst (showSceneObj.name, ()=> {
			});
		}

		GameObject myUIRootObject = showSceneObj != null ? showSceneObj.SearchChild("UIRoot") : null;
		if (myUIRootObject == null) {
			// Without a UIRoot there is nothing to slide, so the scene is displayed at once
			// instead of staying off screen.
			Log4u.Log("UIRootがありません!| objectName:" + showSceneObj + " | \n 意図した特別な画面構成で無い限り、画面構成に問題があります。", LogErrorLevel.WARN);
			// ないと画面ロードができなくなるので、対策として。
			if (showSceneObj != null) {
				doDisplay(showSceneObj);
			}
		} else {
			// Slides UIRoot to x = 0 linearly over 0.2 seconds. On completion iTween calls
			// doDisplay by name on this object with the scene object, so doDisplay has to stay
			// public under that name and signature.
			iTween.Init (myUIRootObject);
			iTween.MoveTo(myUIRootObject, iTween.Hash(
				"x",0.0f,
				"easeType", iTween.EaseType.linear,
				"time", 0.2,
				"oncomplete", "doDisplay",
				"oncompletetarget", this.gameObject,
				"oncompleteparams", showSceneObj));
		}
		// Set as soon as the tween has started, not when it finishes.
		this.isMove = true;
	}

	/// <summary>
	/// シーンのゲームオブジェクトを改めて表示する
	/// </summary>
	/// <param name="showSceneObj">Show scene object.</param>
	public void doDisplay(GameObject showSceneObj)
	{
		// Undoes the x = 2 offset from doHide and resets the local positions of GameRoot and
		// UIRoot, so any partial slide ends at the origin.
		showSceneObj.transform.position = new Vector3 (0, 0, 0);

		GameObject myGameRootObject = showSceneObj.gameObject.SearchChild("GameRoot");
		if (myGameRootObject != null) {
			myGameRootObject.transform.localPosition = new Vector3 (0, 0, 0);
		}
		GameObject myUIRootObject = showSceneObj.SearchChild ("UIRoot");
		if (myUIRootObject != null) {
			myUIRootObject.transform.localPosition = new Vector3 (0, 0, 0);
		}

		SceneController showSceneController = showSceneObj.GetComponent<SceneController> ();
		if (showSceneController != null) {
			showSceneController.isTransitioning = false;
		}
		if (SingletonMonoBehaviour<FooterController>.Instance != null) {
			SingletonMonoBehaviour<FooterController>.Instance.SwitchFooterMenu (true);
		}

		setLoadIngLable(false);
	}

	/// <summary>
	/// ゲームオブジェクトを改めて非表示にする
	/// </summary>
	/// <param name="hideSceneObj">Hide scene object.</param>
	public void doHide(GameObject hideSceneObj)
	{
		// Hides by position only; the object stays active, and doDisplay brings it back to the
		// origin.
		hideSceneObj.transform.position = new Vector3 (2, 0, 0);
	}

	//↓↓以下ゲームで使うUIRootのバインダー管理用関数↓↓//

	/// <summary>
	/// アクティブ状態のColliderが存在しているか？
	/// </summary>
	/// <returns>The display collider.</returns>
	public bool CheckDisplayCollider()
	{
		// 与えられたColliderが存在しているか。
		bool isColliderActive = false;
		// Returns true if either collider is enabled, which needs both colliders to have been
		// found in Start.
		if (contentCollider.enabled == true) {
			isColliderActive = true;
		}
		if (fullDisplayCollider.enabled == true) {
			isColliderActive = true;
		}
		return isColliderActive;
	}

	/// <summary>
	/// UIRootのコライダーの切り替え
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> enabled.</param>
	public void ChangeContentCollider(bool enabled) {
		// Keeps the pair exclusive: ChangeContentCollider(true) turns the content collider on and
		// the full-display one off, and false does the reverse. Nothing changes unless both
		// colliders were found.
		if (fullDisplayCollider != null && contentCollider != null) {
			contentCollider.enabled = enabled;
			fullDisplayCollider.enabled = !enabled;
		}
	}

	/// <summary>
	/// 全画面UIのコライダーの切り替え
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> enabled.</param>
	public void ChangeFullDisplayCollider(bool enabled) {

		// The mirror of ChangeContentCollider: true gives full-display on and content off.
		if (fullDisplayCollider != null && contentCollider != null) {
			fullDisplayCollider.enabled = enabled;
			contentCollider.enabled = !enabled;
		}
	}

	/// <summary>
	/// UIRoot,全画面UIのコライダーをかいじょする
	/// </summary>
	public void DisableAllCollider() {
		// Turns each collider off independently, so a missing one does not stop the other from
		// being disabled.
		if (this.IsForceColliderOn == false && fullDisplayCollider != null) {
			fullDisplayCollider.enabled = false;
		}
		if (contentCollider != null) {
			contentCollider.enabled = false;
		}
	}

	/// <summary>
	/// UIRootのマスクの切り替え
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> enabled.</param>
	public void ChangeContentMask(bool enabled) {
		// Same exclusive switching as the colliders, applied to the two mask sprites and only when
		// both exist.
		if (fullDisplayBlackMaskSprite != null && contentBlackMaskSprite != null) {
			contentBlackMaskSprite.enabled = enabled;
			fullDisplayBlackMaskSprite.enabled = !enabled;
		}
	}

	/// <summary>
	/// 全画面UIのマスクの切り替え
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> enabled.</param>
	public void ChangeFullDisplayMask(bool enabled) {
		if (fullDisplayBlackMaskSprite != null && contentBlackMaskSprite != null) {
			fullDisplayBlackMaskSprite.enabled = enabled;
			contentBlackMaskSprite.enabled = !enabled;
		}
	}

	/// <summary>
	/// UIRoot,全画面UIのマスクをかいじょする
	/// </summary>
	public void DisableAllMask() {
		// Unlike DisableAllCollider, this ignores IsForceColliderOn and turns off both masks.
		if (fullDisplayBlackMaskSprite != null) {
			fullDisplayBlackMaskSprite.enabled = false;
		}
		if (contentBlackMaskSprite != null) {
			contentBlackMaskSprite.enabled = false;
		}
	}

	private void setLoadIngLable(bool isSetting) {
		// Searches for LoadingLabel by name on every call, without caching it.
		GameObject obj = this.gameObject.SearchChild ("LoadingLabel");
		obj.SetActive (isSetting);
	}

	public void SetLoadIng(bool isSetting) {
		this.setLoadIngLable (isSetting);
	}

	public bool GetIsMove() {
		return this.isMove;
	}
}
