/*
 * Builds a page that lists the talks for the selected area. Start puts the page into CONNECTING,
 * and Update then makes sure the "utage_common" asset bundle is loaded, downloading it through an
 * API request when it is not cached. Next the page animates in and, in its WAIT frame, wires the
 * back button and requests the user talk list. A successful response runs createItems, which
 * builds one button per user talk from local data and sprites in the bundle. The back button
 * animates the page out and asks Home to switch to the stage select page. Each talk button passes
 * its talk ID to MC_UtageMng.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TalkMenu : PageBase {

    /// <summary>データダウンロード関係のサブフェーズ</summary>
    private enum E_SUB_PHASE_DATADL{
		/// <summary>完全待機(通常時)</summary>
		WAIT = 0,
		SETUP,
		/// <summary>
		/// This value is set only by _onGetMasterAssetBundleAPI.
		/// </summary>
		API_GET_ASSET_BUNDLE_TALK,
		/// <summary>
		/// When _updateConnecting sees END, it moves the page to ACT_IN on that tick.
		/// </summary>
		END
	}

    /// <summary>データダウンロードのサブフェーズ</summary>
    private E_SUB_PHASE_DATADL eSubPhaseDataDL;
    private string platform;

    /// <summary>talkScrollViewのオブジェクト</summary>
    private GameObject talkScrollView;

    /// <summary>talkTable</summary>
    private GameObject talkTable;

    /// <summary>talkPrefab</summary>
    private GameObject talkPrefab;

    /// <summary>talkTitleText</summary>
    private GameObject talkTitleText;

    /// <summary>戻るボタンが押されたか</summary>
    private bool isBackButton;

    /// <summary>押されたことを伝える</summary>
    private bool isOptionButton;

    /// <summary>リロード状態</summary>
    private bool isReload;

    /// <summary>表示タイプ</summary>
    private int talkType;

    /// <summary>AssetBundleListの辞書</summary>
    private Dictionary<string/*AssetPath*/, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;

    /// <summary>talkPrefabPath</summary>
    private const string talkPrefabPath = "Graphics/Home/Prefab/talkNode";

    /// <summary>会話ノードのパス</summary>
    private const string talkDialogContent = "Graphics/Home/Prefab/talkNode";

    /// <summary>会話用AssetPath</summary>
    private const string TalkAssetPath = "utage_common";

    /// <summary>会話の種類</summary>
    public enum E_TALK_TYPES
    {
        /// <summary>通常</summary>
        Normal = 0,

        /// <summary>イベント</summary>
        Event,
    }

    /// <summary>
    /// Unity calls the Awake declared on this class, so PageBase's Awake does not run here. That is
    /// why Start creates listUiParts itself.
    /// </summary>
    private void Awake()
    {
        // These child paths are fixed, so a missing child throws when .gameObject is read on the
        // null result of Find.
        talkScrollView = gameObject.transform.Find("TalkMenuBox/ScrollView").gameObject;
        talkTable = talkScrollView.gameObject.transform.Find("ScrollContent").gameObject;
        talkTitleText = gameObject.transform.Find("TalkMenuBox/TitleImage/Text").gameObject;
        // The talk node prefab is loaded from Resources once and instantiated for every list item.
        talkPrefab = (GameObject)Resources.Load(talkPrefabPath);
    }

    // Use this for initialization
    private void Start()
    {
        platform = "Android";

        // TalkMenuBox is the only registered part, so its MC_DrawStyle drives both the in and out
        // animations.
        if (null == listUiParts) { listUiParts = new List<GameObject>(); }
        addParts(gameObject.transform.Find("TalkMenuBox").gameObject);

        // The first Update runs the SETUP step of the bundle check.
        ePhase = E_PHASE.CONNECTING;
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.SETUP;
    }

    /// <summary>デストラクタ</summary>
    private void OnDestroy()
    {

    }

    private void Update()
    {
        switch (ePhase)
        {
            case E_PHASE.CONNECTING:
                _updateConnecting();
                break;
            case E_PHASE.ACT_IN:
                // updateActIn sets DRAW, which is overwritten with WAIT so that the next frame
                // runs the WAIT branch exactly once.
                updateActIn();
                ePhase = E_PHASE.WAIT;
                break;
            case E_PHASE.WAIT:
                // DRAW is set before InitializeScene, so the scene setup and its listeners are not
                // repeated on later frames.
                ePhase = E_PHASE.DRAW;
                InitializeScene();
                // CanvasGroup を取得してalphaを上げる
                GetComponent<CanvasGroup>().alpha = 1f;
                break;
            case E_PHASE.DRAW:
                break;
            case E_PHASE.ACT_OUT:
                // updateActOut starts the out animation and sets HIDE. The HIDE branch then polls
                // every frame until the animation ends.
                updateActOut();
                break;
            case E_PHASE.HIDE:
                if (!gameObject.transform.Find("TalkMenuBox").GetComponent<MC_DrawStyle>().isDrawAnim())
                {
                    // NONE makes isEndComplete report true.
                    ePhase = E_PHASE.NONE;
                    if (isBackButton)
                    {
                        Home hm = GetComponentInParent<Home>();
                        // Home is looked up among the parents, not taken from the base class's
                        // "Home" lookup.
                        hm.changePage(Home.E_PAGE.QUEST_STAGE_SELECT);
                    }
                    else if (isOptionButton)
                    {
                        isOptionButton = false;
                        Home hm = GetComponentInParent<Home>();
                    }
                }
                break;
        }
    }

    /// <summary>ローディング更新</summary>
    private void _updateConnecting()
    {
        // The global dictionary is copied only when it has entries; otherwise the field keeps its
        // previous value.
        if (MC_GameData.getInstance.dicM_AssetBundleList2.Count > 0)
        {
            dicM_AssetBundleList2 = MC_GameData.getInstance.dicM_AssetBundleList2;
        }
        switch (eSubPhaseDataDL)
        {
            case E_SUB_PHASE_DATADL.SETUP:
                // Moving to WAIT first makes SETUP run only once. WAIT has no case here, so the
                // page idles until _onGetAssetBundleTalk sets END.
                eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;

                if (!AssetBundleMng.getInstance.isAssetBundle(TalkAssetPath))
                {
                    // アセットバンドルAPI
                    GetAssetBundleAPI api = new GetAssetBundleAPI(dicM_AssetBundleList2[TalkAssetPath], _onGetAssetBundleTalk);
                    // The API is registered and then requested under the same key,
                    // "GetAssetBundleAPI_utage_common".
                    MC_ApiAssetMng.getInstance.createApi("GetAssetBundleAPI_" + TalkAssetPath, api);
                    MC_ApiAssetMng.getInstance.request("GetAssetBundleAPI_" + TalkAssetPath);
                }
                else
                {
                    // A bundle that is already cached skips the download, and the next tick starts
                    // the animation in.
                    eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
                }
                break;
            
            case E_SUB_PHASE_DATADL.END:
                ePhase = E_PHASE.ACT_IN;
                break;
        }
    }

    /// <summary>
    /// アイテムを生成する
    /// </summary>
    private void createItems()
    {
        GameObject Table = talkTable.gameObject;
        GameObject tryBtn = null;
        AssetBundle bundle = null;

        // 背景
        Sprite sprite = null;

        // アイテム用の背景
        Sprite TalkItemBgPhoto = null;

        // 矢印
        Sprite ArrowPhoto = null;

        // dlしたバンドルを取得
        bundle = AssetBundleMng.getInstance.getAssetBundle(TalkAssetPath);
        // 背景
        sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "area_bg"));
        // LoadAsset takes names such as "area_bg.png". The bundle must already be cached by the
        // connecting phase, or the bundle calls throw.
        gameObject.transform.Find("TalkMenuBox").GetComponent<Image>().sprite = sprite;

        // 戻るボタン
        sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "back_btn"));
        gameObject.transform.Find("TalkMenuBox/BackBtn").GetComponent<Image>().sprite = sprite;

        // 背景
        TalkItemBgPhoto = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "btn"));
        // 矢印
        ArrowPhoto = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "btn_mark"));

        // A single AREA_ID filter on the selected area is shared by the talk master, user talk and
        // area queries.
        Dictionary<string, object> where = new Dictionary<string, object>();
        where.Add("AREA_ID", UserSelectQuestInfo.SelectAreaId);

        List<M_TALK> MTalkList = MC_LocalData.getInstance.loadData<M_TALK>(where);
        List<U_TALK> UTalkList = MC_LocalData.getInstance.loadData<U_TALK>(where);

        // When the user has no talks, the list is hidden and the title text is left unchanged.
        if (UTalkList == null || UTalkList.Count == 0)
        {
            talkTable.gameObject.SetActive(false);
            return;
        }

        talkTable.gameObject.SetActive(true);

        List<M_AREA> MAreaList = MC_LocalData.getInstance.loadData<M_AREA>(where);
        // The first area row must exist. For AREA_ID 3 and NAME "Forest", the title reads "第3章", a
        // line break, then "Forest".
        talkTitleText.GetComponent<Text>().text = "第" + MAreaList[0].AREA_ID + "章\r\n" + MAreaList[0].NAME;

        for (int i = 0; i < UTalkList.Count; i++)
        {
            // One button is made per user talk row, named Item0, Item1 and so on.
            tryBtn = Instantiate(talkPrefab) as GameObject;
            tryBtn.name = "Item" + i;
            tryBtn.transform.SetParent(Table.transform);
            // The scale is reset to 1 after parenting so that the item is not resized by the
            // content's scale.
            tryBtn.transform.localScale = new Vector3(1f, 1f, 1f);

            // A user talk with no matching master row gets an empty title and talk ID 0.
            string nameText = string.Empty;
            int talkId = 0;

            // This linear search takes the first master row with the same TALK_ID.
            for (int j = 0; j < MTalkList.Count; j++)
            {
                if (UTalkList[i].TALK_ID == MTalkList[j].TALK_ID)
                {
                    nameText = MTalkList[j].TITLE;
                    talkId = UTalkList[i].TALK_ID;
                    break;
                }
            }

            // When a sprite is missing from the bundle, the prefab's own image is kept.
            if(TalkItemBgPhoto != null)
            {
                tryBtn.GetComponent<Image>().sprite = TalkItemBgPhoto;
            }

            if(ArrowPhoto != null)
            {
                tryBtn.transform.Find("Arrow").gameObject.GetComponent<Image>().sprite = ArrowPhoto;
            }

            tryBtn.transform.Find("Text").gameObject.GetComponent<Text>().text = nameText;

            // talkId is declared inside the loop, so each closure captures its own item's ID.
            UnityEngine.Events.UnityAction action = () => {
                OnClickTryButton(talkId);
            };
            tryBtn.gameObject.GetComponent<Button>().onClick.AddListener(action);
        }
        sprite = null;
        TalkItemBgPhoto = null;
        ArrowPhoto = null;
    }

    private void _onUtageCallback(bool bError)
    {
        if (bError)
        {
        }
    }

    /// <summary>
    /// 画面初期化を行う
    /// </summary>
    public void InitializeScene()
    {
        // 戻るボタン
        GameObject returnBtn = gameObject.transform.Find("TalkMenuBox/BackBtn").gameObject;
        UnityEngine.Events.UnityAction backButtonClick = () => {
            OnBackButtonClick();
        };
        // Listeners are added on every call, so calling this more than once makes one click run
        // the handler several times.
        returnBtn.GetComponent<Button>().onClick.AddListener(backButtonClick);

        GetUserTalkListAPI api = new GetUserTalkListAPI(_onGetUserTalkListAPI);
        MC_ApiMng.getInstance.createApi("GetUserTalkListAPI", api);
        // The API is registered and requested under the key "GetUserTalkListAPI"; its callback
        // builds the list.
        MC_ApiMng.getInstance.request("GetUserTalkListAPI");
    }

    /// <summary>
    /// 戻るボタンのクリック
    /// </summary>
    public void OnBackButtonClick()
    {
        // isBackButton is never reset, so only the first press counts, and the HIDE branch uses it
        // to choose the page change.
        if (!isBackButton)
        {
            isBackButton = true;
            MC_Sound.getInstance.loadPlaySE("ClickSound_OK");
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    /// <summary>
    /// 会話ボタンのクリック
    /// </summary>
    /// <param name="nTalkId">会話ID</param>
    private void OnClickTryButton(int nTalkId)
    {
        MC_Sound.getInstance.loadPlaySE("ClickSound_OK");
        // Each button opens the talk whose ID it captured when it was built.
        MC_UtageMng.getInstance.drawUtage(nTalkId);
    }

    /// <summary>会話リスト取得</summary>
    /// <param name="bConnect">是非</param>
    private void _onGetUserTalkListAPI(bool bConnect)
    {
        if (!bConnect)
            return;
        // A destroyed talkTable tests as false, so a response that arrives after the page is torn
        // down builds nothing.
        if (!talkTable)
            return;

        createItems();
    }

    /// <summary>マスターアセットバンドル取得</summary>
    /// <param name="bConnect">是非</param>
    private void _onGetMasterAssetBundleAPI(bool bConnect)
    {
        if (false == bConnect) { return; }
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_TALK;
    }

    /// <summary>アセットバンドル取得</summary>
    /// <param name="sKey">キー</param>
    /// <param name="assetBundle">アセットバンドル</param>
    private void _onGetAssetBundleTalk(string sKey, AssetBundle assetBundle)
    {
        // A null bundle leaves the sub-phase at WAIT, so the page stays in CONNECTING.
        if (null == assetBundle) { return; }
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
    }

}
