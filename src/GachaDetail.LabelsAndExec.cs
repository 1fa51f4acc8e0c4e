/*
 * Sets up the gacha confirmation dialog buttons and sends the gacha execution request.
 * setTextToLabelAndEventToButtons picks a button group ("1Button", "2Button" or "3Button") under
 * the dialog object from the dialog type and the gacha's free-draw and ticket state. It writes the
 * labels, renames each button GameObject with an action name, and then adds click listeners that
 * hand that GameObject to _onClick. The objButtonLeft, objButtonCenter and objButtonRight fields
 * carry the chosen buttons from the switch to the listener step. ExecGachaAPI saves the list
 * scroll position and the draw settings into MC_GameMaster, then queues and sends an ExecGachaAPI
 * request whose result goes to _onExecGachaAPI.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GachaDetail : PageBase
{

    /// <summary>
    /// The switch only assigns the objButton fields and never clears them, so a value a field
    /// already holds also passes the non-null checks at the end. Dialog types with no matching case
    /// change no fields. Each Find(...).gameObject throws a NullReferenceException if the named
    /// child is absent, so the dialog prefab must contain the group and button names used here.
    /// </summary>
    private void setTextToLabelAndEventToButtons(L_GACHA_LIST mGachaEvent, GameObject parentObj, DialogType dialogType, string buttonLeftLabel, string buttonCenterLabel, string buttonRightLabel)
    {

        switch (dialogType)
        {
            case DialogType.NormalGachaEnough:
                var threeButtonObj = parentObj.transform.Find("3Button").gameObject;
                Button buttonCenter;
                Button buttonLeft;
                Button buttonRight;

                // The dialog's active layout decides the branch: with the three-button group
                // active, the center button becomes the single draw and the right the multi draw.
                // Otherwise the two-button group is used and the center field is left as it was.
                if (threeButtonObj.activeInHierarchy)
                {
                    objButtonLeft = threeButtonObj.transform.Find("LeftBtn").gameObject;
                    objButtonCenter = threeButtonObj.transform.Find("CenterBtn").gameObject;
                    objButtonRight = threeButtonObj.transform.Find("RightBtn").gameObject;

                    objButtonCenter.transform.Find("Text").gameObject.GetComponent<Text>().text = buttonCenterLabel;
                    buttonCenter = objButtonCenter.GetComponent<Button>();
                    // The GameObject name is what _onClick receives, so these names act as action
                    // identifiers rather than display text.
                    objButtonCenter.name = "NormalGachaSingle";
                }
                else
                {
                    var twoButtonObj = parentObj.transform.Find("2Button").gameObject;
                    objButtonLeft = twoButtonObj.transform.Find("LeftBtn").gameObject;
                    objButtonRight = twoButtonObj.transform.Find("RightBtn").gameObject;
                }

                // Both layouts share this step, so left and right get their labels whichever group
                // was found above.
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;

                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                // In both layouts the right button is the multi draw, and the left is always
                // Cancel.
                objButtonRight.name = "NormalGachaTimesARow";


                break;
            // The yell gacha single draw uses the same action name as the normal single draw,
            // "NormalGachaSingle".
            case DialogType.YellGachaEnough:
                var yellGachaTwoButtonObj = parentObj.transform.Find("2Button").gameObject;
                objButtonLeft = yellGachaTwoButtonObj.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = yellGachaTwoButtonObj.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "NormalGachaSingle";
                break;
            // The ten-time yell gacha likewise reuses the normal multi-draw name
            // "NormalGachaTimesARow".
            case DialogType.TenTimeYellGachaEnough:
                var tenTimeYellGachaTwoButtonObj = parentObj.transform.Find("2Button").gameObject;
                objButtonLeft = tenTimeYellGachaTwoButtonObj.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = tenTimeYellGachaTwoButtonObj.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "NormalGachaTimesARow";
                break;
            case DialogType.RareGachaEnough:

                // A free-draw limit takes precedence over the ticket check below. For example,
                // with FREE_LIMIT_CNT 3 and FREE_EXEC_CNT 0 the dialog shows only a Cancel button.
                if (mGachaEvent.FREE_LIMIT_CNT > 0) // 無料ガチャ回数が設定されていたら
                {
                    if (mGachaEvent.FREE_EXEC_CNT > 0) // まだ引ける回数が0より大きい
                    {
                        var twoButtonObj = parentObj.transform.Find("2Button").gameObject;
                        objButtonLeft = twoButtonObj.transform.Find("LeftBtn").gameObject;
                        objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                        objButtonRight = twoButtonObj.transform.Find("RightBtn").gameObject;
                        objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                        buttonLeft = objButtonLeft.GetComponent<Button>();
                        buttonRight = objButtonRight.GetComponent<Button>();

                        objButtonLeft.name = "Cancel";
                        objButtonRight.name = "RareGachaSingle";
                    }
                    else // もう回せない
                    {
                        // The single-button branches set no label text, so the center button keeps
                        // whatever text the prefab or an earlier call left on it.
                        var oneButtonObj = parentObj.transform.Find("1Button").gameObject;
                        objButtonCenter = oneButtonObj.transform.Find("CenterBtn").gameObject;
                        buttonCenter = objButtonCenter.GetComponent<Button>();

                        objButtonCenter.name = "Cancel";
                    }
                }
                else if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount == 0 && mGachaEvent.TICKET_ITEM_ID != 0) // レアガチャチケットが足りない
                {
                    // Reached when no free-draw limit is set, the player has zero rank tickets and
                    // the gacha names a ticket item: only Cancel is offered.
                    var oneButtonObj = parentObj.transform.Find("1Button").gameObject;
                    objButtonCenter = oneButtonObj.transform.Find("CenterBtn").gameObject;
                    buttonCenter = objButtonCenter.GetComponent<Button>();
                    objButtonCenter.name = "Cancel";
                }
                else // 課金石or無料ポイント or レアガチャチケット
                {

                    // Every remaining case, paid or free stones or an available rank ticket,
                    // offers Cancel plus a single rare draw.
                    var twoButtonObj = parentObj.transform.Find("2Button").gameObject;
                    objButtonLeft = twoButtonObj.transform.Find("LeftBtn").gameObject;
                    objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                    objButtonRight = twoButtonObj.transform.Find("RightBtn").gameObject;
                    objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                    buttonLeft = objButtonLeft.GetComponent<Button>();
                    buttonRight = objButtonRight.GetComponent<Button>();

                    objButtonLeft.name = "Cancel";
                    objButtonRight.name = "RareGachaSingle";
                }
                break;
            case DialogType.TenTimeRareGachaEnough:


                // The ten-time rare case repeats the free-draw check but has no rank-ticket
                // branch, so without a free limit it always shows the two-button draw dialog.
                if (mGachaEvent.FREE_LIMIT_CNT > 0) // 無料ガチャ回数が設定されていたら
                {
                    if (mGachaEvent.FREE_EXEC_CNT > 0) // まだ引ける回数が0より大きい
                    {
                        var twoButtonObj = parentObj.transform.Find("2Button").gameObject;
                        objButtonLeft = twoButtonObj.transform.Find("LeftBtn").gameObject;
                        objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                        objButtonRight = twoButtonObj.transform.Find("RightBtn").gameObject;
                        objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                        buttonLeft = objButtonLeft.GetComponent<Button>();
                        buttonRight = objButtonRight.GetComponent<Button>();

                        objButtonLeft.name = "Cancel";
                        objButtonRight.name = "RareGachaElevenTimes";
                    }
                    else // もう回せない
                    {
                        var oneButtonObj = parentObj.transform.Find("1Button").gameObject;
                        objButtonCenter = oneButtonObj.transform.Find("CenterBtn").gameObject;
                        buttonCenter = objButtonCenter.GetComponent<Button>();

                        objButtonCenter.name = "Cancel";
                    }
                }
                else // 無料ポイント and レアチケ
                {
                    var twoButtonObj = parentObj.transform.Find("2Button").gameObject;
                    objButtonLeft = twoButtonObj.transform.Find("LeftBtn").gameObject;
                    objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                    objButtonRight = twoButtonObj.transform.Find("RightBtn").gameObject;
                    objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                    buttonLeft = objButtonLeft.GetComponent<Button>();
                    buttonRight = objButtonRight.GetComponent<Button>();

                    objButtonLeft.name = "Cancel";
                    objButtonRight.name = "RareGachaElevenTimes";

                }
                break;
            case DialogType.EventGachaEnough:
                var eventGachaTwoButtonObj = parentObj.transform.Find("2Button").gameObject;
                objButtonLeft = eventGachaTwoButtonObj.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = eventGachaTwoButtonObj.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "EventGachaSingle";

                break;
            case DialogType.TenTimeEventGachaEnough:
                // This reuses the variable declared in the EventGachaEnough case. All switch
                // sections share one scope in C#, and it is assigned here before being read.
                eventGachaTwoButtonObj = parentObj.transform.Find("2Button").gameObject;
                objButtonLeft = eventGachaTwoButtonObj.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = eventGachaTwoButtonObj.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "EventGachaTimesARow";
                break;
            // The voltage cases use the same two-button layout as the event cases and differ only
            // in the right button's action name.
            case DialogType.VoltageGachaEnough: // ボルテージガチャ ポイント十分にある
                eventGachaTwoButtonObj = parentObj.transform.Find("2Button").gameObject;
                objButtonLeft = eventGachaTwoButtonObj.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = eventGachaTwoButtonObj.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "VoltageGachaSingle";
                break;

            case DialogType.TenTimeVoltageGachaEnough:
                eventGachaTwoButtonObj = parentObj.transform.Find("2Button").gameObject;
                objButtonLeft = eventGachaTwoButtonObj.transform.Find("LeftBtn").gameObject;
                objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                objButtonRight = eventGachaTwoButtonObj.transform.Find("RightBtn").gameObject;
                objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                buttonLeft = objButtonLeft.GetComponent<Button>();
                buttonRight = objButtonRight.GetComponent<Button>();

                objButtonLeft.name = "Cancel";
                objButtonRight.name = "VoltageGachaTimesARow";
                break;
            // When points are short, all three types show a single Cancel button and set no label.
            case DialogType.NormalGachaPointShort:
            case DialogType.YellGachaPointShort:
            case DialogType.TenTimeYellGachaPointShort:
                var oneBtnObj = parentObj.transform.Find("1Button").gameObject;
                objButtonCenter = oneBtnObj.transform.Find("CenterBtn").gameObject;
                buttonCenter = objButtonCenter.GetComponent<Button>();

                objButtonCenter.name = "Cancel";
                break;
            // Layout and naming are decided in two separate steps. The ticket test first picks the
            // one- or two-button group, then the chain below picks the names.
            case DialogType.RareGachaCoinShort: // 課金石不足
                if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount == 0 && mGachaEvent.TICKET_ITEM_ID != 0)
                {
                    var oneBtnObj2 = parentObj.transform.Find("1Button").gameObject;
                    objButtonCenter = oneBtnObj2.transform.Find("CenterBtn").gameObject;
                    buttonCenter = objButtonCenter.GetComponent<Button>();
                    objButtonCenter.name = "Cancel";
                }
                else
                {
                    var twoBtnObj = parentObj.transform.Find("2Button").gameObject;
                    objButtonLeft = twoBtnObj.transform.Find("LeftBtn").gameObject;
                    objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                    objButtonRight = twoBtnObj.transform.Find("RightBtn").gameObject;
                    objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                    buttonLeft = objButtonLeft.GetComponent<Button>();
                    buttonRight = objButtonRight.GetComponent<Button>();
                }

                // The conditions are checked in order and the first match wins. For example, with
                // nGachaTicketCount 2, SINGLE_PAY_VALUE 300, RANK_MAX_TYPE 0, nPurchaseFlag 0 and
                // PURCHASE_TYPE 0, the right button becomes "RareGachaSingle" even though this is
                // the coin-short dialog.
                if (Singleton<MC_GameMaster>.getInstance.nGachaTicketCount > 0 && mGachaEvent.SINGLE_PAY_VALUE != 0 && mGachaEvent.RANK_MAX_TYPE == 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
                {
                    objButtonLeft.name = "Cancel";
                    objButtonRight.name = "RareGachaSingle";
                }
                else if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount > 0 && mGachaEvent.TICKET_ITEM_ID != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
                {
                    objButtonLeft.name = "Cancel";
                    objButtonRight.name = "RareGachaSingle";
                }
                else if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount == 0 && mGachaEvent.TICKET_ITEM_ID != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == 0)
                {
                    // This condition includes the one that selected the single-button group above,
                    // so only the center button is renamed here.
                    objButtonCenter.name = "Cancel";
                }
                else
                {
                    objButtonLeft.name = "Cancel";
                    // In all other cases the right button is named "wannaBuySomeStones" instead of
                    // starting a draw.
                    objButtonRight.name = "wannaBuySomeStones";
                }
                break;
            // All three types fall through to the same Cancel and "wannaBuySomeStones" pair with
            // both labels applied.
            case DialogType.TenTimeRareGachaCoinShort://課金石不足
            case DialogType.EventGachaCoinShort:
            case DialogType.TenTimeEventGachaCoinShort:
                {
                    var twoBtnObj = parentObj.transform.Find("2Button").gameObject;
                    objButtonLeft = twoBtnObj.transform.Find("LeftBtn").gameObject;
                    objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                    objButtonRight = twoBtnObj.transform.Find("RightBtn").gameObject;
                    objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;
                    buttonLeft = objButtonLeft.GetComponent<Button>();
                    buttonRight = objButtonRight.GetComponent<Button>();

                    objButtonLeft.name = "Cancel";
                    objButtonRight.name = "wannaBuySomeStones";
                    break;
                }

            // The probability view needs only a close button, and its label is not set here.
            case DialogType.ShowProbability://確率表示用
                {
                    oneBtnObj = parentObj.transform.Find("1Button").gameObject;
                    objButtonCenter = oneBtnObj.transform.Find("CenterBtn").gameObject;
                    buttonCenter = objButtonCenter.GetComponent<Button>();

                    objButtonCenter.name = "Cancel";
                    break;
                }

            // This is the only case that fills all three buttons with labels, offering expand box,
            // sell and strengthen actions instead of a draw.
            case DialogType.YourCardsLimitIsOver://カード所持ガチャ上限エラー
                {
                    var threeBtnObj = parentObj.transform.Find("3Button").gameObject;
                    objButtonLeft = threeBtnObj.transform.Find("LeftBtn").gameObject;
                    objButtonLeft.transform.Find("Text").GetComponent<Text>().text = buttonLeftLabel;
                    objButtonCenter = threeBtnObj.transform.Find("CenterBtn").gameObject;
                    objButtonCenter.transform.Find("Text").GetComponent<Text>().text = buttonCenterLabel;
                    objButtonRight = threeBtnObj.transform.Find("RightBtn").gameObject;
                    objButtonRight.transform.Find("Text").GetComponent<Text>().text = buttonRightLabel;

                    buttonLeft = objButtonLeft.GetComponent<Button>();
                    buttonCenter = objButtonCenter.GetComponent<Button>();
                    buttonRight = objButtonRight.GetComponent<Button>();

                    objButtonLeft.name = "ExpandCardBox";
                    objButtonCenter.name = "CardSell";
                    objButtonRight.name = "CardStrengthen";
                    break;
                }
        }

        // リスト追加
        if (objButtonCenter != null)
        {
            // The lambda captures this and reads the field only when the click happens. If
            // objButtonCenter is reassigned later, the click passes the new object. AddListener
            // appends rather than replaces, so setting up the same button twice makes it call
            // _onClick twice.
            objButtonCenter.GetComponent<Button>().onClick.AddListener(() =>
            {
                this._onClick(objButtonCenter);
            });
        }

        // リスト追加
        if (objButtonRight != null)
        {
            // The right button gets its listener through the same field-reading closure as the
            // center one.
            objButtonRight.GetComponent<Button>().onClick.AddListener(() =>
            {
                this._onClick(objButtonRight);
            });
        }

        // リスト追加
        if (objButtonLeft != null)
        {
            // The left button is registered last. Registration order among the three does not
            // change which object each one passes.
            objButtonLeft.GetComponent<Button>().onClick.AddListener(() =>
            {
                this._onClick(objButtonLeft);
            });
        }
    }
    // ガチャ回数ダイアログのボタンクリック処理
    public void ExecGachaAPI(int gachaId, int gachaTimes)
    {
        // スクロール位置を保存
        if (objScrollbar != null)
        {
            // The scrollbar value is stored in the MC_GameMaster singleton so it survives the page
            // change that follows the draw.
            Singleton<MC_GameMaster>.getInstance.ScrollValue = objScrollbar.GetComponent<Scrollbar>().value;
            // ゼロだと上に戻されるので小数点何十桁じゃないとダメという
            if (Singleton<MC_GameMaster>.getInstance.ScrollValue == 0f)
            {
                // A stored 0 would send the list back to the top, so it is replaced by a tiny
                // positive value that still looks like the top but is not zero.
                Singleton<MC_GameMaster>.getInstance.ScrollValue = 0.0000000000001f;
            }
        }

        // Only exactly 1 counts as a single draw. Any other count, such as 10 or 11, and also 0 or
        // a negative value, is treated as EVEN_TIME.
        if (gachaTimes == 1)
        {
            this.gachaTimesType = GachaTimesType.ONE_TIME;
        }
        else
        {
            this.gachaTimesType = GachaTimesType.EVEN_TIME;
        }

        // 現在のポイント、課金コイン、無料コイン取得
        U_STATUS uStatus = Singleton<MC_GameData>.getInstance.cU_Status;
        // The request gets the combined stone balance. For example, 120 purchased plus 30 free
        // gives 150.
        int coin = uStatus.PURCHASE_STONE + uStatus.FREE_STONE;

        // These MC_GameMaster values are written before the request is sent, so code that runs on
        // the response can read the draw count and step-up flag.
        Singleton<MC_GameMaster>.getInstance.gachaTimes = gachaTimes;
        // The step-up flag comes from listGachaEvent, not from the gachaId argument, so that field
        // must already describe the gacha being drawn.
        Singleton<MC_GameMaster>.getInstance.gachaStepUp = listGachaEvent.STEP_UP_FLAG;
        // The voltage result is reset to 0 so a value from an earlier draw is not carried into
        // this one.
        Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint = 0;

        // ガチャ実行API送信
        ExecGachaAPI api = new ExecGachaAPI(gachaId, gachaTimes, uStatus.YELL_POINT, coin, nPurchaseFlag, _onExecGachaAPI);
        // The API is registered under the key "ExecGachaAPI", and the request call on the next
        // line must use that same key to send it.
        Singleton<MC_ApiMng>.getInstance.createApi("ExecGachaAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("ExecGachaAPI");
    }
}
