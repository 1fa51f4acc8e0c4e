/*
 * Handles every button click on the gacha detail page and provides the lookups and checks those
 * clicks rely on. _onClick switches on the clicked object's name. A draw button takes the gacha id
 * from a child object's name, loads that gacha's L_GACHA_LIST record from local data, decides with
 * isItEnoughForGacha whether the player can pay, and opens a confirm window. A confirm button then
 * calls ExecGachaAPI with the nGachaId that the draw button stored, so a draw button must be
 * clicked before its confirm button. Sheet buttons start GetSpecialGachaListAPI requests instead.
 * getAvailableGachaEvents filters the locally stored gacha list against the server clock.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaDetail : PageBase
{
    /// <summary>
    /// Does nothing unless the page is in the DRAW phase. Cases that leave the page set ePhase to
    /// ACT_OUT, so later clicks stop at this guard. When the switch finishes without an early
    /// return, any leftover GachaResult object is destroyed.
    /// </summary>
    public void _onClick(GameObject go)
    {
        if (ePhase != E_PHASE.DRAW)
        {
            return;
        }

        // Loaded for every click. getYourUserStatus reads element 0 of the U_STATUS list, so an
        // empty list throws here before any case runs.
        U_STATUS userStatus = this.getYourUserStatus();
        // Starts as an empty instance. Only the two event gacha cases replace it with the player's
        // real record, so every other dialog receives this empty one.
        U_EVENT_POINT eventPoint = new U_EVENT_POINT();

        GachaDetail.DialogType gachaDialog;

        GameObject obj = null;

        //詳細ボタンのアセットバンドル
        AssetBundle bundleButton = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
        Sprite spGachaButton = null;

        GetSpecialGachaListAPI api = null;

        int specialGachaId = 0;
        int sheetType;
        int buttonType;

        // Each case label is the name of a button GameObject. Renaming a button in its prefab
        // without updating the matching label sends its clicks to the default case, which only
        // closes the top window.
        switch (go.name)
        {
            case "GachaDetail":
                {
                    //開けるようなウィンドウが有った場合に処理を止める
                    if (Singleton<MC_WindowMng>.getInstance.isDrawWindow())
                        return;

                    //現在選択しているガチャ口のIDを記憶
                    nGachaId = int.Parse(Regex.Replace(go.transform.parent.name, "[^0-9]", ""));

                    // The previous line keeps only the digits of the parent object's name and
                    // parses them, so a parent named "Gacha_12" gives 12. A name with no digits
                    // makes int.Parse throw FormatException.
                    listGachaEvent = this.getGachaEvent(this.nGachaId);

                    string gachaEventId = nGachaId.ToString();
                    // A nonzero nGachaType adds the step id to the key. With id 12 and step 3 the
                    // key becomes "12-3"; with type 0 it is just "12".
                    if (nGachaType != 0)
                    {
                        gachaEventId = nGachaId + "-" + nGachaStepId;
                    }


                    Dictionary<string, string> dicArgs = new Dictionary<string, string>();

                    //ガチャ詳細へ遷移するURLを構築
                    string gachaCardListWebUrl = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("GachaCardListURL"), Singleton<MC_Config>.getInstance.sWebUrl + "/", gachaEventId);
                    // The CommonSetting template receives the web root plus "/" as argument 0 and
                    // the event key as argument 1. The template string decides where each one
                    // appears in the URL.
                    dicArgs.Add("WebViewURL", gachaCardListWebUrl);

                    // Opens the Win_WebView prefab in CHANGE mode, passing the built URL under the
                    // "WebViewURL" key.
                    Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", dicArgs);
                    break;
                }
            //詳細を見ると押せるボタン
            case "GachaDetailButton":
                GachaDetailButtonClick(go);
                break;
            //以下ガチャ引くボタン群
            //エール1回
            case "01TimeYellGachaButton":
                //単発エールガチャ
                this.nPurchaseFlag = 0;
                //ガチャ回すボタンからガチャIDを取得
                this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));

                listGachaEvent = this.getGachaEvent(this.nGachaId);

                // The button name is passed so that isItEnoughForGacha compares the single-draw
                // price rather than the N-times price.
                if (this.isItEnoughForGacha(this.listGachaEvent, "01TimeYellGachaButton"))
                {
                    //足りている場合
                    gachaDialog = GachaDetail.DialogType.YellGachaEnough;
                }
                else
                {
                    //足りていない場合
                    gachaDialog = GachaDetail.DialogType.YellGachaPointShort;
                }

                // Stores the chosen dialog type and gacha record on MC_GameMaster, next to this
                // page's own fields, so code outside this page can read which confirm dialog is
                // showing.
                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);

                break;
            //エール10回
            case "10TimeYellGachaButton":
                //10個エールガチャ
                this.nPurchaseFlag = 0;
                // Unlike the detail case, the id comes from the first child of the "GachaId" child
                // object. If that child is missing, Find returns null and the access throws.
                this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));

                listGachaEvent = this.getGachaEvent(this.nGachaId);

                // The 10-time button name makes isItEnoughForGacha compare N_TIMES_PAY_VALUE
                // against the player's yell points.
                if (this.isItEnoughForGacha(this.listGachaEvent, "10TimeYellGachaButton"))
                {
                    //足りている場合
                    gachaDialog = GachaDetail.DialogType.TenTimeYellGachaEnough;
                }
                else
                {
                    //足りていない場合
                    gachaDialog = GachaDetail.DialogType.TenTimeYellGachaPointShort;
                }

                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);
                break;
            //レア1回
            case "TimeRareGachaButton":
                this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));
                // A flag of 1 makes isItEnoughForGacha count purchased stones only when
                // PURCHASE_TYPE is nonzero. It is set before that check runs, because the check
                // reads the field. For this button the check also forces purchased stones through
                // its own button branch.
                this.nPurchaseFlag = 1;

                listGachaEvent = this.getGachaEvent(this.nGachaId);

                if (this.isItEnoughForGacha(this.listGachaEvent, "TimeRareGachaButton"))
                {
                    //足りている場合
                    gachaDialog = GachaDetail.DialogType.RareGachaEnough;
                }
                else
                {
                    //足りていない場合
                    gachaDialog = GachaDetail.DialogType.RareGachaCoinShort;
                }

                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);

                break;
            //宝石 一体一限定ガチャまで共通 単発
            case "01TimeRareGachaButton":
                // With the flag at 0, isItEnoughForGacha counts free plus purchased stones
                // whatever PURCHASE_TYPE is.
                this.nPurchaseFlag = 0;
                nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));
                listGachaEvent = this.getGachaEvent(this.nGachaId);

                //ダイヤモチ分割型製品ガチャは専用処理
                if (this.nGachaType == 5)
                {
                    // Gacha type 5 skips the stone check. It can draw while MC_GameMaster holds at
                    // least one ticket, so a count of 0 or less shows the shortage dialog.
                    if (Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount > 0)
                    {
                        //足りている場合
                        gachaDialog = GachaDetail.DialogType.RareGachaEnough;
                    }
                    else {
                        //足りていない場合
                        gachaDialog = GachaDetail.DialogType.RareGachaCoinShort;
                    }
                }
                else
                {
                    // For every other gacha type, the single-draw price, the LIMIT_TYPE and any
                    // remaining free draws decide the result.
                    if (this.isItEnoughForGacha(this.listGachaEvent, "01TimeRareGachaButton"))
                    {
                        //足りている場合
                        gachaDialog = GachaDetail.DialogType.RareGachaEnough;
                    }
                    else
                    {
                        //足りていない場合
                        gachaDialog = GachaDetail.DialogType.RareGachaCoinShort;
                    }
                }

                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);

                break;
            //全て 複数回
            case "10TimeRareGachaButton":
                this.nPurchaseFlag = 0;
                nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));
                listGachaEvent = this.getGachaEvent(this.nGachaId);

                // The 10-time rare button compares N_TIMES_PAY_VALUE, and it still counts as
                // enough when FREE_EXEC_CNT is above zero.
                if (this.isItEnoughForGacha(this.listGachaEvent, "10TimeRareGachaButton"))
                {
                    //足りている場合
                    gachaDialog = GachaDetail.DialogType.TenTimeRareGachaEnough;
                }
                else
                {
                    //足りていない場合
                    gachaDialog = GachaDetail.DialogType.TenTimeRareGachaCoinShort;
                }

                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);
                break;
                //イベントガチャ1回
                case "01TimeEventGachaButton":
                //単発イベントガチャ
                this.nPurchaseFlag = 0;
                //ガチャ回すボタンからガチャIDを取得
                this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));

                listGachaEvent = this.getGachaEvent(this.nGachaId);

                // Event gachas compare against the TOTAL of the player's event point record. If
                // there is no record, the check returns false.
                if (this.isItEnoughForGacha(this.listGachaEvent, "01TimeEventGachaButton"))
                {
                    //足りている場合
                    gachaDialog = GachaDetail.DialogType.EventGachaEnough;
                }
                else
                {
                    //足りていない場合
                    gachaDialog = GachaDetail.DialogType.EventGachaCoinShort;
                }

                // Loaded after the check so the confirm window can show the point balance. It can
                // be null when the player has no record for USE_EVENT_POINT_ID.
                eventPoint = this.getYourEventPoint(this.listGachaEvent.USE_EVENT_POINT_ID);

                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);

                break;
                //イベントガチャ10回
                case "10TimeEventGachaButton":
                //10個イベントガチャ
                this.nPurchaseFlag = 0;
                this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));

                listGachaEvent = this.getGachaEvent(this.nGachaId);

                if (this.isItEnoughForGacha(this.listGachaEvent, "10TimeEventGachaButton"))
                {
                    //足りている場合
                    gachaDialog = GachaDetail.DialogType.TenTimeEventGachaEnough;
                }
                else
                {
                    //足りていない場合
                    gachaDialog = GachaDetail.DialogType.TenTimeEventGachaCoinShort;
                }
                // Same lookup as the single event case. The window gets whatever getYourEventPoint
                // returns, null included.
                eventPoint = this.getYourEventPoint(this.listGachaEvent.USE_EVENT_POINT_ID);

                Singleton<MC_GameMaster>.getInstance.dialogType = gachaDialog;
                Singleton<MC_GameMaster>.getInstance.listGachaEvent = listGachaEvent;

                ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);
                break;

            case "01TimeVoltageGachaButton":
                {
                    this.nPurchaseFlag = 0;
                    this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));
                    listGachaEvent = this.getGachaEvent(this.nGachaId);
                    // Voltage gachas ignore stones and points and need the current voltage to
                    // reach the maximum: 100 of 100 is enough, 80 of 100 is short. Unlike the
                    // other draw cases, this case does not write dialogType or listGachaEvent to
                    // MC_GameMaster.
                    if (Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint >= Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint)
                    {
                        //足りている場合
                        gachaDialog = GachaDetail.DialogType.VoltageGachaEnough;
                    }
                    else
                    {
                        //足りていない場合
                        gachaDialog = GachaDetail.DialogType.VoltageGachaCoinShort;
                    }
                    ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);
                    break;
                }
            case "10TimeVoltageGachaButton":
                {
                    this.nPurchaseFlag = 0;
                    this.nGachaId = int.Parse(Regex.Replace(go.transform.Find("GachaId").GetChild(0).name, "[^0-9]", ""));
                    listGachaEvent = this.getGachaEvent(this.nGachaId);
                    // Same voltage test as the single case. Only the dialog type differs, choosing
                    // the 10-time variant.
                    if (Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint >= Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint)
                    {
                        //足りている場合
                        gachaDialog = GachaDetail.DialogType.TenTimeVoltageGachaEnough;
                    }
                    else
                    {
                        //足りていない場合
                        gachaDialog = GachaDetail.DialogType.TenTimeVoltageGachaCoinShort;
                    }
                    ShowGachaDetailWindow(gachaDialog, listGachaEvent, userStatus, eventPoint);
                    break;
                }


            case "SheetDetailButton":
                {
                    // While isButtonClick is set, every sheet button returns here, before anything
                    // else runs, including the GachaResult cleanup below the switch.
                    if (isButtonClick) return;

                    // SpecialCount is set to 1 and isSheetEnd cleared before the request, so this
                    // case always starts its sheet state from the beginning.
                    SpecialCount = 1;

                    isSheetEnd = false;

                    isButtonClick = true;

                    //スペシャルガチャ 口数を取得
                    sheetType = int.Parse(go.transform.parent.transform.parent.name);
                    // The sheet number is the grandparent object's name parsed with no digit
                    // filtering, so that name must be numeric. It must also be a key of
                    // dicGachaList, or the lookup throws KeyNotFoundException.
                    nSpecialGachaId = int.Parse(this.dicGachaList[sheetType].SPECIAL_GACHA_ID);

                    //sheet表示 (single / multi)
                    if (Singleton<MC_GameMaster>.getInstance.specialType == 1)
                    {
                        // specialType 1 selects single sheets with button type 1. Any other value
                        // selects multi sheets with type 2.
                        buttonType = 1;
                        gachaSheetButtonType = GachaDetail.GachaTimesType.Single;
                    }
                    else
                    {
                        buttonType = 2;
                        gachaSheetButtonType = GachaDetail.GachaTimesType.Multi;
                    }

                    // Kept in a field because the API callback and the later steps read the button
                    // type from there, not from this local.
                    nGachaButtonType = buttonType;

                    //sheet画像
                    GachaSheetDetailButtonClick(go.transform.parent.transform.parent.gameObject);

                    //sheetAPIを1回叩く
                    api = new GetSpecialGachaListAPI(nSpecialGachaId, buttonType, 0, _onGetSpecialGachaListAPIAll);

                    // The API is registered and then requested under the same key, so both strings
                    // must stay equal. For special gacha id 7 the key is
                    // "GetSpecialGachaListAPI_All7", and the result goes to
                    // _onGetSpecialGachaListAPIAll.
                    Singleton<MC_ApiMng>.getInstance.createApi("GetSpecialGachaListAPI_All" + nSpecialGachaId, api);
                    Singleton<MC_ApiMng>.getInstance.request("GetSpecialGachaListAPI_All" + nSpecialGachaId);
                }
                break;
            case "01SheetDetailButton":
                {
                    // Unlike SheetDetailButton, this case does not reset SpecialCount or
                    // isSheetEnd. It always requests single sheets.
                    if (isButtonClick) return;

                    isButtonClick = true;
                    sheetType = int.Parse(go.transform.parent.transform.parent.name);
                    nSpecialGachaId = int.Parse(this.dicGachaList[sheetType].SPECIAL_GACHA_ID);

                    buttonType = 1;
                    gachaSheetButtonType = GachaDetail.GachaTimesType.Single;

                    nGachaButtonType = buttonType;

                    GachaSheetDetailButtonClick(go.transform.parent.transform.parent.gameObject);
                    api = new GetSpecialGachaListAPI(nSpecialGachaId, nGachaButtonType, 0, _onGetSpecialGachaListAPISheetCount);

                    // Uses a different key prefix from the "_All" request and routes the result to
                    // _onGetSpecialGachaListAPISheetCount.
                    Singleton<MC_ApiMng>.getInstance.createApi("GetSpecialGachaListAPI" + nSpecialGachaId, api);
                    Singleton<MC_ApiMng>.getInstance.request("GetSpecialGachaListAPI" + nSpecialGachaId);
                }
                break;
            case "10SheetDetailButton":
                {
                    if (isButtonClick) return;


                    isButtonClick = true;

                    sheetType = int.Parse(go.transform.parent.transform.parent.name);
                    nSpecialGachaId = int.Parse(this.dicGachaList[sheetType].SPECIAL_GACHA_ID);

                    // Same flow as the 01 sheet button but fixed to multi sheets, button type 2.
                    buttonType = 2;
                    gachaSheetButtonType = GachaDetail.GachaTimesType.Multi;

                    nGachaButtonType = buttonType;

                    GachaSheetDetailButtonClick(go.transform.parent.transform.parent.gameObject);
                    api = new GetSpecialGachaListAPI(nSpecialGachaId, nGachaButtonType, 0, _onGetSpecialGachaListAPISheetCount);

                    Singleton<MC_ApiMng>.getInstance.createApi("GetSpecialGachaListAPI" + nSpecialGachaId, api);
                    Singleton<MC_ApiMng>.getInstance.request("GetSpecialGachaListAPI" + nSpecialGachaId);
                }
                break;
            //以下ウィンドウボタン群
            //通常ガチャ回す
            case "NormalGachaSingle": //エール、宝石共通 単発
                // Confirm buttons use the nGachaId stored by the draw button that opened this
                // window. The window is closed after the request is started.
                this.ExecGachaAPI(nGachaId, 1);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "NormalGachaTimesARow": //エールガチャ共通 複数回
                // The draw count comes from the nGachaTimes field, not from a constant.
                this.ExecGachaAPI(nGachaId, nGachaTimes);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            //イベントガチャ回す
            case "EventGachaSingle": //イベントガチャ 単発
                this.ExecGachaAPI(nGachaId, 1);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "EventGachaTimesARow": //イベントガチャ共通 複数回
                this.ExecGachaAPI(nGachaId, nGachaTimes);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            // Voltage confirms start the same ExecGachaAPI call as the other kinds. Only the
            // button name differs.
            case "VoltageGachaSingle": // ボルテージガチャ 単発
                this.ExecGachaAPI(nGachaId, 1);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "VoltageGachaTimesARow": // ボルテージガチャ 複数回
                this.ExecGachaAPI(nGachaId, nGachaTimes);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            //宝石レアガチャ回す
            case "RareGachaSingle": //宝石ガチャ 単発
                this.ExecGachaAPI(nGachaId, 1);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "RareGachaElevenTimes": //宝石ガチャ 複数回
                // The multi rare draw always asks for 11 draws, ignoring nGachaTimes.
                this.ExecGachaAPI(nGachaId, 11);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            //宝石が足りない時に宝石ショップへ飛ぶボタン
            case "wannaBuySomeStones":
                // Starts the move to the stone shop, then closes the shortage window.
                this.goToStoneShop();
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            //カードボックスが足りない時カードボックスを拡張するボタン
            case "ExpandCardBox":
                // Moves to the card box expansion page and sets ACT_OUT, so later clicks on this
                // page stop at the phase guard.
                cHome.changePage(Home.E_PAGE.CARD_BOX_EXPAND);
                this.ePhase = PageBase.E_PHASE.ACT_OUT;
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                break;
            //カードボックスが足りない時カード売却へ遷移するボタン
            case "CardSell":
                // Reuses an existing CardList object when there is one and otherwise builds it
                // from the prefab. Either way it is re-parented under the home layout with scale 1
                // and sizeDelta zero.
                obj = GameObject.Find("CardList");

                if (obj == null)
                {
                    obj = (GameObject)Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
                }
                obj.transform.SetParent(this.cHome.goLayout.transform);
                obj.transform.localScale = new Vector3(1, 1, 1);
                obj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
                // Sell mode: up to 20 cards can be selected, favorite cards and cards used in a
                // deck cannot be picked, and deck markers are shown.
                obj.GetComponent<MC_CardList>().eSceneId = MC_CardList.E_CARD_SCENE.SELL;
                obj.GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardSell;
                obj.GetComponent<MC_CardList>().IsClearSelectCards = false;
                obj.GetComponent<MC_CardList>().IsShowStockCardNumHeader = true;
                obj.GetComponent<MC_CardList>().IsShowCardSellFooter = true;
                obj.GetComponent<MC_CardList>().IsGrayOutCardToSelectLimit = true;
                obj.GetComponent<MC_CardList>().DenySelectFavoriteCards = true;
                obj.GetComponent<MC_CardList>().IsShowUsedDeckMark = true;
                obj.GetComponent<MC_CardList>().IsShowUsedPvPDeckMark = true;
                obj.GetComponent<MC_CardList>().DenySelectUsedDeckCards = true;
                obj.GetComponent<MC_CardList>().ListType = "CardSell";
                obj.GetComponent<MC_CardList>().SelectedCardMaxCount = 20;
                obj.GetComponent<MC_CardSort>().CardSortConditionName = "CardSell";
                this.ePhase = PageBase.E_PHASE.ACT_OUT;
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                break;
            //カードボックスが足りない時カード強化へ遷移するボタン
            case "CardStrengthen":
                // Same find-or-create step as the sell case, but the list is then set up for
                // strengthening.
                obj = GameObject.Find("CardList");

                if (obj == null)
                {
                    obj = (GameObject)Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
                }
                obj.transform.SetParent(this.cHome.goLayout.transform);
                obj.transform.localScale = new Vector3(1, 1, 1);
                obj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
                obj.GetComponent<MC_CardList>().eSceneId = MC_CardList.E_CARD_SCENE.STRENGTHEN;
                obj.GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardStrengthen;
                // Strengthening picks one base card. The selection is cleared and the footer label
                // is reset to 0 so earlier picks don't carry over.
                obj.GetComponent<MC_CardList>().SelectedCardMaxCount = 1;
                obj.GetComponent<MC_CardList>().IsShowStockCardNumHeader = true;
                obj.GetComponent<MC_CardList>().IsShowCardInfoFooter = true;
                obj.GetComponent<MC_CardList>().IsShowSelectedDeckMark = false;
                obj.GetComponent<MC_CardList>().IsShowUsedDeckMark = true;
                obj.GetComponent<MC_CardList>().IsShowUsedPvPDeckMark = true;
                obj.GetComponent<MC_CardList>().DenySelectFavoriteCards = false;
                obj.GetComponent<MC_CardList>().DenySelectUsedDeckCards = false;
                obj.GetComponent<MC_CardList>().ClearSelectedCards();
                obj.GetComponent<MC_CardList>().SetCardSelectFooterLabel(0);
                // The footer message is the "Message_Card_FooterInfo" common text filled with
                // "強化".
                obj.GetComponent<MC_CardList>().SetCardInfoFooterMessage(Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo", new string[] { "強化" }));
                obj.GetComponent<MC_CardSort>().CardSortConditionName = "CardStrengthen";

                //合成強化の初支度
                GameObject objMix = GameObject.Find("CardMix");

                // The CardMix object is found or created as well, parented under the same layout
                // and placed 1000 units along local x.
                if (objMix == null)
                {
                    objMix = (GameObject)Instantiate(Resources.Load("Graphics/Card/Prefab/CardMix"));
                }
                objMix.transform.SetParent(this.cHome.goLayout.transform);
                objMix.transform.localScale = new Vector3(1, 1, 1);
                objMix.transform.localPosition = new Vector3(1000, 0, 0);

                // Set after both objects are prepared, which stops this page from handling further
                // clicks.
                this.ePhase = PageBase.E_PHASE.ACT_OUT;
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            //ガチャ回さないボタン
            case "Cancel":
                // Closes the window and enables the footer buttons again.
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                cFooter.setButtonEnable(true);
                //イベントが終わっていた時はガチャメニューに戻る
                if (Singleton<MC_GameMaster>.getInstance.gachaRetry == 1)
                {
                    // When gachaRetry is 1, the user status is refreshed and the page returns to
                    // the gacha menu. The flag is then reset to 0 so the next Cancel only closes
                    // the window.
                    cHome.UpdateUserStatus();
                    cHome.changePage(Home.E_PAGE.GACHA_MENU);
                    Singleton<MC_GameMaster>.getInstance.gachaRetry = 0;
                }

                break;
            //どこでもボタン
            default:
                // Any button name not listed above just closes the top window.
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
        }
        // Runs after every case that reaches the end of the switch, so a GachaResult object left
        // from an earlier draw is removed.
        GameObject gachaResultObj = GameObject.Find("GachaResult");
        //ガチャ結果が有った場合は消す
        if (gachaResultObj != null)
        {
            Destroy(gachaResultObj);
        }

    }

    /// <summary>
    /// 実行可能なガチャ情報を取得
    /// </summary>
    /// <returns>実行可能なガチャ情報</returns>
    public List<L_GACHA_LIST> getAvailableGachaEvents()
    {
        // Loops over the full local gacha list and keeps each entry whose date range contains the
        // current server time.
        List<L_GACHA_LIST> lstGachaAvailable = new List<L_GACHA_LIST>();            //開催中ガチャ情報リスト
        List<L_GACHA_LIST> lstGacha = this.getGachaList();                          //ガチャ情報一覧

        foreach (L_GACHA_LIST gacha in lstGacha)
        {
            //日付取得
            DateTime startDate;
            // An unreadable start date becomes MinValue, so the entry counts as already started.
            // TryParse uses the current culture's date formats.
            if (DateTime.TryParse(gacha.START_DATE, out startDate) == false)
            {
                //取得出来なかったら最小値をセット
                startDate = DateTime.MinValue;
            }

            DateTime endDate;
            // An unreadable end date becomes MaxValue, so an entry with a valid past start and an
            // empty END_DATE stays available.
            if (DateTime.TryParse(gacha.END_DATE, out endDate) == false)
            {
                //取得出来なかったら最大値をセット
                endDate = DateTime.MaxValue;

            }
            //開催中の判定
            bool isGachaAvailable = judgeGachaAvailable(startDate, endDate);

            //実行可能だったらリストに追加
            if (isGachaAvailable == true)
            {
                // The entries come from getGachaList, so their order follows the local data order.
                lstGachaAvailable.Add(gacha);
            }
        }

        return lstGachaAvailable;
    }


    /// <summary>
    /// Both bounds are inclusive: with a range of 10:00 to 12:00, a server time of exactly 12:00
    /// still counts as open. Each call also overwrites the mobileSetTime field with the server time
    /// it used.
    /// </summary>
    private bool judgeGachaAvailable(DateTime startDate, DateTime endDate)
    {
        bool isOpen = false;
        mobileSetTime = MC_Clock.getServerTime();
        if (startDate <= mobileSetTime && mobileSetTime <= endDate)
        {
            isOpen = true;
        }
        return isOpen;
    }


    /// <summary>
    /// ガチャ情報一覧を取得
    /// </summary>
    /// <returns>ガチャ情報一覧</returns>
    public List<L_GACHA_LIST> getGachaList()
    {
        List<L_GACHA_LIST> lstGacha = new List<L_GACHA_LIST>();     // ガチャ一覧

        // Returns the loaded list itself when it has entries and a new empty list otherwise. The
        // Count check assumes loadData never returns null.
        List<L_GACHA_LIST> data = Singleton<MC_LocalData>.getInstance.loadData<L_GACHA_LIST>();
        if (data.Count > 0)
        {
            lstGacha = data;
        }
        return lstGacha;
    }

    /// <summary>
    /// ガチャIDからガチャ情報を返却する
    /// </summary>
    /// <param name="gachaID"></param>
    /// <returns>見つからなかったら空のガチャ情報</returns>
    public L_GACHA_LIST getGachaEvent(int gachaID)
    {
        L_GACHA_LIST gachaEvent = new L_GACHA_LIST();
        Dictionary<string, object> condition = new Dictionary<string, object>();
        // Filters local data on the GACHA_ID column with the given id.
        condition.Add("GACHA_ID", gachaID);

        List<L_GACHA_LIST> listGacha = Singleton<MC_LocalData>.getInstance.loadData<L_GACHA_LIST>(condition);

        if (listGacha.Count > 0)
        {
            // Only the first match is used when several records share the id. When none match, a
            // fresh L_GACHA_LIST is returned, so callers never get null.
            gachaEvent = listGacha[0];
        }

        return gachaEvent;
    }

    /// <summary>
    /// エール・宝石が足りているかを返却する
    /// </summary>
    /// <param name="mGachaEvent"></param>
    /// <param name="whichButtonPressed"></param>
    /// <returns>足りていたらtrue、足りていなかったらfalse</returns>
    public bool isItEnoughForGacha(L_GACHA_LIST mGachaEvent, string whichButtonPressed)
    {
        // Decides whether the player can pay for the draw. GACHA_TYPE selects the currency: 0 is
        // yell points, 2 is event points, and any other type is stones. The button name and
        // LIMIT_TYPE then choose the single or N-times price.
        Boolean isEnough = false;

        int nesessaryCoin = 0;

        U_STATUS user = getYourUserStatus();
        // Loaded for every gacha type, but only the event branch (type 2) reads it.
        U_EVENT_POINT evPoint = getYourEventPoint(mGachaEvent.USE_EVENT_POINT_ID);

        //エールガチャの場合の不足判定
        if (mGachaEvent.GACHA_TYPE == 0)
        {
            // Yell gacha: the single button compares SINGLE_PAY_VALUE and any other name compares
            // N_TIMES_PAY_VALUE. With 300 yell points, a 100 single price is enough and a 1000
            // multi price is short.
            if (whichButtonPressed == "01TimeYellGachaButton")
            {
                nesessaryCoin = user.YELL_POINT;

                if (mGachaEvent.SINGLE_PAY_VALUE <= nesessaryCoin)
                {
                    isEnough = true;
                }
            }
            else
            {
                nesessaryCoin = user.YELL_POINT;

                if (mGachaEvent.N_TIMES_PAY_VALUE <= nesessaryCoin)
                {
                    isEnough = true;
                }
            }
        }
        //イベントガチャの場合の不足判定
        //回数の定義が違うだけでエールガチャと変わらなかった
        else if (mGachaEvent.GACHA_TYPE == 2)
        {
            //ウィンドウで分岐しているのでボタンIDで判断
            //最初にnullチェック
            if (evPoint != null)
            {
                // The event balance is the record's TOTAL, used for both single and multi prices.
                nesessaryCoin = evPoint.TOTAL;

                // Checked in order, so LIMIT_TYPE 1 forces the single price even for the 10-time
                // button. If no condition matches, the result stays false.
                if (whichButtonPressed == "01TimeEventGachaButton" || whichButtonPressed == "EventGachaBanner" || mGachaEvent.LIMIT_TYPE == 1)
                {
                    if (mGachaEvent.SINGLE_PAY_VALUE <= nesessaryCoin)
                    {
                        isEnough = true;
                    }
                }
                else if (whichButtonPressed == "10TimeEventGachaButton" || mGachaEvent.LIMIT_TYPE == 2)
                {
                    if (mGachaEvent.N_TIMES_PAY_VALUE <= nesessaryCoin)
                    {
                        isEnough = true;
                    }
                }
            }

            else
            {
                // No event point record means the player can never afford an event draw.
                nesessaryCoin = 0;
                isEnough = false;
            }

        }
        //宝石ガチャの場合の不足判定
        else
        {
            //宝石の支払いタイプのチェック
            //無料モチガチャは購入枚数優先
            if (mGachaEvent.PURCHASE_TYPE == 0 || this.nPurchaseFlag == 0)
            {
                // Free and purchased stones are added together when PURCHASE_TYPE is 0 or the
                // purchase flag is 0: 30 free plus 20 paid gives 50.
                nesessaryCoin = user.FREE_STONE + user.PURCHASE_STONE;
            }
            else {
                // Only purchased stones count when both PURCHASE_TYPE and the flag are nonzero.
                nesessaryCoin = user.PURCHASE_STONE;
            }

            //ウィンドウで分岐しているのでボタンIDで判断
            //購入石完全分離用に追加
            if (whichButtonPressed == "TimeRareGachaButton")
            {
                // This button replaces the amount computed above with purchased stones only,
                // compared against PURCHASE_SINGLE_PAY_VALUE, and it ignores free draw counts.
                nesessaryCoin = user.PURCHASE_STONE;
                if (mGachaEvent.PURCHASE_SINGLE_PAY_VALUE <= nesessaryCoin)
                {
                    isEnough = true;
                }
            }

            else if (whichButtonPressed == "01TimeRareGachaButton" || whichButtonPressed == "RareGachaBanner" || mGachaEvent.LIMIT_TYPE == 1)
            {
                // Single price for the 01 button, the rare banner, or LIMIT_TYPE 1. With 50 stones
                // and a price of 50, the draw is allowed.
                if (mGachaEvent.SINGLE_PAY_VALUE <= nesessaryCoin)
                {
                    isEnough = true;
                }

                //無料ガチャ回数があったら無条件で引ける
                if (mGachaEvent.FREE_EXEC_CNT > 0)
                {
                    // Any remaining free draw makes the result true even when the stone check
                    // failed.
                    isEnough = true;
                }
            }
            else if (whichButtonPressed == "10TimeRareGachaButton" || mGachaEvent.LIMIT_TYPE == 2)
            {
                // Multi price for the 10-time button or LIMIT_TYPE 2, again overridden when
                // FREE_EXEC_CNT is above zero.
                if (mGachaEvent.N_TIMES_PAY_VALUE <= nesessaryCoin)
                {
                    isEnough = true;
                }

                //無料ガチャ回数があったら無条件で引ける
                if (mGachaEvent.FREE_EXEC_CNT > 0)
                {
                    isEnough = true;
                }
            }

        }
        // Stays false when no branch matched, for example a stone gacha with an unknown button
        // name and a LIMIT_TYPE that is neither 1 nor 2.
        return isEnough;

    }

    /// <summary>
    /// プレイヤーのステータスを返却する
    /// </summary>
    /// <returns>ガチャで使用するエール・宝石、ボックス数を持ったオブジェクト</returns>
    public U_STATUS getYourUserStatus()
    {
        List<U_STATUS> user = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();

        // Assumes exactly one status row exists. An empty list throws ArgumentOutOfRangeException
        // here.
        return user[0];
    }

    /// <summary>
    /// プレイヤーのイベントポイントを返却する
    /// </summary>
    /// <returns>EVENT_POINT_IDから取得したイベントポイント、無ければnull</returns>
    public U_EVENT_POINT getYourEventPoint(int eventId)
    {
        Dictionary<string, object> condition = new Dictionary<string, object>();
        condition.Add("EVENT_POINT_ID", eventId);
        // Filters on the EVENT_POINT_ID column with the given id.
        List<U_EVENT_POINT> data = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_POINT>(condition);

        if (data != null)
        {
            if (data.Count > 0)
            {
                // Returns the first matching record. Both a null result and an empty list give
                // null, which callers must check.
                return data[0];
            }

            else return null;
        }

        else return null;
    }
}
