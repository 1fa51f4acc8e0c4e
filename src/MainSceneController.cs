/*
 * Runs app startup as a per-frame state machine and then acts as the hub for switching, reloading
 * and going back between in-app screens. Update reads MainSceneStep and starts coroutines
 * (CommonRootLoad, AssetBeforeLoad, InitMain and others), and several of these set the next step
 * when they finish, so boot runs InitCommonRoot, InitLoad, CheckResumeQuest, ShowNews, InitMain,
 * InitMainWait and End. Screens live in myScenes, keyed by name. changeScene resolves a requested
 * name, folds menu names into one shared ShareMenu screen, creates second-tier screens from
 * Resources paths on demand, pushes the hidden screen onto sceneHistory and asks MainView to swap
 * views. Touch blockers and dim masks are toggled through MainView, and removing them depends on
 * what DialogManager still holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.Sound;
using BrireFen.WebApi;
using UnityEngine;

public partial class MainSceneController : SingletonMonoBehaviour<MainSceneController>
{

    /// <summary>
    /// Names of screens that stay alive: changeScene takes them straight from myScenes and never
    /// destroys them when hidden. Only the keys are read here.
    /// </summary>
    private Dictionary<string, string> FastScenes;

    /// <summary>
    /// Maps a screen name to its Resources prefab path. LoadSecondScenes fills it, and changeScene
    /// instantiates from it the first time a screen is requested.
    /// </summary>
    private Dictionary<string, string> SecondScenes;

    /// <summary>
    /// Live screen instances. changeScene adds entries under the created object's name, and
    /// createScenes adds them under the prefab name.
    /// </summary>
    private Dictionary<string, GameObject> myScenes;

    public MainView MainViewInstance;

    public UserModel userModel = new UserModel();

    public CardModel cardModel = new CardModel();

    public MissionModel missionModel = new MissionModel();

    /// <summary>
    /// Names of screens hidden by earlier transitions, pushed by setHistory. Entries can be null
    /// because first-screen and reload transitions pass no hide name; getHistory skips those
    /// entries.
    /// </summary>
    public System.Collections.Stack sceneHistory = new System.Collections.Stack(); //View通過Stack

    /// <summary>
    /// Loading screen created at InitLoad. InitMain reports progress to it, and NextPage destroys
    /// it once the main view is ready.
    /// </summary>
    private GameObject LoadSceneObj;
    private GameObject CommonRootObj;

    /// <summary>
    /// Found by name at InitMain. It is the parent of the two background layers that
    /// ChangeBackground slides.
    /// </summary>
    private GameObject CommonBackGroundObj;
    /// <summary>
    /// Last index applied by ChangeBackground. InitMain sets it to -1 so the first call, with 0 or
    /// 1, always starts a tween.
    /// </summary>
    private int BackGroundNum;
    private GameObject Background01Obj;
    private GameObject Background02Obj;

    public SceneStep MainSceneStep { get; set; }

    /// <summary>
    /// InitMainWait needs this and a closed news dialog before startup can finish. Start resets it
    /// to false.
    /// </summary>
    private bool isInitMainEnd = false;

    private string firstSceneName = "MyRoom";
    /// <summary>
    /// False while a fade sequence from InitLoadFade, InitMainEndWait or NextPage is still running.
    /// The final fade callback sets it back to true.
    /// </summary>
    public bool isFadeEnd = true;
    /// <summary>
    /// Connection dialog shown while CommonRoot loads. It is destroyed at InitLoad, when the
    /// loading screen takes over.
    /// </summary>
    private GameObject connectObj;
    /// <summary>
    /// Set in Update and consumed in FixedUpdate, which may run zero or several times per frame.
    /// Clearing it there makes one key press trigger exactly one back action.
    /// </summary>
    private bool isBackKeyDown = false;

    /// <summary>
    /// Goes from none to created when InitMain opens the announcement web view, and to closed in
    /// that dialog's close callback. Because it is static, a later load of this scene starts with
    /// the value already set and does not open the dialog again.
    /// </summary>
    public static NewsDialogStatus newsDialogStatus;

    //Google Analytics
    private GoogleAnalyticsForApps googleAnalytics;

    /// <summary>
    /// Created in Start. DefaultBGM re-reads the stored setting through it on every call.
    /// </summary>
    private BGMSettingModel bgmSetting;

    /// <summary>
    /// Set to end when the announcement dialog closes. At InitLoad, end makes the loading
    /// controller skip its boot load.
    /// </summary>
    public static DataSyncStatus dataSyncStatus;


    /// <summary>
    /// Used by changeScene as the screen to hide on ChangeScene and HistoryBack, and as the footer
    /// button to mark.
    /// </summary>
    public string CurrentSceneName { get; set; }

    /// <summary>
    /// Records the requested name at the start of changeScene, before any ShareMenu substitution.
    /// </summary>
    public string ShowSceneName { get; set; }

    public enum NewsDialogStatus
    {
        none,   //初期値
        created,    //お知らせ表示
        closed, //お知らせ閉じた
    }

    //シーンステップ
    public enum SceneStep
    {
        Wait = 0,
        InitCommonRoot = 1,
        InitCommonRootWait,
        AssetWait,
        InitLoad = 4,               //Load初期化
        InitLoadFaedIn = 5,
        InitLoadWait,
        InitMain = 7,               //Main初期化
        InitMainWait,
        ShowNews = 10,              //お知らせ表示
        /// <summary>
        /// Numeric values do not give run order: CheckResumeQuest (70) runs before ShowNews (10)
        /// and InitMain (7) at runtime, because each step is reached only by assignment.
        /// </summary>
        CheckResumeQuest = 70,      // 中断クエストあるかどうか確認
        WaitResumeQuest,
        End = 80,               //起動完了

        /// <summary>
        /// Update has no handling for this step beyond idling.
        /// </summary>
        error = 99,
    }

    public enum ContentRangeType
    {
        /// <summary>
        /// Chooses whether TurnOnCover blocks touches and dims the whole display or only the
        /// content area.
        /// </summary>
        fullDisplay,    //全画面
        content,    //コンテンツ領域
    }

    /// <summary>
    /// シェアページの一時的記憶領域
    /// </summary>
    private string ShareMenuHistory = string.Empty;


    /// <summary>
    /// Only end is tested, at InitLoad. execute is the default value of the static field.
    /// </summary>
    public enum DataSyncStatus
    {
        execute,
        end,
    }



    // MonoBehaviour
    #region MonoBehaviour

    private void Awake()
    {
        // Registers the singleton in Awake so other components can reach Instance from their
        // Start. The frame cap pairs with vSyncCount being set to 0 in Start, because Unity
        // ignores targetFrameRate while vSync is on.
        SetInstance(this);
        Application.targetFrameRate = 30;
    }

    private void OnEnable()
    {
    }

    /// <summary>
    /// On return to the foreground, asks WebApiController to check the app version. The null check
    /// covers a resume before that controller exists.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // ポーズ処理
        if (pauseStatus)
        {
            Log4u.Log("アプリがバックグラウンドになりました.");
        }
        else// レジューム処理
        {
            Log4u.Log("アプリがフォアグラウンドになりました.");
            if (WebApiController.Instance != null)
            {
                WebApiController.Instance.CheckLatestAppVersion();
            }
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Starting at InitCommonRoot makes the next Update launch CommonRootLoad.
        MainSceneStep = SceneStep.InitCommonRoot;
        isInitMainEnd = false;
        QualitySettings.vSyncCount = 0;

        //Google Analyticsの初期化処理
        googleAnalytics = new GoogleAnalyticsForApps("YOUR_GA_TRACKING_ID", "com.example.app", "1.0", this);
        bgmSetting = new BGMSettingModel();
    }

    /// <summary>
    /// シーンステップ用
    /// </summary>
    private void Update()
    {
        // On Android the back key arrives as Escape. It is only recorded here and acted on in
        // FixedUpdate.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isBackKeyDown = true;
        }

        // Each step that launches work first moves to a waiting step, so the work starts once and
        // not on every frame. The coroutine then sets the step that follows.
        switch (MainSceneStep)
        {
            case SceneStep.Wait:
                break;

            case SceneStep.InitCommonRoot:

                // The step is changed before the coroutine starts so the next frame does not start
                // a second CommonRootLoad.
                MainSceneStep = SceneStep.InitCommonRootWait;
                StartCoroutine(CommonRootLoad());//コモンのロード
                break;
            case SceneStep.InitCommonRootWait:
                break;
            case SceneStep.AssetWait:
                break;
            case SceneStep.InitLoad:
                MainSceneStep = SceneStep.InitLoadWait;

                var scenes = GameObjectExtensions.SearchChild(gameObject, "Scenes");
                // The loading screen is parented under the "Scenes" child, the same parent that
                // second-tier screens use.
                LoadSceneObj = Instantiate((GameObject)Resources.Load("Load/Prefabs/Load"), scenes);//Load画面の表示

                Destroy(connectObj);

                // Kept hidden until the fade-out completes. InitLoadFade activates it between
                // fade-out and fade-in, so it never pops in at full brightness.
                LoadSceneObj.SetActive(false);
                StartCoroutine(InitLoadFade());
                // When the announcement dialog was already closed on an earlier load, the
                // boot-time load is skipped.
                if (dataSyncStatus == DataSyncStatus.end)
                {
                    LoadSceneObj.GetComponent<LoadController>().isBootLoad = false;
                }
                LoadSceneObj.GetComponent<LoadController>().StartLoad();//ロードスタート
                break;
            case SceneStep.InitLoadWait:
                //Loadが終わったら次へ
                if (LoadSceneObj.GetComponent<LoadController>().isLoadEnd)
                {
                    // Wait idles the state machine while AssetBeforeLoad runs. That coroutine
                    // moves on to CheckResumeQuest.
                    MainSceneStep = SceneStep.Wait;
                    // Frees assets and memory left over from loading before the preceding bundle
                    // assets are read.
                    Resources.UnloadUnusedAssets();
                    GC.Collect();

                    StartCoroutine(this.AssetBeforeLoad()); //先行アセットを読み込む
                    Log4u.CheckRapTime("MainSceneController#InitLoadWait 終了");
                }
                break;

            case SceneStep.CheckResumeQuest:
                // Rows in this local table mean a quest was interrupted and can be resumed.
                List<BrireFen.WebApi.L_TEMP_STATUS> tempdataList = null;

                // Any exception from reading the table leaves the list null, which is handled the
                // same as an empty list: go straight to ShowNews.
                try
                {
                    tempdataList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STATUS>();
                }
                catch
                {
                    // テーブルが削除できていない場合考慮
                }

                if (tempdataList == null || tempdataList.Count == 0)
                {
                    MainSceneStep = SceneStep.ShowNews;
                }
                else
                {
                    //ローカル中デンならば、中断クエストあるかどうかきく。
                    if (NavigationController.Instance != null)
                    {
                        NavigationController.Instance.HideTips();
                    }
                    // The first callback discards the suspended quest and continues startup at
                    // ShowNews. The second callback leaves this scene for the Quest scene.
                    CommonDialogs.CreateDoubleButtonDialogMedium(
                        CommonText.Get("ResumeQuest"),
                        CommonText.Get("Message_ResumeQuest"),
                        CommonText.Get("No"),
                        CommonText.Get("Yes"),
                        () =>
                        {
                            NavigationController.Instance.ShowTips("Tips", () => { return; });

                            MainSceneController.Instance.TurnOffCover();
                            var quest = new QuestModel();
                            // Dropping the temp table means the next startup finds no rows and
                            // skips this dialog.
                            quest.DropTempTable();
                            MainSceneStep = SceneStep.ShowNews;
                        },
                        () =>
                        {

                            Application.LoadLevel("Quest");
                        }
                        );
                    // WaitResumeQuest idles until a dialog callback acts. Only the discard path
                    // resumes this state machine.
                    MainSceneStep = SceneStep.WaitResumeQuest;
                }
                // The UI camera is turned on in both branches, so the dialog, if shown, is
                // visible.
                CommonRootController.Instance.TurnOnUiCamera();
                break;
            case SceneStep.WaitResumeQuest:
                break;

            case SceneStep.ShowNews:

                // Only advances the step. The announcement dialog itself is opened inside
                // InitMain.
                MainSceneStep = SceneStep.InitMain;
                break;

            case SceneStep.InitMain:


                // Loading progress continues from here: 60, then 65, 70 and 80 inside InitMain.
                LoadSceneObj.GetComponent<LoadController>().SetLoadingProgress(60);
                CommonBackGroundObj = GameObject.Find("CommonBackGround");
                Background01Obj = GameObjectExtensions.SearchChild(CommonBackGroundObj, "Background01");
                Background02Obj = GameObjectExtensions.SearchChild(CommonBackGroundObj, "Background02");
                // Resetting to -1 means the first ChangeBackground(0) or ChangeBackground(1)
                // always moves the layers.
                BackGroundNum = -1;

                // These three coroutines run together. LoadBackGround depends on
                // CommonBackGroundObj, which is assigned just above, so these lines must stay
                // after the lookups.
                StartCoroutine(MainViewInstance.Load());
                StartCoroutine(InitMain()); //読み込み開始
                StartCoroutine(LoadBackGround());
                MainSceneStep = SceneStep.InitMainWait;
                break;
            case SceneStep.InitMainWait:
                // Both conditions are needed: InitMain reporting done, and the announcement dialog
                // closed by the user.
                if (isInitMainEnd && newsDialogStatus == NewsDialogStatus.closed)
                {
                    NavigationController.Instance.HideTips();
                    // The background layers become visible only once startup is finishing.
                    Background01Obj.SetActive(true);
                    Background02Obj.SetActive(true);
                    // InitMainEndWait fades out and hands over to NextPage. ShowMyRoom runs at the
                    // same time and navigates after half a second.
                    StartCoroutine(InitMainEndWait());
                    MainSceneStep = SceneStep.End;

                    StartCoroutine(ShowMyRoom());
                }
                break;
            case SceneStep.End:
                break;

            case SceneStep.error:
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Sets the deck-status flag on the MyRoom view, if present, before navigating, so it applies
    /// when MyRoom appears. The 0.5 s delay lets the fade started just before it progress.
    /// </summary>
    private IEnumerator ShowMyRoom()
    {
        var myRoomObj = GameObjectExtensions.SearchChild(gameObject, "MyRoom");
        if (myRoomObj != null)
        {
            var myRoomView = (MyRoomView)myRoomObj.GetComponent<MyRoomView>();
            if (myRoomView != null)
            {
                myRoomView.IsDeckStatusShow = true;
            }
        }
        yield return new WaitForSeconds(0.5f);

        NavigationController.Instance.NavigateSceneForFirst("MyRoom", () => { return; });
    }

    private IEnumerator CommonRootLoad()
    {
        // The connection dialog covers the wait for CommonRoot to load. InitLoad destroys it.
        connectObj = CommonDialogs.CreateConnectionDialog();
        var request = Resources.LoadAsync("BrireFen/Common/CommonRoot");
        yield return request;
        CommonRootObj = (GameObject)Instantiate(request.asset as GameObject); //Common画面の表示
        CommonRootObj.name = "CommonRoot";
        // Polls once per frame until CommonRootController reports that initialisation has ended.
        while (!CommonRootObj.GetComponent<CommonRootController>().isInitEnd)
        {
            yield return 0;

        }
        // The step advances to InitLoad only when LoadDb returns true. Otherwise it stays at
        // InitCommonRootWait and Update keeps idling.
        if (AssetBundleResources.Instance.LoadDb()) MainSceneStep = SceneStep.InitLoad;

    }

    private IEnumerator AssetBeforeLoad()
    {
        // As in CommonRootLoad, the step advances only when LoadDb returns true. Otherwise it
        // stays at Wait.
        if (AssetBundleResources.Instance.LoadDb())
        {
            yield return StartCoroutine(AssetBundleResources.Instance.LoadPreceding());
            MainSceneStep = SceneStep.CheckResumeQuest;
        }
    }

    /// <summary>
    /// The outer coroutine ends after one frame while the nested fade coroutines keep running, so
    /// callers should watch isFadeEnd and not this coroutine's completion.
    /// </summary>
    private IEnumerator InitLoadFade()
    {
        isFadeEnd = false;
        StartCoroutine(FadeSceneLoad.Instance.FadeOut(() =>
        {
            LoadSceneObj.SetActive(true);
            StartCoroutine(FadeSceneLoad.Instance.FadeIn(() =>
            {
                isFadeEnd = true;
            }));
        }));

        yield return 0;
    }

    /// <summary>
    /// Fades out and starts NextPage from the fade-out callback, so the loading screen is destroyed
    /// only while the display is dark.
    /// </summary>
    private IEnumerator InitMainEndWait()
    {
        isFadeEnd = false;
        StartCoroutine(FadeSceneLoad.Instance.FadeOut(() =>
        {
            isFadeEnd = true;

            StartCoroutine(NextPage());
        }));

        yield return 0;
    }

    /// <summary>
    /// Destroys the loading screen and starts BGM while faded out. It then waits at least 0.5 s and
    /// until MainView reports GetIsMove before fading back in.
    /// </summary>
    private IEnumerator NextPage()
    {
        Destroy(LoadSceneObj);
        DefaultBGM();
        yield return new WaitForSeconds(0.5f);
        while (!MainViewInstance.GetIsMove())
        {
            yield return 0;
        }
        isFadeEnd = false;
        StartCoroutine(FadeSceneLoad.Instance.FadeIn(() =>
        {
            isFadeEnd = true;
        }));
    }

    private IEnumerator InitMain()
    {
        Log4u.CheckRapTime("MainSceneController#Start() 開始");

        // Replaced with a new, empty dictionary before any screen is created in this pass.
        myScenes = new Dictionary<string, GameObject>();
        AssetBundleResources.Instance.LoadDb();
        CommonRootController.Instance.InitGeneralUIRoot();
        LoadSceneObj.GetComponent<LoadController>().SetLoadingProgress(65);
        CommonRootController.Instance.InitGesture();
        LoadSecondScenes();

        LocalDataController.InitDB();

        Log4u.CheckRapTime("API START");

        // Blocks until the user-data API callback sets isDoneAvatarApi.
        yield return StartCoroutine(getUserData());

        // Progress goes straight from 70 to 80; nothing runs between the two calls.
        LoadSceneObj.GetComponent<LoadController>().SetLoadingProgress(70);
        LoadSceneObj.GetComponent<LoadController>().SetLoadingProgress(80);

        // The announcement dialog opens only when the status is none. A status left at created or
        // closed from an earlier load skips it.
        switch (newsDialogStatus)
        {
            case NewsDialogStatus.none:
                if (NavigationController.Instance != null)
                {
                    NavigationController.Instance.HideTips();
                }

                // The AnnounceURL setting is a format string that is filled with
                // WebApiController's WebUrl.
                string announceURL = string.Format(CommonSetting.Get("AnnounceURL"), WebApiController.Instance.WebUrl);

                CommonDialogs.CreateWebViewDialog(
                    announceURL,
                    () =>
                    {
                        // This close callback is what releases InitMainWait, and it also marks
                        // data sync as ended for the next InitLoad.
                        newsDialogStatus = NewsDialogStatus.closed;

                        dataSyncStatus = DataSyncStatus.end;
                    });
                newsDialogStatus = NewsDialogStatus.created;
                break;

            default:
                break;
        }


        // Sends one session containing the page view before the first screens are loaded.
        SendAnalytics("Main");

        yield return StartCoroutine(LoadFirstScenes());
    }

    /// <summary>
    /// 二次画面リスト
    /// </summary>
    private void LoadSecondScenes()
    {
        // Rebuilt on every call. Every key below is distinct, so the Add calls do not throw for
        // duplicate keys. Paths are relative to a Resources folder, as used with Resources.Load in
        // changeScene.
        SecondScenes = new Dictionary<string, string>();
        SecondScenes.Add("StoneShop", "Shop/Prefabs/Hierarchy/StoneShop");
        SecondScenes.Add("CardBoxExpand", "CardBoxExpand/Prefabs/Hierarchy/CardBoxExpand");
        SecondScenes.Add("CostumeBoxExpand", "CostumeBoxExpand/Prefabs/Hierarchy/CostumeBoxExpand");
        SecondScenes.Add("FriendInfo", "Friend/Prefabs/Hierarchy/FriendInfo");
        SecondScenes.Add("FriendList", "Friend/Prefabs/Hierarchy/FriendList");
        SecondScenes.Add("FriendSearch", "Friend/Prefabs/Hierarchy/FriendSearch");

        SecondScenes.Add("Transfer", "Transfer/Prefabs/Hierarchy/Transfer");
        SecondScenes.Add("TransferConfirm", "Transfer/Prefabs/Hierarchy/TransferConfirm");
        SecondScenes.Add("TransferCreateID", "Transfer/Prefabs/Hierarchy/TransferCreateID");
        SecondScenes.Add("TransferCreateIDConfirm", "Transfer/Prefabs/Hierarchy/TransferCreateIDConfirm");
        SecondScenes.Add("TransferMenu", "Transfer/Prefabs/Hierarchy/TransferMenu");

        SecondScenes.Add("ProfileDetail", "Etc/Prefabs/Hierarchy/ProfileDetail");
        SecondScenes.Add("ProfileEdit", "Etc/Prefabs/Hierarchy/ProfileEdit");
        SecondScenes.Add("WalkThrough", "Etc/Prefabs/Hierarchy/WalkThrough");
        SecondScenes.Add("Special", "Etc/Prefabs/Hierarchy/Special");
        SecondScenes.Add("Announce", "Etc/Prefabs/Hierarchy/Announce");
        SecondScenes.Add("Invite", "Etc/Prefabs/Hierarchy/Invite");
        SecondScenes.Add("PurchaseHistory", "Etc/Prefabs/Hierarchy/PurchaseHistory");
        SecondScenes.Add("SoundSetting", "Etc/Prefabs/Hierarchy/SoundSetting");
        SecondScenes.Add("BGMSetting", "Etc/Prefabs/Hierarchy/BGMSetting");
        SecondScenes.Add("PlayerSetting", "Etc/Prefabs/Hierarchy/PlayerSetting");


        SecondScenes.Add("GachaTypeSelection", "GachaTypeSelection/Prefabs/GachaTypeSelection");


        SecondScenes.Add("PresentList", "Present/Prefabs/Hierarchy/PresentList");
        SecondScenes.Add("MissionList", "Mission/Prefabs/Hierarchy/MissionList");
        SecondScenes.Add("StageSelect", "StageSelect/Prefabs/Hierarchy/StageSelect");
        SecondScenes.Add("DeckSelect", "DeckSelect/Prefabs/Hierarchy/DeckSelect");

        SecondScenes.Add("CardSell", "Card/Prefabs/Hierarchy/CardSell");
        SecondScenes.Add("CardBox", "Card/Prefabs/Hierarchy/CardBox");
        SecondScenes.Add("CardBook", "Card/Prefabs/Hierarchy/CardBook");
        SecondScenes.Add("CardLimitBreak", "Card/Prefabs/Hierarchy/CardLimitBreak");
        SecondScenes.Add("CardStrengthen", "Card/Prefabs/Hierarchy/CardStrengthen");
        SecondScenes.Add("EditDeck", "Card/Prefabs/Hierarchy/EditDeck");
        SecondScenes.Add("ConfirmCardLimitBreak", "Card/Prefabs/Hierarchy/ConfirmCardLimitBreak");
        SecondScenes.Add("ConfirmCardStrengthen", "Card/Prefabs/Hierarchy/ConfirmCardStrengthen");
        SecondScenes.Add("CardStrengthenResult", "Card/Prefabs/Hierarchy/CardStrengthenResult");

        SecondScenes.Add("CostumeChange", "Costume/Prefabs/Hierarchy/CostumeChange");
        SecondScenes.Add("CostumeCharacterChange", "Costume/Prefabs/Hierarchy/CostumeCharacterChange");
        SecondScenes.Add("CostumeEnhance", "Costume/Prefabs/Hierarchy/CostumeEnhance");
        SecondScenes.Add("CostumeBook", "Costume/Prefabs/Hierarchy/CostumeBook");
        SecondScenes.Add("CostumeRecycle", "Costume/Prefabs/Hierarchy/CostumeRecycle");
        SecondScenes.Add("CostumeBox", "Costume/Prefabs/Hierarchy/CostumeBox");
        SecondScenes.Add("CostumeMaterialBox", "Costume/Prefabs/Hierarchy/CostumeMaterialBox");
    }

    /// <summary>
    /// リソース開放
    /// </summary>
    public void Release()
    {
        // MainView内にいるScreen数分のGameObjectは消しておく
        foreach (string key in myScenes.Keys)
        {
            // Destroys every tracked screen, fast ones included. The dictionary is cleared only
            // after the loop, so it is not changed while being enumerated.
            GameObject screen = myScenes[key];
            Destroy(screen);
        }
        myScenes.Clear();

        // モジュールスクリプトを動きのみにして、生成したプレハブを削除し基礎アセットを開放する
        if (AvatarGameObject != null)
        {
            // Each object is destroyed only if set. AvatarGameObject is set only after
            // SetStartAvatar has finished.
            Destroy(AvatarGameObject);
        }
        if (LoadSceneObj != null)
        {
            Destroy(LoadSceneObj);
        }
        if (CommonBackGroundObj != null)
        {
            Destroy(CommonBackGroundObj);
        }
        if (Background01Obj != null)
        {
            Destroy(Background01Obj);
        }
        if (Background02Obj != null)
        {
            Destroy(Background02Obj);
        }

    }
    /// <summary>
    /// 前の画面に戻ります
    /// </summary>
    public void HistoryBack()
    {
        // getHistory pops the target, then changeScene pushes CurrentSceneName through setHistory.
        // If the count grew, that push is removed so going back adds no entry. Example: history
        // [A, B] with B on top; the pop leaves count 1, changeScene pushes C giving 2, and the Pop
        // leaves [A]. If changeScene returns early, nothing is pushed and nothing extra is popped.
        string backSceneName = getHistory();
        int historyCount = sceneHistory.Count;
        changeScene(backSceneName, CurrentSceneName, false, false, true); //前の画面に遷移
        if (sceneHistory.Count > historyCount)
        {
            sceneHistory.Pop();
        }
    }

    ///<summary>
    ///画面遷移.
    ///</summary>
    ///<param name="nextSceneName">次の画面. </param>
    /// <returns>画面遷移に成功したか.</returns>
    public bool ChangeScene(string nextSceneName)
    {
        // Hides the current screen and plays the transition effect.
        return changeScene(nextSceneName, CurrentSceneName, false, false, true);
    }

    ///<summary>
    ///画面遷移.
    ///</summary>
    ///<param name="nextSceneName">次の画面. </param>
    /// <param name="isScreenChangeEffect">画面遷移時のエフェクトを動かすかどうか</param>
    /// <returns>画面遷移に成功したか.</returns>
    public bool ChangeScene(string nextSceneName, bool isScreenChangeEffect)
    {
        return changeScene(nextSceneName, CurrentSceneName, false, false, isScreenChangeEffect);
    }

    ///<summary>
    ///現在の画面再読み込み.
    ///</summary>
    public void ReloadScene()
    {
        // Passing no hide name hides nothing. isReload lets the same name through the same-screen
        // guard in changeScene.
        changeScene(CurrentSceneName, null, false, true, true);
    }

    ///<summary>
    ///現在の画面再読み込み.
    ///</summary>
    public void ReloadScene(bool isScreenChangeEffect)
    {
        changeScene(CurrentSceneName, null, false, true, isScreenChangeEffect);
    }

    ///<summary>
    ///指定した画面の再読み込み.
    ///</summary>
    ///<param name="reloadSceneName">再読み込みする画面名. </param>
    public void ReloadScene(string reloadSceneName)
    {
        changeScene(reloadSceneName, null, false, true, true);
    }

    ///<summary>
    ///指定した画面の再読み込み.
    ///</summary>
    ///<param name="reloadSceneName">再読み込みする画面名. </param>
    /// <param name="isScreenChangeEffect">ローディングを表示するか否か</param>
    public void ReloadScene(string reloadSceneName, bool isScreenChangeEffect)
    {
        changeScene(reloadSceneName, null, false, true, isScreenChangeEffect);
    }

    ///<summary>
    /// 初期画面遷移.
    ///</summary>
    ///<param name="firstSceneName">初期画面. </param>
    private void firstChangeScene(string firstSceneName)
    {
        // First-screen path: MainView.FirstView is used with no effect, and a null entry goes onto
        // the history.
        changeScene(firstSceneName, null, true, false, false);
    }

    ///<summary>
    /// 画面遷移処理実体.
    ///</summary>
    ///<param name="showSceneName">表示する画面名. </param>
    ///<param name="hideSceneName">非表示にする画面名（非表示にする必要がなければ、null指定）. </param>
    ///<param name="isFirstScreen">初回表示か. </param>
    ///<param name="isReload">明示的なリロードか. </param>
    /// <param name="isScreenChangeEffect">ローディングを表示するか否か</param>
    private bool changeScene(string showSceneName, string hideSceneName, bool isFirstScreen, bool isReload, bool isScreenChangeEffect)
    {
        // Stored before the ShareMenu substitution below may replace showSceneName.
        ShowSceneName = showSceneName;

        Log4u.CheckRapTime("MainController#changeScene()　開始");

        bool isShareMenuReload = false;

        GameObject toShowScene = null;
        GameObject toHideScene = null;

        Log4u.Log("showSceneName " + showSceneName);

        // A hide name that is not in myScenes leaves toHideScene null. The transition then only
        // shows a screen.
        if (hideSceneName != null)
        {
            if (myScenes.ContainsKey(hideSceneName))
            {
                toHideScene = string.IsNullOrEmpty(hideSceneName) ? null : myScenes[hideSceneName];
            }
        }
        // Example: ChangeScene("MyRoom") while CurrentSceneName is "MyRoom" returns false. This
        // check runs before menu names are folded into ShareMenu.
        if (showSceneName == hideSceneName && !isReload)
        {
            Log4u.Log("遷移先シーンが同一です。");
            return false;
        }

        // A screen still animating its own transition blocks any new transition away from it.
        if (toHideScene != null)
        {
            var sceneController = toHideScene.GetComponent<SceneController>();
            if (sceneController != null && sceneController.isTransitioning)
            {
                Log4u.Log("まだ遷移中です。");
                return false;
            }
        }

        //QuestSelect,QuestBattle or QuestStoryの3機能の画面では、コストオーバーの表示等が必要なので
        if (showSceneName.IndexOf("Quest") != -1)
        {
            // 重複生成がないように、一度Destroyを確認する
            var limitOverDialog = GameObjectExtensions.SearchChild(gameObject, "LimitOverDialog");
            if (limitOverDialog != null)
            {
                Destroy(limitOverDialog);
            }
            limitOverDialog = Instantiate((GameObject)Resources.Load("Common/Prefabs/Hierarchy/LimitOverDialog"), GameObjectExtensions.SearchChild(gameObject, "MainView"));
        }

        //Footer(Navibar)のName表示
        var showSceneNameText = CommonText.Get("Title_" + showSceneName);
        if (showSceneNameText == null)
        {
            showSceneNameText = showSceneName;
        }

        //xxMenu系統はシェア画面として一緒に処理。
        GameObject shareMenuScene = null;
        string oldShareTransitionScene = string.Empty;
        // Menu names share one ShareMenu screen whose OriginSceneName holds the sub-page shown.
        // Example: ShareMenu shows CardMenu and FriendMenu is requested. The names differ, so
        // isShareMenuReload is set, both fields become FriendMenu, and showSceneName becomes
        // "ShareMenu". That screen is then reloaded in place instead of swapped.
        if (myScenes.ContainsKey("ShareMenu"))
        {
            myScenes.TryGetValue("ShareMenu", out shareMenuScene);
            oldShareTransitionScene = shareMenuScene.GetComponent<ShareMenuSceneController>().OriginSceneName;

            // Share配下の同一ページ内の遷移を制御する
            if ((oldShareTransitionScene != string.Empty) && (showSceneName != string.Empty) && (oldShareTransitionScene == showSceneName))
            {
                Log4u.Log("遷移先が同一のシェアメニューです.");
                return false;
            }

            switch (showSceneName)
            {
                case "CardMenu":
                case "CostumeMenu":
                case "ShareMenu":
                case "FriendMenu":
                case "EtcMenu":
                case "SettingMenu":

                    if (oldShareTransitionScene != string.Empty)
                    {
                        if (oldShareTransitionScene != showSceneName)
                        {
                            Log4u.Log("@@_ShareMenu_ReLoad");
                            isShareMenuReload = true;
                        }
                    }

                    // A request for "ShareMenu" itself restores the last sub-page from
                    // ShareMenuHistory, when one is stored.
                    if ("ShareMenu" == showSceneName)
                    {
                        if (ShareMenuHistory != string.Empty)
                        {
                            showSceneName = ShareMenuHistory;
                        }
                    }
                    shareMenuScene.GetComponent<ShareMenuSceneController>().OriginSceneName = showSceneName;
                    ShareMenuHistory = showSceneName;
                    showSceneName = "ShareMenu";

                    break;

                default:
                    // Any other destination clears OriginSceneName, so returning to the same menu
                    // later is not blocked by the guard above.
                    shareMenuScene.GetComponent<ShareMenuSceneController>().OriginSceneName = string.Empty;
                    break;
            }
        }

        Log4u.CheckRapTime("MainController#ContainsKey()　開始");
        //表示用のシーンをキャッシュから探す
        if (FastScenes.ContainsKey(showSceneName))
        {
            toShowScene = myScenes[showSceneName];
        }
        else
        { //なくなら作る
            string loadScenesName = string.Empty;

            if (SecondScenes.TryGetValue(showSceneName, out loadScenesName))
            { //2次画面なら、画面リストを生成して画面を生成
                var scenes = GameObjectExtensions.SearchChild(gameObject, "Scenes");
                Log4u.Log("loadScenesName " + loadScenesName);
                Log4u.Log("hideSceneName " + hideSceneName);
                // On a reload the second-tier screen is not recreated; the existing instance is
                // taken from myScenes.
                if (!isReload)
                {
                    var newScene = Instantiate((GameObject)Resources.Load(loadScenesName), scenes); //2次画面の表示
                    myScenes.Add(newScene.name, newScene);
                    MainViewInstance.InitView(newScene);
                }
                toShowScene = myScenes[showSceneName];
            }
            Log4u.CheckRapTime("MainController#ContainsKey()396　完了");
        }


        // The title is set and the back and option buttons are cleared on every transition.
        CommonRootView.Instance.SetNavigationBarLable(showSceneNameText);
        CommonRootView.Instance.TurnOffNavigationBackButton(); //Back画面にいけないようにする
        CommonRootView.Instance.TurnOffOpitonButton(); //オプションのボタンの表示領域を初期化

        // The avatar is hidden for destinations other than MyRoom, but only once the history holds
        // an entry, so the very first transition leaves it as it is.
        if (sceneHistory.Count > 0)
        {
            if (showSceneName != "MyRoom")
            {
                AvatarController.Instance.avatarView(false);
                AvatarController.Instance.StandView(false);
            }
        }

        // Pushed after the lookups and guards, so a transition that returned false leaves the
        // history untouched.
        setHistory(hideSceneName);

        // Exactly one path runs: first view, reload (explicit or a ShareMenu sub-page change), or
        // a normal swap.
        if (isFirstScreen)
        { // 初期画面か
            if (toShowScene != null)
            {
                MainViewInstance.FirstView(toShowScene);
            }
            else
            {
                Debug.LogError("初回遷移先シーンがありません! \n showSceneName:" + showSceneName);
            }
        }
        else if (isReload || isShareMenuReload)
        {
            if (toShowScene != null)
            {
                MainViewInstance.ReloadView(toShowScene, isScreenChangeEffect); //他の画面を限定的に残す時は、description:hideSceneNameにnull
            }
            else
            {
                Debug.LogError("更新するシーンがありません! \n showSceneName:" + showSceneName);
            }
        }
        else
        {

            Log4u.CheckRapTime("MainController#ChangeView()　開始");
            MainViewInstance.ChangeView(toShowScene, toHideScene, isScreenChangeEffect); //他の画面を限定的に残す時は、description:hideSceneNameにnull


            if (toShowScene == null &&
                toHideScene == null)
            {
                Debug.LogError("表示/非表示する画面がありません. \n[showSceneName:" + showSceneName + " / hideSceneName:" + hideSceneName + "]");
            }

            // A hidden screen that is not in FastScenes is destroyed and forgotten, so the next
            // visit recreates it from its prefab, and its assets become unloadable.
            if (toHideScene != null && !isReload)
            {
                if (!FastScenes.ContainsKey(toHideScene.name))
                {
                    Destroy(toHideScene);
                    myScenes.Remove(toHideScene.name);
                    Resources.UnloadUnusedAssets();
                }
            }

            // Matching is by substring of the object name, so names such as "MyRoom(Clone)" also
            // restart the default BGM.
            if (toShowScene != null && (toShowScene.name.IndexOf("MyRoom") != -1 || toShowScene.name.IndexOf("ShareMenu") != -1 || toShowScene.name.IndexOf("QuestAreaSelect") != -1 || toShowScene.name.IndexOf("GachaTypeSelection") != -1))
            {
                DefaultBGM();
            }
            Log4u.CheckRapTime("MainController#ChangeView()　完了");
        }

        // Because ChangeBackground ignores an unchanged index, moving between two screens other
        // than MyRoom does not move the layers again.
        if ("MyRoom" == showSceneName)
        {
            ChangeBackground(0);
        }
        else
        {
            ChangeBackground(1);
        }

        // For ShareMenu, the footer marks the sub-page. Otherwise it marks CurrentSceneName, not
        // the name just shown.
        if (!string.IsNullOrEmpty(showSceneName))
        {
            // app3177 Shareのサブメニュー間の遷移の場合は「戻る」先を「ShareMenu」に固定する
            if ((showSceneName == "ShareMenu") && (shareMenuScene != null))
            {
                FooterController.Instance.MarkingFooterButton(shareMenuScene.GetComponent<ShareMenuSceneController>().OriginSceneName);
            }
            else
            {
                FooterController.Instance.MarkingFooterButton(CurrentSceneName);
            }
            FooterController.Instance.RefreshFooterQuestMenuDisplay();
        }

        Log4u.Log("this.CurrentSceneName : " + CurrentSceneName);
        Log4u.CheckRapTime("MainController#ChangeScene()　完了");

        return true;
    }

    ///<summary>
    /// 最初の画面を表示する.
    ///</summary>
    ///<param name="scenePrefabList">画面プレハブリスト. </param>
    private void createScenes(List<GameObject> scenePrefabList)
    {
        // 生成したシーンはMainView内の子オブジェクトに
        GameObject scenes = GameObjectExtensions.SearchChild(gameObject, "Scenes");

        foreach (GameObject scenePrefab in scenePrefabList)
        {
            if (scenePrefab == null)
            {
                continue;
            }

            try
            {
                var scene = createScene(scenePrefab, scenes);
                myScenes.Add(scenePrefab.name, scene);
            }
            catch (MissingComponentException e)
            {
                Log4u.Log(e.ToString());
            }
        }

        //画面が空っぽはエラー
        if (myScenes.Count == 0)
        {
            Debug.LogError("Mainオブジェクトにシーンが１つもセットされていません.");
        }
    }

    ///<summary>
    ///シーンを生成する.
    ///</summary>
    ///<param name="scene">シーン. </param>
    ///<param name="sceneParentObj">シーンの親になるオブジェクト. </param>
    ///<returns>生成したシーン. </returns>
    private GameObject createScene(GameObject scene, GameObject sceneParentObj)
    {
        Log4u.CheckRapTime("MainSceneController#createScene() 開始, [scene.name]:" + scene.name);

        // 画面を生成
        GameObject newScene = (GameObject)Instantiate(scene, sceneParentObj);
        MainViewInstance.InitView(newScene);
        Log4u.CheckRapTime("MainSceneController#createScene() 終了, [scene.name]:" + scene.name);
        return newScene;
    }

    /// <summary>
    /// 背景変更
    /// </summary>
    /// <param name="backgroundIndex">0：マイルーム、1：通常</param>
    public void ChangeBackground(int backgroundIndex)
    {
        Log4u.Log("@@_ChangeBackground");
        // Both layers tween over 1.5 s. Index 0 moves Background01 to y 0 and Background02 to 1.9.
        // Any other value moves Background01 to -1.9 and Background02 to 0, so the active layer
        // sits at 0 and the other is 1.9 units away.
        if (BackGroundNum != backgroundIndex)
        {
            BackGroundNum = backgroundIndex;
            if (backgroundIndex == 0)
            {
                iTween.MoveTo(Background01Obj, iTween.Hash(
                    "y", 0,
                    "time", 1.5f,
                    "delay", 0f
                ));
                iTween.MoveTo(Background02Obj, iTween.Hash(
                    "y", 1.9,
                    "time", 1.5f,
                    "delay", 0f
                ));
            }
            else
            {
                iTween.MoveTo(Background01Obj, iTween.Hash(
                    "y", -1.9,
                    "time", 1.5f,
                    "delay", 0f
                ));
                iTween.MoveTo(Background02Obj, iTween.Hash(
                    "y", 0,
                    "time", 1.5f,
                    "delay", 0f
                ));
            }
        }
    }

    /// <summary>
    /// 背景画像読み込み
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadBackGround()
    {
        // The two sprites load one after the other from the "UIParts" bundle. If the callback
        // never fires, the layer gets a null sprite.
        Sprite TempSprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
            "UIParts",
            "Home_Background_03",
            r => {
                TempSprite = r;
            }
            ));
        GameObjectExtensions.SearchChild(CommonBackGroundObj, "Background01").GetComponent<UI2DSprite>().sprite2D = TempSprite;

        // Reset between loads so a second load that does not call back does not reuse the first
        // sprite.
        TempSprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
            "UIParts",
            "_UI_Background",
            r => {
                TempSprite = r;
            }
            ));
        GameObjectExtensions.SearchChild(CommonBackGroundObj, "Background02").GetComponent<UI2DSprite>().sprite2D = TempSprite;
    }




    /// <summary>
    /// 全画面タッチ不能(ダイアログ等を表示後押すだけでtern on できるように)
    /// </summary>
    public void TurnOnCover()
    {
        // The force flag is set before the full-display collider and mask are turned on.
        MainViewInstance.IsForceColliderOn = true;
        this.TurnOnCover(ContentRangeType.fullDisplay, true);
    }

    /// <summary>
    /// タッチ不能と影を表示するコンテンツ領域を指定できる
    /// </summary>
    /// <param name="contentRangeType">Content range type.</param>
    public void TurnOnCover(ContentRangeType contentRangeType, bool turnOnMask)
    {
        turnOnCollider(contentRangeType);

        if (turnOnMask)
        {
            this.turnOnMask(contentRangeType);
        }
    }

    /// <summary>
    /// 全画面タッチ可能
    /// </summary>
    public void TurnOffCover()
    {
        // The flag is cleared first. The collider is removed only when no managed dialog is
        // active, and the mask only when no managed dialog wants one, so closing one of two
        // dialogs keeps the cover.
        MainViewInstance.IsForceColliderOn = false;

        if (!this.needCollider())
        {
            this.turnOffCollider();
        }

        if (!this.needMask())
        {
            turnOffMask();
        }
    }

    /// <summary>
    /// 暗幕、ブロッカー全削除
    /// </summary>
    public void TurnOff()
    {

        // Unlike TurnOffCover, this ignores open dialogs and removes both layers.
        this.turnOffCollider();

        this.turnOffMask();
    }


    /// <summary>
    /// Returns true as soon as any managed dialog object exists and is active itself. A missing
    /// manager or list means no collider is needed.
    /// </summary>
    private bool needCollider()
    {
        if (DialogManager.Instance == null)
        {
            return false;
        }
        List<GameObject> dialogList = DialogManager.Instance.managedDialogList;
        if (dialogList != null)
        {
            foreach (GameObject dialog in dialogList)
            {
                if ((dialog != null) && (dialog.activeSelf))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A range outside the two enum cases does nothing.
    /// </summary>
    private void turnOnCollider(ContentRangeType contentRangeType)
    {
        switch (contentRangeType)
        {
            case ContentRangeType.fullDisplay:
                {
                    MainViewInstance.ChangeFullDisplayCollider(true);
                    break;
                }
            case ContentRangeType.content:
                {
                    MainViewInstance.ChangeContentCollider(true);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Disables every collider whatever range turned it on.
    /// </summary>
    private void turnOffCollider()
    {
        MainViewInstance.DisableAllCollider();
    }

    /// <summary>
    /// Checks the dialog instance list for useMask and does not check whether each dialog is
    /// active, unlike needCollider.
    /// </summary>
    private bool needMask()
    {
        if (DialogManager.Instance == null)
        {
            return false;
        }
        List<BaseDialog> dialogInstanceList = DialogManager.Instance.managedDialogInstanceList;
        if (dialogInstanceList != null)
        {
            foreach (BaseDialog dialogInstance in dialogInstanceList)
            {
                if (dialogInstance.useMask)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same range choice as turnOnCollider, applied to the dim mask.
    /// </summary>
    private void turnOnMask(ContentRangeType contentRangeType)
    {
        switch (contentRangeType)
        {
            case ContentRangeType.fullDisplay:
                {
                    MainViewInstance.ChangeFullDisplayMask(true);
                    break;
                }
            case ContentRangeType.content:
                {
                    MainViewInstance.ChangeContentMask(true);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    private void turnOffMask()
    {
        MainViewInstance.DisableAllMask();

    }

    #endregion

    #region SendAnalytics

    private void SendAnalytics(string SceneName)
    {
        // Opens and closes a session around one app view and one event with value 100, all within
        // a single call.
        googleAnalytics.TrackSession(true);
        googleAnalytics.TrackAppview(SceneName);
        googleAnalytics.TrackEvent("Main", SceneName, "pageView", 100);
        googleAnalytics.TrackSession(false);

    }
    #endregion
    #region 画面遷移履歴管理

    private void setHistory(string sceneName)
    {
        // A null name is allowed; getHistory discards those entries.
        sceneHistory.Push(sceneName); //移動済みの今の画面を保存しておいた
    }

    public string getHistory()
    {
        // Pops until a non-null entry appears. Example: with [null, "A", null] and null on top, it
        // pops null, returns "A" and leaves [null]. If only nulls remain, it empties the stack and
        // returns null.
        while (sceneHistory.Count != 0)
        {
            object sceneName = sceneHistory.Pop();
            if (sceneName != null)
            {
                return sceneName.ToString();
            }
        }
        return null;
    }
    #endregion

    #region UserDataの同期
    private IEnumerator getUserData()
    {
        // The request carries the client version, platform, last mission id and last local mission
        // update date, so the server can send only newer mission data.
        string appVersion = WebApiController.Instance.ClientAppVersion;
        int platformType = WebApiController.Instance.PlatformType;
        int missionId = missionModel.GetLastMissionId();
        string lastUpdDate = missionModel.GetLastLocalMissionUpdateDate();

        GetMainSceneDataAPIController mainSceneData = new GetMainSceneDataAPIController(appVersion, platformType, missionId, lastUpdDate);
        mainSceneData.RequestMethod = () =>
        {
            // Set first so getUserData and SetStartAvatar stop waiting whichever branch follows.
            isDoneAvatarApi = true;
            // A username that differs from the locally stored one shows an error dialog and
            // returns to the Title scene without saving anything.
            if (mainSceneData == null || mainSceneData.USTATUS.USERNAME != userModel.GetLocalUserStatus().USERNAME)
            {
                CommonDialogs.CreateOneButtonDialogMedium(
                    "エラー", "通信エラー：-1", CommonText.Get("OK"),
                    () =>
                    {
                        Application.LoadLevel("Title");
                    });
            }
            else
            {

                if (mainSceneData != null)
                {
                    // Local user status, friends, missions and rewards are saved before the header
                    // is updated from the same status.
                    userModel.SetLocalUserStatus(mainSceneData.USTATUS);
                    LocalDataController.SetData<BrireFen.WebApi.L_FRIEND>(mainSceneData.LFRIEND);
                    missionModel.SetLocalMission(mainSceneData.LMISSION);
                    missionModel.SetLocalMissionReward(mainSceneData.LREWARD);
                    HeaderController.Instance.SetStatusUpdates(mainSceneData.USTATUS);
                }

                FooterController.Instance.RefreshFooterFriendMenuDisplay();

                Log4u.Log("ユーザー取得完了");
            }
        };
        WebApiController.Instance.StartApi(mainSceneData, true, false);
        
        // Polls once per frame until the callback above runs.
        while (!isDoneAvatarApi)
        {
            yield return 0;
        }
    }
    #endregion

    #region Stub用アバターコントローラ
    private GameObject AvatarGameObject;
    private bool isDoneAvatarApi = false;
    /// <summary>
    /// Waits for the user-data callback, then loads the avatar controller prefab asynchronously
    /// under the InstantiateObjects object found by path. Release destroys the result.
    /// </summary>
    private IEnumerator SetStartAvatar()
    {

        GameObject InstantiateObjects = GameObject.Find("CommonRoot/CommonGameObject/InstantiateObjects");

        while (!isDoneAvatarApi)
        {
            yield return 0;
        }
        //アバター読み込み
        var request = Resources.LoadAsync("Common/Avatar/Prefabs/AvatarController");
        yield return request;
        AvatarGameObject = (GameObject)Instantiate(request.asset as GameObject, InstantiateObjects);
        InstantiateObjects = null;
    }
    #endregion
    
    //BGMSettingがOn、Offかどうかで再生のされ方が変わる設定
    public void DefaultBGM()
    {
        // Re-reads the stored setting before each play, so a change made on the BGM setting screen
        // applies to the next call.
        bgmSetting.GetTempBGMSetting();
        SoundPlayer.Instance.BgmPlay(bgmSetting.TempBGMPath, bgmSetting.TempBGMFile, 0.2f);
    }


    //ネットワーク状態の確認
    public bool CheckNetWork()
    {
        // 現在未接続状態かをチェック（ネットワーク状態を調べるInternetReachabilityプロパティで判定）
        if (Application.internetReachability == NetworkReachability.NotReachable){
            // ネットワークに接続されていない場合の処理
            return false;
        }
        return true;
    }

    /// <summary>
    /// On Android the flag is cleared first. On MyRoom a quit confirmation opens unless one named
    /// "BasicDialog(DoubleButton)" already exists. The back button's onClick then runs only if the
    /// button is active and CheckDisplayCollider returns false.
    /// </summary>
    private void FixedUpdate()
    {
        // ダイアログ等ブロッカー表示時は端末の戻るボタンでシーン遷移が起こらないようにロジックを追加
        if (Application.platform == RuntimePlatform.Android && isBackKeyDown)
        {
            isBackKeyDown = false;
            if (MainSceneController.Instance == null)
            {
                return;
            }
            //選択エリアにいる時は端末の戻るボタンを押すと選択シーンに戻る。
            if (MainSceneController.Instance.CurrentSceneName == "QuestAreaSelect")
            {
                // BGM is restarted before the back action runs.
                MainSceneController.Instance.DefaultBGM();
            }

            if (MainSceneController.Instance.CurrentSceneName == "MyRoom")
            {
                if (GameObjectExtensions.SearchChild(DialogManager.Instance.gameObject, "BasicDialog(DoubleButton)") != null)
                {
                    return;
                }
                CommonDialogs.CreateDoubleButtonDialogMedium(
                    CommonText.Get("Message_CommonConfirm"),
                    CommonText.Get("Message_Back_Title"),
                    CommonText.Get("No"),
                    CommonText.Get("Yes"),
                    null,
                    () =>
                    {
                        Application.LoadLevel("Title");
                    });

            }

                
            if (CommonRootController.Instance == null)
            {
                return;
            }
            UIButton backButton = CommonRootController.Instance.BackButton;
            // The object null check and activeSelf mean a hidden back button never fires, and
            // CheckDisplayCollider returning true suppresses it while a blocker is up.
            if (backButton.gameObject != null && backButton.gameObject.activeSelf && MainViewInstance != null && !MainViewInstance.CheckDisplayCollider())
            {
                EventDelegate.Execute(backButton.onClick);
            }
        }
    }
}
