/*
 * Runs the opening sequence as a phase machine stepped from Update. It requests master data and
 * waits for the connection to finish, then fades in. It plays the notice animation with music,
 * hands off to a scripted talk, opens the name-entry window, and finally fades out to eNextScene.
 * Start builds the opening prefab and skip button hidden, and they are shown only after the
 * fade-in ends. Window and API callbacks feed back into the phases: the skip dialog sets bSkip,
 * and the name-entry, name-API and error callbacks loop through the same name-input window until
 * the server returns code 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Opening : SceneBase
{
	private enum E_PHASE
	{
		SETUP,		/// 設定.
		FADE_IN,	/// フェードイン.
		ANIM,		/// 貼り紙アニメーション.
		TALK,		/// トーク.
		NAME_INPUT,	/// 名前の入力.
		FADE_OUT,	/// フェードアウト.
		MAX,
	};

	private enum E_SUB_PHASE_SETUP
	{
		MASTER_DATA,	/// マスターデータ.
		ASSET_BUNDLE,	/// アセットバンドル.
		RESOURCE,		/// リソース.
		COMPLETE,		/// 完了.
	};

	private E_PHASE ePhase;
	/// <summary>
	/// Sub-step of SETUP, advancing from MASTER_DATA to ASSET_BUNDLE to COMPLETE.
	/// </summary>
	private E_SUB_PHASE_SETUP ePhaseSetup;
	private MC_GameMain.E_SCENE eNextScene;

	private GameObject goSkipBtn;

	private GameObject goOpening;

	private string sUserName;
	private string sErrorMess;

	/// <summary>
	/// Set from the skip dialog; lets _updateAnim leave the animation before it reaches its end.
	/// </summary>
	private bool bSkip;

	private GameObject goCanvasBg;

	private void Awake()
	{
		Debug.Log( "--- Opening Awake -----" );

		setup();

		ePhase = E_PHASE.SETUP;
		ePhaseSetup = E_SUB_PHASE_SETUP.MASTER_DATA;
		eNextScene = MC_GameMain.E_SCENE.HOME;

		sUserName = string.Empty;
		sErrorMess = string.Empty;

		bSkip = false;
	}
	
	/// <summary>
	/// 初回のみの処理です.
	/// </summary>
	void Start()
	{
		// Start runs before the first Update, so the objects built here exist before _updateFadeIn
		// shows them.
		goCanvasBg = GameObject.Find( "BG_Canvas" );
		goCanvasBg.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		goCanvasBg.GetComponent<Canvas>().worldCamera = GameObject.Find( "Back_Camera" ).GetComponent<Camera>();
		goCanvasBg.GetComponent<Canvas>().planeDistance = 14.0f;
		goCanvasBg.GetComponent<Canvas>().sortingOrder = 0;

		// 会話背景の表示.
		goOpening = Instantiate( (GameObject)Resources.Load( "Graphics/Tutorial/Prefab/Opening" ) ) as GameObject;
		goOpening.transform.SetParent( GameObject.Find( "UI_Canvas" ).transform );
		goOpening.transform.localPosition = new Vector3( 0.0f, 0.0f, 50.0f );
		goOpening.SetActive( false );

		// スキップボタンの追加.
		goSkipBtn = Instantiate( (GameObject)Resources.Load( "Graphics/Tutorial/Prefab/SkipButton" ) ) as GameObject;
		// Passing false keeps the button's prefab local position, rotation and scale under the
		// canvas instead of preserving its world placement.
		goSkipBtn.transform.SetParent( GameObject.Find( "UI_Canvas" ).transform, false );
		goSkipBtn.GetComponent<Button>().onClick.AddListener( _onClick );
		// Hidden until the fade-in finishes, so it cannot be pressed during setup.
		goSkipBtn.SetActive( false );
	}

	/// <summary>
	/// 終了処理です.
	/// </summary>
	void OnDestroy()
    {
	}
	
	/// <summary>
	/// 更新処理です.
	/// </summary>
	void Update()
	{
		switch( ePhase )
		{
		case E_PHASE.SETUP:			_updateSetup();			break;
		case E_PHASE.FADE_IN:		_updateFadeIn();		break;
		case E_PHASE.ANIM:			_updateAnim();			break;
		case E_PHASE.TALK:			_updateTalk();			break;
		case E_PHASE.NAME_INPUT:	_updateNameInput();		break;
		case E_PHASE.FADE_OUT:		_updateFadeOut();		break;
		}
	}

	/// <summary>
	/// 設定中の処理です.
	/// </summary>
	private void _updateSetup()
	{
		switch( ePhaseSetup )
		{
		case E_SUB_PHASE_SETUP.MASTER_DATA:
			{
				MC_ApiBase api;

				// All three master requests are registered and sent in the same frame, each under
				// its own key, and all report to _onGetMasterAPI.
				api = new GetMasterAssetBundleAPI( 2, 0, _onGetMasterAPI );
				Singleton<MC_ApiMng>.getInstance.createApi( "GetMasterAssetBundleAPI", api );
				Singleton<MC_ApiMng>.getInstance.request( "GetMasterAssetBundleAPI" );

				api = new GetMasterTextAPI( _onGetMasterAPI );
				Singleton<MC_ApiMng>.getInstance.createApi( "GetMasterTextAPI", api );
				Singleton<MC_ApiMng>.getInstance.request( "GetMasterTextAPI" );

				api = new GetMasterTableAPI( "M_TALK", _onGetMasterAPI );
				Singleton<MC_ApiMng>.getInstance.createApi( "GetMasterTableAPI", api );
				Singleton<MC_ApiMng>.getInstance.request( "GetMasterTableAPI" );

				ePhaseSetup = E_SUB_PHASE_SETUP.ASSET_BUNDLE;
			}
			break;
		case E_SUB_PHASE_SETUP.ASSET_BUNDLE:
			// Waits while the API manager is still connecting; _onGetMasterAPI changes no state,
			// so the move to COMPLETE depends only on isConnect.
			if( Singleton<MC_ApiMng>.getInstance.isConnect() ) break;

			ePhaseSetup = E_SUB_PHASE_SETUP.COMPLETE;			
			break;
		case E_SUB_PHASE_SETUP.RESOURCE:
			break;
		case E_SUB_PHASE_SETUP.COMPLETE:
			// ePhase leaves SETUP here, so the COMPLETE case runs once even though ePhaseSetup
			// stays at COMPLETE.
			Singleton<MC_Loading>.getInstance.startFadeIn();
			ePhase = E_PHASE.FADE_IN;
			break;
		}
	}
	
	/// <summary>
	/// フェードイン中の処理です.
	/// </summary>
	private void _updateFadeIn()
	{
		// フェードが終わるのを待つ.
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}

		// The opening object and skip button appear only now, together with the BGM started below.
		goOpening.SetActive( true );
		goSkipBtn.SetActive( true );

		// bgmの再生.
		Singleton<MC_Sound>.getInstance.loadPlayBGM( "BGM-OP2-1014_4416", "bgm_001", 0.2f );

		ePhase = E_PHASE.ANIM;
	}
	
	/// <summary>
	/// アニメーション終了の処理です.
	/// </summary>
	private void _updateAnim()
	{
		// 貼り紙の描画が終わるのを待つ.
		if( goOpening.GetComponent<Animator>().GetCurrentAnimatorStateInfo( 0 ).normalizedTime < 1.0f && !bSkip )
		{
			return;
		}

		// Reached when layer 0 has played through once (normalizedTime of 1.0 or more) or when the
		// skip dialog has set bSkip; while the skip button holds the Animator at speed 0,
		// normalizedTime stops advancing, so the phase waits until the dialog is answered.
		goOpening.SetActive( false );
		goSkipBtn.SetActive( false );
		// Hides the opening, stops the music and starts the talk whose id comes from
		// MC_GameMaster; no completion callback is passed, so _updateTalk polls isDraw instead.
		Singleton<MC_Sound>.getInstance.stopBGM();

		// トーク開始.
		Singleton<MC_UtageMng>.getInstance.drawUtage( Singleton<MC_GameMaster>.getInstance.nOpeningTalkId, null );
		ePhase = E_PHASE.TALK;
	}

	/// <summary>
	/// トーク中の処理です.
	/// </summary>
	private void _updateTalk()
	{
		// トークが終わるのを待つ.
		if( Singleton<MC_UtageMng>.getInstance.isDraw() ) return;

		// Sent once the talk has ended, just before the name-entry window opens.
		Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.SetUserName);

		// 名前入力.
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_NameInput", "Graphics/Common/Prefab/", null, null, null, _onNameEntry, null );
		ePhase = E_PHASE.NAME_INPUT;
	}

	/// <summary>
	/// 名前入力の処理です.
	/// </summary>
	private void _updateNameInput()
	{
		// The fade-out waits on the window manager, not on the name result, so it begins once
		// isDrawWindow reports false.
		if( Singleton<MC_WindowMng>.getInstance.isDrawWindow() )
		{
			return;
		}

		Singleton<MC_Loading>.getInstance.startFadeOut();
		ePhase = E_PHASE.FADE_OUT;
	}
	
	/// <summary>
	/// フェードアウト中の処理です.
	/// </summary>
	private void _updateFadeOut()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}

		// eNextScene is assigned only in Awake, so this goes to HOME.
		Singleton<MC_GameMain>.getInstance.changeScene( eNextScene );
	}

	/// <summary>
	/// マスタAPI取得のコールバックです.
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	private void _onGetMasterAPI( bool bConnect )
	{
		// Neither value of bConnect changes any state; SETUP advances by polling isConnect
		// instead.
		if( !bConnect )
		{
			return;
		}
	}
	
	/// <summary>
	/// アセットバンドルAPI取得のコールバックです.
	/// </summary>
	/// <param name="sKey">S key.</param>
	/// <param name="assetBundle">Asset bundle.</param>
	private void _onGetAssetBundleAPI( string sKey, AssetBundle assetBundle )
	{
		if( null == assetBundle )
		{
			return;
		}

		ePhaseSetup = E_SUB_PHASE_SETUP.COMPLETE;
	}

	private void _onClick()
	{
		// Builds a two-button confirmation; both buttons call _onWindowClick, which tells them
		// apart by eBtnType.
		Dictionary<string,string> param = new Dictionary<string, string>();

		// スキップするか.
		param.Add( MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Tutorial") );
		param.Add( MC_WindowMng.KEY_MESSAGE, "チュートリアルムービーをスキップしますか？" );
		param.Add( MC_WindowMng.KEY_L_BTN, "いいえ" );
		param.Add( MC_WindowMng.KEY_R_BTN, "スキップ" );
		// スキップ確認の画面追加.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE,
															"Win_OpeningSKip", param, MC_WindowMng.E_BTN_TYPE.TWO, 
															0.0f, _onWindowClick, _onWindowClick, null, null );

		// 一時停止.
		goOpening.GetComponent<Animator>().speed = 0;
		// The animation and BGM stay paused while the dialog is open, so _updateAnim keeps waiting
		// until _onWindowClick either sets bSkip or resumes both.
		Singleton<AudioMng>.getInstance.pauseBGM();
	}

	private void _onNameEntry( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		sUserName = go.GetComponent<MC_WinNameInput>().sInputName;

		// An empty entry sends no request, so no result or error window follows from it.
		if( string.IsNullOrEmpty( sUserName ) ) return;

		// 名前の変更API.
		SetUserNameAPI api = new SetUserNameAPI( sUserName, _onSetUserNameAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "SetUserNameAPI", api );
		Singleton<MC_ApiMng>.getInstance.request( "SetUserNameAPI" );
	}

	private void _onSetUserNameAPI( bool bSuccess )
	{
		string sKey = string.Empty;
		string sTitle = string.Empty;
		string sMessage = string.Empty;
		Dictionary<string, string> param = new Dictionary<string, string>();

		// When bSuccess is false nothing is shown; only a completed request is checked against
		// nUserNameErrCode.
		if( !bSuccess ) return;

		switch( Singleton<MC_GameMaster>.getInstance.nUserNameErrCode )
		{
		// 正常.
		case 0:
			{
                // Code 0 records the finished tutorial in PlayerPrefs and saves at once, then
                // shows the success window, whose OK goes to the default close branch of
                // _onWindowClick.
                PlayerPrefs.SetInt("tutoEnd", 1);
                PlayerPrefs.Save();

                Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.SetUserNameEnd);

                param.Add( MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("UserNameChange_UserName") );
				param.Add( MC_WindowMng.KEY_MESSAGE, string.Format("{0}\n{1} : {2}", 
																Singleton<MC_CommonText>.getInstance.Get("UserNameChange_SuccessMessage"),
																Singleton<MC_CommonText>.getInstance.Get("UserNameChange_UserName"), sUserName ) );
				param.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK") );
				Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_SuccessEdit", param, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, _onWindowClick, null );	
			}

			return;
		// 名前にNGワード.
		case 2:
			// For the NG-word case the typed name is cleared, so _onNameError reopens the input
			// with an empty Name field.
			sKey = "Win_NGWord";
			sTitle = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_UserName") + Singleton<MC_CommonText>.getInstance.Get("UserNameChange_Error");
			sMessage = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_NGWord");

			// 入力された名前をクリア.
			sUserName = string.Empty;
			// エラーメッセージ.
			sErrorMess = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_NGWord");
			break;
		// 名前の文字数エラー.
		case 3:
			// The length error keeps sUserName, so the input reopens showing the rejected name.
			sKey = "Win_LengthOver";
			sTitle = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_UserName") + Singleton<MC_CommonText>.getInstance.Get("UserNameChange_Error");
			sMessage = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_LengthOver");

			// エラーメッセージ.
			sErrorMess = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_LengthOver");
			break;
		// Any other code leaves key, title and message empty and still opens the error window
		// below with them.
		default:
			break;
		}

		param.Add( MC_WindowMng.KEY_TITLE, sTitle );
		param.Add( MC_WindowMng.KEY_MESSAGE, sMessage );
		param.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK") );
		// Every error path ends here; OK leads to _onNameError, which reopens the name input.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, sKey, param, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, _onNameError, null );
	}

	private void _onNameError( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		// Reopens the same name-input window as _updateTalk, now with parameters for the error
		// caution, the last name and a message, and routes OK to _onNameEntry again, closing the
		// entry loop.
		Dictionary<string,string> param = new Dictionary<string, string>();

		// 警告.
		param.Add( "Caution", string.Format("{0} : {1}", Singleton<MC_CommonText>.getInstance.Get("UserNameChange_Error"), sErrorMess ) );
		// テキスト.
		param.Add( "Name", sUserName );
		// メッセージ.
		param.Add( MC_WindowMng.KEY_MESSAGE, string.Format("{0}\n{1} : {2}", 
														  			Singleton<MC_CommonText>.getInstance.Get("UserNameChange_SuccessMessage"),
														  			Singleton<MC_CommonText>.getInstance.Get("UserNameChange_UserName"), sUserName ) );
		// ボタン.
		param.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK") );

		// ウィンドウ追加.
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_NameInput", "Graphics/Common/Prefab/", param, null, null, _onNameEntry, null ) ;
	}

	/// <summary>
	/// ウィンドウのボタン押下時のコールバックです.
	/// </summary>
	private void _onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		// The name is compared with the window key passed in _onClick; every other window, such as
		// the name success window, is simply closed.
		switch( go.name )
		{
		case "Win_OpeningSKip":
			// スキップ.
			if( eBtnType == MC_WindowMng.E_BTN_TYPE.ONE )
			{
				// E_BTN_TYPE.ONE is treated as skip; _updateAnim sees bSkip on its next frame and
				// ends the animation even though it is still paused.
				bSkip = true;
			}
			else
			{
				// Any other button resumes the animation and restarts the opening BGM by name.
				goOpening.GetComponent<Animator>().speed = 1;
				Singleton<AudioMng>.getInstance.playBGM( "BGM-OP2-1014_4416" );
			}

			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		default:
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		}
	}
}
