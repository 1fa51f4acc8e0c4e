/*
 * Validates the transfer ID and password entered on this screen, asks the server to confirm them,
 * and moves on when the confirmation names a user. OnClickSendButton checks the two labels,
 * converts the displayed ID into a user ID, and sends it with the password through a new
 * TransferModel whose OnResult points at OnResult. OnResult then stores the code and password on
 * that model and opens "TransferConfirm". It uses TransferMainSceneController when one exists and
 * MainSceneController otherwise.
 */
using BrireFen.Dialog;
using UnityEngine;

/// <summary>
/// データ引継ぎ設定シーンコントローラー
/// </summary>
public class TransferSceneController : SceneController
{
    public TransferModel transferModel;

    public TransferView transferView;
    public UserModel userModel;
    private bool isBackButton = false;
    #region 初期化
    /// <summary>
    /// シーンを初期化します。
    /// </summary>
    public override void InitializeScene()
    {
        userModel = new UserModel();
        if (SingletonMonoBehaviour<CommonRootView>.Instance != null)
        {
            isBackButton = false;
            SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        }
        transferView.Init();
    }

    #endregion

    /// <summary>
    /// Androidの戻るボタンの処理をします。
    /// </summary>
    public override void OnBackButtonClick()
    {
        if (isBackButton) return;
        // Set before the change so that repeated presses are ignored. It is cleared again only
        // when ChangeScene reports failure.
        isBackButton = true;

        if (SingletonMonoBehaviour<MainSceneController>.Instance != null)
        {
            if (SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferMenu") == false)
            {
                //エラーとなったら押せるようにする。
                isBackButton = false;
            }
        }
    }
    #region 右ボタン処理
    /// <summary>
    /// Callback from ConfirmUserTransfer. A null UTRANSFER or a USERID of 0 counts as no match and
    /// shows the check-your-ID dialog.
    /// </summary>
    public void OnResult()
    {
        ///「userID」と保存しておいたパスワードを送って、データがあれば、一致しているかを返します
        if (transferModel.confirmUserTransfer.UTRANSFER != null && transferModel.confirmUserTransfer.UTRANSFER.USERID != 0)
        {
            //次のページへ
            Log4u.Log("引継ぎ開始画面に遷移します。", LogErrorLevel.DEBUG);
            // The ID is read again from the label and converted the same way as in
            // OnClickSendButton. It is then stored with the password for the confirm screen.
            transferModel.SetCode(userModel.ConvertUserIDFromDispUserID(gameObject.SearchChild("CodeText").GetComponent<UILabel>().text).ToString());
            transferModel.SetPassword(gameObject.SearchChild("PasswordText").GetComponent<UILabel>().text);
            if (SingletonMonoBehaviour<TransferMainSceneController>.Instance != null)
            {
                SingletonMonoBehaviour<TransferMainSceneController>.Instance.ChangeScene("TransferConfirm");
            }
            else
            {
                SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferConfirm");                
            }
        }
        else
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_TransferConfirm"), CommonText.Get("Close"));
        }
    }

    /// <summary>
    /// 「送信」ボタンの処理
    /// </summary>
    public void OnClickSendButton()
    {
        string code = this.gameObject.SearchChild("CodeText").GetComponent<UILabel>().text;
        string password = this.gameObject.SearchChild("PasswordText").GetComponent<UILabel>().text;
        int parsedCode;


        
        // どちらかが空白だったら、警告を表示します
        if (string.IsNullOrEmpty(code.Replace(" ", string.Empty).Replace("　", string.Empty)) || string.IsNullOrEmpty(password.Replace(" ", string.Empty).Replace("　", string.Empty)))
        {
            /// <summary>
            /// 「ID、またはパスワードを確認して下さい。」をコールします
            /// </summary>
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_TransferConfirm"), CommonText.Get("Close"));
            // Whitespace-only input also ends here, because both half-width and full-width spaces
            // are stripped before the empty check.
            return;
        }
        /// 「userID」は0～99999～までの半角数字なので もし９桁でない場合Error
        
        else if (code.Length != 9 || !int.TryParse(code, out parsedCode) || parsedCode < 0)
        {
            /// <summary>
            /// 「ID、またはパスワードを確認して下さい。」をコールします
            /// </summary>
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_TransferConfirm"), CommonText.Get("Close"));
            // The code must be exactly nine characters that parse as a non-negative int.
            // "123456789" passes and "12345678" fails the length test. "-12345678" is nine
            // characters but parses to a negative value, so it is rejected.
            return;
        }

        string ConfirmCode = userModel.ConvertUserIDFromDispUserID(code).ToString();

        
        /// 「userID」と保存しておいたパスワードを送って、データがあれば、一致しているかを返します
        transferModel = new TransferModel();
            
        // A fresh model is created for each send, and OnResult is assigned before the request so
        // that the reply reaches this scene.
        transferModel.OnResult = OnResult;
        transferModel.ConfirmUserTransfer(ConfirmCode, password);
        
    }

    /// <summary>
    /// 「キャンセル」ボタンの処理
    /// </summary>
    public void OnClickCancelButton()
    {
        if (SingletonMonoBehaviour<MainSceneController>.Instance != null)
        {
            SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferMenu");            
        }
        else
        {
            // Without a MainSceneController, the WebApiController singleton is destroyed and Title
            // is loaded directly with no fade.
            Destroy(SingletonMonoBehaviour<WebApiController>.Instance);
            Application.LoadLevel("Title");    
        }
    }
    #endregion
}
