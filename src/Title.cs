/*
 * Drives the title screen as a phase machine. Update runs one handler per frame, chosen by ePhase,
 * while server callbacks chained one after another move the startup sequence forward between
 * frames. Startup fades in and requests the domain server, then runs start-app with a maintenance
 * check. It resolves the local user by migrating, wiping or creating one, optionally wipes data,
 * fetches payment master data, and finally shows the corner buttons and the touch prompt. A touch
 * leads to a timed wait and a fade-out, after which eMode decides whether to change scene or
 * reopen a title-side panel. Menu and dialog buttons return through two click handlers that
 * dispatch on a number parsed from the object name or on the window name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
//-------------------------------------------------------------------
public class Title : SceneBase
{	
	//-------------------------------------------------------------------
	private enum E_PHASE
	{
		/// <summary>
		/// Phases in the order the title normally passes through them. Update dispatches on the
		/// current value; NONE, set just before a scene change, and MAX match no case, so nothing
		/// runs in them.
		/// </summary>
		NONE			= 0,
		SETUP			,
		FADE_IN,
		/// <summary>
		/// DATADL has no per-frame work: the phase stays here while the API callbacks run, until
		/// setCornerButton moves it to DATADL_FIX.
		/// </summary>
		DATADL,
		DATADL_FIX,
		PLAY,
		/// <summary>
		/// START_WAIT holds for START_WAIT_TIME seconds after a choice before the fade-out starts.
		/// </summary>
		START_WAIT,
		FADE_OUT,
		
		MAX
	}

	private enum E_SUB_PHASE_DATADL
	{
		WAIT					= 0,
		SETUP					,
		API_GET_DOMAIN_SERVER	,
		API_CHECK_MAINTENANCE	,
		API_START_APP			,
		API_GET_MASTER_PAYMENT	,
		API_CREATE_USER			,
		API_SET_USER_NAME		,
		END						,
	}
    /// <summary>
    /// Chooses what _updateFadeOut does once the fade finishes: NEXT changes to eNextScene, the
    /// panel modes show their panel and return to PLAY, and CHACHE_CLEAR only returns to PLAY.
    /// </summary>
    private enum E_MODE
    {
        NEXT=0,
        INHERITING,
        MAINTENANCE,
        CHACHE_CLEAR,
        TRANSFER,
    }
	//-------------------------------------------------------------------
	// ＵＩの変数
	private E_PHASE					ePhase			;						//!< フェーズ
	private E_MODE					eMode;
    /// <summary>
    /// Scene loaded in NEXT mode; set to HOME by the touch handler or to OPENING by the user policy
    /// handler.
    /// </summary>
    private MC_GameMain.E_SCENE     eNextScene;
    /// <summary>
    /// Time.time at the moment a choice was made; START_WAIT measures its delay from this value.
    /// </summary>
    private float                   fStartTime;
    private GameObject				goBg			= null;					//!< 背景
    private GameObject				goBg_sub		= null;					//!<書き割り
	private GameObject				goTouchStart	= null;					//!< タッチでスタート
	private GameObject				goVersionText	= null;					//!< バージョンラベル
    private GameObject              goUserId        = null;                 //!< ユーザーID
    private GameObject              goMenuButton    = null;                 //!< メニューボタン
    private GameObject              goInheritingButton= null;               //!< 引継ぎボタン
    private GameObject              goInheritingMenu= null;                 //!< 引継ぎメニュー
    private GameObject              goTransferMenu  = null;                 //!< 引継ぎメニュー
    private GameObject              goMaintenanceMenu=null;                 //!< メンテナンスメニュー
	private GameObject              goOpening       = null;                 //!< オープニング
    private GameObject              goMenteVertion  = null;                 //!< メンテナンスバージョンラベル
    private GameObject              goMenteUserId   = null;                 //!< ユーザーID
    //-------------------------------------------------------------------
    private int                     isTutorialDoneFlag;
    /// <summary>
    /// Set on the first accepted touch; once true, the title menu, inheriting and menu-item
    /// handlers ignore further clicks.
    /// </summary>
    private bool					isTouchStart	= false	;				//!< タッチでスタートしたかどうか
	public  bool					isOpeningSkipFlag= false;				//!< スキップ

	//-------------------------------------------------------------------
	// 定数
	//-------------------------------------------------------------------
	private const float				START_WAIT_TIME	= 1f;					//!< 決定してから次の画面に進む間の溜め


	//-------------------------------------------------------------------
	// 初期化処理
	//-------------------------------------------------------------------
	/// <summary>
	/// Awake処理
	/// </summary>
	void Awake()
	{
		Debug.Log("--- Title Awake -----");
        // The phase starts at SETUP, so the first Update loads audio and begins the fade-in.
        setup();
		ePhase = E_PHASE.SETUP;
        eMode  = E_MODE.NEXT;
        MC_Master.setSceneNum(MC_Master.E_SCENE_NUM.TITLE);
		// GameObject.Find only returns active objects, so each reference is captured while the
		// scene's objects are still active, and each object is hidden only after it has been
		// found.
		goBg			= GameObject.Find ("Bg_Canvas/BackGround");
		goBg_sub		= GameObject.Find ("Bg_Canvas/BackGround_sub");
		goTouchStart	= GameObject.Find ("TouchStart");
		goTouchStart.SetActive(false);
		goVersionText	= GameObject.Find("UI_Canvas/Layout/TextObject/AppVersion");
        goVersionText.SetActive(false);
        goUserId        = GameObject.Find("UI_Canvas/Layout/TextObject/UserID");
        goUserId.SetActive(false);
		goMenuButton	= GameObject.Find("MenuButton");	
        goInheritingButton=GameObject.Find("InheritingButton");
        goInheritingMenu= GameObject.Find("InheritingMenu");
        goTransferMenu= GameObject.Find("TransferTitleMenu");
        goMaintenanceMenu=GameObject.Find("MaintenanceMenu");

        // Found by full path under MaintenanceMenu. This must come before
        // goMaintenanceMenu.SetActive(false) further down, or Find would return null for these
        // labels.
        goMenteVertion  = GameObject.Find("UI_Canvas/MaintenanceMenu/TextObject/AppVersion");
        goMenteUserId   = GameObject.Find("UI_Canvas/MaintenanceMenu/TextObject/UserID");

        // The shop and push manager prefabs are renamed after Instantiate so they carry the plain
        // name instead of the "(Clone)" suffix, which matters for name-based lookups like the
        // IAPMng check later on.
        var objRes = (GameObject)Resources.Load("Graphics/Home/Prefab/MikucoinShop");
        var obj    = (GameObject)GameObject.Instantiate(objRes);
        obj.name = "MikucoinShop";
		//追加　init時に読み込み
		var objResPush = (GameObject)Resources.Load("Graphics/Common/Prefab/PushMng");
		var objPush = (GameObject)GameObject.Instantiate(objResPush);
		objPush.name = "PushMng";
        Partytrack.start(0, "YOUR_PARTYTRACK_APP_KEY");
        // Every panel and button starts hidden. Corner buttons appear only through
        // setCornerButton, and the menus only through mode or button handlers.
        goBg_sub.SetActive(false);

        goInheritingMenu.SetActive(false);
		goTransferMenu.SetActive(false);
        goMaintenanceMenu.SetActive(false);
        goMenuButton.SetActive(false);
        goInheritingButton.SetActive(false);
    }
	
	/// <summary>
	/// Start処理
	/// </summary>
	void Start()
	{
		// Each canvas is bound to its own camera and sorting layer: background to Back_Camera on
		// BG at plane distance 11, opening to UI_Camera on UI at distance 10, and the UI canvas on
		// FG.
		var	goBgCanvas		= GameObject.Find ("Bg_Canvas");
		goBgCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		goBgCanvas.GetComponent<Canvas>().worldCamera = GameObject.Find("Back_Camera").GetComponent<Camera>();
		goBgCanvas.GetComponent<Canvas>().planeDistance = 11.0f;
		goBgCanvas.GetComponent<Canvas>().sortingLayerName = "BG";

		var	goOpeningCanvas	= GameObject.Find ("Opening_Canvas");
		goOpeningCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		goOpeningCanvas.GetComponent<Canvas>().worldCamera = GameObject.Find("UI_Camera").GetComponent<Camera>();
		goOpeningCanvas.GetComponent<Canvas>().planeDistance = 10.0f;
		goOpeningCanvas.GetComponent<Canvas>().sortingLayerName = "UI";
        MC_Master.resizeCanvas_base(goOpeningCanvas);

        goCanvasUI.GetComponent<Canvas>().sortingLayerName = "FG";
        // News status is reset every time the title scene starts.
        Singleton<MC_GameMaster>.getInstance.eNewsStatus=MC_GameMaster.E_NEWS_STATUS.NONE;
	}
	/// <summary>
	/// OnDestroy処理
	/// </summary>
	void OnDestroy()
	{
	}
	
	/// <summary>
	/// Update処理
	/// </summary>
	void Update()
	{
		// Only one handler runs per frame. The DATADL and PLAY handlers are empty, so those phases
		// just wait for callbacks or input, and any phase with no case does nothing.
		switch (ePhase)
		{
            case E_PHASE.SETUP     : _updateSetup    (); break;
            case E_PHASE.FADE_IN   : _updateFadeIn   (); break;
            case E_PHASE.DATADL    : _updateDataDL   (); break;
            case E_PHASE.DATADL_FIX: _updateDataDLFix(); break;
			case E_PHASE.PLAY      : _updatePlay     (); break;
            case E_PHASE.START_WAIT: _updateStartWait(); break;
            case E_PHASE.FADE_OUT  : _updateFadeOut  (); break;
		}
	}

    //--------------------------------------------------------------------------
    // SETUP
    void _updateSetup()
    {
        // The user ID read from PlayerPrefs "userid" is provisional: GetInt yields 0 when the key
        // is absent, and the domain-server and create-user callbacks later overwrite sUserId.
        Singleton<MC_Config>.getInstance.sVersion = VersionInfo.getAppliVersion();
        Singleton<MC_Config>.getInstance.sUserId = PlayerPrefs.GetInt("userid").ToString();
        //BGM
        Singleton<AudioMng>.getInstance.loadAudioClip("Ghost_Rule_Master1", "Sound/", AudioMng.E_LOAD_TYPE.GAME);
        //タイトルのボイス
        Singleton<AudioMng>.getInstance.loadAudioClip("miku_voice_001", "Sound/", AudioMng.E_LOAD_TYPE.GAME);
        Singleton<AudioMng>.getInstance.loadAudioClip("miku_voice_002", "Sound/", AudioMng.E_LOAD_TYPE.GAME);
        //--
        Singleton<MC_Loading>.getInstance.startFadeIn();
        // The fade is started first; FADE_IN waits for it to finish before any network request is
        // made.
        ePhase = E_PHASE.FADE_IN;
    }
    
    //--------------------------------------------------------------------------
    // フェード中
    void _updateFadeIn()
    {
        // Returns on every frame until the fade completes, so the domain-server request is sent
        // once, on the first frame after the fade ends.
        if (Singleton<MC_Loading>.getInstance.isFade() == true)
        {
            return;
        }
        // The request is registered by name and then sent. _onGetDomainServerAPI continues the
        // chain, and moving to DATADL stops this block from running again.
        GetDomainServerAPI api = new GetDomainServerAPI(Singleton<MC_Config>.getInstance.sVersion, _onGetDomainServerAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("GetDomainServerAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("GetDomainServerAPI");
        ePhase = E_PHASE.DATADL;
    }
    //--------------------------------------------------------------------------
    void _updateDataDL()
    {

    }
    //--------------------------------------------------------------------------
    /// <summary>
    /// データダウンロード終了
    /// </summary>
    void _updateDataDLFix()
    {
        // Reached only after setCornerButton. It runs once because it moves straight to PLAY,
        // playing the first title voice and starting BGM with a 2.5 second delay.
        ePhase = E_PHASE.PLAY;
        Singleton<MC_Sound>.getInstance.loadPlaySE("miku_voice_001", "");

        //ダウンロードが終了してからBGMが流れるように
        Singleton<AudioMng>.getInstance.playBGM_deley("Ghost_Rule_Master1", 2.5f);
    }
    //--------------------------------------------------------------------------
    void _updatePlay()
    {
    }

    //--------------------------------------------------------------------------
	// 決定入力待ち
	void _updateStartWait()
	{
        // Example: a choice made at Time.time 10.0 keeps returning until 11.0, because
        // START_WAIT_TIME is 1 second; after that the fade-out starts and BGM is stopped.
        if (Time.time - fStartTime < START_WAIT_TIME)
		{
			return;
		}
		Singleton<MC_Loading>.getInstance.startFadeOut();
		ePhase = E_PHASE.FADE_OUT;
        Singleton<AudioMng>.getInstance.stopBGM(0.4f);
	}
    
    //--------------------------------------------------------------------------
    void _updateFadeOut()
    {
        // Waits while a fade is running. The maintenance callback sets FADE_OUT without starting a
        // fade, so in that case only isFade decides how long this wait lasts.
        if (Singleton<MC_Loading>.getInstance.isFade() == true)
        {
            return;
        }
		// Tutorial navigation and tips lists are loaded from local storage only while still empty
		// in memory, so re-entering the title does not append them twice; a null result leaves a
		// list empty.
		if (Singleton<MC_GameData>.getInstance.listM_TutorialNaviList.Count == 0)
		{
			var	listData = Singleton<MC_LocalData>.getInstance.loadData<M_TUTORIAL_NAVI_LIST>();
			if (listData != null)
			{
				Singleton<MC_GameData>.getInstance.listM_TutorialNaviList.AddRange(listData);
			}
		}
		if (Singleton<MC_GameData>.getInstance.listM_TipsList.Count == 0)
		{
			var	listData = Singleton<MC_LocalData>.getInstance.loadData<M_TIPS_LIST>();
			if (listData != null)
			{
				Singleton<MC_GameData>.getInstance.listM_TipsList.AddRange(listData);
			}
		}
        // Navigation is set up on every pass with whatever lists are present, even when both are
        // empty.
        Singleton<MC_Navigation>.getInstance.setup(Singleton<MC_GameData>.getInstance.listM_TutorialNaviList, Singleton<MC_GameData>.getInstance.listM_TipsList);
		//--
		if (Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.Count == 0)
		{
			var	dicData = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>("ASSET_BUNDLE_NAME", null);
			if (dicData != null)
			{
				Singleton<MC_GameData>.getInstance.mergeParamDic<M_ASSET_BUNDLE_LIST_2>(dicData);
			}
		}
        // NEXT sets phase NONE before changing scene so Update stops working. Every other mode
        // returns to PLAY and reveals its panel, except CHACHE_CLEAR, which reveals nothing.
        switch (eMode)
        {
            case E_MODE.NEXT:
                ePhase = E_PHASE.NONE;
                Singleton<MC_GameMain>.getInstance.changeScene(eNextScene);
                break;
            case E_MODE.INHERITING:
                ePhase=E_PHASE.PLAY;
                goInheritingMenu.SetActive(true);
                break;
            case E_MODE.MAINTENANCE:
                ePhase = E_PHASE.PLAY;
                goMaintenanceMenu.SetActive(true);
                goMenteVertion.GetComponent<Text>().text = string.Format("Version : {0}", Singleton<MC_Config>.getInstance.sVersion); 
                // sUserId must hold a decimal integer here, because int.Parse throws otherwise.
                // The {0:#,0} format groups digits, so a displayed value of 1234567 becomes
                // "1,234,567" under a comma-grouping culture.
                goMenteUserId.GetComponent<Text>().text = string.Format("ID : {0:#,0}", MC_User.ConvertDispUserID(int.Parse(Singleton<MC_Config>.getInstance.sUserId)));
                break;                
            case E_MODE.TRANSFER:
                ePhase = E_PHASE.PLAY;
                goTransferMenu.SetActive(true);
                break;
            case E_MODE.CHACHE_CLEAR:
                ePhase = E_PHASE.PLAY;
                break;
        }
   }
    //--------------------------------------------------------------------------
    void _setUserId()
    {
        // Uses the same ID formatting as the maintenance panel. It is called from
        // _onGetMasterPaymentAPI, after the earlier callbacks have set sUserId.
        goUserId.GetComponent<Text>().text = string.Format("ID : {0:#,0}", MC_User.ConvertDispUserID(int.Parse(Singleton<MC_Config>.getInstance.sUserId)));  
        goUserId.SetActive(true);
    }
	//--------------------------------------------------------------------------
	//バージョン
	void _setVersionNum()
	{
            //表面には出さないがビルドバージョンを表示
            if (MC_Master.isVarsion_enableDebug(new MC_Master.E_VERSION[] { MC_Master.E_VERSION.V_0_30_0 }))
            {
                // When the debug version check passes for V_0_30_0, the label gets a second line
                // with the build version in parentheses; otherwise only the app version is shown.
                goVersionText.GetComponent<Text>().text = string.Format("Version : {0}\n({1})", Singleton<MC_Config>.getInstance.sVersion, VersionInfo.getBuildVersion());
            }
            else
            {
                goVersionText.GetComponent<Text>().text = string.Format("Version : {0}", Singleton<MC_Config>.getInstance.sVersion);
            }
            goVersionText.SetActive(true);
	}
    //--------------------------------------------------------------------------
    void _cacheClear()
    {
        // Clears Unity's downloaded asset bundle cache, unloads all SYS bundles, removes v1 assets
        // from local data, stores the rmAssetV1 flag and calls deleteAllCaptcha. Player data is
        // wiped separately by _forceRecovery.
        Caching.ClearCache();
        Singleton<AssetBundleMng>.getInstance.unload_all(AssetBundleMng.E_LOAD_TYPE.SYS, true);
        Singleton<MC_LocalData>.getInstance.removeAssetDataAll_v1();//StorageMngからv1のアセットを削除
        //------------------------------
        // クライアント側キャッシュ削除
        //------------------------------
        PlayerPrefs.SetInt("rmAssetV1", 1);//v1アセット削除フラグ
        // PlayerPrefs.Save writes the flag to disk right away instead of waiting for a normal
        // quit.
        PlayerPrefs.Save();
        MC_Master.deleteAllCaptcha();
    }
    //--------------------------------------------------------------------------
    void _forceRecovery()
    {
        // Removes local data with removeDataAll(false) and resets in-memory game data. The
        // all-remove dialog instead passes true and also clears preferences.
        Singleton<MC_LocalData>.getInstance.removeDataAll(false);
        Singleton<MC_GameData>.getInstance.resetAll();
    }
    //--------------------------------------------------------------------------
    bool _checkUserStatus()
    {
        // Returns true when a user ID can be taken from current-format or old-format U_STATUS
        // data, so the caller goes on to _onStartAppAPI. Returns false when the chain stops here,
        // either for the contact dialog or because CreateUserAPI was sent and _onCreateUserAPI
        // will continue it.
        List<U_STATUS> uList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
        List<U_STATUS> uList_old = Singleton<MC_LocalData>.getInstance.loadData_old<U_STATUS>();
        if ((uList != null) && (uList.Count > 0) && (uList[0].USER_ID > 0))
        {
            //--------------------------------------
            // ver3からのデータで、ユーザIDが存在
            //--------------------------------------
            List<U_TRANSFER> tx = Singleton<MC_LocalData>.getInstance.loadData<U_TRANSFER>();
            // A transfer record with a non-empty OLD_UUID triggers a cache clear and a local data
            // wipe before the ID and UUID are stored in config.
            if ((tx != null) && (tx.Count > 0) && !string.IsNullOrEmpty(tx[0].OLD_UUID))
            {
                _cacheClear();
                _forceRecovery();
            }
            Singleton<MC_Config>.getInstance.sUserId = uList[0].USER_ID.ToString();
            Singleton<MC_Config>.getInstance.sUuId = uList[0].UUID;
        }
        else if ((uList_old != null) && (uList_old.Count > 0) && uList_old[0].USER_ID > 0)
        {
            //--------------------------------------
            // ver3からのデータで、ユーザIDが存在
            // 旧形式で作られたデータ
            //--------------------------------------
            Singleton<MC_PlayerPrefs>.getInstance.setData(MC_PlayerPrefs.E_KEY.USER_ID, uList_old[0].USER_ID);
            // Old-format data: the ID is saved to MC_PlayerPrefs, U_STATUS records are converted
            // with dataUpdate_toVer2, and cache and data are wiped. This branch still returns
            // true.
            Singleton<MC_PlayerPrefs>.getInstance.save();
            Singleton<MC_LocalData>.getInstance.dataUpdate_toVer2<U_STATUS>();
            _cacheClear();
            _forceRecovery();
        }
        else
        {
            //--------------------------------------
            // ユーザIDが従来情報のみ。
            //--------------------------------------
            int     iUserId = (int)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.USER_ID, 0);
            // If there is no local status but preferences hold a positive ID, a contact dialog
            // opens whose button leads to the inquiry page through onWindowClick. An ID of 0, the
            // default, is treated as a first launch.
            if(iUserId > 0)
            {
                //------------------
                // データがリセットされている可能性がある。
                //------------------
                string  title   = string.Concat("ユーザーID: ", MC_User.ConvertDispUserID(iUserId));
                string  msg     = "お手数おかけいたしますが、\n"
                                + "この画面のスクリーンショットを添付の上、\n"
                                + "下記、お問い合わせより\nご連絡下さいますようお願いいたします。\n\n"
                                + "ご返信にて引継ぎIDを発行させていただきます\n";
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam.Add(MC_WindowMng.KEY_TITLE, title );
                dicParam.Add(MC_WindowMng.KEY_MESSAGE , msg );
			    dicParam.Add(MC_WindowMng.KEY_C_BTN , "お問い合わせ");
			    Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_AuthError",
																	dicParam,
																	MC_WindowMng.E_BTN_TYPE.ONE,
																	0,
																	null, null, onWindowClick, null);
            }
            else
            {
                //-----------------
                // ユーザーIDが存在しない。（完全な初回起動）。
                //-----------------
                Singleton<MC_PlayerPrefs>.getInstance.setData(MC_PlayerPrefs.E_KEY.IS_TUTORIAL, 1);//初回起動
                // First launch: IS_TUTORIAL is saved as 1 before the create-user request is sent,
                // and that request's callback resumes the normal start sequence.
                Singleton<MC_PlayerPrefs>.getInstance.save();
                Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.TopPage);
                CreateUserAPI api = new CreateUserAPI(Singleton<MC_Config>.getInstance.sVersion, _onCreateUserAPI);
                Singleton<MC_ApiMng>.getInstance.createApi("CreateUserAPI", api);
                Singleton<MC_ApiMng>.getInstance.request("CreateUserAPI");
            }
            // Both no-ID cases return false, so _onCheckMaintenanceAPI does not call
            // _onStartAppAPI itself.
            return false;
        }
        return true;
    }
    //--------------------------------------------------------------------------
    void _onGetDomainServerAPI( bool bConnect )
    {
        // On a failed connection it only returns, and the phase stays at DATADL.
        if (bConnect == false)
        {
            return;
        }
        // Config is filled from the loaded status. StartAppAPI is then sent with
        // _onCheckMaintenanceAPI as its callback, so the maintenance check runs on the start-app
        // result.
        MC_User.loadUserStatus();
        Singleton<MC_Config>.getInstance.sUserId    = Singleton<MC_GameData>.getInstance.cU_Status.USER_ID.ToString();
        Singleton<MC_Config>.getInstance.sUuId      = Singleton<MC_GameData>.getInstance.cU_Status.UUID;

        StartAppAPI api = new StartAppAPI(_onCheckMaintenanceAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("StartAppAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("StartAppAPI");
    }

    //--------------------------------------------------------------------------
    void _onCheckMaintenanceAPI(bool bConnect)
    {
        if (bConnect == false)
        {
            return;
        }
        // Reads the result code of the last response from MC_GameData. Either maintenance code
        // switches to MAINTENANCE mode and jumps to FADE_OUT, which then shows the maintenance
        // panel with version and ID.
        MC_ApiMng.E_SERVER_ERROR code = (MC_ApiMng.E_SERVER_ERROR)Singleton<MC_GameData>.getInstance.cResult.CODE;
        if ((code == MC_ApiMng.E_SERVER_ERROR.MAINTENANCE) || (code == MC_ApiMng.E_SERVER_ERROR.EMERGENCY_MAINTENANCE))
        {
            eMode = E_MODE.MAINTENANCE;
            ePhase = E_PHASE.FADE_OUT;
            return;
        }
        // _onStartAppAPI is called directly, with true, only when _checkUserStatus finds an
        // existing user.
        if (_checkUserStatus() == false)
        {
            return;
        }
        _onStartAppAPI(true);
    }

    //--------------------------------------------------------------------------
    void _onStartAppAPI( bool bConnect )
    {
        if (bConnect == false)
		{
			return;
		}
		// Analytics
		Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.StartApp);
        ChangeGameCenterText();
        // A pending newer app version shows a one-button dialog and ends the chain here. The
        // payment request is never sent, so the phase stays at DATADL while that dialog is open.
        if (Singleton<MC_GameMaster>.getInstance.nAppExistNewVersion == 1)
        {
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            dicParam.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("AppVersionUpRequest_Dialog_Title"));
            dicParam.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("AppVersionUpRequest_Dialog_Message"));
            dicParam.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_VersionUp",
                                                                dicParam,
                                                                MC_WindowMng.E_BTN_TYPE.ONE,
                                                                0,
                                                                null, null, onWindowClick, null);
        }
        else
        {
            // When nAppIsInitData is 1, cache and local data are wiped first. If the previous app
            // version compares below 3.0.0, where comparisonVarsion returns -1, the saved BGM keys
            // are also deleted and preferences saved.
            if (Singleton<MC_GameMaster>.getInstance.nAppIsInitData == 1)
            {
                _cacheClear();
                _forceRecovery();

                if (MC_Master.comparisonVarsion(Singleton<MC_GameMaster>.getInstance.sPrevAppVersion, "3.0.0") == -1)
                {
                    PlayerPrefs.DeleteKey("BGM_AREA");
                    PlayerPrefs.DeleteKey("BGM_PATH");
                    PlayerPrefs.DeleteKey("BGM_FILE");
                    PlayerPrefs.DeleteKey("BGM_TITLE");
                    PlayerPrefs.DeleteKey("BGM_LEVEL");
                    PlayerPrefs.DeleteKey("BGM_TAB");
                    PlayerPrefs.Save();
                }

            }
            //-----------------
            // デイリーウインドウ処理が走らないように先に取得
            //-----------------
            isTutorialDoneFlag = MC_User.Status.IS_TUTORIAL_DONE;
            // isTutorialDoneFlag, read just above, is 1 once the tutorial is done and decides
            // which corner button appears and where a touch leads. The payment master request
            // follows, and its callback finishes setup.
            GetMasterPaymentAPI api = new GetMasterPaymentAPI(_onGetMasterPaymentAPI);
            Singleton<MC_ApiMng>.getInstance.createApi("GetMasterPaymentAPI", api);
            Singleton<MC_ApiMng>.getInstance.request("GetMasterPaymentAPI");
        }
    }
    //--------------------------------------------------------------------------
    void _onGetMasterPaymentAPI( bool bConnect )
    {
        if (bConnect == false)
        {
            Debug.Log("_onGetMasterPaymentAPI Error");
            return;
        }
		// Analytics
		Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.Payment);
		//-------------
		//--
		GameObject goIAP = GameObject.Find ("IAPMng");
        // The IAP manager is created from its prefab only when no object named IAPMng exists; an
        // existing one is reinitialized instead of being instantiated again.
        if(goIAP == null )
		{
			Debug.Log("IAPMng create.");
			var	objRes = (GameObject)Resources.Load("Graphics/Shop/Prefab/IAPMng");
			var	obj = (GameObject)GameObject.Instantiate(objRes);
			obj.name = "IAPMng";
		}
		else
		{
			IAPMng.m_Singleton.InitializeIAP();
		}
		// Version and ID labels are shown, then setCornerButton moves the phase to DATADL_FIX.
		_setVersionNum();
        _setUserId();
        //--
        if ( isTutorialDoneFlag != 1 )
        {
            setCornerButton();
        }
        else
        {
            // setCornerButton runs in both branches. When the tutorial is done, the saved SE and
            // BGM volumes from MC_PlayerPrefs are also applied.
            setCornerButton();
            Singleton<AudioMng>.getInstance.setVolumeSe((float)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_SE_VOLUME));
            Singleton<AudioMng>.getInstance.setVolumeBgm((float)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME));
        }
    }
    //--------------------------------------------------------------------------
    void _onCreateUserAPI( bool bConnect )
    {
		if (bConnect == false)
		{
			return;
		}
		// Analytics
		Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.Create);
		
		// The newly created status is read back from local data. If present, its ID goes to config
		// and to PlayerPrefs "userid", the key _updateSetup reads on the next start.
		List<U_STATUS> uList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
		if((uList != null) && (uList.Count > 0))
		{
			Singleton<MC_Config>.getInstance.sUserId = uList[0].USER_ID.ToString();
			Singleton<MC_Config>.getInstance.sUuId = uList[0].UUID;
			PlayerPrefs.SetInt("userid", uList[0].USER_ID);
		}
        PlayerPrefs.Save();

        // Continues as if start-app had succeeded, rejoining the path taken by existing users.
        _onStartAppAPI( true );
    }

    //--------------------------------------------------------------------------
    void _onGetMasterTextAPI( bool bConnect )
    {
        if (bConnect == false)
        {
            return;
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>
    /// タイトルメニューの項目が押下された
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eBtnType"></param>
    void _onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Menu items are ignored once a touch start has been accepted.
        if (isTouchStart)
        {
            return;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
        // The menu number is the digits of the clicked object's name joined together: "Item_03"
        // gives 3 and "Btn1_2" gives 12. A name without digits makes int.Parse throw. Numbers with
        // no case only play the click sound.
        int iMenuNo = int.Parse(Regex.Replace(go.name, "[^0-9]", string.Empty));
        switch (iMenuNo)
        {
            // Cases 0, 1 and 7 open two-button confirmation windows. Their result comes back to
            // onWindowClick, keyed by window name.
            case 0:
            {
                // データ復旧
                string title    = "データ復旧の実行確認";
                string msg      = "修復データをダウンロードします。\nプレイヤーデータは削除されません。\nこの操作には時間がかかる可能性があります。\n本当によろしいですか？";
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam.Add(MC_WindowMng.KEY_TITLE, title );
                dicParam.Add(MC_WindowMng.KEY_MESSAGE , msg );
                dicParam.Add(MC_WindowMng.KEY_L_BTN , Singleton<MC_CommonText>.getInstance.Get("No"));
                dicParam.Add(MC_WindowMng.KEY_R_BTN , Singleton<MC_CommonText>.getInstance.Get("Yes"));
                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ForceRecovery",
                                                                    dicParam,
                                                                    MC_WindowMng.E_BTN_TYPE.TWO,
                                                                    0,
                                                                    onWindowClick, onWindowClick, null, null);
                break;
            }
            case 1:
            {
                // キャッシュクリア
                string title    = "キャッシュデータ削除の実行確認";
                string msg      = "全てのキャッシュを削除します。\nプレイヤーデータは削除されません。\nこの操作を行うと再度ゲームを始める際にリソースデータを全てダウンロードし直します。\n再取得には時間が掛かります。\n本当によろしいですか？";
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam.Add(MC_WindowMng.KEY_TITLE, title );
                dicParam.Add(MC_WindowMng.KEY_MESSAGE , msg );
                dicParam.Add(MC_WindowMng.KEY_L_BTN , Singleton<MC_CommonText>.getInstance.Get("No"));
                dicParam.Add(MC_WindowMng.KEY_R_BTN , Singleton<MC_CommonText>.getInstance.Get("Yes"));
                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_CacheClear",
                                                                    dicParam,
                                                                    MC_WindowMng.E_BTN_TYPE.TWO,
                                                                    0,
                                                                    onWindowClick, onWindowClick, null, null);
                break;
            }
            // Opens the inheriting input panel, then closes the title menu window.
            case 2:
                // 引継ぎ
                onInheritingButton();
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case 3:
                // 引継ぎメニューの切り替え
                if (goTransferMenu.activeSelf)
                {
                    goTransferMenu.SetActive(false);
                }
                else
                {
                    goTransferMenu.SetActive(true);
                }
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case 4:
            {
                // お問い合わせ
                string url = MC_Master.getInquiryUrl();
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam.Add("WebViewURL", url);
                Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView",
                                                                  "Graphics/Common/Prefab/",
                                                                  dicParam,
                                                                  null, null, null, null);
                break;
            }
            // Deletes all MC_PlayerPrefs values and reloads the title scene, with no confirmation
            // step.
            case 6:
                Singleton<MC_PlayerPrefs>.getInstance.deleteAll();
                Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
                break;
            case 7:
            {
                // 全削除
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam.Add(MC_WindowMng.KEY_TITLE, "一から");
                dicParam.Add(MC_WindowMng.KEY_MESSAGE, "やり直しますか？");
                dicParam.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
                dicParam.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_AllRemove",
                                                                    dicParam,
                                                                    MC_WindowMng.E_BTN_TYPE.TWO,
                                                                    0,
                                                                    onWindowClick, onWindowClick, null, null);
                break;
            }
            case 8:
            {
                // 端末情報
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                dicParam.Add(MC_WindowMng.KEY_TITLE, "端末情報");
                // Shows the screen size in pixels, for example "1080 x 1920".
                dicParam.Add(MC_WindowMng.KEY_MESSAGE, "画面サイズ:" + Screen.width + " x " + Screen.height);
                dicParam.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));
                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "TerminalInfo",
                                                                    dicParam,
                                                                    MC_WindowMng.E_BTN_TYPE.ONE,
                                                                    0,
                                                                    onWindowClick, onWindowClick, onWindowClick, null);
                break;
            }
            case 10:
            {
                // 設定
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                // The config window is added on top in ADD mode with escape enabled, while the
                // other menu windows use CHANGE.
                dicParam.Add(MC_WindowMng.KEY_ENABLE_ESCAPE, "1");
                Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.ADD, "Win_Config",
                                                                  "Graphics/Common/Prefab/",
                                                                  dicParam,
                                                                  null, null, null, null);
                break;
            }
        }
    }

	//--------------------------------------------------------------------------
	public void reload()
	{
        // Restarts the title sequence in place: the next Update runs _updateSetup again, which
        // reloads audio and fades in.
        ePhase = E_PHASE.SETUP;
        eMode  = E_MODE.NEXT;
        MC_Master.setSceneNum(MC_Master.E_SCENE_NUM.TITLE);
	}
    //--------------------------------------------------------------------------
    public void clear()
    {
        // Wipes the cache and local data, draws the fade and reloads the title scene.
        _cacheClear();
        _forceRecovery();
		//--
		Singleton<MC_Loading>.getInstance.drawFade();
		Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
    }

    //--------------------------------------------------------------------------
	// ユーザデータダウンロード終了後、ボタンを表示
	public void setCornerButton()
	{
		// Analytics
		Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.Title);
		//-------------
		goMenuButton.SetActive(false);
        // Both buttons are hidden first. The menu button then shows when the tutorial is done,
        // otherwise the inheriting button shows; the touch prompt shows in either case.
        goInheritingButton.SetActive(false);
        if(isTutorialDoneFlag == 1)
        {
		    goMenuButton.SetActive(true);
            goInheritingButton.SetActive(false);
        }
        else
        {
            goInheritingButton.SetActive(true);
        }
		goTouchStart.SetActive(true);
		// DATADL_FIX makes the next Update start the voice and BGM and enter PLAY. Touches and
		// escape are accepted only from PLAY onward.
		ePhase = E_PHASE.DATADL_FIX;
	}

    //--------------------------------------------------------------------------
    // gamecenter
    public void ChangeGameCenterText()
    {
    }
    
    //-----------------------------------------------------------------------
    // オーバーライド
    public override void onClickEscape()
    {
        // The quit dialog is offered only in PLAY and only when no window is open, so it never
        // stacks on another window.
        if (ePhase != E_PHASE.PLAY)
        {
            return;
        }
        else if (Singleton<MC_WindowMng>.getInstance.isDrawWindow() != false)
        {
            return;
        }

        Dictionary<string, string>	dicParam = new Dictionary<string, string>();
        dicParam.Add(MC_WindowMng.KEY_TITLE, string.Empty );
        dicParam.Add(MC_WindowMng.KEY_MESSAGE, "アプリを終了しますか？" );
        dicParam.Add(MC_WindowMng.KEY_L_BTN, "いいえ" );
        dicParam.Add(MC_WindowMng.KEY_R_BTN, "はい" );
        // Added in ADD mode; its buttons return to onWindowClick under the name Win_Quit.
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.ADD, "Win_Quit", dicParam,
															MC_WindowMng.E_BTN_TYPE.TWO,
															0,
															onWindowClick, onWindowClick);

    }
    //-----------------------------------------------------------------------
    public void cbTouchStart()
    {
        // Ignored outside PLAY, so touches during startup, the wait or the fade-out do nothing.
        if ( ePhase != E_PHASE.PLAY)
        {
            return;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
        // Set early so the menu and inheriting handlers stop accepting input; the playing sound is
        // stopped before the second voice starts.
        isTouchStart = true;
        Singleton<AudioMng>.getInstance.stopSE();
        //No2 voice
        Singleton<MC_Sound>.getInstance.loadPlaySE("miku_voice_002", "");

        if(null != goTouchStart)
        {
			goTouchStart.GetComponent<Animator>().SetBool("isClick", true);
        }
		Singleton<MC_Loading>.getInstance.setFadeColor(Color.black);
		Singleton<MC_Loading>.getInstance.hideLogo();
		// With the tutorial done, the title waits one second and then fades to HOME. Otherwise it
		// fades out, stops BGM and shows the user policy window, whose first button leads to
		// OPENING through the same wait.
		if (isTutorialDoneFlag == 1)
		{
            eMode = E_MODE.NEXT;
            fStartTime = Time.time;
            ePhase = E_PHASE.START_WAIT;
            eNextScene = MC_GameMain.E_SCENE.HOME;
		}
		else
		{
            Singleton<MC_Loading>.getInstance.setDrawMode(MC_Loading.E_DRAW_MODE.NONE);
            Singleton<MC_Loading>.getInstance.startFadeOut();
            Singleton<AudioMng>.getInstance.stopBGM(0.2f);
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_UserPolicy",
                                                              "Graphics/Common/Prefab/",
                                                              dicParam,
                                                              onWindowClick, onWindowClick, null, null);
            // Analytics
            Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.Contract);
        }
    }
    /// <summary>
    /// 引継ぎボタン
    /// </summary>
    public void onInheritingButton()
    {
        if (isTouchStart)
        {
            return;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
        // The transfer-input prefab is instantiated, its navigation bar is hidden and its input
        // box base position is set to zero.
        var objRes = (GameObject)Resources.Load("Graphics/Home/Prefab/TransferInputId");
        var obj    = (GameObject)GameObject.Instantiate(objRes);
        obj.transform.Find("NavigationBar").gameObject.SetActive(false);
        obj.transform.Find("TransferInputBox").gameObject.GetComponent<MC_DrawStyle>().setBasePos(Vector3.zero);
        var goBaseUI=goInheritingMenu;
        // SetParent keeps the world position by default, so local position and scale are reset
        // afterwards to place the panel at the menu's origin at unit scale.
        obj.transform.SetParent(goBaseUI.transform);
        //-------
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale    = Vector3.one;

        //--
        goInheritingMenu.SetActive(true);
    }
    /// <summary>
    /// メニューボタンが押下された
    /// </summary>
    public void onClickMenuButton()
    {
        if (isTouchStart)
        {
            return;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
        dicParam.Add(MC_WindowMng.KEY_TITLE, "メニュー");
        // IS_TUTORIAL passes the tutorial flag as text, "1" when done. Clicks on the menu's items
        // return to _onWindowClick.
        dicParam.Add("IS_TUTORIAL", isTutorialDoneFlag.ToString());
        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_TitleMenu",
                                                          "Graphics/Common/Prefab/",
                                                          dicParam,
                                                          _onWindowClick, _onWindowClick, _onWindowClick);
    }

    /// <summary>
    /// ウインドウのボタンが押下された
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eBtnType"></param>
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Dispatches on the name of the window object that raised the click; names with no case
        // are ignored.
        switch (go.name )
        {
			case "Win_UserPolicy":
				// E_BTN_TYPE.ONE accepts the policy and schedules the opening scene after the
				// one-second wait, and TWO reloads the title. The window is closed in both cases.
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
					// Analytics
					Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.OpMovie);
					//-------------
					eMode = E_MODE.NEXT;
					fStartTime = Time.time;
					ePhase = E_PHASE.START_WAIT;
					eNextScene = MC_GameMain.E_SCENE.OPENING;
				}
				else
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.TWO)
				{
					Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
					Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);

				}
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
		
            case "Win_CacheClear":
                // Only E_BTN_TYPE.ONE runs the clear; any other button closes the window with the
                // cancel sound. After clearing, a Win_BackTitle notice opens, and its button
                // reloads the title.
                if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                    _cacheClear();
                    string title    = "完了";
                    string msg      = "キャッシュクリアが完了しました。\nゲームを開始するとリソースの再ダウンロードが始まります。";
                    Dictionary<string, string> dicParam = new Dictionary<string, string>();
                    dicParam.Add(MC_WindowMng.KEY_TITLE, title );
                    dicParam.Add(MC_WindowMng.KEY_MESSAGE , msg );
					dicParam.Add(MC_WindowMng.KEY_C_BTN , Singleton<MC_CommonText>.getInstance.Get("OK"));
					Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_BackTitle",
                                                                        dicParam,
                                                                        MC_WindowMng.E_BTN_TYPE.ONE,
                                                                        0,
                                                                        null, null, onWindowClick);
                }
                else
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel", "");
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                }
                break;

            case "Win_ForceRecovery":
                // Same pattern as the cache clear, except that E_BTN_TYPE.ONE runs _forceRecovery
                // before the Win_BackTitle notice.
                if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                    _forceRecovery();
                    string title    = "完了";
                    string msg      = "ゲームを開始すると修復データをダウンロードします。";
                    Dictionary<string, string> dicParam = new Dictionary<string, string>();
                    dicParam.Add(MC_WindowMng.KEY_TITLE, title );
                    dicParam.Add(MC_WindowMng.KEY_MESSAGE , msg );
					dicParam.Add(MC_WindowMng.KEY_C_BTN , Singleton<MC_CommonText>.getInstance.Get("OK"));
					Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_BackTitle",
                                                                        dicParam, 
                                                                        MC_WindowMng.E_BTN_TYPE.ONE,
                                                                        0,
                                                                        null, null, onWindowClick);
                }
                else
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel", "");
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                }
                break;
            case "Win_VersionUp":
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
                // AppStoreRedirectURL is a format string filled with the web URL plus a slash and
                // the number 2. This case does not close the window.
                string prevAppStoreURL = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("AppStoreRedirectURL"),
                                                       Singleton<MC_Config>.getInstance.sWebUrl + "/",
                                                       2);
                Application.OpenURL(prevAppStoreURL);
                break;
			case "Win_AuthError":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");					
				// Opens the inquiry page in the external browser and leaves the error window in
				// place.
				Application.OpenURL(MC_Master.getInquiryUrl());
				break;
			case "Win_Close":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
			case "Win_BackTitle":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", "");
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
				break;
			case "Win_Quit":
				// Only E_BTN_TYPE.ONE quits the application; the window is closed in every case.
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					Application.Quit();
				}
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
			case "Win_AllRemove":
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					// Full reset: cache, all local data via removeDataAll(true), in-memory data
					// and preferences are all wiped before the title reloads.
					_cacheClear();
					Singleton<MC_LocalData>.getInstance.removeDataAll(true);
					Singleton<MC_GameData>.getInstance.resetAll();
					Singleton<MC_PlayerPrefs>.getInstance.deleteAll();
					Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
				}
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
			// The device info window has only an OK button, so any click just closes it.
			case "TerminalInfo":
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;
        }
    }
}
