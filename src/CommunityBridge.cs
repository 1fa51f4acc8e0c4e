using UnityEngine;
using System.Runtime.InteropServices;

public class CommunityBridge {
	#if UNITY_IPHONE
	[DllImport("__Internal")]
	private static extern void _CommunityBridge_officialCommunityHandler(string bundleId, string categoryId);
	#endif

	private static string communityAppPackage = "com.kayac.nakamap";
	private static string communityUrl = "https://web.lobi.co/category/";
	private static string comunityAppScheme = "lobi://public_groups_tree?category=";

	/// <summary>
	/// 公式コミュニティをAndroidで開く
	/// </summary>
	/// <param name="categoryId">コミュニティカテゴリID</param>
	private void OpenOfficialCommunity_android(string categoryId) {
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				using (AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager")) {
					// パッケージからappIntentの起動
					AndroidJavaObject launchIntent = null;
					try{
						launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",communityAppPackage);
					}catch(System.Exception e){
						Debug.LogError("error Community LaunchIntent:" + e.Message);
					}

					if ( launchIntent == null ){
						//パッケージがなかったら
						Application.OpenURL(communityUrl + categoryId );
					}else{
						launchIntent.Dispose();

						using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent")) {
							using (AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri")) {
								intent.Call<AndroidJavaObject>("setAction","android.intent.action.VIEW");
								intent.Call<AndroidJavaObject>("setData", uri.CallStatic<AndroidJavaObject>("parse", comunityAppScheme + categoryId) );
								currentActivity.Call("startActivity", intent);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 公式コミュニティを開く
	/// </summary>
	public void officialCommunityHandler() {
		string categoryId = CommonSetting.Get("LOBI_APP_CATEGORY_ID");
		if ( categoryId == null ) {
			categoryId = string.Empty;
		}

		string communityUrl = CommunityBridge.communityUrl + categoryId;
		string communitySchemeUrl = CommunityBridge.comunityAppScheme + categoryId;

		#if UNITY_ANDROID && !UNITY_EDITOR
		OpenOfficialCommunity_android(categoryId);
		#endif

		#if UNITY_IPHONE && ! UNITY_EDITOR
		_CommunityBridge_officialCommunityHandler(ApplicationSheet.Bundle , categoryId);
		#endif

		#if UNITY_EDITOR
		Debug.Log("********************************************");
		Debug.Log("you are in EDITOR !!!!");
		Debug.Log("please check android UnityPlayerActivity!!!!");
		Debug.Log("bundleId:" + ApplicationSheet.Bundle );
		Debug.Log("commnityUrl:" + communityUrl);
		Debug.Log("commnitySchemeUrl:" + communitySchemeUrl);
		Debug.Log("********************************************");
		#endif
	}
}
