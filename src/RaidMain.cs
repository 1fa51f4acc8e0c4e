/*
 * Controls the raid scene. Awake calls SceneBase.setup and starts in SETUP, whose sub-phases
 * advance one per frame and hold in RESOURCE while MC_ApiAssetMng is connecting. COMPLETE then
 * instantiates the battle page and jumps straight to DRAW. In DRAW a page sub-machine carries out
 * swaps requested through changePage: DELETE destroys the current page, LOAD instantiates
 * eNextPage under goLayout, and DRAW_WAIT waits until the instance exists. setNextScene starts a
 * fade-out, and once the fade ends the scene is changed through MC_GameMain.
 */
using UnityEngine;
using UnityEngine.UI;

// レイド
public class RaidMain : SceneBase
{
    // デリゲート

    // 内部クラス

    // 内部enum

    private enum E_PHASE
    {
        SETUP = 0,
        CONFIGURE,
        FADE_IN,
        DRAW,
        FADE_OUT,
        MAX,
    }
    
    private enum E_SUB_PHASE_SETUP
    {
        /// <summary>
        /// Stepped through in this order, one per frame, by _updateSetup. Only RESOURCE can hold.
        /// </summary>
        LOCAL_DATA,
        ASSET_BUNDLE,
        RESOURCE,
        COMPLETE,
    }
    
    public enum E_PAGE
    {
        /// <summary>
        /// Values index PAGE_NAME, so this order must match that array. MAX has no entry there.
        /// </summary>
        NONE = 0,
        RAID_BATTLE,
        RESULT,
        MAX,
    }
    
    private enum E_SUB_PHASE_PAGE
    {
        /// <summary>
        /// Cycle is DELETE, then LOAD, then DRAW_WAIT, then DRAW. The page stays in DRAW until
        /// changePage sets DELETE.
        /// </summary>
        LOAD,
        DRAW_WAIT,
        DRAW,
        DELETE,
    }
    
    // 構造体

    // メンバ定数
    
    // publicメンバ変数
    public GameObject goCanvasBg;
    
    // privateメンバ変数
    private E_PHASE ePhase;
    /// <summary>
    /// Scene that _updateFadeOut switches to. It is HOME unless setNextScene is called.
    /// </summary>
    private MC_GameMain.E_SCENE eNextScene;

    //=========================================================================
    // @brief シーン情報
    private E_SUB_PHASE_SETUP eSubPhaseSetup;

    //=========================================================================
    private E_PAGE ePage;
    private E_PAGE eNextPage;
    private E_SUB_PHASE_PAGE eSubPhasePage;
    /// <summary>
    /// Current page instance, which is also the object DRAW_WAIT polls for.
    /// </summary>
    private GameObject goPage;
    
    // 定数
    private string PAGE_PREFAB_PATH = "Graphics/Raid/Prefab/";
    /// <summary>
    /// Indexed by (int)E_PAGE: RAID_BATTLE (1) gives RaidBattle and RESULT (2) gives RaidResult.
    /// Each name serves as both the resource key and the prefab file name under PAGE_PREFAB_PATH.
    /// </summary>
    private string[] PAGE_NAME = new string[]
    {
        string.Empty, "RaidBattle", "RaidResult",
    };
    
    // プロパティ
    
    //--------------------------------------------------------------
    // @brief Awake is called when the script instance is being loaded.
    //--------------------------------------------------------------
    void Awake ()
    {
        // setup must run before _loadPage, because pages are parented to the goLayout it finds.
        setup();
        
        ePhase = E_PHASE.SETUP;
        eNextScene = MC_GameMain.E_SCENE.HOME;
        eSubPhaseSetup = E_SUB_PHASE_SETUP.LOCAL_DATA;
    }

    //--------------------------------------------------------------
    // @brief Use this for initialization
    //--------------------------------------------------------------
    void Start ()
    {
        // Replaces whatever was assigned to goCanvasBg with a lookup by name, so BG_Canvas and
        // Back_Camera must exist in the scene.
        goCanvasBg = GameObject.Find("BG_Canvas");
        goCanvasBg.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        goCanvasBg.GetComponent<Canvas>().worldCamera = GameObject.Find("Back_Camera").GetComponent<Camera>();
        // The background canvas renders through Back_Camera at plane distance 14, while setup puts
        // the UI canvas at 10.
        goCanvasBg.GetComponent<Canvas>().planeDistance = 14.0f;
        goCanvasBg.GetComponent<Canvas>().sortingOrder = 0;
    }

    //--------------------------------------------------------------
    // @brief デストラクタ
    //--------------------------------------------------------------
    void OnDestroy()
    {   
    }

    //--------------------------------------------------------------
    // @brief 更新
    //--------------------------------------------------------------
    void Update ()
    {
        switch (ePhase)
        {
        case E_PHASE.SETUP:
            _updateSetup();
            break;
        case E_PHASE.FADE_IN:
            _updateFadeIn();
            break;
        case E_PHASE.DRAW:
            _updateDraw();
            break;
        case E_PHASE.FADE_OUT:
            _updateFadeOut();
            break;
        default:
            break;
        }
    }

