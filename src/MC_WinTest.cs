/*
 * Test window whose only behaviour is click handling. When it is the current window and its
 * MC_DrawStyle is in PLAY, a click asks MC_WindowMng to load another "Win_Test" prefab in CHANGE
 * mode if nEntryId is below 2. Otherwise the click closes the current window. setParam ignores its
 * parameters.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// ウィンドウ：テスト
/// </summary>
public class MC_WinTest : MC_WinBase
{
    public MC_WinTest()
    {
    }

    void OnDestroy()
    {
    }

    /************************************/
    //ウィンドウで必要な処理を書く
    //  初期化、ボタン配置等
    /************************************/
    public override void setParam(Dictionary<string, string> dicParam)
    {

    }

    /// <summary>
    /// クリック制御
    /// </summary>
    public void cbWindowClick()
    {
        //カレントウィンドウが自身でない場合は無視
        if (Singleton<MC_WindowMng>.getInstance.getCurrentWindowId() != nEntryId)
        {
            // Clicks on windows below the topmost one are dropped.
            return;
        }

        // This expects an MC_DrawStyle component on the same GameObject.
        MC_DrawStyle drawStyle = GetComponent<MC_DrawStyle>();

        //PLAY中のみクリックを受け付ける
        if (drawStyle.getState() == MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            //= クリック処理 ==================================================================================
            if (nEntryId < 2)
            {
                Singleton<MC_WindowMng>.getInstance.addLoadPrefab(
                    MC_WindowMng.E_ADD_MODE.CHANGE,
                    "Win_Test",
                    "Graphics/Common/Prefab/",
                    null
                    );
            }
            else
            {
                // Entry ids of 2 and above close instead of opening another window.
                Singleton<MC_WindowMng>.getInstance.closeWindow();

            }

            //= クリック処理 ==================================================================================
        }
    }
}
