/*
 * Serves as the game's central hub: init fetches every shared manager singleton, initializes most
 * of them, sets cache, frame-rate and preference defaults and preloads common sprites, fonts,
 * shaders and sounds, and it must run before update or changeScene, which use those references.
 * update is meant to run once per frame; it pumps the managers in a fixed order and then routes
 * touches and the Escape key. changeScene records the previous scene, releases per-scene sound,
 * API, navigation and Utage data, and starts an asynchronous scene load. getPrevScene maps the
 * scene manager's previous scene name back to an E_SCENE value.
 */
using UnityEngine;

public class MC_GameMain : Singleton<MC_GameMain>
{
	/// <summary>
	/// Indexed by the integer value of E_SCENE, so entry order must match the enum exactly and a
	/// new scene needs an entry at the same position in both. getPrevScene also relies on a name
	/// that contains a shorter one coming after it.
	/// </summary>
	public static string[] sSceneName =
	{
		"Title",
		"Home",
		"Quest",
		"QuestResult",
		"Scene/PvpMain",
		"Scene/RaidMain",
		"Scene/MiniScratch",
		"Scene/MiniAmidaLottery",
		"Scene/Opening",
		"Scene/DebugMenu",
		"Scene/DebugSound",
		"Scene/DebugTempo",
		"Scene/DebugLocalData",
		"Scene/DebugAvatar",
		"Scene/DebugTelop",
		"Scene/DebugEffect",
	};

	public enum E_SCENE //SceneNum
	{
		TITLE = 0,
		HOME,
		QUEST,
		QUEST_RESULT,
		PVP_CARD_BATTLE,
		RAID_BATTLE,
		MINI_SCRATCH,
		MINI_AMIDA_LOTTERY,
		OPENING,

		DEBUG_MENU,
		DEBUG_SOUND,
		DEBUG_TEMPO,
		DEBUG_LOCAL_DATA,
		DEBUG_AVATAR,
		DEBUG_TELOP,
		DEBUG_EFFECT
	};

	public enum E_ERROR_CODE  //ErrCode
	{
		NONE = 0,

		CONNECT = 10,
		RESTART = 11,
		TIMEOUT = 12,
		ASSET_DL = 20,
		PEYMENT = 30,

		MAINTENANCE = 39,

		STAGE_DATA = 40,
	};

	//----------------------------------------
	//共有機能管理クラス
	private SceneMng m_cScene = null;
	private AudioMng m_cAudio = null;
	private ResourceMng m_cResource = null;
	private AssetBundleMng m_cAssetBundle = null;
	private GX_Sprite m_cTexture = null;
	private MC_ApiMng m_cApi = null;
	private MC_ApiAssetMng m_cApiAsset = null;
	private MC_LocalData m_cLocalData = null;
	private MC_GameData m_cGameData = null;
	private MC_Loading m_cLoading = null;
	private MC_IconConnect m_cConnectIcon = null;
	private MC_WindowMng m_cWindowMng = null; 
	private MC_TipsMng m_cTips = null;
	private MC_Navigation m_cNavigation = null;
	private MC_PlayerPrefs m_cPlayerPrefs = null;
	private AnalyticsMng cAnalyticsMng = null;

	private MC_UtageMng m_cUtage = null;
	//マスターデータ管理クラス
	private MC_Config m_cConfig = null;
	private MC_GameMaster m_cMastar = null;
	//共通データ管理クラス
	private MC_CommonText m_cText = null;
	private MC_CommonSetting m_cSetting = null;
	//サウンド管理クラス
	private MC_Sound m_cSound = null;
	//エフェクト管理
	private MC_TouchEffect m_cTouchEffect = null;
	//----------------------------------------

	private UnityEngine.Events.UnityAction onClickEscape = null;
	//----------------------------------------
	//シーンID
	public int nSceneNum = 0;
	public int nSceneNumPrev = 0;

	//-----------------------------------------

	~MC_GameMain()
	{
	}

