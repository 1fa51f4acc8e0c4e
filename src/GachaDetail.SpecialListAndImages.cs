/*
 * Builds and refreshes the special gacha sheet on the gacha detail page, and handles the callbacks
 * that follow the page's API requests, asset downloads and popup windows. A sheet-list API result
 * lands in _onGetSpecialGachaListAPI, which reads the shared MC_Config and MC_GameData singletons,
 * swaps the sheet number images, rebuilds one cell per reward and shows or hides the reset button.
 * _onGetSpecialGachaListAPIAll instead sends one request per sheet. The two download callbacks
 * share ndownloadCount and nrequestCount and act only when the count reaches the request total.
 * Popups built by _createErrorDialog send every button to onWindowClick, which closes the window,
 * may change page or send a reset request, and re-enables the footer buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// スペシャルガチャダイアログ
/// </summary>
public partial class GachaDetail : PageBase
{
    /// <summary>
    /// スペシャルガチャシートリスト取得
    /// </summary>
    /// <param name="bConnect">接続失敗か</param>
    private void _onGetSpecialGachaListAPI(bool bConnect)
    {
        // The bundle and sprite locals are reused for every load below, and each LoadAsset result
        // is used before the next load overwrites it. resetFlag becomes 1 when any sheet entry has
        // both SKIP_TARGET 1 and GET_STATUS 1, and it decides the reset button at the end.
        AssetBundle bundle = null;
        Sprite sprite = null;
        int resetFlag = 0;

        // A failed connection leaves the sheet as it was, and isButtonClick is not cleared on this
        // path.
        if (!bConnect)
        {
            return;
        }

        /** スペシャルガチャシート処理開始*/
        //枚数制限の判定
        bool isCountLimit = false;
        // The count limit needs all three conditions: the sheet maximum is at least 2, the current
        // sheet number is above that maximum, and ROULETTE_FLAG parses to 2 or more. For example,
        // maximum "3", SPECIAL_COUNT 4 and flag "2" give true, while SPECIAL_COUNT 3 gives false.
        // When true, unclaimed entries (status 0) are drawn stamped below. int.Parse throws on a
        // non-numeric setting.
        if (int.Parse(Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX) >= 2 && (Singleton<MC_Config>.getInstance.SPECIAL_COUNT > int.Parse(Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX) && int.Parse(Singleton<MC_Config>.getInstance.ROULETTE_FLAG) >= 2))
        {
            isCountLimit = true;
        }
        // The container is looked up by the numeric SPECIAL_GACHA_ID, and a missing key makes the
        // dictionary indexer throw KeyNotFoundException. Its Content child is the parent of every
        // reward cell built below.
        GameObject contents = dicSpecialGachaList[int.Parse(Singleton<MC_Config>.getInstance.SPECIAL_GACHA_ID)];
        GameObject obj = contents.transform.Find("Content").gameObject;
        bundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
        // The background image is replaced only when the bundle holds this sprite; otherwise the
        // current image stays.
        sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "GachaSheet"));
        if (sprite != null)
        {
           contents.transform.Find("BackGround").gameObject.GetComponent<Image>().sprite = sprite;
        }

        // The sheet number is drawn with digit images. A two-character string puts the ones digit
        // in Num0 and the tens digit in Num1: SPECIAL_COUNT 12 gives "12", so Num0 gets sheetNo_2
        // and Num1 gets sheetNo_1.
        string str = Singleton<MC_Config>.getInstance.SPECIAL_COUNT.ToString("D");
        if (str.Length == 2)
        {
            sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + (str.Substring(1, 1))));
            if (sprite != null)
            {
                contents.transform.Find("SheetText").transform.Find("Num0").gameObject.GetComponent<Image>().sprite = sprite;
            }
            sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + (str.Substring(0, 1))));
            if (sprite != null)
            {
                contents.transform.Find("SheetText").transform.Find("Num1").gameObject.GetComponent<Image>().sprite = sprite;
            }
        }
        else
        {
            // Any other string length takes this branch. With flag "2" and a count above 2, the
            // shown number is one less, so count 5 shows sheetNo_4. Flag "2" with count 1 or 2
            // falls to the last branch and shows the count itself.
            if (Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "2" && Singleton<MC_Config>.getInstance.SPECIAL_COUNT > 2)
            {
                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + (Singleton<MC_Config>.getInstance.SPECIAL_COUNT - 1)));
            }
            else if (Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "3")
            {
                // Flag "3" hides both digit slots instead of loading a digit image.
                contents.transform.Find("SheetText").transform.Find("Num0").gameObject.SetActive(false);
                contents.transform.Find("SheetText").transform.Find("Num1").gameObject.SetActive(false);
            }
            else
            {
                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "sheetNo_" + Singleton<MC_Config>.getInstance.SPECIAL_COUNT));
            }
            if (sprite != null)
            {
                // A single digit uses only Num0, so Num1 is hidden. If the digit image just loaded
                // is missing, both slots are left unchanged.
                contents.transform.Find("SheetText").transform.Find("Num0").gameObject.GetComponent<Image>().sprite = sprite;
                contents.transform.Find("SheetText").transform.Find("Num1").gameObject.SetActive(false);
            }
        }
        // Flag "3" also hides the sheet detail button. With other flags its state is left as it is
        // rather than set active.
        if(Singleton<MC_Config>.getInstance.ROULETTE_FLAG == "3")
        {
            contents.transform.Find("SheetDetailButton").gameObject.SetActive(false);
        }
        // Cells from an earlier pass are removed before rebuilding, so repeated callbacks do not
        // stack them. Unity defers Destroy to the end of the frame, so the old cells still exist
        // while the new ones are added.
        LayoutElement[] childs = obj.GetComponentsInChildren<LayoutElement>();
        if(childs != null)
        {
            for (int i = 0; i < childs.Length; i++)
            {
                //削除
                GameObject.Destroy(childs[i].gameObject);
            }
        }

        // Null or empty reward data builds no cells, which leaves the Content area empty after the
        // clear above.
        if (Singleton<MC_GameData>.getInstance.listL_SpecialGacha != null && Singleton<MC_GameData>.getInstance.listL_SpecialGacha.Count > 0)
        {
            // GACHA_TIMES_TYPE is parsed and cast, so "1" selects Single and "2" selects Multi.
            // None, Both or any other number builds no cells.
            switch ((GachaTimesType)int.Parse(Singleton<MC_Config>.getInstance.GACHA_TIMES_TYPE))
            {
                case GachaTimesType.Single:
                    {
                        // The list reference is kept in singleSpecialGachaList (Multi keeps it in
                        // multiSpecialGachaList), so that field holds the latest data.
                        singleSpecialGachaList = Singleton<MC_GameData>.getInstance.listL_SpecialGacha;
                        // Exactly three entries get three blank cells before and three after, for
                        // nine cells in all. Any other count builds only the reward cells.
                        if (singleSpecialGachaList.Count == 3)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                // Each blank cell shows the GachaSheetEmpty image with the stamp
                                // and Get marker hidden. localScale is reset to 1 after SetParent
                                // because reparenting keeps world scale by default, which would
                                // otherwise change the local scale.
                                GameObject sheetObj = Instantiate(Resources.Load("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;
                                sheetObj.transform.SetParent(obj.transform);
                                sheetObj.transform.localScale = new Vector3(1F, 1F, 1F);
                                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaSheetEmpty));
                                if (sprite != null)
                                {
                                    sheetObj.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = sprite;
                                }
                                sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                sheetObj.transform.Find("Get").gameObject.SetActive(false);
                            }
                            for (int i = 0; i < singleSpecialGachaList.Count; i++)
                            {
                                // A skippable entry that has already been exchanged makes the
                                // reset button visible.
                                if (singleSpecialGachaList[i].SKIP_TARGET == 1 && singleSpecialGachaList[i].GET_STATUS == 1)
                                    resetFlag = 1;
                                GameObject sheetObj = Instantiate(Resources.Load("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;
                                sheetObj.transform.SetParent(obj.transform);
                                sheetObj.transform.localScale = new Vector3(1F, 1F, 1F);
                                // A cell whose icon path or icon name is empty keeps the prefab's
                                // default icon, stamp and Get marker, and GET_STATUS is not
                                // applied to it. Only the icon name is used to load from the
                                // bundle.
                                if (!String.IsNullOrEmpty(singleSpecialGachaList[i].REWARD_ICON_PATH) &&
                                    !String.IsNullOrEmpty(singleSpecialGachaList[i].REWARD_ICON_NAME) && sheetObj != null)
                                {
                                    sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", singleSpecialGachaList[i].REWARD_ICON_NAME));
                                    if (sprite != null)
                                    {
                                        sheetObj.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = sprite;
                                    }
                                    // Status 0 shows the stamp only when the sheet count limit
                                    // holds, status 1 always shows it, and status 2 hides it. Get
                                    // is hidden in all three cases, and any other status value
                                    // leaves the prefab defaults.
                                    switch (singleSpecialGachaList[i].GET_STATUS)
                                    {
                                        //0:抽選対象 1:景品引き換え済み 2:景品獲得済み
                                        case 0:
                                            if (isCountLimit)
                                            {
                                                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", Stamp));
                                                sheetObj.transform.Find("Stamp").gameObject.GetComponent<Image>().sprite = sprite;
                                                sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            }
                                            else
                                            {
                                                sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                                sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            }
                                            break;
                                        case 1:
                                            sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", Stamp));
                                            sheetObj.transform.Find("Stamp").gameObject.GetComponent<Image>().sprite = sprite;
                                            sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            break;
                                        case 2:
                                            sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                            sheetObj.transform.Find("Get").gameObject.SetActive(false);                                           
                                            break;
                                    }
                                }
                            }
                            // The trailing three blanks mirror the leading ones, which places the
                            // three rewards in the middle of nine cells.
                            for (int i = 0; i < 3; i++)
                            {
                                GameObject sheetObj = Instantiate(Resources.Load("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;
                                sheetObj.transform.SetParent(obj.transform);
                                sheetObj.transform.localScale = new Vector3(1F, 1F, 1F);
                                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaSheetEmpty));
                                if (sprite != null)
                                {
                                    sheetObj.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = sprite;
                                }
                                sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                sheetObj.transform.Find("Get").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            // Builds cells the same way as above but without padding, one cell per
                            // entry in list order.
                            for (int i = 0; i < singleSpecialGachaList.Count; i++)
                            {
                                if (singleSpecialGachaList[i].SKIP_TARGET == 1 && singleSpecialGachaList[i].GET_STATUS == 1)
                                    resetFlag = 1;
                                GameObject sheetObj = Instantiate(Resources.Load("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;
                                sheetObj.transform.SetParent(obj.transform);
                                sheetObj.transform.localScale = new Vector3(1F, 1F, 1F);
                                if (!String.IsNullOrEmpty(singleSpecialGachaList[i].REWARD_ICON_PATH) &&
                                    !String.IsNullOrEmpty(singleSpecialGachaList[i].REWARD_ICON_NAME) && sheetObj != null)
                                {
                                    sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", singleSpecialGachaList[i].REWARD_ICON_NAME));
                                    if (sprite != null)
                                    {
                                        sheetObj.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = sprite;
                                    }
                                    switch (singleSpecialGachaList[i].GET_STATUS)
                                    {
                                        //0:抽選対象 1:景品引き換え済み 2:景品獲得済み
                                        case 0:
                                            if (isCountLimit)
                                            {
                                                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", Stamp));
                                                sheetObj.transform.Find("Stamp").gameObject.GetComponent<Image>().sprite = sprite;
                                                sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            }
                                            else
                                            {
                                                sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                                sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            }
                                            break;
                                        case 1:
                                            sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", Stamp));
                                            sheetObj.transform.Find("Stamp").gameObject.GetComponent<Image>().sprite = sprite;
                                            sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            break;
                                        case 2:
                                            sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                            sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                            break;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case GachaTimesType.Multi:
                    {
                        // Multi applies the same status rules. For status 0, Get is hidden once
                        // after the stamp choice.
                        multiSpecialGachaList = Singleton<MC_GameData>.getInstance.listL_SpecialGacha;
                        for (int i = 0; i < multiSpecialGachaList.Count; i++)
                        {
                            if (multiSpecialGachaList[i].SKIP_TARGET == 1 && multiSpecialGachaList[i].GET_STATUS == 1)
                                resetFlag = 1;
                            GameObject sheetObj = Instantiate(Resources.Load("Graphics/Gacha/Prefab/specialGachaItem", typeof(GameObject))) as GameObject;
                            sheetObj.transform.SetParent(obj.transform);
                            sheetObj.transform.localScale = new Vector3(1F, 1F, 1F);
                            if (!String.IsNullOrEmpty(multiSpecialGachaList[i].REWARD_ICON_PATH) &&
                                !String.IsNullOrEmpty(multiSpecialGachaList[i].REWARD_ICON_NAME) && sheetObj != null)
                            {
                                sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", multiSpecialGachaList[i].REWARD_ICON_NAME));
                                if (sprite != null)
                                {
                                    sheetObj.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = sprite;
                                }
                                switch (multiSpecialGachaList[i].GET_STATUS)
                                {
                                    //0:抽選対象 1:景品引き換え済み 2:景品獲得済み
                                    case 0:
                                        if (isCountLimit)
                                        {
                                            sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", Stamp));
                                            sheetObj.transform.Find("Stamp").gameObject.GetComponent<Image>().sprite = sprite;
                                        }
                                        else
                                        {
                                            sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                        }
                                        sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                        break;
                                    case 1:
                                        sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", Stamp));
                                        sheetObj.transform.Find("Stamp").gameObject.GetComponent<Image>().sprite = sprite;
                                        sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                        break;
                                    case 2:
                                        sheetObj.transform.Find("Stamp").gameObject.SetActive(false);
                                        sheetObj.transform.Find("Get").gameObject.SetActive(false);
                                        break;
                                }
                            }
                        }
                        break;
                    }
            }
        }
        // objSheet is tested with Unity's object truth check, so a destroyed object is skipped as
        // well as a null one.
        if (objSheet)
        {
            GachaSheetScroll(objSheet);
        }
        /**リセットボタンの表示非表示*/
        if (resetFlag == 1)
        {
            // The reset button is shown only if some entry set resetFlag and hidden otherwise, so
            // each pass fully decides its state.
            contents.transform.Find("ResetButton").gameObject.SetActive(true);
        }
        else
        {
            contents.transform.Find("ResetButton").gameObject.SetActive(false);
        }

        //シートのボタン2重押し防止
        isButtonClick = false;
    }

    /// <summary>
    /// スペシャルガチャシートリスト取得
    /// </summary>
    /// <param name="bConnect">接続失敗か</param>
    private void _onGetSpecialGachaListAPIAll(bool bConnect)
    {
        // On a failed connection nothing is requested and nSpecialCount keeps its old value.
        if (!bConnect)
        {
            return;
        }

        // nSpecialCount is saved here because onWindowClick sends it with the reset request. The
        // sheet list is recreated empty, which drops earlier entries.
        nSpecialCount = Singleton<MC_Config>.getInstance.SPECIAL_COUNT;
        listSpecialGachaSheet = new List<GameObject>();
        // Sheets are numbered from 1 up to ROULETTE_SHEET_MAX inclusive, with one request each: a
        // maximum of 3 sends sheets 1, 2 and 3, and 0 sends none. Responses go to
        // _onGetSpecialGachaListAPISheetCount.
        for (int i = 1; i < (int.Parse(Singleton<MC_Config>.getInstance.ROULETTE_SHEET_MAX) + 1); i++)
        {
            GetSpecialGachaListAPI api = new GetSpecialGachaListAPI(nSpecialGachaId, nGachaButtonType, i, _onGetSpecialGachaListAPISheetCount);
            // Each API is registered under a key made of the gacha id followed by the sheet
            // number, then requested by that same key. Gacha id 7 and sheet 3 give
            // "GetSpecialGachaListAPISheetCount_73".
            Singleton<MC_ApiMng>.getInstance.createApi("GetSpecialGachaListAPISheetCount_" + nSpecialGachaId + i, api);
            Singleton<MC_ApiMng>.getInstance.request("GetSpecialGachaListAPISheetCount_" + nSpecialGachaId + i);
        }
    }

    /// <summary>
    /// ダウンロードが終わったときに実行します。
    /// </summary>
    /// <param name="sKey">Key.</param>
    /// <param name="assetBundle">Asset bundle.</param>
    private void _loadImage(string sKey, AssetBundle assetBundle)
    {
        // A null bundle returns before counting, so the batch total is not reached and
        // GetGachaList is not called from this callback.
        if (null == assetBundle)
        {
            return;
        }

        // ndownloadCount and nrequestCount are shared with _loadCardImage.
        ndownloadCount++;

        // With nrequestCount 3, the third successful download hides the connecting icon and
        // requests the gacha card list.
        if (ndownloadCount >= nrequestCount)
        {
            Singleton<MC_IconConnect>.getInstance.hide(false);
            /** ガチャカードリスト取得を行う*/
            GetGachaList();
        }

    }

    /// <summary>
    /// ローディング処理
    /// </summary>
    private void _loadCardImage(string sKey, AssetBundle assetBundle)
    {
        // Counts the same way as _loadImage: a null bundle is not counted.
        if (null == assetBundle)
        {
            return;
        }

        ndownloadCount++;

        if (ndownloadCount >= nrequestCount)
        {
            Singleton<MC_IconConnect>.getInstance.hide(false);
            // After the last download, drawn cards with ERR_CODE 0 open the Gacha result prefab,
            // drawn cards with a nonzero ERR_CODE open nothing, and no drawn cards shows the error
            // dialog for ERR_CODE.
            if (Singleton<MC_GameMaster>.getInstance.lCard2.Count > 0)
            {
                if (Singleton<MC_Config>.getInstance.ERR_CODE == 0)
                {
                    GameObject GachaDialog = Instantiate(Resources.Load("Graphics/Home/Prefab/Gacha", typeof(GameObject))) as GameObject;
                    // The prefab is instantiated without a parent and scaled down by this fixed
                    // factor on all three axes.
                    GachaDialog.transform.localScale = new Vector3(0.00880f, 0.00880f, 0.00880f);
                }
            }
            else
            {
                /** エラーダイアログ */
                Dialog(Singleton<MC_Config>.getInstance.ERR_CODE);
            }
        }

    }

    /// <summary>
    /// 警告ダイアログ生成
    /// </summary>
    private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type, Dictionary<string, string> _buttondic)
    {
        // Title and message are added first, then any extra button entries are copied.
        // Dictionary.Add throws ArgumentException on a duplicate key, so _buttondic must not
        // contain KEY_TITLE or KEY_MESSAGE.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(MC_WindowMng.KEY_TITLE, title);
        dic.Add(MC_WindowMng.KEY_MESSAGE, message);
        if (_buttondic != null)
        {
            foreach (string s in _buttondic.Keys)
            {
                dic.Add(s, _buttondic[s]);
            }
        }

        // All four button callbacks go to onWindowClick, which tells windows apart by the name
        // passed here.
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, name, dic, type, 0, onWindowClick, onWindowClick, onWindowClick, onWindowClick);
    }

    /// <summary>
    /// Popup kinds for the gacha page. Values count up from 0 in declaration order, so reordering
    /// the members changes their values.
    /// </summary>
    public enum DialogType
    {
        NormalGachaEnough,                                  // ガチャポイント足りてますよダイアログ
        YellGachaEnough,                                    // 夏ガチャ 足りてます
        TenTimeYellGachaEnough,                             // 一括夏ガチャ 足りてます
        RareGachaEnough,                                    // レアガチャ 足りてます
        TenTimeRareGachaEnough,                             // 一括レアガチャ 足りてます
        EventGachaEnough,                                    // イベントガチャ 足りてます
        TenTimeEventGachaEnough,                             // 一括イベントガチャ 足りてます
        VoltageGachaEnough,                                    // イベントガチャ 足りてます
        TenTimeVoltageGachaEnough,                             // 一括イベントガチャ 足りてます
        NormalGachaPointShort,                              // ガチャポイント足りませんよダイアログ
        YellGachaPointShort,                                // 夏ガチャ 足りません
        TenTimeYellGachaPointShort,                         // 一括夏ガチャ 足りません
        RareGachaCoinShort,                                 // レアガチャ 足りません
        TenTimeRareGachaCoinShort,                          // 一括レアガチャ 足りません
        EventGachaCoinShort,                                // イベントガチャ 足りません
        TenTimeEventGachaCoinShort,                         // 一括イベントガチャ 足りません
        VoltageGachaCoinShort,                              // イベントガチャ 足りません
        TenTimeVoltageGachaCoinShort,                       // 一括イベントガチャ 足りません
        ShowProbability,                                    // ガチャ確認ダイアログ
        YourCardsLimitIsOver,                               // ガチャ一覧引き上げ上限到達勧告ダイアログ
    }

    /// <summary>
    /// Which draw counts are limited, from None to Both with values 0 to 3.
    /// </summary>
    public enum LimitType
    {
        None,                                                // 制限が無い
        Single,                                              // 単発のみ
        Multi,                                               // 複数回のみ
        Both,                                                // 両方
    }

    //ガチャ種別
    public enum GachaTimesType
    {
        /** なし */
        None,
        /** 単発 */
        Single,
        /** 複数 */
        Multi,
        /** 両方 */
        Both,
        /** 1回 (単発と同じ) */
        ONE_TIME = Single,
        /** 複数回 (複数と同じ: 1回以外の回数) */
        EVEN_TIME = Multi,
    };

    /// <summary>
    /// Uses the same value layout as GachaTimesType: None 0, Single 1, Multi 2, Both 3.
    /// </summary>
    public enum GachaTicketType
    {
        /** なし */
        None,
        /** 単発 */
        Single,
        /** 複数 */
        Multi,
        /** 両方 */
        Both,
    };

    /// <summary>
    /// Gacha kinds with implicit values from Normal 0 to Voltage 6.
    /// </summary>
    public enum GachaType
    {
        Normal,                                              // ノーマル
        Rare,                                                // レア
        Event,                                               // イベント
        Step,                                                // ステップ
        Rank,                                                // ランク
        Ticket,                                              // レアチケッ
        Voltage,                                             // ボルテージガチャ
    }

    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Windows are matched by GameObject name, so a name passed to _createErrorDialog must
        // match a case here to get special handling, and unmatched names just close the window.
        // Every case closes window 0 first.
        switch (go.name)
        {
            case "Message_CommonConfirm":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Gacha_SystemErr":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Gacha_eventDoesntExsist":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Gacha_TimeOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // Both time-over windows return to the gacha menu when a Home controller is set;
                // without one, only the window closes.
                if (cHome != null)
                {
                    cHome.changePage(Home.E_PAGE.GACHA_MENU);
                }
                break;
            case "Gacha_TicketTimeOrver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                if (cHome != null)
                {
                    cHome.changePage(Home.E_PAGE.GACHA_MENU);
                }
                break;
            case "Gacha_PointIsShort":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // A point-short window changes to the gacha detail page rather than the menu.
                if (cHome != null)
                {
                    cHome.changePage(Home.E_PAGE.GACHA_DETAIL);
                }
                break;
            case "Gacha_CardLimitOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Message_PlzDoRetry":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Message_SystemLimitOver":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            case "Reset_SpecialGachaSheet":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // Only button ONE confirms the reset, and any other button just closes the window.
                // The request carries the nSpecialCount saved by _onGetSpecialGachaListAPIAll and
                // reports to _onResetSpecialGachaListAPI.
                if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
                {
                    ResetSpecialGachaAPI api = new ResetSpecialGachaAPI(nSpecialGachaId,nGachaButtonType,nSpecialCount, _onResetSpecialGachaListAPI);
                    // The API key appends the gacha id and then the button type, and the request
                    // uses the same key.
                    Singleton<MC_ApiMng>.getInstance.createApi("ResetSpecialGachaAPI_" + nSpecialGachaId + nGachaButtonType, api);
                    Singleton<MC_ApiMng>.getInstance.request("ResetSpecialGachaAPI_" + nSpecialGachaId + nGachaButtonType);
                }
                break;
            default:
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
        }
        // Footer buttons are re-enabled after every window click, whichever case ran.
        cFooter.setButtonEnable(true);
    }
}
