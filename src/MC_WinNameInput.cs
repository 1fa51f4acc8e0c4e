/*
 * Holds a name-entry dialog. A caller seeds the caution text and the input field through setParam.
 * CheckUserName reads the field back into sInputName and enables the center button only for a
 * length it accepts. Each button handler forwards to the matching callback from the base class
 * with its own button type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// MC鯖管理用ウィンドウ入力汎用クラス
/// </summary>
public class MC_WinNameInput : MC_WinBase
{
    /// <summary>プレイヤーネームの最大半角文字数</summary>
    private const int LENGTH_PLAYER_NAME_MAX = 9;

    private GameObject goTitle;

    /// <summary>メッセージ表示用オブジェクト</summary>
    private GameObject goMessage;

    /// <summary> 入力したプレイヤー名 </summary>
    public string sInputName;

    private void Awake()
    {

    }

    /// <summary>
    /// パラメータをセットする（オーバーライド）
    /// </summary>
    /// <param name="dicParam">パラメータ辞書</param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        if (dicParam == null)
        {
            return;
        }

        // Each key is applied only when present, so a caller can set the caution text, the name,
        // both, or neither.
        if (dicParam.ContainsKey("Caution"))
        {
            // 警告メッセージテキスト
            transform.Find("Message/Caution").GetComponent<Text>().text = dicParam["Caution"];
        }

        if (dicParam.ContainsKey("Name"))
        {
            // プレイヤー名表示テキスト
            transform.Find("InputField").gameObject.GetComponent<InputField>().text = dicParam["Name"];
        }
    }

    /// <summary>
    /// ユーザーネーム入力チェック
    /// </summary>
    public void CheckUserName()
    {
        sInputName = transform.Find("InputField").gameObject.GetComponent<InputField>().text;
        // Example: "abcdefghij" has length 10, above 9, so the warning is shown and the center
        // button is disabled; an empty field also disables the button but leaves the caution text
        // as it was; "abc" clears the caution and enables the button.
        if (sInputName.Length == 0 || sInputName.Length > LENGTH_PLAYER_NAME_MAX)
        {
            // 半角10文字以上
            if (sInputName.Length > LENGTH_PLAYER_NAME_MAX)
            {
                // 警告メッセージ
                transform.Find("Message/Caution").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_LengthOver");
            }
            transform.Find("Button/CenterButton").gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.Find("Message/Caution").GetComponent<Text>().text = string.Empty;
            transform.Find("Button/CenterButton").gameObject.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// 右ボタンをクリックした時の処理
    /// </summary>
    public void onRightButtonClick()
    {
        // Right, left, center and close map to ONE, TWO, THREE and ZERO, which is how a shared
        // handler tells the buttons apart.
        if (onRightClick != null)
        {
            onRightClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ONE);
        }
    }

    /// <summary>
    /// 左ボタンをクリックした時の処理
    /// </summary>
    public void onLeftButtonClick()
    {
        if (onLeftClick != null)
        {
            onLeftClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.TWO);
        }
    }

    /// <summary>
    /// 中央ボタンをクリックした時の処理
    /// </summary>
    public void onCenterButtonClick()
    {
        if (onCenterClick != null)
        {
            onCenterClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.THREE);
        }
    }

    /// <summary>
    /// 閉じるボタンをクリックした時の処理
    /// </summary>
    public void onCloseButtonClick()
    {
        // Without a close handler the window closes itself through the window manager, going back
        // to nPrevId.
        if (onCloseClick != null)
        {
            onCloseClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
        }
        else
        {
            Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
        }
    }
}