	/// <summary>
	/// Some steps depend on earlier ones: the preference block reads m_cPlayerPrefs, and the asset
	/// loads at the end use m_cTexture, m_cResource and AudioMng, so those assignments must stay
	/// above them. Resource, local data, player prefs, config, master and analytics singletons are
	/// only fetched here, not init'ed.
	/// </summary>
	public void init()
	{
		nSceneNum = 0;
		nSceneNumPrev = 0;

		//----------------------------------------

		Caching.maximumAvailableDiskSpace = 1024L * 1024 * 1024;
		// Caps the Unity asset cache at 1 GiB (1024 x 1024 x 1024 bytes) and expires entries
		// unused for 150 days, which is 150 x 24 x 60 x 60 = 12,960,000 seconds.
		Caching.expirationDelay = 150 * 24 * 60 * 60;
		Caching.compressionEnabled = true;

		Application.targetFrameRate = MC_Def.FPS_DEFAULT;
		QualitySettings.vSyncCount = MC_Def.VSYNC_COUNT;

		// シーン管理クラス生成
		m_cScene = Singleton<SceneMng>.getInstance;

		// サウンド管理クラス初期化
		m_cAudio = Singleton<AudioMng>.getInstance;
		m_cAudio.init();
		// リソース管理クラス初期化
		m_cResource = SingletonMono<ResourceMng>.getInstance;
		// AssetBundle管理クラス初期化
		m_cAssetBundle = Singleton<AssetBundleMng>.getInstance;
		m_cAssetBundle.init();
		// テクスチャ管理クラス初期化
		m_cTexture = Singleton<GX_Sprite>.getInstance;
		m_cTexture.init();
		// ゲームデータ管理クラス初期化
		m_cGameData = Singleton<MC_GameData>.getInstance;
		m_cGameData.init();
		// ローカルデータ管理クラス初期化
		m_cApi = Singleton<MC_ApiMng>.getInstance;
		m_cApi.init();
		m_cApiAsset = Singleton<MC_ApiAssetMng>.getInstance;
		m_cApiAsset.init();
		m_cLocalData = Singleton<MC_LocalData>.getInstance;
		// ロード管理クラス初期化
		m_cLoading = Singleton<MC_Loading>.getInstance;
		m_cLoading.init();
		// The loading layer starts as opaque white, with its download balloon and progress bar
		// hidden, so the screen stays covered while alpha remains 1.
		m_cLoading.setFadeColor(Color.white);
		m_cLoading.setAlpha(1f);
		m_cLoading.hideDLBalloon();
		m_cLoading.hideProgressBar();
		// タッチエフェクト管理クラス初期化
		m_cTouchEffect = Singleton<MC_TouchEffect>.getInstance;
		m_cTouchEffect.init();
		// コネクト管理クラス初期化
		m_cConnectIcon = Singleton<MC_IconConnect>.getInstance;
		m_cConnectIcon.init();
		// ウィンドウ管理クラス初期化
		m_cWindowMng = Singleton<MC_WindowMng>.getInstance;
		m_cWindowMng.init();
		// Tips管理クラス初期化
		m_cTips = Singleton<MC_TipsMng>.getInstance;
		m_cTips.init();
		// ナビゲーション管理クラス初期化
		m_cNavigation = Singleton<MC_Navigation>.getInstance;
		m_cNavigation.init();
		// プレイヤープリファレンス管理クラス初期化
		m_cPlayerPrefs = Singleton<MC_PlayerPrefs>.getInstance;
		// 演出再生管理クラス初期化
		m_cUtage = Singleton<MC_UtageMng>.getInstance;
		m_cUtage.init();

		//マスターデータ管理クラス
		//コンフィグクラス初期化
		m_cConfig = Singleton<MC_Config>.getInstance;
		//マスターデータ管理クラス初期化
		m_cMastar = Singleton<MC_GameMaster>.getInstance;

		//共通データ管理クラス
		//共通文言初期化
		m_cText = Singleton<MC_CommonText>.getInstance;
		m_cText.init();
		//共通設定初期化
		m_cSetting = Singleton<MC_CommonSetting>.getInstance;
		m_cSetting.init();

		//音声再生クラス初期化
		m_cSound = Singleton<MC_Sound>.getInstance;
		m_cSound.init();

		// アナリティクス管理クラス初期化
		cAnalyticsMng = Singleton<AnalyticsMng>.getInstance;

		// プレイヤープリファレンス
		m_cPlayerPrefs.setData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME, (float)m_cPlayerPrefs.getData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME, 1f));
		// Like the BGM line above, each preference is read with a default and written straight
		// back. A missing key is therefore stored with its default: 1 for the volumes and stamina
		// notice, 2 for both quality settings. An existing value is rewritten unchanged.
		m_cPlayerPrefs.setData(MC_PlayerPrefs.E_KEY.CONFIG_SE_VOLUME, (float)m_cPlayerPrefs.getData(MC_PlayerPrefs.E_KEY.CONFIG_SE_VOLUME, 1f));
		m_cPlayerPrefs.setData(MC_PlayerPrefs.E_KEY.CONFIG_STAMINA_NOTICE, (float)m_cPlayerPrefs.getData(MC_PlayerPrefs.E_KEY.CONFIG_STAMINA_NOTICE, 1f));
		m_cPlayerPrefs.setData(MC_PlayerPrefs.E_KEY.CONFIG_HOME_QUALITY, (float)m_cPlayerPrefs.getData(MC_PlayerPrefs.E_KEY.CONFIG_HOME_QUALITY, 2f));
		m_cPlayerPrefs.setData(MC_PlayerPrefs.E_KEY.CONFIG_QUEST_QUALITY, (float)m_cPlayerPrefs.getData(MC_PlayerPrefs.E_KEY.CONFIG_QUEST_QUALITY, 2f));

		//サウンド・シーン共通部品アセットロード
		m_cTexture.loadSprite("MC_SP_Common", "Graphics/Common/Texture/", GX_Sprite.E_LOAD_TYPE.SYS);

		m_cResource.load<Font>("Font", "Font/FOT-UDMarugo_LargePro-B");
		m_cResource.add("SpriteDefault", new Material(Shader.Find("Sprites/Default")));
		m_cResource.add("ShaderMesh", Shader.Find("Unlit/Custom/Transparent Cutout"));
		m_cResource.add("ShaderParticle", Shader.Find("Mobile/Particles/Additive"));

		Singleton<AudioMng>.getInstance.loadAudioClip("ClickSound_OK", "Sound/", AudioMng.E_LOAD_TYPE.SYS);
		Singleton<AudioMng>.getInstance.loadAudioClip("ClickSound_Cancel", "Sound/", AudioMng.E_LOAD_TYPE.SYS);
		Singleton<AudioMng>.getInstance.loadAudioClip("SE-C01-0929_4416", "Sound/", AudioMng.E_LOAD_TYPE.SYS);
		Singleton<AudioMng>.getInstance.loadAudioClip("se_quest_slip_yuki_1", "Sound/", AudioMng.E_LOAD_TYPE.SYS);

		m_cResource.load("Button_Animation", "Graphics/Common/Animation/Button_Animation");
	}

	/// <summary>
	/// Unloads the common sprite sheet and drops the cached references. Because changeScene
	/// null-checks m_cSound, m_cNavigation and m_cUtage, it skips those releases after remove.
	/// m_cApiAsset is kept, so its connections are still disposed.
	/// </summary>
	public void remove()
	{
		// スプライトリソースアンロード
		m_cTexture.unload("MC_SP_Common", true);
		m_cResource = null;
		m_cLocalData = null;
		m_cConfig = null;
		m_cMastar = null;
		m_cText = null;
		m_cSetting = null;
		m_cNavigation = null;
		m_cUtage = null;
		m_cSound = null;
	}

	public void update()
	{
		m_cAudio.update();
		m_cApi.update();
		m_cApiAsset.update();
		m_cLoading.update();
		m_cConnectIcon.update();
		m_cNavigation.update();
		m_cWindowMng.update();
		m_cTips.update();
		m_cUtage.update();

		if(Input.GetMouseButtonDown(0))
		{
			//タッチエフェクト再生
			m_cTouchEffect.playEffect();
		}

		// Escape, which Unity also reports for the Android back key, goes to exactly one receiver.
		// An open window takes it; otherwise the handler stored by setOnClickEscape is invoked
		// without a null check, so one must be set first.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(m_cWindowMng.isDrawWindow() == false)
			{
				//ウィンドウが出ていない場合はナビゲーションのハードキー押下時の処理を実際する
				onClickEscape();
			}
			else
			{
				//ウィンドウが出ている場合はウィンドウのハードキー押下時の処理を実行する
				m_cWindowMng.onClickEscape();
			}
		}
	}

	/// <summary>
	/// Shifts nSceneNum into nSceneNumPrev, then stops BGM (passing 0f) and releases per-scene
	/// sound, asset API connections, navigation backgrounds and Utage sheets before the load
	/// starts. The load runs as a coroutine on the Main component of the GameObject named Common,
	/// so it finishes on later frames and this method returns before it does.
	/// </summary>
	public void changeScene( E_SCENE eScene )
	{
		nSceneNumPrev = nSceneNum;
		nSceneNum = (int)eScene;

		if(m_cSound != null)
		{
			m_cAudio.stopBGM(0f);
			m_cSound.releaseAsset();
		}

		// シーン切り替え時にAssetAPIの通信は中止させる
		if(m_cApiAsset != null)
		{
			m_cApiAsset.disponeAllConnect();
		}

		// ナビゲーションが使用する背景は配列で管理しているのでシーン切り替え時に解放する
		if(m_cNavigation != null)
		{
			m_cNavigation.releaseForced();
		}

		// 使用する演出シートは配列で管理しているのでシーン切り替え時に解放する
		if(m_cUtage != null)
		{
			m_cUtage.releaseForced();
		}
		//現在シーン変更中なので、MC_GameMainのクラス以外にアクセスする可能性のある処理は禁止です
		GameObject.Find("Common").GetComponent<Main>().StartCoroutine(m_cScene.changeScene(sSceneName[nSceneNum]));
	}

	/// <summary>
	/// Scans every scene name and keeps the last one contained in the scene manager's previous
	/// name, falling back to 0 (TITLE) when none matches. Example: a previous name containing
	/// QuestResult matches Quest at index 2 and QuestResult at index 3. The loop continues past the
	/// first hit, so 3 (QUEST_RESULT) wins.
	/// </summary>
	public E_SCENE getPrevScene()
	{
		string sSceneClassName = m_cScene.getPrevSceneName();
		int nPrevScene = 0;
		for(int ii = 0; ii < sSceneName.Length; ii++)
		{
			if(sSceneClassName.Contains(sSceneName[ii]))
			{
				nPrevScene = ii;
			}
		}
		return (E_SCENE)nPrevScene;
	}

	/// <summary>
	/// Replaces any earlier handler, so only one navigation Escape handler is held at a time.
	/// </summary>
	public void setOnClickEscape(UnityEngine.Events.UnityAction act)
	{
		onClickEscape = act;
	}
}
