/*
 * Shows the user's costume materials as a grid. Each thumbnail is greyed out with a count of zero,
 * and only the materials the user owns are restored with their quantities. Start runs the InitLoad
 * coroutine, which fetches the local user id and the owned material list. It sets isInitEnd only
 * after the view reports that every picture has loaded. Tapping a material opens a detail window
 * whose confirm button refreshes the quantities and closes it. The back button returns to the
 * costume menu.
 */
using UnityEngine;
using System.Collections;
using BrireFen.Dialog;
using BrireFen.WebApi;
using System.Collections.Generic;

/// <summary>
/// ScreenType.CostumeMaterialBox に対応したクラスです。
/// </summary>
public class CostumeMaterialBoxSceneController : SceneController {
	/// <summary>
	/// Stays false while InitLoad is running and becomes true only after every thumbnail picture
	/// has loaded.
	/// </summary>
	public bool isInitEnd;
	private int userId;
	private CostumeMaterialModel _costumeMaterialModel;
	public CostumeMaterialBoxView costumeMaterialBoxViewInstance;
	private UserModel uModel = null;
	private bool isBackButton;

	/// <summary>
	/// 初期化
	/// </summary>
    void Start() {
        StartCoroutine(InitLoad());
    }

	/// <summary>
	/// Waits one frame before doing anything, so that work set up in the same frame as Start can
	/// finish before the model and view are used.
	/// </summary>
	private IEnumerator InitLoad() {

        yield return 0;
        isInitEnd = false;

        _costumeMaterialModel = new CostumeMaterialModel();

        uModel = new UserModel();

		BrireFen.WebApi.U_STATUS userStatus = uModel.GetLocalUserStatus();
		// userId is set only here, so InitializeScene and the click handlers use whatever id
		// InitLoad has stored by the time they run.
		userId = userStatus.USERID;

        costumeMaterialBoxViewInstance.ShowTheText();

        List<GameObject> MaterialButtonObjList = _costumeMaterialModel.GetMaterialButtonObjList();

        //最初に全マテリアルのサムネイル画像を,灰色化しておく｡
        costumeMaterialBoxViewInstance.MakeMaterialThumbnailGrayout(MaterialButtonObjList);

        //次に全マテリアルの所持数表示を０vにしておく｡
        costumeMaterialBoxViewInstance.MakeMaterialQuantityZero(MaterialButtonObjList);

        //マテリアル所持数だけ、ThumbnailButtonの画像を書き戻し、個数表示をする
        List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> avatarMaterialList = _costumeMaterialModel.GetYourAvatarMaterials(userId);

        foreach (BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterial in avatarMaterialList) {

		    // The returned name identifies the grid button that belongs to this material, and the
		    // view uses it to find the thumbnail to restore.
		    string materialButtonName = _costumeMaterialModel.SetMaterialButtonsName(avatarMaterial);

            costumeMaterialBoxViewInstance.ShowMaterailsQuantity(avatarMaterial, materialButtonName);
            // Yields after each material, so a user who owns 30 materials has the grid updated
            // over 30 frames.
            yield return 0;
		}

        // Polls once per frame until the view flags that every picture has loaded; isInitEnd stays
        // false until then.
        while (true) {
            if (costumeMaterialBoxViewInstance.AllPictLoadDone) {
                break;
            }
            yield return 0;
        }
		isInitEnd = true;
	}

    /// <summary>
    /// Closes the detail window whenever the object is enabled or disabled, so a window left open
    /// never carries over into the next visit.
    /// </summary>
    void OnEnable()
    {
        costumeMaterialBoxViewInstance.CloseWindow();
    }

    void OnDisable()
    {
        costumeMaterialBoxViewInstance.CloseWindow();
    }

	/// <summary>
	/// 初期化
	/// </summary>
	public override void InitializeScene() {
        Log4u.Log ("@@@@__================ START CostumeMaterialBoxSceneController ================");
        // InitializeScene can run before the InitLoad coroutine has created the model, so the
        // model is created here if it is still missing.
        if (_costumeMaterialModel == null) {
            _costumeMaterialModel = new CostumeMaterialModel();
        }
        List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> kari = _costumeMaterialModel.GetYourAvatarMaterials(userId);

		isBackButton = false;

		// 戻るボタンを出す
		CommonRootView.Instance.TurnOnNavigationBackButton();
	}

	//---------ボタンをおしたメソッド群---------

	//------ Materialボタンが押されたら
	public void OnClickMaterialButton() {

        // Greys out every thumbnail before the detail window opens.
        List<GameObject> MaterialButtonObjList = _costumeMaterialModel.GetMaterialButtonObjList();

        //一旦、すべてのマテリアルを,灰色化しておく
        costumeMaterialBoxViewInstance.MakeMaterialThumbnailGrayout(MaterialButtonObjList);

        // UIButton.current is the button that raised this click, and its object name is used to
        // look up the matching material record.
        BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterialRecord = _costumeMaterialModel.RetAvatarMaterialRecordByObjName(UIButton.current.name);

        StartCoroutine(costumeMaterialBoxViewInstance.ShowMaterialDetailWindow(avatarMaterialRecord));


        // Looks up the confirm button inside the newly shown detail window and adds
        // OnClickOkButton to its click handlers, so confirming re-reads the counts.
        ButtonScaleComponent btnCmp = GameObjectExtensions.SearchChild(GameObject.Find("MaterialDetailWindow"), "ButtonConfirm").GetComponent<ButtonScaleComponent>();
        EventDelegate.Add(btnCmp.onClick, OnClickOkButton);
	}

    public void OnClickOkButton() {

        // Reads the owned materials again and redraws each quantity, because the thumbnails were
        // greyed out when the window opened.
        List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> avatarMaterialList = _costumeMaterialModel.GetYourAvatarMaterials(userId);

        foreach (BrireFen.WebApi.L_USER_AVATAR_MATERIAL avatarMaterial in avatarMaterialList) {
            string materialButtonName = _costumeMaterialModel.SetMaterialButtonsName(avatarMaterial);

            costumeMaterialBoxViewInstance.ShowMaterailsQuantity(avatarMaterial, materialButtonName);
        }
        costumeMaterialBoxViewInstance.CloseWindow();
    }

	/// <summary>
	/// 戻るボタンが押された SceneControllerから特化
	/// </summary>
	public override void OnBackButtonClick() {
		// isBackButton blocks repeated presses and is cleared again only when ChangeScene reports
		// failure, which allows another try.
		if (!isBackButton) {
			isBackButton = true;
			if (!MainSceneController.Instance.ChangeScene(SceneNames.CostumeMenu)) {
				isBackButton = false;
			}
		}
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	public override void FinalizeScene() {
		Log4u.CheckRapTime ("SceneController#FinalizeScene()");
		// Destroys the detail window if it exists under this object; if it is not found, nothing
		// happens.
		GameObject collucidationDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "MaterialdetailWindow");
		if (collucidationDialogCluster != null) {
			GameObject.Destroy (collucidationDialogCluster);
			collucidationDialogCluster = null;
		}
	}
}
