/*
 * Runs two parts of the gacha detail page: the countdowns for the single and multi (N-times)
 * fever-time buttons, and the setup of the special-gacha sheet and the swipeable banner.
 * SetFeverIni starts a repeating SetFeverUpdates tick; each tick measures time since the stored
 * fever start, CalculateRecoveryTime turns it into an "mm:ss" label, and StopFeverButton restores
 * the normal button art once the window runs out. The fever start times are shared with the
 * MC_GameMaster singleton, and each tick writes them back there. showGachaTypeButton and
 * showSpecialGachaSheet pick which button groups and sheet appear, and setGachaBannerSlide builds
 * the banner carousel as a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using SnapToCenter = UnityEngine.UI.Extensions.HorizontalScrollSnap;
public partial class GachaDetail : PageBase
{

	// FEVER TIMEカウントダウンスタート
	private void SetFeverIni() {
		// A stored timestamp of zero or less means no fever is running for that mode, so its flag
		// stays as it is and its countdown is skipped.
		if(Singleton<MC_GameMaster>.getInstance.nIsFeverTimeSingle > 0) {
			bSingleFeverUpdate = true;
		}
		if(Singleton<MC_GameMaster>.getInstance.nIsFeverTimeNTimes > 0) {
			bNTimesFeverUpdate = true;
		}
        // Converts the server timestamps to client time once here, so the first tick already has a
        // start time even if the clock check then fails.
        dTimeLastRecoveryClientSingle = MC_Clock.getClientTimeFromServerTimeStamp (Singleton<MC_GameMaster>.getInstance.nIsFeverTimeSingle);
        dTimeLastRecoveryClientNTimes = MC_Clock.getClientTimeFromServerTimeStamp (Singleton<MC_GameMaster>.getInstance.nIsFeverTimeNTimes);

		// The method is looked up by its string name, so renaming SetFeverUpdates silently stops
		// the countdown; the first call comes after one interval, not at once.
		InvokeRepeating( "SetFeverUpdates", fUpdateRecoveryRemainingTime, fUpdateRecoveryRemainingTime );
	}

	// FEVER TIMEカウントダウンストップ
	private void RemoveUpdateFever()
	{
		bSingleFeverUpdate = false;
		bNTimesFeverUpdate = false;

		// Clearing the flags alone would keep the timer firing with nothing to do, so the
		// repeating invoke is also cancelled.
		CancelInvoke ("SetFeverUpdates");
	}

	//ゲーム内部時間での経過回復数を計算
	private void SetFeverUpdates()
	{
		// Both branches work the same way and share sRecoveryRemainingTime; each runs only while
		// its flag is set, and StopFeverButton clears the flag once that countdown has ended.
		if(bSingleFeverUpdate) {
			DateTime dtTimeNow = MC_Clock.getClientTime();
			
			// 端末時刻変更判定
			bool is_correct_time = MC_Clock.verifyTimeClient();
			
			// 最終更新日時を取得
			if(is_correct_time) {
				// Only when the device clock passes verification is the start time reloaded from
				// the master; otherwise the last client start time is kept.
				dTimeLastRecoveryClientSingle = MC_Clock.getClientTimeFromServerTimeStamp( Singleton<MC_GameMaster>.getInstance.nIsFeverTimeSingle);
			}
			
			// 残り時間を総時間-差分時間 に変更
			nLastRecoveryTimeDiffSingle = MC_Clock.getTimeStampFromDateTime(dtTimeNow) - MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClientSingle);
			// The difference just computed is read as seconds by CalculateRecoveryTime; for
			// example, a start 75 seconds ago gives a difference of 75.
			sRecoveryRemainingTime = CalculateRecoveryTime (1);

			if(objFeverTimeSingle != null)
			{
				objFeverTimeSingle.transform.Find( "Text" ).gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("GachaFeverTimeText", new string[]{ sRecoveryRemainingTime.ToString() } );
			}
			// Writes the start time back to the master in server units, so the value that the next
			// tick reloads matches this tick's client start time.
			Singleton<MC_GameMaster>.getInstance.nIsFeverTimeSingle = MC_Clock.getServerTimeStampFromClientTime(MC_Clock.getTimeStampFromDateTime( dTimeLastRecoveryClientSingle ));
		}
		if(bNTimesFeverUpdate) {
			DateTime dtTimeNow = MC_Clock.getClientTime();
			
			// 端末時刻変更判定
			bool is_correct_time = MC_Clock.verifyTimeClient();
			
			// 最終更新日時を取得
			if(is_correct_time) {
				dTimeLastRecoveryClientNTimes = MC_Clock.getClientTimeFromServerTimeStamp( Singleton<MC_GameMaster>.getInstance.nIsFeverTimeNTimes);
			}
			
			// 残り時間を総時間-差分時間 に変更
			nLastRecoveryTimeDiffNTimes = MC_Clock.getTimeStampFromDateTime(dtTimeNow) - MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClientNTimes);
			sRecoveryRemainingTime = CalculateRecoveryTime (11);

			if(objFeverTimeNTimes != null)
			{
				objFeverTimeNTimes.transform.Find( "Text" ).gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("GachaFeverTimeText", new string[]{ sRecoveryRemainingTime.ToString() } );
			}
			Singleton<MC_GameMaster>.getInstance.nIsFeverTimeNTimes = MC_Clock.getServerTimeStampFromClientTime( MC_Clock.getTimeStampFromDateTime( dTimeLastRecoveryClientNTimes ));
		}
	}

	//ガチャを回せる残り時間　00:00
	private string CalculateRecoveryTime (int nTimes)
	{
		// Returned unchanged whenever the countdown is out of range, so the label reads "00:00" on
		// the tick that ends the fever.
		string sRemainTime = "00:00";

		// Only 1 selects the single button; any other value is treated as the multi button.
		if (nTimes == 1) {
			//残り秒数------------

			int nRemainSec = nFeverTimeSpan - nLastRecoveryTimeDiffSingle;
			// For example, a span of 600 and a difference of 75 leave 525, shown as "08:45". A
			// difference above the span gives a negative remainder, and a negative difference
			// (start time ahead of now) gives more than the span; both end the fever.
			if (nRemainSec > 0 && nRemainSec <= nFeverTimeSpan) {
				//00:00形式---------
				sRemainTime = string.Format ("{0:00}:{1:00}", Math.Floor ((float)(nRemainSec / 60)), Math.Floor ((float)(nRemainSec % 60)));
			} else {
				// Ends the fever on the same tick that returns "00:00", so the label and the
				// button art change together.
				StopFeverButton (1);
			}
		} else {
			//残り秒数------------
			int nRemainSec = nFeverTimeSpan - nLastRecoveryTimeDiffNTimes;
			if (nRemainSec > 0 && nRemainSec <= nFeverTimeSpan) {
				//00:00形式---------
				sRemainTime = string.Format ("{0:00}:{1:00}", Math.Floor ((float)(nRemainSec / 60)), Math.Floor ((float)(nRemainSec % 60)));
			} else {
				StopFeverButton (11);
			}
		}

		return sRemainTime;
	}

	// FEVER TIME終了時ボタン画像をもとに戻す
	private void StopFeverButton(int nTimes) {
		// Does nothing if nGachaId has no event entry.
		L_GACHA_LIST lGachaList = this.getGachaEvent(nGachaId);
		if(lGachaList != null) {
			
			// The event's own button sprite is the default; it stays in place when none of the
			// ticket cases below apply.
			AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(lGachaList.BUTTON_ASSET_PATH.ToLower());
			Sprite _sp = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", lGachaList.BUTTON_ASSET_NAME ));
			if(nTimes == 1) {
				bSingleFeverUpdate=false;
				
				// The ticket art is used only when all four ticket and purchase conditions hold;
				// otherwise the else branch loads the event's own sprite.
				if(Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag == 1 &&
				   lGachaList.SINGLE_PAY_VALUE != 0 &&
				   nPurchaseFlag == 0 &&
				   lGachaList.PURCHASE_TYPE == 0 ) {
					// For a specialType other than 0 or 1, the default sprite loaded above is
					// kept.
					if(Singleton<MC_GameMaster>.getInstance.specialType == 0 ||
					   Singleton<MC_GameMaster>.getInstance.specialType == 1) {
						assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle( ButtonAssetPath );
						// The big ticket sprite takes priority over the fever ticket sprite; the
						// GachaTicketButton name is the last choice.
						if(lGachaList.LIMIT_TYPE == 1 || Singleton<MC_GameMaster>.getInstance.specialType == 1) {
							_sp = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", "big_btn_1_gachaticket" ) );
						}
						else if(Singleton<MC_GameMaster>.getInstance.nIsFeverSingle == 1) {
							_sp = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", "btn_1_ticket_f" ) );
						}
						else {
							_sp = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", GachaTicketButton ) );
						}
					}
				}
				else {
					assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle( lGachaList.BUTTON_ASSET_PATH.ToLower() );
					_sp = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", lGachaList.BUTTON_ASSET_NAME ) );
				}
				// Both lines expect the path RareButton/01TimeRareGachaButton with a FeverTime
				// child; Find returns null if a name is missing, and the call then throws.
				currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().sprite = _sp;
				currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("FeverTime").gameObject.SetActive(false);
			}
			else {
				// The multi button always goes back to the event's TEN_BUTTON art, with no ticket
				// cases.
				bNTimesFeverUpdate=false;
				assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle( lGachaList.TEN_BUTTON_ASSET_PATH.ToLower() );
				_sp = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", lGachaList.TEN_BUTTON_ASSET_NAME ) );
				currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().sprite = _sp;
				currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("FeverTime").gameObject.SetActive(false);
			}
		}
	}

    private void showGachaTypeButton(GameObject obj)
    {
        GameObject objYellButton  = obj.transform.Find("YellButton").gameObject;
        GameObject objEventButton = obj.transform.Find("EventButton").gameObject;
        GameObject objRareButton  = obj.transform.Find("RareButton").gameObject;
		GameObject objStepButton  = obj.transform.Find("StepButton").gameObject;
		GameObject objRankButton  = obj.transform.Find("RankButton").gameObject;
		GameObject objSheetButton = obj.transform.Find("SheetButton").gameObject;
		GameObject objSpecialGachaSheet = obj.transform.Find("SpecialGachaSheet").gameObject;
        // Types 1 and 5 both show the rare buttons, and type 6 hides all five groups. Any other
        // value leaves their current state as it is; the sheet objects are set only by the check
        // below.
        switch (nGachaType)
        {
            case 0 ://通常
                objYellButton.SetActive(true);
                objRareButton.SetActive(false);
                objEventButton.SetActive(false);
				objStepButton.SetActive(false);
				objRankButton.SetActive(false);
                break;
            case 1 ://ピックアップ
                objYellButton.SetActive(false);
                objRareButton.SetActive(true);
                objEventButton.SetActive(false);
				objStepButton.SetActive(false);
				objRankButton.SetActive(false);
                break;
            case 2 ://イベント
                objYellButton.SetActive(false);
                objRareButton.SetActive(false);
                objEventButton.SetActive(true);
				objStepButton.SetActive(false);
				objRankButton.SetActive(false);
                break;
			case 3 ://ステップアップ
				objYellButton.SetActive(false);
				objRareButton.SetActive(false);
				objEventButton.SetActive(false);
				objStepButton.SetActive(true);
				objRankButton.SetActive(false);
				break;
			case 4 ://ランキング
				objYellButton.SetActive(false);
				objRareButton.SetActive(false);
				objEventButton.SetActive(false);
				objStepButton.SetActive(false);
				objRankButton.SetActive(true);
				break;
			 case 5 ://ピックアップ
				objYellButton.SetActive(false);
				objRareButton.SetActive(true);
				objEventButton.SetActive(false);
				objStepButton.SetActive(false);
				objRankButton.SetActive(false);
				break;
			 case 6 ://通常
				objYellButton.SetActive(false);
				objRareButton.SetActive(false);
				objEventButton.SetActive(false);
				objStepButton.SetActive(false);
				objRankButton.SetActive(false);
				break;
        }
		// When there is no special gacha, the page scroll is turned off, and the event object is
		// moved back to the origin so that no earlier scroll offset is left behind.
		if (nGachaSpecial != 0) {
			objSheetButton.SetActive(true);
			objSpecialGachaSheet.SetActive(true);
			objScrollView.GetComponent<ScrollRect>().enabled = true;
			objDown.enabled = true;
		} else {
			objSheetButton.SetActive(false);
			objSpecialGachaSheet.SetActive(false);
			objScrollView.GetComponent<ScrollRect>().enabled = false;
			currentGachaEventObj.GetComponent<RectTransform>().localPosition = Vector3.zero;
			objDown.enabled = false;
		}
    }

	/// <summary>
	/// Called from the sheet's reset button. It only records state and opens a Yes/No dialog;
	/// nothing here clears the sheet.
	/// </summary>
	public void resetSpecialGachaSheet(GameObject go)
	{	
		// The id comes from the name of the button's grandparent, which showSpecialGachaSheet
		// finds by the gacha id; a name that is not numeric makes int.Parse throw.
		int gachaId = int.Parse(go.transform.parent.transform.parent.name);
		GachaTimesType gachaButtonType = GachaTimesType.None;
		// Throws if gachaId is not in dicGachaList or its SPECIAL_GACHA_ID is not numeric.
		nSpecialGachaId = int.Parse(dicGachaList[gachaId].SPECIAL_GACHA_ID);
		nSpecialCount = Singleton<MC_Config>.getInstance.SPECIAL_COUNT;
		// Any specialType other than 1 is treated as the multi button.
		if(Singleton<MC_GameMaster>.getInstance.specialType == 1){
			gachaButtonType = GachaTimesType.Single;
		}else{
			gachaButtonType = GachaTimesType.Multi;
		}
		nGachaButtonType = (int)gachaButtonType;

		Dictionary<string,string> bt = new Dictionary<string, string>() ;
		string title = Singleton<MC_CommonText>.getInstance.Get("ConfirmSheetSkip_DialogTitle");
		string text = Singleton<MC_CommonText>.getInstance.Get("ConfirmSheetSkip_DialogText");
		bt.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
		bt.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
		// "Reset_SpecialGachaSheet" identifies this dialog; No sits on the left button and Yes on
		// the right.
		_createErrorDialog("Reset_SpecialGachaSheet", (int)MC_WindowMng.WINDOW_TYPE.GENERAL, title , text ,MC_WindowMng.E_BTN_TYPE.TWO, bt);
	}

	/// <summary>
	/// The sheet is built only when specialGachaId is nonzero; gachaButtonType chooses both the
	/// title art and the list request made to the server.
	/// </summary>
	private void showSpecialGachaSheet(int gachaId,int specialGachaId, GachaTimesType gachaType, GachaTimesType gachaButtonType)
	{
		if(specialGachaId != 0){
            

            string sheetTextAssetPath       = String.Empty;
			// Both and Multi share the 10gacha title art; None matches no case, so the asset name
			// stays empty.
			switch (gachaButtonType) {     
				case GachaTimesType.Single:
					sheetTextAssetPath = "gacha_name";
					break;
				case GachaTimesType.Multi:
					sheetTextAssetPath = "10gacha_name";
					break;
				case GachaTimesType.Both:
					sheetTextAssetPath = "10gacha_name";
					break;
			}
			// Finds the gacha object in the scene by its numeric name, which is the same naming
			// that resetSpecialGachaSheet parses back.
			GameObject gachabuttons = GameObject.Find("" + gachaId).transform.Find("SpecialGachaSheet").gameObject;
			// Only the first sheet seen for a special id is kept; later calls with the same id do
			// not replace it.
			if(!dicSpecialGachaList.ContainsKey(specialGachaId)){
				dicSpecialGachaList.Add (specialGachaId, gachabuttons);
			}

			gachabuttons.transform.Find("SheetDetailButton").GetComponent<Button>().onClick.AddListener(() => {
				_onClick(gachabuttons.transform.Find("SheetDetailButton").gameObject);
			});
			gachabuttons.transform.Find("ResetButton").transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SheetSkip");
			gachabuttons.transform.Find("ResetButton").GetComponent<Button>().onClick.AddListener(() => {
				resetSpecialGachaSheet(gachabuttons.transform.Find("ResetButton").gameObject);
			});

            

            // The title art and the detail-button art both come from the shared ButtonAssetPath
            // bundle.
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);

            
            Sprite _sp              = null;
            _sp = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", sheetTextAssetPath));
            gachabuttons.transform.Find("SheetText").GetComponent<Image>().sprite = _sp;
            _sp = assetBundle.LoadAsset<Sprite> (string.Format ("{0}.png", "sheet_detail"));
            gachabuttons.transform.Find("SheetDetailButton").GetComponent<Image>().sprite = _sp;


            // The list comes back through _onGetSpecialGachaListAPI; the third argument is always
            // 0 here.
            GetSpecialGachaListAPI getSpecialGachaListAPI = new GetSpecialGachaListAPI(specialGachaId,(int)gachaButtonType,0,_onGetSpecialGachaListAPI);
			// The key joins both ids as text, for example gacha 12 with special id 3 gives
			// "GetSpecialGachaListAPI_123". The same key is used for create and request.
			Singleton<MC_ApiMng>.getInstance.createApi("GetSpecialGachaListAPI_" + gachaId + specialGachaId, getSpecialGachaListAPI);
			Singleton<MC_ApiMng>.getInstance.request("GetSpecialGachaListAPI_" + gachaId + specialGachaId);
		}
	}

    // ガチャバナー画像3枚表示対応
  	IEnumerator setGachaBannerSlide(L_GACHA_LIST lGachaList, GameObject obj, int count)
	{
		// Create Child Game Object Content
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle( "gacha_banner" );
		Sprite _sp = null;
		// count must not exceed the number of comma-separated names; for example, "a,b,c" supports
		// a count of up to 3, and a larger count throws inside the loop.
		string[] assets = lGachaList.ASSET_NAME.Split(',');
		string bannerName = "GachaBannerImage";
        if ( lGachaList.USE_EVENT_POINT_ID != 0 ) {
            bannerName = "GachaBannerImage";
        }

		// Container for the banner images; it is placed under the GachaBannerImage child with unit
		// scale and zero offset.
		GameObject contentObj = Instantiate(Resources.Load(PrefabsBannerContent, typeof(GameObject))) as GameObject;
		contentObj.transform.SetParent(obj.transform.Find( bannerName ));
		contentObj.transform.localScale = Vector3.one;
		contentObj.transform.localPosition = Vector3.zero;
		contentObj.name = "BannerContent";
		
		// Images are named GachaBannerImage0, GachaBannerImage1 and so on, in the same order as
		// ASSET_NAME.
		for(int i = 0; i < count; i++)
		{
			// Create Child Game Object images
			_sp = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", assets[i]));
			GameObject image = Instantiate(Resources.Load(PrefabsGachaBannerImage, typeof(GameObject))) as GameObject;
			image.transform.SetParent(contentObj.transform);
			image.name = "GachaBannerImage" + i.ToString();
			image.transform.localScale = Vector3.one;
			image.gameObject.GetComponent<Image>().sprite = _sp;
		}
		
		// The scroll and snap components are added only after this frame ends, once the content
		// and images above are in the hierarchy.
		yield return new WaitForEndOfFrame(); // まちます
		// ScrollRect is added and given its content before the snap component is added; scrolling
		// is horizontal only and without inertia.
		obj.transform.Find( bannerName ).gameObject.AddComponent<ScrollRect>();
		obj.transform.Find( bannerName ).gameObject.GetComponent<ScrollRect>().content = contentObj.GetComponent<RectTransform>();
		obj.transform.Find( bannerName ).gameObject.GetComponent<ScrollRect>().vertical = false;
		obj.transform.Find( bannerName ).gameObject.GetComponent<ScrollRect>().inertia = false;
		// HorizontalScrollSnap from UI Extensions, under the SnapToCenter alias; it starts on the
		// first banner and snaps quickly on short swipes.
		obj.transform.Find( bannerName ).gameObject.AddComponent<SnapToCenter>();
		obj.transform.Find( bannerName ).gameObject.GetComponent<SnapToCenter>().transitionSpeed = 20f;
		obj.transform.Find( bannerName ).gameObject.GetComponent<SnapToCenter>().UseFastSwipe = true;
		obj.transform.Find( bannerName ).gameObject.GetComponent<SnapToCenter>().FastSwipeThreshold = 1;
		obj.transform.Find( bannerName ).gameObject.GetComponent<SnapToCenter>().StartingScreen = 0;
		obj.transform.Find( bannerName ).gameObject.AddComponent<SlideGachaBanner>();
		// RectMask2D clips the banners that lie outside the frame.
		obj.transform.Find( bannerName ).gameObject.AddComponent<RectMask2D>();
		obj.transform.Find( bannerName ).gameObject.AddComponent<Button>();
		obj.transform.Find( bannerName ).gameObject.GetComponent<Button>().transition = Selectable.Transition.None;
		// A tap anywhere on the banner area advances it through SlideGachaBanner.Slide; the button
		// has no visual transition.
		obj.transform.Find( bannerName ).gameObject.GetComponent<Button>().onClick.AddListener(() => {
			obj.transform.Find( bannerName ).gameObject.GetComponent<SlideGachaBanner>().Slide();
		});
    }
}
