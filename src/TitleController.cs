/*
 * Runs the title screen startup in stages. Start places the web API controller and push manager
 * prefabs, then either continues directly or waits for a domain server API call before running
 * domainAppCallback. That coroutine moves old local data files into the current storage when no
 * user id exists yet. It then waits for the start-app API. Its callback sets isNotAppStart, which
 * decides whether startup finishes, whether the title button may change scenes, and whether the
 * background collider is turned back on. The remaining handlers react to buttons and to the
 * Android back key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;
using BrireFen.Sound;

/// <summary>
/// タイトル画面のControllerクラス
/// </summary>
public class TitleController : ArcMonoBehaviour
{
    #region フィールド
    /// <summary>
    /// ゲームオブジェクトのUIRootのインスタンス.
    /// </summary>
    private GameObject uiRootObj;
    
    /// <summary>
    /// ゲームオブジェクトのGameRootのインスタンス.
    /// </summary>
    private GameObject gameRootObj;
    
    /// <summary>
    /// タイトル画面上にあるボタンのインスタンス.
    /// </summary>
    private GameObject splashButton;
    
    /// <summary>
    /// 再生出力装置 (聞き手)(例：音声) のインスタンス.
    /// </summary>
    private AudioSource audioSource;
    
    /// <summary>
    /// Cached in Awake; it is disabled during startup checks and re-enabled only when startup
    /// completes.
    /// </summary>
    private Collider backgroundCollider;
    
    /// <summary>
    /// Starts true and is cleared in three cases: a fresh database is created, a normal start needs
    /// no sync, or a finished forced sync is detected. While it is true, title taps and data
    /// recovery are ignored.
    /// </summary>
    private bool isNotAppStart = true;
    
    /// <summary>
    /// ドメインサーバに接続する際のAPIコントローラークラスのインスタンス.
    /// </summary>
    private GetDomainServerAPIController domainCtrl;
    
    /// <summary>
    /// クライアントのアプリバージョンNO.
    /// </summary>
    private string appVersionNo;
    
    private int platformType;
    
    /// <summary>
    /// タイトル画面のView.
    /// </summary>
    public TitleView ViewInstance;
    
    /// <summary>
    /// パーティトラック計測で使用するアプリケーションID.
    /// </summary>
    private int partyTrack_appId = 0;
    
    /// <summary>
    /// パーティトラック計測で使用するアプリケーションキー.
    /// </summary>
    private string partyTrack_appKey;
    
    /// <summary>
    /// パーティトラック計測のModel.
    /// </summary>
    private PartyTrackModel partyTrackModel = new PartyTrackModel();
    #endregion
    
    #region メソッド
    /// <summary>
    /// ゲームオブジェクト生成時の処理.
    /// </summary>
    private void Awake()
    {
        // Fixes the frame rate for the whole app, not only for this scene.
        Application.targetFrameRate = 30;
        
        gameRootObj = gameObject.SearchChild("GameRoot");
        uiRootObj = gameObject.SearchChild("UIRoot");
        
        // Assumes UIRoot was found; a missing UIRoot would make this line throw.
        this.splashButton = this.uiRootObj.SearchChild("Button_Touch");

        GameObject background = this.uiRootObj.SearchChild("Background");
        if (background != null)
        {
            // Only cached when the Background child exists, so later uses check for null.
            this.backgroundCollider = background.collider;
        }
    }
    
    /// <summary>
    /// ゲームオブジェクトがアクティブになった際の処理.
    /// </summary>
    private void Start()
    {   
        // WebApiController(プレハブ)を配置する.
        GameObject webApiControllerObj = (GameObject)Resources.Load("Common/Prefabs/Data/WebApiController");
        Instantiate(webApiControllerObj, gameRootObj);
        
        // Read immediately after instantiation, so the singleton must already resolve to the new
        // instance at this point.
        appVersionNo = SingletonMonoBehaviour<WebApiController>.Instance.ClientAppVersion;
        platformType = SingletonMonoBehaviour<WebApiController>.Instance.PlatformType;
        
        // FelloPushManager(プレハブ)を配置する.
        GameObject pushManagerObj = (GameObject)Resources.Load("Common/Prefabs/FelloPush/FelloPushManager");
        Instantiate(pushManagerObj, gameRootObj);
        
        // When the configured API URL differs from the domain URL, the domain server call is
        // skipped and startup continues at once.
        if (WebApiController._ApiUrl != SingletonMonoBehaviour<WebApiController>.Instance.DomainUrl)
        {
            StartCoroutine(domainAppCallback());
            return;
        }
        
        domainCtrl = new GetDomainServerAPIController(appVersionNo);
        // The continuation is set before StartApi so it is in place when the response arrives.
        domainCtrl.RequestMethod = () => { StartCoroutine(domainAppCallback()); };
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetDomainServerAPIResponse>(domainCtrl);
    }
    
    /// <summary>
    /// ドメインサーバのAPIコールバック.
    /// </summary>
    private IEnumerator domainAppCallback()
    {
        if (this.backgroundCollider != null)
        {
            this.backgroundCollider.enabled = false;
        }
        
        // 開始パーティートラック計測を送信する.
        this.partyTrackModel.SendAppStart();
        
        // (端末移行処理なしの場合)旧ユーザデータがある={データ更新}
        if (new UserModel().GetUserId() == -1)
        {
            List<BrireFen.WebApi.U_STATUS> uStatusList = CommonDataManager.LoadDataFileOld<BrireFen.WebApi.U_STATUS>();
            // Migration runs only when there is no user id and an old status file with a non-null
            // first record exists.
            if (uStatusList != null && uStatusList.Count > 0 && uStatusList[0] != null)
            {
                BasicDialogController dialog = CommonDialogs.CreateMessageDialogMedium(string.Empty, "データを更新しています...");
                // The conversions below run synchronously without yielding, so this wait gives the
                // progress dialog a chance to appear first.
                yield return new WaitForSeconds(1f);
                
                // Each call loads one table's old file, deletes it, saves any non-empty data in
                // the current format and clears that table's in-memory data.
                this.convertLocalDataFile<BrireFen.WebApi.APITRANSACTION>();
                this.convertLocalDataFile<L_ASSET_BUNDLE_LIST>();
                this.convertLocalDataFile<BrireFen.WebApi.L_BOOK>();
                this.convertLocalDataFile<BrireFen.WebApi.L_CARD>();
                this.convertLocalDataFile<BrireFen.WebApi.L_CONFIG>();
                this.convertLocalDataFile<BrireFen.WebApi.L_FRIEND>();
                this.convertLocalDataFile<BrireFen.WebApi.L_GACHA_RATE>();
                this.convertLocalDataFile<L_LAST_UPDATE>();
                this.convertLocalDataFile<BrireFen.WebApi.L_MISSION>();
                this.convertLocalDataFile<BrireFen.WebApi.L_PRESENT>();
                this.convertLocalDataFile<BrireFen.WebApi.L_REWARD>();
                this.convertLocalDataFile<BrireFen.WebApi.L_SYNC_TABLE>();
                this.convertLocalDataFile<BrireFen.WebApi.L_USER_AVATAR>();
                this.convertLocalDataFile<BrireFen.WebApi.L_USER_AVATAR_BOOK>();
                this.convertLocalDataFile<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
                this.convertLocalDataFile<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>();
                this.convertLocalDataFile<BrireFen.WebApi.M_AREA>();
                this.convertLocalDataFile<BrireFen.WebApi.M_ATTRIBUTE>();
                this.convertLocalDataFile<BrireFen.WebApi.M_AVATAR>();
                this.convertLocalDataFile<BrireFen.WebApi.M_AVATAR_ITEM>();
                this.convertLocalDataFile<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
                this.convertLocalDataFile<BrireFen.WebApi.M_BATTLE_SOUND>();
                this.convertLocalDataFile<BrireFen.WebApi.M_CARD>();
                this.convertLocalDataFile<BrireFen.WebApi.M_CHARACTER>();
                this.convertLocalDataFile<BrireFen.WebApi.M_EFFECT>();
                this.convertLocalDataFile<BrireFen.WebApi.M_EVENT>();
                this.convertLocalDataFile<BrireFen.WebApi.M_EVENT_QUEST>();
                this.convertLocalDataFile<BrireFen.WebApi.M_GACHA_LIST>();
                this.convertLocalDataFile<BrireFen.WebApi.M_HOME_BANNER>();
                this.convertLocalDataFile<BrireFen.WebApi.M_INFORMATION>();
                this.convertLocalDataFile<BrireFen.WebApi.M_MASTER_MANAGEMENT>();
                this.convertLocalDataFile<BrireFen.WebApi.M_MUSIC>();
                this.convertLocalDataFile<BrireFen.WebApi.M_QUEST>();
                this.convertLocalDataFile<BrireFen.WebApi.M_SETTING>();
                this.convertLocalDataFile<BrireFen.WebApi.M_SOUND>();
                this.convertLocalDataFile<BrireFen.WebApi.M_STAGE>();
                this.convertLocalDataFile<BrireFen.WebApi.M_TARGET>();
                this.convertLocalDataFile<BrireFen.WebApi.M_TARGET_CHARACTER>();
                this.convertLocalDataFile<BrireFen.WebApi.M_TARGET_SET>();
                this.convertLocalDataFile<BrireFen.WebApi.M_TEXT>();
                this.convertLocalDataFile<BrireFen.WebApi.M_TUTORIAL_NAVI_LIST>();
                this.convertLocalDataFile<BrireFen.WebApi.M_USER_MANAGEMENT>();
                this.convertLocalDataFile<BrireFen.WebApi.U_DECK>();
                this.convertLocalDataFile<BrireFen.WebApi.U_DECK_STATUS>();
                this.convertLocalDataFile<BrireFen.WebApi.U_EVENT>();
                this.convertLocalDataFile<BrireFen.WebApi.U_EVENT_DETAIL>();
                this.convertLocalDataFile<U_LOG>();
                this.convertLocalDataFile<BrireFen.WebApi.U_QUEST>();
                this.convertLocalDataFile<BrireFen.WebApi.U_QUEST_DETAIL>();
                this.convertLocalDataFile<BrireFen.WebApi.U_STATUS>();
                this.convertLocalDataFile<BrireFen.WebApi.U_TUTORIAL>();
                
                // The U_STATUS conversion above cleared that table's in-memory data, so the list
                // loaded before migration is put back here.
                CommonDataManager.SetData(uStatusList);
                
                // Passes the migrated first status record to the web API controller.
                SingletonMonoBehaviour<WebApiController>.Instance.SetUserStatus(uStatusList[0]);
                
                dialog.CloseDialog();
                dialog = null;
                
                // The completion dialog is not waited on; startup continues underneath it.
                CommonDialogs.CreateOneButtonDialogMedium(string.Empty, "データを更新しました。", "閉じる");
                
                yield return null;
            }
        }
        
        if (WebApiController.userDataMode != WebApiController.UserDataMode.forceSyncComplete)
        {
            // StartAppAPI
            bool isEndStartAppApi=false;
            
            StartAppAPIController apiCtrl = new StartAppAPIController(appVersionNo, platformType);
            // The lambda captures the local flag, so the out assignment made in startAppCallback
            // is what the wait loop below sees. The flags are read from apiCtrl when the callback
            // runs.
            apiCtrl.RequestMethod = () => { this.startAppCallback(out isEndStartAppApi, apiCtrl.EXISTNEWVERSION, apiCtrl.ISINITDATA); };
            SingletonMonoBehaviour<WebApiController>.Instance.StartApi<StartAppAPIResponse>(apiCtrl);
            
            // StartAppAPIが処理終了するまで待機
            while (!isEndStartAppApi)
            {
                // Yields one frame per check until the callback has run.
                yield return 0;
            }
            
            // When the callback left start disallowed (new version, forced sync), the view is
            // disabled and nothing below runs. No view init, no sound, and the collider stays off.
            if (this.isNotAppStart)
            {
                Log4u.Log("isNotAppStart");
                this.ViewInstance.DisableView();
                yield break;
            }
        }
        else
        {
            Log4u.Log("ローカルデータ更新は既に完了しています.");
            // A completed forced sync skips the start-app API, resets the mode and allows start
            // directly.
            WebApiController.userDataMode = WebApiController.UserDataMode.created;
            this.isNotAppStart = false;
        }
        
        // 正常起動
        Log4u.Log("//----- アプリ開始 -----//", LogErrorLevel.INFO);
        
        // ゲーム内のステータスを初期化する.
        this.initGameStatus();
        
        // View初期化
        ViewInstance.InitView();
        
        // DataTransferAPIResponseに値が入っていた場合、データ引き継ぎ画面へ遷移
        TransferModel transferModel = new TransferModel();
        List<BrireFen.WebApi.U_TRANSFER> uTransfer = transferModel.GetUTransfer();
        transferModel = null;
        // Jumps to the transfer scene only when the first transfer record has a non-empty OLDUUID.
        // The coroutine still continues, so the sound and collider steps below also run.
        if (uTransfer != null && uTransfer.Count > 0 && !string.IsNullOrEmpty(uTransfer[0].OLDUUID))
        {
            SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("TransferMain", 0.3f);
        }
        
        StartCoroutine(titleSound());
        
        if (!this.isNotAppStart && this.backgroundCollider != null)
        {
            this.backgroundCollider.enabled = true;
        }
    }
    
    /// <summary>
    /// スタートAPIのコールバック.
    /// </summary>
    /// <param name='isEndStartAppApi'>
    /// StartAppAPIがを終了したらtrue/終了していない場合false.
    /// </param>
    /// <param name='existNewVersion'>
    /// 新バージョンリリース有={true}/無={false}.
    /// </param>
    /// <param name='isInitData'>
    /// 初回起動時の初期化データ有={true}/無={false}.
    /// </param>
    private void startAppCallback(out bool isEndStartAppApi, bool existNewVersion, bool isInitData)
    {
        // 新バージョンリリース有の場合、ストア(GooglePlay)に誘導する
        if (existNewVersion)
        {
            Log4u.Log("existNewVersion: " + existNewVersion);
            this.isNotAppStart = true;
            SingletonMonoBehaviour<WebApiController>.Instance.ShowVersionUpRequestDialog();
        }
        // 初期データ取得
        else if (isInitData)
        {
            Log4u.Log("isInitData: " + isInitData);
            UserModel userModel = new UserModel();
            
            // ローカルDB(SQLiteデータベース)がない、もしくはUserIdがない場合は新規取得、
            // ただしUserIdがない場合はCreateUserAPIコール後に取得.
            if (userModel.GetUserId() == -1)
            {
                // 新規データ取得
                Log4u.Log("[[NonCreateMode]]");
                this.isNotAppStart = false;
                
                // Tables and views are dropped before InitDB so the database is rebuilt from
                // empty.
                LocalDataController.DropTableAll();
                LocalDataController.DropViewAll();
                LocalDataController.InitDB();
            }
            // UserIdがあるが整合性が合わない場合(MasterVersion上がったのにDB持っていない)、データ同期処理を行う
            else
            {
                // データ同期処理を行う
                Log4u.Log("[[ForceSyncMode]]");
                this.forceDataSync();
            }
        }
        else
        {
            UserModel userModel = new UserModel();
            // checkNeedDataSync is evaluated only when a user id exists, because of short-circuit
            // evaluation.
            if (userModel.GetUserId() != -1 && this.checkNeedDataSync())
            {
                // UserIdがあるがデータ同期不足の場合、データ同期処理を行う.
                // (旧バージョンでローカルプッシュを登録したため、ゲーム内更新ができなかった対応)
                this.forceDataSync();
            }
            else
            {
                this.isNotAppStart = false;
            }
        }
        
        // API終了
        isEndStartAppApi = true;
        Log4u.Log("startAppCallback終了");
    }
    
    /// <summary>
    /// データ同期処理を行う为.
    /// DB, UserID等の情報を取得
    /// </summary>
    private void forceDataSync()
    {
        // Sets the block flag first so no title tap can start a scene change while the transfer
        // scene loads.
        this.isNotAppStart = true;
        
        WebApiController.userDataMode = WebApiController.UserDataMode.forceSync;
        SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("TransferMain", 0.3f);
    }
    
    /// <summary>
    /// 引継ぎ画面へボタン.
    /// </summary>
    public void OnClickTransferButton()
    {
        Log4u.Log("データ引継ぎ", LogErrorLevel.DEBUG);
        SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("TransferMain", 0.3f);
    }
    
    /// <summary>
    ///  グラフィックで描かれたタイトルボタンが押下された際の処理
    /// </summary>
    public void OnClickTitleButton()
    {
        Log4u.Log("Touch Click", LogErrorLevel.INFO);
        
        // ボタンを押せないようにする
        UIButton.current.enabled = false;

        // BGMを変えるフラグを立てる
        PlayerPrefs.SetInt("GameBGM", 0);

        //ゲーム開始ボタンのアニメーションを再生
        splashButton.animation.Play("SplashButton_Touch_FlashFast");
        
        AudioClip _sound = (AudioClip)Resources.Load("Common/Sounds/miku_voice_002");
        SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(_sound);

        // 次の画面へ移動させるコルーチン（ボタンアニメーション終了まで待つ為）
        StartCoroutine(moveScene());
    }
    
    /// <summary>
    /// 強制データ復旧処理.
    /// </summary>
    public void OnClickForceRecovery()
    {
        Log4u.Log("データ復旧ボタンが押下されました.");
        // Recovery is ignored until startup has allowed the app to start.
        if (this.isNotAppStart)
        {
            return;
        }
        
        // データ復旧の実行確認ダイアログ
        string title = "データ復旧の実行確認";
        string message = "修復データをダウンロードします。\n"
						+ "プレイヤーデータは削除されません。\n"
						+ "この操作には時間がかかる可能性があります。\n"
						+ "本当によろしいですか？";
		
		// By argument order, the first (No) button gets no callback and the second (Yes) button
		// runs forceDataSync.
		CommonDialogs.CreateDoubleButtonDialogMedium(
            title, message,
            CommonText.Get("No"), CommonText.Get("Yes"),
            null, forceDataSync);
    }
    
    /// <summary>
    /// キャッシュデータのクリア.
    /// </summary>
    public void OnClickCacheClear()
    {
        Log4u.Log("キャッシュクリアボタンが押下されました.", LogErrorLevel.INFO);
        
        // キャッシュクリアの実行確認ダイアログ
        string title = "キャッシュデータ削除の実行確認";
        string message = "全てのキャッシュを削除します。\n"
						+ "プレイヤーデータは削除されません。\n"
						+ "この操作を行うと再度ゲームを始める際にリソースデータを全てダウンロードし直します。\n"
						+ "再取得には時間が掛かります。\n"
						+ "本当によろしいですか？";
		
		CommonDialogs.CreateDoubleButtonDialogMedium(
            title, message,
            CommonText.Get("No"), CommonText.Get("Yes"),
            null, () =>
            {
                // Only the asset bundle list table is dropped, so player tables stay intact and
                // resources are fetched again on the next start.
                LocalDataController.DropTable<L_ASSET_BUNDLE_LIST>();
                
                CommonDialogs.CreateOneButtonDialogMedium("完了",
                    "キャッシュクリアが完了しました。\nゲームを開始するとリソースの再ダウンロードが始まります。",
                    CommonText.Get("OK"));
            });
    }
    
    /// <summary>
    /// タイトル音声の制御.
    /// </summary>
    private IEnumerator titleSound()
    {
        // タイトル音声
        yield return StartCoroutine(voiceSEStart());
        
        UserModel userModel = new UserModel();
        // BGM is considered only when a user exists and the tutorial flag is exactly 1.
        if (userModel.GetUserId() != -1)
        {
            // データがある場合のみ
            BrireFen.WebApi.U_STATUS uStatus = userModel.GetLocalUserStatus();
            if (uStatus.ISTUTORIALDONE == 1)
            {
                yield return StartCoroutine(bgmStart());
            }
        }
    }
    
    // 格納データをファイルに保存し、格納されていたファイルを削除する
    private void convertLocalDataFile<T>()
    {
        // The default form deletes the old file after reading it.
        this.convertLocalDataFile<T>(true);
    }
    
    /// <summary>
    /// 格納データをローカルにセーブしして指定したテーブルが格納されているファイルを削除する.
    /// </summary>
    /// <typeparam name="T">
    /// 対象テーブルの型.
    /// </typeparam>
    /// <param name="isDeleteFile">
    /// ファイルを削除するかどうか.
    /// </param>
    private void convertLocalDataFile<T>(bool isDeleteFile)
    {
        // Loads before deleting; reversing these steps would lose the old data.
        List<T> dataList = CommonDataManager.LoadDataFileOld<T>();
        if (isDeleteFile)
        {
            CommonDataManager.DeleteDataFileOld<T>();
        }
        
        // Empty or missing data is not written, but the in-memory clear below happens either way.
        if (dataList != null && dataList.Count > 0)
        {
            CommonDataManager.SaveDataFile(dataList);
        }
        
        CommonDataManager.RemoveAllData<T>(true);
        dataList = null;
    }
    
    /// <summary>
    /// ボイスSEを再生したのち、BGMを再生開始するように処理する.
    /// </summary>
    /// <returns>
    /// The start.
    /// </returns>
    private IEnumerator voiceSEStart()
    {
        // ボイス再生前に音割れすることがあるので少し待機する
        yield return new WaitForSeconds(0.500f);
        
        AudioClip startVoice = Resources.Load("Common/Sounds/miku_voice_001") as AudioClip;
        SingletonMonoBehaviour<SoundPlayer>.Instance.JinglePlay(startVoice);
        
        // ボイスの後にBGMが再生されるようボイスの再生が終わるまで待つ
        yield return new WaitForSeconds(4.800f);
    }
    
    private IEnumerator bgmStart()
    {
        // ボイスはBGMがなってるとききとりにくいのでボイス再生が終わるまでBGMならない
        yield return new WaitForSeconds(0.100f);
        
        AudioClip bgmdata = Resources.Load("Common/Sounds/Rooters_Song_Master1") as AudioClip;
        SingletonMonoBehaviour<SoundPlayer>.Instance.BgmPlay(bgmdata, 0.2f);
    }
    
    /// <summary>
    /// シーンを移動します。
    /// </summary>
    /// <returns>待ち時間</returns>
    private IEnumerator moveScene()
    {
        // ボタンアニメーションが終わるまで待つ
        // ボイスが終わるまでも待つようにする
        // アニメーションが言い終わるまでにボイスが最後まで言い切るので、BGMがなるのが遅すぎるということはなくなった
        if (this.isNotAppStart)
        {
            Log4u.Log("moveScene()が呼ばれましたが,isNotAppStart:trueの為 処理をキャンセルします.");
            UIButton.current.enabled = true;
            this.splashButton.animation.Play("SplashButton_Touch_FlashSlow");
            yield break;
        }
        
        // Waits while the splash animation plays, and also while audioSource plays when that field
        // is set.
        while (splashButton.animation.isPlaying || (audioSource != null && audioSource.isPlaying))
        {
            yield return null;
        }
        
        bool isTutorial = false;
        UserModel userModel = new UserModel();
        // No user id, or a status with ISTUTORIALDONE equal to 0, leads to the tutorial. Any other
        // flag value leads to Main.
        if (userModel.GetUserId() == -1)
        {
            isTutorial = true;
        }
        else
        {
            // ユーザー情報取得
            BrireFen.WebApi.U_STATUS uStatus = userModel.GetLocalUserStatus();
            if (uStatus.ISTUTORIALDONE == 0)
            {
                // チュートリアル未完了の場合
                isTutorial = true;
            }
        }
        
        if (isTutorial)
        {
            // チュートリアル画面へ移動
            SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Tutorial", 0.3f);
        }
        else
        {
            // メイン画面へ移動
            SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Main", 0.3f);
        }
    }
    
    /// <summary>
    /// ゲーム内のステータスを初期化する.
    /// </summary>
    private void initGameStatus()
    {
        // Resets MainSceneController's static states so the main scene starts with no news dialog
        // pending and a data sync set to execute.
        MainSceneController.newsDialogStatus = MainSceneController.NewsDialogStatus.none;
        MainSceneController.dataSyncStatus = MainSceneController.DataSyncStatus.execute;
    }

    /// <summary>
    /// タイトル画面でアプリ終了確認ダイアログを表示する.
    /// </summary>
    private void ShowDialogAtTitle()
    {
        string title = CommonText.Get("Message_CommonConfirm");
		string message = CommonText.Get("Message_Quit_Application");
		// The fallback strings are used when the text lookup returns null.
		CommonDialogs.CreateDoubleButtonDialogMedium(
		    title ?? "確認",
            message ?? "アプリケーションを終了しますか？",
            CommonText.Get("No"), CommonText.Get("Yes"),
			null, () => { Application.Quit(); });
    }
    /// <summary>
    /// バックボタンが押下された際の処理
    /// </summary>
    private void LateUpdate()
    {
        // GetKey stays true for every frame the key is held, so without a guard a dialog would be
        // shown each frame.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            if (SingletonMonoBehaviour<DialogManager>.Instance != null)
            {
                //ダイアログが複数回表示させることを防止する
                if (SingletonMonoBehaviour<DialogManager>.Instance.gameObject.SearchChild("BasicDialog(DoubleButton)") != null)
                   return;

                ShowDialogAtTitle();
                
            }
            else
            {
                // Without a dialog manager, no such check is possible and the dialog is shown
                // directly.
                ShowDialogAtTitle();
                
            }
        }
    }
    
    /// <summary>
    /// 必要ファイルの存在チェックに基づきデータ同期の要不要を判定する.
    /// </summary>
    private bool checkNeedDataSync()
    {
       // True only when all seven files are missing. For example, if only the U_DECK file exists,
       // the result is false and no sync is forced.
       return 
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_DECK>() &&//デッキデータ
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_DECK_STATUS>() &&//デッキステータス
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_EVENT>()&&//U_EVENT
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_EVENT_DETAIL>() &&//U_EVENT_DETAIL
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_QUEST>() &&//クエストデータ
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_QUEST_DETAIL>() &&//クエスト詳細データ
        !CommonDataManager.CheckExistFile<BrireFen.WebApi.U_TUTORIAL>();
    }
    #endregion
}
