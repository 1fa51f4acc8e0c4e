/*
 * Battle page of the raid scene, one of the pages RaidMain instantiates by name. Its Update steps
 * through the RaidPageBase phases. SETUP builds a Result button, WAIT starts a fade-in, and ACT_IN
 * waits for the fade and then settles in DRAW. Pressing the button starts a fade-out and moves to
 * ACT_OUT, which waits until both the fade and any drawn window are finished. HIDE then waits for
 * API traffic to stop and asks RaidMain to switch to the result page.
 */
using UnityEngine;
using UnityEngine.UI;

// 本編.
// リザルトを開くボタンのみ
public class RaidBattle : RaidPageBase
{
    // デリゲート

    // 内部クラス

    // 内部enum

    // 構造体

    // メンバ定数

    // publicメンバ変数
    
    // privateメンバ変数

    // プロパティ
    
    //--------------------------------------------------------------
    // @brief コンストラクタ
    //--------------------------------------------------------------
    public RaidBattle ()
    {
    }
    
    //--------------------------------------------------------------
    // @brief Use this for initialization
    //--------------------------------------------------------------
    void Start ()
    {
        // Moves the page out of NONE, in which Update matches no case and does nothing.
        ePhase = E_PHASE.SETUP;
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
        case E_PHASE.WAIT:
            _updateWait();
            break;
        case E_PHASE.ACT_IN:
            _updateActIn();
            break;
        case E_PHASE.DRAW:
            _updateDraw();
            break;
        case E_PHASE.ACT_OUT:
            _updateActOut();
            break;
        case E_PHASE.HIDE:
            _updateHide();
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
    	// Resultボタンの作成
		GameObject goResultButton = GX_ugUtility.createButton_none("ResultButton", this.gameObject,  null, onClick);
        // The button is parented to this page and sized 300 by 90 at unit scale.
        goResultButton.transform.SetParent(this.transform);
    	goResultButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300.0f, 90.0f);
		goResultButton.transform.localScale = Vector3.one;
        
        // The label uses the font ResourceMng holds under the key Font. Its anchors span (0,0) to
        // (1,1), so it fills the button.
        GameObject goResultText = GX_ugUtility.createText("Text", goResultButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Result", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        goResultText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goResultText.GetComponent<RectTransform>().anchorMax = Vector2.one;
        
    	// SETUP runs only once. On the next frame WAIT starts the fade-in.
    	ePhase = E_PHASE.WAIT;
    }
            
    //--------------------------------------------------------------
    // @brief フェーズ更新（待機）
    //--------------------------------------------------------------
    private void _updateWait ()
    {
		// WAIT is a one-frame step that starts the fade, not an idle state.
		MC_Loading.getInstance.startFadeIn();
		ePhase = E_PHASE.ACT_IN;
	}

    //--------------------------------------------------------------
    // @brief フェーズ更新（開始演出）
    //--------------------------------------------------------------
    private void _updateActIn ()
    {
		// フェードの待機
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }
        
        // DRAW has no per-frame work, so the page stays there until the Result button is pressed.
        ePhase = E_PHASE.DRAW;
    }
    
    //--------------------------------------------------------------
    // @brief フェーズ更新（描画）
    //--------------------------------------------------------------
    private void _updateDraw ()
    {
    }
    
    //--------------------------------------------------------------
    // @brief フェーズ更新（終了演出）
    //--------------------------------------------------------------
    private void _updateActOut ()
    {
        // フェードとウィンドウの待機
        if (MC_Loading.getInstance.isFade() || MC_WindowMng.getInstance.isDrawWindow())
        {
            // Stays in ACT_OUT while either the fade is running or MC_WindowMng is drawing a
            // window.
            return ;
        }
        
        ePhase = E_PHASE.HIDE;
    }
    
    //--------------------------------------------------------------
    // @brief フェーズ更新（消去）
    //--------------------------------------------------------------
    private void _updateHide ()
    {
		// Waits while MC_ApiMng reports a connection in progress.
		if(MC_ApiMng.getInstance.isConnect()){
    		return ;
    	}

		// changePage only records the request, and RaidMain destroys this page and loads the
		// result page in its own Update. HIDE stays set, so this call repeats on every frame this
		// page still updates.
		cRaid.changePage(RaidMain.E_PAGE.RESULT);
	}

    //--------------------------------------------------------------
    // @brief ウィンドウのクリック時のコールバック関数。
    // @param [in] go クリックされたオブジェクト。
    //--------------------------------------------------------------
    public void onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
    {
        switch (go.name)
        {
        case "":
            MC_WindowMng.getInstance.closeWindow();
            break;
        default:
            break;
        }
    }

    //--------------------------------------------------------------
    // @brief ボタンを押したときに呼ばれる。
    // @param [in] go ボタンのオブジェクト。
    //--------------------------------------------------------------
    public void onClick( GameObject go )
    {
        switch (go.name)
        {
		case "ResultButton":
		    // Only the name given to the button in _updateSetup triggers the fade-out and ACT_OUT.
		    MC_Loading.getInstance.startFadeOut();
		    ePhase = E_PHASE.ACT_OUT;
			break;
        default:
            break;
        }
    }
}
