/*
 * Debug menu scene that lists one button per entry in MC_GameMain.sSceneName inside a scrolling
 * single-column grid and switches to the chosen scene. A click records the target scene and starts
 * a fade-out; once the fade ends the scene is changed once and the phase parked in END, which
 * Update ignores.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugMenu : SceneBase
{
	private enum E_PHASE
	{
		SETUP,
		FADE_IN,
		PLAY,
		FADE_OUT,
		END,

		MAX
	}

	private E_PHASE ePhase;

	private GameObject goScroll;
	private GameObject goGrid;

	private MC_GameMain.E_SCENE eSceneNext;

	private void Awake()
	{
		setup();

		ePhase	= E_PHASE.SETUP;
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	private void Update()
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

	private void _updateSetup()
	{
		goScroll = GX_ugUtility.createScrollView( "Debug_scroll", goCanvasUI, false, true, 100, 100 );

		// Cells are 500 by 100 with 10 units between rows, in one fixed column.
		goGrid = GX_ugUtility.createGrid( "Debug_grid", goScroll, new Vector2( 500, 100 ), new Vector2( 0, 10 ), GridLayoutGroup.Axis.Vertical, TextAnchor.UpperCenter, GridLayoutGroup.Constraint.FixedColumnCount, 1 );
		GX_ugUtility.addContentSizeFitter( goGrid, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );

		Font font = (Font)Resources.Load( "Font/FOT-UDMarugo_LargePro-B" );

		for ( int i = 0; i < MC_GameMain.sSceneName.Length; ++i )
		{
			// The button name is the scene name plus its index, e.g. index 3 gives a name ending
			// in "3"; _onClick reads that index back.
			GameObject goButton = GX_ugUtility.createButton_none( MC_GameMain.sSceneName[ i ] + i, goGrid, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No.png" ), _onClick );
			GameObject goText = GX_ugUtility.createText( "Debug_Text" + i, goButton, font, MC_GameMain.sSceneName[ i ], 32, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true );
			GX_ugUtility.addContentSizeFitter( goText, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
		}

		Singleton<GX_Sprite>.getInstance.unload( "_UI_Dialog_S_Button_No", false );

		// Binds the grid as the scroll content so the list scrolls.
		goScroll.GetComponent<ScrollRect>().content = goGrid.GetComponent<RectTransform>();
		
		// fade in
		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase	= E_PHASE.FADE_IN;
	}

	private void _updateFadeIn()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}
		ePhase = E_PHASE.PLAY;
	}

	private void _updatePlay()
	{
	}

	private void _updateFadeOut()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}
		Singleton<MC_GameMain>.getInstance.changeScene( eSceneNext );
		ePhase = E_PHASE.END;
	}

	private void _onClick( GameObject go )
	{
		// Keeps only the digits of the name, so digits inside a scene name join the index:
		// "Stage2" at index 5 gives 25. The number is cast straight to E_SCENE, so list index and
		// enum value must line up.
		eSceneNext	= (MC_GameMain.E_SCENE) int.Parse(Regex.Replace( go.name, "[^0-9]", String.Empty ));

		Singleton<MC_Loading>.getInstance.setDrawMode( MC_Loading.E_DRAW_MODE.MIKU );
		Singleton<MC_Loading>.getInstance.startFadeOut();
		ePhase	= E_PHASE.FADE_OUT;
	}

	public void cbTouchStart()
	{
		// Unlike _onClick this checks for PLAY, and it fades out without setting eSceneNext, so
		// the last chosen scene, or the enum's default value, is loaded.
		if( ePhase != E_PHASE.PLAY )
		{
			return;
		}
		Singleton<MC_Loading>.getInstance.startFadeOut();
		ePhase	= E_PHASE.FADE_OUT;
	}
}
