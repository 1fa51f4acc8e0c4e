/*
 * This part of the gacha screen formats the remaining-time label, maps API error codes to an
 * OK-only error dialog, and runs the callbacks that fetch assets and build the special reward
 * sheets. GetAssetBundle requests the banner and animation bundles when they are missing, with
 * completions going to _loadImage. When they are already present it calls GetGachaList, whose
 * reply goes to _onGetGachaListAPI; that method shows an error dialog or calls InitLoad.
 * _onExecGachaAPI clears the request counters and queues one card bundle download per distinct
 * missing asset. _onGetSpecialGachaListAPISheetCount adds one sheet frame to the scroll content
 * per call, using fields shared across calls: listSpecialGachaSheet, SpecialCount and
 * nSpecialCount.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

/// <summary>
/// ガチャ画面
/// </summary>
public partial class GachaDetail : PageBase {

	/// <summary>
	/// 終了時刻の日時に対し、現在どれくらいの日数、時間、分があるか計算しテキストを作成する
	/// </summary>
	public string setGachaTime(string endtime)
	{
		// Stays empty, and is returned as is, when endtime is null or empty or when 60 or more
		// days remain.
		string result = string.Empty;

		if (!string.IsNullOrEmpty(endtime)) {
			//終了時刻
			System.DateTime nowTime = MC_Clock.getServerTime ();
			// DateTime.Parse follows the current culture and throws FormatException on text it
			// cannot read, so endtime must come in a parseable date format.
			System.DateTime endTime = System.DateTime.Parse (endtime);

			//(endTime - nowTime)の残時刻を日数時間分秒に変換
			System.TimeSpan time = endTime - nowTime;

			//月日時刻取得し日付文字列まるごと取得
			string strEndTime = endTime.ToString("MM/dd HH:mm");

			//表示する処理分岐
			if ( time.Days >= 60 ) {
				// With 60 days or more remaining, the caller gets an empty string and no period
				// label appears.
				return result;
			} else if ( 60 > time.Days && time.Days >= 1 ) {
				// Only the largest whole unit is shown. For 3 days and 5 hours left, time.Days is
				// 3, so LeftDay is filled with "3" and the hours are dropped.
				result = (string)(
					StringOperationUtil.OptimizedStringOperation.i +  //三項演算の前に演算子を持って来るわけにはいかないため、OptimizedStringOperationをスタートにしている
					"期間: " 		+ strEndTime + "まで(" 
					+ Singleton<MC_CommonText>.getInstance.Get("LeftDay", new string[]{ time.Days.ToString() }) + ")");
			} else if ( 1 > time.Days && time.Hours >= 1 ) {
				// For 0 days, 5 hours and 20 minutes left, time.Days is 0 and time.Hours is 5, so
				// LeftHour is filled with "5".
				result = (string)(
					StringOperationUtil.OptimizedStringOperation.i +
					"期間: " 		+ strEndTime + "まで(" 
					+ Singleton<MC_CommonText>.getInstance.Get("LeftHour", new string[]{ time.Hours.ToString() })+ ")");
			} else                        {
				// Under one hour, the minutes component is shown and seconds are truncated, so 45
				// minutes 50 seconds displays as 45.
				result = (string)(
					StringOperationUtil.OptimizedStringOperation.i +
					"期間: " 		+ strEndTime + "まで(" 
					+ Singleton<MC_CommonText>.getInstance.Get("LeftMinute", new string[]{ time.Minutes.ToString() }) + ")");
			}
		}
		return result;
	}

	// エラーダイアログ生成
	public void Dialog( int apiErrCode ) {

		// Gets only the center-button entry below, which matches the single-button dialog type.
		Dictionary<string, string>	dicButtonText	= new Dictionary<string, string>();
	
		// The key is passed to the dialog along with its resolved text, so the two must stay
		// paired in every case.
		string	cmnTxtErrKey	=	"";
		string	cmnTxtErr		=	"";
		
		// Codes 500 and 505 and any unlisted code all resolve to Gacha_SystemErr. Only the listed
		// codes get a more specific message.
		switch( apiErrCode ) {
		default:
			cmnTxtErrKey	=	"Gacha_SystemErr";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_SystemErr" );
			break;
		case 500:
			cmnTxtErrKey	=	"Gacha_SystemErr";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_SystemErr" );
			break;
		case 501:
			cmnTxtErrKey	=	"Gacha_eventDoesntExsist";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_eventDoesntExsist" );
			break;
		case 502:
			cmnTxtErrKey	=	"Gacha_TimeOver";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_TimeOver" );
			break;
		case 503:
			cmnTxtErrKey	=	"Gacha_PointIsShort";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_PointIsShort" );
			break;
		case 504:
			cmnTxtErrKey	=	"Gacha_CardLimitOver";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_CardLimitOver" );
			break;
		case 505:
			cmnTxtErrKey	=	"Gacha_SystemErr";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_SystemErr" );
			break;
		case 506:
			cmnTxtErrKey	=	"Message_PlzDoRetry";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Message_PlzDoRetry" );
			break;
		case 507:
			cmnTxtErrKey	=	"Message_SystemLimitOver";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Message_SystemLimitOver" );
			break;
		case 900:
			cmnTxtErrKey	=	"Gacha_TicketTimeOrver";
			cmnTxtErr		=	Singleton<MC_CommonText>.getInstance.Get( "Gacha_TicketTimeOrver" );
			break;
		}

		// KEY_C_BTN carries the OK label for the one button requested by E_BTN_TYPE.ONE.
		dicButtonText.Add( MC_WindowMng.KEY_C_BTN , Singleton<MC_CommonText>.getInstance.Get( "OK" ) );
		
		// ダイアログ表示
		this._createErrorDialog( cmnTxtErrKey , 0 , "" , cmnTxtErr ,
										MC_WindowMng.E_BTN_TYPE.ONE , dicButtonText );
	}

	//ガチャ情報取得（ガチャリスト）
	public void GetGachaList() {

		//ガチャ情報取得(リスト）のAPIをセットしnew
		GetGachaListAPI netapi01 = new GetGachaListAPI(
			Singleton<MC_GameMaster>.getInstance.gachaId,
			new MC_ApiBase.OnSuccess( _onGetGachaListAPI )
		);
		//APIを実行
		Singleton<MC_ApiMng>.getInstance.createApi("GetGachaListAPI",netapi01);
		// The name passed to request must match the one registered by createApi just above. The
		// reply is delivered to _onGetGachaListAPI.
		Singleton<MC_ApiMng>.getInstance.request("GetGachaListAPI");
	}

	//アセットバンドルカードバナーとガチャアニメーションのを取得。アセットダウンロードがあるかないかで取得失敗と成功がある
	private void GetAssetBundle() {

		// Both bundle names are looked up with the Dictionary indexer, which throws
		// KeyNotFoundException if gacha_banner or gacha_animation is absent from this list.
		dicM_AssetBundleList2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;

		//ガチャ背景アセットがない場合
		if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("gacha_banner")) {

			//アセットバンドル処理中によもうをさせる
			Singleton<MC_IconConnect>.getInstance.draw();
			//カードバナーのアセットバンドルを探す
			GetAssetBundleAPI api_gacha_banner = new GetAssetBundleAPI(
				"renewal/" + platform + "/gacha_banner",
				"gacha_banner",
				dicM_AssetBundleList2["gacha_banner"].HASH,
				dicM_AssetBundleList2["gacha_banner"].CRC,
				dicM_AssetBundleList2["gacha_banner"].VERSION,
				new MC_ApiBase.OnAssetSuccess(_loadImage)
			);
			//APIを実行
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_gacha_banner", api_gacha_banner);
			// Banner and animation requests both complete in _loadImage, and each request raises
			// nrequestCount by one. On this branch GetGachaList is not called from here.
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_gacha_banner");
			nrequestCount++;
			//ガチャアニメーションのアセットバンドルを探す
			GetAssetBundleAPI api_gacha_animation = new GetAssetBundleAPI(
				"renewal/" + platform + "/gacha_animation",
				"gacha_animation",
				dicM_AssetBundleList2["gacha_animation"].HASH,
				dicM_AssetBundleList2["gacha_animation"].CRC,
				dicM_AssetBundleList2["gacha_animation"].VERSION,
				new MC_ApiBase.OnAssetSuccess(_loadImage)
			);
			//APIを実行
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_gacha_animation", api_gacha_animation);
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_gacha_animation");
			nrequestCount++;
		} else {
			//アセットダウンロードされていたら
			//ガチャ情報取得
			GetGachaList();
		}
	}

	//シート情報取得（いつ回せるか、回したいつ天井になるか）
	private void _onExecGachaAPI( bool bConnect )
    {
		//APIがオフの時は何もしない
        if ( !bConnect ) return;

		//通信カウントをゼロにする
		nrequestCount = 0;
		// Both counters go back to zero before any request is queued, so nrequestCount counts only
		// the downloads started by this call.
		ndownloadCount = 0;

		// Only when gachaStepUp is 1 are the event list and nGachaId refreshed from the game
		// master. A null event list keeps the previous nGachaId.
		if (Singleton<MC_GameMaster>.getInstance.gachaStepUp == 1) {
			listGachaEvent = Singleton<MC_GameMaster>.getInstance.listGachaEvent;
			if (listGachaEvent != null) {
				nGachaId = listGachaEvent.GACHA_ID;
			}
		}

		//カードのアセットバンドルパスを取得（背景の絵とエフェクトが含まれている）
		string[]		adtStr						=	{ "_M" };
		// An empty card list means no cards to show and leads to the error dialog in the else
		// branch, using whatever ERR_CODE is currently set.
		List<L_CARD>	listL_Card					=   Singleton<MC_GameMaster>.getInstance.lCard2;
		//アセットバンドルリストからアセットを探す
		Dictionary<string,M_ASSET_BUNDLE_LIST_2> dicAssetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;
		
		//アセット数分アセットをダウンロードするために
		Dictionary<string,int> dicRegs = new Dictionary<string, int>();
		
		// Only a non-empty card list shows the connection icon and starts downloads.
		if ( 0 < listL_Card.Count )
		{
			//アセットバンドル処理中によもうをさせる
			Singleton<MC_IconConnect>.getInstance.draw();
			for ( int i = 0; i < listL_Card.Count; i++ )
			{
				// adtStr holds only "_M", so each card gives exactly one asset name: its
				// ASSET_PATH with "_M" appended.
				for ( int ii = 0; ii < adtStr.Length; ii++ )
				{
					//カードバナーのアセットバンドルパス
					string	assetName		=	listL_Card[i].ASSET_PATH + adtStr[ii];
					// Asset list keys are lowercase, so the name is lowercased for every lookup. A
					// card whose asset is not listed throws KeyNotFoundException here.
					string	assetPath		=	dicAssetBundleList[ assetName.ToLower() ].ASSET_BUNDLE_PATH;
					string	assetHash		=	dicAssetBundleList[ assetName.ToLower() ].HASH;
					string	assetCrc		=	dicAssetBundleList[ assetName.ToLower() ].CRC;
					int		assetVersion	=	dicAssetBundleList[ assetName.ToLower() ].VERSION;

					//アセットダウンロードされてい無かったら、アセットバンドルを呼ぶAPIをたたく
					if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(assetName.ToLower())) {
						// dicRegs keeps cards that share an asset from requesting it twice. For
						// example, three cards with the same ASSET_PATH produce one request and
						// nrequestCount ends at 1.
						if ( !dicRegs.ContainsKey( assetName.ToLower() ) ) {
							GetAssetBundleAPI api_asset = new GetAssetBundleAPI(
								assetPath,
								assetName.ToLower(),
								assetHash,
								assetCrc,
								assetVersion,
								new MC_ApiBase.OnAssetSuccess( _loadCardImage )
							);
							// The API name includes the asset name, so each download is registered
							// and requested under its own key. Completions go to _loadCardImage.
							Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + assetName.ToLower(), api_asset);
							Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + assetName.ToLower());
							dicRegs.Add( assetName.ToLower(), 1 );
							nrequestCount++;
						}
					}
				}
			}
			// When every card asset is already downloaded, no callback will follow, so the Gacha
			// prefab is created right here instead.
			if ( nrequestCount == 0 ) {
				// The prefab is created without a parent. Scale is reset to 1 and sizeDelta to
				// zero before use.
				GameObject	obj	=	(GameObject)Object.Instantiate( Resources.Load("Graphics/Home/Prefab/Gacha", typeof(GameObject) ) ) as GameObject;
				obj.transform.localScale = new Vector3(1,1,1);
				obj.GetComponent<RectTransform>().sizeDelta = new Vector2(0,0);
			}
		}
		else
		{
			//エラーダイアログ表示
			Dialog( Singleton<MC_Config>.getInstance.ERR_CODE );
		}
	}

	//ガチャ情報取得（ガチャリストAPIの実行後
	private void _onGetGachaListAPI( bool bConnect )
    {
		//APIがオフの時は何もしない
        if ( !bConnect ) return;
			
		//APIのエラーコードがあれば
		if( Singleton<MC_Config>.getInstance.ERR_CODE != 0 ) {
			//エラーダイアログ表示
			Dialog( Singleton<MC_Config>.getInstance.ERR_CODE );
			// Returning here keeps InitLoad from running after an error reply.
			return;
		}

		// The reply can arrive after the page has been torn down. isDestroy stops InitLoad in that
		// case.
		if (!isDestroy) {
			InitLoad ();
		}
	}

	//ガチャシート情報作成
	private void _onGetSpecialGachaListAPISheetCount(bool bConnect){

		AssetBundle assetBundle = null;
		Sprite sprite = null;
		int completeCount = 0;

		// SHEET_COUNT is formatted as plain digits. It becomes the frame name suffix and chooses
		// the sheet-number sprites.
		string spSheet = Singleton<MC_Config>.getInstance.SHEET_COUNT.ToString("D");

		//APIがオフの時は何もしない
		if (!bConnect) {
			// Nothing is built when the connection flag is off. The sheet count above has been
			// read but is not used in that case.
			return;
		}

		//GachaSheetWindow(ガチャシートのテンプレ獲得）
		GameObject windowSheet = GameObject.Find ("Win_GachaSheet");

		//オブジェクトListスクロールするため
		GameObject scroll = windowSheet.transform.Find("Scroll View").transform.Find("Content").gameObject;

		//枠を作る
		GameObject spSheetFrame = (GameObject)GameObject.Instantiate (Resources.Load ("Graphics/Gacha/Prefab/SpecialGachaSheet", typeof(GameObject))) as GameObject;
		// Assigning transform.parent keeps the world transform, so the scale is reset to 1 right
		// after.
		spSheetFrame.transform.parent = scroll.transform;
		spSheetFrame.transform.localScale = new Vector3 (1, 1, 1);
		// The numeric suffix in the name is what the later sort parses, so the name must stay
		// "SpecialGachaSheet" followed by digits only.
		spSheetFrame.name = "SpecialGachaSheet" + spSheet;

		// The list keeps growing across calls and holds every sheet frame built so far.
		listSpecialGachaSheet.Add(spSheetFrame);

		//ガチャシートの数分のシートが作成される.聞いたらガチャシートの数
		GameObject content = spSheetFrame.transform.Find("Content").gameObject;

		// Every sprite below, including backgrounds, labels, digits, rewards and empty cells,
		// comes from this one bundle.
		assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);

		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "GachaSheet"));
		if(sprite != null){
			spSheetFrame.transform.Find("BackGround").gameObject.GetComponent<Image> ().sprite = sprite;
		}

		// Single uses the gacha_name label, while Multi and Both use the 10gacha_name label.
		string tmp = string.Empty;
		
		//ガチャの枠をつくる。GachaTimesType:ガチャの種類
		switch (gachaSheetButtonType) {                       
		case GachaDetail.GachaTimesType.Single:
			tmp = "gacha_name";
			break;
		case GachaDetail.GachaTimesType.Multi:
			tmp = "10gacha_name";
			break;
		case GachaDetail.GachaTimesType.Both:
			tmp = "10gacha_name";
			break;
		}
		
		//シート名の画像取得
		sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", tmp));

		//シート名の画像置け
		spSheetFrame.transform.Find("SheetText").GetComponent<Image>().sprite = sprite;
		
		//スペシャルガチャの枠何本目か
		if (spSheet.Length == 2) {
			
			//何本目かの画像数字取得
			sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + spSheet.Substring(1,1)));
			
			//画像あったら置く
			if (sprite != null) {
				// A two-digit count is split across two image slots. For "12", Num0 shows
				// sheetNo_2, the ones digit, and Num1 shows sheetNo_1, the tens digit.
				spSheetFrame.transform.Find("SheetText").transform.Find("Num0").gameObject.GetComponent<Image>().sprite = sprite;
			}
			
			//何本目かの画像数字取得
			sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + spSheet.Substring(0,1)));
			
			//画像あったら置く
			if (sprite != null) {
				spSheetFrame.transform.Find("SheetText").transform.Find("Num1").gameObject.GetComponent<Image>().sprite = sprite;
			}
			
		} else {

			//自由確定指定ガチャの時は、固定シートを表示したい為
			if(Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "2" && nSpecialCount > 2){

				//ガチャシートの-1をする
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + (nSpecialCount - 1)));
			}
			else{

				//何本目かの画像を取得
				sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + spSheet));
			}

			//画像あったら置く。
			if (sprite != null) {
				// Every count that is not two digits takes this path and uses only Num0, and Num1
				// is hidden. When ROULETTE_FLAG is "2" and nSpecialCount is above 2, the number
				// shown is nSpecialCount minus 1, so nSpecialCount 4 shows sheetNo_3.
				spSheetFrame.transform.Find("SheetText").transform.Find("Num0").gameObject.GetComponent<Image>().sprite = sprite;
				spSheetFrame.transform.Find("SheetText").transform.Find("Num1").gameObject.SetActive (false);
			}
		}
		
		//シート内の既存の子を削除する
		LayoutElement[] deleteChild = content.GetComponentsInChildren<LayoutElement>();

		// Destroy takes effect at the end of the frame. Old cells stay under content until then,
		// while the new cells are appended after them.
		if (deleteChild != null) {
			for (int i = 0; i < deleteChild.Length; i++) {
				GameObject.Destroy (deleteChild [i].gameObject);
			}
		}

		//GameDataにスペシャルガチャのリストが入っていたら
		if (Singleton<MC_GameData>.getInstance.listL_SpecialGacha != null 
		    && Singleton<MC_GameData>.getInstance.listL_SpecialGacha.Count > 0) {
			
			//ガチャタイプ
			switch ((GachaDetail.GachaTimesType)int.Parse (Singleton<MC_Config>.getInstance.GACHA_TIMES_TYPE)) {
				
				//指定ガチャ、自由ガチャ
			case GachaDetail.GachaTimesType.Single:

				//スペシャルガチャのリスト作成
				singleSpecialGachaList = Singleton<MC_GameData>.getInstance.listL_SpecialGacha;

				//指定ガチャの場合
				if (singleSpecialGachaList.Count == 3) {

					//前に空の枠を3つ置く
					for (int i = 0; i < 3; i++) {

						// A three-entry Single list is padded with 3 empty cells before and 3
						// after, giving 9 cells in total.
						GameObject obj = (GameObject)Object.Instantiate (Resources.Load ("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;

						//スペシャルシートの枠の子にする
						obj.transform.SetParent (content.transform);

						//specialボタンのサイズを元に戻す
						obj.transform.localScale = new Vector3 (1, 1, 1);
						// Padding cells show the GachaSheetEmpty sprite if the bundle has it.
						// Otherwise they keep the prefab's own icon.
						sprite = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", GachaSheetEmpty));

						//空の画像があったら置く
						if (sprite != null) {
							obj.transform.Find ("Icon").gameObject.GetComponent<Image> ().sprite = sprite;
						}
						
						// Padding cells never show a stamp or the Get mark.
						obj.transform.Find ("Stamp").gameObject.SetActive (false);
						obj.transform.Find ("Get").gameObject.SetActive (false);
					}

					// Each reward cell is filled only when both REWARD_ICON_PATH and
					// REWARD_ICON_NAME are set. Otherwise the cell keeps the prefab's defaults.
					for (int i = 0; i < singleSpecialGachaList.Count; i++) {

						GameObject obj = (GameObject)Object.Instantiate (Resources.Load ("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;

						//スペシャルシートの枠の子にする
						obj.transform.SetParent (content.transform);
						obj.transform.localScale = new Vector3 (1, 1, 1);
					
						//specialガチャ獲得物があったら
						if (!string.IsNullOrEmpty (singleSpecialGachaList [i].REWARD_ICON_PATH) 
						    && !string.IsNullOrEmpty (singleSpecialGachaList [i].REWARD_ICON_NAME)
						    && (Object)obj != (Object)null) {
							
							//位置と獲得アイテム取得してスペシャルシートに乗せる
							sprite = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", singleSpecialGachaList [i].REWARD_ICON_NAME));
							if (sprite != null) {
								obj.transform.Find ("Icon").gameObject.GetComponent<Image> ().sprite = sprite;
							}

							//獲得処理ステータスによって何に乗っけるか
							switch (singleSpecialGachaList [i].GET_STATUS) {
							// GET_STATUS 0 hides both marks and is not counted toward
							// completeCount.
							case 0:
								
								//var Stamp をfalse
								obj.transform.Find ("Stamp").gameObject.SetActive (false);
								obj.transform.Find ("Get").gameObject.SetActive (false);
								break;	
							// Status 1 never shows marks. It adds to completeCount except when
							// nSpecialCount is above 2, ROULETTE_SHEET_MAX is "2" and
							// ROULETTE_FLAG is "1" all hold.
							case 1:

								//（リセットジェム購入ループ=1回目以降　＆　何回でも設定１回又は２回）＆　リセットジェム購入有効
								if (nSpecialCount > 2 
								    && Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX == "2"
								    && Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "1") {

									//var Stamp をfalse
									obj.transform.Find ("Stamp").gameObject.SetActive (false);
									obj.transform.Find ("Get").gameObject.SetActive (false);
								} else {
									completeCount++;
									obj.transform.Find ("Stamp").gameObject.SetActive (false);
									obj.transform.Find ("Get").gameObject.SetActive (false);
								}
								break;
							case 2:
								// Status 2 adds to completeCount and turns on both the Stamp and
								// Get marks.
								completeCount++;
								obj.transform.Find ("Stamp").gameObject.SetActive (true);
								obj.transform.Find ("Get").gameObject.SetActive (true);
								break;
							// Any other status leaves Stamp and Get as the prefab set them.
							default:
								break;
							}
						}
					}

					//後ろに空の枠を3つ置く
					for (int i = 0; i < 3; i++) {

						GameObject obj = (GameObject)Object.Instantiate (Resources.Load ("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;

						//スペシャルシートの枠の子にする
						obj.transform.SetParent (content.transform);
						obj.transform.localScale = new Vector3 (1, 1, 1);

						sprite = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", GachaSheetEmpty));

						//空の画像があったら置く
						if (sprite != null) {
							
							obj.transform.Find ("Icon").gameObject.GetComponent<Image> ().sprite = sprite;
						}

						obj.transform.Find ("Stamp").gameObject.SetActive (false);
						obj.transform.Find ("Get").gameObject.SetActive (false);
					}

				} else {

					// Lists of any size other than 3 get one cell per entry and no empty padding.
					for (int i = 0; i < singleSpecialGachaList.Count; i++) {

						GameObject obj = (GameObject)Instantiate (Resources.Load ("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;

						//スペシャルシートの枠の子にする
						obj.transform.SetParent (content.transform);
						obj.transform.localScale = new Vector3 (1, 1, 1);
					
						//specialガチャ獲得物があったら
						if (!string.IsNullOrEmpty (singleSpecialGachaList [i].REWARD_ICON_PATH) 
						    && !string.IsNullOrEmpty (singleSpecialGachaList [i].REWARD_ICON_NAME)
						    && (Object)obj != (Object)null) {
							
							//位置と獲得アイテム取得してスペシャルシートに乗せる
							sprite = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", singleSpecialGachaList [i].REWARD_ICON_NAME));
							if (sprite != null) {
								obj.transform.Find ("Icon").gameObject.GetComponent<Image> ().sprite = sprite;
							}

							//獲得処理ステータスによって何に乗っけるか
							switch (singleSpecialGachaList [i].GET_STATUS) {
							case 0:
								//var Stamp をfalse
								obj.transform.Find ("Stamp").gameObject.SetActive (false);
								obj.transform.Find ("Get").gameObject.SetActive (false);
								break;	
							case 1:

								//（リセットジェム購入ループ=1回目以降　＆　何回でも設定１回又は２回）＆　リセットジェム購入有効
								if (nSpecialCount > 2 
								    && Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX == "2"
								    && Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "1") {

									//var Stamp をfalse
									obj.transform.Find ("Stamp").gameObject.SetActive (false);
									obj.transform.Find ("Get").gameObject.SetActive (false);
								} else {
									completeCount++;
									obj.transform.Find ("Stamp").gameObject.SetActive (false);
									obj.transform.Find ("Get").gameObject.SetActive (false);
								}
								break;
							case 2:
								completeCount++;
								obj.transform.Find ("Stamp").gameObject.SetActive (true);
								obj.transform.Find ("Get").gameObject.SetActive (true);
								break;
							default:
								break;
							}
						}
					}
				}
				break;

				//トリプルガチャ（マルチガチャ
			case GachaDetail.GachaTimesType.Multi:
				
				//スペシャルガチャのリストを入れる
				multiSpecialGachaList = Singleton<MC_GameData>.getInstance.listL_SpecialGacha;

				//スペシャル証明
				for (int i = 0; i < multiSpecialGachaList.Count; i++) {

					// Multi repeats the per-entry cell logic without padding. Both has no case in
					// this switch, so no reward cells are created for it.
					GameObject obj = (GameObject)Instantiate (Resources.Load ("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;

					//スペシャルシートの枠の子にする
					obj.transform.SetParent (content.transform);
					obj.transform.localScale = new Vector3 (1, 1, 1);
					
					//specialガチャ獲得物があったら
					if (!string.IsNullOrEmpty (multiSpecialGachaList [i].REWARD_ICON_PATH) 
					    && !string.IsNullOrEmpty (multiSpecialGachaList [i].REWARD_ICON_NAME)
					    && (Object)obj != (Object)null) {
						
						//位置と獲得アイテム取得してスペシャルシートに乗せる
						sprite = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", multiSpecialGachaList [i].REWARD_ICON_NAME));
						if (sprite != null) {
							obj.transform.Find ("Icon").gameObject.GetComponent<Image> ().sprite = sprite;
						}

						//獲得処理ステータスによって何に乗っけるか
						switch (multiSpecialGachaList [i].GET_STATUS) {
						case 0:
							
							//var Stamp をfalse
							obj.transform.Find ("Stamp").gameObject.SetActive (false);
							obj.transform.Find ("Get").gameObject.SetActive (false);
							break;	
						case 1:

							//（リセットジェム購入ループ=1回目以降　＆　何回でも設定１回又は２回）＆　リセットジェム購入有効
							if (nSpecialCount > 2 
							    && Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX == "2"
							    && Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "1") {

								//証明
								obj.transform.Find ("Stamp").gameObject.SetActive (false);
								obj.transform.Find ("Get").gameObject.SetActive (false);
							}
							else{
								completeCount++;
								
								//証明
								obj.transform.Find("Stamp").gameObject.SetActive(false);
								obj.transform.Find("Get").gameObject.SetActive(false);
							}

							break;
						case 2:

							//証明
							completeCount++;
							
							obj.transform.Find ("Stamp").gameObject.SetActive (true);
							obj.transform.Find ("Get").gameObject.SetActive (true);
							break;
						default:
							break;
						}
					}
				}
				break;
			}
		}
		
		// SpecialCount is compared with ROULETTE_SHEET_MAX before being incremented at the end.
		// With a maximum of 2, the third call, when SpecialCount is 2, is the first to reorder the
		// sheets and add the loop text.
		isButtonClick = false;

		//リセットジェム購入ボタンが出るかどうか
		int count = int.Parse(Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX);

		//スペシャルガチャのループが上限値以上になったら
		if (SpecialCount >= count) {
			
			//Sortで置き換える
			List<GameObject> list = listSpecialGachaSheet;

			//ガチャシートからの枚数呼び出し。ガチャシート作るときにガチャシートの枚数決めてるから
			list.Sort ((x, y) =>
			           int.Parse(x.name.Replace ("SpecialGachaSheet", string.Empty)) - int.Parse (y.name.Replace ("SpecialGachaSheet", string.Empty)));
			
			//枚数分
			for (int index = 0; index < list.Count; index++) {
				// Sorting works on listSpecialGachaSheet itself and compares the parsed name
				// numbers, so sheet 2 comes before sheet 10. Each sheet numbered index+1 is then
				// sent to Common_Canvas and back, which makes it the last child of scroll. The
				// sheets end up in numeric order after the other children.
				int preIndex = list.FindIndex (obj => (index + 1).ToString () == obj.name.Replace ("SpecialGachaSheet", string.Empty));

				//該当するシートが見つかったら
				if (list.Count > preIndex && preIndex != -1) {

					//キャンパスにいれる
					GameObject hoge = list [preIndex];
					// The trip through Common_Canvas is needed because it is the change of parent
					// that moves the sheet to the end of the scroll content's child list.
					hoge.transform.SetParent (GameObject.Find ("Common_Canvas").transform);

					//違う位置に置く
					hoge.transform.SetParent (scroll.transform);
				}
			}
			
			//ループ説明文がまだなければ作る
			GameObject loopText = GameObject.Find ("GachaSheetRoopText");
			// GameObject.Find only sees active objects. The name set below lets later calls find
			// this text, so it is created only once while it stays active.
			if (loopText == null) {
				
				//ループの上に出る説明文が出る
				GameObject objLoop = (GameObject)Object.Instantiate (Resources.Load ("Graphics/Gacha/Prefab/GachaSheetRoopText", typeof(GameObject))) as GameObject;
				objLoop.name = "GachaSheetRoopText";

				//モデル読み込みスクロール上
				objLoop.transform.parent = scroll.transform;
				objLoop.transform.localScale = new Vector3 (1, 1, 1);
				// The sheet limit is shown as the raw ROULETTE_SHEET_MAX string in front of the
				// fixed Japanese sentence.
				objLoop.GetComponent<Text> ().text = Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX + "シート以降は同じ内容となります。";
			}
		}
		
		//作成したシートの数を数える
		SpecialCount++;

	}

	//再度初期値を上げガチャが引けます
	private void _onResetSpecialGachaListAPI( bool bConnect )
	{
		//APIがオフの時は何もしない
		if (!bConnect) {
			// A failed connection leaves the page unchanged. On success, cHome is asked to open
			// GACHA_DETAIL again with null data, and then this instance's ePhase is set to
			// ACT_OUT.
			return;
		}

		//ガチャ画面へ戻りNEW
		cHome.changePage(Home.E_PAGE.GACHA_DETAIL, null);

		//フェイズを変更する
		ePhase = PageBase.E_PHASE.ACT_OUT;
	}

}
