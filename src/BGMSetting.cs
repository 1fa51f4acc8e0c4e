/*
 * Shows a background-music picker page in Unity, plays the chosen track and remembers the choice
 * in PlayerPrefs. Update drives a phase machine. CONNECTING first fetches the banner asset bundle
 * if it is not loaded yet, and WAIT then builds the page once that step reports END. HIDE returns
 * to the my-page screen after the back button. InitializeScene rebuilds every lookup table from
 * local data and turns bgmData for the current tab into AlbumPlayList. It then makes one scroll
 * node per album and registers that album's first track in PlayerQueue under a sequential key. The
 * SelectBGM overloads read PlayerQueue to set the TempBGM* selection, start playback, move the
 * playing markers and save the choice; MC_GameMaster.nBgmTabId holds the tab shared by all of
 * these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// Relies on members inherited from PageBase: ePhase, listUiParts, addParts, updateActIn,
/// updateActOut and isPartsAnimComplete.
/// </summary>
public class BGMSetting : PageBase
{
  //==============================================================================
  // フィールド
  //==============================================================================
  private Boolean isBackButton;
	/// <summary>
	/// Reassigned by InitializeScene to ScrollView/ScrollContent, the same transform that
	/// createPlayerQueue parents the album nodes under.
	/// </summary>
	public GameObject AlbumParent = null;
  private GameObject buttonPref;
  private GameObject albumPref;
  private GameObject levelPref;
  /// <summary>
  /// Set false at the start of InitializeScene and true only after the nodes and the now-playing
  /// label are ready.
  /// </summary>
  public Boolean isInitEnd;
  private Boolean isPlaying;
  public Image NowPlayingPanel = null;
  public Text NowPlaying = null;
  /// <summary>
  /// Remembers the PlayerQueue key of an area 11 entry picked on tab 0, whose button is disabled
  /// while it is selected, so the four-argument SelectBGM can enable it again when another track is
  /// chosen.
  /// </summary>
  private int PlayingTrackNumBackUp;

  /// <summary>
  /// InitializeScene appends AlbumParent at the end of every run.
  /// </summary>
  public List<GameObject> TableList =
    new List<GameObject>() { };
  /// <summary>
  /// Holds the album nodes made by createPlayerQueue; InitializeScene destroys them and starts a
  /// new list before building again.
  /// </summary>
  public List<GameObject> TableDataList =
    new List<GameObject>() { };
  /// <summary>
  /// Keyed by an AreaType name plus "_" plus an id, e.g. AreaType.Normal with music id 5 gives
  /// "Normal_5"; Add throws on a duplicate key, so each builder checks for the key or relies on
  /// unique ids.
  /// </summary>
  public Dictionary<string, BGM_Album> AlbumPlayList =
    new Dictionary<string, BGM_Album>() { };
  /// <summary>
  /// Keys are assigned from PlayerQueue.Count at insertion, so they run 0, 1, 2… in the order the
  /// albums are enumerated; key 0 exists whenever any entry does.
  /// </summary>
  public Dictionary<int, TrackQueue> PlayerQueue =
    new Dictionary<int, TrackQueue>() { };

  /// <summary>
  /// アセットバンドル：バナー
  /// </summary>
  private const string BannerAssetPath = "banner";

  /// <summary>
  /// サブステップ
  /// </summary>
  private E_SUB_PHASE_DATADL eSubPhaseDataDL;

  /// <summary>
  /// アセットバンドル
  /// </summary>
  private const string UIAssetPath = "uiparts";

  /// <summary>
  /// デリミタ
  /// </summary>
  private const string keyNameDelimiter = "_";

  /// <summary>
  /// デフォルトBGMエリアID
  /// </summary>
  private const int DefaultBGMArea = 1;

  /// <summary>
  /// デフォルトBGMパス
  /// </summary>
  private const string DefaultBGMPath = "bgm_001";

  /// <summary>
  /// デフォルトBGMファイル名
  /// </summary>
  private const string DefaultBGMFile = "MyRoom_DefaultBGM";

  /// <summary>
  /// デフォルトBGMアセット名
  /// </summary>
  private const string DefaultAssetName = "Music";

  /// <summary>
  /// デフォルトBGMタイトル
  /// </summary>
  private const string DefaultBGMTitle = "Default";

  /// <summary>
  /// イベント用楽曲アセットパス
  /// </summary>
  private const string EventMusicAssetPath = "Music";

  /// <summary>
  /// 選択中BGMエリアキーネーム
  /// </summary>
  private const string KeyName_Area = "BGM_AREA";

  /// <summary>
  /// 選択中BGMパスキーネーム
  /// </summary>
  private const string KeyName_Path = "BGM_PATH";

  /// <summary>
  /// 選択中BGMファイルキーネーム
  /// </summary>
  private const string KeyName_File = "BGM_FILE";

  /// <summary>
  /// 選択中BGMタイトルキーネーム
  /// </summary>
  private const string KeyName_Title = "BGM_TITLE";

  /// <summary>
  /// 選択中BGMレベルキーネーム
  /// </summary>
  private const string KeyName_Level = "BGM_LEVEL";

  /// <summary>
  /// 選択中BGMタブキーネーム
  /// </summary>
  private const string KeyName_Tab = "BGM_TAB";

  /// <summary>
  /// Localized default name from MC_CommonText; TempBGMTitle_Pub shows it in place of the stored
  /// key "Default".
  /// </summary>
  private string defaultBGMTitle = string.Empty;
  private string tempBGMTitle_pub = string.Empty;

  /// <summary>
  /// 楽曲クリアレベルデータ
  /// </summary>
  /// <param name="AreaId"></param>
  private Dictionary<int, int> questLevel = new Dictionary<int, int>();

  /// <summary>
  /// エリア開放状況データ
  /// </summary>
  /// <param name="AreaId"></param>
  private Dictionary<int, L_AREA_STATUS> areaStatus = new Dictionary<int, L_AREA_STATUS>();

  /// <summary>
  /// エリアデータ
  /// </summary>
  /// <param name="AreaId"></param>
  private Dictionary<int, M_AREA> areaData = new Dictionary<int, M_AREA>();

  /// <summary>
  /// イベントデータ
  /// </summary>
  /// <param name="eventId"></param>
  private Dictionary<int, M_EVENT> eventData = new Dictionary<int, M_EVENT>();

  /// <summary>
  /// 楽曲データ
  /// </summary>
  /// <param name="musicId"></param>
  private Dictionary<int, M_MUSIC> areaMusic = new Dictionary<int, M_MUSIC>();

  /// <summary>
  /// BGMデータ
  /// </summary>
  /// <param name="areaId"></param>
  private Dictionary<int, M_BGM> bgmData = new Dictionary<int, M_BGM>();

  /// <summary>
  /// イベント開催情報
  /// </summary>
  /// <param name="EventID"></param>
  private List<int> eventList = new List<int>();

  static UnityEngine.Events.UnityAction agf;

  /// <summary>
  /// Current selection. GetTempBGMSetting fills these from PlayerPrefs and the SelectBGM overloads
  /// overwrite them; PlayBGM reads TempBGMFile and TempBGMPath.
  /// </summary>
  public int TempBGMArea { get; private set; }
  public string TempBGMPath { get; private set; }
  public string TempBGMFile { get; private set; }
  public string TempBGMTitle { get; private set; }
  /// <summary>
  /// Display title. Assigning "Default" stores the localized defaultBGMTitle instead, while
  /// TempBGMTitle keeps the raw "Default" so that value is what gets saved.
  /// </summary>
  public string TempBGMTitle_Pub
  {
      get { return tempBGMTitle_pub; }
      private set
      {
          if (value == BGMSetting.DefaultBGMTitle)
          {
              tempBGMTitle_pub = defaultBGMTitle;
          }
          else
          {
              tempBGMTitle_pub = value;
          }
      }
  }

  /// <summary>
  /// Level label such as "LV.2", appended to the title in the now-playing text except for area 11
  /// on tab 0.
  /// </summary>
  public string TempBGMLv { get; private set; }

  /// <summary>
  /// PlayerQueue key of the entry currently marked as playing; SelectBGM stops that entry's marker
  /// before starting the new one.
  /// </summary>
  public int PlayingTrackNum { get; set; }

  /// <summary>
  /// Forms the banner download path, "renewal/" + sPlatform + "/banner".
  /// </summary>
  private string sPlatform = "Android";

  /// <summary>
  /// Runs GetTempBGMSetting before defaultBGMTitle is filled, so a stored "Default" title shows as
  /// an empty display title until InitializeScene reads the settings again.
  /// </summary>
  void Awake()
  {
    isPlaying = false;
    GetTempBGMSetting();
    buttonPref = (GameObject)Resources.Load("Graphics/Home/Prefab/BGMSelectBtn");
    albumPref = (GameObject)Resources.Load("Graphics/Home/Prefab/BGMSettingNode");
    levelPref = (GameObject)Resources.Load("Graphics/Home/Prefab/BgmSelectLevelBtn");
    defaultBGMTitle = Singleton<MC_CommonText>.getInstance.Get("BGM_DefaultName");
  }

  /// <summary>
  /// Registers every child that carries MC_DrawStyle through addParts and hides it. It then
  /// restores the tab from PlayerPrefs (0 when unset) and starts the download sub-phase at SETUP.
  /// </summary>
  void Start()
  {
    if (listUiParts == null)
    {
      listUiParts = new List<GameObject>();
    }
    MC_Master.actAllGameObject(gameObject, (GameObject go) =>
    {
      if (!go.GetComponent<MC_DrawStyle>())
      {
        return;
      }
      addParts(go);
      go.SetActive(false);
    }, true);

    Singleton<MC_GameMaster>.getInstance.nBgmTabId = PlayerPrefs.GetInt(KeyName_Tab, 0);
    GameObject tabContainer = gameObject.transform.Find("TabContainer").gameObject;
    // The selected tab's button is made non-interactable; InitializeScene gives each tab its "on"
    // art as the disabledSprite, so the selected tab is the one drawn that way.
    if (Singleton<MC_GameMaster>.getInstance.nBgmTabId == 1)
    {
      tabContainer.transform.Find("Tab").transform.Find("Tab1").transform.GetComponent<Button>().interactable = false;
      tabContainer.transform.Find("Tab").transform.Find("Tab2").transform.GetComponent<Button>().interactable = true;
    }
    else
    {
      tabContainer.transform.Find("Tab").transform.Find("Tab1").transform.GetComponent<Button>().interactable = true;
      tabContainer.transform.Find("Tab").transform.Find("Tab2").transform.GetComponent<Button>().interactable = false;
    }

    // CONNECTING with SETUP makes the first Update call issue the banner request through
    // _updateConnecting.
    this.ePhase = E_PHASE.CONNECTING;
    this.eSubPhaseDataDL = E_SUB_PHASE_DATADL.SETUP;
  }

  void OnDestroy()
  {
  }

  /// <summary>
  /// Advances the page one phase step per frame and keeps the connecting icon in step with
  /// MC_ApiAssetMng on every frame.
  /// </summary>
  void Update()
  {
    switch (this.ePhase)
    {
      case E_PHASE.CONNECTING:
        _updateConnecting();
        break;

      case E_PHASE.ACT_IN:
        // updateActIn runs for exactly one frame before the phase moves to WAIT.
        updateActIn();
        this.ePhase = E_PHASE.WAIT;
        break;

      case E_PHASE.WAIT:
        // The scene is built only after the banner request has finished. If the download returns
        // null, the callback still sets END and the page is built without the banner bundle.
        if (this.eSubPhaseDataDL != E_SUB_PHASE_DATADL.END)
        {
          return;
        }
        InitializeScene();
        // The canvas becomes visible only once InitializeScene has filled the page.
        gameObject.GetComponent<CanvasGroup>().alpha = 1f;
        this.ePhase = E_PHASE.DRAW;
        break;

      case E_PHASE.DRAW:
        break;

      case E_PHASE.ACT_OUT:
        updateActOut();
        break;

      // Setting NONE stops this branch from running again, so changePage is called only once after
      // the parts animation finishes.
      case E_PHASE.HIDE:
        if (isPartsAnimComplete())
        {
          this.ePhase = E_PHASE.NONE;
          if (isBackButton)
          {
            Home home = GetComponentInParent<Home>();
            home.changePage(Home.E_PAGE.MY_PAGE, null);
          }
        }
        break;
    }

    // 通信中アイコン
    if (Singleton<MC_ApiAssetMng>.getInstance.isConnect())
    {
      // The draw call is skipped when the icon is already shown, so it is not issued again on
      // every frame of a long request.
      if (!Singleton<MC_IconConnect>.getInstance.isDraw())
      {
        Singleton<MC_IconConnect>.getInstance.draw();
      }
    }
    else
    {
      Singleton<MC_IconConnect>.getInstance.hide(false);
    }
  }

  /// <summary>
  /// WebAPI結果待ち
  /// </summary>
  void _updateConnecting()
  {
    // SETUP switches to WAIT before it issues the request, so the download starts only once. WAIT
    // has no case here and simply idles until the callback sets END, and END then hands over to
    // ACT_IN.
    switch (this.eSubPhaseDataDL)
    {
      //------------------------------------------------------------
      case E_SUB_PHASE_DATADL.SETUP:
        this.eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;
        {
          // アセットバンドルリストを取得
          if (false == Singleton<AssetBundleMng>.getInstance.isAssetBundle(BannerAssetPath))
          {
            Dictionary<string, object> dicCondition = new Dictionary<string, object>();
            dicCondition.Add("ASSET_BUNDLE_NAME", BannerAssetPath);
            List<M_ASSET_BUNDLE_LIST_2> bundleData = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>(dicCondition, MC_LocalData.E_CONDITION.AND);
            // Uses the first matching row of the bundle list; an empty result makes the index
            // throw ArgumentOutOfRangeException.
            M_ASSET_BUNDLE_LIST_2 data = bundleData[0];
          // バナーのアセットバンドルを取得する
            GetAssetBundleAPI api = new GetAssetBundleAPI("renewal/" + sPlatform + "/banner", BannerAssetPath, data.HASH, data.CRC, data.VERSION, this._onGetAssetBundleBanner);
            // The API is registered and then requested under the same key; the request completes
            // through _onGetAssetBundleBanner, which sets END.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_banner", api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_banner");
          }
          else
          {
            // The bundle is already loaded, so there is nothing to wait for and the next frame
            // moves to ACT_IN.
            this.eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
          }
        }
        break;

      //------------------------------------------------------------
      case E_SUB_PHASE_DATADL.END:
        this.ePhase = E_PHASE.ACT_IN;
        break;
    }
  }

  /// <summary>
  /// Called from the WAIT phase and from TabChange. The order matters: tables and old nodes are
  /// cleared, local data is loaded, albums are built from bgmData, the saved selection is reread,
  /// and only then are nodes created from AlbumPlayList.
  /// </summary>
  private void InitializeScene()
  {
    // 各データの初期化
    questLevel = new Dictionary<int, int>() { };
    areaStatus = new Dictionary<int, L_AREA_STATUS>() { };
    areaData = new Dictionary<int, M_AREA>() { };
    areaMusic = new Dictionary<int, M_MUSIC>() { };
    bgmData = new Dictionary<int, M_BGM>() { };
    AlbumPlayList = new Dictionary<string, BGM_Album>() { };
    PlayerQueue = new Dictionary<int, TrackQueue>() { };
    //全てのタブを削除
    for (int i = 0; i < TableDataList.Count; i++)
    {
        // Unity's Destroy takes effect at the end of the frame, so the old nodes stay in the
        // hierarchy until then even though the list is replaced immediately.
        Destroy(TableDataList[i]);
    }
    TableDataList = new List<GameObject>() { };
    //画面描画を行う前に細かい設定を行う
    isBackButton = false;
    isInitEnd = false;
    AlbumParent = gameObject.transform.Find("ScrollView").gameObject.transform.Find("ScrollContent").gameObject;
    AlbumParent.SetActive(false);

    AssetBundle uiParts = null;
    Sprite uiIcon = null;

    uiParts = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

    // 共通表示
    UnityEngine.Events.UnityAction act;

    // TOP
    GameObject objNavigationBar = gameObject.transform.Find("NavigationBar").gameObject;
    // LoadAsset returns null when the sprite is absent; the checks against default(Sprite), which
    // is null, keep the prefab's own sprite in that case.
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
    if (uiIcon != default(Sprite))
    {
      objNavigationBar.GetComponent<Image>().sprite = uiIcon;
    }
    GameObject objBackButton = objNavigationBar.transform.Find("BackButton").gameObject;
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
    if (uiIcon != default(Sprite))
    {
      objBackButton.GetComponent<Image>().sprite = uiIcon;
    }
    act = delegate () { this.OnBackButtonClick(); };
    objBackButton.GetComponent<Button>().onClick.AddListener(act);

    // タブ
    GameObject tabContainer = gameObject.transform.Find("TabContainer").gameObject;
    // SpriteState is a struct, so each assignment to spriteState copies it and reusing sprStat for
    // Tab2 leaves Tab1's state unchanged.
    SpriteState sprStat = new SpriteState();
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "tab_quest_off"));
    if (uiIcon != default(Sprite))
    {
        tabContainer.transform.Find("Tab").transform.Find("Tab1").gameObject.GetComponent<Image>().sprite = uiIcon;
        uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "tab_quest"));
        sprStat.disabledSprite = uiIcon;
        tabContainer.transform.Find("Tab").transform.Find("Tab1").GetComponent<Button>().spriteState = sprStat;
    }

    // ストーリー以外
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "tab_def_off"));
    if (uiIcon != default(Sprite))
    {
      tabContainer.transform.Find("Tab").transform.Find("Tab2").gameObject.GetComponent<Image>().sprite = uiIcon;
      uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "tab_def"));
      sprStat.disabledSprite = uiIcon;
      tabContainer.transform.Find("Tab").transform.Find("Tab2").GetComponent<Button>().spriteState = sprStat;
    }
    
    // タブボーダー
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "tab_top"));
    // The tab border sprite is assigned without a null check, and the same sprite goes to both the
    // tab border and the page border.
    tabContainer.transform.Find("Tab").transform.Find("border").GetComponent<Image>().sprite = uiIcon;
    transform.Find("border").gameObject.GetComponent<Image>().sprite = uiIcon;
    // タブ背景
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "tab_bg"));
    tabContainer.transform.Find("Background").GetComponent<Image>().sprite = uiIcon;

    // 再生中パネル
    GameObject nowplayingpanel = gameObject.transform.Find("NowPlayingPanel").gameObject;
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "_Blank_White"));
    if (uiIcon != default(Sprite))
    {
      nowplayingpanel.transform.Find("LabelBG").gameObject.GetComponent<Image>().sprite = uiIcon;
    }
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "bgm_icon"));
    if (uiIcon != default(Sprite))
    {
      nowplayingpanel.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = uiIcon;
    }
    uiIcon = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "set_bgm_title_bg"));
    if (uiIcon != default(Sprite))
    {
      nowplayingpanel.GetComponent<Image>().sprite = uiIcon;
    }
    uiIcon = null;

    // クリアレベル
    List<U_QUEST_DETAIL> quest = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL>(null, MC_LocalData.E_CONDITION.AND);
    // Every area that appears in the quest details gets the value 1, however many rows it has.
    foreach (U_QUEST_DETAIL q in quest)
    {
      if (false == questLevel.ContainsKey(q.AREA_ID))
      {
        questLevel.Add(q.AREA_ID, 1);
      }
    }

    // エリア開放状況
    List<L_AREA_STATUS> localAreaStatus = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_STATUS>(null, MC_LocalData.E_CONDITION.AND);
    foreach (L_AREA_STATUS st in localAreaStatus)
    {
      // Only areas with DISP_FLAG 1 are kept, and the first row for each area wins.
      if (false == areaStatus.ContainsKey(st.AREA_ID) && st.DISP_FLAG == 1)
      {
        areaStatus.Add(st.AREA_ID, st);
      }
    }

    // エリアデータ
    List<M_AREA> localAreaData = Singleton<MC_LocalData>.getInstance.loadData<M_AREA>(null, MC_LocalData.E_CONDITION.AND);
    foreach (M_AREA area in localAreaData)
    {
      if (false == areaData.ContainsKey(area.AREA_ID))
      {
        areaData.Add(area.AREA_ID, area);
      }
    }

    // 楽曲データ
    List<M_MUSIC> localMusicData = Singleton<MC_LocalData>.getInstance.loadData<M_MUSIC>(null, MC_LocalData.E_CONDITION.AND);
    foreach (M_MUSIC music in localMusicData)
    {
      if (false == areaMusic.ContainsKey(music.MUSIC_ID))
      {
        areaMusic.Add(music.MUSIC_ID, music);
      }
    }

    //BGMデータ
    List<M_BGM> localBGMData = Singleton<MC_LocalData>.getInstance.loadData<M_BGM>(null, MC_LocalData.E_CONDITION.AND);
    foreach (M_BGM m_bgm in localBGMData)
    {
      // Keeps only BGM rows whose QUEST_TYPE matches the current tab, with the first row per
      // AREA_ID winning; all later album building reads this table.
      if (m_bgm.QUEST_TYPE == Singleton<MC_GameMaster>.getInstance.nBgmTabId && !bgmData.ContainsKey(m_bgm.AREA_ID))
      {
        bgmData.Add(m_bgm.AREA_ID, m_bgm);
      }
    }

    //レベルデータでアルバム作成用のテーブルを作成する処理
    //それぞれの情報の獲得
    createAreaAlbum(Singleton<MC_GameMaster>.getInstance.nBgmTabId);

    //選択状況を設定するとこ
    GetTempBGMSetting();

    //アルバムデータにプレイヤーのキューをセットする
    createPlayerQueue();

    // 再生中タイトル
    NowPlaying = nowplayingpanel.transform.Find("NowPlaying").gameObject.transform.Find("Text").gameObject.GetComponent<Text>();
    // Area 11 on tab 0 shows the bare title; otherwise title and level are joined, e.g. "Foo" and
    // "LV.2" give "Foo LV.2".
    if (Singleton<MC_GameMaster>.getInstance.nBgmTabId == 0 && this.TempBGMArea == 11)
    {
        NowPlaying.text = this.TempBGMTitle_Pub;
    }
    else
    {
        NowPlaying.text = string.Format("{0} {1}", this.TempBGMTitle_Pub, this.TempBGMLv);
    }

    TableList.Add(AlbumParent);
    AlbumParent.SetActive(true);
    nowplayingpanel.transform.Find("LabelBG").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("BGM_Playing");
    isInitEnd = true;
  }

  /// <summary>
  /// BGM設定情報を初期化
  /// </summary>
  public void TabChange()
  {
    if(Singleton<MC_GameMaster>.getInstance.nBgmTabId == 1)
    {
      Singleton<MC_GameMaster>.getInstance.nBgmTabId = 0;
      GameObject tabContainer = gameObject.transform.Find("TabContainer").gameObject;
    
      tabContainer.transform.Find("Tab").transform.Find("Tab1").transform.GetComponent<Button>().interactable = true;
      tabContainer.transform.Find("Tab").transform.Find("Tab2").transform.GetComponent<Button>().interactable = false;

    }
    else
    {
      Singleton<MC_GameMaster>.getInstance.nBgmTabId = 1;
      GameObject tabContainer = gameObject.transform.Find("TabContainer").gameObject;

      tabContainer.transform.Find("Tab").transform.Find("Tab1").transform.GetComponent<Button>().interactable = false;
      tabContainer.transform.Find("Tab").transform.Find("Tab2").transform.GetComponent<Button>().interactable = true;
    }
    InitializeScene();
  }

  /// <summary>
  /// プレイヤーのセットアップ
  /// </summary>
  private void setupPlayer()
  {
    // クリアランク
    List<L_AREA_STATUS> localAreaStatus = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_STATUS>(null, MC_LocalData.E_CONDITION.AND);
    foreach (L_AREA_STATUS st in localAreaStatus)
    {
      if (false == areaStatus.ContainsKey(st.AREA_ID))
      {
        areaStatus.Add(st.AREA_ID, st);        
      }
    }

    // クリアレベル
    List<U_QUEST_DETAIL> quest = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL>(null, MC_LocalData.E_CONDITION.AND);
    foreach (U_QUEST_DETAIL q in quest)
    {
      if(true == questLevel.ContainsKey(q.AREA_ID))
      {
        questLevel[q.AREA_ID] += q.NOTE_COUNT;
      }
      else
      {
        questLevel.Add(q.AREA_ID, q.NOTE_COUNT);
      }
    }

    // エリアデータ
    List<M_AREA> localAreaData = Singleton<MC_LocalData>.getInstance.loadData<M_AREA>(null, MC_LocalData.E_CONDITION.AND);
    foreach (M_AREA area in localAreaData)
    {
      if (false == areaData.ContainsKey(area.AREA_ID))
      {
        areaData.Add(area.AREA_ID, area);        
      }
    }

    // 楽曲データ
    List<M_MUSIC> localMusicData = Singleton<MC_LocalData>.getInstance.loadData<M_MUSIC>(null, MC_LocalData.E_CONDITION.AND);
    foreach (M_MUSIC music in localMusicData)
    {
      if (false == areaMusic.ContainsKey(music.MUSIC_ID))
      {
        areaMusic.Add(music.MUSIC_ID, music);
      }
    }

    // デフォルトBGM
    createDefaultAlbum();

    // エリア一覧
    createAreaAlbum();
  }

  /// <summary>
  /// BGM選択情報を取得
  /// </summary>
  public void GetTempBGMSetting()
  {
      string title;
      try
      {
          this.TempBGMArea = PlayerPrefs.GetInt(KeyName_Area, DefaultBGMArea);
          this.TempBGMPath = PlayerPrefs.GetString(KeyName_Path, DefaultBGMPath);
          this.TempBGMFile = PlayerPrefs.GetString(KeyName_File, DefaultBGMFile);
          title = (System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(KeyName_Title, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(DefaultBGMTitle))))));
          this.TempBGMTitle = title;
          this.TempBGMTitle_Pub = title;
          this.TempBGMLv = PlayerPrefs.GetString(KeyName_Level, string.Empty);
      }
      catch
      {
          this.TempBGMArea = DefaultBGMArea;
          this.TempBGMPath = DefaultBGMPath;
          this.TempBGMFile = DefaultBGMFile;
          title = DefaultBGMTitle;
          this.TempBGMTitle = title;
          this.TempBGMTitle_Pub = title;
          this.TempBGMLv = string.Empty;
      }
  }

  // プレイヤーの初期再生完了チェック用のデータを作成
  private void createPlayerQueue()
  {
    AssetBundle uiParts;
    Sprite sprBgmBg;

    uiParts = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

    // 背景
    sprBgmBg = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "select_bgm_bg"));

    foreach (KeyValuePair<string, BGM_Album> album in this.AlbumPlayList)
    {
      // ボタン作成
      //タブ
      GameObject table;
      table = AlbumParent;

      //スクロール要領をとる      
      GameObject ScrollAreaContents = Instantiate<GameObject>(albumPref);
      ScrollAreaContents.transform.SetParent(gameObject.transform.Find("ScrollView").gameObject.transform.Find("ScrollContent").gameObject.transform);
      ScrollAreaContents.transform.localScale = new Vector3(1f, 1f, 1f);
      ScrollAreaContents.name = "BgmSettingNode";
      
      //ScrollAreaContentsの名前を変更後をとってテキストを編集
      ScrollAreaContents.transform.Find("MusicTitle").GetComponent<Text>().text =
          this.AlbumPlayList[album.Key].AlbumTitle;

      // 楽曲背景
      ScrollAreaContents.GetComponent<Image>().sprite = sprBgmBg;
      // Area 11 on tab 0 opens the level dialog through OnSelectLevel; every other node selects
      // its own track directly through OnSelectThis.
      if (album.Value.AreaID == 11 && Singleton<MC_GameMaster>.getInstance.nBgmTabId == 0)
      {
          ScrollAreaContents.transform.Find("BgmSelectBtn").GetComponent<Button>().onClick.RemoveAllListeners();
          ScrollAreaContents.transform.Find("BgmSelectBtn").GetComponent<Button>().onClick.AddListener(() => ScrollAreaContents.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().OnSelectLevel());
      }
      else
      {
        ScrollAreaContents.transform.Find("BgmSelectBtn").GetComponent<Button>().onClick.AddListener(() => ScrollAreaContents.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().OnSelectThis());
      }

      TableDataList.Add(ScrollAreaContents);

      //個別生成のオブジェクト 1行目のコンテンツ
      foreach (TrackData tras in album.Value.TrackList)
      {
          createEachTracks(ScrollAreaContents, album.Value.AreaID, tras, ScrollAreaContents, false);
          break;
      }
    }
  }

  /// <summary>
  /// The new key is the queue size before insertion. The node's BGMSelectComponent receives a
  /// back-reference to this page, that key and the track's title and level, so its handlers can
  /// call back with the matching PlayerQueue key.
  /// </summary>
  private void createEachTracks(GameObject chObj,int areaId, TrackData trackData,GameObject parentObj,bool setSideAnchor)
  {
    // アルバム開始すべての個数
    int count = PlayerQueue.Count;

    BGMSelectComponent bsC;
    bsC = chObj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>();
    bsC.BGMSetting = this;
    bsC.TrackTitle = trackData.Title_Pub;
    bsC.TrackLevel = trackData.Lv;
    bsC.TrackNumber = count;
    bsC.TrackLv = trackData.Level;
    bsC.AreaId = areaId; 

    // トラックキュー追加
    PlayerQueue.Add(count, new TrackQueue() { Obj = chObj, Data = trackData });
  }

  /// <summary>
  /// 戻る
  /// </summary>
  public void OnBackButtonClick()
  {
    isBackButton = true;
    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
    ePhase = E_PHASE.ACT_OUT;
  }

  /// <summary>
  /// トラックボタン処理（エリア・レベルなし）
  /// </summary>
  /// <param name="trackNum"></param>
  public void SelectBGM(int trackNum)
  {
    //クリック音
    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

    if (PlayerQueue.ContainsKey(trackNum))
    {
      if (PlayerQueue.ContainsKey(trackNum))
      {
        TrackData track = PlayerQueue[trackNum].Data;
        this.TempBGMArea = track.AreaID;
        this.TempBGMPath = track.Path;
        this.TempBGMFile = track.Name;
        this.TempBGMTitle_Pub = this.TempBGMTitle = track.Title;
        this.TempBGMLv = track.Lv;
      }
      PlayBGM();
      // Key 0 exists whenever trackNum does, because keys are handed out from 0; the first node's
      // marker is stopped along with the previous entry's before the new one starts.
      PlayerQueue[0].Obj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().StopPlaying();
      if (PlayerQueue.ContainsKey(PlayingTrackNum))
      {
        PlayerQueue[PlayingTrackNum].Obj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().StopPlaying();
      }
      if (PlayerQueue.ContainsKey(trackNum))
      {
        PlayerQueue[trackNum].Obj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().StartPlaying();
      }
      PlayingTrackNum = trackNum;
    }
    if (Singleton<MC_GameMaster>.getInstance.nBgmTabId == 0 && this.TempBGMArea == 11)
    {
        NowPlaying.text = this.TempBGMTitle_Pub;
    }
    else
    {
        NowPlaying.text = string.Format("{0} {1}", this.TempBGMTitle_Pub, this.TempBGMLv);
    }

    //選択データリストに保存
    PlayerPrefs.SetInt(KeyName_Area, this.TempBGMArea);
    PlayerPrefs.SetString(KeyName_Path, this.TempBGMPath);
    PlayerPrefs.SetString(KeyName_File, this.TempBGMFile);
    // Saves the raw TempBGMTitle in Base64, so "Default" is stored rather than the localized name,
    // which keeps GetTempBGMSetting's mapping working.
    PlayerPrefs.SetString(KeyName_Title, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(TempBGMTitle)));
    PlayerPrefs.SetString(KeyName_Level, this.TempBGMLv);
    PlayerPrefs.SetInt(KeyName_Tab, Singleton<MC_GameMaster>.getInstance.nBgmTabId);
    PlayerPrefs.Save();
  }

  /// <summary>
  /// トラックボタン処理
  /// </summary>
  /// <param name="areaId"></param>
  /// <param name="trackNum"></param>
  public void SelectBGM(int areaId, int musicLevel, string trackLevel, int trackNum)
  {
    if(Singleton<MC_ApiAssetMng>.getInstance.isConnect() == true)
    {
        return;
    }
    //クリック音
    Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

    if (PlayerQueue.ContainsKey(trackNum))
    {
      if (PlayerQueue.ContainsKey(trackNum))
      {
        TrackData track = PlayerQueue[trackNum].Data;
        this.TempBGMArea = track.AreaID;
        this.TempBGMPath = track.Path;
        if (musicLevel != 0)
        {
            this.TempBGMFile = track.AssetName + "_" + (musicLevel - 1).ToString();
        }
        else
        {
            this.TempBGMFile = track.AssetName + "_" + musicLevel.ToString();
        }
        this.TempBGMTitle_Pub = this.TempBGMTitle = track.Title;
        this.TempBGMLv = trackLevel;
      }
      PlayBGM();
      PlayerQueue[0].Obj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().StopPlaying();
      if (PlayerQueue.ContainsKey(PlayingTrackNum))
      {
        PlayerQueue[PlayingTrackNum].Obj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().StopPlaying();
      }
      if (PlayerQueue.ContainsKey(trackNum))
      {
        PlayerQueue[trackNum].Obj.transform.Find("BgmSelectBtn").GetComponent<BGMSelectComponent>().StartPlaying();
      }
      PlayingTrackNum = trackNum;
    }
    if (Singleton<MC_GameMaster>.getInstance.nBgmTabId == 0 && this.TempBGMArea == 11)
    {
        NowPlaying.text = this.TempBGMTitle_Pub;
        // For area 11 on tab 0, the chosen node's button is disabled and its key is kept so that a
        // later non-area-11 pick can enable it again.
        PlayingTrackNumBackUp = PlayingTrackNum;
        PlayerQueue[PlayingTrackNum].Obj.transform.Find("BgmSelectBtn").GetComponent<Button>().interactable = false;
    }
    else
    {
        NowPlaying.text = string.Format("{0} {1}", this.TempBGMTitle_Pub, this.TempBGMLv);
        if (PlayerQueue.ContainsKey(PlayingTrackNumBackUp))
        {
            PlayerQueue[PlayingTrackNumBackUp].Obj.transform.Find("BgmSelectBtn").GetComponent<Button>().interactable = true;
        }
    }

    //選択データリストに保存
    PlayerPrefs.SetInt(KeyName_Area, this.TempBGMArea);
    PlayerPrefs.SetString(KeyName_Path, this.TempBGMPath);
    PlayerPrefs.SetString(KeyName_File, this.TempBGMFile);
    PlayerPrefs.SetString(KeyName_Title, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(TempBGMTitle)));
    // Saves the trackLevel argument, the same value just placed in TempBGMLv.
    PlayerPrefs.SetString(KeyName_Level, trackLevel);
    PlayerPrefs.SetInt(KeyName_Tab, Singleton<MC_GameMaster>.getInstance.nBgmTabId);
    PlayerPrefs.Save();
  }

  //レベル選択
  public void SelectLevelDialog(int AreaId, int TrackLv, int TrackNumber)
  {
    AssetBundle uiParts;
    Sprite sprBgmBg;

    uiParts = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

    // 背景
    sprBgmBg = uiParts.LoadAsset<Sprite>(string.Format("{0}.png", "select_bgm_bg"));

    //ダイアログ作って
    Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_BgmDetail",
      "Graphics/Common/Prefab/",
      new Dictionary<string, string>(),
      null, null, null, null);

    //ダイアログ情報を更新
    Transform tfScroll = GameObject.Find("Win_BgmDetail").transform.Find("ScrollView").transform.Find("Content");
    if (tfScroll != null)
    {
        if(bgmData.ContainsKey(AreaId))
        {
            //ダイアログにレベルボタンを並べる
            List<L_AREA_BGM> tempAreaBgm = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_BGM>(null, MC_LocalData.E_CONDITION.AND);
            int TrackLevel = 1;
            if (tempAreaBgm != null)
            {
                for(int i = 0; i < tempAreaBgm.Count; i++)
                {
                    // The loop does not break, so the last matching row decides: BGM_LV 2 gives 3
                    // buttons, Lv.1 to Lv.3, and no matching row leaves 1.
                    if(tempAreaBgm[i].AREA_ID == AreaId)
                    {
                        TrackLevel = tempAreaBgm[i].BGM_LV + 1;
                    }
                }
            }
            // On tab 0 the count comes from the master BGM_LEVEL instead, replacing the value from
            // L_AREA_BGM.
            if(Singleton<MC_GameMaster>.getInstance.nBgmTabId == 0)
            {
                TrackLevel = bgmData[AreaId].BGM_LEVEL;
            }
            for (int i = 1; i <= TrackLevel; i++)
            {
                string label = "Lv." + i.ToString();
                // tempAlbum is declared inside the loop, so each lambda captures its own button.
                // The listeners fire in the order added, so the dialog is closed before
                // OnSelectLevel runs.
                GameObject tempAlbum = Instantiate(levelPref) as GameObject;
                tempAlbum.transform.SetParent(tfScroll);
                tempAlbum.transform.localScale = new Vector3(1f, 1f, 1f);
                tempAlbum.name = "BgmSelectLevelBtn";
                tempAlbum.transform.Find("Lv").transform.Find("Text").GetComponent<Text>().text = label;
                tempAlbum.GetComponent<BGMSelectComponent>().AreaId = AreaId;
                tempAlbum.GetComponent<BGMSelectComponent>().TrackLv = i;
                tempAlbum.GetComponent<BGMSelectComponent>().TrackNumber = TrackNumber;
                tempAlbum.GetComponent<Button>().onClick.
                    AddListener(() => GameObject.Find("Win_BgmDetail").GetComponent<MC_WinBgmDetail>().CloseDialog());
                tempAlbum.GetComponent<Button>().onClick.AddListener(() => tempAlbum.GetComponent<BGMSelectComponent>().OnSelectLevel());

                // 楽曲背景
                tempAlbum.GetComponent<Image>().sprite = sprBgmBg;
            }
        }
    }
  }
  //BGM再生をお願いする
  public void PlayBGM()
  {
    Singleton<AudioMng>.getInstance.unloadAudioClip(this.TempBGMFile, false);
    Singleton<MC_Sound>.getInstance.loadPlayBGM(this.TempBGMFile, this.TempBGMPath, 0.3f);
  }

  /// <summary>
  /// バナー用アセットバンドルを取得
  /// </summary>
  /// <param name="sKey"></param>
  /// <param name="assetBundle"></param>
  void _onGetAssetBundleBanner(string sKey, AssetBundle assetBundle)
  {
    if (null == assetBundle)
    {
      this.eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
      return;
    }

    // Both a successful download and a null bundle end the setup step.
    this.eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
  }

  //セットリストを作成

  /// <summary>
  /// デフォルトアルバム作成
  /// </summary>
  private void createDefaultAlbum()
  {
    BGM_Album album;
    album = new BGM_Album()
    {
      AlbumAreaType = AreaType.None,
      AreaID = 0,
      AlbumTitle = BGMSetting.DefaultBGMTitle,
      AlbumArt_Path = string.Empty,
      AlbumArt_File = string.Empty,
      TrackList = createDefaultTrackList()
    };
    AlbumPlayList.Add(BGMSetting.DefaultBGMTitle, album);
  }

  /// <summary>
  /// エリアアルバム作成
  /// </summary>
  private void createAreaAlbum()
  {
    for (int i = 1; i < 11; i++)
    {
      if (false == AlbumPlayList.ContainsKey(AreaType.Normal + "_" + i) && areaMusic.ContainsKey(i))
      {
        BGM_Album album;
        album = new BGM_Album()
        {
            AlbumAreaType = AreaType.Normal,
            AreaID = i,
            AlbumTitle = areaMusic[i].MUSIC_NAME,
            TrackList = createAreaTrackList(i, 1)
        };
        AlbumPlayList.Add(AreaType.Normal + "_" + i, album);
      }
    }

    BGM_Album album2;
    album2 = new BGM_Album()
    {
        AlbumAreaType = AreaType.Normal,
        AreaID = 183,
        AlbumTitle = areaMusic[183].MUSIC_NAME,
        TrackList = createAreaTrackList(183, 1)
    };
    AlbumPlayList.Add(AreaType.Normal + "_" + 183, album2);
  }

    /// <summary>
    /// On tab 1 an area appears only when its status is shown (DISP_FLAG 1), LOCK_FLAG is 1 and
    /// COMMING_SOON_FLAG is 0; on tab 0 every bgmData row becomes an album. Keys use MUSIC_ID, so
    /// two areas sharing a music id would make Add throw, and each MUSIC_ID must exist in
    /// areaMusic.
    /// </summary>
    private void createAreaAlbum(int nTabId)
    {
        foreach (int i in bgmData.Keys)
        {
            if (nTabId == 1)
            {
                if (areaStatus.ContainsKey(bgmData[i].AREA_ID) &&
                    areaStatus[bgmData[i].AREA_ID].DISP_FLAG == 1 &&
                    areaStatus[bgmData[i].AREA_ID].LOCK_FLAG == 1 &&
                    areaStatus[bgmData[i].AREA_ID].COMMING_SOON_FLAG == 0 &&
                    bgmData[i].QUEST_TYPE == nTabId)
                {
                    BGM_Album album;
                    album = new BGM_Album()
                    {
                        AlbumAreaType = AreaType.Normal,
                        AreaID = bgmData[i].AREA_ID,
                        AlbumTitle = areaMusic[bgmData[i].MUSIC_ID].MUSIC_NAME,
                        TrackList = createAreaTrackList(bgmData[i].AREA_ID, 1)
                    };
                    AlbumPlayList.Add(AreaType.Normal + "_" + bgmData[i].MUSIC_ID, album);
                }
            }else if(bgmData[i].QUEST_TYPE == nTabId) { 
                BGM_Album album;
                album = new BGM_Album()
                {
                    AlbumAreaType = AreaType.Normal,
                    AreaID = bgmData[i].AREA_ID,
                    AlbumTitle = areaMusic[bgmData[i].MUSIC_ID].MUSIC_NAME,
                    TrackList = createAreaTrackList(bgmData[i].AREA_ID, 1)
                };
                AlbumPlayList.Add(AreaType.Normal + "_" + bgmData[i].MUSIC_ID, album);
            }
        }
    }

  /// <summary>
  /// イベントアルバム作成
  /// </summary>
  private void createEventAlbum()
  {
    foreach (int i in eventList)
    {
      if (false == AlbumPlayList.ContainsKey(AreaType.Event + "_" + i) && eventData.ContainsKey(i))
      {
        BGM_Album album;
        album = new BGM_Album()
        {
          AlbumAreaType = AreaType.Event,
          AreaID = i,
          AlbumTitle = eventData[i].TITLE,
          AlbumArt_Path = eventData[i].RESOURCES_IMG_PATH,
          AlbumArt_File = eventData[i].RESOURCES_IMG_FILE_NAME,
          TrackList = createEventTrackList(i)
        };
        AlbumPlayList.Add(AreaType.Event + "_" + i, album);

      }
    }
  }

  /// <summary>
  /// デフォルトトラックリスト作成
  /// </summary>
  /// <returns></returns>
  private List<TrackData> createDefaultTrackList()
  {
    List<TrackData> list =
      new List<TrackData>() { };
    TrackData data;
    data = new TrackData()
    {
      AreaID = 11,
      MusicID = 183,
      Lv = string.Empty,
      Title = DefaultBGMTitle,
      Title_Pub = Singleton<MC_CommonText>.getInstance.Get("BGM_DefaultName"),
      Path = DefaultBGMPath,
      Name = DefaultBGMFile,
      AssetName = BGMSetting.DefaultAssetName
    };
    list.Add(data);
    return list;
  }

  /// <summary>
  /// エリアトラックリスト
  /// </summary>
  /// <param name="areaID"></param>
  /// <param name="level"></param>
  /// <returns></returns>
  private List<TrackData> createAreaTrackList(int areaID, int level)
  {
      List<TrackData> list =
        new List<TrackData>() { };

      if (bgmData.ContainsKey(areaID))
      {
          for (int i = 1; i <= bgmData[areaID].BGM_LEVEL; i++)
          {
              // i starts at 1, so k ends up as i - 1 and level 1 maps to suffix _0.
              int k = i;
              if(k != 0)
              {
                  k--;
              }
              TrackData data;
              data = new TrackData()
              {
                  AreaID = areaID,
                  MusicID = bgmData[areaID].MUSIC_ID,
                  Level = i,
                  Lv = string.Format("LV.{0}", i),
                  Title = areaMusic[bgmData[areaID].MUSIC_ID].MUSIC_NAME,
                  Title_Pub = areaMusic[bgmData[areaID].MUSIC_ID].MUSIC_NAME,
                  Path = bgmData[areaID].RESOURCES_BGM_PATH,
                  Name = bgmData[areaID].RESOURCES_BGM_FILE_NAME + "_" + k.ToString(),
                  AssetName = bgmData[areaID].RESOURCES_BGM_FILE_NAME
              };
              list.Add(data);
          }
      }
      return list;
  }

  /// <summary>
  /// イベントトラックリスト
  /// </summary>
  /// <param name="eventID"></param>
  /// <returns></returns>
  private List<TrackData> createEventTrackList(int eventID)
  {
    List<TrackData> list =
      new List<TrackData>() { };

    if (eventData.ContainsKey(eventID))
    {
      TrackData data;
      data = new TrackData()
      {
        AreaID = eventID,
        MusicID = eventData[eventID].MUSIC_ID,
        Lv = string.Empty,
        Title = areaMusic[eventData[eventID].MUSIC_ID].MUSIC_NAME,        
        Title_Pub = areaMusic[eventData[eventID].MUSIC_ID].MUSIC_NAME,
        Path = eventData[eventID].RESOURCES_BGM_PATH + BGMSetting.keyNameDelimiter + BGMSetting.EventMusicAssetPath,
        Name = eventData[eventID].RESOURCES_BGM_FILE_NAME + "_0",
        AssetName = bgmData[eventID].RESOURCES_BGM_FILE_NAME
      };
      list.Add(data);
    }
    return list;
  }

  /// <summary>
  /// サブフェーズ
  /// </summary>
  enum E_SUB_PHASE_DATADL
  {
    WAIT,
    SETUP,
    END,
  }

}
