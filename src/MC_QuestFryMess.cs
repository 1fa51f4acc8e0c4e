/*
 * Shows floating text labels that appear after an optional delay, animate in one of several
 * patterns and then remove themselves. setup must run before any create call, because it builds a
 * 2D parent under Quest_UI, a 3D parent under 3DWorld, and finds the Quest component that the
 * create overloads check. Every create overload ends in the full create, which builds a hidden UI
 * Text object and queues a FryMess record. update, called once per frame, moves each record
 * through SETUP, MOVE and DELETE: it shows the label once its delay passes, moves, fades or scales
 * it by elapsed time over its draw time, then destroys it. The 2D overloads act only during the
 * battle phase and the 3D overloads only outside it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//================================================
//================================================
public class MC_QuestFryMess{

	//
	private enum E_STATE{
		/// <summary>
		/// SETUP waits for the delay, MOVE animates, and DELETE destroys the object and marks the
		/// record for removal from the list.
		/// </summary>
		SETUP,
		MOVE,
		DELETE,
	}

	//
	private class FryMess{
		public	E_STATE				eState;
		public	UnityEngine.GameObject		goMess;
		public	E_DRAW_PATTERN		ePattern;
		/// <summary>
		/// vecPosSt is the start, vecPosEd is the target chosen when the label is shown, and vecPos
		/// is the current position written to the transform.
		/// </summary>
		public	Vector3				vecPosSt;
		public	Vector3				vecPosEd;
		public	Vector3				vecPos;
		/// <summary>
		/// For move patterns this is the length of the offset to the target; for ZOOM_IN_OUT it is
		/// the middle scale argument.
		/// </summary>
		public	float				fDistance;
		public	float				fDrawTime;
		/// <summary>
		/// Holds the Time.time when the label was shown; all progress is measured from it.
		/// </summary>
		public	float				fMoveStartTime;
		/// <summary>
		/// Holds the absolute Time.time at which the label may be shown, not a duration.
		/// </summary>
		public	float				fDelayTime;
	}
	private List< FryMess >			listFryMess;

	private UnityEngine.GameObject			goParent;
	private UnityEngine.GameObject			goParent3D;
	/// <summary>
	/// Both the 2D and the 3D parent objects get this name.
	/// </summary>
	private string							HIERARCHY_PARENT_NAME			= "FryMess";

	/// <summary>
	/// The pattern decides, in update, where the target goes and which of move, fade and zoom run
	/// each frame.
	/// </summary>
	public enum E_DRAW_PATTERN{
		NORMAL,
		RANDOM_MOVE,
		UP_MOVE,
		DOWN_MOVE,
		UP_FADE,
		DOWN_FADE,
		ZOOM_IN_OUT,
	}

	/// <summary>
	/// Each value indexes a row of colorMess: the first two colours are the gradient pair and the
	/// third is the outline colour.
	/// </summary>
	public enum E_FONT_COLOR{
		NORMAL,
		DAMAGE,
		DAMAGE_WEAK,
		DAMAGE_RESIST,
		DAMAGE_CRITICAL,
		HEAL,
		STAR,
		NOTE,
	}

	//
	private Color[][]	colorMess = new Color[][]{		//E_FONT_COLOR
														new Color[]{	//NORMAL
															Color.white,
															Color.white,
															Color.black,
														},
														new Color[]{	//DAMAGE
															Color.white,
															new Color( 0.75f, 0.75f, 0.75f ),
															new Color( 0.25f, 0.25f, 0.25f ),
														},
														new Color[]{	//DAMAGE_WEAK
															new Color( 1.0f, 0.90196078f, 0.0f ),
															new Color( 1.0f, 0.2f, 0.0f ),
															new Color( 0.39215686f, 0.11764705f, 0.0f ),
														},
														new Color[]{	//DAMAGE_RESIST
															new Color( 0.17578125f, 0.87890625f, 0.87890625f),
															new Color( 0.0f, 0.234375f, 1.0f ),
															new Color( 0.0f, 0.0f, 0.5f ),
														},
														new Color[]{	//DAMAGE_CRITICAL
															new Color( 1.0f, 1.0f, 0.8f ),
															new Color( 1.0f, 0.9f, 0.0f ),
															new Color( 0.7f, 0.558594f, 0.085938f ),
														},
														new Color[]{	//HEAL
															new Color( 1.0f, 0.8f, 0.8f ),
															new Color( 1.0f, 0.8f, 0.8f ),
															new Color( 0.8f, 0.2f, 0.6f ),
														},
														new Color[]{	//STAR
															new Color( 1.0f, 0.980392f, 0.568627f ),
															new Color( 0.74902f, 1.0f, 0.878431f ),
															new Color( 1.0f, 0.470588f, 0.0f ),
														},
														new Color[]{	//NOTE
															new Color( 0.8f, 0.6f, 1.0f ),
															new Color( 0.8f, 0.6f, 1.0f ),
															new Color( 0.4f, 0.2f, 0.8f ),
														},
													};

	//
	private Quest cQuest;

	//------------------------------------------------
	//	Execute
	//------------------------------------------------
	//
	public MC_QuestFryMess(){
		// create does nothing once this list is null, and the finalizer sets it to null.
		listFryMess		= new List< FryMess >();
	}
	//------------------------------------------------
	//	Quit
	//------------------------------------------------
	//
	~MC_QuestFryMess(){
		listFryMess	= null;
	}

	//
	private void _updateMove( FryMess fryMess, float fValue ){
		UnityEngine.GameObject	goMess	= fryMess.goMess;

		// The target is passed as both the control and the end argument; only x and y change, so z
		// keeps the value from create.
		fryMess.vecPos.x	= MC_Math.getBezPoint( fryMess.vecPosSt.x, fryMess.vecPosEd.x, fryMess.vecPosEd.x, fValue );
		fryMess.vecPos.y	= MC_Math.getBezPoint( fryMess.vecPosSt.y, fryMess.vecPosEd.y, fryMess.vecPosEd.y, fValue );

		goMess.transform.position	= fryMess.vecPos;
	}

	//
	private void _updateFade( FryMess fryMess, float fValue ){
		UnityEngine.GameObject	goMess	= fryMess.goMess;

		// For example, fValue 0.25 gives alpha 0.75, and alpha reaches 0 when fValue reaches 1.
		goMess.GetComponent<CanvasGroup>().alpha	= 1.0f - fValue;
	}

	//
	private void _updateZoom( FryMess fryMess, float fValue ){
		UnityEngine.GameObject	goMess	= fryMess.goMess;
		float					fValueW;

		// The scale curve starts and ends at 1.0, with fDistance as the middle argument; z scale
		// stays 1.
		fValueW	= MC_Math.getBezPoint( 1.0f, fryMess.fDistance, 1.0f, fValue );
		goMess.transform.localScale	= new Vector3( fValueW, fValueW, 1.0f );
	}

	//
	public void setup(){
		// create uses goParent, goParent3D and cQuest, so this must run first.
		goParent	= GX_ugUtility.createGo( HIERARCHY_PARENT_NAME, GameObject.Find( "Quest_UI" ) );

		goParent3D	= GX_ugUtility.createGo( HIERARCHY_PARENT_NAME, GameObject.Find( "3DWorld" ) );
		// Children of the 3D parent are drawn at one hundredth of their size in x and y.
		goParent3D.transform.localScale	= new Vector3( 0.01f, 0.01f, 1.0f );
		// create copies this layer onto every 3D label.
		goParent3D.layer				= 8;

		cQuest	= GameObject.Find( "Quest" ).GetComponent< Quest >();
	}

	//
	public void create( string sMess, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float fWait, int nSize, float time, E_FONT_COLOR enColor, float fWaitTime = 0 ){
		// 2D labels are shown only in the battle phase; otherwise the call is ignored.
		if( false == cQuest.isBattlePhase() ){
			return;
		}

		create( sMess, goParent, vecWorldPos, ePattern, fWait, nSize, time, colorMess[(int)enColor][0], colorMess[(int)enColor][1], colorMess[(int)enColor][2], fWaitTime );
	}

	//
	public void create3D( string sMess, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, E_FONT_COLOR eColor, float fDelay = 0 ){
		// The condition is the reverse of the 2D overload, so 3D labels appear only outside the
		// battle phase.
		if( cQuest.isBattlePhase() ){
			return;
		}

		create( sMess, goParent3D, vecWorldPos, ePattern, nDrawTime, nFontSize, fDistance, colorMess[(int)eColor][0], colorMess[(int)eColor][1], colorMess[(int)eColor][2], fDelay );
	}

	//
	public void create( string sMess, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, Color colorFont, Color colorLine, float fDelay = 0 ){
		if( false == cQuest.isBattlePhase() ){
			return;
		}

		// colorFont is passed as both gradient colours, so the text has a single fill colour.
		create( sMess, goParent, vecWorldPos, ePattern, nDrawTime, nFontSize, fDistance, colorFont, colorFont, colorLine, fDelay );
	}

	//
	public void create3D( string sMess, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, Color colorFont, Color colorLine, float fDelay = 0 ){
		if( cQuest.isBattlePhase() ){
			return;
		}

		create( sMess, goParent3D, vecWorldPos, ePattern, nDrawTime, nFontSize, fDistance, colorFont, colorFont, colorLine, fDelay );
	}

	//
	public void create( string sMess, UnityEngine.GameObject goParent, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, Color colorFont1, Color colorFont2, Color colorLine, float fDelay ){
		if( null == listFryMess ){
			return;
		}

		FryMess			fryMess;
		Outline			outline;

		fryMess	= new FryMess();
		// The text is created white; its visible colour comes from the gradient component added
		// below.
		fryMess.goMess	= GX_ugUtility.createText( "Fry_" + sMess, goParent, SingletonMono< ResourceMng >.getInstance.getResource( "Font" ) as UnityEngine.Font, sMess, nFontSize, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true );
		// With raycastTarget off, the label does not catch pointer input meant for UI behind it.
		fryMess.goMess.GetComponent<Text>().raycastTarget	= false;

		MC_UguiColorEffect	colorEffect	= fryMess.goMess.AddComponent<MC_UguiColorEffect>();
		colorEffect.setGradationDir( MC_UguiColorEffect.E_DIRECTION.VERTICAL );
		colorEffect.setGradationColor( colorFont1, colorFont2 );

		// Two Outline components with the same offset and colour are stacked on the text.
		outline	= fryMess.goMess.AddComponent<Outline>();
		outline.effectDistance	= new Vector2( 1.0f, 1.0f );
		outline.effectColor		= colorLine;

		outline	= fryMess.goMess.AddComponent<Outline>();
		outline.effectDistance	= new Vector2( 1.0f, 1.0f );
		outline.effectColor		= colorLine;

		// An own Canvas with overrideSorting lets the label draw on sorting layer FG at order 2,
		// whatever its parent canvas uses.
		fryMess.goMess.AddComponent<Canvas>();
		fryMess.goMess.GetComponent<Canvas>().overrideSorting	= true;
		fryMess.goMess.GetComponent<Canvas>().sortingLayerName	= "FG";
		fryMess.goMess.GetComponent<Canvas>().sortingOrder		= 2;

		// The rect is resized to the text's preferred width and height.
		fryMess.goMess.AddComponent<ContentSizeFitter>();
		fryMess.goMess.GetComponent<ContentSizeFitter>().horizontalFit	= ContentSizeFitter.FitMode.PreferredSize;
		fryMess.goMess.GetComponent<ContentSizeFitter>().verticalFit	= ContentSizeFitter.FitMode.PreferredSize;

		// _updateFade reads this CanvasGroup through GetComponent, so fade patterns need it.
		fryMess.goMess.AddComponent<CanvasGroup>();

		fryMess.goMess.transform.position	= vecWorldPos;
		// 3D labels take on the layer set on goParent3D in setup.
		fryMess.goMess.layer				= goParent.layer;
		// The label stays hidden until update sees that its delay has passed.
		fryMess.goMess.SetActive( false );

		fryMess.eState				= E_STATE.SETUP;
		fryMess.vecPos				= fryMess.vecPosSt = vecWorldPos;
		fryMess.ePattern			= ePattern;
		fryMess.fDrawTime			= nDrawTime;
		fryMess.fDistance			= fDistance;
		// For example, fDelay 0.3 at Time.time 5.0 stores 5.3.
		fryMess.fDelayTime			= Time.time + fDelay;

		listFryMess.Add( fryMess );
	}

	//
	public void update(){
		int			nCnt;
		FryMess		fryMess;
		float		fValue;

		nCnt	= 0;
		// Removal cannot happen inside this foreach, so records are only counted here and removed
		// after the loop.
		foreach( FryMess fm in listFryMess ){
			fryMess	= fm;

			switch( fryMess.eState ){
			case E_STATE.SETUP:
				if( Time.time < fryMess.fDelayTime ){
					// continue skips to the next record and leaves this one hidden.
					continue;
				}

				fryMess.eState				= E_STATE.MOVE;
				fryMess.fMoveStartTime		= Time.time;
				fryMess.goMess.SetActive( true );

				//
				switch( fryMess.ePattern ){
				case E_DRAW_PATTERN.NORMAL:
					break;

				case E_DRAW_PATTERN.RANDOM_MOVE:
					{
						// The offset from the start is built from a random value between 0 and 359
						// and fDistance.
						fryMess.vecPosEd =	fryMess.vecPosSt
										+	MC_Math.getPos_fromDirAndDis( MC_BattleMaster.getRandom(  0, 359 ), fryMess.fDistance );
					}
					break;

				case E_DRAW_PATTERN.UP_MOVE:
				case E_DRAW_PATTERN.UP_FADE:
					fryMess.vecPosEd =	fryMess.vecPosSt + MC_Master.setVector( 0.0f, fryMess.fDistance, 0.0f );
					break;

				case E_DRAW_PATTERN.DOWN_MOVE:
				case E_DRAW_PATTERN.DOWN_FADE:
					fryMess.vecPosEd =	fryMess.vecPosSt + MC_Master.setVector( 0.0f, -fryMess.fDistance, 0.0f );
					break;

				case E_DRAW_PATTERN.ZOOM_IN_OUT:
					break;
				}
				break;

			case E_STATE.MOVE:		//
				// For example, draw time 0.5, start 10.0 and now 10.25 give 0.5. The value is not
				// clamped, so the last frame may apply a value slightly above 1.
				fValue	= (Time.time - fryMess.fMoveStartTime) / fryMess.fDrawTime;

				switch( fryMess.ePattern ){
				// NORMAL stays still and is only hidden after its draw time.
				case E_DRAW_PATTERN.NORMAL:
					break;

				case E_DRAW_PATTERN.RANDOM_MOVE:
				case E_DRAW_PATTERN.UP_MOVE:
				case E_DRAW_PATTERN.DOWN_MOVE:
					_updateMove( fryMess, fValue );
					break;

				case E_DRAW_PATTERN.UP_FADE:
				case E_DRAW_PATTERN.DOWN_FADE:
					_updateMove( fryMess, fValue );
					_updateFade( fryMess, fValue );
					break;

				case E_DRAW_PATTERN.ZOOM_IN_OUT:
					_updateZoom( fryMess, fValue );
					break;
				}

				// The label is hidden now and destroyed on a later update.
				if( 1.0f <= fValue ){
					fryMess.goMess.SetActive( false );
					fryMess.eState	= E_STATE.DELETE;
				}
				break;

			case E_STATE.DELETE:		//
				// Unity carries out Destroy after the current frame's update; nCnt counts records
				// that are waiting for removal.
				GameObject.Destroy( fryMess.goMess ) ;
				nCnt++;
				break;
			}
		}

		//
		if( 0 == nCnt ){
			return;
		}

		foreach( FryMess fm in listFryMess ){
			if( E_STATE.DELETE != fm.eState ){
				continue;
			}

			// The break is needed because changing the list would make the foreach enumerator
			// throw, so each update removes at most one DELETE record.
			listFryMess.Remove( fm );
			break;
		}
	}
}
