/*
 * Debug screen that previews battle telops. Setup loads each telop in TELOP_ID and builds a black
 * full-screen backdrop, an index label, a Play/Stop toggle and an Exit button, then fades in.
 * Update runs the same phases, SETUP, FADE_IN, PLAY and FADE_OUT, and clicks count only in PLAY.
 * The index label selects which entry of TELOP_ID the toggle plays or stops, and each PLAY frame
 * resets the caption once the selected telop's animation completes. The MC_Telop instance is
 * created in Awake and released in OnDestroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// ==============================
// 
// テロップデバッグ
// 
// ==============================

public class DebugTelop : SceneBase
{
	// 変数
	private enum E_PHASE
	{
		SETUP,			// セットアップ
		FADE_IN,		// フェードイン
		PLAY,			// 演出中
		FADE_OUT,		// フェードアウト
		MAX,
	};

	private E_PHASE		ePhase;
	private int			nAnimIdx;
	/// <summary>
	/// Owned by this scene: it is created and initialised in Awake and released in OnDestroy.
	/// </summary>
	private MC_Telop	_telop;

	/// <summary>
	/// The anim_play caption, which is also reset from _updatePlay when a telop finishes.
	/// </summary>
	private GameObject	goPlayText;

	// 再生するテロップ
	private MC_Telop.E_TELOP[] TELOP_ID =
	{
		MC_Telop.E_TELOP.BATTLE_START,
		MC_Telop.E_TELOP.BATTLE_DECK_LIGHT,
		MC_Telop.E_TELOP.BATTLE_START_BOSS,
		MC_Telop.E_TELOP.BATTLE_ATTACK,
		MC_Telop.E_TELOP.BATTLE_COUNT_DOWN,
		MC_Telop.E_TELOP.BATTLE_MAGICAL_SKILL,
		MC_Telop.E_TELOP.BATTLE_FRIEND_SKILL,
		MC_Telop.E_TELOP.BATTLE_WIN,
		MC_Telop.E_TELOP.BATTLE_LOSE,
	};

	//---------------------------------------------------
	// アウェイク
	//---------------------------------------------------
	void Awake()
	{
		// セットアップ
		setup();

		ePhase		= E_PHASE.SETUP;
		// Starts on the first telop, which matches the label's initial text of 0.
		nAnimIdx	= 0;

		_telop = new MC_Telop();
		_telop.init();
	}
	
	//---------------------------------------------------
	// スタート
	//---------------------------------------------------
	void Start ()
	{
		
	}

	//---------------------------------------------------
	// オンデストロイ
	//---------------------------------------------------
	void OnDestroy()
	{
		Singleton<AudioMng>.getInstance.stop();
		Singleton<AudioMng>.getInstance.unloadAudioClip( false );

		_telop.release();
		_telop = null;
	}
	
	//---------------------------------------------------
	// アップデート
	//---------------------------------------------------
	void Update()
	{
		switch( ePhase )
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
		}
	}

	//---------------------------------------------------
	// セットアップ
	//---------------------------------------------------
	void _updateSetup()
	{
		GameObject		go;
		Font			font	= Resources.Load<Font>( "Font/FOT-UDMarugo_LargePro-B" );

		// テロップロード
		for( int i = 0; i < TELOP_ID.Length; i++ )
		{
			// Loading happens once, in setup, before any index can be chosen.
			_telop.load( TELOP_ID[i] );
		}

		go  = GX_ugUtility.createImage( "bg", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_Blank_Black" ) );
		go.GetComponent<RectTransform>().localPosition  = Vector3.zero;
		// Anchors at 0 and 1 with a zero sizeDelta stretch the backdrop to fill its parent.
		go.GetComponent<RectTransform>().anchorMin	= Vector2.zero;
		go.GetComponent<RectTransform>().anchorMax	= new Vector2( 1.0f, 1.0f );
		go.GetComponent<RectTransform>().sizeDelta	= Vector2.zero;

		go.GetComponent<Image>().color = new Color( 0, 0, 0, 1 );
		// The backdrop gets a click handler, but the bg case in _onClick takes no action.
		GX_ugUtility.addButton_None( go, _onClick );

		{
			// Shows the index into TELOP_ID, not the telop's name.
			go  = GX_ugUtility.createText( "anim_name", goCanvasUI, font, "0", 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			go.GetComponent<RectTransform>().localPosition  = new Vector3( -300, 500, 0 );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			GX_ugUtility.addButton_None( go, _onClick );
		}


		{
			go  = GX_ugUtility.createText( "anim_play", goCanvasUI, font, "Play", 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			go.GetComponent<RectTransform>().localPosition  = new Vector3( 300, 500, 0 );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			GX_ugUtility.addButton_None( go, _onClick );
			goPlayText	= go;
		}

		// 終了
		{
			go  = GX_ugUtility.createText( "exit", goCanvasUI, font, "Exit", 64, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			GX_ugUtility.addButton_None( go, _onClick );

			go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, -500, 0 );
		}

		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase = E_PHASE.FADE_IN;
	}

	//---------------------------------------------------
	// フェードイン
	//---------------------------------------------------
	void _updateFadeIn()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}

		ePhase = E_PHASE.PLAY;
	}
	
	//---------------------------------------------------
	// 演出中
	//---------------------------------------------------
	void _updatePlay()
	{
		// Only the telop at the current index is polled. Once its animation completes, it is
		// stopped and the caption reverts to Play.
		if( _telop.isAnimComplete( TELOP_ID[nAnimIdx] ) == true )
		{
			_telop.stop( TELOP_ID[nAnimIdx] );
			goPlayText.GetComponent<Text>().text = "Play";
		}
	}

	//---------------------------------------------------
	// フェードアウト
	//---------------------------------------------------
	void _updateFadeOut()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}

		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.DEBUG_MENU );
	}


	//---------------------------------------------------
	// クリック
	//---------------------------------------------------
	private void _onClick( GameObject go )
	{
		// Input outside PLAY is ignored, so a second Exit click during the fade has no effect.
		if( ePhase != E_PHASE.PLAY )
		{
			return;
		}

		switch( go.name )
		{
			case "bg":
				break;

			case "anim_name":
				Debug.Log( "bg_clock" );
				// Wraps after the last of the nine entries, so index 8 advances to 0.
				nAnimIdx++;
				if( TELOP_ID.Length <= nAnimIdx )
				{
					nAnimIdx = 0;
				}
				go.GetComponent<Text>().text = string.Empty + nAnimIdx;
				break;

			case "anim_play":
				// The toggle decides from MC_Telop's own playing state, not from the caption text.
				if( _telop.isPlay( TELOP_ID[nAnimIdx] ) == true )
				{
					_telop.stop( TELOP_ID[nAnimIdx] );
					goPlayText.GetComponent<Text>().text = "Play";
				}
				else
				{
					// Here go is the anim_play text, which is the same object as goPlayText.
					_telop.play( TELOP_ID[nAnimIdx], string.Empty );
					go.GetComponent<Text>().text = "Stop";
				}
				break;
			
			case "exit":
				// Exit starts the fade-out, and _updateFadeOut switches to the debug menu once it
				// ends.
				Singleton<MC_Loading>.getInstance.startFadeOut();
				ePhase = E_PHASE.FADE_OUT;
				break;
		}
	}

	//------------------------------------------------------------------
	// デッキエフェクトコンプリートコールバック
	//------------------------------------------------------------------
	public void DeckEffectComplete()
	{
		Debug.Log( "コンプリート" );
	}
}
