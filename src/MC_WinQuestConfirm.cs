/*
 * Confirmation dialog that darkens the shared "WindowFilter" overlay to alpha 192 when it starts
 * and sets it back to alpha 32 when closed through CloseDialog; cbTitleClick closes it and then
 * reports a left-button click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// MC鯖管理用ウィンドウ汎用クラス
/// ２ボタン式のダイアログで確認
/// </summary>
public class MC_WinQuestConfirm : MC_WinBase
{
    // Use this for initialization
    void Start()
    {
        GameObject go = GameObject.Find("WindowFilter");
        if (go != null) go.GetComponent<Image>().color = new Color32(0, 0, 0, 192);
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// タイトルに戻るボタンをクリック
    /// </summary>
    public void cbTitleClick()
    {
        // Clicks are ignored unless this window is the manager's current window, so a dialog
        // covered by another cannot act.
        if (Singleton<MC_WindowMng>.getInstance.getCurrentWindowId() != nEntryId)
        {
            return;
        }

        Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);

        if (onLeftClick != null)
        {
            // The callback runs after the close and receives null instead of a GameObject.
            onLeftClick(null, MC_WindowMng.E_BTN_TYPE.ONE);
        }
    }

    /// <summary>
    /// 右ボタンをクリック
    /// </summary>
    public void CloseDialog()
    {
        // SE再生
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        Singleton<MC_WindowMng>.getInstance.closeWindow(0);
        GameObject go = GameObject.Find("WindowFilter");
        if (go != null) go.GetComponent<Image>().color = new Color32(0, 0, 0, 32);
    }

}
