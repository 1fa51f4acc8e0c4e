using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// MC鯖管理用ウィンドウ汎用クラス
/// ２ボタン式のダイアログ復帰確認
/// </summary>
public class MC_WinRecovery : MC_WinBase
{
    private GameObject goTitle;
    private GameObject goMessage;

    private void Awake()
    {
        // The lookups search this dialog's own children by name.
        goTitle = gameObject.SearchChild("DialogTitle");
        goMessage = gameObject.SearchChild("Message");
    }

    /// <summary>
    /// パラメータをセットする（オーバーライド）
    /// </summary>
    /// <param name="dicParam">パラメータ辞書</param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        // Title and message keys are both required; a missing key or null dictionary throws.
        goTitle.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_TITLE];
        goMessage.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_MESSAGE];
    }

    /// <summary>
    /// YESボタンをクリックした時の処理
    /// </summary>
    public void cbYesButtonClick()
    {
        // SE再生
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
        // Yes and No differ only in sound; both close back to window 0 with no callback.
        Singleton<MC_WindowMng>.getInstance.closeWindow(0);
    }

    /// <summary>
    /// NOボタンをクリックした時の処理
    /// </summary>
    public void cbNoButtonClick()
    {
        // SE再生
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel");
        Singleton<MC_WindowMng>.getInstance.closeWindow(0);
    }
}
