/*
 * Result page of the raid scene. On Start it moves to SETUP, which builds a Home button, starts a
 * fade-in and goes straight to ACT_IN, skipping WAIT. Once the fade ends the page settles in DRAW.
 * Pressing Home starts a fade-out and enters ACT_OUT, which waits for it, and HIDE then asks
 * RaidMain to change to the home scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaidResult : RaidPageBase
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
    public RaidResult ()
    {
    }
    
    //--------------------------------------------------------------
    // @brief Use this for initialization
    //--------------------------------------------------------------
    void Start ()
    {
        // Leaves NONE so that Update begins building the page on the next frame.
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
            _updateHode();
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
		// Homeボタンの作成
		GameObject goHomeButton = GX_ugUtility.createButton_none("HomeButton", this.gameObject,  null, onClick);
        goHomeButton.transform.SetParent(this.transform);
    	// Same 300 by 90 button at unit scale as the battle page.
    	goHomeButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300.0f, 90.0f);
		goHomeButton.transform.localScale = Vector3.one;
        
        // Anchors from (0,0) to (1,1) stretch the label over the whole button.
        GameObject goHomeText = GX_ugUtility.createText("Text", goHomeButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Home", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        goHomeText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goHomeText.GetComponent<RectTransform>().anchorMax = Vector2.one;
    
    	// フェードの開始
		MC_Loading.getInstance.startFadeIn();
		// Unlike the battle page, the fade-in starts during SETUP itself, so WAIT is never
		// entered.
		ePhase = E_PHASE.ACT_IN;
    }
            
    //--------------------------------------------------------------
    // @brief フェーズ更新（待機）
    //--------------------------------------------------------------
    private void _updateWait ()
    {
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
        
        // DRAW does no per-frame work, so the page waits there for the Home button.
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
        // フェードの待機
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }
        
        // Waits only for the fade, not for windows or API traffic.
        ePhase = E_PHASE.HIDE;
    }
    
	//--------------------------------------------------------------
    // @brief フェーズ更新（消去）
    //--------------------------------------------------------------
    private void _updateHode ()
    {
        // HIDE stays set, so setNextScene runs on every later frame until the scene changes. Each
        // call starts a fade-out and sets HOME as the next scene.
        cRaid.setNextScene(MC_GameMain.E_SCENE.HOME);
    }

    //--------------------------------------------------------------
    // @brief フェードアウトに入る
    //--------------------------------------------------------------
    private void _gotoFadeOut ()
    {
        // The fade starts here, and ACT_OUT only polls for its end.
        MC_Loading.getInstance.startFadeOut();
        ePhase = E_PHASE.ACT_OUT;
    }

    //--------------------------------------------------------------
    // @brief ボタンを押したときに呼ばれる。
    // @param [in] go ボタンのオブジェクト。
    //--------------------------------------------------------------
    public void onClick( GameObject go )
    {
        switch (go.name)
        {
        // Matches the name given to the button when it was created in _updateSetup.
        case "HomeButton":
            _gotoFadeOut();
            break;
        default:
            break;
        }
    }
    
    //--------------------------------------------------------------
    // @brief ウィンドウのクリック時のコールバック関数。
    // @param [in] go クリックされたオブジェクト。
    //--------------------------------------------------------------
    public void onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
    {
        switch (go.name)
        {
        // Closes the window when the clicked object is named HomeButton. Other names are ignored.
        case "HomeButton":
			MC_WindowMng.getInstance.closeWindow();
            break;
        default:
            break;
        }
    }
}
