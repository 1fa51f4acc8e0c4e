/*
 * Dialog window filled from MC_WindowMng parameters. Awake caches the title and message text
 * objects. setParam copies the title, message, alignment, center-button label and an optional
 * "url" entry from the dictionary. The two button handlers either open that URL or close the
 * window and tell QuestStageSelect to close its music detail view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MusicDetailDialog : MC_WinBase {

	GameObject goTitle;
	GameObject goMessage;
	
	private string sUrl;

	private const string UIAssetPath = "uiparts";
	
	// Use this for initialization
	void Awake () {
		// "Title/Text" must exist. The message falls back to the "Message" object when
		// "Message/Text" is absent, and stays null if neither exists.
		goTitle  = transform.Find( "Title/Text"   ).gameObject;
		
		if ( transform.Find ( "Message/Text" ) ) {
			goMessage = transform.Find( "Message/Text").gameObject;
		} else if ( transform.Find ( "Message" ) ) {
			goMessage = transform.Find ( "Message" ).gameObject;
		}
	}

	void Start () {}
	
	void OnDestroy () {}

	void Update () {}
	
	//===============================================================
	// InHerited
	//===============================================================
	public override void setParam ( Dictionary <string, string> dicParam ) {
		
		if ( dicParam.ContainsKey ( MC_WindowMng.KEY_TITLE ) ){
			goTitle.GetComponent<Text>().text = dicParam [ MC_WindowMng.KEY_TITLE ];
		}

		if ( dicParam.ContainsKey ( MC_WindowMng.KEY_MESSAGE ) ){
			goMessage.GetComponent<Text>().text  = dicParam [ MC_WindowMng.KEY_MESSAGE ];
		}

		if ( dicParam.ContainsKey ( MC_WindowMng.KEY_MESSAGE_ALIGNMENT ) ) {
			// The value is parsed as an integer and cast to TextAnchor, so "4" gives MiddleCenter;
			// non-numeric text makes int.Parse throw.
			goMessage.GetComponent<Text>().alignment = (TextAnchor)int.Parse ( dicParam [ MC_WindowMng.KEY_MESSAGE_ALIGNMENT ] );
		}

		//中央ボタン
		if ( dicParam.ContainsKey ( MC_WindowMng.KEY_C_BTN ) ){
			// The center label is only set when that button path exists in this prefab.
			if ( gameObject.transform.Find ( "Button/CenterButton/Text" ) ){
				gameObject.transform.Find ( "Button/CenterButton/Text" ).GetComponent<Text>().text = dicParam [ MC_WindowMng.KEY_C_BTN ];
			}
		}

		if (dicParam.ContainsKey("url")){
			sUrl = dicParam["url"];
		}
	}

	public void OnGoToUrlButton () {
		// The URL opens only when it is set and longer than 8 characters; otherwise the tap does
		// nothing.
		if (sUrl != null && sUrl != string.Empty && sUrl.Length > 8) {
			Application.OpenURL ( sUrl );
		}
	}
	
	public void CloseDialog () {
		Singleton<MC_Sound>.getInstance.loadPlaySE ( "ClickSound_OK", string.Empty );
		Singleton<MC_WindowMng>.getInstance.closeWindow ( 0 );

		// After the window closes, the stage select screen is told only if it is currently found
		// in the scene.
		GameObject inGame = GameObject.Find ( "QuestStageSelect" );
		
		if ( inGame != null ){
			inGame.GetComponent<QuestStageSelect>().CloseMusicDetail ();
		}
	}
}
