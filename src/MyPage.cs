/*
 * Builds the home screen's button bar and routes its taps. Start registers two sprite sets from
 * the "uiparts" asset bundle and skins the buttons and their count icons. It shows or hides the
 * login-bonus and PvP buttons from common settings and server time, then fills the badges. Finally
 * it registers each active MC_DrawStyle object under keyName as a part and hides it. Update drives
 * the PageBase phase machine. onClick acts only when the page is fully drawn and idle, and
 * UpdateCountIcon can be called again to refresh the badges from the stored U_STATUS record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// マイページ
/// </summary>
public class MyPage : PageBase
{
	private void Start()
	{
		// 初期化はここに
		UnityEngine.AssetBundle ab = null;
		UnityEngine.Sprite sprite = null;
		string name = "uiparts";

		// The same bundle is fetched again on the next two lines, but this reference is kept
		// because it also supplies the shared count-icon sprite further down.
		ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle( name );
		// Sets registered here under "MC_SP_Home" and "MC_SP_PvpTopUI" are what every later
		// getSprite call in this class looks up. These registrations must therefore run before any
		// button is skinned or CheckShowPvPButton is called.
		Singleton<GX_Sprite>.getInstance.add( "MC_SP_Home", Singleton<AssetBundleMng>.getInstance.getAssetBundle( name ).LoadAssetWithSubAssets<UnityEngine.Sprite>( "MC_SP_Home" ), GX_Sprite.E_LOAD_TYPE.GAME );
		Singleton<GX_Sprite>.getInstance.add( "MC_SP_PvpTopUI", Singleton<AssetBundleMng>.getInstance.getAssetBundle( name ).LoadAssetWithSubAssets<UnityEngine.Sprite>( string.Format( "{0}.png", "MC_SP_PvpTopUI" ) ), GX_Sprite.E_LOAD_TYPE.GAME );

		// Every button is found by name under this "Layout/Button" child, so renaming a button in
		// the hierarchy breaks both this lookup and the matching case in onClick.
		GameObject goButton = gameObject.transform.Find( "Layout/Button" ).gameObject;

		// ログインボーナス
		if( 
			Singleton<MC_CommonSetting>.getInstance.Get( "PAYMENT_LOGIN_BONUS_ENABLED" ) == "1"
			&& string.IsNullOrEmpty( Singleton<MC_CommonSetting>.getInstance.Get( "PAYMENT_LOGIN_BONUS_BANNER_URL" ) ) == false
			&& Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled == 1
		)
		{
			// All three conditions must hold: the settings flag equals "1", the banner URL setting
			// is non-empty (onClick formats it into the web view URL), and the game master flag is
			// 1. UpdateCountIcon repeats the same test.
			goButton.transform.Find( "PassportBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_mikucollepass.png" );
			goButton.transform.Find( "PassportBtn(DS)" ).gameObject.SetActive( true );
		}
		else
		{
			goButton.transform.Find( "PassportBtn(DS)" ).gameObject.SetActive( false );
		}

		// NEWS
		goButton.transform.Find( "NewsBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_news.png" );

		// プレゼントボックス
		goButton.transform.Find( "PresentBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_present.png" );

		// アイテム交換
		goButton.transform.Find( "ExchangeBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_change.png" );

		// 掲示板
		goButton.transform.Find( "BoardBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_board.png" );

		// アイテム
		goButton.transform.Find( "ItemBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_item.png" );

		// 撮影
		goButton.transform.Find( "shareBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_camera.png" );

		// One number-badge sprite is shared by the four CountIcon images; the board and share
		// buttons have no badge.
		sprite = ab.LoadAsset<Sprite>( string.Format( "{0}.png", "_UI_Icon_Number" ) );
		goButton.transform.Find( "NewsBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).GetComponent<Image>().sprite = sprite;
		goButton.transform.Find( "PresentBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).GetComponent<Image>().sprite = sprite;
		goButton.transform.Find( "ExchangeBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).GetComponent<Image>().sprite = sprite;
		goButton.transform.Find( "ItemBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).GetComponent<Image>().sprite = sprite;

		// PvP
		CheckShowPvPButton(goButton);

		// Runs before UpdateCountIcon, which reads the first U_STATUS record from local data.
		age.UpdateUserStatus();
		// カウントアイコンを表示
		UpdateCountIcon();

		// Objects already inactive, or lacking MC_DrawStyle, are skipped and never registered as
		// parts. Registered ones are deactivated at once, so the page starts with every part
		// hidden.
		MC_Master.actAllGameObject( GameObject.Find( keyName ), ( go ) =>
		{
			if( go.activeInHierarchy == false || go.GetComponent<MC_DrawStyle>() == null )
			{
				return;
			}

			// リストに登録
			addParts( go );

			// 全ウィジェットを消す
			go.SetActive( false );
		}, true );
	}

	private void OnDestroy()
	{
		// 終了化はここに
	}

	/// <summary>
	/// ACT_IN and ACT_OUT hand each frame to the base class animations. HIDE waits for the part
	/// animations and then sets NONE, after which Update does nothing further.
	/// </summary>
	private void Update()
	{
		// 更新処理はここに

		switch( ePhase )
		{
			case E_PHASE.ACT_IN:
				updateActIn();
				break;

			case E_PHASE.DRAW:
				if( ! age.isDialogEnd() )
				{
					if( Singleton<MC_UtageMng>.getInstance.isDraw() == true && 0 < Singleton<MC_GameMaster>.getInstance.nNextUserTalkId )
					{
					}
				}
				break;

			case E_PHASE.ACT_OUT:
				updateActOut();
				break;

			case E_PHASE.HIDE:
				// パーツアニメーションが完了したらこの画面を破棄
				if( isPartsAnimComplete() == true )
				{
					ePhase = E_PHASE.NONE;
				}
				break;
		}
	}

	/// <summary>
	/// Ignores the error flag and always clears nNextUserTalkId back to 0.
	/// </summary>
	public void _onUtage( bool _bError )
	{
		Singleton<MC_GameMaster>.getInstance.nNextUserTalkId = 0;
	}

	/// <summary>
	/// The guards run in order: DRAW phase, page draw finished, dialog ended with part animations
	/// complete, and no window open. Because the click sound plays only after all of them pass,
	/// blocked taps stay silent.
	/// </summary>
	public void onClick( GameObject go )
	{
		// 描画中以外は何もしない
		if( ePhase != E_PHASE.DRAW )
		{
			return;
		}

		// 演出が再生中なら何もしない
		if( ! age.isPageDrawComplete() )
		{
			return;
		}

		if( ! age.isDialogEnd() || isPartsAnimComplete() == false )
		{
			return;
		}

		if( Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true )
		{
			return;
		}

		// 決定音再生
		Singleton<MC_Sound>.getInstance.loadPlaySE( "ClickSound_OK" );

		// Dispatches on the tapped object's name, so the case labels must match the scene names
		// exactly; an unmatched name only plays the sound.
		switch( go.name )
		{
			case "PassportBtn(DS)":
				// sUserId must hold an integer string for int.Parse; the value passed on is the
				// converted display ID.
				string userId = MC_User.ConvertDispUserID( int.Parse( Singleton<MC_Config>.getInstance.sUserId ) );
				string uuid = Singleton<MC_Config>.getInstance.sUuId;
				Dictionary<string, string> cParam = new Dictionary<string, string>();
				// The setting is appended to sWebUrl plus "/" and the result is used as the format
				// string, so its {0} and {1} placeholders receive the display user ID and the
				// uuid.
				string url = string.Format( Singleton<MC_Config>.getInstance.sWebUrl + "/" + Singleton<MC_CommonSetting>.getInstance.Get( "PAYMENT_LOGIN_BONUS_BANNER_URL" ), userId, uuid );
				cParam.Add( "WebViewURL", url );
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", cParam );

				break;

			case "NewsBtn(DS)":
				// お知らせ
				Dictionary<string, string> param = new Dictionary<string, string>();

				// Here the roles are reversed: the AnnounceURL setting is the format string and
				// sWebUrl plus "/" fills its {0}.
				string announceUrl = string.Format( Singleton<MC_CommonSetting>.getInstance.Get( "AnnounceURL" ), Singleton<MC_Config>.getInstance.sWebUrl + "/" );
				param.Add( "WebViewURL", announceUrl );
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", param );
				break;

			case "PresentBtn(DS)":
				// プレゼントボックス
				age.changePage( Home.E_PAGE.PRESENT_BOX );
				break;

			case "ExchangeBtn(DS)":
				// アイテム交換
				age.changePage( Home.E_PAGE.EXCHANGE );
				break;

			case "BoardBtn(DS)":
				// 掲示板
				CommunityBridge mc_cb = new CommunityBridge();
				mc_cb.officialCommunityHandler();
				break;

			case "MissionBtn(DS)":
				// ミッションリスト
				age.changePage( Home.E_PAGE.MISSION_LIST );
				break;

			case "ItemBtn(DS)":
				// アイテムリスト
				age.changePage( Home.E_PAGE.ITEM_LIST );
				break;

			case "shareBtn(DS)":
				// 撮影
				Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_HOME>( Singleton<MC_GameData>.getInstance.listL_UserAvatarHome ); // 保存してから外に飛ばさないと、復帰したときに撮影対象になったアバターが消失する。
				// The coroutine is started on age rather than on this page, so it runs under that
				// component.
				age.StartCoroutine( age.createScreenShot() );
				break;
			// PVP
			case "PvpBtn(DS)":
				// PvPメニュー
				age.changePage( Home.E_PAGE.PVP_MENU );
				break;
		}
	}

	/// <summary>
	/// ボタンのカウントアイコンを更新
	/// </summary>
	public void UpdateCountIcon()
	{
		// Rebuilds all badges from the first U_STATUS record: the present count, the mission count
		// sent to the home avatar, the news "！" mark, the always-hidden exchange badge and the
		// login-bonus button.
		GameObject goButton = gameObject.transform.Find( "Layout/Button" ).gameObject;
		GameObject goCountIcon;
		U_STATUS us = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>()[0];

		// プレゼントボックスの未受け取り＋1
		goCountIcon = goButton.transform.Find( "PresentBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).gameObject;
		// Counts above 99 are capped: 150 shows "99+" at font size 20, while 7 shows "7" at size
		// 24, and 0 hides the icon.
		if( us.PRESENT_COUNT > 0 )
		{
			// 未受取プレゼントの表示上限を 99 件にする。
			if( us.PRESENT_COUNT > 99 )
			{
				goCountIcon.transform.Find( "Text" ).GetComponent<Text>().text = "99+";
				goCountIcon.transform.Find( "Text" ).GetComponent<Text>().fontSize = 20;
			}
			else
			{
				goCountIcon.transform.Find( "Text" ).GetComponent<Text>().text = us.PRESENT_COUNT.ToString();
				goCountIcon.transform.Find( "Text" ).GetComponent<Text>().fontSize = 24;
			}

			goCountIcon.SetActive( true );
		}
		else
		{
			goCountIcon.SetActive( false );
		}

		// ミッション報酬受取可能数＋
		string numText = string.Empty;
		// Zero or negative counts leave numText empty and values above 99 become "99+"; the text
		// goes to the avatar's badge instead of a button icon.
		if( us.MISSION_REWARD_COUNT > 0 )
		{
			// ミッション報酬受け取り可能数の上限を 99 に。
			if( us.MISSION_REWARD_COUNT > 99 )
			{
				numText = "99+";
			}
			else
			{
				numText = us.MISSION_REWARD_COUNT.ToString();
			}
		}
		else
		{
			numText = string.Empty;
		}
		age.cHomeAvatar.setBatchNum( numText );

		// ============
		goCountIcon = goButton.transform.Find( "NewsBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).gameObject;
		// NEWS新着表示
		string[] newsDateParts = us.NEWS_DISPLAY_DATE.Split( new Char[] { '-' } );
		// NEWS_DISPLAY_DATE is parsed by hand in the "Y-M-D h:m:s" shape. Splitting on '-' gives
		// the year, the month and a "day time" piece, that piece splits on the space, and the time
		// splits on ':'. Every part must be numeric.
		string dayAndTime = newsDateParts[2].ToString();
		string[] dayAndTimeParts = dayAndTime.Split( new Char[] { ' ' } );
		string[] timeParts = dayAndTimeParts[1].Split( new Char[] { ':' } );

		DateTime NEWSTime = new DateTime( int.Parse( newsDateParts[0] ), int.Parse( newsDateParts[1] ), int.Parse( dayAndTimeParts[0] ), int.Parse( timeParts[0] ), int.Parse( timeParts[1] ), int.Parse( timeParts[2] ) );
		DateTime nowSvr = MC_Clock.getServerTime();
		string newsDispTime = Singleton<MC_CommonSetting>.getInstance.Get( "ANNOUNCE_NEW_DISPLAY_DAYS" );
		// The ANNOUNCE_NEW_DISPLAY_DAYS setting is added as hours, so a value of 72 keeps the
		// badge for 72 hours after NEWSTime.
		int newsTimeHour = int.Parse( newsDispTime );
		DateTime newsDisplayEndTime = NEWSTime.AddHours( newsTimeHour );
		// Both ends of the window are inclusive, and a server time earlier than NEWSTime also
		// hides the badge.
		if( nowSvr >= NEWSTime && nowSvr <= newsDisplayEndTime )
		{
			// 表示期間内なら新着表示
			goCountIcon.transform.Find( "Text" ).GetComponent<Text>().text = "！";
			goCountIcon.SetActive( true );
		}
		else
		{
			// 表示期間外なら表示しない
			goCountIcon.transform.Find( "Text" ).GetComponent<Text>().text = string.Empty;
			goCountIcon.SetActive( false );
		}

		// The exchange badge is hidden unconditionally on every refresh.
		goCountIcon = goButton.transform.Find( "ExchangeBtn(DS)" ).gameObject.transform.Find( "CountIcon" ).gameObject;
		// アイテム交換
		goCountIcon.SetActive( false );
		// ログインボーナスバナー
		if(
			Singleton<MC_CommonSetting>.getInstance.Get( "PAYMENT_LOGIN_BONUS_ENABLED" ) == "1"
			&& string.IsNullOrEmpty( Singleton<MC_CommonSetting>.getInstance.Get( "PAYMENT_LOGIN_BONUS_BANNER_URL" ) ) == false
			&& Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled == 1
		)
		{
			goButton.transform.Find( "PassportBtn(DS)" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_mikucollepass.png" );
			goButton.transform.Find( "PassportBtn(DS)" ).gameObject.SetActive( true );
		}
		else
		{
			goButton.transform.Find( "PassportBtn(DS)" ).gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// PvPボタンチェック
	/// </summary>
	public void CheckShowPvPButton( GameObject _goButton )
	{
		// PVP開催日時チェック
		string pvpStartDateStr = Singleton<MC_CommonSetting>.getInstance.Get( "PVP_START_DATE" );
		string pvpEndDateStr = Singleton<MC_CommonSetting>.getInstance.Get( "PVP_END_DATE" );
		// Both settings go through DateTime.Parse and are compared with server time inclusively.
		// When inside the window, the button is skinned from the MC_SP_PvpTopUI set that Start
		// registers before calling this method.
		DateTime pvpStartDate = DateTime.Parse( pvpStartDateStr );
		DateTime pvpEndDate = DateTime.Parse( pvpEndDateStr );
		DateTime serverDate = MC_Clock.getServerTime();

		if( pvpStartDate <= serverDate && serverDate <= pvpEndDate )
		{
			_goButton.transform.Find( "PvpBtn(DS)" ).GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "btn_live.png" );
			_goButton.transform.Find( "PvpBtn(DS)" ).gameObject.SetActive( true );
		}
		else
		{
			_goButton.transform.Find( "PvpBtn(DS)" ).gameObject.SetActive( false );
		}
	}
}
