/*
 * Returns the app's internal storage path on Android by passing the current Unity activity to a
 * static Java plugin method and returning the string that method yields.
 */
using UnityEngine;

// ユーザデータパス取得インターフェース
public class InternalDataPath {
    // ユーザデータパス取得処理
    public static string getInternalDataPath ()
    {
        // The nested using blocks dispose each Java handle in reverse order of creation, after the
        // plugin's result has been copied into this managed string.
        string path = string.Empty;

        // AndroidJavaClass 生成(引数：インスタンスを取得したいクラス)
        using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // AndroidJavaClass.GetStatic :static変数取得(引数：取得するstatic変数名)
            // プラグインからカレントアクティビティ取得
            using (AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // AndroidJavaClass 生成(引数：インスタンスを取得したいクラス)
                using (AndroidJavaClass plugin = new AndroidJavaClass ("jp.co.elbenor.internaldatapathplugin.Storage"))
                {
                    // AndroidJavaClass.CallStatic :static関数呼び出し(引数：呼び出す関数名，引数)
                    // プラグイン実行
                    path = plugin.CallStatic<string> ("GetInternalStoragePath", activity);
                }
            }
        }

        return path;
    }
}
