/// <summary>
/// Fills and runs an edit window for one PvP group's per-card values. Awake locates the title and
/// message and creates dicGroupParam. setParam fills dicGroupParam with the group id and one set of
/// integer entries for each row. It also fills the rows' input fields with the same values.
/// onInputParam later overwrites entries when the user edits a field, using keys in the same
/// "&lt;name&gt;_&lt;index&gt;" form, so dicGroupParam always holds the current values. The click
/// handlers gate on MC_DrawStyle and pass control to the MC_WinBase callbacks.
/// </summary>
public class MC_WinPvpGroupEdit : MC_WinBase
{
    private UnityEngine.GameObject goTitle;
    private UnityEngine.GameObject goMessage;
    /// <summary>
    /// Starts empty in Awake. setParam adds "GroupId" plus six keys for each row, and onInputParam
    /// updates the entries. It is public, so other code holding this component can read the edited
    /// group.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> dicGroupParam;
    public MC_WinPvpGroupEdit()
    {
    }
    private void Awake()
    {
        // Throws if the "Title/Text" child is missing; setParam writes the group title here.
        this.goTitle = this.gameObject.transform.Find("Title/Text").gameObject;
        // "Message/Text" is preferred and "Message" is the fallback; Unity's bool conversion
        // treats a missing child as false.
        if (this.gameObject.transform.Find("Message/Text"))
        {
            this.goMessage = this.gameObject.transform.Find("Message/Text").gameObject;
        }
        else if (this.gameObject.transform.Find("Message"))
        {
            this.goMessage = this.gameObject.transform.Find("Message").gameObject;
        }
        this.dicGroupParam = new System.Collections.Generic.Dictionary<string, int>();
    }
    /// <summary>
    /// A null dictionary leaves the window untouched. The title, "Count" and every per-row key are
    /// required. Dictionary.Add throws ArgumentException on a key that is already present, so
    /// setParam can succeed only once per window instance.
    /// </summary>
    public override void setParam(System.Collections.Generic.Dictionary<string, string> dicParam)
    {
        if (dicParam == null)
        {
            return;
        }
        // The title shows the group id, e.g. "Group : 3".
        if (dicParam.ContainsKey(MC_WindowMng.KEY_TITLE))
        {
            this.goTitle.GetComponent<UnityEngine.UI.Text>().text = "Group : " + dicParam[MC_WindowMng.KEY_TITLE];
        }
        // A label is set only when both the key and the button child exist.
        if (dicParam.ContainsKey(MC_WindowMng.KEY_L_BTN) && this.gameObject.transform.Find("Button/LeftButton/Text"))
        {
            this.gameObject.transform.Find("Button/LeftButton/Text").GetComponent<UnityEngine.UI.Text>().text = dicParam[MC_WindowMng.KEY_L_BTN];
        }
        if (dicParam.ContainsKey(MC_WindowMng.KEY_R_BTN) && this.gameObject.transform.Find("Button/RightButton/Text"))
        {
            this.gameObject.transform.Find("Button/RightButton/Text").GetComponent<UnityEngine.UI.Text>().text = dicParam[MC_WindowMng.KEY_R_BTN];
        }
        if (dicParam.ContainsKey(MC_WindowMng.KEY_C_BTN) && this.gameObject.transform.Find("Button/CenterButton/Text"))
        {
            this.gameObject.transform.Find("Button/CenterButton/Text").GetComponent<UnityEngine.UI.Text>().text = dicParam[MC_WindowMng.KEY_C_BTN];
        }
        // Sound names are kept for the click handlers, which skip empty ones.
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK))
        {
            this.sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
        }
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK))
        {
            this.sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
        }
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK))
        {
            this.sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
        }
        if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE))
        {
            this.sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
        }
        // The title value must be an integer string, since it is parsed into "GroupId"; a
        // non-numeric title throws FormatException.
        this.dicGroupParam.Add("GroupId", int.Parse(dicParam[MC_WindowMng.KEY_TITLE]));
        // Rows are children named "0", "1", and so on. With Count = 2, children "0" and "1" must
        // exist, and dicGroupParam ends with 13 entries: GroupId plus DeckOrder, Cost, Hp, Atk,
        // Def and CardId for each row. "Count" is re-parsed on every loop test.
        for (int i = 0; i < int.Parse(dicParam["Count"]); i++)
        {
            UnityEngine.GameObject gameObject = this.transform.Find(i.ToString()).gameObject;
            // DeckOrder is stored but has no input field, so onInputParam never changes it.
            this.dicGroupParam.Add("DeckOrder_" + i, int.Parse(dicParam["DeckOrder_" + i]));
            this.dicGroupParam.Add("Cost_" + i, int.Parse(dicParam["Cost_" + i]));
            this.dicGroupParam.Add("Hp_" + i, int.Parse(dicParam["Hp_" + i]));
            this.dicGroupParam.Add("Atk_" + i, int.Parse(dicParam["Atk_" + i]));
            this.dicGroupParam.Add("Def_" + i, int.Parse(dicParam["Def_" + i]));
            this.dicGroupParam.Add("CardId_" + i, int.Parse(dicParam["CardId_" + i]));
            // The fields get the raw strings, while dicGroupParam holds the parsed ints. The keys
            // "Cost_0" and so on match what onInputParam builds from a field named "Cost" under
            // row "0".
            gameObject.transform.Find("Cost/InputField").GetComponent<UnityEngine.UI.InputField>().text = dicParam["Cost_" + i];
            gameObject.transform.Find("Hp/InputField").GetComponent<UnityEngine.UI.InputField>().text = dicParam["Hp_" + i];
            gameObject.transform.Find("Atk/InputField").GetComponent<UnityEngine.UI.InputField>().text = dicParam["Atk_" + i];
            gameObject.transform.Find("Def/InputField").GetComponent<UnityEngine.UI.InputField>().text = dicParam["Def_" + i];
            gameObject.transform.Find("CardId/InputField").GetComponent<UnityEngine.UI.InputField>().text = dicParam["CardId_" + i];
        }
        // If this key is absent, bEnableEscape is left as it was; only "1" turns escape on.
        if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE))
        {
            if ("1" == dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE])
            {
                this.bEnableEscape = true;
            }
            else
            {
                this.bEnableEscape = false;
            }
        }
    }
    /// <summary>
    /// Escape closes the window only when it is turned on and the window is in PLAY state or coming
    /// in.
    /// </summary>
    public override void onClickEscape()
    {
        if (!this.bEnableEscape)
        {
            return;
        }
        if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && base.GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.IN)
        {
            return;
        }
        Singleton<MC_WindowMng>.getInstance.closeWindow(this.nPrevId);
    }
    /// <summary>
    /// Clicks are ignored unless the draw state is PLAY. The button types are right ONE, left TWO,
    /// center THREE and close ZERO.
    /// </summary>
    public void onRightButtonClick()
    {
        if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            return;
        }
        if (!string.IsNullOrEmpty(this.sSeRightClick))
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(this.sSeRightClick, string.Empty);
        }
        if (this.onRightClick != null)
        {
            this.onRightClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ONE);
        }
    }
    public void onLeftButtonClick()
    {
        if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            return;
        }
        if (!string.IsNullOrEmpty(this.sSeLeftClick))
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(this.sSeLeftClick, string.Empty);
        }
        if (this.onLeftClick != null)
        {
            this.onLeftClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.TWO);
        }
    }
    public void onCenterButtonClick()
    {
        if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            return;
        }
        if (!string.IsNullOrEmpty(this.sSeCenterClick))
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(this.sSeCenterClick, string.Empty);
        }
        if (this.onCenterClick != null)
        {
            this.onCenterClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.THREE);
        }
    }
    public void onCloseButtonClick()
    {
        if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY)
        {
            return;
        }
        if (!string.IsNullOrEmpty(this.sSeCloseClick))
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(this.sSeCloseClick, string.Empty);
        }
        // The close button falls back to closing through MC_WindowMng when no callback is set.
        if (this.onCloseClick != null)
        {
            this.onCloseClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
        }
        else
        {
            Singleton<MC_WindowMng>.getInstance.closeWindow(this.nPrevId);
        }
    }
    /// <summary>
    /// Called with a row's field object such as "Hp" under row "1". It builds the key "Hp_1", which
    /// replaces the value setParam loaded.
    /// </summary>
    public void onInputParam(UnityEngine.GameObject go)
    {
        string text = go.transform.Find("InputField").gameObject.GetComponent<UnityEngine.UI.InputField>().text;
        string key = go.name + "_" + go.transform.parent.name;
        // Text with no digits is ignored, so the stored value is kept. Digits beyond int range
        // make int.Parse throw OverflowException.
        if (string.IsNullOrEmpty(System.Text.RegularExpressions.Regex.Replace(text, "[^0-9]", string.Empty)))
        {
            return;
        }
        if (this.dicGroupParam.ContainsKey(key))
        {
            this.dicGroupParam[key] = int.Parse(System.Text.RegularExpressions.Regex.Replace(text, "[^0-9]", string.Empty));
        }
        else
        {
            this.dicGroupParam.Add(key, int.Parse(System.Text.RegularExpressions.Regex.Replace(text, "[^0-9]", string.Empty)));
        }
        // The field is rewritten with the parsed number, e.g. "-12x" becomes "12", because the
        // minus sign is stripped too.
        go.transform.Find("InputField").gameObject.GetComponent<UnityEngine.UI.InputField>().text = this.dicGroupParam[key].ToString();
    }
}
