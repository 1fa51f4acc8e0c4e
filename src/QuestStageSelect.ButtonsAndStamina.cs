/*
 * Drives the quest stage-select page: button handlers, the quest start sequence, stamina-shortage
 * dialogs, remaining-time labels, loading of local stage tables, and asset bundle requests. Flags
 * such as isQuestStart, isSelectButton, isBackButton and isTap are shared across the handlers and
 * block repeated presses until another handler clears them. Starting a quest runs
 * PlayStartAnimation, which hands off to OnClickQuestStart. The stamina dialog's recovery path
 * calls one of two recovery APIs; their callbacks either replay the start animation or reopen deck
 * selection. GetAssetBundle issues bundle requests whose completions are counted in _loadImage,
 * and once enough have arrived the BGM wait begins.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// ステージ選択画面
/// </summary>
public partial class QuestStageSelect : PageBase
{
    /// <summary>
    /// クエスト開始アニメーション再生
    /// </summary>
    IEnumerator PlayStartAnimation()
    {
        // クリック中はボタンを押しても反応させない
        if (isQuestStart)
        {
            // A second tap while the sequence is running ends here. The flag is not cleared in
            // this method; OpenStaminaLackWindow sets it back to false so that a later retry can
            // pass.
            yield break;
        }
        // Set before any yield so that a tap on the same frame, or during the 1.5 second wait,
        // cannot start a second sequence.
        isQuestStart = true;

        // フッターを押せないようにする
        Footer cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        // Footer buttons stay disabled from here on; OnCancelButtonClick and _onClearUserQuestAPI
        // are the shown places that enable them again.
        cFooter.setButtonEnable(false);

        // The deck id and friend-card flag are read from the dialog before closeWindow runs below,
        // so both come from the dialog that is still open. With no dialog, deckId and isFriendCard
        // keep their earlier values.
        if (questDialogObj != null)
        {
            // ダイアログからデッキを取得してデッキIDを持っておく
            deckId = questDialogObj.transform.Find("DeckContents").GetComponent<MC_Deck>().SelectDeckId;
            // デッキにフレンドカードが登録されているかチェック
            isFriendCard = questDialogObj.transform.Find("DeckContents").GetComponent<MC_Deck>().CheckExistDeckLeaderCard(deckId);
        }

        // 表示ウィンドウを閉じる(ダイアログを閉じる)
        Singleton<MC_WindowMng>.getInstance.closeWindow();
        // ツールチップを閉じる
        Singleton<MC_TipsMng>.getInstance.closeTips();

        // ここから待機中
        ePhase = E_PHASE.WAIT;

        // アバタ再生
        if (userAvatar != null)
        {
            // The avatar is re-enabled here because OnClickQuestImage and OpenStaminaLackWindow
            // hide it.
            userAvatar.SetActive(true);
            // The departure animation and voice start together, and the 1.5 second wait gives them
            // time to play before the quest begins.
            userAvatar.GetComponent<MC_Avatar>().playAnim(MC_Avatar.E_ANIM.QUEST_START);

            // Loads and plays the departure voice clip through the shared sound singleton.
            Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_departure");

            // The delay happens only when an avatar exists. Without one, OnClickQuestStart runs on
            // the same frame.
            yield return new WaitForSeconds(1.5f);
        }

        // Control passes to the actual quest start. isQuestStart is still true at this point.
        OnClickQuestStart();
    }

    /// <summary>
    /// アバタ再生
    /// </summary>
    IEnumerator SetAvatarActive()
    {
        // The 0.2 second delay shows the avatar only after the closing dialog has had a moment to
        // go away. OnCancelButtonClick is the caller.
        yield return new WaitForSeconds(0.2f);

        // The avatar may be absent, so this null check makes the coroutine do nothing in that
        // case.
        if (userAvatar != null)
        {
            // Only turns the object on; no animation is played, unlike PlayStartAnimation.
            userAvatar.SetActive(true);
        }
    }

    /// <summary>
    /// クエスト選択
    /// </summary>
    IEnumerator OnClickQuestImage()
    {
        // When a tooltip, window or icon overlay is showing, the method waits a single end of
        // frame and then continues whether or not the overlay has gone.
        if (Singleton<MC_TipsMng>.getInstance.isDraw() || Singleton<MC_WindowMng>.getInstance.isDrawWindow() || Singleton<MC_IconConnect>.getInstance.isDraw())
        {
            // Yields exactly once; the method does not loop until the overlays close.
            yield return new WaitForEndOfFrame();
        }

        // isSelectButton makes deck selection open only once. OnCancelButtonClick resets it, and
        // so does the friend stamina callback path through this method.
        if (!isSelectButton)
        {
            // Set before the dialog opens so that repeated taps are ignored while it is showing.
            isSelectButton = true;

            if (userAvatar != null)
            {
                // The avatar is hidden while the deck dialog is up. SetAvatarActive or
                // PlayStartAnimation brings it back.
                userAvatar.SetActive(false);
            }

            // Plays the confirm click sound before the deck dialog opens.
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

            // Any open tooltip is closed first so it does not stay over the deck dialog.
            Singleton<MC_TipsMng>.getInstance.closeTips();

            // Opens the deck selection dialog that PlayStartAnimation later reads DeckContents
            // from.
            viewSelectDeck();
        }
    }

    /// <summary>
    /// 一つ前に戻るボタン
    /// </summary>
    public void OnBackButtonClick()
    {
        // isBackButton is not reset in this method, so every later back press is ignored until
        // another handler clears it.
        if (!isBackButton)
        {
            // Set before the phase change so that only the first press triggers the exit.
            isBackButton = true;

            // SE再生
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

            // ACT_OUT moves the page into its leave phase. No page change is requested here,
            // unlike the world and event buttons.
            ePhase = E_PHASE.ACT_OUT;
        }        
    }

    /// <summary>
    /// ワールド一覧へ戻る
    /// </summary>
    public void OnWorldButtonClick()
    {
        // Taps are ignored until the page has finished drawing and its part animations are done.
        if (!age.isPageDrawComplete() || !isPartsAnimComplete())
        {
            // Returns without any sound or state change while the page is still animating.
            return;
        }

        // isTap also blocks this, so a tap already in progress elsewhere on the page wins.
        if (!isBackButton && !isTap)
        {
            // The flag is held only for the length of this call and is cleared again below.
            isBackButton = true;

            // SE再生
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

            // The quest type is set before the page change so that the area select page opens on
            // the normal quest list.
            UserSelectQuestInfo.QuestType = QuestAreaSelect.E_QUEST_TYPES.NormalQuest;
            // Requests a switch to the quest area select page.
            age.changePage(Home.E_PAGE.QUEST_AREA_SELECT);

            // Puts this page into its leave phase alongside the page switch.
            ePhase = E_PHASE.ACT_OUT;

            // Cleared straight away because the page change has already been requested; it does
            // not block later presses.
            isBackButton = false;
        }
    }

    /// <summary>
    /// イベント一覧へ戻る
    /// </summary>
    public void OnEventButtonClick()
    {
        // Same readiness check as OnWorldButtonClick.
        if (!age.isPageDrawComplete() || !isPartsAnimComplete())
        {
            // Returns with no effect while the page is not ready.
            return;
        }

        // Blocked by an in-progress back press or tap.
        if (!isBackButton && !isTap)
        {
            // Held only during this call and cleared below.
            isBackButton = true;

            // SE再生
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

            // EventQuest makes the area select page open on the event list; this is the only
            // difference from OnWorldButtonClick.
            UserSelectQuestInfo.QuestType = QuestAreaSelect.E_QUEST_TYPES.EventQuest;
            // Requests a switch to the quest area select page.
            age.changePage(Home.E_PAGE.QUEST_AREA_SELECT);

            // Puts this page into its leave phase.
            ePhase = E_PHASE.ACT_OUT;

            // Cleared right after the page change, as in OnWorldButtonClick.
            isBackButton = false;
        }
    }

    /// <summary>
    /// メモリアルボタン
    /// </summary>
    public void OnMemoryButtonClick()
    {
        // Same page-ready check as the world and event buttons.
        if (!age.isPageDrawComplete() || !isPartsAnimComplete())
        {
            // Returns with no effect while the page is not ready.
            return;
        }

        // The check reads isBackButton but sets isMemoryButton, so repeated memory presses are not
        // blocked by this condition.
        if (!isBackButton && !isTap)
        {
            // Marks that the memory button was pressed.
            isMemoryButton = true;

            // SE再生
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

            // トークメニューを表示
            Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
                                                              "Win_TalkMenu",
                                                              "Graphics/Utage/Prefab/",
                                                              new Dictionary<string, string>());
        }
    }

    /// <summary>
    /// キャンセルボタンクリック
    /// </summary>
    void OnCancelButtonClick()
    {
        // The avatar comes back after a short delay instead of at once.
        StartCoroutine(SetAvatarActive());

        // Clearing isSelectButton lets OnClickQuestImage open deck selection again.
        isSelectButton = false;
        // Clears the tap flag so the world, event and memory buttons respond again.
        isTap = false;
        // Re-enables the page menu button.
        age.setEnableMenuBtn(true);

        // Re-enables the footer that PlayStartAnimation disabled.
        Footer cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        // Footer buttons become pressable again.
        cFooter.setButtonEnable(true);

        // A fresh empty list replaces the old one; the objects it held are not destroyed here.
        friendRowObjectList = new List<GameObject>();
    }

    /// <summary>
    /// 装着切替ボタンクリック
    /// </summary>
    void OnCostumeChangeButtonClick()
    {
        // The open dialog is closed before leaving so that it does not carry over onto the avatar
        // change page.
        Singleton<MC_WindowMng>.getInstance.closeWindow();

        // Sets the Home flag isPlayQuestBGM before switching to the avatar change page.
        age.isPlayQuestBGM = true;

        // Requests the switch to the avatar change page.
        age.changePage(Home.E_PAGE.AVATAR_CHANGE);
        // Puts this page into its leave phase.
        ePhase = E_PHASE.ACT_OUT;
    }

    /// <summary>
    /// Quest detailの値を加工して返します
    /// </summary>
    Dictionary<int, Dictionary<int, U_EVENT_DETAIL>> convertEventQuestDetailData(List<U_EVENT_DETAIL> questDetailDataList)
    {
        // Groups rows by EVENT_QUEST_ID, then by EVENT_QUEST_SUB_ID. For example, rows (5,1),
        // (5,2) and (6,1) give {5:{1,2}, 6:{1}}. An empty list gives an empty dictionary.
        Dictionary<int, Dictionary<int, U_EVENT_DETAIL>> ret = new Dictionary<int, Dictionary<int, U_EVENT_DETAIL>>();

        // Each row is visited once, in list order.
        for (int i = 0; i < questDetailDataList.Count; i++)
        {
            // The inner dictionary is created the first time a quest id appears.
            if (!ret.ContainsKey(questDetailDataList[i].EVENT_QUEST_ID))
            {
                // Adds an empty inner dictionary for a quest id seen for the first time.
                ret.Add(questDetailDataList[i].EVENT_QUEST_ID, new Dictionary<int, U_EVENT_DETAIL>());
            }
            // 上記の通り新しく辞書を作って把握できていないので|
            // あえて.AddでRuntimeErrorを誘っています
            ret[questDetailDataList[i].EVENT_QUEST_ID].Add(questDetailDataList[i].EVENT_QUEST_SUB_ID, questDetailDataList[i]);
        }

        // Row objects are stored as they are, not copied.
        return ret;
    }

    /// <summary>
    /// Quest detailの値を加工して返します
    /// </summary>
    Dictionary<int, Dictionary<int, M_EVENT_QUEST>> convertMasterEventQuestData(List<M_EVENT_QUEST> mQuestList)
    {
        // Same two-level grouping as convertEventQuestDetailData, applied to master rows: quest
        // id, then sub id, then row.
        Dictionary<int, Dictionary<int, M_EVENT_QUEST>> ret = new Dictionary<int, Dictionary<int, M_EVENT_QUEST>>();

        // Each master row is visited once, in list order.
        for (int i = 0; i < mQuestList.Count; i++)
        {
            // The inner dictionary is created the first time a quest id appears.
            if (!ret.ContainsKey(mQuestList[i].EVENT_QUEST_ID))
            {
                // Adds an empty inner dictionary for a quest id seen for the first time.
                ret.Add(mQuestList[i].EVENT_QUEST_ID, new Dictionary<int, M_EVENT_QUEST>());
            }
            // 上記の通り新しく辞書を作って把握できていないので|
            // あえて.AddでRuntimeErrorを誘っています
            ret[mQuestList[i].EVENT_QUEST_ID].Add(mQuestList[i].EVENT_QUEST_SUB_ID, mQuestList[i]);
        }

        // An empty input list gives an empty result.
        return ret;
    }

    /// <summary>
    /// 週間地平：クエスト受注残り日時
    /// </summary>
    public string CalDateWeekLimitQuest(string targetData)
    {
        // A null or empty string counts as already ended.
        if (string.IsNullOrEmpty(targetData))
        {
            // Returns the ended label without parsing.
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }

        // Any parse or index failure, or a date the DateTime constructor rejects, lands in the
        // catch and returns the ended label.
        try
        {
            //文字列の切り分け
            string[] dateArr1st = targetData.Split('-');
            // The text is expected as "Y-M-D h:m:s". Splitting on '-' gives [Y, M, "D h:m:s"], and
            // this third part holds the day and the time.
            string date = dateArr1st[2].ToString();
            // Splitting on the space separates the day from "h:m:s".
            string[] dateArr = date.Split(' ');


            //年月日の設定
            string[] ymdArr = targetData.Split('-');
            //時分秒の設定
            string[] timeArr = dateArr[1].Split(':');

            // The first two parts of the hyphen split give the year and the month.
            int dtY = int.Parse(ymdArr[0]);
            // The month is the second part of the hyphen split.
            int dtM = int.Parse(ymdArr[1]);
            // The day comes from before the space in the third part.
            int dtD = int.Parse(dateArr[0]);
            // Hour, minute and second come from the colon split of the time text.
            int dtH = int.Parse(timeArr[0]);
            // Minutes are the second colon part.
            int dtMin = int.Parse(timeArr[1]);
            // Seconds are the third colon part.
            int dtS = int.Parse(timeArr[2]);

            //DateTime型に変換
            DateTime disDate = new DateTime(dtY, dtM, dtD, dtH, dtMin, dtS);

            // The remaining time is measured against server time, not the device clock.
            DateTime nowDate = MC_Clock.getServerTime();                //サーバー時間

            // The result is negative once the limit has passed.
            TimeSpan dateDifference = disDate - nowDate;
            // Days is the whole-day part. For example, 2 days 5 hours left gives 2.
            int leftDay = dateDifference.Days;          //dateData + 残り日数 = disDat

            //ステータス判定

            // 59日以上の場合empty
            if (leftDay > 59)
            {
                // More than 59 whole days left shows no label at all.
                return string.Empty;
            }

            // 1日以上の場合OK
            if (leftDay > 0)
            {
                // 1 to 59 days left shows the day count, using the weekly-quest text key.
                return Singleton<MC_CommonText>.getInstance.Get("WeekQuestLimitLeftDay", new string[] { leftDay.ToString() });
            }

            // 時間取得
            int leftTime = dateDifference.Hours;

            // Reached only when Days is 0 or negative. For example, 0 days 7 hours 10 minutes left
            // gives "7 hours". A negative span has a negative Hours value and skips this.
            if (0 < leftTime && leftTime < 24)
            {
                // Shows the hour count with the weekly-quest hour key.
                return Singleton<MC_CommonText>.getInstance.Get("WeekQuestLimitLeftHour", new string[] { leftTime.ToString() });
            }

            // 分取得
            int leftMinute = dateDifference.Minutes;

            // For example, 0 days 0 hours 45 minutes left shows 45. Under a minute left has
            // Minutes 0 and falls through to the ended label.
            if (0 < leftMinute && leftMinute <= 59)
            {
                // Shows the minute count with the weekly-quest minute key.
                return Singleton<MC_CommonText>.getInstance.Get("WeekQuestLimitLeftMinute", new string[] { leftMinute.ToString() });
            }

            // エラー防止
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
        catch
        {
            // Parse failures read as ended rather than leaving the label blank.
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
    }

    /// <summary>
    /// 残り日時
    /// </summary>
    public string CalDate(string targetData)
    {
        // Same parsing and thresholds as CalDateWeekLimitQuest; only the text keys differ
        // (LeftDay, LeftHour, LeftMinute).
        if (string.IsNullOrEmpty(targetData))
        {
            // A null or empty string counts as already ended.
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }

        // Any exception while parsing or building the DateTime returns the ended label.
        try
        {
            //文字列の切り分け
            string[] dateArr1st = targetData.Split('-');
            // The third hyphen part holds "D h:m:s".
            string date = dateArr1st[2].ToString();
            // The space separates the day from the time.
            string[] dateArr = date.Split(' ');


            //年月日の設定
            string[] ymdArr = targetData.Split('-');
            //時分秒の設定
            string[] timeArr = dateArr[1].Split(':');

            // Year and month come from the hyphen split.
            int dtY = int.Parse(ymdArr[0]);
            // The month is the second part of the hyphen split.
            int dtM = int.Parse(ymdArr[1]);
            // The day comes from before the space.
            int dtD = int.Parse(dateArr[0]);
            // The time parts come from the colon split.
            int dtH = int.Parse(timeArr[0]);
            // Minutes are the second colon part.
            int dtMin = int.Parse(timeArr[1]);
            // Seconds are the third colon part.
            int dtS = int.Parse(timeArr[2]);

            //DateTime型に変換
            DateTime disDate = new DateTime(dtY, dtM, dtD, dtH, dtMin, dtS);

            // The difference is measured against server time.
            DateTime nowDate = MC_Clock.getServerTime();                //サーバー時間

            // The result is negative after the end time.
            TimeSpan dateDifference = disDate - nowDate;
            // The whole days left.
            int leftDay = dateDifference.Days;          //dateData + 残り日数 = disDat

            //ステータス判定

            // 59日以上の場合empty
            if (leftDay > 59)
            {
                // Over 59 days left gives an empty label.
                return string.Empty;
            }

            // 1日以上の場合OK
            if (leftDay > 0)
            {
                // 1 to 59 days left shows the day count.
                return Singleton<MC_CommonText>.getInstance.Get("LeftDay", new string[] { leftDay.ToString() });
            }

            // 時間取得
            int leftTime = dateDifference.Hours;

            // Less than a full day left shows the hour part.
            if (0 < leftTime && leftTime < 24)
            {
                // Shows the hour count with the LeftHour key.
                return Singleton<MC_CommonText>.getInstance.Get("LeftHour", new string[] { leftTime.ToString() });
            }

            // 分取得
            int leftMinute = dateDifference.Minutes;

            // Less than an hour left shows the minute part. Zero or negative minutes fall through.
            if (0 < leftMinute && leftMinute <= 59)
            {
                // Shows the minute count with the LeftMinute key.
                return Singleton<MC_CommonText>.getInstance.Get("LeftMinute", new string[] { leftMinute.ToString() });
            }

            // エラー防止
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
        catch
        {
            // Parse failures read as ended.
            return Singleton<MC_CommonText>.getInstance.Get("EndEvent");
        }
    }

    /// <summary>
    /// スタミナが足りないウィンドウを表示
    /// </summary>
    IEnumerator OpenStaminaLackWindow(bool isFriend)
    {
        // Waits a single frame when an overlay is showing, then continues either way.
        if (Singleton<MC_TipsMng>.getInstance.isDraw() || Singleton<MC_WindowMng>.getInstance.isDrawWindow() || Singleton<MC_IconConnect>.getInstance.isDraw())
        {
            // Yields exactly once.
            yield return new WaitForEndOfFrame();
        }

        // The friend flag chooses between two dialog names that have the same contents.
        string sDialogName = "Win_Stm_Lack_Recovery";

        // フレンド回復するかどうか
        if (isFriend)
        {
            // The friend variant dialog is chosen when isFriend is true.
            sDialogName = "Win_Stm_Lack_RecoveryFriend";
        }
        else
        {
            // The regular variant dialog is chosen otherwise.
            sDialogName = "Win_Stm_Lack_Recovery";
        }

        // ユーザ取得
        List<U_STATUS> uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();

        // Paid and free stones are added together. For example, 3 purchased and 2 free give 5. At
        // least one U_STATUS row must exist, or uStatus[0] throws.
        int userStone = uStatus[0].PURCHASE_STONE + uStatus[0].FREE_STONE;

        // 押せるようにする
        isQuestStart = false;

        // ミクコインがある時(買ってください)
        if (userStone > 0)
        {
            // アバタを非表示にする
            if (userAvatar != null)
            {
                // The avatar is hidden while the dialog is up.
                userAvatar.SetActive(false);
            }

            // ダイアログを表示
            Dictionary<string, string> options = new Dictionary<string, string>();
            // The title and a message that includes the stone total fill the two-button recovery
            // dialog.
            options.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(MessageNonStamina));
            // The message text includes the stone total.
            options.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get(MessageQuestMikuCoin, new string[] { userStone.ToString() }));
            // The left button is Cancel.
            options.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Cancel"));
            // The right button is Recovery.
            options.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Recovery"));

            // Both buttons are routed to onWindowClick. CHANGE mode is passed to the window
            // manager. Which recovery API runs afterward depends on that handler.
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
                                                                sDialogName,
                                                                options,
                                                                MC_WindowMng.E_BTN_TYPE.TWO,
                                                                0.0f,
                                                                new MC_WindowMng.OnButtonClick(onWindowClick),
                                                                new MC_WindowMng.OnButtonClick(onWindowClick));
        }
        else
        {
            // アバタを非表示にする
            if (userAvatar != null)
            {
                // With no stones, a shop dialog is shown instead of the recovery dialog.
                userAvatar.SetActive(false);
            }

            // ここから表示中
            ePhase = E_PHASE.DRAW;
            // 押せるようにする
            isQuestStart = false;

            // ダイアログを表示
            Dictionary<string, string> options = new Dictionary<string, string>();
            // The message still uses the stone total, which here is zero or less.
            options.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(MessageNonStamina));
            // The stone total is passed into the message.
            options.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get(MessageQuestMikuCoin, new string[] { userStone.ToString() }));
            // The left button is Cancel.
            options.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Cancel"));
            // The right button is ItemBuy.
            options.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("ItemBuy"));

            // The same onWindowClick handler receives both buttons of the shop dialog.
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
                                                                "Win_Stm_Lack_Shop",
                                                                options,
                                                                MC_WindowMng.E_BTN_TYPE.TWO,
                                                                0.0f,
                                                                new MC_WindowMng.OnButtonClick(onWindowClick),
                                                                new MC_WindowMng.OnButtonClick(onWindowClick));
        }
    }

    /// <summary>
    /// ステージの選択に必要なデータを取得
    /// </summary>
    void GetListStageData()
    {
        // This filter reaches only the L_STAGE_STATUS load; the other tables load in full.
        Dictionary<string, object> conditions = new Dictionary<string, object>();
        conditions.Add("AREA_ID", UserSelectQuestInfo.SelectAreaId);

        // ローカルデータ読み込み
        listL_StageMapMelopyText = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_MAP_MELOPY_TEXT>();
        // Map status rows keyed by AREA_ID. If an area appears more than once, the first row is
        // kept.
        listL_StageMapStatus = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_MAP_STATUS>();
        // Picture status rows keyed by AREA_ID, first row kept.
        listL_StagePictureStatus = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_PICTURE_STATUS>();
        // Stage status rows loaded with the AREA_ID condition.
        listL_StageStatus = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_STATUS>(conditions);
        // Talk rows keyed by AREA_ID, first row kept.
        listL_StageTalk = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_TALK>();
        // Quest start detail rows, filtered to the selected area later.
        listL_QuestStartDetailDate = Singleton<MC_LocalData>.getInstance.loadData<L_QUEST_START_DETAIL_DATE>();
        // Event quest start detail rows, filtered later by EVENT_ID.
        listL_EventQuestStartDetailDate = Singleton<MC_LocalData>.getInstance.loadData<L_EVENT_QUEST_START_DETAIL_DATE>();
        // Double rows keyed by AREA_ID.
        listL_Double = Singleton<MC_LocalData>.getInstance.loadData<L_DOUBLE>();

        // ローカルデータ加工
        dicL_StageMapStatus = new Dictionary<int, L_STAGE_MAP_STATUS>();
        // Every lookup dictionary is rebuilt from scratch on each call, so rows from a previous
        // area do not remain.
        dicL_StagePictureStatus = new Dictionary<int, L_STAGE_PICTURE_STATUS>();
        // String-keyed so that area, stage and quest can be joined into one key.
        dicL_StageStatus = new Dictionary<string, L_STAGE_STATUS>();
        // Talk lookup keyed by AREA_ID.
        dicL_StageTalk = new Dictionary<int, L_STAGE_TALK>();
        // Keyed by area, stage, quest and sub id.
        dicL_QuestStartDetailDate = new Dictionary<string, L_QUEST_START_DETAIL_DATE>();
        // Keyed by event, event quest and sub id.
        dicL_EventQuestStartDetailDate = new Dictionary<string, L_EVENT_QUEST_START_DETAIL_DATE>();
        // Double lookup keyed by AREA_ID.
        dicL_Double = new Dictionary<int, L_DOUBLE>();

        // Duplicate AREA_IDs keep the earliest row in list order.
        for (int i = 0; i < listL_StageMapStatus.Count; i++)
        {
            // The ContainsKey check keeps the first row and skips later ones.
            if (!dicL_StageMapStatus.ContainsKey(listL_StageMapStatus[i].AREA_ID))
            {
                // Adds the first row seen for this area.
                dicL_StageMapStatus.Add(listL_StageMapStatus[i].AREA_ID, listL_StageMapStatus[i]);
            }
        }

        // Same first-wins rule for picture status.
        for (int i = 0; i < listL_StagePictureStatus.Count; i++)
        {
            // Skips an AREA_ID already in the dictionary.
            if (!dicL_StagePictureStatus.ContainsKey(listL_StagePictureStatus[i].AREA_ID))
            {
                // Adds the first row seen for this area.
                dicL_StagePictureStatus.Add(listL_StagePictureStatus[i].AREA_ID, listL_StagePictureStatus[i]);
            }
        }

        // The area check repeats the load condition, so only the selected area's stages enter the
        // dictionary.
        for (int i = 0; i < listL_StageStatus.Count; i++)
        {
            // Rows for other areas are skipped.
            if (UserSelectQuestInfo.SelectAreaId == listL_StageStatus[i].AREA_ID)
            {
                // The key joins AREA_ID, STAGE_ID and QUEST_ID with hyphens after the
                // OptimizedStringOperation.i value. Lookups must build the key the same way.
                if (!dicL_StageStatus.ContainsKey((string)(StringOperationUtil.OptimizedStringOperation.i + listL_StageStatus[i].AREA_ID + "-" + listL_StageStatus[i].STAGE_ID + "-" + listL_StageStatus[i].QUEST_ID)))
                {
                    // The first row for each key is kept.
                    dicL_StageStatus.Add((string)(StringOperationUtil.OptimizedStringOperation.i + listL_StageStatus[i].AREA_ID + "-" + listL_StageStatus[i].STAGE_ID + "-" + listL_StageStatus[i].QUEST_ID), listL_StageStatus[i]);
                }
            }
        }

        // Same first-wins rule for talk rows.
        for (int i = 0; i < listL_StageTalk.Count; i++)
        {
            // Skips an AREA_ID already present.
            if (!dicL_StageTalk.ContainsKey(listL_StageTalk[i].AREA_ID))
            {
                // Adds the first talk row seen for this area.
                dicL_StageTalk.Add(listL_StageTalk[i].AREA_ID, listL_StageTalk[i]);
            }
        }

        // Only rows for the selected area are kept.
        for (int i = 0; i < listL_QuestStartDetailDate.Count; i++)
        {
            // Rows for other areas are skipped.
            if (UserSelectQuestInfo.SelectAreaId == listL_QuestStartDetailDate[i].AREA_ID)
            {
                // The key adds QUEST_SUB_ID as a fourth hyphen-joined part.
                if (!dicL_QuestStartDetailDate.ContainsKey((string)(StringOperationUtil.OptimizedStringOperation.i + listL_QuestStartDetailDate[i].AREA_ID + "-" + listL_QuestStartDetailDate[i].STAGE_ID + "-" + listL_QuestStartDetailDate[i].QUEST_ID + "-" + listL_QuestStartDetailDate[i].QUEST_SUB_ID)))
                {
                    // The first row for each four-part key is kept.
                    dicL_QuestStartDetailDate.Add((string)(StringOperationUtil.OptimizedStringOperation.i + listL_QuestStartDetailDate[i].AREA_ID + "-" + listL_QuestStartDetailDate[i].STAGE_ID + "-" + listL_QuestStartDetailDate[i].QUEST_ID + "-" + listL_QuestStartDetailDate[i].QUEST_SUB_ID), listL_QuestStartDetailDate[i]);
                }
            }
        }

        // The event id is compared with SelectAreaId, so for event quests the selected area id
        // holds the event id.
        for (int i = 0; i < listL_EventQuestStartDetailDate.Count; i++)
        {
            // Rows for other events are skipped.
            if (UserSelectQuestInfo.SelectAreaId == listL_EventQuestStartDetailDate[i].EVENT_ID)
            {
                // The key joins EVENT_ID, EVENT_QUEST_ID and EVENT_QUEST_SUB_ID.
                if (!dicL_EventQuestStartDetailDate.ContainsKey((string)(StringOperationUtil.OptimizedStringOperation.i + listL_EventQuestStartDetailDate[i].EVENT_ID + "-" + listL_EventQuestStartDetailDate[i].EVENT_QUEST_ID + "-" + listL_EventQuestStartDetailDate[i].EVENT_QUEST_SUB_ID)))
                {
                    // The first row for each key is kept.
                    dicL_EventQuestStartDetailDate.Add((string)(StringOperationUtil.OptimizedStringOperation.i + listL_EventQuestStartDetailDate[i].EVENT_ID + "-" + listL_EventQuestStartDetailDate[i].EVENT_QUEST_ID + "-" + listL_EventQuestStartDetailDate[i].EVENT_QUEST_SUB_ID), listL_EventQuestStartDetailDate[i]);
                }
            }
        }

        // Unlike the loops above, there is no ContainsKey check, so a repeated AREA_ID throws
        // ArgumentException.
        for (int i = 0; i < listL_Double.Count; i++)
        {
            // Adds every row directly.
            dicL_Double.Add(listL_Double[i].AREA_ID, listL_Double[i]);
        }
    }

    /// <summary>
    /// アセットバンドルファイルを取得
    /// </summary>
    void GetAssetBundle()
    {

        // Normal quests request five bundles: three stage bundles plus area select and UI. Other
        // quest types request only the last two. _loadImage relies on these counts.
        M_ASSET_BUNDLE_LIST_2 mAssetBundle = new M_ASSET_BUNDLE_LIST_2();
        // Reused for each request below.
        GetAssetBundleAPI getAssetBundleAPI = null;

        // The three stage bundles are requested only for normal quests.
        if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.NormalQuest)
        {
            // Each path is looked up in the master bundle list. The API is registered under
            // "GetAssetBundleAPI_" plus the bundle name, and the request uses that same name.
            mAssetBundle = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[stagePrefabName];
            // _loadImage receives each completed bundle.
            getAssetBundleAPI = new GetAssetBundleAPI(mAssetBundle, new MC_ApiBase.OnAssetSuccess(_loadImage));
            // Registers the request under the bundle-based name.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleAPI);
            // The request uses the same name it was registered under.
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME);

            // Second stage bundle, the effect path.
            mAssetBundle = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[stageEffectPath];
            // The same _loadImage callback handles this bundle.
            getAssetBundleAPI = new GetAssetBundleAPI(mAssetBundle, new MC_ApiBase.OnAssetSuccess(_loadImage));
            // Registered under the bundle-based name.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleAPI);
            // Requested under the same name.
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME);

            // Third stage bundle, the prefab path.
            mAssetBundle = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[stageprefabPath];
            // The same _loadImage callback handles this bundle.
            getAssetBundleAPI = new GetAssetBundleAPI(mAssetBundle, new MC_ApiBase.OnAssetSuccess(_loadImage));
            // Registered under the bundle-based name.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleAPI);
            // Requested under the same name.
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME);
        }

        // The area select and UI bundles are requested for every quest type.
        mAssetBundle = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[AreaSelectAssetPath];
        // The same _loadImage callback handles this bundle.
        getAssetBundleAPI = new GetAssetBundleAPI(mAssetBundle, new MC_ApiBase.OnAssetSuccess(_loadImage));
        // Registered under the bundle-based name.
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleAPI);
        // Requested under the same name.
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME);

        // The UI bundle also supplies the MC_SP_Home sprites used by the friend stamina callback.
        mAssetBundle = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[UIAssetPath];
        // The same _loadImage callback handles this bundle.
        getAssetBundleAPI = new GetAssetBundleAPI(mAssetBundle, new MC_ApiBase.OnAssetSuccess(_loadImage));
        // Registered under the bundle-based name.
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleAPI);
        // Requested under the same name.
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME);
    }

    /// <summary>
    /// スタミナを回復するAPI
    /// </summary>
    void RecoveryUserStaminaAPI()
    {
        // スタミナ調達フラグは1
        RecoveryUserStaminaAPI recoveryUserStaminaAPI = new RecoveryUserStaminaAPI(1, _onRecoveryUserStaminaAPI);

        // The name registered with createApi must match the one passed to request.
        Singleton<MC_ApiMng>.getInstance.createApi("RecoveryUserStaminaAPI", recoveryUserStaminaAPI);
        // The result arrives in _onRecoveryUserStaminaAPI.
        Singleton<MC_ApiMng>.getInstance.request("RecoveryUserStaminaAPI");
    }

    /// <summary>
    /// フレンドユーザからスタミナを回復して貰うAPI
    /// </summary>
    void RecoveryUserStaminaAPIFriend()
    {
        // スタミナ調達フラグは1
        RecoveryUserStaminaAPI recoveryUserStaminaAPI = new RecoveryUserStaminaAPI(1, _onRecoveryUserStaminaAPIFriend);

        // Uses the same API type and argument as the regular recovery; only the name and the
        // callback differ.
        Singleton<MC_ApiMng>.getInstance.createApi("RecoveryUserStaminaAPIFriend", recoveryUserStaminaAPI);
        // The result arrives in _onRecoveryUserStaminaAPIFriend.
        Singleton<MC_ApiMng>.getInstance.request("RecoveryUserStaminaAPIFriend");
    }

    void _onSetEventQuestUnlockAPI(bool bConnect)
    {
        if (!bConnect)
        {
            return;
        }

    }

    // クリア進行削除API(クエスト開始中にエラーが返却された時などの対策)
    void _onClearUserQuestAPI(bool bConnect)
    {
        // On a failed connection nothing is cleared or changed.
        if (!bConnect)
        {
            return;
        }

        // The stored quest progress is removed first, before the talk lookup below.
        MC_BattleMaster.removeQuestLocalData();

        // アバタ表示
        if (userAvatar != null)
        {
            // Brings back the avatar that was hidden during the start sequence.
            userAvatar.SetActive(true);
        }

        // M_TALKで次のページ確認
        Dictionary<string, object> conditions = new Dictionary<string, object>();
        // The talk id stored in MC_GameMaster selects which M_TALK row decides the next page.
        conditions.Add("TALK_ID", Singleton<MC_GameMaster>.getInstance.nQuestTalkId);
        // Loads the matching M_TALK rows.
        List<M_TALK> listM_Talk = Singleton<MC_LocalData>.getInstance.loadData<M_TALK>(conditions);
        // No matching talk row leaves the player on this page.
        if (listM_Talk != null && listM_Talk.Count > 0)
        {
            // Only KEY_TYPE 1 leads back to area select; any other value stays here.
            if (listM_Talk[0].KEY_TYPE == 1)
            {
                // The footer disabled by PlayStartAnimation is re-enabled before leaving.
                Footer cFooter = GameObject.Find("Footer").GetComponent<Footer>();
                // Footer buttons become pressable again.
                cFooter.setButtonEnable(true);

                // The area map animation flag is set before the page change.
                Singleton<MC_GameMaster>.getInstance.bAreaMapAnimationFlag = true;
                // Requests the switch to the area select page.
                age.changePage(Home.E_PAGE.QUEST_AREA_SELECT);
            }
        }
    }

    /// <summary>
    /// スタミナを回復するAPI
    /// </summary>
    /// <param name="bConnect">true:OK, false:ERROR</param>
    void _onRecoveryUserStaminaAPI(bool bConnect)
    {
        // On a failed connection the dialog stays open and nothing changes.
        if (!bConnect)
        {
            // Returns without touching the window or the stamina bar.
            return;
        }

        // 表示ウィンドウを閉じる
        Singleton<MC_WindowMng>.getInstance.closeWindow();

        // スタミナを取得しなおす
        int userStamina = MC_User.GetUserStamina();
        // The refreshed values come from MC_User after the recovery.
        int userStaminaMax = MC_User.GetUserStaminaMax();

        // スタミナバーを更新
        Home cHome = GetComponentInParent<Home>();
        // The parent Home object redraws the stamina bar.
        cHome.SetStaminaBarUpdates(userStamina, userStaminaMax);

        // クエスト開始アニメーションで開始
        StartCoroutine(PlayStartAnimation());
    }

    /// <summary>
    /// フレンドからスタミナを回復するAPI
    /// </summary>
    /// <param name="bConnect">true:OK, false:ERROR</param>
    void _onRecoveryUserStaminaAPIFriend(bool bConnect)
    {
        if (!bConnect)
        {
            return;
        }

        // 表示ウィンドウを閉じる
        Singleton<MC_WindowMng>.getInstance.closeWindow();

        // スタミナを取得しなおす
        int userStamina = MC_User.GetUserStamina();
        int userStaminaMax = MC_User.GetUserStaminaMax();

        // スタミナバーを更新
        Home cHome = GetComponentInParent<Home>();
        // Passes the refreshed stamina values to the parent Home object.
        cHome.SetStaminaBarUpdates(userStamina, userStaminaMax);
        // Reloads the MC_SP_Home sprite sheet from the UI bundle. That bundle must already be
        // loaded, which GetAssetBundle requests.
        Singleton<GX_Sprite>.getInstance.add("MC_SP_Home", Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath).LoadAssetWithSubAssets<Sprite>("MC_SP_Home"), GX_Sprite.E_LOAD_TYPE.GAME);

        // スタミナバーの画像を設定する
        GameObject questHeader = transform.Find("Quest_Header").gameObject;
        // Reaches the background image by fixed child names under Quest_Header; renaming those
        // objects breaks this lookup.
        questHeader.transform.Find("StaminaBar").gameObject.transform.Find("Background").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "stamina_bar.png");
        // The fill image uses the same stamina_bar sprite as the background.
        questHeader.transform.Find("StaminaBar").gameObject.transform.Find("Fill Area").gameObject.transform.Find("Fill").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "stamina_bar.png");
        // The filter image uses the stamina_waku sprite.
        questHeader.transform.Find("StaminaBar").gameObject.transform.Find("Fill_Filter").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "stamina_waku.png");

        // 重複防止用に外部のHomeもUpdateします
        UpdateUserStatus();

        // Reopens deck selection instead of replaying the start animation. This happens only if
        // isSelectButton is false at this point.
        StartCoroutine(OnClickQuestImage());
    }

    /// <summary>
    /// ロード完了
    /// </summary>
    void _loadImage(string sKey, AssetBundle assetBundle)
    {
        // A null bundle returns before counting, so the threshold below is reached only by
        // non-null bundles.
        if (null == assetBundle)
        {
            return;
        }

        // The counter is not reset here, so it must start from zero for each batch that
        // GetAssetBundle issues.
        request++;

        // 通常のクエストを選択
        if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.NormalQuest)
        {
            // 5 bundles for normal quests: the fifth arrival makes request 5, which passes > 4,
            // and starts the BGM wait.
            if (request > 4)
            {
                // BGM読み込み完了後に次へ
                StartCoroutine(WaitSyncBGM(UserSelectQuestInfo.SelectMusicAssetPath.ToLower(), UserSelectQuestInfo.SelectMusicAssetFileName.ToLower()));
            }
        }
        // それ以外
        else
        {
            // 2 bundles otherwise: the second arrival makes request 2, which passes > 1.
            if (request > 1)
            {
                // BGM読み込み完了後に次へ
                StartCoroutine(WaitSyncBGM(UserSelectQuestInfo.SelectMusicAssetPath.ToLower(), UserSelectQuestInfo.SelectMusicAssetFileName.ToLower()));
            }
        }
    }
}
