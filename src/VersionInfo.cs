/*
 * Reports the app's version name through Unity and its Android version code through the
 * PackageManager. GetPackageInfo reaches the PackageManager by going from the current activity to
 * the application context.
 */
using UnityEngine.UI;
using UnityEngine;

// バージョン情報取得インターフェース
public class VersionInfo
{
    // アプリケーションバージョン取得処理
    // (C#ライブラリ利用)
	public static string getAppliVersion()
	{
		string sVersion = string.Empty;
		sVersion = Application.version;
		return sVersion;
	}

    // ビルドバージョン取得処理
    // (Java5.0以上の関数を呼び出し、取得する)
	public static string getBuildVersion()
	{
		// The "0.0.0" default is replaced by the versionCode integer as text; for example, a code
		// of 12 becomes "12".
		string sVersion = "0.0.0";

		using (var Info = GetPackageInfo())
		{
			// Get the 'int' field named 'versionCode'
			sVersion = Info.Get<int>("versionCode").ToString();
		}

		return sVersion;
	}

	/// プラグイン呼び出し共通関数
	private static AndroidJavaObject GetPackageInfo()
	{
		using (AndroidJavaClass player
			= new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity
				= player.GetStatic<AndroidJavaObject>("currentActivity"))
				using (AndroidJavaObject context
					= activity.Call<AndroidJavaObject>("getApplicationContext"))
					using (AndroidJavaObject packageManager
						= context.Call<AndroidJavaObject>("getPackageManager"))
						using (AndroidJavaClass packageManagerClass =
							new AndroidJavaClass("android.content.pm.PackageManager"))
							{
								string packageName = context.Call<string>("getPackageName");
								int getActivitiesFlag = packageManagerClass.GetStatic<int>("GET_ACTIVITIES");
								
								// Only the returned PackageInfo outlives these using blocks, and
								// getBuildVersion disposes it.
								return packageManager.Call<AndroidJavaObject>
									("getPackageInfo", packageName, getActivitiesFlag);
							}
	}
}
