/*
 * Builds a Unity screen that shows the user's avatar materials as a grid of thumbnail buttons with
 * counts. Start restyles the navigation bar from the "uiparts" bundle and then calls
 * GetAssetBundleMaterial. That method runs Init at once if the "material" bundle is loaded, or
 * downloads it first and runs Init from the callback. Init fills the labels and icons, grays out
 * and zeroes every button, and then re-enables the buttons for materials the user holds at least
 * one of. The box is destroyed by the back button or a footer tap, and the isDestroy flag stops
 * late callbacks from touching it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour on the box root. It expects an MC_AvatarMaterial on the same object, a parent
/// Home, and a scene object named "Footer".
/// </summary>
public class AvatarMaterialBox : MonoBehaviour {

    // 素材詳細ウインドウ
    private GameObject MaterialDetailWindow;

    // 素材ラベルテーブル
    private GameObject MaerialLabelTableObj;

    // コスチューム素材定義クラス
    private MC_AvatarMaterial _costumeMaterial;

    /// <summary>
    /// Parent Home, found in Start. OnBackButtonClick uses it to switch pages, and OnDestroy uses
    /// it to turn the menu button back on.
    /// </summary>
    private Home cHome;
    /// <summary>
    /// Found by scene name in Start, so an object named "Footer" with a Footer component must exist
    /// when the box starts.
    /// </summary>
    private Footer cFooter;

    /// <summary>
    /// Taken from the first U_STATUS row in Init. It is passed to GetYourAvatarMaterials both there
    /// and in OnClickOkButton.
    /// </summary>
    private int userId;

    private Boolean isInitEnd;
    /// <summary>
    /// Guards OnBackButtonClick against a second click before the queued Destroy takes effect at
    /// the end of the frame. Init clears it.
    /// </summary>
    private Boolean isBackButton;
    /// <summary>
    /// Set only in OnDestroy. OnEndTap and the bundle download callback read it so they do nothing
    /// once the box is gone.
    /// </summary>
    private Boolean isDestroy;   // Destroyで通らない処理をしたくないフラグ
    private Boolean isShow;  // ローディングが一通り終わるまでダイアログ出さない

    private const Boolean appear = true;
    private const Boolean disappear = false;

    void Start() {

        // Cleared before the footer handler and the download are set up, so both see a live box.
        isDestroy = false;

        cHome = this.GetComponentInParent<Home>();
        // If no object named "Footer" exists, Find returns null and GetComponent throws, and Start
        // stops before the download is requested.
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        // Plain assignment replaces whatever handler the footer held, so only this box reacts to
        // the footer's end tap while it lives.
        cFooter.onEndTap = OnEndTap;

        // ヘッダーの背景、戻るボタン画像を定義しなおす

        GameObject navigationBarObj = this.gameObject.transform.Find("NavigationBar").gameObject;
        // The "uiparts" bundle is used without a load check or a null check, so it must already be
        // loaded when the box starts.
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sprite = null;

        // ヘッダーの背景
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        // When the sprite is missing, the prefab's own header image stays. The two buttons below
        // follow the same rule.
        if (sprite != null) navigationBarObj.GetComponent<Image>().sprite = sprite;

        // 戻るボタン
        GameObject BackButtonObj = navigationBarObj.transform.Find("BackButton").gameObject;

        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (sprite != null) BackButtonObj.GetComponent<Image>().sprite = sprite;

        // オプション
        GameObject optionButtonObj = navigationBarObj.transform.Find("OptionButton").gameObject;

        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (sprite != null) optionButtonObj.GetComponent<Image>().sprite = sprite;

        // Init needs the "material" bundle for its thumbnails, so it runs through this method
        // rather than directly from Start.
        this.GetAssetBundleMaterial();
    }

    /// <summary>
    /// Runs on every destroy path: back button, footer tap or scene unload.
    /// </summary>
    void OnDestroy()
    {
        isDestroy = true;
        // Turns Home's menu button back on whichever path destroyed the box.
        cHome.setEnableMenuBtn(true);
    }

    /// <summary>
    /// 初期化
    /// アバター素材キットテーブルを検索
    /// - ユーザIDがAさんなら、Aさんの持っているアバター素材ばんじゅうテーブルのデータを
    /// - ばんじゅうテーブルの値に応じて表示するものを切り替える
    /// </summary>
    public void Init()
    {
        // Reset so that a repeated Init allows the back button again.
        isBackButton = false;
        isInitEnd = false;

        // コアの処理を持つコスチューム素材クラスを取得
        _costumeMaterial = this.GetComponent<MC_AvatarMaterial>();
        // 素材ラベルテーブルを取得

        MaerialLabelTableObj = GameObject.Find("MaerialLabelTable");


        // A null condition passes no filter. Index 0 throws if no status row is stored, and Init
        // then stops before any button is set up.
        List<U_STATUS> uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
        userId = uStatus[0].USER_ID;

        // テキスト初期化
        Transform materialText;

        // Each label frame must have a child named "MaterialText"; a missing child makes the
        // chained Find return null and throw.
        materialText = MaerialLabelTableObj.transform.Find("MaterialLabelFrame01Scissors").transform.Find("MaterialText");
        materialText.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeMaterialBox_Scissors");

        materialText = MaerialLabelTableObj.transform.Find("MaterialLabelFrame02Strings").transform.Find("MaterialText");
        materialText.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeMaterialBox_String");

        materialText = MaerialLabelTableObj.transform.Find("MaterialLabelFrame03MagicGems").transform.Find("MaterialText");
        materialText.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeMaterialBox_MagicGem");

        materialText = MaerialLabelTableObj.transform.Find("MaterialLabelFrame04ShiningGems").transform.Find("MaterialText");
        materialText.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeMaterialBox_ShiningGem");

        materialText = MaerialLabelTableObj.transform.Find("MaterialLabelFrame05Souls").transform.Find("MaterialText");
        materialText.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeMaterialBox_Soul");

        // 素材ラベル初期化

        AssetBundle asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sp = null;

        // One frame sprite is loaded once and shared by all five label frames below.
        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Material_Frame"));

        MaerialLabelTableObj.transform.Find("MaterialLabelFrame01Scissors").GetComponent<Image>().sprite = sp;
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame02Strings").GetComponent<Image>().sprite = sp;
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame03MagicGems").GetComponent<Image>().sprite = sp;
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame04ShiningGems").GetComponent<Image>().sprite = sp;
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame05Souls").GetComponent<Image>().sprite = sp;

        MaerialLabelTableObj.transform.Find("MaterialLabelFrame01Scissors").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame02Strings").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame03MagicGems").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame04ShiningGems").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        MaerialLabelTableObj.transform.Find("MaterialLabelFrame05Souls").GetComponent<Image>().color = new Color(255, 255, 255, 255);

        // コスチューム素材サムネイルテーブルを取得
        GameObject costumeMaterialThumbnailTableObj = this.gameObject.transform.Find("MaterialThumnailTable").gameObject;

        // 画像初期化する
        asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("material");

        // The button's tens digit picks the icon group in reverse, and its ones digit plus one
        // picks the item. For example, MaterialButton1x uses Icon_Material_04_(x+1), and
        // MaterialButton22MagicGem uses Icon_Material_03_3.
        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_04_1"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton10Scissors").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_04_2"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton11String").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_04_3"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton12MagicGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_04_4"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton13ShiningGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_04_5"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton14Soul").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_03_1"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton20Scissors").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_02_1"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton30Scissors").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_03_2"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton21String").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_03_3"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton22MagicGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_03_4"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton23ShiningGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_03_5"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton24Soul").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_02_2"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton31String").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_02_3"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton32MagicGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_02_4"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton33ShiningGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_02_5"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton34Soul").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_01_1"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton40Scissors").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_01_2"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton41String").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_01_3"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton42MagicGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_01_4"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton43ShiningGem").GetComponent<Image>().sprite = sp;

        sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "Icon_Material_01_5"));
        costumeMaterialThumbnailTableObj.transform.Find("MaterialButton44Soul").GetComponent<Image>().sprite = sp;

        // ユーザーIDのAさんが持っている素材のみ選択可能にする
        if (_costumeMaterial != null)
        {
            // すべてのボタンをグレイアウト
            List<GameObject> MaterialButtonObjList = _costumeMaterial.GetMaterialButtonObjList();
            // Every button is first disabled and set to gray, and the next line sets its count to
            // "0". Materials with no user record keep this state, and the loop below only
            // brightens the owned ones.
            this.MakeMaterialThumbnailGrayout(MaterialButtonObjList);
            this.MakeMaterialQuantityZero(MaterialButtonObjList);

            // 持っているアバター素材の取得
            List<L_USER_AVATAR_MATERIAL> AvatarMaterials = _costumeMaterial.GetYourAvatarMaterials(userId);

            // Each record is mapped to a scene button name by MC_AvatarMaterial.
            // ShowMaterailsQuantity then looks that name up across the whole scene.
            foreach (L_USER_AVATAR_MATERIAL avatarMaterial in AvatarMaterials)
            {
                // アバター素材識別コードとビューのボタン名を紐づけ
                string ObjName = _costumeMaterial.SetMaterialButtonsName(avatarMaterial);
                // 素材数を表示
                this.ShowMaterailsQuantity(avatarMaterial, ObjName);
            }
        }

        isInitEnd = true;    // 初回表示後ダイアログ出せるように
    }

    /// <summary>
    /// Destoryで通る処理
    /// </summary>
    /// <param name="menuname"></param>
    void OnEndTap(string menuname)
    {
        // The footer can still fire after Destroy has run on this box, so the flag prevents a
        // second Destroy call.
        if (isDestroy) return;

        Destroy(this.gameObject);
    }

    /// <summary>
    /// 製作でどの素材を使うか選ぶボタンを押下した時
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickMaterialButton(GameObject obj)
    {

        // 素材詳細ウィンドウを表示

        if (_costumeMaterial != null)
        {
            // 押下したボタン名からL_USER_AVATAR_MATERIALレコードを受け取る
            L_USER_AVATAR_MATERIAL avatarMaterial = _costumeMaterial.RetAvatarMaterialRecordByObjName(obj.name);
            // The record comes back from the tapped button's object name, so button names must
            // match the ones MC_AvatarMaterial uses.
            this.ShowMaterialDetailWindow(avatarMaterial);
        }
    }

    /// <summary>
    /// 素材詳細ダイアログのOKボタンを押下した時
    /// </summary>
    public void OnClickOkButton()
    {
        // Unlike Init, this does not gray out or zero the buttons first. It re-reads the user's
        // records, rewrites each one's count and enables those with at least one.
        if (_costumeMaterial != null)
        {
            // 持っているアバター素材の取得
            List<L_USER_AVATAR_MATERIAL> AvatarMaterials = _costumeMaterial.GetYourAvatarMaterials(userId);

            foreach (L_USER_AVATAR_MATERIAL avatarMaterial in AvatarMaterials)
            {
                // アバター素材識別コードとビューのボタン名を紐づけ
                string ObjName = _costumeMaterial.SetMaterialButtonsName(avatarMaterial);
                // 素材数を表示
                this.ShowMaterailsQuantity(avatarMaterial, ObjName);
            }
        }
    }

    // 戻るボタンクリック
    public void OnBackButtonClick() {

        // The first click sets the flag, and later clicks in the same frame are ignored.
        if (!isBackButton) {
            isBackButton = true;

            // The page changes before the box is destroyed. OnDestroy then re-enables the menu
            // button once Unity actually removes the object.
            cHome.changePage(Home.E_PAGE.AVATAR_MENU);

            // ここでBoxを消します
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 素材サムネイルボタンをグレイアウトする
    /// </summary>
    public void MakeMaterialThumbnailGrayout(List<GameObject> MaterialButtonObjList)
    {
        // Gray means half brightness at full alpha, and interactable is false so taps on an
        // unowned material open nothing.
        foreach (GameObject materialButtonObj in MaterialButtonObjList)
        {
            // ボタンを押せないようにする
            materialButtonObj.GetComponent<Button>().interactable = false;
            // ボタン画像をグレイアウトする
            materialButtonObj.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }

    /// <summary>
    /// 持っている素材の数量を0にする
    /// </summary>
    public void MakeMaterialQuantityZero(List<GameObject> MaterialButtonObjList)
    {
        foreach (GameObject materialButtonObj in MaterialButtonObjList)
        {
            // Each button in the list must have a child named "MaterialQuantityText".
            materialButtonObj.transform.Find("MaterialQuantityText").GetComponent<Text>().text = "0";
        }
    }

    /// <summary>
    /// 持っている素材の数量を表示し、0じゃない素材はボタンをアクティブにする
    /// </summary>
    /// <param name="avatarMaterial"></param>
    /// <param name="materialButtonName"></param>
    public void ShowMaterailsQuantity(L_USER_AVATAR_MATERIAL avatarMaterial, string materialButtonName)
    {
        // GameObject.Find searches active objects scene-wide by name, so the button name must be
        // unique and the button must be active. The same lookup is repeated for the Button and the
        // Image below.
        GameObject.Find(materialButtonName).transform.Find("MaterialQuantityText").GetComponent<Text>().text
            = avatarMaterial.MATERIAL_CNT.ToString();

        // 持っている素材が0個なら何もしない（デフォルトがグレイアウトなので）
        if (avatarMaterial.MATERIAL_CNT >= 1)
        {
            // ボタンを押せるように
            GameObject.Find(materialButtonName).GetComponent<Button>().interactable = true;
            // ボタンをグレイアウトから元の色に戻す
            GameObject.Find(materialButtonName).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }


    /// <summary>
    /// 素材詳細ウィンドウを表示
    /// </summary>
    public void ShowMaterialDetailWindow(L_USER_AVATAR_MATERIAL avatarMaterial)
    {
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sprite = null;

        // 素材詳細ウィンドウを表示
        MC_WindowMng windowMngCom = Singleton<MC_WindowMng>.getInstance;
        // CHANGE mode with an empty parameter dictionary loads the detail window prefab. The Find
        // just below depends on an active object named exactly "Win_MaterialDetailWindow" existing
        // right after this call returns.
        windowMngCom.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_MaterialDetailWindow", "Graphics/Common/Prefab/", new Dictionary<string, string>());

        // 素材詳細ウィンドウのオブジェクトを検索する
        MaterialDetailWindow = GameObject.Find("Win_MaterialDetailWindow");

        // 素材名
        MaterialDetailWindow.transform.Find("MaterialNameText").GetComponent<Text>().text = avatarMaterial.MATERIAL_NAME;
        // 素材説明
        MaterialDetailWindow.transform.Find("MaterialDescriptionText").GetComponent<Text>().text = avatarMaterial.DESCRIPTION;
        // OKボタンに文言を設定
        MaterialDetailWindow.transform.Find("ButtonConfirm")
            .transform.Find("ButtonConfirmText").GetComponent<Text>().text
            = Singleton<MC_CommonText>.getInstance.Get("OK");

        // 素材詳細サムネイル
        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(avatarMaterial.ASSET_PATH.ToLower());
        // The record supplies both parts of the lookup: ASSET_PATH, lower-cased, is the bundle
        // key, and ASSET_NAME gets ".png" added, so ASSET_NAME "Foo" becomes "Foo.png". The bundle
        // must already be loaded, because getAssetBundle's result is used without a check.
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", avatarMaterial.ASSET_NAME));
        MaterialDetailWindow.transform.Find("MaterialThumbnail").GetComponent<Image>().sprite = sprite;
    }

    // 必用なアセットバンドル取得
    public void GetAssetBundleMaterial()
    {
        // If the bundle is already loaded, Init runs in this same frame. Otherwise Init waits for
        // the download callback.
        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("material"))
        {
            // The download is registered under a fixed key, so only one request of this kind is
            // expected at a time. Its callback ignores both arguments and runs Init unless the box is gone.
            GetAssetBundleAPI api = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2["material"], _onGetAssetBundleMaterial);
            // The API object is registered first and then requested by the same key.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_Material", api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_Material");
        }
        else
        {
            Init();
        }
    }
    /// <summary>
    /// This is the completion callback passed to GetAssetBundleAPI. When the bundle was not loaded
    /// at Start, it is the only path to Init.
    /// </summary>
    void _onGetAssetBundleMaterial(string sKey, AssetBundle assetBundle)
    {
        if (isDestroy) return;
        Init();
    }
}
