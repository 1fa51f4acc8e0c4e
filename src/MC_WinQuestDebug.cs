/*
 * Builds a debug options window. setParam creates a vertical scroll list with one colored toggle
 * and label per entry in the parameter dictionary. Each toggle change recolors the toggle and, if
 * this window is in front, reports it through onRightClick.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// クエスト・デバッグ設定
/// </summary>
public class MC_WinQuestDebug : MC_WinBase
{
    private void Awake()
    {
    }

    /// <summary>
    /// パラメータをセットする（オーバーライド）
    /// </summary>
    /// <param name="dicParam">パラメータ辞書</param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        if (dicParam != null)
        {
            GameObject go;
            // The grid is a single fixed column of 500x100 cells with 10 units of vertical
            // spacing, and the size fitter grows it to fit its rows.
            GameObject scroll = GX_ugUtility.createScrollView("Debug_scroll", transform.Find("BG").gameObject, false, true, 100, 200);
            GameObject grid = GX_ugUtility.createGrid("Debug_grid", scroll, new Vector2(500, 100), new Vector2(0, 10), GridLayoutGroup.Axis.Vertical, TextAnchor.UpperCenter, GridLayoutGroup.Constraint.FixedColumnCount, 1);
            GX_ugUtility.addContentSizeFitter(grid, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);

            // "DebugMess_count" must hold an integer, and for each index i the keys "DebugMode_i"
            // and "DebugMess_i" must exist, or int.Parse or the indexer throws; for example a
            // count of "2" creates Toggle_0 and Toggle_1.
            for (int i = 0; i < int.Parse(dicParam["DebugMess_count"]); i++)
            {
                go = GX_ugUtility.createImage("Toggle_" + i, grid, null);
                // Only "1" starts a toggle on; on toggles are red and off toggles white, matching
                // onToggleClick.
                GX_ugUtility.addToggle_Color(go, onToggleClick, "1" == dicParam["DebugMode_" + i]);
                if (go.GetComponent<Toggle>().isOn)
                {
                    go.GetComponent<UnityEngine.UI.Image>().color = Color.red;
                    // With "NotGoBackToNo" set to "1", a toggle that starts on gets its Toggle
                    // component disabled, so it cannot be switched off.
                    if (dicParam.ContainsKey("NotGoBackToNo") && "1" == dicParam["NotGoBackToNo"])
                    {
                        go.GetComponent<Toggle>().enabled = false;
                    }
                }
                else
                {
                    go.GetComponent<UnityEngine.UI.Image>().color = Color.white;
                }
                // 文言設定
                go = GX_ugUtility.createText("Debug_Text" + i, go, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), dicParam["DebugMess_" + i], 32, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
                // The label does not catch raycasts, so clicks reach the toggle beneath it.
                go.GetComponent<UnityEngine.UI.Text>().raycastTarget = false;
                GX_ugUtility.addContentSizeFitter(go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
            }
            // The grid is reset to the origin and set as the ScrollRect content only after all
            // rows exist.
            grid.transform.localPosition = Vector3.zero;
            scroll.GetComponent<ScrollRect>().content = grid.GetComponent<RectTransform>();
        }
    }
    /// <summary>
    /// トグルのクリック設定
    /// </summary>
    /// <param name="go">トグルのゲームオブジェクト</param>
    public void onToggleClick(GameObject go)
    {
        if (go.GetComponent<Toggle>().isOn)
        {
            go.GetComponent<Image>().color = Color.red;
        }
        else
        {
            go.GetComponent<Image>().color = Color.white;
        }

        // The color changes even when this window is not in front; only the callback is suppressed
        // then.
        if (nEntryId != Singleton<MC_WindowMng>.getInstance.getCurrentWindowId())
        {
            return;
        }

        if (onRightClick != null)
        {
            // The toggle's own GameObject is passed with type ONE, so the handler can read isOn
            // from it.
            onRightClick(go, MC_WindowMng.E_BTN_TYPE.ONE);
        }
    }

    /// <summary>
    /// 閉じるボタンをクリックした時の処理
    /// </summary>
    public void onCloseButtonClick()
    {
        if (nEntryId != Singleton<MC_WindowMng>.getInstance.getCurrentWindowId())
        {
            return;
        }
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
