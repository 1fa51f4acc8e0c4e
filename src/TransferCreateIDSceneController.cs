/*
 * Lets the user enter a password and request a transfer code. OnClickPublishButton validates the
 * password, then creates a TransferModel whose result callback is OnResult. OnResult stores the
 * issued transfer record in TransferCreateIDConfirmSceneController before switching scenes, so the
 * confirmation screen has data to show. Back returns to TransferMenu.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using BrireFen;
using BrireFen.Dialog;

/// <summary>
/// Create I Dコントローラー.
/// </summary>
public class TransferCreateIDSceneController : SceneController
{
    #region フィールド
    /// <summary>
    ///Create ViewのView.
    /// </summary>
    public TransferCreateIDView TransferCreateIDView;
    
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
    public TransferModel transferModel { get; set; }
    #endregion
    
    #region メソッド

    /// <summary>
    /// 初期化処理.
    /// </summary>
    public override void InitializeScene()
    {
        isBackButton = false;
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        // The view receives its password object before Init, so Init can use it.
        this.TransferCreateIDView.TransferPassword = gameObject.SearchChild("TransferPassword");
        this.TransferCreateIDView.Init();
    }

    /// <summary>
    /// バックボタン押下時の処理.
    /// </summary>
    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            isBackButton = true;
            // The flag is cleared again if the scene change is refused, so back stays usable.
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferMenu"))
            {
                isBackButton = false;
            }
        }
    }
    
    /// <summary>
    /// APIコールバック.
    /// </summary>
    public void OnResult()
    {
        // Stored before ChangeScene because the confirmation scene reads this record in its
        // InitializeScene.
        TransferCreateIDConfirmSceneController.SetUTransfer(this.transferModel.pulishUserTransfer.UTRANSFER);
        Log4u.Log("引継ぎ発行情報確認画面に遷移します。",LogErrorLevel.DEBUG);
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferCreateIDConfirm");
    }
    
    /// <summary>
    /// データ引継ぎ番号を合わせるためのボタン処理.
    /// </summary>
    public void OnClickPublishButton()
    {
        string pass = gameObject.SearchChild("TransferPassword").GetComponent<UILabel>().text;
        // Accepts 6 to 12 ASCII letters or digits. For example, abc12 (5 characters) or abc-123
        // (hyphen) shows the error dialog, while abc123 is sent.
        if (pass.Length>=6 && pass.Length<=12 && Regex.Match(pass, @"^[a-zA-Z0-9]+$").Success)
        {
            transferModel = new TransferModel();
            // The callback is registered before the request so the result reaches OnResult.
            transferModel.OnResult = () => { this.OnResult(); };
            transferModel.PublishUserTransfer(pass);
        }else{
			CommonDialogs.CreateOneButtonDialogMedium(
	            string.Empty,
	            CommonText.Get("Message_TransferPublish2"),
	            CommonText.Get("Close"));
            return;
        }
    }
    #endregion
}
