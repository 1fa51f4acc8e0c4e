/*
 * Hosts the transfer screens as prefabs inside one Unity scene and switches among them. Start
 * opens the local database, then initializeScreen instantiates each prefab into myScenes, keyed by
 * prefab name. It shows the "Transfer" screen and jumps to "TransferLoad" when transfer rows exist
 * locally or a forced sync is pending. All public ChangeScene and ReloadScene overloads funnel
 * into changeScene. That method either hands an Independence-type name to FadeSceneLoad as a
 * whole-scene load, or asks TransferMainViewInstance to show, reload or swap the stored screen
 * objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;

/// <summary>
/// メインシーンコントローラー
/// </summary>
public class TransferMainSceneController : SingletonMonoBehaviour<TransferMainSceneController>
{
    /// <summary>
    /// 読み込むシーンプレハブのリスト
    /// </summary>
    public List<GameObject> LoadScenePrefabList;

    /// <summary>
    /// メインビュー
    /// </summary>
    public TransferMainView TransferMainViewInstance;

    /// <summary>
    /// 作成したシーンを格納する辞書
    /// </summary>
    private Dictionary<string, GameObject> myScenes = new Dictionary<string, GameObject>();

    /// <summary>
    /// 起動時シーン名
    /// </summary>
    private string firstSceneName = "Transfer";

    /// <summary>
    /// 現在のシーン名
    /// </summary>
    public string CurrentSceneName { get; set; }

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        // Registers this object as the singleton instance so that later Instance lookups resolve
        // to it.
        SetInstance(this);
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        // The database is initialized first because initializeScreen reads U_TRANSFER rows through
        // TransferModel.
        LocalDataController.InitDB();
        initializeScreen();
    }

    /// <summary>
    ///  シーンを変更します　eff：true　遷移エフェクト出す　false　無し
    /// </summary>
    /// <param name="nextSceneName">変更先のシーン名</param>
    public void ChangeScene(string nextSceneName)
    {
        // Passes CurrentSceneName as the screen to hide, and the transition effect defaults to on.
        changeScene(nextSceneName, CurrentSceneName, false, false, true);
    }

    /// <summary>
    /// シーンを変更します
    /// </summary>
    /// <param name="nextSceneName">変更先のシーン名</param>
    /// <param name="isScreenChangeEffect">エフェクトを出すならtrue</param>
    public void ChangeScene(string nextSceneName, bool isScreenChangeEffect)
    {
        changeScene(nextSceneName, CurrentSceneName, false, false, isScreenChangeEffect);
    }

    /// <summary>
    ///  シーンをRelоadします　eff：true　遷移エフェクト出す　false　無し
    /// </summary>
    /// <param name="nextSceneName">変更先のシーン名</param>
    public void ReloadScene(string reloadSceneName)
    {
        // No hide name is passed, so the transitioning check in changeScene is skipped and the
        // named screen itself is reloaded.
        changeScene(reloadSceneName, null, false, true, true);
    }

    /// <summary>
    /// シーンをReloadします
    /// </summary>
    /// <param name="nextSceneName">変更先のシーン名</param>
    /// <param name="isScreenChangeEffect">エフェクトを出すならtrue</param>
    public void ReloadScene(string reloadSceneName, bool isScreenChangeEffect)
    {
        changeScene(reloadSceneName, null, false, true, isScreenChangeEffect);
    }

    /// <summary>
    /// 最初のシーンに変更します。
    /// </summary>
    /// <param name="firstSceneName"></param>
    private void firstChangeScene(string firstSceneName)
    {
        changeScene(firstSceneName, null, true, false, false);
    }

    /// <summary>
    /// シーンを変更します
    /// </summary>
    /// <param name="showSceneName">表示するシーン名</param>
    /// <param name="hideSceneName">非表示にするシーン名</param>
    /// <param name="isFirstScreen">起動時画面</param>
    /// <param name="isReload">Reload</param>
    /// <param name="isScreenChangeEffect">エフェクトを出すならtrue</param>
    private void changeScene(string showSceneName, string hideSceneName, bool isFirstScreen, bool isReload, bool isScreenChangeEffect)
    {
        Log4u.CheckRapTime("TransferMainSceneController#changeScene()　開始");

        //【表示するシーン】と【非表示にするシーン】が同一シーンでない場合、遷移する。
        if (!string.IsNullOrEmpty(showSceneName))
        {
            // The dictionary indexer throws KeyNotFoundException for an unlisted name, so every
            // shown name must be registered in SceneNames.
            SceneNames.DisplayType displayType = SceneNames.SceneDisplayTypeDictionary[showSceneName];

            //Addごとに画面遷移する設定ファイルが正しく設定されていない場合はここで必ずエラーする。
            if (displayType == SceneNames.DisplayType.Independence)
            {
                // An Independence screen is a separate Unity scene, so it is loaded with a
                // 0.3-second fade and none of the myScenes handling below applies.
                SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel(showSceneName, 0.3f);
                return;
            }
        }

        // The indexer throws for any name that createScenes did not store, so these names must
        // match prefab names.
        GameObject showScene = string.IsNullOrEmpty(showSceneName) ? null : this.myScenes[showSceneName];
        GameObject hideScene = string.IsNullOrEmpty(hideSceneName) ? null : this.myScenes[hideSceneName];

        //リロードの場合を除き、遷移先シーンが同一である場合、または、まだ遷移中であれば処理を終了する。
        if (showSceneName == hideSceneName && !isReload)
        {
            // Without isReload, a request for the screen named as the one to hide does nothing.
            Log4u.Log("遷移先シーンが同一です。");
            return;
        }

        if (hideScene != null)
        {
            SceneController co = hideScene.GetComponent<SceneController>();

            // A hide screen whose SceneController reports isTransitioning blocks the change, so a
            // request made during a transition is dropped rather than queued.
            if (co != null && co.isTransitioning)
            {
                Log4u.Log("まだ遷移中です。");
                return;
            }
        }

        //表示または非表示の処理
        if (isFirstScreen)
        {
            if (showScene != null)
            {
                this.TransferMainViewInstance.FirstView(showScene);
            }
            else
            {
                Debug.LogError("初回遷移先シーンがありません! \n showSceneName:" + showSceneName);
            }
        }
        else if (isReload)
        {
            if (showScene != null)
            {
                this.TransferMainViewInstance.ReloadView(showScene, isScreenChangeEffect);
            }
            else
            {
                Debug.LogError("更新するシーンがありません! \n showSceneName:" + showSceneName);
            }
        }
        else
        {
            // In a normal change either object may be null. The error below is logged only when
            // both are.
            this.TransferMainViewInstance.ChangeView(showScene, hideScene, isScreenChangeEffect);

            if (showScene == null && hideScene == null)
            {
                Debug.LogError("表示/非表示する画面がありません. \n[showSceneName:" + showSceneName + " / hideSceneName:" + hideSceneName + "]");
            }
        }

        Log4u.Log("this.CurrentSceneName : " + CurrentSceneName);
    }

    /// <summary>
    /// 画面を初期化します
    /// </summary>
    private void initializeScreen()
    {
        Log4u.Log("initializeScreen---開始---", LogErrorLevel.TIME);
        // createScenes has no yield before its end, so StartCoroutine runs it to completion here.
        // Every screen is instantiated and "Transfer" is shown before the check below.
        StartCoroutine(createScenes());

        TransferModel transferModel = new TransferModel();
        List<BrireFen.WebApi.U_TRANSFER> result = transferModel.GetUTransfer();

        // One stored U_TRANSFER row switches to "TransferLoad", and so does userDataMode forceSync
        // with no rows. A null or empty list in any other mode stays on "Transfer".
        if ((result != null && result.Count > 0) || WebApiController.userDataMode == WebApiController.UserDataMode.forceSync)
        {
            SingletonMonoBehaviour<TransferMainSceneController>.Instance.ChangeScene("TransferLoad");
        }

        Log4u.Log("initializeScreen---完了---", LogErrorLevel.TIME);
    }

    /// <summary>
    /// シーンを作る
    /// </summary>
    /// <param name="LoadScenePrefabList">読み込むシーンプレハブのリスト</param>
    private IEnumerator createScenes()
    {
        foreach (GameObject scene in LoadScenePrefabList)
        {
            if (scene == null)
            {
                continue;
            }

            try
            {
                // Screens are keyed by the prefab's name, not the instance name. Prefab names must
                // be unique: Add throws ArgumentException on a duplicate key, and only
                // MissingComponentException is caught here.
                myScenes.Add(scene.name, createScene(scene));
            }
            catch (MissingComponentException missingE)
            {
                Log4u.Log(missingE.ToString());
            }
        }

        if (myScenes.Count == 0)
        {
            Debug.LogError("TransferMainオブジェクトにシーンが１つもセットされていません.");
        }

        // メインビューを初期化します
        firstChangeScene(firstSceneName);

        yield return null;
    }

    /// <summary>
    /// シーンを作る
    /// </summary>
    /// <param name="scene">シーンプレハブ</param>
    private GameObject createScene(GameObject scene)
    {
        GameObject obj = Instantiate(scene, gameObject) as GameObject;
        // Each instance goes through the view's InitView before it is stored, so the view has seen
        // every screen before the first change.
        TransferMainViewInstance.InitView(obj);
        return obj;
    }
}
