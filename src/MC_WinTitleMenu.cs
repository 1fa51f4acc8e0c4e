/*
 * Title-menu window set up by MC_WindowMng through a string dictionary. Awake resolves the title
 * and message Text objects, and setParam uses them, so Awake must run first. setParam fills text,
 * alignment, button labels, sound-effect names and the escape flag. It also hides grid buttons
 * based on IS_TUTORIAL and whether the build is a debug version. The button and escape handlers
 * check MC_DrawStyle first. Then they play the configured sound and either invoke the caller's
 * callback or close via the window manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// ウィンドウ：タイトルウィンドウ
/// </summary>
public class MC_WinTitleMenu : MC_WinBase
{
    private GameObject goTitle;
    private GameObject goMessage;

    public MC_WinTitleMenu() { }

    /// <summary>
    /// 起動
    /// </summary>
    private new void Awake()
    {
        // The title path is required. The message uses a Text child when one exists, and otherwise
        // the "Message" object itself. When neither exists, goMessage stays null, so message and
        // alignment keys must not be passed to such a prefab.
        goTitle   = gameObject.transform.Find("Title/Text").gameObject;
        
        //メッセージボード対応
        if (gameObject.transform.Find("Message/Text"))
        {
            goMessage = gameObject.transform.Find("Message/Text").gameObject;
        }else if(gameObject.transform.Find("Message"))
        {
            goMessage = gameObject.transform.Find("Message").gameObject;
        }else
        {

        }
        
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="dicParam"></param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        if (dicParam == null)
        {
            return;
        }

        //タイトル
        if (dicParam.ContainsKey(MC_WindowMng.KEY_TITLE))
        {
            goTitle.GetComponent<Text>().text   = dicParam[MC_WindowMng.KEY_TITLE];
        }

        //メッセージ
        if (dicParam.ContainsKey(MC_WindowMng.KEY_MESSAGE))
        {
            goMessage.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_MESSAGE];
        }

        //テキストの整列/TextAnchor.MiddleLeft等
        if (dicParam.ContainsKey(MC_WindowMng.KEY_MESSAGE_ALIGNMENT))
        {
            // The value is the integer of a TextAnchor, e.g. "3" gives MiddleLeft. int.Parse
            // throws on non-numeric text.
            goMessage.GetComponent<Text>().alignment = (TextAnchor)(int.Parse(dicParam[MC_WindowMng.KEY_MESSAGE_ALIGNMENT]));
        }

        //左ボタン名
        if (dicParam.ContainsKey(MC_WindowMng.KEY_L_BTN))
        {
            // A label key is ignored when this prefab lacks the matching button.
            if (gameObject.transform.Find("Button/LeftButton/Text"))
            {
                gameObject.transform.Find("Button/LeftButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_L_BTN];
            }
        }

        //右ボタン名
        if (dicParam.ContainsKey(MC_WindowMng.KEY_R_BTN))
        {
            if (gameObject.transform.Find("Button/RightButton/Text"))
            {
                gameObject.transform.Find("Button/RightButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_R_BTN];
            }
        }

        //中ボタン名
        if (dicParam.ContainsKey(MC_WindowMng.KEY_C_BTN))
        {
            if (gameObject.transform.Find("Button/CenterButton/Text"))
            {
                gameObject.transform.Find("Button/CenterButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_C_BTN];
            }
        }

        //-------------------------

        //左ボタンSE名
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK))
        {
            // Sound-effect names go into inherited fields that the click handlers read. Keys that
            // are absent keep the previous values.
            sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
        }

        //右ボタンSE名
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK))
        {
            sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
        }

        //中ボタンSE名
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK))
        {
            sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
        }

        //閉じる時のSE
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE))
        {
            sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
        }
        
        // Unlike the other keys, IS_TUTORIAL is read by direct indexing, so the dictionary must
        // contain it. A value of "0" hides Recovery and CacheClear.
        if("0" == dicParam["IS_TUTORIAL"])
        {
            gameObject.transform.Find("Button/Grid/Recovery_0").gameObject.SetActive(false);
            gameObject.transform.Find("Button/Grid/CacheClear_1").gameObject.SetActive(false);
        }
        //現状は未対応
        gameObject.transform.Find("Button/Grid/GameCenter_5").gameObject.SetActive(false);
        gameObject.transform.Find("Button/Grid/DataReset_6").gameObject.SetActive(false);


        // Non-debug builds also hide AllReset and TerminalInfo.
        if (false == MC_Master.isVarsion_enableDebug())
        {
            gameObject.transform.Find("Button/Grid/AllReset_7").gameObject.SetActive(false);
            gameObject.transform.Find("Button/Grid/TerminalInfo_8").gameObject.SetActive(false);
        }
        gameObject.transform.Find("Button/Grid/LocalFolder_9").gameObject.SetActive(false);

        //戻れるか
        if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE))
        {
            // Only "1" enables escape and any other value disables it. A missing key leaves
            // bEnableEscape unchanged.
            if ("1" == dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE])
            {
                bEnableEscape = true;
            }else
            {
                bEnableEscape = false;
            }
        }

    }

    /// <summary>
    /// Escape（Android実機）
    /// </summary>
    public override void onClickEscape()
    {
        if (bEnableEscape == false)
        {
            return;
        }

        MC_DrawStyle drawStyle = GetComponent<MC_DrawStyle>();

        // Escape is taken while the draw style is in PLAY or opening; a closing window ignores it.
        if (drawStyle.getState() != MC_DrawStyle.E_ACT_STATE.PLAY && drawStyle.getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        //閉じる
        Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
    }

    /// <summary>
    /// 「中ボタン」がタップされた
    /// </summary>
    /// <param name="go"></param>
    public void onCenterButtonClick(GameObject go)
    {
        MC_DrawStyle drawStyle = GetComponent<MC_DrawStyle>();

        //条件処理実行中は受け付けない
        if (drawStyle.getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            return;
        }

        //SE
        if (!string.IsNullOrEmpty(sSeCenterClick))
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCenterClick);
        }

        //呼び出し元のコールバックメソッドを実行
        if (onCenterClick != null)
        {
            // The caller receives the pressed object, tagged as button type THREE.
            onCenterClick(go, MC_WindowMng.E_BTN_TYPE.THREE);
        }
    }

    
    public void onCloseButtonClick()
    {
        MC_DrawStyle drawStyle = GetComponent<MC_DrawStyle>();

        //条件処理実行中は受け付けない
        if (drawStyle.getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            return;
        }

        //SE
        if (!string.IsNullOrEmpty(sSeCloseClick))
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCloseClick);
        }

        //呼び出し元のコールバックメソッドを実行
        if (onCloseClick != null)
        {
            // A registered callback receives this window tagged ZERO and decides for itself
            // whether to close. Without one, the window closes back toward nPrevId.
            onCloseClick(gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
        }
        else
        {
            //閉じる
            Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
        }
    }

}
