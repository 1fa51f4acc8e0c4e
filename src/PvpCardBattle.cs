/*
 * Plays back a stored PvP card battle log as an animated scene, then hands control to the result
 * page. Update runs one handler per phase: SETUP builds the decks and helpers, WAIT fills the
 * loading bar until asset downloads finish, ACT_IN waits for the fade and starts the BGM, and DRAW
 * steps through the log one entry at a time. ACT_OUT sends the clear request when needed, and HIDE
 * saves the status and changes page. nLogCount is shared by the draw loop and the log readers, and
 * the speed button rewrites the public timing fields during playback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using static MC_PvPDef;

/**
 * PVPカード戦闘シーン
 * 
 */
public class PvpCardBattle : PvpPageBase {

	/** プレイヤー */
	MC_PvpPlayer	cPlayer;

	/** プレイヤーIDリスト */
	List<int>		listPlayerId;
	/** チームIDリスト */
	List<int>		listTeamId;

	/** ログカウント */
	int		nLogCount;
	/** ログ最大数 */
	int		nLogMax;
	/** ログ種類 */
	int		nLogType;
	/** ログIndex */
	int[]	nLogInfo;

	/** ボタン */
	GameObject			goButton;
	/** スピードボタン */
	GameObject			goSpdButton;

	/**  描画用サブフェイズ */
	private enum E_SUB_PHASE_DRAW {
		TELOP_START = 0,
		LOG_LOAD,
		LOG_PLAY,
		LOG_END,
	}
	/** 描画用のサブフェイズ */
	private E_SUB_PHASE_DRAW 	eSubPhaseDraw;

	/** テロップ */
	public MC_PvpTelop		cTelop;
	/** エフェクト */
	public MC_PvpEffect		cEffect;
	/** フライングメッセージ */
	public MC_PvpFryMess	cFryMess;

	/** スキップ */
	bool	bSkip;

	/** 倍率間隔 */
	public float	fTimeRatioMax;

	/** テキスト演出 */
	public float	fTimeDrawText;

	/** 揺れのタイマー */
	public float	fTimeShake;

	/** エフェクト移動 */
	public float	fTimeEffectMove;

	/** ダメージ揺れ */
	public float	fTimeDamageShake;