    //--------------------------------------------------------------
    // @brief フェーズ更新（セットアップ）
    //--------------------------------------------------------------
    private void _updateSetup ()
    {
        // Each case advances at most one step per frame, so reaching COMPLETE takes at least three
        // frames.
        switch (eSubPhaseSetup)
        {
        case E_SUB_PHASE_SETUP.LOCAL_DATA:
            eSubPhaseSetup = E_SUB_PHASE_SETUP.ASSET_BUNDLE;
            break;
        case E_SUB_PHASE_SETUP.ASSET_BUNDLE:
            eSubPhaseSetup = E_SUB_PHASE_SETUP.RESOURCE;
            break;
        case E_SUB_PHASE_SETUP.RESOURCE:
            // Holds in RESOURCE while MC_ApiAssetMng reports asset traffic in progress.
            if(MC_ApiAssetMng.getInstance.isConnect())
            {
                return ;
            }
            
            eSubPhaseSetup = E_SUB_PHASE_SETUP.COMPLETE;
            break;
        case E_SUB_PHASE_SETUP.COMPLETE:
            // The first page is loaded here directly and FADE_IN is skipped. The page starts its
            // own fade-in.
            eNextPage = E_PAGE.RAID_BATTLE;
            _loadPage(eNextPage);
            
            // DRAW_WAIT is used rather than LOAD because the page was just instantiated, and LOAD
            // would create a second one.
            eSubPhasePage = E_SUB_PHASE_PAGE.DRAW_WAIT;
            ePhase = E_PHASE.DRAW;
            break;
        default:
            break;
        }
	}

    //--------------------------------------------------------------
    // @brief フェーズ更新（フェード）
    //--------------------------------------------------------------
    private void _updateFadeIn ()
    {
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }
        
        ePhase = E_PHASE.DRAW;
    }

    //--------------------------------------------------------------
    // @brief フェーズ更新（進行中）
    //--------------------------------------------------------------
    private void _updateDraw ()
    {
        _updatePage();
    }
    
    //--------------------------------------------------------------
    // @brief フェーズ更新（終了演出）
    //--------------------------------------------------------------
    private void _updateFadeOut ()
    {
        // フェードの待機
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }

        // ePhase stays FADE_OUT, so changeScene is called on every frame until the scene is
        // replaced.
        MC_GameMain.getInstance.changeScene(eNextScene);
    }

    //--------------------------------------------------------------
    // @brief ページの更新
    //--------------------------------------------------------------
    private void _updatePage ()
    {
        switch (eSubPhasePage)
        {
        case E_SUB_PHASE_PAGE.LOAD:
            _loadPage(eNextPage);
            eSubPhasePage = E_SUB_PHASE_PAGE.DRAW_WAIT;
            break;
        case E_SUB_PHASE_PAGE.DRAW_WAIT:
            // Unity's bool conversion treats a destroyed or unassigned object as false.
            if (!goPage)
            {
                return ;
            }

            eSubPhasePage = E_SUB_PHASE_PAGE.DRAW;
            break;
        case E_SUB_PHASE_PAGE.DRAW:
            break;
        case E_SUB_PHASE_PAGE.DELETE:
            // Destroy takes effect at the end of the frame. LOAD then instantiates eNextPage on
            // the next frame.
            GameObject.Destroy(goPage);
            eSubPhasePage = E_SUB_PHASE_PAGE.LOAD;
            break;
        default:
            break;
        }
    }
    
    //--------------------------------------------------------------
    // @brief ページの抽出
    //--------------------------------------------------------------
    private void _loadPage (E_PAGE ePage)
    {
        // For RESULT this loads the key RaidResult from the path Graphics/Raid/Prefab/RaidResult.
        Object prefab = SingletonMono<ResourceMng>.getInstance.load(PAGE_NAME[(int)ePage], PAGE_PREFAB_PATH + PAGE_NAME[(int)ePage]);
        // If the loaded object is not a GameObject, the as-cast yields null and the following
        // lines throw.
        goPage = Instantiate(prefab) as GameObject;
        goPage.transform.SetParent(goLayout.transform);
        goPage.GetComponent<RectTransform>().localScale = Vector3.one;
        // Unit scale with zero sizeDelta and anchoredPosition sizes the page by its anchors inside
        // goLayout.
        goPage.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        goPage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        this.ePage = ePage;
        // The pending request is cleared once it has been consumed.
        eNextPage = E_PAGE.NONE;
        // The loaded resource is released through ResourceMng once the instance has been created.
        SingletonMono<ResourceMng>.getInstance.unload(PAGE_NAME[(int)ePage]);
    }
    
    //==========================================================================
    // @brief IPへのAPIのコールバック。
    private void _onGetAssetBundleAPI (string sKey, AssetBundle assetBundle)
    {
        if (null == assetBundle)
        {
            return ;
        }
    }
    
    //==========================================================================
    //--------------------------------------------------------------
    // @brief シーンの変更
    //--------------------------------------------------------------
    public void setNextScene (MC_GameMain.E_SCENE eScene)
    {
        // The fade-out starts at once, and the scene change waits for it in _updateFadeOut.
        MC_Loading.getInstance.startFadeOut();
        eNextScene = eScene;
        ePhase = E_PHASE.FADE_OUT;
    }
    
    //--------------------------------------------------------------
    // @brief ページの変更
    //--------------------------------------------------------------
    public void changePage (E_PAGE ePage)
    {
        // Only records the request. The destroy and reload happen in _updatePage while the scene
        // is in DRAW.
        eSubPhasePage = E_SUB_PHASE_PAGE.DELETE;
        eNextPage = ePage;
    }
}
