/*
 * Skeleton scene controller with a four-step phase machine. SETUP starts a fade-in through
 * MC_Loading, FADE_IN waits for it, PLAY does nothing each frame, and FADE_OUT waits for a fade to
 * end before changing to eNextScene. Whatever sets FADE_OUT is expected to have started the
 * fade-out first.
 */
using UnityEngine;

public class TemplateScene : SceneBase
{
    // デリゲート

    // 内部クラス

    // 内部enum

    private enum E_PHASE
    {
        SETUP = 0,
        FADE_IN,
        PLAY,
        FADE_OUT,
        /// <summary>
        /// MAX has no case in Update, so setting it leaves the scene idle.
        /// </summary>
        MAX,
    }
    // 構造体

    // メンバ定数

    // publicメンバ変数
    
    // privateメンバ変数
    private E_PHASE ePhase;
    private MC_GameMain.E_SCENE eNextScene;


    // プロパティ
    
    //--------------------------------------------------------------
    // @brief Awake is called when the script instance is being loaded.
    //--------------------------------------------------------------
    void Awake ()
    {
        ePhase = E_PHASE.SETUP;
        // Default target of the final scene change.
        eNextScene = MC_GameMain.E_SCENE.HOME;

        // setup runs after the phase fields are set, and it registers onClickEscape with
        // MC_GameMain.
        setup();
    }
    
    //--------------------------------------------------------------
    // @brief Use this for initialization
    //--------------------------------------------------------------
    void Start ()
    {
    }
    
    //--------------------------------------------------------------
    // @brief デストラクタ
    //--------------------------------------------------------------
    void OnDestroy()
    {   
    }
    
    //--------------------------------------------------------------
    // @brief Update is called once per frame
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
        case E_PHASE.PLAY:
            _updatePlay();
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
    	// フェードの開始
		MC_Loading.getInstance.startFadeIn();
		// SETUP lasts one frame, and the fade is polled from the next frame on.
		ePhase = E_PHASE.FADE_IN;
    }
            
    //--------------------------------------------------------------
    // @brief フェーズ更新（フェード）
    //--------------------------------------------------------------
    private void _updateFadeIn ()
    {
        // フェードの待機
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }
        
        // PLAY has no per-frame work.
        ePhase = E_PHASE.PLAY;
    }

    //--------------------------------------------------------------
    // @brief フェーズ更新（進行中）
    //--------------------------------------------------------------
    private void _updatePlay ()
    {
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
}
