/*
 * Shows a connecting indicator while at least one draw request is pending. draw and hide keep a
 * counter, and update, called repeatedly by its owner, starts the character's in or out animation
 * whenever the counter and the phase disagree, toggling the filter once MC_DrawStyle reports the
 * start. If init cannot find Connecting, the object fields stay unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_IconConnect : Singleton<MC_IconConnect>
{
	private enum E_PHASE
	{
		HIDE = 0,
		DRAW,

		MAX,
	}

	private GameObject goFilter;
	private GameObject goCharacter;
	private E_PHASE ePhase;
	private int nDrawCount;

	public void init()
	{
		if( !GameObject.Find( "Connecting" ) ){ return; }

		nDrawCount = 0;
		goFilter = GameObject.Find( "Connecting/ConnectFilter" );
		goCharacter = GameObject.Find( "Connecting/Melopie_Jump" );
	}

	public void remove(){}

	public void update()
	{
		switch( ePhase )
		{
			case E_PHASE.HIDE:
			if( nDrawCount == 0 ){ return; }
			
			//アイコン表示
			if( goCharacter.GetComponent<MC_DrawStyle>().startActIn() )
			{
				goFilter.SetActive( true );
				ePhase = E_PHASE.DRAW;
			}
			break;
			
			case E_PHASE.DRAW:
			if( 0 < nDrawCount ){ return; }
			
			//アイコン非表示
			if( goCharacter.GetComponent<MC_DrawStyle>().startActOut() )
			{	
				goFilter.SetActive( false );
				ePhase = E_PHASE.HIDE;
			}
			break;
		}
	}

	public void draw()
	{
		nDrawCount++;
	}
	
	public void hide( bool bForcing = false )
	{
		if( !bForcing )
		{
			// Unforced calls never take the count below zero; hide(true) clears every pending
			// request at once.
			if( 0 < nDrawCount ){ nDrawCount--; }
		}
		else
		{
			nDrawCount = 0;
		}
	}

	public bool isDraw()
	{
		return goFilter.activeInHierarchy;
	}

	public int getState(){ return (int)ePhase; }
}
