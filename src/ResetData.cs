/*
 * Scene controller whose Start initializes the shared MC_GameMain and hides the object named Log.
 * Its button handler deletes stored player preferences through MC_PlayerPrefs. It never calls
 * SceneBase.setup, so the UI canvas lookup and escape-key registration done there are not
 * performed for this scene.
 */
using UnityEngine;

public class ResetData : SceneBase {

    //======================================================
    // メンバ変数　宣言
    //======================================================
 
    //--------------------------------------------------------------
    // @brief メインシーン
    //--------------------------------------------------------------
    MC_GameMain gameMain;
    
    //--------------------------------------------------------------
    // @brief ログ表示用UI
    //--------------------------------------------------------------
    GameObject goLog;

    //--------------------------------------------------------------
    // @brief コンストラクタ
    //--------------------------------------------------------------
    public ResetData()
    {
    }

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
        // メインベースの初期化
    	gameMain = MC_GameMain.getInstance;
        
        // init runs on the singleton at scene start, before this class uses it in any other way.
        gameMain.init();
        
        // ログ表示用UIを非表示に
        goLog = GameObject.Find("Log");
        // GameObject.Find only sees active objects, so Log must be active at scene start for this
        // lookup to succeed before it is hidden.
        goLog.SetActive(false);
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
    // @brief PlayerPrefasResetボタンを押したときに呼ばれる。
    //--------------------------------------------------------------
    public void onClickPlayerPrefasReset()
    {
        // The log line is written before deletion, which goes through MC_PlayerPrefs.deleteAll
        // rather than calling PlayerPrefs directly.
        Debug.Log("Reset PlayerPrefas!!");
        
        // プレイヤープレファスの削除
        MC_PlayerPrefs.getInstance.deleteAll();
    }
}
