/*
 * Asks the player to confirm a PVP battle against one opponent and shows a summary of that
 * opponent. setParam copies the button labels and click sounds, writes the confirmation message
 * with the opponent's name, and fills the PvpListObj panel from the parameter dictionary and the
 * "uiparts" asset bundle. That panel shows the avatar, card, attribute icons, total strength and
 * reward. The button and Escape handlers play the configured sound, then pass the click with a
 * button type to the window's delegate or close the window through MC_WindowMng. Separately,
 * onInputParam collects numbers typed into input fields into dicGroupParam.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/* ************************************************************
 * PVP対戦確認.
 * **********************************************************/
public class MC_WinPvpOppenent : MC_WinBase {
	GameObject goTitle = null;
	// メッセージ表示.
	GameObject goMessage = null;

	/// <summary>
	/// Public so other code can read the numbers that onInputParam gathers; each key is the input
	/// object's name, an underscore, and its parent's name.
	/// </summary>
	public Dictionary<string, int> dicGroupParam = null;

	void Awake() {
		// Title/Text must exist; it is read without a null check.
		goTitle = gameObject.transform.Find( "Title/Text" ).gameObject;
		// テキスト実体取得.
		if( gameObject.transform.Find( "Message/Text" ) ){
			// Prefers the Message/Text child and falls back to Message itself; if neither exists,
			// goMessage stays null and setParam fails when it writes the message.
			goMessage = gameObject.transform.Find( "Message/Text" ).gameObject;
		} else if( gameObject.transform.Find( "Message" ) ){
			goMessage = gameObject.transform.Find( "Message" ).gameObject;
		}

		// Starts empty; only onInputParam adds entries.
		dicGroupParam = new Dictionary<string, int>();
	}

	/* ------------------------------------------------------------
	 * ウィンドウパラメータ設定.
	 */
	public override void setParam( Dictionary<string,string> dicParam ){
		if( dicParam == null ){
			return;
		}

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

		// Unlike the optional keys above, Name and the panel keys below are read without
		// ContainsKey, so Name, Chara, CardId, CardAttribute, Total, RewardPath, RewardName,
		// RewardNum and RewardCardAttribute must all be present.
		goMessage.GetComponent<Text>().text = string.Format( "{0}さんと\n対戦しますか？", dicParam["Name"] );

		GameObject goPvpListObj = gameObject.transform.Find( "PvpListObj" ).gameObject;
		// One bundle supplies both the panel background and the avatar, whose asset name is taken
		// directly from Chara.
		AssetBundle abGacha = Singleton<AssetBundleMng>.getInstance.getAssetBundle( "uiparts" );
		Sprite spr = abGacha.LoadAsset<Sprite>( string.Format( "{0}.png", "_UI_WhitePanel_Tall" ) );
		goPvpListObj.transform.Find( "Background" ).GetComponent<Image>().sprite = spr;
		goPvpListObj.transform.Find( "Background" ).GetComponent<MC_MouseEvent>().enabled = false;
		goPvpListObj.transform.Find( "AvatarSprite" ).GetComponent<Image>().sprite = abGacha.LoadAsset<Sprite>( dicParam["Chara"] );
		// CardId and CardAttribute must parse as integers; the card uses its small type, and the
		// attribute icon is placed at the card's top-left corner.
		goPvpListObj.transform.Find( "CardSprite" ).GetComponent<MC_Card>().setup( MC_Def.E_CARD_TYPE.CARD_S, int.Parse( dicParam["CardId"] ) );
		MC_Master.createAttributeIcon( int.Parse( dicParam["CardAttribute"] ), "s", goPvpListObj.transform.Find( "CardSprite" ).gameObject, SpriteAlignment.TopLeft, 0.00f, 0.00f, 26f );
		goPvpListObj.transform.Find( "Strength" ).gameObject.SetActive( false );
		goPvpListObj.transform.Find( "Name" ).GetComponent<Text>().text = dicParam["Name"];
		goPvpListObj.transform.Find( "Total" ).GetComponent<Text>().text = string.Format( "総合力:{0}", dicParam["Total"] );
		// The reward label comes from the MC_SP_PvpTopUI sprite set, not from the uiparts bundle.
		goPvpListObj.transform.Find( "Reward/Label" ).GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "remuneration_icon.png" );
		goPvpListObj.transform.Find( "Reward/ItemSprite" ).GetComponent<MC_ImageLoader>().setup_assetBundle( 0, dicParam["RewardPath"], dicParam["RewardName"] );
		goPvpListObj.transform.Find( "Reward/Text" ).GetComponent<Text>().text = dicParam["RewardNum"];
		// The exact string "-1" means the reward has no card attribute, so no icon is added; any
		// other value must parse as an integer.
		if( "-1" != dicParam["RewardCardAttribute"] ){
			MC_Master.createAttributeIcon( int.Parse( dicParam["RewardCardAttribute"] ), "s", goPvpListObj.transform.Find( "Reward/ItemSprite" ).gameObject, SpriteAlignment.TopLeft, 0.00f, 0.00f, 26f );
		}

		// ESCキー有効.
		if( dicParam.ContainsKey( MC_WindowMng.KEY_ENABLE_ESCAPE ) ){
			// Only "1" enables Escape; any other value disables it, and a missing key keeps the
			// inherited flag.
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
			// Escape closes the window in the PLAY state or during a CLOSE action; in any other
			// state the key is ignored.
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
			// Right, left, center and close pass ONE, TWO, THREE and ZERO, so a shared handler can
			// tell the buttons apart.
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
			// When a close handler is set, closing is left to it; the window closes itself only
			// when none is set.
			onCloseClick( this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO );
		} else{
			// 自分を削除.
			Singleton<MC_WindowMng>.getInstance.closeWindow( this.nPrevId );
		}
	}

	// グループパラメータ適用.
	public void onInputParam( GameObject go ){
		// 入力テキスト.
        string sInput = go.transform.Find( "InputField" ).gameObject.GetComponent<InputField>().text;
        // Key into dicGroupParam: an object named "Hp" under a parent named "Group1" stores its
        // value under "Hp_Group1".
        string sGroupParamKey = go.name+"_"+ go.transform.parent.name;

		// Every non-digit character is removed first, so a minus sign is dropped and "-5" counts
		// as 5; input with no digits, such as "" or "abc", leaves both the stored value and the
		// field unchanged.
		if( string.IsNullOrEmpty( System.Text.RegularExpressions.Regex.Replace( sInput, @"[^0-9]", "" ) ) ){
			return;
		}

		// Repeated input for the same key overwrites the earlier value, so each field keeps only
		// its latest number.
		if( dicGroupParam.ContainsKey( sGroupParamKey ) ){
			// "1a2b3" becomes "123" and is stored as 123; a digit string beyond the int range
			// makes int.Parse throw OverflowException.
			dicGroupParam[sGroupParamKey] = int.Parse( System.Text.RegularExpressions.Regex.Replace( sInput, @"[^0-9]", "" ) );
		} else{
			dicGroupParam.Add( sGroupParamKey, int.Parse( System.Text.RegularExpressions.Regex.Replace( sInput, @"[^0-9]", "" ) ) );
		}
		// Writes the parsed number back so the field shows the normalized value, for example "007"
		// is displayed as "7".
		go.transform.Find( "InputField" ).gameObject.GetComponent<InputField>().text = dicGroupParam[sGroupParamKey].ToString();
	}
}
