/*
 * Scrolling ticker of short news items on the Home screen. Nothing happens until bIsSetUp is set
 * from outside. On the next Update, Initialize reads the news JSON from the first U_STATUS row,
 * loads the items, measures the text and view widths and records the start position. Each later
 * Update moves the text left and, past a threshold, shows the next item and jumps back.
 * OnShortNews acts on the item currently shown, choosing by TRY_MOVE_TYPE between the external
 * browser, a web view window, a Home page change or the community handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class News : MonoBehaviour {

	public GameObject goScrollView;
	public GameObject goNewsText;

	private float fWidthScrollView;
	private float fWidthText;

	private Vector3 startPos;

	private List<L_SHORT_NEWS> listL_ShortNews;

	private int nNewsPointer;

	/// <summary>
	/// Scroll speed in local units per second; at a deltaTime of 0.02 the text moves 0.78 units
	/// that frame.
	/// </summary>
	public float fMoveDistanceSec = 39.0f;

	/// <summary>
	/// Values are compared as integers with TRY_MOVE_TYPE, so their order (None is 0,
	/// InAppBrowserWithParam is 9) defines the stored codes.
	/// </summary>
	private enum ShortNewsTryMoveType {
		None,					// 何もしない
		Browser,				// ブラウザ呼び出し
		WebView,				// WebView表示
		BrowserClear,			// ブラウザ呼び出し後、お知らせ文言を変更しない
		WebViewClear,			// WebView表示後、お知らせ文言を変更しない
		AppScene,				// アプリ内遷移
		EventQuest,				// イベントクエスト遷移
		Lobi,					// 公式コミュニティ遷移
		InAppBrowser,			// アプリ内ブラウザ表示
		InAppBrowserWithParam,	// アプリ内ブラウザ表示（パラメータ付き）
	};

	/// <summary>
	/// Set true in Start; OnShortNews ignores taps while it is false.
	/// </summary>
	public bool bNewsButton;

	/// <summary>
	/// bIsInit makes Initialize run once; bIsUpdate turns on scrolling only when at least one item
	/// was loaded.
	/// </summary>
	private bool bIsInit;
	private bool bIsUpdate;

	public bool bIsSetUp {
		get;
		set;
	}

	//DEV用
	private	static	Dictionary<string, int>	adc;

	// Use this for initialization
	void Awake () {}

	void Start () {
		bNewsButton = true;
	}
	
	void OnDestroy () {}

	// Update is called once per frame
	void Update () {
		
		// Called every frame, but returns at once until bIsSetUp is true, and after the first run.
		Initialize();
		
		_updateNews();

	}
	
	private void _updateNews(){
		
		if ( ! bIsUpdate ){
			return;
		}
		
		Vector3 pos = goNewsText.GetComponent<RectTransform>().localPosition;
		
		// The text moves on once it is a quarter view width past its own width to the left: with a
		// 400-wide view and 600-wide text, the switch happens when x falls below -700.
		if ( ( ( fWidthScrollView / 4.0f ) + fWidthText ) * ( -1.0f ) > pos.x ) {
			nNewsPointer++;
			// After the last item the pointer wraps back to 0.
			if ( listL_ShortNews.Count <= nNewsPointer ) {
				nNewsPointer = 0;
			}
			goNewsText.GetComponent<Text>().text = listL_ShortNews[ nNewsPointer ].DESCRIPTION;
			// Width is measured again for the new text, so the next threshold fits its length.
			fWidthText = goNewsText.GetComponent<Text>().preferredWidth;
			goNewsText.GetComponent<RectTransform>().localPosition = startPos;
		} else {
			
			float fPos = fMoveDistanceSec * Time.deltaTime;
			goNewsText.GetComponent<RectTransform>().localPosition = new Vector3 ( pos.x - fPos, pos.y, pos.z );
			
		}
		
		
	}
	
	private void Initialize () {
		
		if ( !bIsSetUp || bIsInit ){
			return;
		}
		
		bIsInit = true;
		
		listL_ShortNews = new List<L_SHORT_NEWS> ();
		
		List<U_STATUS> lstatus = Singleton<MC_LocalData> .getInstance.loadData <U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
		
		string str = lstatus [ 0 ].MY_ROOM_SHORT_NEWS;

		if ( ! string.IsNullOrEmpty( str ) ) {
			// The "L_SHORT_NEWS" entry goes to MC_GameData.setParams, and the list is then read
			// back from MC_GameData rather than built here.
			Dictionary < string, object > dicTmp = ( Dictionary<string, object> )MiniJSON_2.Json.Deserialize( str );
			if ( dicTmp.ContainsKey( "L_SHORT_NEWS" ) ) {

				//NEWS
				Singleton<MC_GameData>.getInstance.setParams<L_SHORT_NEWS> ( ( Dictionary<string, object> )dicTmp["L_SHORT_NEWS"] );
				
				listL_ShortNews = Singleton<MC_GameData>.getInstance.listL_ShortNews;
				
				// nNewsPointer is still 0 here, so the first item is shown first.
				goNewsText.GetComponent<Text>().text = listL_ShortNews[ nNewsPointer ].DESCRIPTION;
			}else {
				goNewsText.GetComponent<Text>().text = string.Empty;
			}
		} else {
			goNewsText.GetComponent<Text>().text = string.Empty;
		}
		
		fWidthText = goNewsText.GetComponent<Text>().preferredWidth;
		
		// The view width comes from this object's sizeDelta.x and is only read once.
		fWidthScrollView = gameObject.GetComponent<RectTransform>().sizeDelta.x;

		// Taken after the first text is set; each item change jumps back to this position.
		startPos = goNewsText.GetComponent<RectTransform>().localPosition;
		
		if ( listL_ShortNews.Count > 0 ) {
			bIsUpdate = true;
		}

	}
	
	/// <summary>
	/// ニュース処理
	/// </summary>
	public void OnShortNews () {
		

		
		if ( listL_ShortNews.Count <= 0 ) {
			return;
		}
		
		//ボタンチェック
		if ( ! bNewsButton ) {
			return;
		}
		
		//ボタンチェック
		Home home = GetComponentInParent<Home>();
		// Taps are ignored while the Home page is still drawing, a dialog is open or a window is
		// shown.
		if ( ! home.isPageDrawComplete() || ! home.isDialogEnd () || Singleton<MC_WindowMng>.getInstance.isDrawWindow() ) {
			return;
		}
		
		//フッター（Myroom等）のタッチ予約キャンセル
		GameObject footer = GameObject.Find ( "Footer" );
		
		if ( footer != null && footer.GetComponent<Footer>().onEndTap != null ) {
			footer.GetComponent<Footer>().onEndTap ( string.Empty );
		}
		
		home.GetComponent<Home>().playSe_Button ( true );
		
		// The display user ID and UUID are only used by the InAppBrowserWithParam case.
		string sUserId = MC_User.ConvertDispUserID ( int.Parse ( Singleton<MC_Config>.getInstance.sUserId ) );
		string sUuId   = Singleton<MC_Config>.getInstance.sUuId;
		
		Dictionary<string, string> dicParams = new Dictionary<string, string>();
		
		string sUrl;

		// A key starting with "http" is used as the full URL; otherwise it is appended to sWebUrl
		// after a slash, so "news/1" becomes sWebUrl + "/news/1".
		if ( listL_ShortNews [ nNewsPointer ].SETTING_KEY.StartsWith ( "http" ) ) {
			sUrl = listL_ShortNews[ nNewsPointer ].SETTING_KEY;
		} else {
			sUrl = Singleton<MC_Config>.getInstance.sWebUrl + "/" + listL_ShortNews[ nNewsPointer ].SETTING_KEY;
		}

		//処理定義
		switch ( listL_ShortNews[ nNewsPointer ].TRY_MOVE_TYPE ) {
			
			//Browser
			case ( int )ShortNewsTryMoveType.Browser :
			// The two Clear types open the external browser just like Browser; no case here
			// changes the news text.
			case ( int )ShortNewsTryMoveType.BrowserClear :
			case ( int )ShortNewsTryMoveType.WebViewClear :
				Application.OpenURL ( sUrl );
				break;
			
			//WebView
			case ( int )ShortNewsTryMoveType.WebView :
			case ( int )ShortNewsTryMoveType.InAppBrowser :

				dicParams = new Dictionary<string, string>();
				dicParams.Add ( "WebViewURL", sUrl );
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab ( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", dicParams);
				break;
			
			//WebView with uuid
			case ( int )ShortNewsTryMoveType.InAppBrowserWithParam :

				dicParams = new Dictionary<string, string>();

				// The URL is used as a format string: {0} becomes the display user ID and {1} the
				// UUID.
				sUrl = string.Format ( sUrl, sUserId, sUuId );

				dicParams.Add ( "WebViewURL", sUrl );
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab ( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", dicParams);
				break;

			//AppScene
			case ( int )ShortNewsTryMoveType.AppScene :
				
				// For AppScene the key names a screen; any unrecognised key falls to the default
				// and opens the normal quest area select.
				switch ( listL_ShortNews[ nNewsPointer ].SETTING_KEY ) {
					//着せ替え
					case "CardMenu" :
                    case "CardMix" :
                    case "CardStrengthen" :
						home.changePage( Home.E_PAGE.CARD_MENU, null );
						break;

					//ミッコンガチャ
					case "Gacha" :
						home.changePage( Home.E_PAGE.GACHA, null );
						break;

					// 引くシーンを削除したため、どちらも同じ処理でOK
					case "GachaTypeSelection" :		//ガシャ種別選択
					case "GachaMenu" :
						home.changePage( Home.E_PAGE.GACHA_MENU, null );
						break;

					// 引くシーンを削除したため、ガチャ種別に関係なくメニューへ
					case "PremiumGachaMenu" :
					case "OtherGachaMenu" :
						home.changePage( Home.E_PAGE.GACHA_MENU, null );
						break;

					//ミコトマシン
					case "MikucoinShop" :
					case "StoneShop" :
						home.changePage( Home.E_PAGE.MIKUCOIN_SHOP, null );
						break;
					
					//交換所
					case "Exchange" :
						home.changePage( Home.E_PAGE.EXCHANGE, null );
						break;
					
					//ミッション
					case "MissionList" :
					case "Mission" :
						home.changePage( Home.E_PAGE.MISSION_LIST, null );
						break;
					
					//プレゼント
					case "PresentBox" :
					case "Present" :
						home.changePage( Home.E_PAGE.PRESENT_BOX, null );
						break;
					
					//アリーナ
					case "PvP" :
						home.changePage( Home.E_PAGE.PVP_MENU, null );
						break;
					
					//期間限定クエスト
					case "EventAreaSelect" :
					case "EventQuestAreaSelect" :
					case "EventQuest" :
						// The quest type is set before the page change so the area select opens in
						// event mode.
						UserSelectQuestInfo.QuestType = QuestTypes.EventQuest;
						home.changePage( Home.E_PAGE.QUEST_AREA_SELECT, null );
						break;

					//クエスト
					case "QuestAreaSelect" :
					case "Quest" :
					default :
						UserSelectQuestInfo.QuestType = QuestTypes.NormalQuest;
						home.changePage( Home.E_PAGE.QUEST_AREA_SELECT, null );
						break;
				}
				
				break;

			//EventAreaSelect
			case ( int )ShortNewsTryMoveType.EventQuest :
				UserSelectQuestInfo.QuestType = QuestTypes.EventQuest;
				home.changePage( Home.E_PAGE.QUEST_AREA_SELECT, null );
				break;

			//Lobi
			case ( int )ShortNewsTryMoveType.Lobi :
				// A new bridge is created on each tap.
				CommunityBridge aTmpBridge = new CommunityBridge();
				aTmpBridge.officialCommunityHandler ();
				break;

			// None and unknown codes do nothing, although the sound has already played and the
			// footer callback has already run.
			default :
				break;
		}
	}
}
