/*
 * Drives the PvP scene: it loads saved PvP data, fetches asset bundles and sprites, then shows one
 * page prefab at a time until another scene is requested. Update dispatches on ePhase. SETUP steps
 * through its own sub-phases and loads the first page before passing through CONFIGURE to
 * PAGE_DRAW. Pages run their own logic and call changePage or setNextScene. changePage marks the
 * current page for deletion, so _updatePage destroys it and instantiates eNextPage on the
 * following frame. The public lists are shared with the pages, which read and replace them.
 */
using UnityEngine;
using System.Collections.Generic;


public class PvpMain : SceneBase
{
	/** ページ */
	public enum E_PAGE
	{
		/// <summary>
		/// DEBUG_EDIT, CARD_BATTLE and RESULT index PAGE_NAME by their values 1–3, and NONE maps to
		/// the empty name.
		/// </summary>
		NONE	= 0,	// 未登録

		DEBUG_EDIT,		// デバグ編成
		CARD_BATTLE,	// カードバトル
		RESULT,			// 結果

		MAX,			// 最大
	}

	/** フェーズ */
	private enum E_PHASE
	{
		SETUP	= 0,		// セットアップ
		CONFIGURE,			// 設定確認
		FADE_IN,			// フェードイン
		PAGE_DRAW,			// ページ表示中
		FADE_OUT,			// フェードアウト

		MAX,				// 最大
	}
	/** フェーズ */
	private E_PHASE	ePhase;
	// 次のシーン
	private MC_GameMain.E_SCENE	eNextScene;
	
	// セットアップ内部フェーズ
	private enum E_SUB_PHASE_SETUP
	{
		/// <summary>
		/// These steps run in order. RESOURCE can repeat over several frames while bundle requests
		/// are still connecting.
		/// </summary>
		LOCAL_DATA	= 0,	// ローカルデータの取得
		ASSET_BUNDLE,		// アセットバンドル取得
		RESOURCE,			// リソースを作成する
		DECK_AREA,			// デッキエリア取得
		COMPLETE,			// 完了
	}
	// セットアップフェーズ
	private E_SUB_PHASE_SETUP	eSubPhaseSetup;

	// キャンバス背景
	public GameObject	goCanvasBg;

	// ページ
	private E_PAGE	ePage;
	// 次のページ
	private E_PAGE	eNextPage;
	// ページ内部フェーズ
	private enum E_SUB_PHASE_PAGE
	{
		/// <summary>
		/// LOAD instantiates eNextPage and DRAW_WAIT waits for the instance. DRAW idles while the
		/// page runs itself, and DELETE destroys the page and returns to LOAD.
		/// </summary>
		LOAD		= 0,	// ロード
		DRAW_WAIT,			// 描画待ち
		DRAW,				// 描画中
		DELETE,				// 削除
	}
	// ページ内部フェーズ
	private E_SUB_PHASE_PAGE	eSubPhasePage;
	// ページプレハブパス
	private string	PAGE_PREFAB_PATH	= "Graphics/Pvp/Prefab/";
	// ページ名
	private string[]	PAGE_NAME	= { string.Empty
									,	"PvpDebugEdit"
									,	"PvpCardBattle"
									,	"PvpResult"
									};

	// ゲーム表示インスタンス
	private GameObject	goPage;
	
	// ユーザーデータ
	public MC_PvpPlayer	cPlayer;
	// プレイヤーIDリスト
	public List<int>	listPlayerId;
	// チームIDリスト
	public List<int>	listTeamId;
	// ローカルデータ
	public List<L_TEMP_PVP_DECK>	listPvpDeck;
	public List<L_TEMP_PVP_USER>	listPvpUser;
	// ログ;
	public List<L_TEMP_PVP_LOG>	listPvpLog;
	// 下画面表示判定
	public MC_PvPDef.E_ISSUE_STATE	eIssie;

	/**
	 * インスタンス時
	 */
	private void Awake()
	{
		// データセットアップ
		setup();

		ePhase			= E_PHASE.SETUP;
		eNextScene		= MC_GameMain.E_SCENE.HOME;

		eSubPhasePage	= E_SUB_PHASE_PAGE.LOAD;

		// ユーザーデータ
		cPlayer		= new MC_PvpPlayer();
		listPlayerId	= new List<int>();
		listTeamId		= new List<int>();
	}

