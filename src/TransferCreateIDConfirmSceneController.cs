/*
 * Shows the issued transfer password, code and expiry date, which another scene stores through the
 * static SetUTransfer. SetUTransfer must be called before this scene initializes, because
 * InitializeScene reads the stored record unchecked. Back returns to TransferCreateID and confirm
 * goes to EtcMenu, both through MainSceneController, which must exist.
 */
using UnityEngine;
using BrireFen;

/// <summary>
/// Create I Dコントロール確認.
/// </summary>
public class TransferCreateIDConfirmSceneController : SceneController
{
    #region フィールド
    /// <summary>
    /// ユーザーModel.
    /// </summary>
    private UserModel userModel;

    /// <summary>
    /// バック処理フラグ.
    /// </summary>
    private bool isBackButton;
    #endregion
    
    #region プロパティ
    /// <summary>
    /// Gets or sets 引継ぎ情報.
    /// </summary>
    /// <value>The 引継ぎ情報.</value>
    private static BrireFen.WebApi.U_TRANSFER uTRANSFER { get; set; }
    #endregion
    
    #region メソッド
    
    /// <summary>
    /// setUTransferの設定.
    /// </summary>
    /// <param name="data">Data<c>U_TRANSFER</c>.</param>
    public static void SetUTransfer(BrireFen.WebApi.U_TRANSFER data)
    {
        uTRANSFER = data;
    }
    #endregion
    
    #region Overrideメソッド
    
    /// <summary>
    /// 初期化処理.
    /// </summary>
    public override void InitializeScene()
    {
        this.userModel = new UserModel();
        isBackButton = false;
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        // The converted id must parse as an int or Parse throws. The format pads to nine digits in
        // groups of three, so 12345 becomes 000,012,345 with the group separator taken from the
        // current culture.
        string customerid = string.Format("{0:000,000,000}", int.Parse(this.userModel.ConvertDispUserID(uTRANSFER.CUSTOMERID)));

        gameObject.SearchChild("TextPasswordLabel").GetComponent<UILabel>().text = uTRANSFER.PASSWORD;
        gameObject.SearchChild("TextTransferCodeLabel").GetComponent<UILabel>().text = customerid;
        gameObject.SearchChild("TextTransferCodeLimitLabel").GetComponent<UILabel>().text = uTRANSFER.AVAILABLEDATE;
    }
	
    /// <summary>
    /// バックボタン押下時の処理.
    /// </summary>
    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            isBackButton = true;
            // Unlike the transfer confirmation screen, this assumes MainSceneController exists.
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("TransferCreateID"))
            {
                isBackButton = false;
            }
        }
    }
    #endregion
    
    #region メソッド
    /// <summary>
    /// 確認ボタン押下時の処理.
    /// </summary>
    public void OnConfirmButtonClick()
    {
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu");
    }
    #endregion
}
