/*
 * Shows a PVP battle log one page at a time in a window built on MC_WinBase. Awake finds the title
 * and message Text objects and empties the page list. setParam then fills in the title, loads
 * every log entry into listMessage, shows the first page, and copies the button labels, click
 * sounds and Escape flag. onPageChangeClick moves nPage through listMessage and redraws the page.
 * The button handlers ignore input unless MC_DrawStyle reports PLAY; they play the configured
 * sound and forward the click to the window's delegates, or close the window through MC_WindowMng,
 * while Escape is also accepted during a CLOSE action.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/* ************************************************************
 * PVPログウィンドウ.
 * **********************************************************/
public class MC_WinPvpLog : MC_WinBase {
	/// <summary>
	/// Text under Title that setParam writes the title into; Awake reads it without a null check,
	/// so it must exist.
	/// </summary>
	GameObject goTitle = null;

	/// <summary>
	/// Text that displays the current page; Awake finds it under either of two hierarchy layouts.
	/// </summary>
	GameObject goMessage = null;

	// ページ番号.
	int nPage = 0;
	// メッセージリスト.
	List<string> listMessage = null;

	/// <summary>
	/// Runs before setParam, so the page list exists and the page index starts at 0 when the log is
	/// loaded.
	/// </summary>
	void Awake() {
		goTitle = gameObject.transform.Find( "Title/Text" ).gameObject;
		// テキスト実体取得.
		if( gameObject.transform.Find( "Message/Scroll View/Text" ) ){
			// The scroll-view layout is preferred; a plain Message child is used only when it is
			// absent, and if neither exists goMessage stays null.
			goMessage = gameObject.transform.Find( "Message/Scroll View/Text" ).gameObject;
		} else if( gameObject.transform.Find( "Message" ) ){
			goMessage = gameObject.transform.Find( "Message" ).gameObject;
		}

		nPage = 0;
		listMessage = new List<string>();
	}