	/**
	 * 起動
	 */
	private void Start()
	{
		// キャンバス背景取得
		goCanvasBg			= GameObject.Find( "BG_Canvas" );
		// The background canvas is drawn by Back_Camera at plane distance 14 with sorting order 0.
		goCanvasBg.GetComponent<Canvas>().renderMode			= RenderMode.ScreenSpaceCamera;
		goCanvasBg.GetComponent<Canvas>().worldCamera			= GameObject.Find( "Back_Camera" ).GetComponent<Camera>();
		goCanvasBg.GetComponent<Canvas>().planeDistance			= 14;
		goCanvasBg.GetComponent<Canvas>().sortingOrder			= 0;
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
		// One phase handler runs per frame; phases change inside the handlers or through
		// setNextScene.
		switch( ePhase ){
		// セットアップ
		case E_PHASE.SETUP:
			_updateSetup();
			break;
		// 設定確認
		case E_PHASE.CONFIGURE:
			_updateConfigure();
			break;

		// フェードイン待ち
		case E_PHASE.FADE_IN:
			_updateFadeIn();
			break;

		// ページ表示中
		case E_PHASE.PAGE_DRAW:
			_updatePageDraw();
			break;

		// フェードアウト待ち
		case E_PHASE.FADE_OUT:
			_updateFadeOut();
			break;
		}
	}

	/** segment:「セットアップ処理」 */
	private void _updateSetup()
	{
		// eSubPhaseSetup is never assigned before this point, so it starts at LOCAL_DATA, the
		// enum's zero value.
		switch( eSubPhaseSetup ) {
		// ローカルデータの取得
		case E_SUB_PHASE_SETUP.LOCAL_DATA:
			{
				// Decks, users and logs saved earlier become the shared lists that pages read and
				// overwrite.
				listPvpDeck		= Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_DECK>();
				listPvpUser		= Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_USER>();

				// バトル
				listPvpLog		= Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_LOG>();

				// Only the first saved status record is read, so at least one must exist; its
				// IS_EDIT chooses the first page in COMPLETE.
				Singleton<MC_GameData>.getInstance.cL_TempPvpStatus	= Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_STATUS>()[0];

				// 次へ
				eSubPhaseSetup		= E_SUB_PHASE_SETUP.ASSET_BUNDLE;
			}

			break;

		// アセットバンドル
		case E_SUB_PHASE_SETUP.ASSET_BUNDLE:
			{
				M_ASSET_BUNDLE_LIST_2	asset;
				GetAssetBundleAPI		api;

				// battle_effect_001
				asset	= Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[ "battle_effect_001" ];
				api		= new GetAssetBundleAPI( asset , _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME ,api );
				Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME );

				// uiparts
				asset	= Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[ "uiparts" ];
				api		= new GetAssetBundleAPI( asset , _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME ,api );
				Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME );

				// pvp
				asset	= Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[ "pvp" ];
				api		= new GetAssetBundleAPI( asset , _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME ,api );
				Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME );

