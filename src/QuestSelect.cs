/*
 * Registers each object with MC_DrawStyle reached from the keyName object as a part and
 * deactivates it at start, then steps the show and hide phases each frame and acts on button
 * clicks only in the DRAW phase.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestSelect : PageBase
{
	// Use this for initialization
    void Start()
    {
    	MC_Master.actAllGameObject( GameObject.Find( keyName ), delegate( GameObject go ){
    		//draw有り以外は遭遇しないはずだが
    		if( !go.GetComponent<MC_DrawStyle>() ) return;
    		addParts( go );
    		go.SetActive( false );
    	}, true );
    }
	
	void OnDestroy()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		switch( ePhase ){
		case E_PHASE.ACT_IN:
			updateActIn();
			break;
		case E_PHASE.DRAW:
			;
			break;
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;
		case E_PHASE.HIDE:
			// HIDE falls back to NONE only once the part animations report complete.
			if( isPartsAnimComplete() ) ePhase = E_PHASE.NONE;
			break;
		default:
			break;
		}
	}

	public void onClick(GameObject go)
	{
		// Clicks are ignored during the in and out animations and while hidden.
		if( ePhase != E_PHASE.DRAW ) return;

		switch( go.name ){
		case "PresentBtn(DS)":
			age.changePage( Home.E_PAGE.MY_PAGE, null );
			break;
		}
	}
}