	/* ------------------------------------------------------------
	 * ウィンドウパラメータ設定.
	 */
	public override void setParam( Dictionary<string,string> dicParam ){
		if( dicParam == null ){
			return;
		}

		// タイトル.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_TITLE ) ){
			// タイトル.
			goTitle.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_TITLE];
		}

		// ログリスト.
		for( int i = 0; i < int.Parse( dicParam["LOG_NUM"] ); i++ ){
			// LOG_NUM and each key LOG_0 to LOG_{n-1} must be present; for LOG_NUM "3", LOG_0,
			// LOG_1 and LOG_2 are appended in order after any entries already in the list.
			listMessage.Add( dicParam["LOG_" + i.ToString()] );
		}

		// Needs at least one log entry, since page 0 is read directly.
		goMessage.GetComponent<Text>().text = listMessage[nPage];
		// Moves the text back to its local origin whenever a page is drawn; page changes below do
		// the same.
		goMessage.transform.localPosition = Vector3.zero;


		// 左ボタン.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_L_BTN ) ){
			if( gameObject.transform.Find( "Button/LeftButton/Text" ) ){
				gameObject.transform.Find( "Button/LeftButton/Text" ).GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_L_BTN];
			}
		}

		// 右ボタン.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_R_BTN ) ){
			if( gameObject.transform.Find( "Button/RightButton/Text" ) ){
				gameObject.transform.Find( "Button/RightButton/Text" ).GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_R_BTN];
			}
		}

		// 中央ボタン.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_C_BTN ) ){
			if( gameObject.transform.Find( "Button/CenterButton/Text" ) ){
				gameObject.transform.Find( "Button/CenterButton/Text" ).GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_C_BTN];
			}
		}

		// 左ボタン決定SE.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_SE_L_CLICK ) ){
			sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
		}
		// 右ボタン決定SE.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_SE_R_CLICK ) ){
			sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
		}
		// 中央ボタン決定SE.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_SE_C_CLICK ) ){
			sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
		}
		// 閉じるSE.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_SE_CLOSE ) ){
			sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
		}
		// ESCキー有効.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_ENABLE_ESCAPE ) ){
			// Only the exact string "1" enables Escape; any other value disables it, and a missing
			// key leaves the inherited setting.
			if( "1" == dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE] ){
				this.bEnableEscape = true;
			} else{
				this.bEnableEscape = false;
			}
		}
	}

	/*------------------------------------------------------------*/
	// Escキー押下時.
	public override void onClickEscape(){
		if( !bEnableEscape ){
			return;
		}

		// 再生中、閉じるアクション中は処理しない.
		if( gameObject.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY ){
			// Escape is accepted in the PLAY state or, outside it, while a CLOSE action runs; any
			// other action blocks it.
			if( gameObject.GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.CLOSE ){
				return;
			}
		}

		Singleton<MC_WindowMng>.getInstance.closeWindow( this.nPrevId );
	}

	/*------------------------------------------------------------*/

	//-----------------------
	// 右ボタン押下.
	public void onRightButtonClick(){
		// 開くアクション中は処理しない.
		if( gameObject.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY ){
			return;
		}

		if( !string.IsNullOrEmpty( sSeRightClick ) ){
			Singleton<MC_Sound>.getInstance.loadPlaySE( sSeRightClick );
		}
		// イベント通知.
		if( null != onRightClick ){
			// Right, left, center and close report ONE, TWO, THREE and ZERO, so one handler shared
			// between buttons can tell which one fired.
			onRightClick( this.gameObject, MC_WindowMng.E_BTN_TYPE.ONE );
		}
	}

	//-----------------------
	// 左ボタン押下.
	public void onLeftButtonClick(){
		// 開くアクション中は処理しない.
		if( gameObject.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY ){
			return;
		}

		if( !string.IsNullOrEmpty( sSeLeftClick ) ){
			Singleton<MC_Sound>.getInstance.loadPlaySE( sSeLeftClick );
		}
		// イベント通知.
		if( null != onLeftClick ){
			onLeftClick( this.gameObject, MC_WindowMng.E_BTN_TYPE.TWO );
		}
	}

	//-----------------------
	// 中央ブロック押下.
	public void onCenterButtonClick(){
		// 開くアクション中は処理しない.
		if( gameObject.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY ){
			return;
		}

		if( !string.IsNullOrEmpty( sSeCenterClick ) ){
			Singleton<MC_Sound>.getInstance.loadPlaySE( sSeCenterClick );
		}
		// イベント通知.
		if( null != onCenterClick ){
			onCenterClick( this.gameObject, MC_WindowMng.E_BTN_TYPE.THREE );
		}
	}

	//-----------------------
	// 閉じるボタン押下.
	public void onCloseButtonClick(){
		// 開くアクション中は処理しない.
		if( gameObject.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY ){
			return;
		}

		if( !string.IsNullOrEmpty( sSeCloseClick ) ){
			Singleton<MC_Sound>.getInstance.loadPlaySE( sSeCloseClick );
		}
		// クローズのみ.
		if( null != onCloseClick ){
			// A close handler, when set, takes over entirely; the window is closed here only when
			// none is set.
			onCloseClick( this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO );
		} else{
			// 自分を削除.
			Singleton<MC_WindowMng>.getInstance.closeWindow( this.nPrevId );
		}
	}

	//-----------------------
	// ページ切り替えボタン押下.
	public void onPageChangeClick( GameObject go ){
		// 開くアクション中は処理しない.
		if( gameObject.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY ){
			return;
		}

		// The clicked object's name picks the move; any other name leaves nPage unchanged and
		// simply redraws the current page.
		switch( go.name ){
			case "Prev":
				// 最初のページでは何もしない.
				if( 0 == nPage ){
					return;
				} else{
					nPage -= 1;
				}
				break;
			case "Next":
				// 最後のページでは何もしない.
				if( listMessage.Count - 1 <= nPage ){
					// With 3 entries and nPage 2, Count - 1 is 2, so Next stops here and the page
					// stays at 2.
					return;
				} else{
					nPage += 1;
				}
				break;
            case "PrevEnd":
				nPage = 0;
				break;
			// Jumps to the last entry; with 3 entries nPage becomes 2.
			case "NextEnd":
				nPage = listMessage.Count-1;
				break;
		}

		// Redraws from the updated nPage and resets the text position, the same way setParam does.
		goMessage.GetComponent<Text>().text = listMessage[nPage];
		goMessage.transform.localPosition = Vector3.zero;
	}
}
