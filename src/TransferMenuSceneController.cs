/*
 * Handles the transfer menu screen, where button taps and the Android back button move to other
 * screens through MainSceneController. InitializeScene subscribes the short-tap and long-tap
 * handlers to Gesture events and FinalizeScene removes them, so the two must stay paired. Both tap
 * handlers find the 2D collider under the touch and dispatch by the collider object's name to the
 * same three button methods. isBackButton blocks repeat back presses until a scene change reports
 * failure.
 */
using UnityEngine;

/// <summary>
/// 引継ぎメニューシーンコントローラー
/// </summary>
public class TransferMenuSceneController : SceneController
{
    /// <summary>
    /// 引継ぎメニュービュー
    /// </summary>
    public TransferMenuView transferMenuView;
    /// <summary>
    /// 戻るボタン押下済みフラグ
    /// </summary>
    private bool isBackButton = false;
    
    #region 初期化
    /// <summary>
    /// シーンを初期化します。
    /// </summary>
    public override void InitializeScene()
    {
        isBackButton = false;
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        // These events are reached through the type, so without the matching removal in
        // FinalizeScene the handlers would stay subscribed after leaving the screen and fire more
        // than once when it is reopened.
        Gesture.onShortTapE += onShortTap;
        Gesture.onLongTapE += onLongTap;

        Log4u.Log("SettingSceneController::InitializeScene", LogErrorLevel.DEBUG);
    }
    #endregion
    
    /// <summary>
    /// Androidの戻るボタンの処理をします。
    /// </summary>
    public override void OnBackButtonClick()
    {
        if (isBackButton) return;
        // Set before the change so that a second press arriving during the transition returns
        // early.
        isBackButton = true;

        if (SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu") == false)
        {
            //エラーとなったら押せるようにする。
            isBackButton = false;
        }    
    }

    /// <summary>
    /// シーンを終了します。次のシーンがLoadされた後に呼ばれます。
    /// </summary>
    public override void FinalizeScene()
    {
        Gesture.onShortTapE -= onShortTap;
        Gesture.onLongTapE -= onLongTap;

        Log4u.Log("SettingSceneController::FinalizeScene", LogErrorLevel.DEBUG);
    }

    /// <summary>
    /// 引継ぎボタン押下時処理
    /// </summary>
    public void OnTransferButton()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("Transfer");
    }
    /// <summary>
    /// IDボタン押下時処理
    /// </summary>
    public void OnIDButton()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferCreateID");
    }

    /// <summary>
    /// 詳細ボタン押下時処理
    /// </summary>
    public void OnDetailButton()
    {        
        // The HelpURL setting is used as a format string, with the WebApiController's WebUrl
        // passed as argument {0}.
        string url = string.Format(CommonSetting.Get("HelpURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
        Application.OpenURL(url);
    }

    /// <summary>
    /// ショートタップした時の処理
    /// </summary>
    /// <param name="pos">位置</param>
    private void onShortTap(Vector2 pos)
    {
        // コライダーの設定されたゲームオブジェクトを物理演算で取得
        Vector3 screenPos = Camera.main.ScreenToWorldPoint(pos);
        // OverlapPoint returns a collider at the tapped world point, or null when nothing is
        // there. A collider with any other name falls through all three name checks.
        Collider2D col2d = Physics2D.OverlapPoint(screenPos);
        if (col2d != null)
        {
            //ボタンを押して選択している場合
            if (col2d.name == "IDButton")
            {
                Log4u.Log("IDButton", LogErrorLevel.DEBUG); 
                OnIDButton();
            }
            else if (col2d.name == "TransferButton")
            {
                Log4u.Log("TransferButton", LogErrorLevel.DEBUG);
                OnTransferButton();
            }
            else if (col2d.name == "DetailButton")
            {
                Log4u.Log("DetailButton", LogErrorLevel.DEBUG);
                OnDetailButton();
            }
        }
    }

    /// <summary>
    /// ロングタップした時の処理
    /// </summary>
    /// <param name="tap">タップ情報</param>
    private void onLongTap(Tap tap)
    {
        // コライダーの設定されたゲームオブジェクトを物理演算で取得
        Vector3 screenPos = Camera.main.ScreenToWorldPoint(tap.pos);
        // Long taps are handled the same way as short taps, using the tap's position.
        Collider2D col2d = Physics2D.OverlapPoint(screenPos);
        if (col2d != null)
        {
            //ボタンを押して選択している場合
            if (col2d.name == "IDButton")
            {
                Log4u.Log("IDButton", LogErrorLevel.DEBUG);
                OnIDButton();
            }
            else if (col2d.name == "TransferButton")
            {
                Log4u.Log("TransferButton", LogErrorLevel.DEBUG);
                OnTransferButton();
            }
            else if (col2d.name == "DetailButton")
            {
                Log4u.Log("DetailButton", LogErrorLevel.DEBUG);
                OnDetailButton();
            }

        }
    }

}
