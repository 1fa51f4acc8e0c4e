/*
 * Base class for scene controllers. Derived classes call setup, as RaidMain and TemplateScene do
 * from Awake, to rename the object after the concrete type and find the UI canvas and its Layout
 * child. setup also switches that canvas to camera space when a UI_Camera exists and registers
 * onClickEscape with MC_GameMain. goCanvasUI and goLayout are public but not serialized, so they
 * only hold values after setup.
 */
using UnityEngine;

public class SceneBase : MonoBehaviour
{
	//======================================================
	// メンバ変数　宣言
	//======================================================
 
	//--------------------------------------------------------------
	// @brief 背景用Canvas
	//--------------------------------------------------------------
	private GameObject goCanvasBG;
 
    //--------------------------------------------------------------
    // @brief カメラ用Canvas
    //--------------------------------------------------------------
    [System.NonSerialized]
    public GameObject goCanvasUI;
    
    //--------------------------------------------------------------
    // @brief 管理用一レイヤー
    //--------------------------------------------------------------
    [System.NonSerialized]
    public GameObject goLayout;

    //--------------------------------------------------------------
    // @brief Awake
    //--------------------------------------------------------------
    void Awake () 
    {
    }
    
    //--------------------------------------------------------------
    // @brief Start
    //--------------------------------------------------------------
    void Start () 
    {
	}
    
    //--------------------------------------------------------------
    // @brief OnDestroy
    //--------------------------------------------------------------
    void OnDestroy ()
    {
	}

	//--------------------------------------------------------------
    // @brief Update
    //--------------------------------------------------------------
    void Update ()
    {
    }

    //--------------------------------------------------------------
    // @brief 初期設定
    //--------------------------------------------------------------
    protected void setup ()
    {
		// GetType returns the derived type, so a RaidMain controller's object is renamed RaidMain.
		name = GetType().Name;

        // UIの場合はCanvasがシーン内に存在
        goCanvasUI = GameObject.Find("UI_Canvas");
        // The path lookup finds the Layout child of UI_Canvas, which RaidMain uses as the parent
        // for its pages.
        goLayout = GameObject.Find("UI_Canvas/Layout");

        // Without a UI_Camera the canvas keeps its existing render mode, and only the position
        // reset below applies.
        if (null != GameObject.Find("UI_Camera"))
        {
            goCanvasUI.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            goCanvasUI.GetComponent<Canvas>().worldCamera = GameObject.Find("UI_Camera").GetComponent<Camera>();
            // The canvas renders through UI_Camera at plane distance 10 on the UI sorting layer.
            goCanvasUI.GetComponent<Canvas>().planeDistance = 10.0f;
            goCanvasUI.GetComponent<Canvas>().sortingLayerName = "UI";
            // MC_Master.resizeCanvas runs only after the canvas has been switched to camera space.
            MC_Master.resizeCanvas(goCanvasUI);
        }

        // ポジションを整える
        goCanvasUI.transform.localPosition = Vector3.zero;

        //=========================================================================
        // 戻るキーが押された時の処理を登録する。
        MC_GameMain.getInstance.setOnClickEscape(onClickEscape);
    }
    
    //--------------------------------------------------------------
    // @brief 解放
    //--------------------------------------------------------------
    protected void release ()
    {
    }

    //--------------------------------------------------------------
    // @brief 派生クラスで使う、戻るキーが押された時の処理
    //--------------------------------------------------------------
    public virtual void onClickEscape()
    {
    }
}
