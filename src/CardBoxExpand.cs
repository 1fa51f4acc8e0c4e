/*
 * Runs the confirmation page for buying more card box space with stones: it shows the current
 * limit and cost, checks the player's stone total, calls the expansion API and shows a one-button
 * result dialog. Start reads the cost from MC_GameMaster, hooks the footer callback, hides every
 * part that has MC_DrawStyle and fills sprites and texts through initLoad. An OK tap goes through
 * OKButtonPressed to either a local failure dialog or ExpandCardBoxAPI, whose callback reloads
 * U_STATUS and maps the server error code to a dialog. Closing that dialog refreshes the status
 * and text and clears isButtonPressed. Back, cancel and footer taps set ACT_OUT, which Update then
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CardBoxExpand : PageBase
{
    private Home cHome = null;
    private Footer cFooter = null;

    /// <summary>
    /// User status rows from local data; only index 0 is read, for CARD_MAX and the two stone
    /// counts, and the list is reloaded after each API reply.
    /// </summary>
    private List<U_STATUS> _u_status = null;
    /// <summary>
    /// Purchased plus free stones, computed at each OK tap and passed to the API.
    /// </summary>
    private int quantityOfStoneYouHave = 0;
    /// <summary>
    /// Dialog kinds for DisplayConfirmDialog; failed is the local not-enough-stones case, not a
    /// server code, since server code 0 maps to success.
    /// </summary>
    private const int success = 1;
    private const int failed = 0;
    private const int gotLimit = 2;
    private const int plzDoRetry = 3;
    private const int unknownErr = 9;
    /// <summary>
    /// Stones per expansion; the 1 is only a starting value that Start replaces with
    /// MC_GameMaster's setting before any text is built.
    /// </summary>
    private int howMuchCostToExpand = 1;

    /// <summary>
    /// Set on the first OK tap and cleared only by ReloadStatus after the result dialog closes, so
    /// repeated taps while a request or dialog is pending do nothing.
    /// </summary>
    public bool isButtonPressed = false;

    /// <summary>
    /// Blocks repeated back taps; initLoad resets it.
    /// </summary>
    private bool isBackButton = false;
    /// <summary>
    /// Set in OnDestroy so OnEndTap ignores footer calls that still reach this page's delegate.
    /// </summary>
    private bool isDestroy = false;

	// Use this for initialization
	void Start()
    {
        // Read before initLoad, which uses it to rewrite the counts in the message.
        howMuchCostToExpand = Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand;
        this.isDestroy = false;
        this.cHome = GetComponentInParent<Home>();

        // Footerコールバック登録.
        this.cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        // Footer calls OnEndTap with a menu name; this page ignores the name and starts its exit.
        this.cFooter.onEndTap = this.OnEndTap;

        // パーツに描画管理クラス追加.
        MC_Master.actAllGameObject(GameObject.Find(this.keyName), (go) =>
        {
            if (!go.GetComponent<MC_DrawStyle>()) return;        // MC_DrawStyleが見つからないので、処理しない.
            this.addParts(go);
            go.SetActive(false);                                // 初期状態で非表示.

        }, true);

        // 文言 init.
        this.initLoad();
    }

    void OnDestroy()
    {
        this.isDestroy = true;
    }

	// ローカライズ init処理.
	void initLoad()
	{
	    // All sprites come from the "uiparts" bundle; the message window sprites are assigned
	    // without a null check, while the navigation bar ones below keep the prefab image when a
	    // sprite is missing.
	    AssetBundle assetBundle_parts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

        // ダイアログ背景.
        Sprite spr_bg = assetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StripePanel_LL_Background"));
        this.gameObject.transform.Find("MessageWindow").GetComponent<Image>().sprite = spr_bg;

        Sprite spr_btn = assetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
        this.gameObject.transform.Find("MessageWindow").transform.Find("ButtonOK").GetComponent<Image>().sprite = spr_btn;
        spr_btn = assetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_No"));
        this.gameObject.transform.Find("MessageWindow").transform.Find("ButtonCancel").GetComponent<Image>().sprite = spr_btn;

        // ユーザステータスをローカルデータから取得する.
        _u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
        // The message shows CARD_MAX of the first status row, then the template's fixed counts are
        // rewritten to the real cost: with cost 2, "を5枚" becomes "を10枚" and "を1枚" becomes "を2枚".
        // Replacing 5 first matters: with cost 5 the other order would turn "を1枚" into "を5枚",
        // which the next Replace would turn into "を25枚".
        string text = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_messageBefore", _u_status[0].CARD_MAX.ToString());
        text = text.Replace("を5枚", "を" + (howMuchCostToExpand * 5).ToString() + "枚");
        text = text.Replace("を1枚", "を" + howMuchCostToExpand.ToString() + "枚");
        this.gameObject.transform.Find("MessageWindow").transform.Find("DescriptionText").GetComponent<Text>().text = text;

        this.gameObject.transform.Find("MessageWindow").transform.Find("ButtonOK").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK");
        this.gameObject.transform.Find("MessageWindow").transform.Find("ButtonCancel").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Cancel");

		isBackButton = false;

        // 共通部分.
        GameObject goTable = this.gameObject.transform.Find("NavigationBar").gameObject;

        spr_bg = assetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        // A missing sprite leaves the image already set in the prefab.
        if (spr_bg != null)
        {
            goTable.GetComponent<Image>().sprite = spr_bg;
        }

        GameObject goBackBtn = goTable.transform.Find("BackButton").gameObject;
        spr_bg = assetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (spr_bg != null)
        {
            goBackBtn.GetComponent<Image>().sprite = spr_bg;
        }

        GameObject goOptionBtn = goTable.transform.Find("OptionButton").gameObject;
        spr_bg = assetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (spr_bg != null)
        {
            goOptionBtn.GetComponent<Image>().sprite = spr_bg;
        }

        goTable.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_dialogTitle");

		isButtonPressed = false;
	}

    private void OnEndTap(string menuname)
    {
        if (this.isDestroy) return;

        if (null != this.gameObject)
        {
            ePhase = PageBase.E_PHASE.ACT_OUT;
        }    
    }

    private void ExpandCardBoxAPI()
    {
        // Sends the cost, current CARD_MAX and stone total. Only a connected reply runs the rest:
        // Home's status display is refreshed first, then the result dialog is shown.
        ExpandCardBoxAPI api = new ExpandCardBoxAPI(howMuchCostToExpand, this._u_status[0].CARD_MAX, quantityOfStoneYouHave,(bConnect) =>
        {
            if (!bConnect) return;
            this.cHome.UpdateUserStatus();
            this.expandCardBoxAPICallBack();
        });
        Singleton<MC_ApiMng>.getInstance.createApi("ExpandCardBoxAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("ExpandCardBoxAPI");
   }

    void expandCardBoxAPICallBack()
    {
        // ユーザステータスをローカルデータから取得し表示更新.
        _u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();
        // Code 0 shows the success dialog, 104 the limit dialog, 110 the retry dialog, and any
        // other code the system-error message.
        switch (Singleton<MC_GameMaster>.getInstance.nCardBoxErrCode)
        {
            case 0:
                DisplayConfirmDialog(success,_u_status);
                break;
            case 104:
                DisplayConfirmDialog(gotLimit, _u_status);
                break;
            case 110:
                DisplayConfirmDialog(plzDoRetry, _u_status);
                break;
            default:
                DisplayConfirmDialog(unknownErr, _u_status);
                break;
        }
    }

    private void ReloadStatus()
    {
		// Rebuilds the description from freshly loaded status with the same count rewriting as
		// initLoad, so a raised CARD_MAX shows after an expansion; clearing isButtonPressed below
		// lets OK be tapped again.
		List<U_STATUS> _u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS> ();
		string text = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_messageBefore", _u_status[0].CARD_MAX.ToString());
        text = text.Replace("を5枚", "を" + (howMuchCostToExpand * 5).ToString() + "枚");
        text = text.Replace("を1枚", "を" + howMuchCostToExpand.ToString() + "枚");
		this.gameObject.transform.Find("MessageWindow").transform.Find("DescriptionText").GetComponent<Text>().text = text;

		isButtonPressed = false;
    }

	public void CancelButtonPressed()
    {
        // Unlike the back button this has no repeat guard; both ask Home for the
        // CARD_BOX_EXPAND_CONFIRM page and start the exit phase.
        this.cHome.changePage(Home.E_PAGE.CARD_BOX_EXPAND_CONFIRM);
        ePhase = PageBase.E_PHASE.ACT_OUT;
	}

	public void OKButtonPressed()
    {
        if (isButtonPressed == false)
        {
            isButtonPressed = true;

            // Example: 3 purchased + 2 free = 5 stones; with cost 1 the API is called, with cost 6
            // the failed dialog appears and no request is sent.
            quantityOfStoneYouHave = _u_status[0].PURCHASE_STONE + _u_status[0].FREE_STONE;
            if (howMuchCostToExpand > quantityOfStoneYouHave) // 所持石が足りない場合.
            {
                DisplayConfirmDialog(failed, _u_status);
            }
            else
            {
                this.ExpandCardBoxAPI();
            }
        }
    }

    public void OnBackButtonClick()
    {
        if (!isBackButton)
        {
		    isBackButton = true;
            this.cHome.changePage(Home.E_PAGE.CARD_BOX_EXPAND_CONFIRM);
            ePhase = PageBase.E_PHASE.ACT_OUT;
        }
    }

     /// <summary>
     /// Builds a one-button dialog for a result kind; a kind outside the switch leaves the message
     /// null. The window is added as "Win_Card_Box_Expand", the name onWindowClick matches, and all
     /// four click callbacks are onWindowClick, so the two names must stay the same.
     /// </summary>
     public void DisplayConfirmDialog(int SuccessOrFailure, List<U_STATUS> _u_status)
     {
         string dialogMessage = null;
         switch (SuccessOrFailure)
         {
             case success:
                 dialogMessage = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_messageSuccess", _u_status[0].CARD_MAX.ToString());
                 // The success text has its own marker "が5枚", rewritten to five times the cost,
                 // e.g. 10 for cost 2.
                 dialogMessage = dialogMessage.Replace("が5枚", "が" + (howMuchCostToExpand * 5).ToString() + "枚");
                 break;
             case failed:
                 dialogMessage = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_messageFailed");
                 break;
             case gotLimit:
                 dialogMessage = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_messageLimitFull", _u_status[0].CARD_MAX.ToString());
                dialogMessage = dialogMessage.Replace("を5枚", "を" + (howMuchCostToExpand * 5).ToString() + "枚");
                dialogMessage = dialogMessage.Replace("を1枚", "を" + howMuchCostToExpand.ToString() + "枚");
                break;
            case plzDoRetry:
                 dialogMessage = Singleton<MC_CommonText>.getInstance.Get("Message_PlzDoRetry");
                 break;
             case unknownErr:
                dialogMessage = Singleton<MC_CommonText>.getInstance.Get("Gacha_SystemErr");
                break;
            default:
                 break;
         }

         Dictionary<string, string> arr = new Dictionary<string, string>();
         arr.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_dialogTitle"));
         arr.Add(MC_WindowMng.KEY_MESSAGE, dialogMessage);
         arr.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));
         Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Card_Box_Expand", arr, MC_WindowMng.E_BTN_TYPE.ONE, 0, this.onWindowClick, this.onWindowClick, this.onWindowClick, this.onWindowClick);
     }

    public M_SYSTEM_LIMIT getCardOwnLimit()
    {
        // Queries the limit row with LIMIT_ID 101 and returns the first match, or a new empty
        // M_SYSTEM_LIMIT when none is found, so the result is not null.
        M_SYSTEM_LIMIT retM_SYSTEM_LIMIT = new M_SYSTEM_LIMIT();

        // ローカルから制限情報(カード所持上限)を取得して表示に反映.
        List<M_SYSTEM_LIMIT> limit = Singleton<MC_LocalData>.getInstance.loadData<M_SYSTEM_LIMIT>(new Dictionary<string, object>(){
            {"LIMIT_ID", 101},
        });
        if (limit.Count > 0)
        {
            retM_SYSTEM_LIMIT = limit[0];
        }
        return retM_SYSTEM_LIMIT;
    }

    void Update()
    {
        // DRAW only waits, HIDE drops to NONE once the part animations report complete, and NONE
        // does nothing.
        switch (ePhase)
        {
            case PageBase.E_PHASE.ACT_IN: // 全体フェード用処理.
                this.updateActIn();
                break;
            case PageBase.E_PHASE.DRAW: // 描画動作中.
                break;
            case PageBase.E_PHASE.ACT_OUT: // 全体フェード用処理.
                this.updateActOut();
                break;
            case PageBase.E_PHASE.HIDE:
                if (this.isPartsAnimComplete())
                {
                    this.ePhase = PageBase.E_PHASE.NONE;
                }
                break;
        }
    }

	// ボタンクリック.
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Only the expansion result window is handled: it closes, Home refreshes the user status
        // and ReloadStatus redraws the text and re-enables OK.
        switch (go.name)
        {
			case "Win_Card_Box_Expand":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                this.cHome.UpdateUserStatus();
				this.ReloadStatus ();
				break;
            default:break;
        }
    }
}
