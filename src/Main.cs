/*
 * Boots the game and keeps it running. On Start it fits the UI camera, gets and initializes the
 * shared MC_GameMain, hides the debug log panel, and waits for Unity's cache to be ready before
 * switching to the configured boot scene. Each frame it forwards Update to MC_GameMain. In debug
 * builds, an error or exception shows the log panel with the message and stack trace, and freezes
 * game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
	//-- ブート画面
	public MC_GameMain.E_SCENE eBootScene;

	private MC_GameMain gameMain;
	private GameObject goLog;

	private void Awake()
	{
		//-- これをつけないとwwwクラスがタイムアウトするらしい
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start()
	{
		//-- メインカメラの最適化
		MC_Master.resizeCam(GameObject.Find("Camera/UI_Camera").GetComponent<Camera>());
		gameMain = Singleton<MC_GameMain>.getInstance;
		gameMain.init();
		goLog = GameObject.Find("Common_Canvas/Log");
		// The panel stays hidden until HandleLog activates it on the first error.
		goLog.SetActive(false);	// DEBUG_LOG用
		StartCoroutine(_waitCachingReady());
	}

	private void OnDestroy()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Start runs before the first Update, so gameMain is already set here.
		gameMain.update();
	}

	private void OnEnable()
	{
		if( Debug.isDebugBuild )
		{
	    	// Subscribing here and removing the handler in OnDisable keeps the handler attached at
	    	// most once while enabled.
	    	Application.logMessageReceived += HandleLog;
		}
	}
	
    private void OnDisable()
	{
		if( Debug.isDebugBuild )
		{
    		Application.logMessageReceived -= HandleLog;
		}
	}

	void HandleLog( string sCondition, string sStackTrace, LogType type)
	{
		if( !Debug.isDebugBuild ) return;
		switch( type )
		{
		case LogType.Error:
		case LogType.Exception:
			goLog.SetActive(true);
			GameObject.Find("Log/Text").GetComponent<Text>().text = string.Format( "=== {0} ==========\n\n{1}\n\n{2}", type.ToString(), sCondition, sStackTrace );
			// Warnings and plain logs fall through the switch and change nothing.
			Time.timeScale = 0; // 停止
			return;
		}
	}

	IEnumerator _waitCachingReady()
	{
		// This checks once per frame, so the boot scene is requested only after Caching.ready
		// turns true.
		while(!Caching.ready)
			yield return null;
		gameMain.changeScene( eBootScene );
	}
}
