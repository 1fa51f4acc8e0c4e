/*
 * Builds a debug editing screen for two PvP players' card groups, runs a battle simulation from
 * those edits, and then hands off to the card battle page. Update walks the inherited ePhase from
 * SETUP through a fade-in to DRAW, where eSubPhase drives the simulation. The Log and Start
 * buttons move eSubPhase from WAIT to TURN. Deck and user lists are copied from the shared PvpMain
 * instance or filled with defaults, edited locally through the group window, and copied back to
 * PvpMain before each simulation. Without the log flag the finished simulation fades the page out
 * and asks PvpMain for the card battle page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/**
 * デバッグ用PvP編成画面
 */
public class PvpDebugEdit : PvpPageBase
{
	// 表示用デッキ
	private List<L_TEMP_PVP_DECK>	listPvpDeck;
	// 表示用ユーザー
	private List<L_TEMP_PVP_USER>	listPvpUser;
	// 表示用編成
	private List<MC_PvpDeckGroup>	listGroup;

	// 内部フェーズ
	private enum E_SUB_PHASE
	{
		/// <summary>
		/// WAIT idles until a button fires, TURN and FINISH alternate each frame until the battle
		/// ends, and END starts the fade-out.
		/// </summary>
		WAIT	= 0,		// 待機
		TURN,				// ターン
		FINISH,				// 戦闘戦闘終了
		END,				// 終了
	}

	// ローカルフェーズ
	private E_SUB_PHASE	eSubPhase;
	// バトルログ
	private MC_PvpLog	cPvpLog;

	// ログ表示フラグ
	private bool	bLog;

	/**
	 * 起動
	 */
	private void Start()
	{
		// SETUP makes the first Update build the lists and group labels from the shared PvpMain
		// data held in cPvp.
		ePhase		= E_PHASE.SETUP;
		eSubPhase	= E_SUB_PHASE.WAIT;

		cPvpLog		= new MC_PvpLog();
	}

	/**
	 * 終了
	 */
	private void OnDestroy()
	{

	}

