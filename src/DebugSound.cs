/*
 * Builds a debug screen for auditioning sounds: on the first frame it reads the sound list, builds
 * sliders for master, BGM and SE volume plus name labels and play buttons, then fades in. Update
 * drives the phases SETUP, FADE_IN, PLAY and FADE_OUT, and both the click and slider callbacks act
 * only in PLAY. The BGM and SE labels each step their own index through one shared list of asset
 * names, and the play buttons pass the selected name to AudioMng or MC_Sound. In PLAY the button
 * captions follow AudioMng's playing state, and Exit fades out and then switches to the debug menu
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// ==============================
// 
// サウンドデバッグ
// 
// ==============================

public class DebugSound : SceneBase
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

	/// <summary>
	/// Current phase. Update dispatches on it, and both callbacks ignore input unless it is PLAY.
	/// </summary>
	private E_PHASE ePhase;
	/// <summary>
	/// Last seen BGM and SE playing states. Each PLAY frame compares them with AudioMng so that the
	/// captions are rewritten only when a state changes.
	/// </summary>
	private bool	bPlayBgm;
	private bool	bPlaySe;
	/// <summary>
	/// Indices into listSeList for the BGM and SE labels. Each wraps back to 0 after the last
	/// entry.
	/// </summary>
	private int		nBgmNum;
	private int		nSeNum;
	/// <summary>
	/// Asset names of the sounds from MC_Sound, in dictionary key order. The list is filled in
	/// setup and shared by both labels.
	/// </summary>
	private List<string> listSeList;

	private GameObject	goGrid;
	private GameObject	goPlayBtnBgm;
	private GameObject	goPlayBtnSe;
	private GameObject	goBeat;

	//---------------------------------------------------
	// アウェイク
	//---------------------------------------------------
	void Awake()
	{
		Application.targetFrameRate = 60;

		// セットアップ
		setup();

		// Nothing is selected or playing yet, which matches the Play captions and the first-entry
		// labels that setup creates.
		bPlayBgm	= false;
		bPlaySe		= false;
		nBgmNum		= 0;
		nSeNum		= 0;

		// アウェイクはアクティブ状態じゃないと走らない
		ePhase = E_PHASE.SETUP;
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
		// Stops audio and unloads clips when the scene is destroyed, so sounds started here end
		// with the scene.
		Singleton<AudioMng>.getInstance.stop();
		Singleton<AudioMng>.getInstance.unloadAudioClip( false );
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

		// This runs after the phase step, so on the first frame _updateSetup has already created
		// goBeat before it is read. It refreshes in every phase.
		goBeat.GetComponent<Text>().text = Singleton<AudioMng>.getInstance.nBeat.ToString();
	}

	//---------------------------------------------------
	// セットアップ
	//---------------------------------------------------
	void _updateSetup()
	{
		// Layout cursor. Each row is placed at fY and the cursor then moves down, by 200 after a
		// slider and by 100 after a label or button. Traced through: master slider 500, BGM label
		// 300, BGM button 200, BGM slider 100, SE label -100, SE button -200, SE slider -300.
		float			fY = 500;
		GameObject		go;
		GameObject		goBase;
		GameObject		goFill;
		GameObject		goSlide;
		Font			font	= Resources.Load<Font>( "Font/FOT-UDMarugo_LargePro-B" );

        // サウンドリスト作成
        Singleton<MC_Sound>.getInstance.setup();
 		// The sound list is set up before it is read. Both labels start at entry 0, so at least
 		// one sound is expected.
 		Dictionary<string, M_SOUND> dicSound = Singleton<MC_Sound>.getInstance.getSoundList();
		listSeList = new List<string>();
 
 		foreach( string strKey in dicSound.Keys )
 		{
 			listSeList.Add( dicSound[strKey].ASSET_NAME );
 		}


		// マスター音量設定
		goBase	= GX_ugUtility.createImage( "Bg",	goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Gauge_Back" ) );
        goFill  = GX_ugUtility.createImage( "Fill", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Gauge" ) );
        goSlide = GX_ugUtility.createImage( "Slide", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Arrow" ) );
        goSlide.GetComponent<RectTransform>().localPosition = new Vector3( 0, 20.0f, 0 );

		// All three sliders share _onSlider and are told apart by the name given here, which must
		// match a case in _onSlider's switch.
		go  = GX_ugUtility.createSlider( "master_volume", goCanvasUI, goBase, goFill, goSlide, 0, 1, _onSlider, 386, 13, 10 );
		// If assigning the value raises _onSlider, the phase is still SETUP and the call is
		// ignored. The matching volumes are set at the end of setup instead.
		go.GetComponent<Slider>().value	= 1.0f;
		go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
		fY -= 200;

		{
			// Clicking this label advances the BGM selection. Its name and the button's name are
			// the keys that _onClick switches on.
			go  = GX_ugUtility.createText( "bgm_name", goCanvasUI, font, listSeList[0], 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			GX_ugUtility.addButton_None( go, _onClick );

			fY -= 100;

			goPlayBtnBgm	= GX_ugUtility.createButton_none( "Button_bgm", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No" ), _onClick );
			goPlayBtnBgm.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
			goPlayBtnBgm.GetComponent<RectTransform>().sizeDelta = new Vector2( 400, 100 );

			fY -= 100;

			// The caption is a child of the button, so _updatePlay finds it with
			// GetComponentInChildren when it swaps Play and Stop.
			go  = GX_ugUtility.createText( "play", goPlayBtnBgm, font, "Play", 64, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
		}

		// BGM音量設定
		goBase	= GX_ugUtility.createImage( "Bg",	goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Gauge_Back" ) );
        goFill  = GX_ugUtility.createImage( "Fill", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Gauge" ) );
        goSlide = GX_ugUtility.createImage( "Slide", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Arrow" ) );
        goSlide.GetComponent<RectTransform>().localPosition = new Vector3( 0, 20.0f, 0 );

		go  = GX_ugUtility.createSlider( "bgm_volume", goCanvasUI, goBase, goFill, goSlide, 0, 1, _onSlider, 386, 13, 10 );
		go.GetComponent<Slider>().value	= 1.0f;
		go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
		fY -= 200;


		{
			// Same pattern as the BGM row, but it drives nSeNum over the same listSeList.
			go  = GX_ugUtility.createText( "se_name", goCanvasUI, font, listSeList[0], 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
			GX_ugUtility.addButton_None( go, _onClick );

			fY -= 100;

			goPlayBtnSe	= GX_ugUtility.createButton_none( "Button_se", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No" ), _onClick );
			goPlayBtnSe.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
			goPlayBtnSe.GetComponent<RectTransform>().sizeDelta = new Vector2( 400, 100 );

			fY -= 100;

			go  = GX_ugUtility.createText( "play", goPlayBtnSe, font, "Play", 64, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
		}


		// SE音量設定
		goBase	= GX_ugUtility.createImage( "Bg",	goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Gauge_Back" ) );
        goFill  = GX_ugUtility.createImage( "Fill", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Gauge" ) );
        goSlide = GX_ugUtility.createImage( "Slide", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "SoundSetting_Arrow" ) );
        goSlide.GetComponent<RectTransform>().localPosition = new Vector3( 0, 20.0f, 0 );

		go  = GX_ugUtility.createSlider( "se_volume", goCanvasUI, goBase, goFill, goSlide, 0, 1, _onSlider, 386, 13, 10 );
		go.GetComponent<Slider>().value	= 1.0f;
		go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, fY, 0 );
		fY -= 200;

		{
			go  = GX_ugUtility.createText( "exit", goCanvasUI, font, "Exit", 64, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			GX_ugUtility.addContentSizeFitter( go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			GX_ugUtility.addButton_None( go, _onClick );

			go.GetComponent<RectTransform>().localPosition  = new Vector3( 0, -500, 0 );
		}


		{
			goBeat  = GX_ugUtility.createText( "Beat", goCanvasUI, font, "Beat", 32, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter );
			GX_ugUtility.addContentSizeFitter( goBeat, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
			GX_ugUtility.addButton_None( goBeat, _onClick );

			goBeat.GetComponent<RectTransform>().localPosition  = new Vector3( 300, -450, 0 );
		}

		// 音量リセット
		Singleton<AudioMng>.getInstance.setVolumeMaster( 1.0f );
		// Together with the master and SE calls beside it, this brings AudioMng's volumes in line
		// with the sliders' starting value of 1.0.
		Singleton<AudioMng>.getInstance.setVolumeBgm( 1.0f );
		Singleton<AudioMng>.getInstance.setVolumeSe( 1.0f );

		// The fade-in starts only after the whole UI exists. Moving to FADE_IN means setup runs
		// only once.
		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase = E_PHASE.FADE_IN;
	}

	//---------------------------------------------------
	// フェードイン
	//---------------------------------------------------
	void _updateFadeIn()
	{
		// Waits while MC_Loading reports a fade in progress. Input stays blocked until the phase
		// becomes PLAY.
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
		// Edge-triggered: the caption changes only when AudioMng's state differs from the cached
		// flag. It therefore also reverts to Play when BGM stops for a reason other than the
		// button.
		if( Singleton<AudioMng>.getInstance.isPlayBgm() == true
		&&  bPlayBgm == false )
		{
			bPlayBgm = true;
			goPlayBtnBgm.GetComponentInChildren<Text>().text = "Stop";
		}
		else
		if( Singleton<AudioMng>.getInstance.isPlayBgm() == false
		&&  bPlayBgm == true )
		{
			bPlayBgm = false;
			goPlayBtnBgm.GetComponentInChildren<Text>().text = "Play";
		}


		if( Singleton<AudioMng>.getInstance.isPlaySe() == true
		&&  bPlaySe == false )
		{
			bPlaySe = true;
			goPlayBtnSe.GetComponentInChildren<Text>().text = "Stop";
		}
		else
		if( Singleton<AudioMng>.getInstance.isPlaySe() == false
		&&  bPlaySe == true )
		{
			bPlaySe = false;
			goPlayBtnSe.GetComponentInChildren<Text>().text = "Play";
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

		// The scene change waits until the fade-out has finished.
		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.DEBUG_MENU );
	}

	//---------------------------------------------------
	// クリック
	//---------------------------------------------------
	private void _onClick( GameObject go )
	{
		// Clicks during setup or a fade are dropped, which also keeps a second Exit click from
		// restarting the fade.
		if( ePhase != E_PHASE.PLAY )
		{
			return;
		}

		switch( go.name )
		{
			case "bgm_name":
				// Steps through the list. With three sounds, nBgmNum goes 0, 1, 2 and then back to
				// 0.
				nBgmNum++;
				if( listSeList.Count <= nBgmNum )
				{
					nBgmNum = 0;
				}
				go.GetComponent<Text>().text = listSeList[nBgmNum];
				break;

			case "Button_bgm":
				// Toggles on the cached flag, which _updatePlay keeps in step with AudioMng,
				// rather than querying AudioMng here.
				if( bPlayBgm == false )
				{
					Singleton<AudioMng>.getInstance.playBGM( listSeList[nBgmNum], 0.3f );
				}
				else
				{
					Singleton<AudioMng>.getInstance.stopBGM( 0.3f );
				}
				break;

			case "se_name":
				nSeNum++;
				if( listSeList.Count <= nSeNum )
				{
					nSeNum = 0;
				}
				go.GetComponent<Text>().text = listSeList[nSeNum];
				break;

			case "Button_se":
				// SE playback goes through MC_Sound with the selected asset name on every click,
				// whatever the caption shows.
				Singleton<MC_Sound>.getInstance.loadPlaySE( listSeList[nSeNum] );
				break;

			case "exit":
				// Exit starts the fade-out, and _updateFadeOut changes the scene once it ends.
				Singleton<MC_Loading>.getInstance.startFadeOut();
				ePhase = E_PHASE.FADE_OUT;
				break;
		}
	}

	//---------------------------------------------------------
	// スライダー操作コールバック
	//---------------------------------------------------------
	private void _onSlider( GameObject go, float fValue )
	{
		// Slider values in the 0 to 1 range set when the sliders were created are passed straight
		// to AudioMng.
		if( ePhase != E_PHASE.PLAY )
		{
			return;
		}

		switch( go.name )
		{
			case "master_volume":
				Singleton<AudioMng>.getInstance.setVolumeMaster( fValue );
				break;

			case "bgm_volume":
				Singleton<AudioMng>.getInstance.setVolumeBgm( fValue );
				break;

			case "se_volume":
				Singleton<AudioMng>.getInstance.setVolumeSe( fValue );
				break;
		}
	}
}
