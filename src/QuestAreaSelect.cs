/*
 * Drives the quest area selection page: it asks the server for the player's area and stage
 * progress, makes sure the area, effect, selection, banner and quest asset bundles are loaded,
 * then builds either the normal area map or the event list from locally stored master and user
 * tables. Update runs a phase machine in which ACT_IN leads to CONNECTING, CONNECTING sends
 * GetAreaStageQuestAPI, and that callback chains any missing bundle downloads before ShowArea
 * builds the view once. Tapping an area writes the chosen area, characters and sound assets into
 * UserSelectQuestInfo, and the HIDE phase then switches to stage selection; the back button and
 * the event/area toggle route to the home page or reload this page instead. A repeating timer
 * meanwhile advances stamina and its recovery countdown from the locally stored user status.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Debug = UnityEngine.Debug;

/// <summary>
/// Page component driven by the ePhase field it inherits from PageBase. Most of its data lives in
/// fields that _onGetAreaStageQuestAPI fills: area status, talk rows and double-reward rows.
/// ShowArea, createAreaData and ViewSelectArea read those fields later. For the normal quest type
/// these readers must therefore run after that callback, or they find empty dictionaries and build
/// nothing.
/// </summary>
public class QuestAreaSelect : PageBase
{
    #region Consts
    /// <summary>
    /// Keys into MC_GameData.dicM_AssetBundleList2 and AssetBundleMng. GetAssetBundle requests the
    /// area, effect and selection bundles. The banner bundle is fetched separately by key. Every
    /// key used here must exist in that dictionary, because the indexer throws KeyNotFoundException
    /// for an unknown key.
    /// </summary>
    const string BannerAssetPath = "banner";
    const string UIAssetPath = "uiparts";
    const string AreaAssetPath = "areaprefab";
    const string AreaSelectAssetPath = "questselect";
    /// <summary>
    /// Name of the map prefab inside the area bundle and also the name given to its instance.
    /// GameObject.Find(AreaAssetName) and the "NormalView/AreaMap" path later look that instance up
    /// by this name.
    /// </summary>
    const string AreaAssetName = "AreaMap";
    const string AreaEffectPath = "areaeffect";
    #endregion
    /// <summary>
    /// Resource Name 管理用構造体
    /// </summary>
    struct ResourceName
    {
        /// <summary>
        /// Sprite names inside the UI bundle; each caller appends ".png" before calling LoadAsset.
        /// </summary>
        public const string MusicDetailButton       = "QuestSelect_Button_MusicInformation"; // 楽曲情報画面表示ボタン
        public const string QuestSelectNewMark      = "QuestSelect_Text_New";               // "New"の表示画像名
        public const string QuestSelectClearMark    = "QuestSelect_Text_Clear";             // "Clear"の表示画像名
        public const string NoteEnableIcon          = "QuestSelect_Note_Enable";            // ノートが出現している状態のアイコン
        public const string QuestAcquireNoteOn      = "Quest_AcquireNote_On";               // エリアで集めたノートの数

        public const string MikuIcon    = "_UI_Header_AvatarIcon_Miku";   // 「初音ミク」キャラアイコン
        public const string KaitoIcon   = "_UI_Header_AvatarIcon_Kaito";  // 「KAITO」キャラアイコン
        public const string LenIcon     = "_UI_Header_AvatarIcon_Len";    // 「鏡音レン」キャラアイコン
        public const string LukaIcon    = "_UI_Header_AvatarIcon_Luka";   // 「巡音ルカ」キャラアイコン
        public const string MeikoIcon   = "_UI_Header_AvatarIcon_Meiko";  // 「MEIKO」キャラアイコン
        public const string RinIcon     = "_UI_Header_AvatarIcon_Rin";    // 「鏡音リン」キャラアイコン

        /// <summary>
        /// Both arrow constants hold the same sprite name. As a result, createAreaData puts one
        /// identical sprite on all four camera arrows.
        /// </summary>
        public const string UIArrowLsizeL       = "area_yajirushi";  // Lサイズ 左正面に進む矢印は枠の点滅
        public const string UIArrowLsizeR       = "area_yajirushi";// Lサイズ 右正面に進む矢印は枠の点滅

        /// <summary>
        /// Background sprite for the empty-event dialog that ViewSelectEventArea shows when no
        /// event passes its date filters.
        /// </summary>
        public const string UIDialogSBackground = "_UI_Dialog_S_Background";
    }
    #region Param
    /// <summary>
    /// Codes passed to _createErrorDialog. The thousand-based values are bases from which callers
    /// subtract the area or event id. For example, a music lookup that fails for area 7 gives -3000
    /// - 7 = -3007.
    /// </summary>
    private enum E_QUEST_AREA_SELECT_ERROR_CODE
    {
        GetUserQuestError                   = -1,         // ユーザークエストデータ取得失敗
        GetUserEventDetailError             = -2,         // ユーザーイベント詳細データ取得失敗
        GetMasterEventError                 = -3,         // マスターイベントデータ取得失敗
        GetMasterMusicError                 = -4,         // マスターミュージックデータ取得失敗
        GetMasterAreaError                  = -5,         // マスターエリアデータ取得失敗
        GetUserQuestDetailError             = -6,         // ユーザークエスト詳細データ取得失敗
        GetMasterAreaFromAreaIdError        = -1000,      // エリアIDよりマスターエリアデータ取得失敗
        GetQuestDetailFromAreaIdError       = -2000,      // エリアIDよりクエスト詳細データ取得失敗
        GetMasterMusicFromAreaIdError       = -3000,      // エリアIDよりマスターミュージックデータ取得失敗
    }
    /// <summary>
    /// Datadl定義
    /// </summary>
    private enum E_SUB_PHASE_DATADL
    {
        WAIT = 0,
        SETUP,
        API_GET_M_EVENT,
        END,
    }
    /// <summary>
    /// クエストの種類: UserSelectQuestInfo.QuestType (QuestTypes) の値
    /// </summary>
    public static class E_QUEST_TYPES
    {
        /// <summary>
        /// Compared against UserSelectQuestInfo.QuestType, which decides between the normal area
        /// map and the event list throughout this page. OnQuestOptionButtonClick flips it before
        /// the page is reloaded.
        /// </summary>
        public const QuestTypes NormalQuest = QuestTypes.NormalQuest;
        public const QuestTypes EventQuest = QuestTypes.EventQuest;
    }
    /// <summary>
    /// イベントの種類 (M_EVENT.EVENT_TYPE; MC_Def.E_EVENT_QUEST_TYPE の番号)
    /// </summary>
    public enum E_TYPE_EVENT
    {
        /// <summary>
        /// Values of M_EVENT.EVENT_TYPE as stored in AreaInfo.TypeOfEvent. ViewSelectEventArea
        /// filters WEEK_DAY events by weekday and the dated types by start and end time; every
        /// other value is always shown.
        /// </summary>
        WEEK_DAY = (int)MC_Def.E_EVENT_QUEST_TYPE.Daily,
        REMAINING_NOTE = (int)MC_Def.E_EVENT_QUEST_TYPE.ClearQuest,     // ユーザーの音符を足して出す
        RAID = (int)MC_Def.E_EVENT_QUEST_TYPE.RaidQuest,
        /// <summary>
        /// RECOVERY is fixed at 11, so CORE, PT_INC and WATCHING_SPECIAL take 12, 13 and 14 by
        /// implicit increment. Changing RECOVERY or reordering these members shifts all three.
        /// </summary>
        RECOVERY = 11,
        CORE,
        PT_INC,
        WATCHING_SPECIAL,
    }
    /// <summary>
    /// M_EVENT.EPISODE_EVENT_FLAG (0 はなし)
    /// </summary>
    public enum EpisodeEventFlag
    {
        /// <summary>
        /// When AreaInfo.EpisodeEventFlag equals this value, ViewSelectEventArea dims the banner to
        /// half colour and alpha. It also turns off the banner's raycast target so taps no longer
        /// reach it, and it shows EpisodeEventText.
        /// </summary>
        AND = 1,    // リアルタイム開催: 挑戦できず, 案内を出す
    }
    /// <summary>
    /// エリア・イベント一つの表示内容 (version A の AreaInfo とは別のクラス)
    /// </summary>
    public class AreaInfo
    {
        /// <summary>
        /// For normal areas AreaId is the position-derived id 1..N; for events it is the EVENT_ID.
        /// The view builders turn it into the object names "Area_"+id or "Event_"+id, and the tap
        /// handler stores it as the selected area.
        /// </summary>
        public int AreaId;
        public string Name;
        /// <summary>
        /// TypeOfEvent, DayOfWeek, the event dates, RemainingCount and the episode fields are
        /// filled only by createEventAreaData. Name and the tap-sound fields are filled only by
        /// createAreaData.
        /// </summary>
        public int TypeOfEvent;
        public int DayOfWeek;
        /// <summary>
        /// Both dates are text in "yyyy-MM-dd HH:mm:ss" form, parsed by calEventDate, CalDate and
        /// CalDateWeekLimitQuest. Text that is empty or cannot be parsed reads as not started, as
        /// ended, or shows the "EndEvent" label.
        /// </summary>
        public string EventStart;
        public string EventEnd;
        public string AreaImagePath;
        public string AreaImageFileName;
        public string AreaMusicPath;
        /// <summary>
        /// For normal areas this already carries the "_" plus BGM-level suffix. For events,
        /// ViewSelectEventArea appends "_" plus NoteCount when it builds the tap handler.
        /// </summary>
        public string AreaMusicFileName;
        public string AreaSePath;
        public string AreaSeFileName;
        /// <summary>
        /// Remaining tries copied from M_EVENT. Above zero, the banner shows the count; at exactly
        /// zero, the banner is dimmed and stops receiving taps.
        /// </summary>
        public int RemainingCount;
        /// <summary>
        /// Both remaining-count branches in ViewSelectEventArea apply only when this value is not
        /// 1.
        /// </summary>
        public int OneDayChallengeCount;
        public int EpisodeEventFlag;
        public string EpisodeEventText;
        /// <summary>
        /// Normal areas: IsNew stays true until any stage has been challenged, and IsClear needs
        /// every stage cleared. Events: an event with no user detail rows is new and not clear,
        /// while one with rows counts as clear.
        /// </summary>
        public bool IsNew;
        public bool IsClear;
        /// <summary>
        /// Normal areas sum NOTE_COUNT over every stage of the area. Events sum it only for
        /// EVENT_TYPE 4; for other event types it stays 0.
        /// </summary>
        public int NoteCount;
        public int FirstUserId;
        public int UserRaidBossId;
        public string FirstUserName;
        public string EnemyName;
        public string EnemyHP;
        public string EnemyLevel;
        public M_MUSIC MasterMusicData;
        /// <summary>
        /// Stays null when no M_TARGET_SET row matches the music's CHARACTER set. setCharacterIcon
        /// reads its Length, so that method expects a non-null array.
        /// </summary>
        public CharacterType[] AreaCharacterTypes;
    }

    /// <summary>
    /// Selects which comparison calEventDate applies to the parsed time.
    /// </summary>
    private enum EventStatus
    {
        EventStart,
        EventEnd,
    }
    #endregion
    #region Local
    private Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;

    /// <summary>
    /// エリア表示情報
    /// </summary>
    private List<int> nArea = new List<int>();
    /// <summary>
    /// Every L_AREA_ANIMATION row stored locally. AreaBirthAnimation appends to this list and saves
    /// the whole list, so an area whose row exists never plays its birth effect again.
    /// </summary>
    private List<L_AREA_ANIMATION> listL_AreaAnimation = new List<L_AREA_ANIMATION>();
    /// <summary>
    /// Keyed by AREA_ID and filled by _onGetAreaStageQuestAPI for the normal quest type. Its Count
    /// sets how many areas createAreaData builds, with ids 1..Count, so area ids are expected to
    /// run contiguously from AreaStartNum.
    /// </summary>
    private Dictionary<int, L_AREA_STATUS> dicL_AreaStatus = new Dictionary<int, L_AREA_STATUS>();
    /// <summary>
    /// ShowArea indexes this dictionary with nTalkNum for the normal type, so a row must exist for
    /// that area id.
    /// </summary>
    private Dictionary<int, L_AREA_TALK> dicL_AreaTalk = new Dictionary<int, L_AREA_TALK>();
    /// <summary>
    /// Areas with a double-reward entry. ViewSelectArea adds a twice icon to each of them, labelled
    /// with the time left until END_DATE.
    /// </summary>
    private Dictionary<int, L_DOUBLE> dicL_Double = new Dictionary<int, L_DOUBLE>();
    /// <summary>
    /// Index into the prefab-suffix table, chosen per area by WarpArea.
    /// </summary>
    private int nRand = 0;
    /// <summary>
    /// Id of the area that gets the "Next" marker. It starts at 1 and becomes the last open or
    /// cleared area id in the status list. It is set to 0, which matches no area, when a
    /// coming-soon area directly follows the last cleared one.
    /// </summary>
    private int nNextNum = 1;
    /// <summary>
    /// Area id whose talk row ShowArea plays; it is set together with nNextNum but is not cleared
    /// to 0.
    /// </summary>
    private int nTalkNum = 1;
    /// <summary>
    /// Counts bundle callbacks that returned a bundle. _GetAssetBundle continues after the third
    /// one, matching the three requests GetAssetBundle sends.
    /// </summary>
    private int nRequest = 0;

    private GameObject QuestCameraObj;
    private GameObject backgroundObj;

    /// <summary>
    /// These three flags decide which page the HIDE phase opens. The back flag is checked first,
    /// then the select flag, then the event/area toggle flag.
    /// </summary>
    private bool isBackButton = false;
    private bool isSelectButton = false;
    private bool isOptionButton = false;
    /// <summary>
    /// Set by InitializeScene so that ShowArea builds the view only once per page instance.
    /// </summary>
    private bool isInit = false;
    private bool isTutorialNavi = false;        //チュートリアル中かどうかのフラグ
    //Over1125エラー対応
    private bool isCheckLimitOver = false;      //1125でOver上限人数を超えているかのチェック
    /// <summary>
    /// ShowArea uses these flags in order. Its first pass after init calls MC_User.CheckLimitOver
    /// exactly once, guarded by isCheckingLimitOver. A later pass reaches the tutorial branch only
    /// when that check returned true.
    /// </summary>
    private bool isCheckingLimitOver = false;   //チェック実行中かどうか

    /// <summary>
    /// Value the camera handler's isEnabled gets back after a snap. SnapTo passes it into
    /// ChangeCameraHandlerStatus. It is set to true for each map band in _onGetAreaStageQuestAPI.
    /// </summary>
    private bool isEnabled = false;

    //エリアオブジェクト配列
    private GameObject[] areaObjects;
    //イベントオブジェクト配列
    private GameObject[] eventObjects;

    //通常のScrollView
    private GameObject normalViewObj;

    private GameObject ScrollContentObj;
    private GameObject NoEventDialogObj;

    private Vector3 baseMousePos;
    private Vector3 moveMousePos;

    /// <summary>
    /// スタミナ
    /// </summary>
    public GameObject goStaminaBar;
    /// <summary>
    /// Client-clock time at which the last stamina point counted. SetStaminaUpdates advances it by
    /// one span per point granted, so leftover seconds carry into the next countdown.
    /// </summary>
    private System.DateTime dTimeLastRecoveryClient;
    /// <summary>
    /// Seconds elapsed since dTimeLastRecoveryClient; CalculateRecoveryTime subtracts this from the
    /// span to get the time left.
    /// </summary>
    private int nLastRecoveryTimeDiff;

    //デバッグ用
    private Stopwatch sw = new Stopwatch();

    const string AreaEventPrefabsPath = "Graphics/Home/Prefab/QuestAreaNode";
    const string AreaPrefabsPath = "Graphics/Home/Prefab/QuestAreaContent";
    const string AreaTwicePrefabsPath = "Graphics/Home/Prefab/QuestTwiceIcon";
    const string AreaNormalScrollViewObjectName = "NormalView";
    const string AreaEventScrollViewObjectName = "EventView";
    const string AreaTableObjectName = "ScrollContent";
    const string PreAreaName = "Area_";
    const string PreEventName = "Event_";
    const string AreaLabelText = "AreaName";
    const string MusicDetailButtonObjectName = "MusicDetailBtn";
    const string AreaNoneImageName = "00";
    const string AreaLockObjectName = "Lock";
    const string AreaZoneObjectName = "AreaZone";
    const string RemainTimeObjectName = "RemainTime";
    const string AreaLabelObjectName = "AreaLabel";
    const string AreaIdObjectName = "AreaId";
    const string AreaStatusObjectName = "Status";
    const string NoteParentObjectName = "Notes";
    const string NoteImageObjectName = "NotesImage";
    const string NoteObjectName = "Note";
    const string CharacterParentObjectName = "Characters";
    const string CharacterObjectName = "Character";
    const string PlanetsBirthPrefab = "PlanetsBirth";
    const string PrefabsBanner = "Graphics/Common/Prefab/Banner";
    const string PrefabsBackground = "Graphics/Quest/Prefab/BackgroundQuest";

    const int AreaStartNum = 1;
    const int NoteStartNum = 1;
    const int CharacterStartNum = 1;

    /// <summary>
    /// Seconds per stamina point. It is 300 until SetStaminaIni reads STM_HEAL_MINUTE and
    /// multiplies it by 60; for example, a setting of 5 gives 300.
    /// </summary>
    private int nRecoveryTimeSpan = 300;
    /// <summary>
    /// Delay and period, in seconds, of the repeating SetStaminaUpdates call.
    /// </summary>
    private float fUpdateRecoveryRemainingTime = 0.5f;
    /// <summary>
    /// "00:00" is the value CalculateRecoveryTime returns at full stamina. Callers skip writing the
    /// label when they see it.
    /// </summary>
    private string sRecoveryRemainingTime = "00:00";
    /// <summary>
    /// Middle segment of the banner bundle path "renewal/" + platform + "/banner".
    /// </summary>
    private string sPlatform = "Android";

    /// <summary>
    /// Hex colour without "#". SetMusicDetail wraps it into a rich-text color tag for the website
    /// link.
    /// </summary>
    public string UrlColor = "2200CC";
    #endregion
    /// <summary>
    /// Runs once when the page object starts. When the L_AREA_ANIMATION table is missing, it is
    /// created empty and saved right away, so AreaBirthAnimation's per-area queries and appends
    /// always have a stored list.
    /// </summary>
    void Start()
    {
        sw = new Stopwatch();
        sw.Start();

        Singleton<MC_IconConnect>.getInstance.draw();

        listL_AreaAnimation = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_ANIMATION>(null, MC_LocalData.E_CONDITION.AND);

        if (listL_AreaAnimation == null)
        {
            listL_AreaAnimation = new List<L_AREA_ANIMATION>();

            Singleton<MC_LocalData>.getInstance.saveData<L_AREA_ANIMATION>(listL_AreaAnimation);
        }

        // Reset here because _onGetAreaStageQuestAPI, _GetAssetBundle and ViewSelectArea read
        // these counters later.
        nRequest = 0;
        nNextNum = 1;
        nTalkNum = 1;

        // The banner layout depends on QuestType, which is already decided when the page starts.
        StartCoroutine(ShowQuestBanner());

        // Each object under the page root that carries MC_DrawStyle is registered with addParts
        // and then hidden.
        MC_Master.actAllGameObject(GameObject.Find(keyName),
        (go) => {
            if (!go.GetComponent<MC_DrawStyle>()) return;
            addParts(go);
            go.SetActive(false);
        });

        //キャンバスの高さを占有する背景を作る
        QuestCameraObj = GameObject.Find("Quest_Camera");
        // The four arrow objects are handed to the camera handler here. createAreaData later sets
        // their sprites and visibility, and it reaches them only through these references.
        QuestCameraObj.GetComponent<MC_CameraHandler>().UpObj = GameObject.Find("Up");
        QuestCameraObj.GetComponent<MC_CameraHandler>().DownObj = GameObject.Find("Down");
        QuestCameraObj.GetComponent<MC_CameraHandler>().LeftObj = GameObject.Find("Left");
        QuestCameraObj.GetComponent<MC_CameraHandler>().RightObj = GameObject.Find("Right");
        // Background prefab loaded from Resources and parented to BG_Canvas at width 852.
        // ViewSelectArea later moves the map's planet effect into it, and the HIDE phase destroys
        // it.
        var tmpMono = Instantiate(Resources.Load(PrefabsBackground, typeof(GameObject))) as GameObject;
        backgroundObj = tmpMono;
        backgroundObj.name = "backgroundObj";
        backgroundObj.transform.SetParent(GameObject.Find("BG_Canvas").transform);
        backgroundObj.transform.localScale = Vector3.one;
        backgroundObj.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        backgroundObj.GetComponent<RectTransform>().sizeDelta = new Vector3(852, 0, 0);
        Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;

        // Reads the heal interval and starts the stamina timer, but only while stamina is below
        // its maximum.
        SetStaminaIni();

        sw.Stop();
        UnityEngine.Debug.Log(sw.ElapsedMilliseconds + "ms Start");
    }
    void OnDestroy()
    {
    }

    /// <summary>
    /// Phase machine. ACT_IN runs the entry step and immediately switches to CONNECTING. CONNECTING
    /// switches to WAIT and sends the request, so the request is sent only once. WAIT and DRAW do
    /// nothing. HIDE waits for the parts' animation to finish, then opens the next page.
    /// </summary>
    void Update ()
    {
        switch(this.ePhase)
        {
            case PageBase.E_PHASE.CONNECTING:
                _updateConnecting();
                break;
            case PageBase.E_PHASE.WAIT:
                break;
            case PageBase.E_PHASE.ACT_IN:
                updateActIn();
                this.ePhase = PageBase.E_PHASE.CONNECTING;
                break;
            case PageBase.E_PHASE.DRAW:
                break;
            case PageBase.E_PHASE.ACT_OUT:
                updateActOut();
                break;
            case PageBase.E_PHASE.HIDE:
                // Routing happens only once, because ePhase becomes NONE. The cleanup below runs
                // on every HIDE frame, including frames where parts are still animating, so the
                // background and map view disappear as soon as the exit begins.
                if(isPartsAnimComplete() == true)
                {
                    this.ePhase = PageBase.E_PHASE.NONE;

                    if (isBackButton == true)
                    {
                        var home = transform.GetComponentInParent<Home>();
                        home.changePage(Home.E_PAGE.MY_PAGE, null);
                    }
                    else if (isSelectButton == true)
                    {
                        var home = transform.GetComponentInParent<Home>();
                        home.changePage(Home.E_PAGE.QUEST_STAGE_SELECT, null);
                    }
                    else if(isOptionButton == true)
                    {
                        // Reloading this same page is how the event/area toggle takes effect.
                        // OnQuestOptionButtonClick has already flipped QuestType, so the new
                        // instance builds the other list.
                        Home li = (Home)transform.GetComponentInParent<Home>();
                        li.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
                    }
                }

                if (QuestCameraObj != null)
                {
                    QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = false;
                }

                if (backgroundObj != null)
                {
                    Destroy(backgroundObj);
                }

                if(normalViewObj != null)
                {
                    Destroy(normalViewObj);
                }

                this.gameObject.GetComponent<CanvasGroup>().alpha = 0;
                break;
        }
    }

    private void _updateConnecting()
    {
        // The phase leaves CONNECTING before the request is sent, so Update does not send it again
        // on the next frame.
        this.ePhase = E_PHASE.WAIT;
        GetAreaStageQuest();
    }

    /// <summary>
    /// Server call whose callback, _onGetAreaStageQuestAPI, drives all remaining loading. The
    /// stopwatch started here is stopped in that callback for the timing log.
    /// </summary>
    private void GetAreaStageQuest()
    {
        sw = new Stopwatch();
        sw.Start();

        GetAreaStageQuestAPI api = new GetAreaStageQuestAPI(_onGetAreaStageQuestAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("GetAreaStageQuestAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("GetAreaStageQuestAPI");
    }

    /// <summary>
    /// Sends three independent downloads, each registered under "GetAssetBundleAPI_" plus its
    /// bundle name so the keys differ. All three report to _GetAssetBundle, which counts successes,
    /// so the order in which they arrive does not matter.
    /// </summary>
    void GetAssetBundle()
    {
        M_ASSET_BUNDLE_LIST_2 cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[AreaAssetPath];
        GetAssetBundleAPI api = new GetAssetBundleAPI(cM_AssetBundleList, _GetAssetBundle);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cM_AssetBundleList.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cM_AssetBundleList.ASSET_BUNDLE_NAME);

        cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[AreaEffectPath];
        api = new GetAssetBundleAPI(cM_AssetBundleList, _GetAssetBundle);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cM_AssetBundleList.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cM_AssetBundleList.ASSET_BUNDLE_NAME);

        cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[AreaSelectAssetPath];
        api = new GetAssetBundleAPI(cM_AssetBundleList, _GetAssetBundle);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cM_AssetBundleList.ASSET_BUNDLE_NAME, api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cM_AssetBundleList.ASSET_BUNDLE_NAME);
    }

    /// <summary>
    /// Builds one AreaInfo per M_EVENT row, adds progress from the user's event detail rows and
    /// music and character data from master tables, then rebuilds the event list. A missing event
    /// or music table, or an unmatched music id, opens the error dialog and returns before anything
    /// is drawn.
    /// </summary>
    void createEventAreaData(List<U_EVENT_DETAIL> userEventList)
    {
        List<M_EVENT> m_Event_List = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT>(null, MC_LocalData.E_CONDITION.AND);

        if (m_Event_List == null || m_Event_List.Count < 1)
        {
            _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetMasterEventError);
            return;
        }

        List<M_MUSIC> m_Music_List = Singleton<MC_LocalData>.getInstance.loadData<M_MUSIC>(null, MC_LocalData.E_CONDITION.AND);

        if (m_Music_List == null || m_Music_List.Count == 0)
        {
            _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetMasterMusicError);
            return;
        }

        // Duplicate MUSIC_ID rows are skipped, so the first row for each id wins.
        Dictionary<int, M_MUSIC> m_Music_DIC = null;

        if (m_Music_List != null)
        {
            m_Music_DIC = new Dictionary<int, M_MUSIC>();

            for (int i = 0; i < m_Music_List.Count; i++)
            {
                if (m_Music_DIC.ContainsKey(m_Music_List[i].MUSIC_ID) == true) continue;

                m_Music_DIC.Add(m_Music_List[i].MUSIC_ID, m_Music_List[i]);
            }
        }

        AreaInfo[] areaInfoDatas = new AreaInfo[m_Event_List.Count];
        // The target set list is read without a null check inside the music branch, so that table
        // must be present whenever an event's music is found.
        List<M_TARGET_SET> targetSetList = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_SET>(null, MC_LocalData.E_CONDITION.AND);

        List<M_TARGET_SET> targetSetKeyList = null;
        List<U_EVENT_DETAIL> qDList = null;

        for (int i = 0; i < m_Event_List.Count; i++)
        {
            targetSetKeyList = new List<M_TARGET_SET>();
            areaInfoDatas[i] = new AreaInfo();
            areaInfoDatas[i].AreaId = m_Event_List[i].EVENT_ID;
            areaInfoDatas[i].TypeOfEvent = m_Event_List[i].EVENT_TYPE;
            areaInfoDatas[i].DayOfWeek = m_Event_List[i].DAY_TYPE;
            areaInfoDatas[i].EventStart = m_Event_List[i].START_DATE;
            areaInfoDatas[i].EventEnd = m_Event_List[i].END_DATE;
            areaInfoDatas[i].AreaImagePath = m_Event_List[i].RESOURCES_IMG_PATH;
            areaInfoDatas[i].AreaImageFileName = m_Event_List[i].RESOURCES_IMG_FILE_NAME;
            areaInfoDatas[i].AreaMusicPath = m_Event_List[i].RESOURCES_BGM_PATH;
            areaInfoDatas[i].AreaMusicFileName = m_Event_List[i].RESOURCES_BGM_FILE_NAME;
            areaInfoDatas[i].RemainingCount = m_Event_List[i].REMAINING_COUNT;
            areaInfoDatas[i].EpisodeEventFlag = m_Event_List[i].EPISODE_EVENT_FLAG;
            areaInfoDatas[i].EpisodeEventText = m_Event_List[i].EPISODE_EVENT_COMMENT;

            // qDList is reassigned only when user rows exist. With a null or empty list it stays
            // null, and every event reads as new and not clear.
            if (userEventList != null && userEventList.Count > 0)
            {
                // FindAll runs synchronously, so the lambda sees the current value of i.
                qDList = userEventList.FindAll((data) =>
                {
                    return data.EVENT_ID == areaInfoDatas[i].AreaId;
                });
            }

            if (qDList == null || qDList.Count == 0)
            {
                areaInfoDatas[i].IsNew = true;
                areaInfoDatas[i].IsClear = false;
            }
            else
            {
                areaInfoDatas[i].IsNew = false;
                areaInfoDatas[i].IsClear = true;
                areaInfoDatas[i].NoteCount = 0;

                // Raid, enemy and first-user fields come only from the first matching row.
                areaInfoDatas[i].FirstUserId = qDList[0].FIRST_USER_ID;
                areaInfoDatas[i].UserRaidBossId = qDList[0].USER_RAID_BOSS_ID;
                areaInfoDatas[i].EnemyName = qDList[0].ENEMY_NAME;
                areaInfoDatas[i].EnemyHP = qDList[0].ENEMY_HP;
                areaInfoDatas[i].EnemyLevel = qDList[0].ENEMY_LEVEL;
                areaInfoDatas[i].FirstUserName = qDList[0].FIRST_USER_NAME;

                // Only events of type 4 sum NOTE_COUNT over all matching rows. For other types
                // NoteCount stays 0, so their tap handler picks a music file ending in "_0".
                if(m_Event_List[i].EVENT_TYPE == 4)
                {
                    for (int j = 0; j < qDList.Count; j++)
                    {
                        areaInfoDatas[i].NoteCount += qDList[j].NOTE_COUNT;
                    }
                }
            }

            // A music id missing from the table aborts the whole list, with the code -3000 minus
            // the event id.
            if (m_Music_DIC.ContainsKey(m_Event_List[i].MUSIC_ID) == true)
            {
                areaInfoDatas[i].MasterMusicData = m_Music_DIC[m_Event_List[i].MUSIC_ID];

                //音楽に紐づいたキャラを引っ張ってくる
                for (int j = 0; j < targetSetList.Count; j++)
                {
                    if (targetSetList[j].TARGET_SET_ID == m_Music_DIC[m_Event_List[i].MUSIC_ID].CHARACTER)
                    {
                        targetSetKeyList.Add(targetSetList[j]);
                    }
                }

                // continue skips only the character array, which is the last step, so this entry
                // keeps a null AreaCharacterTypes.
                if (targetSetKeyList == null || targetSetKeyList.Count == 0)
                {
                    continue;
                }

                areaInfoDatas[i].AreaCharacterTypes = new CharacterType[targetSetKeyList.Count];

                for (int j = 0; j < targetSetKeyList.Count; j++)
                {
                    // TARGET_ID values are cast straight to CharacterType with no range check.
                    areaInfoDatas[i].AreaCharacterTypes[j] = (CharacterType)targetSetKeyList[j].TARGET_ID;
                }
            }
            else
            {
                _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetMasterMusicFromAreaIdError - (areaInfoDatas[i].AreaId));
                return;
            }
        }

        ClearEventObjects();

        // ViewSelectEventArea clears the event objects again before it rebuilds them.
        ViewSelectEventArea(areaInfoDatas, OnClickAreaImage);
    }

    /// <summary>
    /// Normal-quest counterpart of createEventAreaData. It builds AreaInfo for ids
    /// 1..dicL_AreaStatus.Count from M_AREA, the BGM-level table and U_QUEST_DETAIL, then draws the
    /// map. It then attaches the map to the world-space quest canvas and resets the camera arrows.
    /// A missing table or an unmatched music id opens the error dialog and stops.
    /// </summary>
    void createAreaData(List<U_QUEST> userQuestList)
    {
        List<M_AREA> m_Area_List = Singleton<MC_LocalData>.getInstance.loadData<M_AREA>(null, MC_LocalData.E_CONDITION.AND);

        if (m_Area_List == null || m_Area_List.Count < 1)
        {
            _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetMasterAreaError);
            return;
        }

        List<M_MUSIC> m_Music_List = Singleton<MC_LocalData>.getInstance.loadData<M_MUSIC>(null, MC_LocalData.E_CONDITION.AND);

        if (m_Music_List == null || m_Music_List.Count == 0)
        {
            _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetMasterMusicError);
            return;
        }

        Dictionary<int, M_MUSIC> m_Music_DIC = null;

        if (m_Music_List != null)
        {
            m_Music_DIC = new Dictionary<int, M_MUSIC>();

            for (int i = 0; i < m_Music_List.Count; i++)
            {
                if (m_Music_DIC.ContainsKey(m_Music_List[i].MUSIC_ID) == true) continue;

                m_Music_DIC.Add(m_Music_List[i].MUSIC_ID, m_Music_List[i]);
            }
        }

        List<U_QUEST_DETAIL> m_QuestDetail_List = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL>(null, MC_LocalData.E_CONDITION.AND);

        if (m_QuestDetail_List == null || m_QuestDetail_List.Count == 0)
        {
            _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetUserQuestDetailError);
            return;
        }

        // The array size comes from the status dictionary, not from M_AREA. It is therefore 0, and
        // nothing is built, unless _onGetAreaStageQuestAPI ran for the normal type first.
        AreaInfo[] areaInfoDatas = new AreaInfo[this.dicL_AreaStatus.Count];

        M_AREA m_Area = null;
        List<M_TARGET_SET> targetSetList = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_SET>(null, MC_LocalData.E_CONDITION.AND);

        List<M_TARGET_SET> targetSetKeyList = null;
        List<U_QUEST_DETAIL> qDList = null;

        for (int i = 0; i < this.dicL_AreaStatus.Count; i++)
        {
            targetSetKeyList = new List<M_TARGET_SET>();
            areaInfoDatas[i] = new AreaInfo();
            areaInfoDatas[i].AreaId = AreaStartNum + i;

            // An id with no M_AREA row leaves an AreaInfo with only AreaId set, and ViewSelectArea
            // still gives it a slot.
            m_Area = m_Area_List.Find((data) =>
            {
                return data.AREA_ID == areaInfoDatas[i].AreaId;
            });

            if (m_Area != null)
            {
                areaInfoDatas[i].Name = m_Area.NAME;
                areaInfoDatas[i].AreaImagePath = m_Area.RESOURCES_IMG_PATH;
                areaInfoDatas[i].AreaImageFileName = m_Area.RESOURCES_IMG_FILE_NAME;
                areaInfoDatas[i].AreaMusicPath = m_Area.RESOURCES_BGM_PATH;

                // The BGM level from L_AREA_BGM picks the track variant. For example, a base name
                // "bgm" at level 2 becomes "bgm_2", and an area with no level row uses "_0".
                string bgmLv = "0";
                var where = new Dictionary<string, object>();
                where.Add("AREA_ID", areaInfoDatas[i].AreaId);
                var bgmLvList = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_BGM>(where, MC_LocalData.E_CONDITION.AND);
                if (bgmLvList != null && bgmLvList.Count > 0)
                {
                    bgmLv = bgmLvList[0].BGM_LV.ToString();
                }
                areaInfoDatas[i].AreaMusicFileName = m_Area.RESOURCES_BGM_FILE_NAME + "_" + bgmLv;

                if (this.dicL_AreaStatus.ContainsKey(areaInfoDatas[i].AreaId))
                {
                    areaInfoDatas[i].AreaSePath = this.dicL_AreaStatus[areaInfoDatas[i].AreaId].TAP_SOUND_PATH;
                    areaInfoDatas[i].AreaSeFileName = this.dicL_AreaStatus[areaInfoDatas[i].AreaId].TAP_SOUND_NAME;
                }
                
                // Stage progress rows for this area. With none, IsNew, IsClear and NoteCount keep
                // their defaults (false, false, 0).
                qDList = m_QuestDetail_List.FindAll((data) =>
                {
                    return data.AREA_ID == areaInfoDatas[i].AreaId;
                });

                if (qDList != null && qDList.Count > 0)
                {
                    int QuestStageClearCount = 0;

                    areaInfoDatas[i].NoteCount = 0;
                    areaInfoDatas[i].IsNew = true;
                    areaInfoDatas[i].IsClear = false;

                    // Example with three stage rows, where one has CHALLENGE_COUNT 1 and two have
                    // CLEAR_COUNT 1. IsNew becomes false, QuestStageClearCount reaches 2, and
                    // since 2 != 3 IsClear stays false. NoteCount is the sum of all three
                    // NOTE_COUNT values.
                    for (int j = 0; j < qDList.Count; j++)
                    {
                        if(areaInfoDatas[i].IsNew == true)
                        {
                            if(qDList[j].CHALLENGE_COUNT >= 1)
                            {
                                //一つでも遊んでたら違う
                                areaInfoDatas[i].IsNew = false;
                            }
                        }

                        QuestStageClearCount += qDList[j].CLEAR_COUNT >= 1 ? 1 : 0;
                        areaInfoDatas[i].NoteCount += qDList[j].NOTE_COUNT;
                    }

                    areaInfoDatas[i].IsClear = (QuestStageClearCount == qDList.Count ? true : false);
                }

                // A music id missing from the table stops the whole build with the code -3000
                // minus the area id, even though earlier areas were already filled.
                if (m_Music_DIC.ContainsKey(m_Area.MUSIC_ID))
                {
                    areaInfoDatas[i].MasterMusicData = m_Music_DIC[m_Area.MUSIC_ID];

                    //音楽に紐づいたキャラを引っ張ってくる
                    for (int j = 0; j < targetSetList.Count; j++)
                    {
                        if (targetSetList[j].TARGET_SET_ID == m_Music_DIC[m_Area.MUSIC_ID].CHARACTER)
                        {
                            targetSetKeyList.Add(targetSetList[j]);
                        }
                    }

                    // continue skips only the character array, which is the last step, leaving
                    // AreaCharacterTypes null for this area.
                    if (targetSetKeyList == null || targetSetKeyList.Count == 0)
                    {
                        continue;
                    }

                    areaInfoDatas[i].AreaCharacterTypes = new CharacterType[targetSetKeyList.Count];

                    for (int j = 0; j < targetSetKeyList.Count; j++)
                    {
                        areaInfoDatas[i].AreaCharacterTypes[j] = (CharacterType)targetSetKeyList[j].TARGET_ID;
                    }
                }
                else
                {
                    _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetMasterMusicFromAreaIdError - (areaInfoDatas[i].AreaId));
                    return;
                }
            }
        }

        ClearAreaObjects();

        ViewSelectArea(areaInfoDatas, OnClickAreaImage);

        // ShowArea sets normalViewObj before InitializeScene calls this method. When it is null
        // the map was not drawn, and the canvas and arrow setup below is skipped.
        if (normalViewObj != null)
        {
            var go = GameObject.Find("Quest_Canvas");

            // Quest_Canvas becomes a world-space canvas rendered by Quest_Camera on the "Quest"
            // sorting layer at plane distance 14. The map is therefore panned by moving that
            // camera.
            if (null != GameObject.Find("Quest_Camera"))
            {
                go.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                go.GetComponent<Canvas>().worldCamera = GameObject.Find("Quest_Camera").GetComponent<Camera>();
                go.GetComponent<Canvas>().planeDistance = 14;
                go.GetComponent<Canvas>().sortingLayerName = "Quest";
            }

            go.transform.localPosition = Vector3.zero;

            normalViewObj.SetActive(true);
            normalViewObj.transform.SetParent(go.transform);
            normalViewObj.transform.localPosition = Vector3.zero;
            normalViewObj.GetComponent<RectTransform>().anchoredPosition = (new Vector3(0, 0, 0));
            // The AreaMap instance created in ViewSelectArea becomes the ScrollRect content. The
            // "NormalView/AreaMap" path is looked up only after normalViewObj has been reparented.
            ScrollContentObj = GameObject.Find(AreaNormalScrollViewObjectName + "/" + AreaAssetName).gameObject;
            normalViewObj.GetComponent<ScrollRect>().content = ScrollContentObj.GetComponent<RectTransform>();

            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);
            Sprite arrowL = assetBundle.LoadAsset<Sprite>(ResourceName.UIArrowLsizeL + ".png");
            QuestCameraObj.GetComponent<MC_CameraHandler>().LeftObj.GetComponent<Image>().sprite = arrowL;
            Sprite arrowR = assetBundle.LoadAsset<Sprite>(ResourceName.UIArrowLsizeR + ".png");
            QuestCameraObj.GetComponent<MC_CameraHandler>().RightObj.GetComponent<Image>().sprite = arrowR;
            QuestCameraObj.GetComponent<MC_CameraHandler>().UpObj.GetComponent<Image>().sprite = arrowR;
            QuestCameraObj.GetComponent<MC_CameraHandler>().DownObj.GetComponent<Image>().sprite = arrowR;

            normalViewObj.GetComponent<ScrollRect>().normalizedPosition.Set(0f, 0f);

            // After this block every arrow is inactive whichever isFirst branch runs; only the
            // event type repeats the up and right hides.
            QuestCameraObj.GetComponent<MC_CameraHandler>().LeftObj.SetActive(false);
            QuestCameraObj.GetComponent<MC_CameraHandler>().UpObj.SetActive(false);
            QuestCameraObj.GetComponent<MC_CameraHandler>().DownObj.SetActive(false);

            if (QuestCameraObj.GetComponent<MC_CameraHandler>().isFirst == true)
            {
                QuestCameraObj.GetComponent<MC_CameraHandler>().RightObj.SetActive(false);
                QuestCameraObj.GetComponent<MC_CameraHandler>().LeftObj.SetActive(false);
            }
            else
            {
                QuestCameraObj.GetComponent<MC_CameraHandler>().RightObj.SetActive(false);
            }

            if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.EventQuest)
            {
                QuestCameraObj.GetComponent<MC_CameraHandler>().UpObj.SetActive(false);
                QuestCameraObj.GetComponent<MC_CameraHandler>().RightObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the shared "Win_Error" window with a single close button. onWindowClick handles that
    /// close by switching to the title scene, so every data error reported here ends the quest
    /// flow.
    /// </summary>
    private void _createErrorDialog(int eErrorDetail)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
        data.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_NoQuestData"));
        data.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));

        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Error", data, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
    }

    //エリアリストのボタンを組み立てるリソースの指定
    void setCharacterIcon(GameObject areaGameObjects, AreaInfo areaInfo)
    {
        // Works on child slots named "Character1", "Character2", and so on under "Characters". The
        // first loop deactivates slots 1..AreaCharacterTypes.Length. The while loop then
        // deactivates further numbered slots until a name is not found. For example, with 2 types
        // and slots 1 to 4, slots 1 and 2 go in the first loop, 3 and 4 in the second, and the
        // search stops at 5.
        Transform characterParentObj = areaGameObjects.transform.Find(CharacterParentObjectName);

        if (characterParentObj != null)
        {
            //非表示分を走査して非アクティブにする処理
            for (int i = 0; i < areaInfo.AreaCharacterTypes.Length; i++)
            {
                Transform characterObj = characterParentObj.Find(CharacterObjectName + (CharacterStartNum + i).ToString());

                if (characterObj != null)
                {
                    var characterType = areaInfo.AreaCharacterTypes[i];

                    characterObj.gameObject.SetActive(false);
                }
            }

            Transform extraCharacterObj = null;
            int characterIndex = 0;

            //余剰分を走査して非アクティブにする処理
            while ((extraCharacterObj = characterParentObj.gameObject.transform.Find(CharacterObjectName + (CharacterStartNum + areaInfo.AreaCharacterTypes.Length + characterIndex).ToString())) != null)
            {
                extraCharacterObj.gameObject.SetActive(false);
                characterIndex++;
            }
        }
    }

    /// <summary>
    /// Builds the page once data and bundles are ready. It can return before the end when a tips,
    /// window or icon overlay is being drawn; ePhase is then left unchanged and this call does not
    /// reach DRAW.
    /// </summary>
    public void ShowArea()
    {
        sw = new Stopwatch();
        sw.Start();
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);
        Sprite img;

        GameObject uiHeader = transform.Find("Quest_Header").gameObject;
        if (assetBundle != null)
        {
            img = assetBundle.LoadAsset<Sprite>("quest_header_st.png");
            uiHeader.transform.Find("Background").GetComponent<Image>().sprite = img;
        }

        //経験値&スタミナバー
        var prefahObj = uiHeader.transform.Find("ExpBar").gameObject;
        // Header bar sprites come from the "MC_SP_Home" sprite set, with the same bar image for
        // background and fill and a separate frame sprite.
        prefahObj.transform.Find("Background").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "exp_bar.png");
        prefahObj.transform.Find("Fill Area").gameObject.transform.Find("Fill").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "exp_bar.png");
        prefahObj.transform.Find("Fill_Filter").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "exp_waku.png");

        prefahObj = uiHeader.transform.Find("StaminaBar").gameObject;
        prefahObj.transform.Find("Background").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "stamina_bar.png");
        prefahObj.transform.Find("Fill Area").gameObject.transform.Find("Fill").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "stamina_bar.png");
        prefahObj.transform.Find("Fill_Filter").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "stamina_waku.png");

        UpdateUserStatus();
        normalViewObj = GameObject.Find(AreaNormalScrollViewObjectName);

        // The normal map is panned by the camera, so vertical ScrollRect movement is switched off.
        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
        {
            normalViewObj.GetComponent<ScrollRect>().vertical = false;
        }

        // InitializeScene runs only once per instance. It loads the stored data and builds either
        // the area map or the event list.
        if (false == this.isInit)
        {
            InitializeScene();
            this.gameObject.GetComponent<CanvasGroup>().alpha = 1;
        }

        // The over-limit check runs once after init. Only after it has returned true does a later
        // pass reach the tutorial branch. That branch sets isTutorialNavi unless an overlay is on
        // screen, in which case it returns early.
        if (this.isInit && this.isCheckLimitOver == false)
        {
            if (isCheckingLimitOver == false)
            {
                isCheckingLimitOver = true;
                this.isCheckLimitOver = MC_User.CheckLimitOver();
            }
        }
        else if( this.isInit && this.isTutorialNavi == false )
        {
            //チェック終わったので、チェックフラグを解除しておく。
            isCheckingLimitOver = false;

            var tipsMng = Singleton<MC_TipsMng>.getInstance;
            
            if (tipsMng.isDraw() == true || Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true || Singleton<MC_IconConnect>.getInstance.isDraw() == true)
            {
                return;
            }
            else
            {
                this.isTutorialNavi = true;
            }
        }

        // Exactly one of the two scroll views stays active. The event list also hides the left, up
        // and down camera arrows.
        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
        {
            normalViewObj.SetActive(true);
            this.gameObject.transform.Find(AreaEventScrollViewObjectName).gameObject.SetActive(false);

        }
        else
        {
            this.gameObject.transform.Find(AreaEventScrollViewObjectName).gameObject.SetActive(true);
            normalViewObj.SetActive(false);
            QuestCameraObj.GetComponent<MC_CameraHandler>().LeftObj.SetActive(false);
            QuestCameraObj.GetComponent<MC_CameraHandler>().UpObj.SetActive(false);
            QuestCameraObj.GetComponent<MC_CameraHandler>().DownObj.SetActive(false);
        }

        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
        {
            /*** ステージセレクト初期化 - エリアリスト ***/
            int utageId = this.dicL_AreaTalk[nTalkNum].TALK_ID;
            // The talk scenario for the current area comes from dicL_AreaTalk[nTalkNum], and an id
            // of 0 means no scenario. The indexer needs a row for nTalkNum.
            if (utageId != 0)
            {
                Singleton<MC_UtageMng>.getInstance.drawUtage(utageId, _onUtageEnd);
            }
        }

        // The flag is cleared before the animation starts, so the birth effect runs only on the
        // visit that set it.
        if (Singleton<MC_GameMaster>.getInstance.bAreaMapAnimationFlag)
        {
            Singleton<MC_GameMaster>.getInstance.bAreaMapAnimationFlag = false;
            AreaBirthAnimation();
        }

        Singleton<MC_IconConnect>.getInstance.hide(false);

        sw.Stop();
        UnityEngine.Debug.Log(sw.ElapsedMilliseconds + "ms ShowArea");
        // Only a full pass reaches DRAW; an early return above leaves the phase in WAIT.
        this.ePhase = PageBase.E_PHASE.DRAW;
    }

    private void _onUtageEnd(bool bError)
    {
        if (bError == false)
        {
            return;
        }
    }

    /// <summary>
    /// Queues in nArea every area other than area 1 that is displayed, open (LOCK_FLAG 1), has
    /// EFFECT_FLAG 0, is not coming soon, and has no L_AREA_ANIMATION row. Each queued area gets
    /// its row saved immediately, so its warp effect plays only once. A null query result is
    /// skipped, like an existing row.
    /// </summary>
    private void AreaBirthAnimation()
    {
        foreach (int id in this.dicL_AreaStatus.Keys)
        {
            if (this.dicL_AreaStatus[id].AREA_ID != 1)
            {
                if (this.dicL_AreaStatus[id].DISP_FLAG == 1 && this.dicL_AreaStatus[id].LOCK_FLAG == 1 &&
                    this.dicL_AreaStatus[id].EFFECT_FLAG == 0 && this.dicL_AreaStatus[id].COMMING_SOON_FLAG == 0)
                {
                    var where = new Dictionary<string, object>();
                    where.Add("AREA_ID", this.dicL_AreaStatus[id].AREA_ID);
                    var checkList = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_ANIMATION>(where, MC_LocalData.E_CONDITION.AND);

                    if (checkList != null && checkList.Count == 0)
                    {
                        L_AREA_ANIMATION cL_AreaAnimation = new L_AREA_ANIMATION();
                        cL_AreaAnimation.AREA_ID = this.dicL_AreaStatus[id].AREA_ID;
                        cL_AreaAnimation.EFFECT_FLAG = 1;

                        listL_AreaAnimation.Add(cL_AreaAnimation);

                        Singleton<MC_LocalData>.getInstance.saveData<L_AREA_ANIMATION>(listL_AreaAnimation);

                        nArea.Add(this.dicL_AreaStatus[id].AREA_ID);
                    }
                }
            }
        }

        if (nArea.Count > 0)
        {
            WarpArea();
        }
    }

    /// <summary>
    /// Formats server time into the same text format the event dates use, then parses it back. It
    /// returns System.DayOfWeek as an int, from 0 for Sunday to 6 for Saturday. ViewSelectEventArea
    /// compares this scale with M_EVENT.DAY_TYPE.
    /// </summary>
    public int GetDayOfWeek()
    {
        DateTime today = MC_Clock.getServerTime();
        return GetDayOfWeek(today.ToString("yyyy-MM-dd HH:mm:ss"));
    }

    public int GetDayOfWeek(string targetData)
    {

        //２０１４－０６－０５　１２：００：００
        string[] str = targetData.Split('-');
        // Parsing splits on '-' into year, month and "day time", then splits the last part on the
        // space, then the time on ':'. This overload has no try/catch, so malformed text throws to
        // the caller.
        var str1 = str[2].ToString();
        string[] _time = str1.Split(' ');
        string[] data = _time[1].Split(':');
        DateTime _targetTime = new DateTime(int.Parse(str[0]), int.Parse(str[1]), int.Parse(_time[0]), int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]));
        
        return (int)_targetTime.DayOfWeek;
    }

    /// <summary>
    /// Compares a parsed "yyyy-MM-dd HH:mm:ss" time with server time. EventStart is true once that
    /// time lies in the past, and EventEnd is true while it still lies in the future. Empty text
    /// and any parse error give false, so a bad start date reads as not started and a bad end date
    /// reads as ended.
    /// </summary>
    bool calEventDate(string targetData, EventStatus status)
    {
        if (string.IsNullOrEmpty(targetData))
        {
            return false;
        }

        try
        {
            //２０１４－０６－０５　１２：００：００
            string[] str = targetData.Split('-');
            var str1 = str[2].ToString();
            string[] _time = str1.Split(' ');
            string[] data = _time[1].Split(':');
            DateTime _targetTime = new DateTime(int.Parse(str[0]), int.Parse(str[1]), int.Parse(_time[0]), int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]));
            DateTime today = MC_Clock.getServerTime();
            // Example: a start one hour ago gives -3600 seconds, so EventStart is true. A time
            // equal to now gives 0, and both checks return false.
            TimeSpan ts = _targetTime - today;
            double diffTime = ts.TotalSeconds;

            switch (status)
            {
                case EventStatus.EventStart:
                    {
                        
                        if (diffTime < 0)
                        {
                            return true;
                        }
                    }
                    break;
                case EventStatus.EventEnd:
                    {
                        if (diffTime > 0)
                        {
                            return true;
                        }
                    }
                    break;
                default:
                    return false;
            }
        }
        catch
        {
            return false;
        }

        return false;
    }

    /// <summary>
    /// True once the event's start time has passed on the server clock.
    /// </summary>
    public bool CheckEventStart(string targetData)
    {
        return calEventDate(targetData, EventStatus.EventStart);
    }

    /// <summary>
    /// True while the event's end time is still ahead on the server clock.
    /// </summary>
    public bool CheckEventEnd(string targetData)
    {
        return calEventDate(targetData, EventStatus.EventEnd);
    }

    /// <summary>
    /// Same thresholds and fallbacks as CalDate but with the "WeekQuestLimitLeft" text keys. Used
    /// beside remaining-try counts and on double-reward icons.
    /// </summary>
    public string CalDateWeekLimitQuest(string targetData)
    {
        if (string.IsNullOrEmpty(targetData))
        {
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
        try
        {
            //２０１４－０６－０５　１２：００：００
            string[] str = targetData.Split('-');
            var str1 = str[2].ToString();
            string[] _time = str1.Split(' ');
            string[] data = _time[1].Split(':');
            DateTime _targetTime = new DateTime(int.Parse(str[0]), int.Parse(str[1]), int.Parse(_time[0]), int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]));
            DateTime today = MC_Clock.getServerTime();
            TimeSpan ts = _targetTime - today;

            // Days count whole days only. A span of 1 day 23 hours shows "1" with the day text,
            // and spans from 60 days up return an empty string.
            int day = ts.Days;
            if (day > 59)
            {
                return string.Empty;
            }
            if (day > 0)
            {
                return Singleton<MC_CommonText>.getInstance.Get("WeekQuestLimitLeftDay", day.ToString());
            }
            int hour = ts.Hours;
            if (hour > 0 && hour < 24)
            {
                return Singleton<MC_CommonText>.getInstance.Get("WeekQuestLimitLeftHour", hour.ToString());
            }
            int min = ts.Minutes;
            if (min > 0 && min <= 59)
            {
                return Singleton<MC_CommonText>.getInstance.Get("WeekQuestLimitLeftMinute", min.ToString());
            }
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
        catch
        {
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
    }
   
    /// <summary>
    /// Remaining-time label for an event banner, built from common text keys with the number passed
    /// as the argument.
    /// </summary>
    public string CalDate(string targetData)
    {
        if (string.IsNullOrEmpty(targetData))
        {
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
        try
        {
            //２０１４－０６－０５　１２：００：００
            string[] str = targetData.Split('-');
            var str1 = str[2].ToString();
            string[] _time = str1.Split(' ');
            string[] data = _time[1].Split(':');
            DateTime _targetTime = new DateTime(int.Parse(str[0]), int.Parse(str[1]), int.Parse(_time[0]), int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]));
            DateTime today = MC_Clock.getServerTime();
            TimeSpan ts = _targetTime - today;

            // TimeSpan parts are checked from largest to smallest. 2 days 5 hours gives Days 2 and
            // "LeftDay". 5 hours 30 minutes gives Days 0, Hours 5 and "LeftHour". 40 minutes gives
            // "LeftMinute". Under one minute, or any past time, where the parts are zero or
            // negative, falls through to "EndEvent".
            int day = ts.Days;
            if (day > 59)
            {
                return string.Empty;
            }
            else if (day > 0)
            {
                return Singleton<MC_CommonText>.getInstance.Get("LeftDay", day.ToString());
            }
            int hour = ts.Hours;
            if (0 < hour && hour < 24)
            {
                return Singleton<MC_CommonText>.getInstance.Get("LeftHour", hour.ToString());
            }
            int min = ts.Minutes;
            if (0 < min && min <= 59)
            {
                return Singleton<MC_CommonText>.getInstance.Get("LeftMinute", min.ToString());
            }
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
        catch
        {
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
    }

    /// <summary>
    /// Uses DateTime.TryParse, so any format the current culture accepts is read. It returns
    /// whether the day-of-month numbers of server time and the parsed time are equal, and false
    /// when parsing fails.
    /// </summary>
    public bool CheckSameDay(string targetData)
    {
        DateTime parseResult = DateTime.MinValue;
        if (DateTime.TryParse(targetData, out parseResult))
        {
            return MC_Clock.getServerTime().Day - parseResult.Day == 0;
        }

        return false;
    }
    /// <summary>
    /// Sets up the event/area toggle and builds the list for the current QuestType. isInit keeps
    /// this from running twice on one instance, so the toggle gets exactly one click listener.
    /// </summary>
    public void InitializeScene()
    {
        AssetBundle assetBundle;
        Sprite img;
        UnityAction action;

        this.isInit = true;
        this.isBackButton = false;

        //ボタンを初期化
        // 日替わり -> イベント一覧（通常一覧）切り替え用ボタン -- 初期表示はイベント一覧への切り替えボタン
        GameObject questOptionButtonObj = GameObject.Find("EventButton").gameObject;

        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);
        img = assetBundle.LoadAsset<Sprite>("quest_btn_event.png");
        questOptionButtonObj.GetComponent<Image>().sprite = img;

        action = () =>
        {
            OnQuestOptionButtonClick();
        };

        questOptionButtonObj.GetComponent<Button>().onClick.AddListener(action);

        // The toggle shows the sprite of the list it switches to. Event mode also looks up
        // NoEventDialog, which ViewSelectEventArea uses when nothing is shown.
        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.EventQuest)
        {
            NoEventDialogObj = GameObject.Find("NoEventDialog");
            img = assetBundle.LoadAsset<Sprite>("quest_btn_area.png");
            questOptionButtonObj.GetComponent<Image>().sprite = img;

            List<U_EVENT_DETAIL> u_EventDetail_List = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(null, MC_LocalData.E_CONDITION.AND);

            createEventAreaData(u_EventDetail_List);
        }
        else
        {
            img = assetBundle.LoadAsset<Sprite>("quest_btn_event.png");
            questOptionButtonObj.GetComponent<Image>().sprite = img;
            List<U_QUEST> u_Quest_List = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST>(null, MC_LocalData.E_CONDITION.AND);

            // The normal path needs at least one U_QUEST row; otherwise it shows the error dialog
            // and draws nothing.
            if (u_Quest_List == null || u_Quest_List.Count == 0)
            {
                _createErrorDialog((int)E_QUEST_AREA_SELECT_ERROR_CODE.GetUserQuestError);
                return;
            }

            createAreaData(u_Quest_List);
        }
    }

    /// <summary>
    /// Common end of every area or event tap, after the tap listener has filled
    /// UserSelectQuestInfo. isSelectButton makes it run only once. A tap while the camera handler
    /// reports a drag is ignored, so releasing a drag over a node does not select it.
    /// </summary>
    public void OnClickAreaImage()
    {
        if (this.isSelectButton == false)
        {
            if (QuestCameraObj.GetComponent<MC_CameraHandler>().isDrag == false)
            {
                this.isSelectButton = true;

                string bgmAssetPath = UserSelectQuestInfo.SelectMusicAssetPath.ToLower();
                string bgmAssetFileName = UserSelectQuestInfo.SelectMusicAssetFileName.ToLower();
                string seAssetPath = UserSelectQuestInfo.SelectSeAssetPath.ToLower();
                string seAssetFileName = UserSelectQuestInfo.SelectSeAssetFileName.ToLower();

                // Asset names are lowercased before the audio calls, and the selected BGM clip is
                // unloaded here.
                Singleton<AudioMng>.getInstance.unloadAudioClip(bgmAssetFileName);

                // The area tap sound plays only when both its path and file name are non-empty.
                if (string.IsNullOrEmpty(seAssetPath) == false && string.IsNullOrEmpty(seAssetFileName) == false)
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE(seAssetFileName, seAssetPath);
                }

                StartCoroutine(WaitSyncBGM(bgmAssetPath, bgmAssetFileName));
            }
        }
    }

    /// <summary>
    /// Starts stopping the BGM with 0.4 passed to stopBGM and moves to ACT_OUT once the frame ends.
    /// With isSelectButton set, the HIDE branch of Update then opens stage selection.
    /// </summary>
    private IEnumerator WaitSyncBGM(string sBgmAssetPath, string sBgmAssetFileName)
    {
        Singleton<AudioMng>.getInstance.stopBGM(0.4f);
        yield return new WaitForEndOfFrame();
        this.ePhase = PageBase.E_PHASE.ACT_OUT;
    }

    /// <summary>
    /// Parallax for the background. The offset is (moveMousePos - baseMousePos) / 600, so a
    /// 300-unit drag to the right moves it 0.5 to the right. It reads the world position but writes
    /// anchoredPosition.
    /// </summary>
    public void LogScrollView()
    {
        Vector3 moveVec = baseMousePos - moveMousePos;
        backgroundObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(backgroundObj.transform.position.x - moveVec.x / 600, backgroundObj.transform.position.y - moveVec.y / 600, 0);
    }

    /// <summary>
    /// (0,0) is the bottom-left end of the ScrollRect content; it is applied after a 0.2 second
    /// wait.
    /// </summary>
    private IEnumerator ResetScrollView()
    {
        yield return new WaitForSeconds(0.2f);
        normalViewObj.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0, 0);
        Debug.Log(normalViewObj.GetComponent<ScrollRect>().normalizedPosition.x);
        Debug.Log(normalViewObj.GetComponent<ScrollRect>().normalizedPosition.y);
    }

    /// <summary>
    /// Plays the planet birth effect on each queued area, found by "Area_"+id, which needs
    /// ViewSelectArea to have renamed the slots. Ids that are multiples of 5 use the plain
    /// "PlanetsBirth" prefab and clip, as for area 10. All others use suffix "3" and clip
    /// "PlanetsBirth2"; for example, area 7 loads "PlanetsBirth3.prefab".
    /// </summary>
    public void WarpArea()
    {
        for (int i = 0; i < nArea.Count; i++)
        {
            int rand = 0;

            string[] randNum = new string[3] { "", "2", "3" };

            string[] test = new string[2] { "PlanetsBirth", "PlanetsBirth2" };

            //通常宇宙演出
            if (this.dicL_AreaStatus[nArea[i]].AREA_ID % 5 == 0)
            {
                nRand = 0;
                rand = 0;
            }
            else
            {
                nRand = 2;
                rand = 1;
            }

            //エリアに合わせて、ワープイベント
            GameObject areaObj = GameObject.Find(PreAreaName + nArea[i]);
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaEffectPath);
            GameObject goPlanetsBirth = assetBundle.LoadAsset<GameObject>(PlanetsBirthPrefab + randNum[nRand] + ".prefab");

            GameObject tmpMono = null;
            // The instance is named after the base prefab name, so a later call finds it and does
            // not add a second effect.
            if (areaObj.transform.Find(PlanetsBirthPrefab) == null)
            {
                tmpMono = Instantiate(goPlanetsBirth) as GameObject;
                // Layer 12 is also the layer passed to setMaterial_Shader, whose callback moves
                // every renderer in the effect to the "Quest" sorting layer.
                tmpMono.layer = 12;
                tmpMono.name = PlanetsBirthPrefab;
                tmpMono.transform.SetParent(areaObj.transform);
                tmpMono.transform.localScale = Vector3.one;
                tmpMono.transform.localPosition = new Vector3(0, 0, 0);
                MC_Master.setMaterial_Shader(tmpMono, 12, (go) =>
                {
                    if ((bool)go.GetComponent<Renderer>())
                    {
                        go.GetComponent<Renderer>().sortingLayerName = "Quest";
                    }

                    return true;
                });
            }
            AnimationClip planetsBirth = areaObj.GetComponent<Animation>().GetClip(test[rand]);
            areaObj.GetComponent<Animation>().clip = planetsBirth;
            areaObj.GetComponent<Animation>().Play();

            // Only open areas pull the camera towards them after the effect starts.
            if (areaObj != null && this.dicL_AreaStatus[nArea[i]].LOCK_FLAG == 1)
            {
                SnapTo(areaObj.GetComponent<RectTransform>());
            }
        }
    }

    //アニメーション後にアイコンを変える
    private IEnumerator ChangeAreaIcon(GameObject areaObj)
    {
        // Waits one frame, then recovers the id from the object name: "Area_4" gives 4 and the
        // sprite "04.png". It swaps the icon, hides the lock, and polls every frame until the
        // Animation stops before showing AreaZone.
        yield return new WaitForEndOfFrame();

        int areaId = int.Parse(areaObj.name.Replace(PreAreaName, string.Empty));
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaAssetPath);
        Sprite areaImage = assetBundle.LoadAsset<Sprite>(areaId.ToString("D2") + ".png");
        areaObj.transform.Find("Icon").GetComponent<Image>().sprite = areaImage;
        areaObj.transform.Find(AreaLockObjectName).gameObject.SetActive(false);

        while (areaObj.GetComponent<Animation>().isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }

        Transform obj = areaObj.transform.Find(AreaZoneObjectName);

        if (obj != null)
        {
            obj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Single-area variant. It always uses the plain "PlanetsBirth" prefab and the object's default
    /// clip, then starts ChangeAreaIcon to reveal the area once the animation ends.
    /// </summary>
    public void WarpArea(GameObject areaObj)
    {
        //エリアに合わせて、ワープイベント
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaEffectPath);
        GameObject goPlanetsBirth = assetBundle.LoadAsset<GameObject>(PlanetsBirthPrefab + ".prefab");

        GameObject tmpMono = null;
        if (areaObj.transform.Find(PlanetsBirthPrefab) == null)
        {
            tmpMono = Instantiate(goPlanetsBirth) as GameObject;
            tmpMono.layer = 12;
            tmpMono.name = PlanetsBirthPrefab;
            tmpMono.transform.SetParent(areaObj.transform);
            tmpMono.transform.localScale = Vector3.one;
            tmpMono.transform.localPosition = new Vector3(0, 0, 0);
            MC_Master.setMaterial_Shader(tmpMono, 12, (go) =>
            {
                if ((bool)go.GetComponent<Renderer>())
                {
                    go.GetComponent<Renderer>().sortingLayerName = "Quest";
                }

                return true;
            });
        }
        areaObj.GetComponent<Animation>().Play();

        //アニメーションが終わったあと、アイコンを変える処理を走らせる
        StartCoroutine(ChangeAreaIcon(areaObj));

        if (areaObj != null)
        {
            SnapTo(areaObj.GetComponent<RectTransform>());
        }
    }

    //エリアボタンを押したときに、指定した位置に移動する処理
    public void SnapTo(RectTransform target)
    {
        // The drag handler stays disabled for the whole snap; ChangeCameraHandlerStatus restores
        // it at the end.
        QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = false;

        // Forces a layout pass so target.position reflects the current layout when it is read.
        Canvas.ForceUpdateCanvases();

        Vector3 movePoint = target.transform.position;
        movePoint.z = -10;
        // iTween animates a Vector3 over 0.5 seconds and calls ScrollSnap on this object on every
        // update. ScrollSnap writes that value into the camera's position.
        iTween.ValueTo(QuestCameraObj, iTween.Hash("from", QuestCameraObj.transform.position, "to", movePoint, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic, "onupdatetarget", this.gameObject, "onupdate", "ScrollSnap"));
        // Passes the current isEnabled field by value, so changes to the field after this point do
        // not affect the restore.
        StartCoroutine(ChangeCameraHandlerStatus(isEnabled));
    }

    public void ScrollSnap(Vector3 position)
    {
        QuestCameraObj.transform.position = position;
    }

    /// <summary>
    /// Timeline after SnapTo: hold for 2 seconds, tween back to the origin at z -10 over 1 second,
    /// wait 1 more second, then restore the handler. For about 4 seconds the camera cannot be
    /// dragged.
    /// </summary>
    private IEnumerator ChangeCameraHandlerStatus(bool isEnabled)
    {
        yield return new WaitForSeconds(2.0f);

        Vector3 movePoint = Vector3.zero;
        movePoint.z = -10;
        iTween.ValueTo(QuestCameraObj, iTween.Hash("from", QuestCameraObj.transform.position, "to", movePoint, "time", 1.0f, "easetype", iTween.EaseType.easeInOutCubic, "onupdatetarget", this.gameObject, "onupdate", "ScrollSnap"));

        yield return new WaitForSeconds(1.0f);

        QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = isEnabled;
    }

    /// <summary>
    /// One-shot: it sets isBackButton and goes to ACT_OUT, and the HIDE phase then opens MY_PAGE.
    /// </summary>
    public void OnBackButtonClick()
    {
        if (isBackButton == false)
        {
            isBackButton = true;

            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
            this.ePhase = PageBase.E_PHASE.ACT_OUT;
        }
    }

    /// <summary>
    /// Ignored until the page draw and the part animations have completed. It destroys the current
    /// list contents, flips QuestType and goes to ACT_OUT. The HIDE phase then reloads this page,
    /// which builds the other list.
    /// </summary>
    public void OnQuestOptionButtonClick()
    {
        if (!age.isPageDrawComplete() || !isPartsAnimComplete())
        {
            return;
        }

        if (isBackButton == false)
        {
            isOptionButton = true;

            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

            string scrollViewObjName = string.Empty;

            if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
            {
                scrollViewObjName = AreaNormalScrollViewObjectName + "/" + AreaAssetName;
            }
            else
            {
                scrollViewObjName = AreaEventScrollViewObjectName + "/" + AreaTableObjectName;
                Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
            }

            //一旦消しているのは差し当たっての処置
            GameObject prefabsContentObj = GameObject.Find(scrollViewObjName).gameObject;

            if (prefabsContentObj != null)
            {
                // Destroy takes effect at the end of the frame, so this enumeration still visits
                // every child.
                foreach (Transform child in prefabsContentObj.gameObject.transform)
                {
                    if (child.gameObject == prefabsContentObj) continue;

                    Destroy(child.gameObject);
                }

                if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
                {
                    UserSelectQuestInfo.QuestType = E_QUEST_TYPES.EventQuest;
                }
                else
                {
                    UserSelectQuestInfo.QuestType = E_QUEST_TYPES.NormalQuest;
                }
            }

            this.ePhase = PageBase.E_PHASE.ACT_OUT;
            // Clearing the back flag keeps the HIDE phase routing through isOptionButton rather
            // than to MY_PAGE.
            isBackButton = false;
        }
    }

    public void SetActOut()
    {
        this.ePhase = PageBase.E_PHASE.ACT_OUT;
    }

    public void SetMusicDetail(M_MUSIC mMusic)
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

        string url = mMusic.URL;
        string urlText = string.Empty;

        if (url.IndexOf("http://") > -1 || url.IndexOf("https://") > -1)
        {
            urlText = "<color=#" + this.UrlColor + ">Website...</color>";
        }

        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("url", url);
        data.Add(MC_WindowMng.KEY_TITLE, mMusic.MUSIC_NAME);
        data.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("MusicDetail", mMusic.COMPOSER, mMusic.SONGWRITER, urlText, mMusic.COMMENT));
        data.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));

        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_MusicDetail", "Graphics/Common/Prefab/", data, onWindowClick);
    }

    // ビューにエリア選択画面に用いるレイアウト部品
    public void ViewSelectEventArea(AreaInfo[] areaInfoDatas, Action areaImageOnClickEvent)
    {
        // Builds one button per event that passes the date filter. Filtered-out events leave a
        // null slot in eventObjects, so indexes still match areaInfoDatas.
        if (null == areaInfoDatas)
        {
            return;
        }

        AssetBundle assetBundle = null;
        Sprite sprite = null;
        UnityAction action;

        GameObject modelObj = (GameObject)Resources.Load(AreaEventPrefabsPath);
        Transform normalView = this.gameObject.transform.Find(AreaEventScrollViewObjectName);

        if (null == normalView)
        {
            return;
        }

        Transform targetTrans = normalView.gameObject.transform.Find(AreaTableObjectName);

        if (null == targetTrans)
        {
            return;
        }

        this.ClearEventObjects();

        eventObjects = new GameObject[areaInfoDatas.Length];
        int eventValidCount = 0;    //その日にあったイベントエリア数※新しいイベントエリア開催期間のみ表示の場合

        for (int i = 0; i < areaInfoDatas.Length; i++)
        {
            switch (areaInfoDatas[i].TypeOfEvent)
            {
                // Weekday events appear only on their DAY_TYPE weekday, from 0 for Sunday to 6 for
                // Saturday, and only before their end time.
                case (int)E_TYPE_EVENT.WEEK_DAY:
                    {
                        // 曜日イベント
                        if (GetDayOfWeek() != areaInfoDatas[i].DayOfWeek || !CheckEventEnd(areaInfoDatas[i].EventEnd))
                        {
                            //次の曜日へ
                            continue;
                        }
                        else
                        {
                            eventValidCount++;
                        }
                    }
                    break;
                // Dated events need their start already past and their end still ahead. A missing
                // or unreadable date makes the check false, so the event is hidden.
                case (int)E_TYPE_EVENT.RAID:
                case (int)E_TYPE_EVENT.REMAINING_NOTE:
                case (int)E_TYPE_EVENT.RECOVERY:
                case (int)E_TYPE_EVENT.CORE:
                case (int)E_TYPE_EVENT.PT_INC:
                    {
                        //開始日は過ぎてたら表示
                        if (!CheckEventStart(areaInfoDatas[i].EventStart) || !CheckEventEnd(areaInfoDatas[i].EventEnd))
                        {
                            //次のイベントへ
                            continue;
                        }
                        else
                        {
                            eventValidCount++;
                        }
                    }
                    break;
                // Unlisted types, including WATCHING_SPECIAL, are always shown and counted.
                default:
                    {
                        eventValidCount++;
                    }
                    break;
            }

            eventObjects[i] = Instantiate(modelObj) as GameObject;
            eventObjects[i].name = PreEventName + areaInfoDatas[i].AreaId;
            eventObjects[i].transform.SetParent(targetTrans.transform);
            eventObjects[i].transform.localScale = new Vector3(1, 1, 1);

            // Per-iteration copies: each listener captures these locals, so each button keeps its
            // own id and index instead of sharing the loop variable i.
            int areaId = areaInfoDatas[i].AreaId;
            int areaObjectIndex = i;
            CharacterType[] areaCharacterTypes = areaInfoDatas[i].AreaCharacterTypes;
            string musicAssetPath = new string(areaInfoDatas[i].AreaMusicPath.ToCharArray());
            // The tap picks a music file named base + "_" + NoteCount; for example, "ev" with 3
            // notes becomes "ev_3".
            string musicAssetFileName = new string((areaInfoDatas[i].AreaMusicFileName + "_" + areaInfoDatas[i].NoteCount).ToCharArray());

            if (eventObjects[i] != null)
            {
                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(BannerAssetPath);
                sprite = assetBundle.LoadAsset<Sprite>(areaInfoDatas[i].AreaImageFileName + ".png");

                if (sprite != null)
                {
                    eventObjects[i].GetComponent<Image>().sprite = sprite;
                }

                // Tap handler. It replaces the hidden clone kept in
                // MC_GameMaster.goSelectAreaObject with a fresh copy of this banner, stores the
                // selection in UserSelectQuestInfo and MC_GameMaster, then runs OnClickAreaImage.
                action = () =>
                {
                    if (Singleton<MC_GameMaster>.getInstance.goSelectAreaObject != null)
                    {
                        GameObject.Destroy(Singleton<MC_GameMaster>.getInstance.goSelectAreaObject);
                        Singleton<MC_GameMaster>.getInstance.goSelectAreaObject = null;
                    }

                    UserSelectQuestInfo.SelectAreaId = Singleton<MC_GameMaster>.getInstance.nSelectAreaId = areaId;
                    UserSelectQuestInfo.AreaCharacterTypes = areaCharacterTypes;
                    Singleton<MC_GameMaster>.getInstance.goSelectAreaObject = GameObject.Instantiate(eventObjects[areaObjectIndex]);
                    Singleton<MC_GameMaster>.getInstance.goSelectAreaObject.SetActive(false);
                    UserSelectQuestInfo.SelectMusicAssetPath = musicAssetPath;
                    UserSelectQuestInfo.SelectMusicAssetFileName = musicAssetFileName;

                    OnClickAreaImage();
                };

                eventObjects[i].GetComponent<Button>().onClick.AddListener(action);
            }

            Transform musicDetailBtn = eventObjects[i].transform.Find(MusicDetailButtonObjectName);

            if (musicDetailBtn != null)
            {
                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                sprite = assetBundle.LoadAsset<Sprite>(ResourceName.MusicDetailButton + ".png");

                if (sprite != null)
                {
                    musicDetailBtn.GetComponent<Image>().sprite = sprite;
                }

                var _cM_Music = areaInfoDatas[i].MasterMusicData;
                action = () =>
                {
                    SetMusicDetail(_cM_Music);
                };

                musicDetailBtn.GetComponent<Button>().onClick.AddListener(action);
            }

            Transform zone = eventObjects[i].transform.Find(AreaZoneObjectName);

            if (zone != null)
            {
                zone.gameObject.SetActive(false);
            }

            Transform remainTime = eventObjects[i].transform.Find(RemainTimeObjectName);

            if (remainTime != null)
            {
                remainTime.gameObject.SetActive(true);
                Text remainTimeValue = remainTime.transform.Find("Text").GetComponent<Text>();

                if (remainTimeValue != null)
                {
                    // The countdown is the default text, and the remaining-count branches below
                    // overwrite it.
                    remainTimeValue.text = CalDate(areaInfoDatas[i].EventEnd);

                    // A positive count shows the count plus the weekly limit. A count of 0 shows
                    // the same text and also dims the banner and stops it from receiving taps.
                    if(areaInfoDatas[i].RemainingCount > 0 && areaInfoDatas[i].OneDayChallengeCount != 1)
                    {
                        string dayWeek = CalDateWeekLimitQuest(areaInfoDatas[i].EventEnd);
                        remainTimeValue.text = Singleton<MC_CommonText>.getInstance.Get("QuestRemainingCount", areaInfoDatas[i].RemainingCount.ToString()) + " " + dayWeek;
                    }

                    if (areaInfoDatas[i].RemainingCount == 0 && areaInfoDatas[i].OneDayChallengeCount != 1 )
                    {
                        string dayWeek = CalDateWeekLimitQuest(areaInfoDatas[i].EventEnd);
                        remainTimeValue.text = Singleton<MC_CommonText>.getInstance.Get("QuestRemainingCount", areaInfoDatas[i].RemainingCount.ToString()) + " " + dayWeek;
                        eventObjects[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                        eventObjects[i].GetComponent<Image>().raycastTarget = false;
                    }
                }
            }

            if (areaInfoDatas[i].TypeOfEvent == (int)E_TYPE_EVENT.WATCHING_SPECIAL)
            {
                remainTime.gameObject.SetActive(true);
            }

            //リアルタイム開催イベント
            if (areaInfoDatas[i].EpisodeEventFlag == (int)EpisodeEventFlag.AND)
            {
                // Episode events keep their banner visible but dimmed and untappable, with the
                // event comment as the explanation.
                var episodeEventTextObj = eventObjects[i].transform.Find("EpisodeText");
                eventObjects[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                eventObjects[i].GetComponent<Image>().raycastTarget = false;
                episodeEventTextObj.GetComponent<Text>().text = areaInfoDatas[i].EpisodeEventText;
            }
            else
            {   
                var episodeEventTextObj = eventObjects[i].transform.Find("EpisodeText");
                episodeEventTextObj.GetComponent<Text>().text = string.Empty;
            }

            //ｲﾍﾞﾝﾄ終了後はｸﾘｯｸをできなくします。

            if (CheckEventEnd(areaInfoDatas[i].EventEnd) == false)
            {
                // Disabling the Button component stops taps while the banner stays visible. Ended
                // WEEK_DAY and dated events were already skipped, so this applies to the remaining
                // types.
                eventObjects[i].GetComponent<Button>().enabled = false;
            }

        }

        // No event passed the filters, so the empty-state dialog found in InitializeScene is
        // shown.
        if (eventValidCount == 0)
        {
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
            sprite = assetBundle.LoadAsset<Sprite>(ResourceName.UIDialogSBackground + ".png");
            NoEventDialogObj.SetActive(true);
            NoEventDialogObj.GetComponent<Image>().sprite = sprite;
            NoEventDialogObj.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("EventQuestNothingText");
        }
        else
        {
            NoEventDialogObj.SetActive(false);
        }

        // Activates the event objects and deactivates any area objects.
        this.ShowEventQuest();
    }

    // ビューにエリア選択画面に用いるレイアウト部品
    public void ViewSelectArea(AreaInfo[] areaInfoDatas, Action areaImageOnClickEvent)
    {
        // Builder for the normal map. Each slot is a scene object named "QuestAreaContent_1",
        // "QuestAreaContent_2", and so on, renamed "Area_"+id once found. It then gets tap and
        // music buttons plus lock, note and clear state from dicL_AreaStatus.
        if (null == areaInfoDatas)
        {
            return;
        }

        AssetBundle assetBundle = null;
        Sprite sprite = null;
        UnityAction action;

        GameObject modelObj = (GameObject)Resources.Load(AreaPrefabsPath);
        GameObject targetTrans = normalViewObj;

        if (null == targetTrans)
        {
            return;
        }

        //AreaBackgroundをキャラクター表示より先に描画する
        AssetBundle assetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaAssetPath);
        // The AreaMap prefab comes from the area bundle and is placed under normalViewObj. The
        // slots are looked up by name only after this instance exists.
        GameObject AreaBackground = GameObject.Instantiate(assetbundle.LoadAsset<GameObject>(AreaAssetName + ".prefab")) as GameObject;
        AreaBackground.transform.SetParent(normalViewObj.transform);
        AreaBackground.transform.localScale = Vector3.one;
        AreaBackground.name = AreaAssetName;
        // The planet effect is moved out of the map into the background object on the "BG" sorting
        // layer at order 0, and it gets an MC_BackgroundHandler. It therefore no longer moves as a
        // child of the map.
        GameObject areaPlanets = AreaBackground.transform.Find("AreaEffect_01").gameObject;
        MC_Master.setMaterial_Shader(areaPlanets, 8, (go) =>
        {
            if ((bool)go.GetComponent<Renderer>())
            {
                go.GetComponent<Renderer>().sortingLayerName = "BG";
                go.GetComponent<Renderer>().sortingOrder = 0;
            }
            return true;
        });
        areaPlanets.transform.SetParent(backgroundObj.transform);
        areaPlanets.transform.position = Vector3.zero;
        areaPlanets.AddComponent<MC_BackgroundHandler>();
        areaPlanets.GetComponent<MC_BackgroundHandler>().isZoomed = false;

        this.ClearAreaObjects();

        areaObjects = new GameObject[areaInfoDatas.Length];

        for (int i = 0; i < areaInfoDatas.Length; i++)
        {
            // Slot number i+1 matches area id 1+i because createAreaData counts from AreaStartNum.
            // The rename lets WarpArea and ChangeAreaIcon find the slot by "Area_"+id.
            areaObjects[i] = GameObject.Find("QuestAreaContent_" + (i + 1));

            if (areaObjects[i] != null)
            {
                areaObjects[i].name = PreAreaName + areaInfoDatas[i].AreaId;
                areaObjects[i].GetComponent<RectTransform>().localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            }

            // This line runs even when the slot lookup failed, so each index up to the area count
            // needs a matching slot.
            areaObjects[i].transform.Find("Icon").GetComponent<Image>().material = null;

            // Only the area equal to nNextNum shows "Next". When nNextNum is 0, no area shows it.
            if (areaInfoDatas[i].AreaId == nNextNum)
            {
                areaObjects[i].transform.Find("Next").gameObject.SetActive(true);
            }
            else
            {
                areaObjects[i].transform.Find("Next").gameObject.SetActive(false);
            }

            int areaId = areaInfoDatas[i].AreaId;
            int areaObjectIndex = i;
            CharacterType[] charaType = areaInfoDatas[i].AreaCharacterTypes;
            string musicAssetPath = areaInfoDatas[i].AreaMusicPath;
            string musicAssetFileName = areaInfoDatas[i].AreaMusicFileName;
            string seAssetPath = string.Empty;
            // The tap sound defaults to "ClickSound_OK" with an empty path unless the area status
            // supplies both values. With the defaults, OnClickAreaImage plays no area sound.
            string seAssetFileName = "ClickSound_OK";

            if (areaInfoDatas[i].AreaSePath != null)
            {
                seAssetPath = areaInfoDatas[i].AreaSePath + "";
            }

            if (areaInfoDatas[i].AreaSeFileName != null)
            {
                seAssetFileName = areaInfoDatas[i].AreaSeFileName + "";
            }

            if (areaObjects[i] != null)
            {
                action = () =>
                {
                    if (Singleton<MC_GameMaster>.getInstance.goSelectAreaObject != null)
                    {
                        GameObject.Destroy(Singleton<MC_GameMaster>.getInstance.goSelectAreaObject);
                        Singleton<MC_GameMaster>.getInstance.goSelectAreaObject = null;
                    }

                    UserSelectQuestInfo.SelectAreaId = Singleton<MC_GameMaster>.getInstance.nSelectAreaId = areaId;
                    UserSelectQuestInfo.AreaCharacterTypes = charaType;
                    Singleton<MC_GameMaster>.getInstance.goSelectAreaObject = GameObject.Instantiate(areaObjects[areaObjectIndex]);
                    Singleton<MC_GameMaster>.getInstance.goSelectAreaObject.SetActive(false);
                    UserSelectQuestInfo.SelectMusicAssetPath = musicAssetPath;
                    UserSelectQuestInfo.SelectMusicAssetFileName = musicAssetFileName;
                    UserSelectQuestInfo.SelectSeAssetPath = seAssetPath;
                    UserSelectQuestInfo.SelectSeAssetFileName = seAssetFileName;
                    OnClickAreaImage();
                };

                areaObjects[i].GetComponent<Button>().onClick.AddListener(action);
            }

            Transform musicDetailBtn = areaObjects[i].transform.Find(MusicDetailButtonObjectName);

            if (musicDetailBtn != null)
            {
                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                sprite = assetBundle.LoadAsset<Sprite>(ResourceName.MusicDetailButton + ".png");

                if (sprite != null)
                {
                    musicDetailBtn.GetComponent<Image>().sprite = sprite;
                }

                var _cM_Music = areaInfoDatas[i].MasterMusicData;
                action = () =>
                {
                    SetMusicDetail(_cM_Music);
                };

                musicDetailBtn.GetComponent<Button>().onClick.AddListener(action);
            }

            Transform zone = areaObjects[i].transform.Find(AreaZoneObjectName);

            if (zone != null)
            {
                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

                Transform zoneLabelText = zone.transform.Find(AreaLabelObjectName);

                if (zoneLabelText != null && zoneLabelText.GetComponent<Text>() != null)
                {
                    zoneLabelText.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");
                    zoneLabelText.GetComponent<Text>().text = string.Empty;
                }

                Transform status = zone.transform.Find(AreaStatusObjectName);

                if (status != null)
                {
                    if (areaInfoDatas[i].IsClear)
                    {
                        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                        sprite = assetBundle.LoadAsset<Sprite>(ResourceName.QuestSelectClearMark + ".png");

                        if (sprite != null)
                        {
                            status.GetComponent<Image>().sprite = sprite;
                        }
                    }
                    else if (areaInfoDatas[i].IsNew)
                    {
                        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                        sprite = assetBundle.LoadAsset<Sprite>(ResourceName.QuestSelectNewMark + ".png");

                        if (sprite != null)
                        {
                            status.GetComponent<Image>().sprite = sprite;
                        }
                    }
                    else
                    {
                        status.gameObject.SetActive(false);
                    }

                    status.gameObject.SetActive(false);
                }

                Transform notesPar = zone.transform.Find(NoteParentObjectName);

                if (notesPar != null)
                {
                    Transform notesImage = zone.transform.Find(NoteImageObjectName);

                    if (notesImage != null)
                    {
                        Image imgs = notesImage.GetComponent<Image>();

                        if (imgs != null)
                        {
                            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                            sprite = assetBundle.LoadAsset<Sprite>(ResourceName.QuestAcquireNoteOn + ".png");

                            if (sprite != null)
                            {
                                imgs.sprite = sprite;
                            }
                        }
                    }

                    // Marks the first NoteCount slots, "Note1", "Note2" and so on, with the
                    // enabled icon. A count larger than the number of slots simply stops marking
                    // because Find returns null.
                    for (int j = 0; j < areaInfoDatas[i].NoteCount; j++)
                    {
                        Transform noteObj = notesPar.gameObject.transform.Find(NoteObjectName + (NoteStartNum + j));

                        if (noteObj != null)
                        {
                            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
                            sprite = assetBundle.LoadAsset<Sprite>(ResourceName.NoteEnableIcon + ".png");

                            if (sprite != null)
                            {
                                noteObj.GetComponent<Image>().sprite = sprite;
                            }
                        }
                    }

                    assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaAssetPath);
                    Sprite none = assetBundle.LoadAsset<Sprite>(AreaNoneImageName + ".png");

                    // Lock state from the status row. COMMING_SOON_FLAG 1 locks the area with the
                    // placeholder "00" icon. Otherwise LOCK_FLAG 1 opens it, using the id as a
                    // two-digit sprite name, so area 3 uses "03.png"; any other value locks it.
                    // DISP_FLAG then decides visibility whatever the lock state, and an area
                    // without a status row stays locked.
                    if (dicL_AreaStatus.ContainsKey(areaInfoDatas[i].AreaId))
                    {
                        Transform lockTrans = areaObjects[i].transform.Find(AreaLockObjectName);
                        L_AREA_STATUS cL_AreaStatus = dicL_AreaStatus[areaInfoDatas[i].AreaId];

                        if (cL_AreaStatus.COMMING_SOON_FLAG == 1)
                        {
                            lockTrans.gameObject.SetActive(true);
                            areaObjects[i].GetComponent<Button>().enabled = false;
                            areaObjects[i].transform.Find("Icon").GetComponent<Image>().sprite = none;
                            zone.gameObject.SetActive(false);
                            zone.transform.Find("AreaImage").gameObject.SetActive(false);
                        }
                        else if (cL_AreaStatus.LOCK_FLAG == 1)
                        {
                            lockTrans.gameObject.SetActive(false);
                            areaObjects[i].GetComponent<Button>().enabled = true;
                            Sprite areaImage = assetBundle.LoadAsset<Sprite>(areaInfoDatas[i].AreaId.ToString("D2") + ".png");
                            areaObjects[i].transform.Find("Icon").GetComponent<Image>().sprite = areaImage;
                            zone.gameObject.SetActive(true);
                            zone.transform.Find("AreaImage").gameObject.SetActive(true);
                        }
                        else
                        {
                            lockTrans.gameObject.SetActive(true);
                            areaObjects[i].GetComponent<Button>().enabled = false;
                            areaObjects[i].transform.Find("Icon").GetComponent<Image>().sprite = none;
                            zone.gameObject.SetActive(false);
                            zone.transform.Find("AreaImage").gameObject.SetActive(false);
                        }

                        if (cL_AreaStatus.DISP_FLAG == 1)
                        {
                            zone.gameObject.SetActive(true);
                            areaObjects[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            zone.gameObject.SetActive(false);
                            areaObjects[i].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        Transform lockTrans = areaObjects[i].transform.Find(AreaLockObjectName);
                        lockTrans.gameObject.SetActive(true);
                        areaObjects[i].GetComponent<Button>().enabled = false;
                        areaObjects[i].transform.Find("Icon").GetComponent<Image>().sprite = none;
                        zone.gameObject.SetActive(false);
                        zone.transform.Find("AreaImage").gameObject.SetActive(false);
                    }

                    int noteCount = 0;
                    int towNum = 0;

                    var where = new Dictionary<string, object>();
                    where.Add("AREA_ID", areaInfoDatas[i].AreaId);

                    List<U_QUEST_DETAIL> poe = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL>(where, MC_LocalData.E_CONDITION.AND);

                    for (int j = 0; j < poe.Count; j++)
                    {
                        noteCount += poe[j].NOTE_COUNT;
                    }

                    notesPar.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");

                    if (dicL_AreaStatus.ContainsKey(areaInfoDatas[i].AreaId))
                    {
                        // Collection rate is got divided by total as floats, formatted with "P0";
                        // 45 of 60 gives 75 with the culture's percent sign. A total of 0 yields
                        // NaN or infinity instead of throwing.
                        float gotNotes = dicL_AreaStatus[areaInfoDatas[i].AreaId].AREA_GET_NOTE_TOTAL;
                        float totalNotes = dicL_AreaStatus[areaInfoDatas[i].AreaId].AREA_NOTE_TOTAL;
                        string percent = (gotNotes / totalNotes).ToString("P0");

                        if (dicL_AreaStatus[areaInfoDatas[i].AreaId].COMMING_SOON_FLAG == 1)
                        {
                            notesPar.GetComponent<Text>().text = "Coming Soon";
                        }
                        else
                        {
                            notesPar.GetComponent<Text>().text = "回収率： " + percent;
                        }

                        // AREA_IS_CLEAR 1 is the only way the "Clear" child is shown.
                        if (dicL_AreaStatus[areaInfoDatas[i].AreaId].AREA_IS_CLEAR == 1)
                        {
                            towNum = 1;
                        }
                    }
                    else
                    {
                        notesPar.GetComponent<Text>().text = "?/?";
                    }

                    GameObject clearIcon = areaObjects[i].transform.Find("Clear").gameObject;

                    if (clearIcon != null)
                    {
                        if (towNum == 1)
                        {
                            clearIcon.gameObject.SetActive(true);
                        }
                        else
                        {
                            clearIcon.gameObject.SetActive(false);
                        }
                    }

                    // A double-reward row adds a QuestTwiceIcon at (72.5, 76) using the row's own
                    // bundle and sprite. Its text is the weekly-limit countdown to END_DATE.
                    if (dicL_Double.ContainsKey(areaInfoDatas[i].AreaId))
                    {
                        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(dicL_Double[areaInfoDatas[i].AreaId].AREA_ASSET_PATH.ToLower());
                        sprite = assetBundle.LoadAsset<Sprite>(dicL_Double[areaInfoDatas[i].AreaId].AREA_ASSET_NAME + ".png");
                        GameObject modelObjTwice = (GameObject)Resources.Load(AreaTwicePrefabsPath);
                        GameObject popEffectsObjTwice = Instantiate(modelObjTwice) as GameObject;
                        popEffectsObjTwice.name = "QuestTwiceIcon";
                        popEffectsObjTwice.transform.SetParent(areaObjects[i].transform);
                        popEffectsObjTwice.transform.localScale = Vector3.one;
                        popEffectsObjTwice.GetComponent<RectTransform>().anchoredPosition = new Vector2(72.5f, 76);
                        popEffectsObjTwice.GetComponent<Image>().sprite = sprite;
                        popEffectsObjTwice.transform.Find("Text").GetComponent<Text>().text = CalDateWeekLimitQuest(dicL_Double[areaInfoDatas[i].AreaId].END_DATE);
                    }
                }
            }

            Transform remainTime = areaObjects[i].transform.Find(RemainTimeObjectName);    //イベント終了まで

            if (remainTime != null)
            {
                remainTime.gameObject.SetActive(false);
            }
        }

        // Slots beyond the area count keep their "QuestAreaContent" name, so this pass hides
        // exactly the slots that received no area.
        GameObject area = GameObject.Find(AreaAssetName);
        LayoutElement[] layout = area.GetComponentsInChildren<LayoutElement>();
        for (int j = 0; j < layout.Length; j++)
        {
            if (layout[j].gameObject.name.StartsWith("QuestAreaContent"))
            {
                layout[j].gameObject.SetActive(false);
            }
        }
        // The map content is offset to (320, 320) after all slots are set up.
        area.GetComponent<RectTransform>().anchoredPosition = new Vector3(320, 320, 0);
    }

    /// <summary>
    /// Turns the normal view's ScrollRect off 0.2 seconds later when isOpen is false; with true it
    /// does nothing.
    /// </summary>
    private IEnumerator DisableScrollRect(bool isOpen)
    {
        yield return new WaitForSeconds(0.2f);

        if (isOpen == false)
        {
            GameObject.Find(AreaNormalScrollViewObjectName).gameObject.GetComponent<ScrollRect>().enabled = false;
        }
    }

    /// <summary>
    /// Destroys each built object and drops the array; both view builders call it before filling a
    /// new array.
    /// </summary>
    public void ClearAreaObjects()
    {
        if (null != areaObjects)
        {
            for (int i = 0; i < areaObjects.Length; i++)
            {
                GameObject.Destroy(areaObjects[i]);
                areaObjects[i] = null;
            }

            areaObjects = null;
        }
    }

    public void ClearEventObjects()
    {
        if (null != eventObjects)
        {
            for (int i = 0; i < eventObjects.Length; i++)
            {
                GameObject.Destroy(eventObjects[i]);
                eventObjects[i] = null;
            }

            eventObjects = null;
        }
    }

    /// <summary>
    /// 通常エリア一覧表示
    /// </summary>
    public void ShowQuest()
    {
        this.setQuestActive(true, false);
    }

    /// <summary>
    /// イベント一覧表示
    /// </summary>
    public void ShowEventQuest()
    {
        this.setQuestActive(false, true);
    }

    /// <summary>
    /// 日替わり
    /// </summary>
    public IEnumerator ShowQuestBanner()
    {
        // Places the banner according to quest type. Event mode uses a 640×120 strip through
        // MC_DrawStyle's base position; normal mode uses a 300×86 box at (-166, 280). Without a
        // QuestBanner object or M_QUEST_BANNER rows, nothing happens.
        var questPageObj = GameObject.Find("QuestAreaSelect");
        var questBanner = GameObject.Find("QuestBanner");
        var cM_QuestBanner_List = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST_BANNER>(null, MC_LocalData.E_CONDITION.AND);

        if (questBanner != null && cM_QuestBanner_List != null && cM_QuestBanner_List.Count > 0)
        {
            // basepositionの調整
            if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.EventQuest)
            {
                questBanner.transform.Find("ScrollView").GetComponent<Banner>().SlideType = Banner.eType.EventQuest;
                var banner = questBanner.transform.Find("ScrollView").gameObject;
                banner.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0f, 430f, 0f));
                banner.GetComponent<RectTransform>().sizeDelta = new Vector2(640f, 120f);
            }
            else
            {
                questBanner.transform.Find("ScrollView").GetComponent<Banner>().SlideType = Banner.eType.Quest;
                var banner = questBanner.transform.Find("ScrollView").gameObject;
                banner.transform.localPosition = new Vector3(-166f, 280f, 0f);
                banner.GetComponent<RectTransform>().anchoredPosition = new Vector3(-166f, 280f, 0f);
                banner.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 86);
            }

            // イベント一覧表示の際はバナーが左手に出てくるように見えてしまっていた。それの回避策
            questBanner.transform.GetComponent<RectTransform>().localPosition = new Vector3(1000f, questBanner.transform.GetComponent<RectTransform>().localPosition.y, 0);

            // The banner is parked at x 1000 while initBanner starts. After one frame it moves to
            // x 0 for events or -166 for normal mode, keeping its y.
            StartCoroutine(questBanner.transform.Find("ScrollView").GetComponent<Banner>().initBanner());

            yield return new WaitForEndOfFrame();
            // basepositionの調整
            if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.EventQuest)
            {
                questBanner.transform.GetComponent<RectTransform>().localPosition = new Vector3(0f, questBanner.transform.GetComponent<RectTransform>().localPosition.y, 0);
            }
            else
            {
                questBanner.transform.GetComponent<RectTransform>().localPosition = new Vector3(-166f, questBanner.transform.GetComponent<RectTransform>().localPosition.y, 0);
            }
        }

        yield break;
    }

    /// <summary>
    /// スタミナ表示
    /// </summary>
    public void UpdateUserStatus( )
    {
        // Header refresh from MC_GameData.cU_Status covering level, experience bar and stamina
        // bar. The stamina slider is clamped to full when stamina exceeds its maximum, while the
        // text shows the real value.
        GameObject uiHeader = transform.Find("Quest_Header").gameObject;
        U_STATUS cU_Status = Singleton<MC_GameData>.getInstance.cU_Status;

        (uiHeader.transform.Find("Lv").gameObject.transform.Find("Level").GetComponent<Text>()).text = cU_Status.LV.ToString();
        (uiHeader.transform.Find("ExpBar").GetComponent<Slider>()).value = MC_User.GatProgressValue(cU_Status.EXP, cU_Status.END_EXP);
        (uiHeader.transform.Find("ExpBar").gameObject.transform.Find("Value").gameObject.GetComponent<Text>()).text = cU_Status.EXP.ToString() + "/" + cU_Status.END_EXP.ToString();

        if (cU_Status.STM < cU_Status.STM_MAX)
        {
            (uiHeader.transform.Find("StaminaBar").GetComponent<Slider>()).value = MC_User.GatProgressValue(cU_Status.STM, cU_Status.STM_MAX);
        }
        else
        {
            (uiHeader.transform.Find("StaminaBar").GetComponent<Slider>()).value = MC_User.GatProgressValue(cU_Status.STM_MAX, cU_Status.STM_MAX);
        }

        (uiHeader.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>()).text = cU_Status.STM.ToString() + "/" + cU_Status.STM_MAX.ToString();

        // Text colour is white up to the maximum, orange above it but below STAMINA_MAX_LIMIT, and
        // red at or beyond that limit. For example, with max 100 and limit 999, a value of 80 is
        // white, 150 is orange and 999 is red.
        if (cU_Status.STM <= cU_Status.STM_MAX)
        {
            (uiHeader.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>()).color = new Color32(255, 255, 255, 255);
        }
        else if (cU_Status.STM < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT")))
        {
            (uiHeader.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>()).color = new Color32(255, 127, 0, 255);
        }
        else
        {
            (uiHeader.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>()).color = new Color32(255, 0, 0, 255);
        }

        // The recovery label and timer appear only while stamina is below its maximum.
        if (cU_Status.STM < cU_Status.STM_MAX)
        {
            uiHeader.transform.Find("StaminaBar").transform.Find("RecoveryLabel").gameObject.SetActive(true);
            uiHeader.transform.Find("StaminaBar").transform.Find("RecoveryTime").gameObject.SetActive(true);
        }
        else
        {
            uiHeader.transform.Find("StaminaBar").transform.Find("RecoveryLabel").gameObject.SetActive(false);
            uiHeader.transform.Find("StaminaBar").transform.Find("RecoveryTime").gameObject.SetActive(false);
        }
    }

    void SetStaminaIni()
    {
        // The setting is in minutes; int.Parse throws if the stored text is not a number.
        string sRecoveryTime = Singleton<MC_CommonSetting>.getInstance.Get("STM_HEAL_MINUTE");

        if (sRecoveryTime != null)
        {
            nRecoveryTimeSpan = int.Parse(sRecoveryTime) * 60;
        }

        U_STATUS cU_StatusLocal = MC_User.GetLocalUserStatus();

        // The server heal timestamp is converted to client time so that elapsed seconds can be
        // measured with the client clock.
        dTimeLastRecoveryClient = MC_Clock.getClientTimeFromServerTimeStamp(cU_StatusLocal.STM_HEAL_DATE);

        if (cU_StatusLocal.STM < cU_StatusLocal.STM_MAX)
        {
            InvokeRepeating("SetStaminaUpdates", this.fUpdateRecoveryRemainingTime, this.fUpdateRecoveryRemainingTime);
        }
    }

    /// <summary>
    /// Local stamina recovery between server syncs, called every 0.5 seconds by InvokeRepeating.
    /// Each whole span elapsed since the anchor adds one point and moves the anchor forward by one
    /// span. The new value and heal date are written back with MC_User.SetU_Status.
    /// </summary>
    void SetStaminaUpdates()
    {
        U_STATUS cU_StatusLocal = MC_User.GetLocalUserStatus();

        int nStamina = cU_StatusLocal.STM;
        int nStaminaMax = cU_StatusLocal.STM_MAX;

        if (nStamina < nStaminaMax)
        {
            DateTime dTimeCurrentClient = MC_Clock.getClientTime();

            // When verifyTimeClient returns true, the anchor is reloaded from the stored heal
            // date, which this method itself rewrites after granting points. Otherwise the anchor
            // kept in the field is used.
            if (MC_Clock.verifyTimeClient() == true)
            {
                dTimeLastRecoveryClient = MC_Clock.getClientTimeFromServerTimeStamp(cU_StatusLocal.STM_HEAL_DATE);
            }

            nLastRecoveryTimeDiff = MC_Clock.getTimeStampFromDateTime(dTimeCurrentClient) - MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClient);

            // Worked example with a 300-second span and 730 seconds elapsed: 730 / 300 floors to
            // 2. Stamina gains 2 points, the anchor moves 600 seconds, and the new elapsed time is
            // 130. The label then shows 300 - 130 = 170 seconds, "02:50".
            if (nLastRecoveryTimeDiff >= nRecoveryTimeSpan)
            {
                int _nTemp = (int)Math.Floor((float)nLastRecoveryTimeDiff / (float)nRecoveryTimeSpan);

                for (int i = 1; i <= _nTemp; i++)
                {
                    nStamina++;

                    // Once stamina would pass STM_MAX, it is held at STM_MAX and the loop stops
                    // early without moving the anchor again.
                    if (nStamina > nStaminaMax)
                    {
                        nStamina = nStaminaMax;
                        break;
                    }

                    dTimeLastRecoveryClient = dTimeLastRecoveryClient.AddSeconds(nRecoveryTimeSpan);
                }

                cU_StatusLocal.STM = nStamina;
                cU_StatusLocal.STM_HEAL_DATE = MC_Clock.getServerTimeStampFromClientTime(MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClient));
                MC_User.SetU_Status(cU_StatusLocal);

                nLastRecoveryTimeDiff = MC_Clock.getTimeStampFromDateTime(dTimeCurrentClient) - MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClient);

                sRecoveryRemainingTime = CalculateRecoveryTime();
                SetStaminaBarUpdates(nStamina, nStaminaMax);

                // The repeating call stops once stamina reaches its maximum.
                if (nStamina >= nStaminaMax)
                {
                    CancelInvoke("SetStaminaUpdates");
                }
            }
            else
            {
                // Less than one span has elapsed, so only the countdown label is refreshed;
                // "00:00" leaves the label as it was.
                sRecoveryRemainingTime = CalculateRecoveryTime();

                if (sRecoveryRemainingTime != "00:00")
                {
                    this.goStaminaBar.transform.Find("RecoveryTime").gameObject.GetComponent<Text>().text = sRecoveryRemainingTime;
                }
            }
        }
    }

    /// <summary>
    /// Updates the stamina bar held in goStaminaBar with the same clamping and colour rules as
    /// UpdateUserStatus. The difference is that the text here is capped at STAMINA_MAX_LIMIT.
    /// </summary>
    public void SetStaminaBarUpdates(int nStamina, int nStaminaMax)
    {
        if (nStamina < nStaminaMax)
        {
            this.goStaminaBar.GetComponent<Slider>().value = MC_User.GatProgressValue(nStamina, nStaminaMax);
        }
        else
        {
            this.goStaminaBar.GetComponent<Slider>().value = MC_User.GatProgressValue(nStaminaMax, nStaminaMax);
        }

        // The shown number is capped at STAMINA_MAX_LIMIT; with limit 999, a stamina of 1200
        // prints "999/" plus the maximum.
        if (nStamina < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT")))
        {
            this.goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().text = nStamina.ToString() + "/" + nStaminaMax.ToString();
        }
        else
        {
            this.goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().text = Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT") + "/" + nStaminaMax.ToString();
        }

        if (nStamina <= nStaminaMax)
        {
            this.goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        }
        else if (nStamina < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT")))
        {
            this.goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().color = new Color32(255, 127, 0, 255);
        }
        else
        {
            this.goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().color = new Color32(255, 0, 0, 255);
        }

        if (nStamina < nStaminaMax)
        {
            sRecoveryRemainingTime = CalculateRecoveryTime();

            if (sRecoveryRemainingTime != "00:00")
            {
                this.goStaminaBar.transform.Find("RecoveryTime").gameObject.GetComponent<Text>().text = sRecoveryRemainingTime;
            }
            this.goStaminaBar.transform.Find("RecoveryLabel").gameObject.SetActive(true);
            this.goStaminaBar.transform.Find("RecoveryTime").gameObject.SetActive(true);
        }
        else
        {
            this.goStaminaBar.transform.Find("RecoveryLabel").gameObject.SetActive(false);
            this.goStaminaBar.transform.Find("RecoveryTime").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Countdown to the next point as "mm:ss". With a 300-second span and 130 seconds elapsed, the
    /// result is "02:50". An elapsed time that is negative or at least the span gives the full
    /// span, "05:00". Full stamina, judged from MC_GameData.cU_Status, returns "00:00".
    /// </summary>
    string CalculateRecoveryTime()
    {
        U_STATUS cU_Status = Singleton<MC_GameData>.getInstance.cU_Status;
        string result = "00:00";

        if (cU_Status.STM < cU_Status.STM_MAX)
        {
            int timeDiff = nRecoveryTimeSpan - nLastRecoveryTimeDiff;

            if (timeDiff > 0 && timeDiff <= nRecoveryTimeSpan)
            {
                result = string.Format("{0:00}:{1:00}", Math.Floor(timeDiff / 60f), Math.Floor(timeDiff % 60f));
            }
            else
            {
                result = string.Format("{0:00}:{1:00}", Math.Floor(nRecoveryTimeSpan / 60f), Math.Floor(nRecoveryTimeSpan % 60f));
            }
        }

        return result;
    }

    /// <summary>
    /// Shows one list and hides the other, skipping null slots left by filtered events or missing
    /// map slots.
    /// </summary>
    private void setQuestActive(bool normalStatus, bool eventStatus)
    {
        if (null != areaObjects)
        {
            for (int i = 0; i < areaObjects.Length; i++)
            {
                if (null != areaObjects[i])
                {
                    areaObjects[i].SetActive(normalStatus);
                }
            }
        }

        if (null != eventObjects)
        {
            for (int i = 0; i < eventObjects.Length; i++)
            {
                if (null != eventObjects[i])
                {
                    eventObjects[i].SetActive(eventStatus);
                }
            }
        }
    }

    /// <summary>
    /// Event path: once the schedule call succeeds, ShowArea builds the list; on failure the page
    /// stays in WAIT.
    /// </summary>
    private void _onGetEventScheduleAPI(bool bConnect)
    {
        if (!bConnect) return;

        ShowArea();
    }

    /// <summary>
    /// Response handler for the area/stage call. For the normal type it loads the status, talk and
    /// double tables into dictionaries and picks the "Next" area and camera range. It then starts
    /// whichever bundle downloads are missing; when every bundle is present it goes straight to
    /// ShowArea, or to the event schedule call for events.
    /// </summary>
    private void _onGetAreaStageQuestAPI(bool bConnect)
    {
        if (bConnect == false)
        {
            return;
        }
        sw.Stop();
        UnityEngine.Debug.Log(sw.ElapsedMilliseconds + "ms GetAreaStageQuestAPI");
        int cnt = 0;
        int bufClearId = 0;
        int bufNextId = 0;
        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
        {
            List<L_AREA_STATUS> listL_AreaStatus = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_STATUS>(null, MC_LocalData.E_CONDITION.AND);

            // Dictionary.Add throws on a repeated AREA_ID, so each table must hold one row per
            // area and this block can run only once per page instance.
            for (int i = 0; i < listL_AreaStatus.Count; i++)
            {
                this.dicL_AreaStatus.Add(listL_AreaStatus[i].AREA_ID, listL_AreaStatus[i]);

                // An area counts when it is cleared, or when it is shown, open and not coming
                // soon. nNextNum and nTalkNum end up as the last such area in list order; for
                // example, areas 1 to 3 cleared and area 4 open gives 4.
                if ((listL_AreaStatus[i].AREA_IS_CLEAR == 1) ||
                    (listL_AreaStatus[i].AREA_IS_CLEAR != 1 && listL_AreaStatus[i].DISP_FLAG == 1 && listL_AreaStatus[i].LOCK_FLAG == 1 && listL_AreaStatus[i].COMMING_SOON_FLAG == 0))
                {
                    cnt++;
                    nTalkNum = nNextNum = listL_AreaStatus[i].AREA_ID;
                }

                if (listL_AreaStatus[i].COMMING_SOON_FLAG == 1)
                {
                    bufNextId = listL_AreaStatus[i].AREA_ID;
                }

                if (listL_AreaStatus[i].AREA_IS_CLEAR == 1)
                {
                    bufClearId = listL_AreaStatus[i].AREA_ID;
                }
            }

            //エリアclear条件追加
            if (bufNextId - 1 == bufClearId)
            {
                // When the last coming-soon area directly follows the last cleared one, as with 5
                // coming soon and 4 cleared (5 - 1 == 4), no area gets the Next marker.
                nNextNum = 0;
            }

            List<L_AREA_TALK> listL_AreaTalk = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_TALK>(null, MC_LocalData.E_CONDITION.AND);

            for (int i = 0; i < listL_AreaTalk.Count; i++)
            {
                this.dicL_AreaTalk.Add(listL_AreaTalk[i].AREA_ID, listL_AreaTalk[i]);
            }

            List<L_DOUBLE> listL_Double = Singleton<MC_LocalData>.getInstance.loadData<L_DOUBLE>(null, MC_LocalData.E_CONDITION.AND);

            for (int i = 0; i < listL_Double.Count; i++)
            {
                this.dicL_Double.Add(listL_Double[i].AREA_ID, listL_Double[i]);
            }
        }

        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
        {
            // The highest displayed area id, at least 1, sets how far the camera may pan. 3 to 5
            // gives horizontal with isFirst; 6 to 11 gives horizontal; 12 to 15 gives right with
            // right-up; 16 and above opens all directions with left-up. 1 and 2 leave the handler
            // unchanged; for example, areas displayed up to 8 fall in the second band.
            int scrollPosNum = 1;

            List<L_AREA_STATUS> listL_AreaStatus = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_STATUS>(null, MC_LocalData.E_CONDITION.AND);

            for (int i = 0; i < listL_AreaStatus.Count; i++)
            {
                if (listL_AreaStatus[i].DISP_FLAG == 1 )
                {
                    if( scrollPosNum <= listL_AreaStatus[i].AREA_ID )
                    {
                        scrollPosNum = listL_AreaStatus[i].AREA_ID;
                    }
                }
            }
            if (2 < scrollPosNum && scrollPosNum < 6)
            {
                isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().eQuestOpen = MC_CameraHandler.E_QUEST_OPEN.Horizontal;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLock = false;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isFirst = true;
            }
            else if (5 < scrollPosNum && scrollPosNum < 12)
            {
                isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().eQuestOpen = MC_CameraHandler.E_QUEST_OPEN.Horizontal;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLock = false;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isFirst = false;
            }
            else if (11 < scrollPosNum && scrollPosNum < 16)
            {
                isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().eQuestOpen = MC_CameraHandler.E_QUEST_OPEN.Right;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLock = false;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isRightUp = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLeftUp = false;
            }
            else if (15 < scrollPosNum)
            {
                isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().eQuestOpen = MC_CameraHandler.E_QUEST_OPEN.All;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLock = false;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLeftUp = true;
            }

            if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.EventQuest)
            {
                isEnabled = false;
                QuestCameraObj.GetComponent<MC_CameraHandler>().eQuestOpen = MC_CameraHandler.E_QUEST_OPEN.Default;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isEnabled = false;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isLock = true;
                QuestCameraObj.GetComponent<MC_CameraHandler>().isFirst = false;
            }

            //アセットバンドル取ってくる判定
            if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(AreaAssetPath) == false)
            {
                // Loading order: first the area, effect and selection bundles, whose last callback
                // continues to the banner. If those are present, the banner loads next, and its
                // callback fetches the quest bundle. The page draws directly from here only when
                // both checks find their bundles.
                GetAssetBundle();
            }
            else if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(BannerAssetPath) == false)
            {
                M_ASSET_BUNDLE_LIST_2 cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[BannerAssetPath];
                // The banner is fetched by the explicit path "renewal/" + platform + "/banner",
                // with hash, CRC and version taken from the bundle list entry.
                GetAssetBundleAPI api = new GetAssetBundleAPI("renewal/" + sPlatform + "/" + BannerAssetPath, BannerAssetPath,
                                                            cM_AssetBundleList.HASH, cM_AssetBundleList.CRC, cM_AssetBundleList.VERSION, _onGetAssetBundleBanner);
                Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_banner", api);
                Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_banner");
            }
            else
            {
                // The "Watch" object is shown for the normal map and hidden for the event list.
                GameObject tira = GameObject.Find("Watch");
                if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
                {
                    ShowArea();
                    if (tira != null) tira.SetActive(true);
                }
                else
                {
                    GetEventScheduleAPI api = new GetEventScheduleAPI(_onGetEventScheduleAPI);
                    Singleton<MC_ApiMng>.getInstance.createApi("GetEventScheduleAPI", api);
                    Singleton<MC_ApiMng>.getInstance.request("GetEventScheduleAPI");
                    if (tira != null) tira.SetActive(false);
                }
            }
        }
        else
        {
            // The event type skips the status tables and camera setup but follows the same bundle
            // order.
            if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(AreaAssetPath) == false)
            {
                GetAssetBundle();
            }
            else if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(BannerAssetPath) == false)
            {
                M_ASSET_BUNDLE_LIST_2 cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[BannerAssetPath];
                GetAssetBundleAPI api = new GetAssetBundleAPI("renewal/" + sPlatform + "/" + BannerAssetPath, BannerAssetPath,
                    cM_AssetBundleList.HASH, cM_AssetBundleList.CRC, cM_AssetBundleList.VERSION, _onGetAssetBundleBanner);
                Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_banner", api);
                Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_banner");
            }
            else
            {
                GameObject tira = GameObject.Find("Watch");
                if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
                {
                    ShowArea();
                    if (tira != null) tira.SetActive(true);
                }
                else
                {
                    GetEventScheduleAPI api = new GetEventScheduleAPI(_onGetEventScheduleAPI);
                    Singleton<MC_ApiMng>.getInstance.createApi("GetEventScheduleAPI", api);
                    Singleton<MC_ApiMng>.getInstance.request("GetEventScheduleAPI");
                    if (tira != null) tira.SetActive(false);
                }
            }
        }
    }
    private void _onGetAssetBundleBanner(string sKey, AssetBundle assetBundle)
    {
        // A null bundle ends the chain, leaving the page in WAIT with nothing drawn.
        if (null == assetBundle) return;

        //動的に取得する準備
        M_ASSET_BUNDLE_LIST_2 cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2["quest"];
        // The "quest" key must exist in the bundle list; its callback, _onGetAssetBundleQuest, is
        // the last loading step before drawing.
        GetAssetBundleAPI api = new GetAssetBundleAPI(cM_AssetBundleList, _onGetAssetBundleQuest);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_Quest", api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_Quest");

    }
    private void _onGetAssetBundleQuest(string sKey, AssetBundle assetBundle)
    {
        // Final loading step: the normal type draws immediately, while events first fetch their
        // schedule.
        if (null == assetBundle) return;
        if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
        {
            ShowArea();
        }
        else
        {
            GetEventScheduleAPI api = new GetEventScheduleAPI(_onGetEventScheduleAPI);
            Singleton<MC_ApiMng>.getInstance.createApi("GetEventScheduleAPI", api);
            Singleton<MC_ApiMng>.getInstance.request("GetEventScheduleAPI");
        }

    }

    private void _GetAssetBundle(string sKey, AssetBundle assetBundle)
    {
        // A null bundle is not counted. If one of the three requests fails, the count stays at 2
        // and the page does not continue past this point.
        if (null == assetBundle) return;
        nRequest++;

        
        // Callbacks for the area, effect and selection bundles may arrive in any order. The counts
        // go 1, 2, 3, and only the third moves on to the banner check.
        if (nRequest > 2)
        {
            if (Singleton<AssetBundleMng>.getInstance.isAssetBundle(BannerAssetPath) == false)
            {
                M_ASSET_BUNDLE_LIST_2 cM_AssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[BannerAssetPath];
                GetAssetBundleAPI api = new GetAssetBundleAPI("renewal/" + sPlatform + "/" + BannerAssetPath, BannerAssetPath,
                                                            cM_AssetBundleList.HASH, cM_AssetBundleList.CRC, cM_AssetBundleList.VERSION, _onGetAssetBundleBanner);
                Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_banner", api);
                Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_banner");
            }
            else
            {
                GameObject tira = GameObject.Find("Watch");
                if (UserSelectQuestInfo.QuestType == E_QUEST_TYPES.NormalQuest)
                {
                    ShowArea();
                    if (tira != null) tira.SetActive(true);
                }
                else
                {
                    GetEventScheduleAPI api = new GetEventScheduleAPI(_onGetEventScheduleAPI);
                    Singleton<MC_ApiMng>.getInstance.createApi("GetEventScheduleAPI", api);
                    Singleton<MC_ApiMng>.getInstance.request("GetEventScheduleAPI");
                    if (tira != null) tira.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// ウィンドウクリックコールバック
    /// </summary>
    /// <param name="go">ButtonのGameObject</param>
    /// <param name="eBtnType">Button押下したボタンのタイプ</param>
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Dispatches on the window object's name. The music detail window just closes, while the
        // error window closes and changes the whole game to the title scene.
        switch (go.name)
        {
            case "Win_MusicDetail":
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            case "Win_Error":
                // window close
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
                break;
        }
    }
}