	/**
	 * 初期化.
	 */
	void Start()
	{
		// Both lists must exist before SETUP runs, because _updateSetup appends to them and
		// searches listTeamId.
		listPlayerId = new List<int> ();
		listTeamId = new List<int> ();

		// プレイヤー
		cPlayer = new MC_PvpPlayer();
		// The player and effect helpers receive this page, which carries the public timing fields
		// that the speed button changes.
		cPlayer.init(this);

		// エフェクト
		cFryMess = new MC_PvpFryMess();
		cEffect = new MC_PvpEffect( this );

		// テロップ
		cTelop = new MC_PvpTelop();

		// ボタン
		goButton = transform.Find("NextButton").gameObject;
		goSpdButton = transform.Find("SpeedButton").gameObject;

		// ロード
		Singleton<MC_Loading>.getInstance.reset();
		Singleton<MC_Loading>.getInstance.drawProgressBar();

		// フェイズ移行
		ePhase = E_PHASE.SETUP;
	}
	/**
	 * ページ削除
	 */
	void OnDestroy()
	{
	}
	/**
	 * 更新.
	 */
	void Update()
	{
		// Each handler sets the next phase itself, so the order SETUP, WAIT, ACT_IN, DRAW,
		// ACT_OUT, HIDE comes from the handlers, not from this switch; NONE matches no case and
		// freezes the page.
		switch( ePhase ) {
		case E_PHASE.SETUP:
			_updateSetup();
			break;

		case E_PHASE.WAIT:
			_updateWait();
			break;

		case E_PHASE.ACT_IN:
			_updateActIn ();
			break;

		case E_PHASE.DRAW:
			_updateDraw();
			break;

		case E_PHASE.ACT_OUT:
			_updateActOut();
			break;

		case E_PHASE.HIDE:
			_updateHide();
			break;
		}
	}
	/**
	 * セットアップ.
	 */
	void _updateSetup()
	{
		// ログカウント
		nLogCount = 0;

		bSkip = false;

		eSubPhaseDraw = E_SUB_PHASE_DRAW.TELOP_START;

		fTimeRatioMax = 1.0f;

		fTimeDrawText = 0.5f;

		fTimeShake = 0.3f;

		fTimeEffectMove = 0.3f;

		fTimeDamageShake = 0.5f;

		// BGを設定
		cPvp.goCanvasBg.transform.Find("Bg").GetComponent<Image>().sprite=Singleton<GX_Sprite>.getInstance.getSprite("live_background");

		// デッキをセットアップ
		for(int ii=0;ii < cPvp.listPvpUser.Count;ii++){
			// One id is added per user, so listPlayerId[ii] lines up with listPvpUser[ii], and the
			// next line can use it at once.
			listPlayerId.Add( cPlayer.setupDeck(cPvp.listPvpUser[ii],cPvp.listPvpDeck) );

			cPlayer.createDeckArea( listPlayerId[ii], gameObject );

			// Collects each TEAM_ID only once, in first-seen order; for users on teams 1, 2, 1 the
			// list becomes [1, 2].
			bool bunSet = true;
			foreach(int nTempId in listTeamId){
				if(nTempId == cPvp.listPvpUser[ii].TEAM_ID){
					bunSet = false;
					break;
				}
			}
			if(bunSet == true){listTeamId.Add(cPvp.listPvpUser[ii].TEAM_ID);}

		}

		// エフェクトをセットアップ
		cEffect.setup( gameObject );

		// フライングメッセージをセットアップ
		cFryMess.setup( gameObject );

		// テロップをセットアップ
		cTelop.setup( gameObject );
		// テロップをよみこみ
		cTelop.loadAll();
		// テロップ位置設定
		cTelop.setParent();

		// ボタン非表示
		goButton.SetActive(false);
		// SPボタン
		goSpdButton.GetComponent<Image>().sprite=Singleton<GX_Sprite>.getInstance.getSprite("speed_button");

		ePhase = E_PHASE.WAIT;
	}
	/**
	 * 待機.
	 */
	void _updateWait()
	{
		// The bar counts up to six connections of 100 progress units each; with 4 connections left
		// and progress 50, (2*100+50)/600*100 gives 41.
		Singleton<MC_Loading>.getInstance.setBarCount(
			(int)(((6 - Singleton<MC_ApiAssetMng>.getInstance.getConnectCount()) * 100 + Singleton<MC_ApiAssetMng>.getInstance.getProgressValue()) / 600f * 100f)
		);

		// The phase stays in WAIT and the bar keeps updating until asset connections finish.
		if( Singleton<MC_ApiAssetMng>.getInstance.isConnect() ) {
			return;
		}

		Singleton<MC_Loading>.getInstance.setBarCount(100);
		Singleton<MC_Loading>.getInstance.startFadeIn();

		ePhase = E_PHASE.ACT_IN;
	}
	/**
	 * 入場.
	 */
	void _updateActIn()
	{
		// フェード待ち
		if( Singleton<MC_Loading>.getInstance.isFade() ) {
			return;
		}

		ePhase = E_PHASE.DRAW;

		//　保存したBGMの情報から再生
		string bgmFile = PlayerPrefs.GetString("BGM_FILE", "MyRoom_DefaultBGM");
		// Falls back to bgm_001 when no path is saved, and also when the default file name was
		// stored as the path.
		string bgmPath = PlayerPrefs.GetString("BGM_PATH", "bgm_001");
		if (bgmPath == "MyRoom_DefaultBGM") {
			bgmPath = "bgm_001";
		}
		Singleton<MC_Sound>.getInstance.loadPlayBGM (bgmFile, bgmPath, 0.2f);
	}
	/**
	 * 描画.
	 */
	void _updateDraw()
	{
		switch( eSubPhaseDraw ) {
		case E_SUB_PHASE_DRAW.TELOP_START:
			cTelop.play( MC_PvpTelop.E_TELOP.START );
			//初めのログ読み込み
			eSubPhaseDraw = E_SUB_PHASE_DRAW.LOG_LOAD;
			break;

		// The first log is read only after the start telop has finished animating.
		case E_SUB_PHASE_DRAW.LOG_LOAD:
			if( cTelop.isAnimComplete() == false ) {
				break;
			}
			// _getNextLogType must run first: it moves nLogCount past skipped entries, and
			// _getLogInfo then parses the entry at that same index.
			nLogType = _getNextLogType();
			nLogInfo = _getLogInfo();

			// ログに応じて、リストにアニメーションを追加
			switch( (MC_PvPDef.E_LOG)nLogType ) {
			case MC_PvPDef.E_LOG.GROUP_ATK:
			case MC_PvPDef.E_LOG.GROUP_ATK_CRI:
				cPlayer.setupPlaylog( nLogType, nLogInfo);
				break;
			}

			// Moves past the entry just consumed, so the next LOG_LOAD starts after it.
			nLogCount ++;

			eSubPhaseDraw = E_SUB_PHASE_DRAW.LOG_PLAY;
			break;

		case E_SUB_PHASE_DRAW.LOG_PLAY:
			// 各々のアニメーションを描画
			switch( (MC_PvPDef.E_LOG)nLogType ) {
			case MC_PvPDef.E_LOG.GROUP_ATK:
			case MC_PvPDef.E_LOG.GROUP_ATK_CRI:
				cPlayer.playLog();
				break;
			case MC_PvPDef.E_LOG.TURN_NUM:
				// スルー
				break;
			}

			// アニメーション中なら
			if( !cPlayer.isWait() ) {
				break;
			}

			// 終了判定
			switch( (MC_PvPDef.E_LOG)nLogType ) {
			case MC_PvPDef.E_LOG.WINNER:
			case MC_PvPDef.E_LOG.DRAW:
				// The raw type is compared with 7 to pick DRAW; otherwise a first data value of 1
				// means WIN and any other value means LOSE.
				if(nLogType == 7){
					cPvp.eIssie = MC_PvPDef.E_ISSUE_STATE.DRAW;
				}else if(nLogInfo[0] == 1){
					cPvp.eIssie = MC_PvPDef.E_ISSUE_STATE.WIN;
				}else{
					cPvp.eIssie = MC_PvPDef.E_ISSUE_STATE.LOSE;
				}
				cTelop.play( MC_PvpTelop.E_TELOP.FINISH );
				// 終了ボイス
				Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_pvp_finish");
				// ボタン表示
				goButton.SetActive(true);

				eSubPhaseDraw = E_SUB_PHASE_DRAW.LOG_END;
				break;

			// Any entry other than WINNER or DRAW loops back to read the next log.
			default:
				// 次に

				eSubPhaseDraw = E_SUB_PHASE_DRAW.LOG_LOAD;
				break;
			}
			break;

		// Nothing more happens here; the NextButton handler in onClick moves the page to ACT_OUT.
		case E_SUB_PHASE_DRAW.LOG_END:
			// タップしたらフェードアウト	
			break;
		}

		// フライングメッセージ
		cFryMess.update();

		// エフェクト
		cEffect.update();

		// テロップ
		cTelop.update();
	}
	/**
	 * 退場.
	 */
	void _updateActOut()
	{
		// フェード待ち
		if( Singleton<MC_Loading>.getInstance.isFade() || Singleton<MC_WindowMng>.getInstance.isDrawWindow() ) {
			return;
		}

		// プレイ中の場合は報酬受け取り
		if( Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_EDIT == (int)MC_PvPDef.E_IS_EDIT.NOT_EDIT ) {
			List<L_TEMP_PVP_STATUS> pTempCatpList = null;
			pTempCatpList = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_STATUS>(null, MC_LocalData.E_CONDITION.AND);
			// Uses the first stored temporary PvP status row for the deck and player ids.
			L_TEMP_PVP_STATUS	pStat = pTempCatpList[0];

			ClearPvpAPI cReqClearPvp = new ClearPvpAPI( pStat.DECK_ID, pStat.PLAYER_ID, cPvp.listPvpLog, cPvp.listPvpDeck, cPvp.listPvpUser, pStat, _onClearPvpAPI );
			Singleton<MC_ApiMng>.getInstance.createApi("ClearPvpAPI", cReqClearPvp);
			Singleton<MC_ApiMng>.getInstance.request("ClearPvpAPI");		
		}

		ePhase = E_PHASE.HIDE;
	}
	/**
	 * 退場.
	 */
	void _updateHide()
	{
		// Waits for the clear request to finish before the status is saved and the result page
		// opens.
		if(Singleton<MC_ApiMng>.getInstance.isConnect()){return;}

		Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_PLAYING = (int)E_IS_PLAYING.DISP_END;
		Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus);
		cPvp.changePage( PvpMain.E_PAGE.RESULT );
	}
	/**
	 * 次のログ種類.
	 */
	int _getNextLogType()
	{
		int nLogType = 0;

		for (;;) {
			// Skips GROUP_ACT entries by advancing nLogCount and returns the first log type that
			// is not GROUP_ACT.
			nLogType = cPvp.listPvpLog [nLogCount].LOG_TYPE;

			// 不要を飛ばす
			if( (MC_PvPDef.E_LOG)nLogType != MC_PvPDef.E_LOG.GROUP_ACT ) {
				break;
			}
			nLogCount ++;
		}

		return nLogType;
	}
	/**
	 * ログ情報.
	 */
	int[] _getLogInfo()
	{
		int[]	nLogInfo;
		// Splits the comma-separated data and parses each piece as an int; "3,10" becomes [3, 10].
		string[] strInfo = cPvp.listPvpLog [nLogCount].LOG_DATA.Split (',');
		nLogInfo = new int[strInfo.Length];

		for (int ii = 0; ii < strInfo.Length; ii++) {
			nLogInfo [ii] = int.Parse (strInfo [ii]);
		}

		return nLogInfo;
	}

	private void _onClearPvpAPI(bool bConnect){
		// A failed connection does nothing here.
		if(bConnect == false){return;}

		if(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING == (int)E_IS_HOLDING.HOLDING){
			//成功
		}else{
			// ダイアログを表示して、プロフィール画面に移動
			Dictionary<string,string> pParam = new Dictionary<string, string>();
			// 表示内容
			pParam.Add( MC_WindowMng.KEY_TITLE, string.Empty);
			pParam.Add( MC_WindowMng.KEY_MESSAGE, Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.ERR_MESSAGE);
			pParam.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK") );
			// 確認ダイアログを追加
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Pvp_NotHolding", pParam, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, onWindowClick );
			// Setting NONE stops Update from running any phase handler, so once set, _updateHide
			// no longer opens the result page and the dialog button decides the next scene.
			ePhase = E_PHASE.NONE;
		}
	}
	/**
	 * ウィンドウイベント取得.
	 */
	public	void	onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType ) {
		// Dialogs are routed by the name of the window object.
		switch( go.name ) {
		case "Win_Pvp_NotHolding":
			// ダイアログを閉じる
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);

			// Marks the battle as shown and saves it before going home, as _updateHide does on the
			// normal path.
			Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_PLAYING = (int)E_IS_PLAYING.DISP_END;
			Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus);

			cPvp.setNextScene( MC_GameMain.E_SCENE.HOME );
			break;
		}
	}
	/**
	 * イベント取得.
	 */
	public	void	onClick( GameObject go ) {
		switch( go.name ) {
		case "SpeedButton":
			// スキップ設定
			bSkip = !bSkip;

			if(bSkip){
				// スキップ
				fTimeRatioMax = 0.2f;
				fTimeDrawText = 0.2f;
				fTimeShake = 0.2f;
				fTimeEffectMove = 0.2f;
				fTimeDamageShake = 0.1f;
				// ボタン
				goSpdButton.GetComponent<Image>().sprite=Singleton<GX_Sprite>.getInstance.getSprite("speed2_button_on");
			}else{
				// ノーマル
				fTimeRatioMax = 1.0f;
				fTimeDrawText = 0.5f;
				fTimeShake = 0.3f;
				fTimeEffectMove = 0.3f;
				fTimeDamageShake = 0.5f;
				// ボタン
				goSpdButton.GetComponent<Image>().sprite=Singleton<GX_Sprite>.getInstance.getSprite("speed_button");
			}
			break;
		case "NextButton":
			// アニメ終了後
			if(cTelop.isAnimComplete() == false){return;}

			// フェードアウト
			Singleton<MC_Loading>.getInstance.startFadeOut();

			ePhase = E_PHASE.ACT_OUT;
			break;
		}
	}
}
