/*
 * Drives the transfer confirmation screen. The start button builds a transfer model, registers
 * OnResult and starts the transfer with the model's code and password. OnResult then either offers
 * to quit the app or switches to the TransferLoad scene, depending on whether a
 * TransferMainSceneController singleton exists. Back and cancel pick their target scene the same
 * way, checking which scene controller singleton is present.
 */
using UnityEngine;
using BrireFen;
using BrireFen.Dialog;

/// <summary>
/// Class 引継ぎ確認画面.
/// </summary>
public class TransferConfirmSceneController : SceneController
{
    #region フィールド
    /// <summary>
    /// View.
    /// </summary>
    public TransferConfirmView transferConfirmView;

    /// <summary>
    /// バック処理フラグ.
    /// </summary>
    private bool isBackButton;
    #endregion
    
    #region プロパティ
    /// <summary>
    /// Gets or sets トランスファーModel.
    /// </summary>
    /// <value>The トランスファーModel.</value>
    public TransferModel transferModel
    {
        get;
        set;
    }
    #endregion
    
    #region メソッド

    /// <summary>
    /// 初期化処理.
    /// </summary>
    public override void InitializeScene()
    {
        // The flag is reset only when the common root view exists; otherwise it keeps its earlier
        // value.
        if (SingletonMonoBehaviour<CommonRootView>.Instance != null)
        {
            isBackButton = false;
            SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        }
    }
	
    /// <summary>
    /// バックボタンが押下された際の処理.
    /// </summary>
    public override void OnBackButtonClick()
    {
        // If ChangeScene refuses, the flag is cleared so back can be pressed again. If
        // MainSceneController is absent, the flag stays true and later presses are ignored.
        if (!isBackButton)
        {
            isBackButton = true;
            if (SingletonMonoBehaviour<MainSceneController>.Instance != null
                && !SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("Transfer"))
            {
                isBackButton = false;
            }
        }
    }
    
    /// <summary>
    /// 開始ボタンを押下時の処理.
    /// </summary>
    public void OnClickStartButton()
    {
        transferModel = new TransferModel();
        // The callback is set before the transfer starts so that the result always reaches
        // OnResult.
        this.transferModel.OnResult = () => { this.OnResult(); };
        transferModel.StartUserTransfer(
            this.transferModel.GetCode(),
            this.transferModel.GetPassword()
            );
    }
    
    /// <summary>
    /// キャンセルボタンを押下時の処理.
    /// </summary>
    public void onClickCancelButton()
    {
        // MainSceneController present means the screen was opened from the menu, so cancel returns
        // to EtcMenu. Otherwise it returns to the Transfer scene through the transfer controller.
        if (SingletonMonoBehaviour<MainSceneController>.Instance != null)
        {
            SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu");
        }
        else
        {
            SingletonMonoBehaviour<TransferMainSceneController>.Instance.ChangeScene("Transfer");
        }
    }
    
    /// <summary>
    /// APIコールバック.
    /// </summary>
    public void OnResult()
    {
        // Without a transfer scene controller, the only action after the transfer is a close
        // dialog that quits the app.
        if (SingletonMonoBehaviour<TransferMainSceneController>.Instance == null)
        {
            Log4u.Log("アプリを終了します");
            CommonDialogs.CreateOneButtonDialogMedium(
                string.Empty,
                CommonText.Get("Message_TransferExitConfirm"),
                CommonText.Get("Close"),
				() => Application.Quit()
				);
        }
        else
        {
            SingletonMonoBehaviour<TransferMainSceneController>.Instance.ChangeScene("TransferLoad");
        }
    }
    #endregion
}