	/**
	 * 更新
	 */
	private void Update()
	{
		switch( ePhase )
		{
		// セットアップ
		case E_PHASE.SETUP:

			// Saved users in PvpMain are reused; otherwise two users are created with player and
			// team IDs 1 and 2.
			listPvpUser	= new List<L_TEMP_PVP_USER>();
			if( 0 < cPvp.listPvpUser.Count ) {
				listPvpUser.AddRange( cPvp.listPvpUser );
			} else {
				// 初期化
				for( int i = 0 ; i < 2 ; i++ ) {
					L_TEMP_PVP_USER	cPvpUser	= new L_TEMP_PVP_USER();
					cPvpUser.PLAYER_ID	= i + 1;
					cPvpUser.TEAM_ID	= i + 1;
					listPvpUser.Add( cPvpUser );
				}

			}

			listPvpDeck	= new List<L_TEMP_PVP_DECK>();
			if( 0 < cPvp.listPvpDeck.Count ) {
				listPvpDeck.AddRange( cPvp.listPvpDeck );
			} else {
				// 初期化
				int	nDeckOrder	= 1;
				int	nDeckOrder2	= 1;
				// The default deck has eighteen cards, nine per player, all with the same stats.
				for( int i = 0 ; i < 18 ; i++ ) {
					L_TEMP_PVP_DECK	cPvpDeck	= new L_TEMP_PVP_DECK();
					// i / 9 is integer division before the float cast, so i 0–8 gives player 1 and
					// i 9–17 gives player 2.
					cPvpDeck.PLAYER_ID	= 1 + (int)Mathf.FloorToInt( (float)(i / 9) );
					// Each player numbers its own cards 1 to 9, so i = 9 becomes player 2's
					// DECK_ORDER 1.
					cPvpDeck.DECK_ORDER	= ( cPvpDeck.PLAYER_ID == 1 ) ? nDeckOrder++ : nDeckOrder2++ ;
					cPvpDeck.COST		= 15;
					cPvpDeck.HP			= 681;
					cPvpDeck.ATT		= 521;
					cPvpDeck.DEF		= 526;
					cPvpDeck.CARD_ID	= 8;
					listPvpDeck.Add( cPvpDeck );
				}
			}

			listGroup	= new List<MC_PvpDeckGroup>();

			// プレイヤー１
			for( var i = 0 ; i < 3 ; i++ ) {
				// Label slots 0–2 show player 1's groups; _getGroupParam reduces the slot modulo 3
				// to pick the group.
				MC_PvpDeckGroup	cGroup	= _getGroupParam( i , listPvpUser[0].PLAYER_ID );
				Text	txt	= transform.Find ( "Edit_You/"+ i +"/Text" ).GetComponent<Text>();
				txt.text	= _toString_GroupParam( cGroup );
			}
			// プレイヤー２
			for( var i = 3 ; i < 6 ; i++ ) {
				// Slots 3–5 show player 2's groups 0–2; slot 4, for example, maps to group 1,
				// which is DECK_ORDER 4–6.
				MC_PvpDeckGroup	cGroup	= _getGroupParam( i , listPvpUser[1].PLAYER_ID );
				Text	txt	= transform.Find ( "Edit_Rival/"+ i +"/Text" ).GetComponent<Text>();
				txt.text	= _toString_GroupParam( cGroup );
			}

			// フェードイン開始
			Singleton<MC_Loading>.getInstance.startFadeIn();
			ePhase	= E_PHASE.ACT_IN;

			break;

		// フェードイン待ち
		case E_PHASE.ACT_IN:
			// Stay in ACT_IN until the fade-in started in SETUP has finished.
			if( Singleton<MC_Loading>.getInstance.isFade() == true ) return;

			ePhase	= E_PHASE.DRAW;

			break;

		// 描画中
		case E_PHASE.DRAW:
			switch( eSubPhase ){
			case E_SUB_PHASE.WAIT:		break;
			//------------------------------------------------
			// ターン
			//------------------------------------------------
			case E_SUB_PHASE.TURN:
				{
					// One turn is simulated per TURN frame and FINISH checks the result on the
					// next, so a battle advances one turn every two frames.
					cPvpLog.updateTurn();
					eSubPhase	= E_SUB_PHASE.FINISH;
				}
				break;
			//------------------------------------------------
			// 終了
			//------------------------------------------------
			case E_SUB_PHASE.FINISH:
				{
					// 終了判定
					if( cPvpLog.isFinish() == true ) {
						Debug.Log( cPvpLog.getTurn() + "ターンで決着。勝者 : " + cPvpLog.getWinner() + "チーム" );
						// The finished log replaces PvpMain's log list and is saved locally before
						// either branch below runs.
						cPvp.listPvpLog.Clear();
						cPvp.listPvpLog.AddRange( cPvpLog.listLog );
						Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PVP_LOG>( cPvp.listPvpLog );

						// ログ表示可能
						if( bLog == true ) {
							Dictionary<string,string>	dicParam	= new Dictionary<string, string>();
							// A winner of team 1 is labelled as the player's team; any other value
							// is labelled as the rival's.
							dicParam.Add( MC_WindowMng.KEY_TITLE , "勝者 : "+ ( (cPvpLog.getWinner())==1 ? "YOU" : "RYBAL" ) + "チーム" );
							List<string>	listLog	= cPvpLog.toString();
							// The log window receives the line count under LOG_NUM and each line
							// under LOG_0, LOG_1 and so on.
							dicParam.Add( "LOG_NUM" , listLog.Count.ToString() );
							for( var i = 0 ; i < listLog.Count ; i++ ) {
								dicParam.Add( "LOG_"+i , listLog[i] );
							}
							Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE ,  "Win_PvpLog" , "Graphics/PvP/Prefab/" ,  dicParam  );
							// Clearing the shared lists and resetting the log return the screen to
							// WAIT, so another simulation can start from the same local edits.
							cPvp.listPvpUser.Clear();
							cPvp.listPvpDeck.Clear();
							cPvpLog.reset();
							eSubPhase	= E_SUB_PHASE.WAIT;		// リセット
						} else {
							// Without the log flag, END starts the fade-out on the next frame.
							eSubPhase	= E_SUB_PHASE.END;		// 強制終了
						}

					} else {
						eSubPhase	= E_SUB_PHASE.TURN;
					}
				}
				break;
			//------------------------------------------------
			// 終了
			//------------------------------------------------
			case E_SUB_PHASE.END:
				{
					// フェードアウト開始
					Singleton<MC_Loading>.getInstance.startFadeOut();
					ePhase	= E_PHASE.ACT_OUT;
				}
				break;
			}

			break;

		// フェードアウト待ち
		case E_PHASE.ACT_OUT:
			// Wait for the fade-out before asking PvpMain to switch pages.
			if( Singleton<MC_Loading>.getInstance.isFade() == true ) return;

			// ページ遷移
			ePhase	= E_PHASE.HIDE;

			break;

		// 隠す
		case E_PHASE.HIDE:
			// HIDE keeps calling changePage every frame until PvpMain destroys this page during
			// its own page update.
			cPvp.changePage( PvpMain.E_PAGE.CARD_BATTLE );
			break;
		}
	}


	///////////////////////////////////////////////
	// 内部関数
	///////////////////////////////////////////////

	/**
	 * パーティデータ取得
	 */
	private	MC_PvpDeckGroup	_getGroupParam( int nIdx , int nPlayerId )
	{
		// 全部の敵カードで取得
		MC_PvpDeckGroup		group	= new MC_PvpDeckGroup();
		// Returns one group's totals, or null when the group ends with no attack.
		group.nId		= nIdx;
		// nIdx 0–5 covers both players' label slots; modulo 3 gives the group within one player.
		int	nGroup	= nIdx % 3;
		for( var i = 0 ; i < listPvpDeck.Count ; i++ ) {
			if( nPlayerId != listPvpDeck[i].PLAYER_ID ) continue;
			// DECK_ORDER is 1-based: order 5 gives n = 4, which is group 1, position 1 within the
			// group.
			int	n	= listPvpDeck[i].DECK_ORDER -1;
			int	n2	= (int)(n/3);
			if( nGroup != n2 ) continue;
			// Cards with zero or negative cost add nothing to the group.
			if( listPvpDeck[i].COST <= 0 ) continue;
			// 攻撃力
			if( n%3 == 0 )
				group.nAtk	= listPvpDeck[i].ATT;
			// HP
			group.nHp	= group.nHpMax	+= listPvpDeck[i].HP;
			// Def
			group.nDef	+= listPvpDeck[i].DEF;
			// コスト
			group.nCost	+= listPvpDeck[i].COST;
			// ハッシュソース
			group.sHashSrc	+= listPvpDeck[i].CARD_ID;
		}
		// Attack is taken only from the card at position 0 of the group, so if that leaves it at
		// zero or below, the group is reported as missing.
		if( group.nAtk <= 0 ) return null;
		// クリティカル
		char	c	= MC_PvpMaster.calcMd5(group.sHashSrc)[0];
		// The critical rank comes from the first character of the MD5 string of the concatenated
		// card IDs. The cases cover 0–9 and a–f, pairing characters seven apart; for example, '2'
		// and '9' both give rank C.
		switch( c ) {
		case '0':
		case '7':
		case 'e':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.E;	break;
		case '1':
		case '8':
		case 'f':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.D;	break;
		case '2':
		case '9':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.C;	break;
		case '3':
		case 'a':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.B;	break;
		case '4':
		case 'b':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.A;	break;
		case '5':
		case 'c':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.S;	break;
		case '6':
		case 'd':	group.eCri		= MC_PvPDef.E_CRITICAL_RANK.SS;	break;
		}
		return group;
	}


	/**
	 * パーティ文字列
	 */
	private	string	_toString_GroupParam( MC_PvpDeckGroup group )
	{
		// A null group is shown as unregistered text.
		if( group == null ) return "未登録";
		return string.Format( "【Group：{0}】\nCost：{1}\nHP：{2}\nATK：{3}\nDEF：{4}\nCRI：{5}"
			,	group.nId , group.nCost , group.nHp , group.nAtk , group.nDef , group.eCri );
	}


	/**
	 * 編成変更
	 */
	public void onClick_EditWindow( GameObject go , MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		switch( eBtnType ){
		case MC_WindowMng.E_BTN_TYPE.ONE:
			{
				// ウィンドウ取得
				var win		= go.GetComponent<MC_WinPvpGroupEdit>();
				// GroupId is the label slot 0–5; dividing by 3 picks the user, 0 for player 1 and
				// 1 for player 2.
				int	nIdx	= win.dicGroupParam[ "GroupId" ];
				int	nPlayerIdx	= (int)(nIdx/3);
				int	nGroup	= nIdx % 3;

				// パラメータ更新
				for( var i = 0 ; i < 3 ; i++ ) {
					for( var j = 0 ; j < listPvpDeck.Count ; j++ ) {
						// For each of the window's three slots, the local card of that player
						// whose DECK_ORDER matches DeckOrder_i receives the edited values.
						if( listPvpUser[ nPlayerIdx ].PLAYER_ID != listPvpDeck[j].PLAYER_ID ) continue;
						if( listPvpDeck[j].DECK_ORDER != win.dicGroupParam[ "DeckOrder_"+i ] ) continue;
						listPvpDeck[j].COST		= win.dicGroupParam[ "Cost_"+i ];
						listPvpDeck[j].HP		= win.dicGroupParam[ "Hp_"+i ];
						listPvpDeck[j].ATT		= win.dicGroupParam[ "Atk_"+i ];
						listPvpDeck[j].DEF		= win.dicGroupParam[ "Def_"+i ];
						listPvpDeck[j].CARD_ID	= win.dicGroupParam[ "CardId_"+i ];
					}
				}

				// パーティ取得
				MC_PvpDeckGroup	cGroup	= _getGroupParam( win.dicGroupParam[ "GroupId" ] , listPvpUser[ nPlayerIdx ].PLAYER_ID );
				Text	txt;
				// Slots below 3 live under Edit_You and the rest under Edit_Rival, matching the
				// layout filled in SETUP.
				if( ( win.dicGroupParam[ "GroupId" ] / 3 ) == 0 )
					txt	= transform.Find ( "Edit_You/"+ win.dicGroupParam[ "GroupId" ] +"/Text" ).GetComponent<Text>();
				else
					txt	= transform.Find ( "Edit_Rival/"+ win.dicGroupParam[ "GroupId" ] +"/Text" ).GetComponent<Text>();

				txt.text	= _toString_GroupParam( cGroup );

			}
			break;
		}
		// Any button closes the window. Edits reach the shared lists only when a simulation is
		// started.
		Singleton<MC_WindowMng>.getInstance.closeWindow( 0 );
	}


	/**
	 * 編集ボタン
	 */
	public void onClick_Edit( GameObject go )
	{
		// 送るデータ
		Dictionary<string,string>	dicGroupParam	= new Dictionary<string, string>();
		// The pressed object's name must be a slot number 0–5; it becomes the window title and is
		// parsed below.
		dicGroupParam.Add( MC_WindowMng.KEY_TITLE , go.name );
		// 編成データ
		int	nPlayerParamIdx	= (int)(int.Parse( go.name ) / 3);		// プレイヤーパラメータインデックス
		int	nGroup			= int.Parse( go.name ) % 3;				// パーティ番号
		// Count tells the window to expect three card slots.
		dicGroupParam.Add( "Count" , "3" );

		// A name of "4" gives player index 1 and group 1, so player 2's cards with DECK_ORDER 4, 5
		// and 6 fill slots 0, 1 and 2. Two cards of one player with the same DECK_ORDER would make
		// Dictionary.Add throw.
		for(int i = 0 ; i < listPvpDeck.Count ; i++ )
		{
			// プレイヤー番号が合うまで
			if( listPvpUser[ nPlayerParamIdx ].PLAYER_ID != listPvpDeck[i].PLAYER_ID ) continue;
			// パーティ番号取得
			int	dbg		= listPvpDeck[ i ].DECK_ORDER -1;
			int	nMod3	= (int)(dbg / 3);
			// パーティ番号
			if( nGroup != nMod3 ) continue;
			// デッキ順番
			int	nModDeck	= dbg % 3;
			dicGroupParam.Add( "DeckOrder_"+nModDeck	, listPvpDeck[ i ].DECK_ORDER.ToString() );
			dicGroupParam.Add( "Cost_"+nModDeck			, listPvpDeck[ i ].COST.ToString() );
			dicGroupParam.Add( "Hp_"+nModDeck			, listPvpDeck[ i ].HP.ToString() );
			dicGroupParam.Add( "Atk_"+nModDeck			, listPvpDeck[ i ].ATT.ToString() );
			dicGroupParam.Add( "Def_"+nModDeck			, listPvpDeck[ i ].DEF.ToString() );
			dicGroupParam.Add( "CardId_"+nModDeck		, listPvpDeck[ i ].CARD_ID.ToString() );
		}

		// 編成ウィンドウオープン
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE ,  "Win_PvpGroupEdit" , "Graphics/PvP/Prefab/" ,  dicGroupParam  ,
														  new MC_WindowMng.OnButtonClick( onClick_EditWindow )  	, new MC_WindowMng.OnButtonClick( onClick_EditWindow ) 	);
	}

	/**
	 * 戻るボタン
	 */
	public void onClick_Back()
	{
		// PvpMain starts the fade-out and changes to the home scene once the fade completes.
		cPvp.setNextScene( MC_GameMain.E_SCENE.HOME );
	}

	/**
	 * ログボタン
	 */
	public void onClick_Log()
	{
		// 待機中のみ更新
		if( eSubPhase != E_SUB_PHASE.WAIT ) return;

		// バトルセットアップ
		cPvp.listPvpUser.Clear();
		// The edited lists are copied into PvpMain so the log setup and any later page read the
		// same data.
		cPvp.listPvpUser.AddRange( listPvpUser );
		cPvp.listPvpDeck.Clear();
		cPvp.listPvpDeck.AddRange( listPvpDeck );
		cPvpLog.setup( cPvp.listPvpDeck , cPvp.listPvpUser );
		// ターン開始
		eSubPhase	= E_SUB_PHASE.TURN;
		// ログOK
		bLog	= true;
	}

	/**
	 * バトルボタン
	 */
	public void onClick_Start()
	{
		// 待機中のみ更新
		if( eSubPhase != E_SUB_PHASE.WAIT ) return;

		// バトルセットアップ
		cPvp.listPvpUser.Clear();
		// This is the same setup as the log button, but with the log flag off the finished battle
		// leads to the card battle page.
		cPvp.listPvpUser.AddRange( listPvpUser );
		cPvp.listPvpDeck.Clear();
		cPvp.listPvpDeck.AddRange( listPvpDeck );
		cPvpLog.setup( cPvp.listPvpDeck , cPvp.listPvpUser );
		// ターン開始
		eSubPhase	= E_SUB_PHASE.TURN;
		// ログ非表示
		bLog	= false;
	}
}
