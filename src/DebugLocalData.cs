/*
 * Debug scene with buttons that exercise local data storage: saving a filtered master-management
 * query into game data, logging the stored entries by reflection, and emptying or removing the API
 * transaction table. Setup builds every button in one frame and starts a fade-in; clicks count
 * only in PLAY, and Exit fades out and returns to the debug menu. All buttons share one click
 * handler that picks the action from the clicked object's name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class DebugLocalData : SceneBase
{
	private enum E_PHASE
	{
		SETUP,
		FADE_IN,
		PLAY,
		FADE_OUT,

		MAX
	}

	private E_PHASE ePhase;

	private GameObject goSaveBtn;
	private GameObject goLoadBtn;
	private GameObject goEmptyBtn;
	private GameObject goRemoveBtn;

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
		// Buttons are stacked 200 units apart from y 500, giving 500, 300, 100 and -100.
		float	posY	= 500f;

		Font	font	= (Font)Resources.Load( "Font/FOT-UDMarugo_LargePro-B" );

		// The first argument becomes the object name that _onClick switches on, so it must match
		// the case labels there.
		goSaveBtn = GX_ugUtility.createButton_none( "Save", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No" ), _onClick );
		goSaveBtn.GetComponent<RectTransform>().localPosition	= new Vector3( 0f, posY, 0f );
		goSaveBtn.GetComponent<RectTransform>().sizeDelta		= new Vector2( 400f, 100f );

		GameObject goText = GX_ugUtility.createText( "text", goSaveBtn, font, "Save", 64, Color.black, FontStyle.Normal , 0.5f, TextAnchor.MiddleCenter, null, true );
		// Sizes the label to its own preferred text size rather than to the button.
		GX_ugUtility.addContentSizeFitter( goText, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );

		posY	-= 200;
		goLoadBtn = GX_ugUtility.createButton_none( "Load", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No" ), _onClick );
		goLoadBtn.GetComponent<RectTransform>().localPosition	= new Vector3( 0f, posY, 0f );
		goLoadBtn.GetComponent<RectTransform>().sizeDelta		= new Vector2( 400f, 100f );

		goText = GX_ugUtility.createText( "text", goLoadBtn, font, "Load", 64, Color.black, FontStyle.Normal , 0.5f, TextAnchor.MiddleCenter, null, true );
		GX_ugUtility.addContentSizeFitter( goText, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );

		posY	-= 200;
		goEmptyBtn = GX_ugUtility.createButton_none( "Empty", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No" ), _onClick );
		goEmptyBtn.GetComponent<RectTransform>().localPosition	= new Vector3( 0f, posY, 0f );
		goEmptyBtn.GetComponent<RectTransform>().sizeDelta		= new Vector2( 400f, 100f );

		goText = GX_ugUtility.createText( "text", goEmptyBtn, font, "Empty", 64, Color.black, FontStyle.Normal , 0.5f, TextAnchor.MiddleCenter, null, true );
		GX_ugUtility.addContentSizeFitter( goText, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );

		posY	-= 200;
		goRemoveBtn= GX_ugUtility.createButton_none( "Remove", goCanvasUI, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No" ), _onClick );
		goRemoveBtn.GetComponent<RectTransform>().localPosition	= new Vector3( 0f, posY, 0f );
		goRemoveBtn.GetComponent<RectTransform>().sizeDelta		= new Vector2( 400f, 100f );

		goText = GX_ugUtility.createText( "text", goRemoveBtn, font, "Remove", 64, Color.black, FontStyle.Normal , 0.5f, TextAnchor.MiddleCenter, null, true );
		GX_ugUtility.addContentSizeFitter( goText, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );

		posY	-= 200;
		// Exit is a text object turned into a button, named "exit" in lower case to match its case
		// label, and placed at y -500 directly rather than from posY.
		goText = GX_ugUtility.createText( "exit", goCanvasUI, font, "Exit", 64, Color.white, FontStyle.Normal , 0.5f, TextAnchor.MiddleCenter, null, true );
		GX_ugUtility.addContentSizeFitter( goText, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize );
		GX_ugUtility.addButton_None( goText, _onClick );
		goText.GetComponent<RectTransform>().localPosition		= new Vector3( 0f, -500f, 0f );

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
		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.DEBUG_MENU );
	}

	private void _onClick( GameObject go )
	{
		// Clicks outside PLAY are ignored, so no action runs during setup or either fade.
		if( ePhase != E_PHASE.PLAY )
		{
			return;
		}

		switch( go.name )
		{
			case "Save":
			{
				const float	fVersion	= 1.4f;

				Dictionary<string, object>	cond_list = new Dictionary<string, object>();
				// Only rows with VERSION 1.4 and TABLE_ID "M_SOUND" are loaded, as the AND
				// condition requires both to match.
				cond_list.Add( "VERSION",	fVersion	);
				cond_list.Add( "TABLE_ID",	"M_SOUND"	);
				List<M_MASTER_MANAGEMENT> saveDataList = Singleton<MC_LocalData>.getInstance.loadData<M_MASTER_MANAGEMENT>( cond_list, MC_LocalData.E_CONDITION.AND );
				
				Singleton<MC_GameData>.getInstance.copyParams( saveDataList );
			}
			break;

			case "Load":
			{
				Type			cType			= typeof( M_MASTER_MANAGEMENT );
				// Reflection lists the public properties of M_MASTER_MANAGEMENT once, then each
				// stored entry is logged as one "Name : value" line per property.
				PropertyInfo[]	propertyInfo	= cType.GetProperties();
				foreach( M_MASTER_MANAGEMENT cEnd in Singleton<MC_GameData>.getInstance.listM_MasterManagement )
				{
					for( int i=0; i<propertyInfo.Length; ++i )
					{
						Debug.Log( propertyInfo[i].Name + " : " + propertyInfo[i].GetValue( cEnd, null ) );
					}
				}
			}
			break;

			case "Empty":
				Singleton<MC_LocalData>.getInstance.emptyData<APITRANSACTION>();
				break;

			case "Remove":
				Singleton<MC_LocalData>.getInstance.removeData<APITRANSACTION>();
				break;

			case "exit":
				Singleton<MC_Loading>.getInstance.startFadeOut();
				// FADE_OUT then waits in _updateFadeOut for the fade to end before changing scene.
				ePhase	= E_PHASE.FADE_OUT;
				break;
		}
	}

	private void _onGetDomainServerAPI( bool bConnect )
	{
		// On failure only an error is logged; on success the log includes cResult.CODE from
		// MC_GameData.
		if ( ! bConnect )
		{
			Debug.Log( "_onGetDomainServerAPI Error" );
			return;
		}

		Debug.Log( "_onGetDomainServerAPI Success"+ Singleton<MC_GameData>.getInstance.cResult.CODE );
	}
}
