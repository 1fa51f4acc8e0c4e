/// <summary>
/// Fills and runs a confirmation window that asks whether to send a friend request to a PvP player.
/// Awake first locates the title and message text objects and creates an empty value table.
/// setParam then takes a string dictionary and fills the button labels, the sound names, the
/// message and a player panel (background, avatar, card, attribute icon, name and total). The click
/// handlers check the window's MC_DrawStyle state and then call the callbacks from MC_WinBase.
/// onInputParam keeps digit-only integer values from input fields in dicGroupParam.
/// </summary>
public class MC_WinPvpFriendRequest : MC_WinBase
{
    private UnityEngine.GameObject goTitle;
    private UnityEngine.GameObject goMessage;
    /// <summary>
    /// Integer values keyed as "&lt;object name&gt;_&lt;parent name&gt;", written only by
    /// onInputParam. It is public, so other code holding this component can read the edited values.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> dicGroupParam;
    public MC_WinPvpFriendRequest()
    {
    }
    private void Awake()
    {
        // Find returns null when the "Title/Text" path is missing, so reading .gameObject here
        // throws; the prefab must have this child.
        this.goTitle = this.gameObject.transform.Find("Title/Text").gameObject;
        // Unity Objects convert to bool, so a missing child tests false. "Message/Text" is
        // preferred and "Message" is the fallback. If neither exists, goMessage stays null.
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
    /// A null dictionary leaves the window untouched. Optional keys are applied only when present,
    /// but "Name", "Chara", "CardId", "CardAttribute" and "Total" are read directly, so a missing
    /// one throws KeyNotFoundException.
    /// </summary>
    public override void setParam(System.Collections.Generic.Dictionary<string, string> dicParam)
    {
        if (dicParam == null)
        {
            return;
        }
        // A label is changed only when its key is given and the button child exists, so a window
        // without that button accepts the key without error.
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
        // These sound names are stored for the click handlers, which play them only when
        // non-empty.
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
        // Needs goMessage from Awake; the player name from "Name" is formatted into the message.
        this.goMessage.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}さんに\nフレンド申請しますか？", dicParam["Name"]);
        UnityEngine.GameObject gameObject = this.gameObject.transform.Find("PvpListObj").gameObject;
        // The loader component is added at run time and then set up to load its sprite from the
        // "uiparts" asset bundle.
        gameObject.transform.Find("Background").gameObject.AddComponent<MC_ImageLoader>();
        gameObject.transform.Find("Background").GetComponent<MC_ImageLoader>().setup_assetBundle(0, "uiparts", "_UI_WhitePanel_Tall");
        // Turning off the panel background's mouse handler keeps the panel as a passive display.
        gameObject.transform.Find("Background").GetComponent<MC_MouseEvent>().enabled = false;
        gameObject.transform.Find("AvatarSprite").gameObject.AddComponent<MC_ImageLoader>();
        gameObject.transform.Find("AvatarSprite").GetComponent<MC_ImageLoader>().setup_assetBundle(0, "uiparts", dicParam["Chara"]);
        // "CardId" and "CardAttribute" must be integer strings; int.Parse throws FormatException
        // otherwise.
        gameObject.transform.Find("CardSprite").GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(dicParam["CardId"]));
        MC_Master.createAttributeIcon(int.Parse(dicParam["CardAttribute"]), "s", gameObject.transform.Find("CardSprite").gameObject, UnityEngine.SpriteAlignment.TopLeft, 0f, 0f, 26f);
        // Strength and Reward are hidden, so the panel shows only the name, card and total.
        gameObject.transform.Find("Strength").gameObject.SetActive(false);
        gameObject.transform.Find("Name").GetComponent<UnityEngine.UI.Text>().text = dicParam["Name"];
        gameObject.transform.Find("Total").GetComponent<UnityEngine.UI.Text>().text = string.Format("総合力:{0}", dicParam["Total"]);
        gameObject.transform.Find("Reward").gameObject.SetActive(false);
        // Without this key, bEnableEscape keeps whatever value it already had; any value other
        // than "1" turns escape off.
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
    /// Escape closes the window through MC_WindowMng only when bEnableEscape is set.
    /// </summary>
    public override void onClickEscape()
    {
        if (!this.bEnableEscape)
        {
            return;
        }
        // This returns only when the state is not PLAY and the act type is not IN as well, so
        // escape still works while the window is still coming in.
        if (base.GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && base.GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.IN)
        {
            return;
        }
        Singleton<MC_WindowMng>.getInstance.closeWindow(this.nPrevId);
    }
    /// <summary>
    /// A click is ignored unless the MC_DrawStyle state is PLAY. The callback receives the window
    /// object and E_BTN_TYPE.ONE; left sends TWO, center THREE and close ZERO.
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
        // With no close callback set, the window closes itself via MC_WindowMng using nPrevId.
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
    /// go must have an "InputField" child and a parent. The key joins go's name with its parent's
    /// name.
    /// </summary>
    public void onInputParam(UnityEngine.GameObject go)
    {
        string text = go.transform.Find("InputField").gameObject.GetComponent<UnityEngine.UI.InputField>().text;
        string key = go.name + "_" + go.transform.parent.name;
        // All non-digits are stripped; text with no digits is ignored and leaves the stored value
        // unchanged. Example: field "Cost" under parent "2" with text "1a2" gives key "Cost_2" and
        // value 12. A digit string too large for int makes int.Parse throw OverflowException.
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
        // The stored number is written back, so the field shows only the parsed digits ("1a2"
        // becomes "12", "007" becomes "7").
        go.transform.Find("InputField").gameObject.GetComponent<UnityEngine.UI.InputField>().text = this.dicGroupParam[key].ToString();
    }
}