				// リーダーカード
				for( int i = 0 ; i < listPvpDeck.Count ; i++ ) {
					// Leader cards, those with IS_LEADER not 0, whose CARD_ID is a known card also
					// get their small bundle; an ASSET_PATH of "Abc" looks up "abc_s".
					if( listPvpDeck[i].IS_LEADER == 0 ) continue;
					if( Singleton<MC_GameData>.getInstance.dicM_Card.ContainsKey( listPvpDeck[i].CARD_ID.ToString() ) == false ) continue;
					M_CARD	card	= Singleton<MC_GameData>.getInstance.dicM_Card[ listPvpDeck[i].CARD_ID.ToString() ];
					if( card == null ) continue;
					asset	= Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[ ( card.ASSET_PATH + "_s" ).ToLower() ];
					// すでに登録済みなら飛ばす
					if( Singleton<MC_ApiAssetMng>.getInstance.isContainsKey( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME ) == true ) continue;
					// Leaders sharing a bundle produce one request, because a key that is already
					// registered is skipped above.
					api	= new GetAssetBundleAPI( asset , _onGetAssetBundleAPI );
					Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME ,api );
					Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME );
				}

				// RESOURCE starts on the next frame, after every request has been issued.
				eSubPhaseSetup	= E_SUB_PHASE_SETUP.RESOURCE;
			}
			break;

		// リソースを作成する
		case E_SUB_PHASE_SETUP.RESOURCE:
			{
				// アセットバンドル取得待ち
				if( Singleton<MC_ApiAssetMng>.getInstance.isConnect() == true ) return;

				// スプライト
				Singleton<GX_Sprite>.getInstance.add( "MC_SP_PvpTopUI"					, Singleton<AssetBundleMng>.getInstance.getAssetBundle( "uiparts" ).LoadAssetWithSubAssets<Sprite>( string.Format( "{0}.png" , "MC_SP_PvpTopUI" ) )					, GX_Sprite.E_LOAD_TYPE.GAME );
				// This runs only once no bundle request is still connecting. Each sprite set is
				// loaded with its sub-sprites as "<name>.png" from the uiparts or pvp bundle and
				// registered under its name.
				Singleton<GX_Sprite>.getInstance.add( "MC_SP_PvpBackground"				, Singleton<AssetBundleMng>.getInstance.getAssetBundle( "uiparts" ).LoadAssetWithSubAssets<Sprite>( string.Format( "{0}.png" , "MC_SP_PvpBackground" ) )				, GX_Sprite.E_LOAD_TYPE.GAME );
				Singleton<GX_Sprite>.getInstance.add( "live_background"					, Singleton<AssetBundleMng>.getInstance.getAssetBundle( "pvp" ).LoadAssetWithSubAssets<Sprite>( string.Format( "{0}.png" , "live_background" ) )					, GX_Sprite.E_LOAD_TYPE.GAME );
				Singleton<GX_Sprite>.getInstance.add( "speed_button"					, Singleton<AssetBundleMng>.getInstance.getAssetBundle( "pvp" ).LoadAssetWithSubAssets<Sprite>( string.Format( "{0}.png" , "speed_button" ) )					, GX_Sprite.E_LOAD_TYPE.GAME );
				Singleton<GX_Sprite>.getInstance.add( "speed2_button_on"				, Singleton<AssetBundleMng>.getInstance.getAssetBundle( "pvp" ).LoadAssetWithSubAssets<Sprite>( string.Format( "{0}.png" , "speed2_button_on" ) )				, GX_Sprite.E_LOAD_TYPE.GAME );
				eSubPhaseSetup	= E_SUB_PHASE_SETUP.COMPLETE;
			}
			break;

		// 完了
		case E_SUB_PHASE_SETUP.COMPLETE:
			{
				// デバグエディタを見るかどうか
				if( Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_EDIT == 1 ) {
					// An IS_EDIT of 1 opens the debug editor; any other value goes straight to the
					// card battle.
					eNextPage		= E_PAGE.DEBUG_EDIT;
				} else {
					eNextPage		= E_PAGE.CARD_BATTLE;
				}
				// ページを読み込む
				_loadPage( eNextPage );
				// The page is already instantiated here, so _updatePage skips LOAD and finds
				// goPage set when it checks DRAW_WAIT.
				eSubPhasePage	= E_SUB_PHASE_PAGE.DRAW_WAIT;

				// 確認スルー
				ePhase			= E_PHASE.CONFIGURE;
			}
			break;
		}
	}

	/** segment:「設定確認処理」 */
	private void _updateConfigure()
	{
		// 画面描画へ
		ePhase	= E_PHASE.PAGE_DRAW;
	}

	/** segment:「フェードイン待ち処理」 */
	private void _updateFadeIn()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() == true ) return;

		// 画面表示へ
		ePhase	= E_PHASE.PAGE_DRAW;
	}

	/** segment:「画面描画処理」 */
	private void _updatePageDraw()
	{
		_updatePage();
	}

	/** segment:「フェードアウト待ち処理」 */
	private void _updateFadeOut()
	{
		// Update stays here until the fade-out ends, then asks MC_GameMain to change to
		// eNextScene.
		if( Singleton<MC_Loading>.getInstance.isFade() == true ) return;

		// 次のシーンへ
		Singleton<MC_GameMain>.getInstance.changeScene( eNextScene );
	}

	///////////////////////////////////////////////
	// 内部関数
	///////////////////////////////////////////////
	/**
	 * ページ更新
	 */
	private void _updatePage()
	{
		switch( eSubPhasePage ) {
		//-----------------------------------------------
		// 開始
		//-----------------------------------------------
		case E_SUB_PHASE_PAGE.LOAD:
			{
				// 次のページを読み込む
				_loadPage( eNextPage );

				// 読み込み完了待ちへ
				eSubPhasePage	= E_SUB_PHASE_PAGE.DRAW_WAIT;
			}
			break;
		//-----------------------------------------------
		// 描画待ち
		//-----------------------------------------------
		case E_SUB_PHASE_PAGE.DRAW_WAIT:
			{
				// まだ読み込み中 or 破棄中
				if( goPage == null ) return;

				// 描画中
				eSubPhasePage	= E_SUB_PHASE_PAGE.DRAW;
			}
			break;

		//-----------------------------------------------
		// 描画中
		//-----------------------------------------------
		case E_SUB_PHASE_PAGE.DRAW:
			{

			}
			break;

		//-----------------------------------------------
		// 削除
		//-----------------------------------------------
		case E_SUB_PHASE_PAGE.DELETE:
			// Destroy takes effect at the end of the frame; the next frame's LOAD replaces goPage
			// with the new page.
			Destroy( goPage );
			// 開始に
			eSubPhasePage	= E_SUB_PHASE_PAGE.LOAD;
			break;
		}
	}

	/**
	 * ページ読込み
	 */
	private void _loadPage( E_PAGE ePage )
	{
		// サブゲームシーンパス取得
		Object goRes = SingletonMono< ResourceMng >.getInstance.load
		(
			PAGE_NAME[ (int)ePage ] ,
			PAGE_PREFAB_PATH + PAGE_NAME[ (int)ePage ]
		);

		// PAGE_NAME[(int)ePage] is both the resource key and the prefab name, so CARD_BATTLE loads
		// "Graphics/Pvp/Prefab/PvpCardBattle". The instance is placed under goLayout with unit
		// scale, zero size delta and zero anchored position.
		goPage = Object.Instantiate( goRes ) as GameObject;
		goPage.transform.SetParent( goLayout.transform );
		goPage.GetComponent<RectTransform>().localScale		= Vector3.one;
		goPage.GetComponent<RectTransform>().sizeDelta		= Vector2.zero;
		goPage.GetComponent<RectTransform>().anchoredPosition	= Vector2.zero;

		// 描画ページ更新
		this.ePage	= ePage;
		// eNextPage stays NONE until a page calls changePage.
		eNextPage	= E_PAGE.NONE;

		// リソースをアンロード
		SingletonMono< ResourceMng >.getInstance.unload( PAGE_NAME[ (int)ePage ] );
	}

	/**
	 * アセットバンドル取得レスポンス
	 */
	private void _onGetAssetBundleAPI( string sKey , AssetBundle assetBundle )
	{
		// The callback only ignores a missing bundle; RESOURCE later reads the loaded bundles by
		// name from AssetBundleMng.
		if( null == assetBundle )	return;
	}

	///////////////////////////////////////////////
	// 外部公開関数
	///////////////////////////////////////////////
	/**
	 * シーン変更
	 */
	public void setNextScene( MC_GameMain.E_SCENE eScene )
	{
		// フェードアウト
		Singleton<MC_Loading>.getInstance.startFadeOut();
		// シーンを変更
		eNextScene	= eScene;
		// フェードアウトWAITに変更
		ePhase		= E_PHASE.FADE_OUT;
	}

	/**
	 * ページ変更
	 */
	public void changePage( E_PAGE ePage )
	{
		// ローカルフェーズを削除に変更
		eSubPhasePage	= E_SUB_PHASE_PAGE.DELETE;
		// 次のページを変更
		eNextPage		= ePage;
	}
}
