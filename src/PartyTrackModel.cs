/*
 * Forwards app-start, payment and custom-event tracking calls to Partytrack. Each public method
 * first logs the WebApiController singleton's isReleaseApp flag when that singleton exists. It
 * then calls Partytrack only if the singleton exists, isReleaseApp is true and usePartyTrack is
 * set; otherwise the call is silently dropped. Instances hold no state beyond two fixed flags, so
 * any instance behaves the same.
 */
using UnityEngine;

using BrireFen.WebApi;

public class PartyTrackModel {

	//Android用
	private static int partyTrack_android_appId = 0;
	private static string partyTrack_android_appKey = "YOUR_PARTYTRACK_ANDROID_APP_KEY";
	//iOs
	private static int partyTrack_ios_appId = 0;
	private static string partyTrack_ios_appKey = "YOUR_PARTYTRACK_IOS_APP_KEY";
	
	/// <summary>
	/// Public so callers can pass it as the currency argument of SendPayment.
	/// </summary>
	public static string itemPriceCurrency_JPY = "JPY";
	
	/// <summary>
	/// Checked only inside the release gate, so debug info opens solely in release builds and only
	/// when this is set.
	/// </summary>
	private bool useOutputDebug = false;
	/// <summary>
	/// Setting this false suppresses every Partytrack call, while the flag logging before each gate
	/// still runs.
	/// </summary>
	private bool usePartyTrack = true;
	public PartyTrackModel() {
	}

	public void SendAppStart(){
		if (SingletonMonoBehaviour<WebApiController>.Instance != null) {
			Log4u.Log("API URL::" + SingletonMonoBehaviour<WebApiController>.Instance.ApiUrl, LogErrorLevel.INFO);
			Log4u.Log("partytrack SendAppStart isReleaseApp?" + SingletonMonoBehaviour<WebApiController>.Instance.isReleaseApp.ToString(), LogErrorLevel.INFO);
		}
		
		if (SingletonMonoBehaviour<WebApiController>.Instance != null && SingletonMonoBehaviour<WebApiController>.Instance.isReleaseApp == true && usePartyTrack) {
			if (useOutputDebug){
				Partytrack.openDebugInfo();
			}
			
			Log4u.Log("paytrack Partytrack.start send", LogErrorLevel.INFO);
			Partytrack.start(partyTrack_android_appId, partyTrack_android_appKey);
		}
	}

	public void SendPayment(string itemName, int itemNum, string itemPriceCurrency, double itemPrice){
		if (SingletonMonoBehaviour<WebApiController>.Instance != null) {
			Log4u.Log("partytrack SendPayment isReleaseApp?" + SingletonMonoBehaviour<WebApiController>.Instance.isReleaseApp.ToString(), LogErrorLevel.INFO);
		}
		
		if (SingletonMonoBehaviour<WebApiController>.Instance != null && SingletonMonoBehaviour<WebApiController>.Instance.isReleaseApp == true && usePartyTrack){
			Log4u.Log("paytrack Partytrack.payment send::" + itemName + ", " + itemPrice, LogErrorLevel.INFO);
			Partytrack.sendPayment(itemName, itemNum, itemPriceCurrency, itemPrice);
		}
	}

	public void SendCustomEvent(int eventId){
		if (SingletonMonoBehaviour<WebApiController>.Instance != null) {
			Log4u.Log("partytrack SendCustomEvent isReleaseApp?" + SingletonMonoBehaviour<WebApiController>.Instance.isReleaseApp.ToString(), LogErrorLevel.INFO);
		}

		if (SingletonMonoBehaviour<WebApiController>.Instance != null && SingletonMonoBehaviour<WebApiController>.Instance.isReleaseApp == true && usePartyTrack) {
			Log4u.Log("paytrack Partytrack.send eventId::" + eventId, LogErrorLevel.INFO);
			Partytrack.sendEvent(eventId);
		}
	}
}
