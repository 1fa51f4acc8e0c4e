/*
 * Runs the stage-select page for the quest area or event chosen in UserSelectQuestInfo. Start
 * registers and hides the styled UI parts, builds the area's asset-bundle names, loads local stage
 * data, sets up stamina recovery and requests the asset bundles. WaitSyncBGM switches between the
 * event view and the normal view, starts or keeps the BGM, and then calls InitializeScene.
 * InitializeScene works out the next stage and builds either the normal list or the event list.
 * While stamina is below maximum, a timer that fires twice a second moves recovered stamina into
 * the local user status and refreshes the stamina bar. Update runs the page's enter and exit
 * phases, and after the hide animation it returns to area select when the back button was pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/**
 *	@brief	クエスト【ステージ】選択画面.
 */
public partial class QuestStageSelect : PageBase
{
    /// <summary>
    /// 通常クエスト一つの表示内容 (version A の QuestInfo にステージ・敵の属性を足したもの)
    /// </summary>
    public class QuestInfo : global::QuestInfo
    {
        public int StageId;
        public int QuestSubId;
        public int NoteCount;
        public string Attribute;        // 敵の属性 ("1,3" の並び)
    }

    /// <summary>
    /// イベントクエスト一つの表示内容 (version A の EventInfo にレイド・敵の属性・鍵・ボイスを足したもの)
    /// </summary>
    public class EventInfo : global::EventInfo
    {
        /// <summary>
        /// Set only when the user's detail row for this event and quest has IS_RAID equal to 1 and
        /// the event is not a MainSubStory event.
        /// </summary>
        public bool IsRaid;
        public string Attribute;
        public int KeyFlag;             // 1: 鍵で開けるクエスト
        public string sStartVoiceName;
    }

    // オブジェクト名・パス
    public const string AreaRootObjectName = "AreaRoot";
    public const string AreaZoneObjectName = "AreaZone";
    public const string AreaStatusObjectName = "Status";
    public const string CharacterParentObjectName = "Characters";
    public const string MusicDetailButtonObjectName = "MusicDetailButton";
    /// <summary>
    /// These names are looked up with transform.Find or GameObject.Find, so renaming an object in
    /// the hierarchy needs the matching constant changed too.
    /// </summary>
    private const string AreaNormalScrollViewObjectName = "NormalView";
    private const string StageTableObjectName = "Table";
    private const string PreStageName = "Stage";
    private const string PreStageContentName = "StageContent";
    private const string PreStageObjectName = "StageObject";
    private const string PreStageEffectName = "StageEffect";
    private const string StageIdObjectName = "StageId";
    private const string StageLabelObjectName = "StageLabel";
    private const string StageBackgroundObjectName = "StageBackground";
    private const string EventBackgroundObjectName = "EventBackground";
    private const string EventBoxObjectName = "EventBox";
    private const string EventLevelLabelObjectName = "LevelLabel";
    private const string QuestRootObjectName = "Group1234";
    private const string QuestObjectName = "Quest";
    private const string QuestStatusObjectName = "QuestStatus";
    private const string QuestStatusNewObjectName = "New";
    private const string QuestStatusClearObjectName = "Clear";
    private const string QuestStatusSpecialObjectName = "Special";
    private const string QuestUnlockObjectName = "Unlock";
    private const string QuestAcquireObjectName = "AcquireObj";
    private const string QuestAcquireCenteringObjectName = "Centering";
    private const string QuestAcquireNoteOnObjectName = "AcquireNote_On";
    private const string QuestAcquireNoteOffObjectName = "AcquireNote_Off";
    private const string QuestAcquireTreasureOnObjectName = "AcquireItem_On";
    private const string QuestAcquireTreasureOffObjectName = "AcquireItem_Off";
    private const string AttributeObjectName = "Attribute";
    private const string StagePrefabsPath = "StageSelect/Prefabs/Hierarchy/StageObj";
    private const string StageEventPrefabsPath = "StageSelect/Prefabs/Hierarchy/StageEventObj";
    private const string QuestTogglePath = "Graphics/Quest/Prefab/QuestToggle";
    private const string QuestOpenDialogPath = "Graphics/Quest/Prefab/QuestOpenDialog";
    private const string BossAppearPrefabPath = "BossAppear";
    private const string KeyPrefabsName = "Key";
    private const string UIAssetPath = "uiparts";
    private const string AreaSelectAssetPath = "questselect";

    // 文言 (MC_CommonText のキー)
    private const string StageLabelText = "StageName";
    private const string StaminaLabelText = "StaminaName";
    private const string CloseButtonLabel = "Close";
    private const string NoQuestDataMessage = "Message_NoQuestData";
    private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";
    private const string MessageNonStamina = "Message_NonStamina";
    private const string MessageQuestMikuCoin = "Message_QuestMikuCoin";
    private const string MessageUserStaminaError = "Message_User_StaminaError";
    private const string MessageQuestLimitTitle = "MessageQuestLimitTitle";
    private const string MessageQuestLimitError = "MessageQuestLimitError";
    private const string MessageRaidTitle = "Message_RaidTitle";
    private const string MessageRaidTimeOver = "Message_RaidTimeOver";
    private const string MessageRaidBeatDown = "Message_RaidBeatDown";
    private const string UrlColor = "2200CC";
    private const string NextText = "・・・";
    private const int CommentLength = 20;
    private const int MAXFRIENDLIST = 100;
    private const float fTalkWaitTime = 0.5f;
    /// <summary>
    /// Used as both the first delay and the repeat period of InvokeRepeating, so the stamina timer
    /// fires every half second.
    /// </summary>
    private const float fUpdateRecoveryRemainingTime = 0.5f;

    // 選んだクエスト
    private int userArea;
    private int userStage;
    private int userQuest;
    private int userQuestSubId;
    private int userRaidBossId;
    private int firstUserId;
    private int friendId;
    private int deckId;
    private int eventId;
    /// <summary>
    /// Also used as the inner-dictionary key in createNormalStageData, which picks one quest entry
    /// for each stage.
    /// </summary>
    private int questId;
    /// <summary>
    /// Taken from the first M_EVENT row in createEventStageData and compared against ExtraEvent and
    /// MainSubStory there. It keeps its previous value when no row is found.
    /// </summary>
    private int masterEventType;
    private int stamina;
    private int staminause;
    private int note;
    private int note_max;
    private int isplay;
    /// <summary>
    /// Derived in SetStageStatus as the computed stage status plus one, and reset to 0 when it goes
    /// above 4.
    /// </summary>
    private int effectId;
    private string stageName = string.Empty;
    private string NextStageName = string.Empty;
    private FriendMode TargetMode;

    // 次に挑むステージ (NextStage は "エリア-ステージ-クエスト", NextNum はその行の番号)
    private string NextStage = string.Empty;
    private int NextNum;

    // ステージのアセットバンドル (エリアごと)
    private string stagePrefabName;
    private string stageEffectPath;
    private string stageprefabPath;
    /// <summary>
    /// Reset to 0 in Start just before GetAssetBundle.
    /// </summary>
    private int request;

    // ローカルデータ
    private List<L_STAGE_STATUS> listL_StageStatus;
    private List<L_STAGE_MAP_STATUS> listL_StageMapStatus;
    private List<L_STAGE_PICTURE_STATUS> listL_StagePictureStatus;
    private List<L_STAGE_MAP_MELOPY_TEXT> listL_StageMapMelopyText;
    private List<L_STAGE_TALK> listL_StageTalk;
    private List<L_QUEST_START_DETAIL_DATE> listL_QuestStartDetailDate;
    private List<L_EVENT_QUEST_START_DETAIL_DATE> listL_EventQuestStartDetailDate;
    private List<L_DOUBLE> listL_Double;
    private List<L_BOSS_ANIMATION> listL_BossAnimation;
    private Dictionary<string, L_STAGE_STATUS> dicL_StageStatus;
    private Dictionary<int, L_STAGE_MAP_STATUS> dicL_StageMapStatus;
    /// <summary>
    /// Keyed by area id, as SetStageStatus looks up the selected area's picture status here.
    /// </summary>
    private Dictionary<int, L_STAGE_PICTURE_STATUS> dicL_StagePictureStatus;
    private Dictionary<int, L_STAGE_TALK> dicL_StageTalk;
    private Dictionary<string, L_QUEST_START_DETAIL_DATE> dicL_QuestStartDetailDate;
    private Dictionary<string, L_EVENT_QUEST_START_DETAIL_DATE> dicL_EventQuestStartDetailDate;
    private Dictionary<int, L_DOUBLE> dicL_Double;
    private List<L_FRIEND> listFriend;
    private MC_Friend friendModel;

    // 画面のオブジェクト
    private GameObject areaObject;
    private GameObject stageObject;
    private GameObject[] stageObjects;
    private GameObject stageBackgroundObject;
    private GameObject StageObj;
    private GameObject ScrollObj;
    private GameObject ParentObj;
    private GameObject TableObj;
    private GameObject ContentsObj;
    private GameObject RowObj;
    private GameObject Background;
    private GameObject Lock;
    private GameObject keyObj;
    private GameObject userAvatar;
    private GameObject questDialogObj;
    private GameObject questOpenDialogObj;
    private GameObject NoFriendDialogObj;
    private GameObject melopyTextAreaObj;
    private GameObject goStaminaBar;
    private GameObject friendCountLabel;
    private GameObject friendListUiScrollView;
    private List<GameObject> friendRowObjectList;
    private Vector3 avatarPos;
    private Sprite mikuIcon;
    private Sprite rinIcon;
    private Sprite lenIcon;
    private Sprite lukaIcon;
    private Sprite meikoIcon;
    private Sprite kaitoIcon;
    private Home tutorialMng;

    // スタミナ回復
    private int nRecoveryTimeSpan = 300;
    /// <summary>
    /// Seconds since the last counted recovery. SetStaminaUpdates writes it before
    /// CalculateRecoveryTime reads it, so the countdown depends on that call order.
    /// </summary>
    private int nLastRecoveryTimeDiff;
    /// <summary>
    /// Client-time moment of the last counted recovery. It moves forward by one span for each point
    /// granted, so leftover seconds carry over to the next tick.
    /// </summary>
    private DateTime dTimeLastRecoveryClient;
    /// <summary>
    /// "00:00" means there is no countdown to show. Both display paths leave the RecoveryTime text
    /// untouched when this value is returned.
    /// </summary>
    private string sRecoveryRemainingTime = "00:00";

    // 状態
    private bool isTap;
    private bool isBackButton;
    private bool isSelectButton;
    private bool isMemoryButton;
    private bool isBackGroundTap;
    private bool isQuestStart;
    private bool isQuestErrorDialog;
    private bool isStmUse;
    private bool isFriendCard;
    private bool isMoveMode;
    private bool isBossAppear;
    /// <summary>
    /// Makes the first SetMelopyText call on a visible area set a random text without fading. Later
    /// calls on a visible area fade it out instead.
    /// </summary>
    private bool isInitMelopyText = true;

    void Start()
    {
        // 部品は登録して, 出てくる演出まで隠しておく
        MC_Master.actAllGameObject(GameObject.Find(keyName), go =>
        {
            // Only objects that carry MC_DrawStyle are registered as parts and hidden until their
            // entry animation.
            if (!go.GetComponent<MC_DrawStyle>()) return;
            addParts(go);
            go.SetActive(false);
        }, true);
        tutorialMng = age;

        // エリアのステージの絵とエフェクトのアセットバンドル
        stagePrefabName = string.Format("{0}{1:00}", MC_QuestDef.ASSETBUNDLE_AREA, UserSelectQuestInfo.SelectAreaId);
        stageEffectPath = stagePrefabName + "_effect";
        stageprefabPath = stagePrefabName + "_prefab";
        // Falls back to an empty list so Exists below works even when no boss animation rows are
        // loaded.
        listL_BossAnimation = Singleton<MC_LocalData>.getInstance.loadData<L_BOSS_ANIMATION>() ?? new List<L_BOSS_ANIMATION>();
        // True only when no boss animation row exists for the selected area.
        isBossAppear = !listL_BossAnimation.Exists(x => x.AREA_ID == UserSelectQuestInfo.SelectAreaId);

        // Local stage data and stamina settings must be ready before the assets load, because
        // InitializeScene and the stamina timer read them.
        GetListStageData();
        SetStaminaIni();
        // 読み終えたら (_loadImage) BGM を待って InitializeScene
        request = 0;
        GetAssetBundle();
    }

    /// <summary>
    /// Per-frame phase machine. The enter and exit phases delegate to their update methods. HIDE
    /// waits for the part animations to finish and then tears down the page.
    /// </summary>
    void Update()
    {
        switch (ePhase)
        {
            case E_PHASE.ACT_IN:
                updateActIn();
                break;
            case E_PHASE.ACT_OUT:
                updateActOut();
                break;
            case E_PHASE.HIDE:
                // Checked again every frame until the hide animation has finished.
                if (!isPartsAnimComplete())
                {
                    break;
                }
                // The phase is cleared before teardown so this branch runs only once.
                ePhase = E_PHASE.NONE;
                DestroyObject();
                // 戻るボタン: エリア選択へ
                if (isBackButton)
                {
                    age.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
                }
                break;
        }
    }

    /// <summary>
    /// ステージの一覧を作って出し, アバターを置く (BGM を読み終えてから). 通常のイベントは通常クエストと同じ並び.
    /// </summary>
    void InitializeScene()
    {
        // NextStage and NextNum are computed before any list is built, so the builders can read
        // them. The stage object is created before data is attached to it.
        _setNextStage();
        createStageObject();
        // Event types other than NORMAL_EVENT, including events that have no M_EVENT row at all,
        // go to createEventStageData. Normal events reuse the normal stage layout.
        if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.NormalQuest)
        {
            createStageData();
            SetStageStatus();
        }
        else
        {
            Dictionary<string, object> dicEvent = new Dictionary<string, object>();
            dicEvent.Add("EVENT_ID", UserSelectQuestInfo.SelectAreaId);
            List<M_EVENT> listEvent = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT>(dicEvent, MC_LocalData.E_CONDITION.AND);
            // The null and count checks guard listEvent[0].
            if (listEvent != null && 0 < listEvent.Count && listEvent[0].EVENT_TYPE == (int)CommonExt.EventType.NORMAL_EVENT)
            {
                createNormalStageData();
            }
            else
            {
                createEventStageData();
            }
        }
        // Taps are accepted only after the lists exist. The talk and boss coroutines then run side
        // by side.
        isTap = true;
        StartCoroutine(ViewTalk());
        StartCoroutine(AnimationBossApear());
    }

    /// <summary>
    /// 次に挑むステージ: エリアのクエストを並べて最初のまだクリアしていないもの (全部クリアなら最後)
    /// </summary>
    private void _setNextStage()
    {
        // The area's rows are sorted by stage and then quest, and the first uncleared row is
        // taken. Example: rows (1,1) cleared, (1,2) uncleared and (2,1) uncleared give index 1,
        // NextStage "area-1-2" and NextNum 2.
        List<L_STAGE_STATUS> listArea = listL_StageStatus.FindAll(x => x.AREA_ID == UserSelectQuestInfo.SelectAreaId);
        listArea.Sort((a, b) => (a.STAGE_ID != b.STAGE_ID) ? a.STAGE_ID.CompareTo(b.STAGE_ID) : a.QUEST_ID.CompareTo(b.QUEST_ID));
        int nIdx = listArea.FindIndex(x => 0 == x.QUEST_IS_CLEAR);
        // When every row is cleared, the last row is used and NextNum equals the row count. With
        // no rows the index stays -1, so NextStage and NextNum keep their earlier values.
        nIdx = (nIdx < 0) ? listArea.Count - 1 : nIdx;
        if (0 <= nIdx)
        {
            NextStage = listArea[nIdx].AREA_ID + "-" + listArea[nIdx].STAGE_ID + "-" + listArea[nIdx].QUEST_ID;
            NextNum = nIdx + 1;
        }
    }

    /// <summary>
    /// Collects the area's distinct melopy texts and toggles the text box. A visible box is filled
    /// without fading the first time and faded out on later calls. A hidden box is shown, given a
    /// random text and faded in.
    /// </summary>
    public void SetMelopyText(GameObject obj)
    {
        List<string> melopyTextList = new List<string>();
        for (int i = 0; i < listL_StageMapMelopyText.Count; i++)
        {
            if (listL_StageMapMelopyText[i].AREA_ID == UserSelectQuestInfo.SelectAreaId)
            {
                if(!melopyTextList.Contains(listL_StageMapMelopyText[i].STAGE_MAP_MELOPY_TEXT))
                {
                    melopyTextList.Add(listL_StageMapMelopyText[i].STAGE_MAP_MELOPY_TEXT);
                }
            }
        }
        // Stored in the field because SetValue, called by the tween, reads the field rather than a
        // parameter.
        melopyTextAreaObj = obj;

        if (melopyTextAreaObj.activeInHierarchy)
        {
            if (isInitMelopyText)
            {
                isInitMelopyText = false;
                int index = 0;
                // The list is never null here. When it is empty, the current text is left as it
                // is.
                if (melopyTextList != null && melopyTextList.Count > 0)
                {
                    // The integer overload of Random.Range excludes the upper bound, so the index
                    // is always within the list.
                    index = UnityEngine.Random.Range(0,melopyTextList.Count);
                    melopyTextAreaObj.transform.Find("Text").GetComponent<Text>().text = melopyTextList[index];
                }
            }
            else
            {
                StartCoroutine(SetMelopyTextAreaColor(obj, false));
            }
        }
        else
        {
            melopyTextAreaObj.SetActive(true);
            int index = 0;
            if (melopyTextList != null && melopyTextList.Count > 0)
            {
                index = UnityEngine.Random.Range(0, melopyTextList.Count);
                melopyTextAreaObj.transform.Find("Text").GetComponent<Text>().text = melopyTextList[index];
            }
            StartCoroutine(SetMelopyTextAreaColor(obj, true));
        }
    }

    /// <summary>
    /// メロピィテキストエリア色処理.
    /// </summary>
    /// <returns>The melopy text area color.</returns>
    /// <param name="obj">Object.</param>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    private IEnumerator SetMelopyTextAreaColor(GameObject obj, bool isActive)
    {
        // iTween calls SetValue on this page's GameObject each frame with alpha going from 0 to 1,
        // or from 1 to 0, over 0.2 seconds.
        if (isActive)
        {
            iTween.ValueTo(melopyTextAreaObj, iTween.Hash("from", 0f,
                                                          "to", 1f,
                                                          "time", 0.2f,
                                                          "onupdatetarget", gameObject,
                                                          "onupdate", "SetValue"));
        }
        else
        {
            iTween.ValueTo(melopyTextAreaObj, iTween.Hash("from", 1f,
                                                          "to", 0f,
                                                          "time", 0.2f,
                                                          "onupdatetarget", gameObject,
                                                          "onupdate", "SetValue"));
            // The wait matches the tween's 0.2-second length, so the box is deactivated only after
            // the fade-out has played.
            yield return new WaitForSeconds(0.2f);
            melopyTextAreaObj.SetActive(false);
        }
    }

    /// <summary>
    /// Called by iTween by name through onupdate, so it must stay public with this name and
    /// signature. It keeps the Image's RGB and its child Text's RGB and replaces only their alpha.
    /// </summary>
    public void SetValue(float alpha)
    {
        melopyTextAreaObj.GetComponent<Image>().color = new Color(
            melopyTextAreaObj.GetComponent<Image>().color.r,
            melopyTextAreaObj.GetComponent<Image>().color.g,
            melopyTextAreaObj.GetComponent<Image>().color.b,
            alpha
            );

        melopyTextAreaObj.transform.Find("Text").GetComponent<Text>().color = new Color(
            melopyTextAreaObj.transform.Find("Text").GetComponent<Text>().color.r,
            melopyTextAreaObj.transform.Find("Text").GetComponent<Text>().color.g,
            melopyTextAreaObj.transform.Find("Text").GetComponent<Text>().color.b,
            alpha
            );
    }

    /// <summary>
    /// ユーザステータス更新.
    /// </summary>
    public void UpdateUserStatus()
    {
        // Refreshes the header from the MC_GameData status. It reads the level, the experience
        // progress and the stamina bar through the Quest_Header child paths.
        GameObject goPartner = transform.Find("Quest_Header").gameObject;
        
        //関連定義書 3.2.3.3 ステータス割合
        U_STATUS userData = Singleton<MC_GameData>.getInstance.cU_Status;

        //関連定義書 3.2.3.2 表示項目の変更
        goPartner.transform.Find("Lv").gameObject.transform.Find("Level").GetComponent<Text>().text = userData.LV.ToString();
        goPartner.transform.Find("ExpBar").GetComponent<Slider>().value = MC_User.GatProgressValue(userData.EXP, userData.END_EXP);
        goPartner.transform.Find("ExpBar").gameObject.transform.Find("Value").gameObject.GetComponent<Text>().text = userData.EXP.ToString() + "/" + userData.END_EXP.ToString();
        // Stamina above maximum shows a full bar rather than a value past the end.
        if (userData.STM < userData.STM_MAX)
        {
            goPartner.transform.Find("StaminaBar").GetComponent<Slider>().value = MC_User.GatProgressValue(userData.STM, userData.STM_MAX);
        }
        else
        {
            goPartner.transform.Find("StaminaBar").GetComponent<Slider>().value = MC_User.GatProgressValue(userData.STM_MAX, userData.STM_MAX);
        }
        goPartner.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>().text = userData.STM.ToString() + "/" + userData.STM_MAX.ToString();

        // White at or below maximum, orange above maximum but below STAMINA_MAX_LIMIT, and red
        // from that limit up. For example, with a maximum of 50 and a limit of 200, values of 50,
        // 120 and 200 show white, orange and red.
        if (userData.STM <= userData.STM_MAX)
        {
            goPartner.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        }
        else if (userData.STM < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT")))
        {
            goPartner.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>().color = new Color(1f, 0.49803921568627450980392156862745f, 0f);
        }
        else
        {
            goPartner.transform.Find("StaminaBar").transform.Find("Value").gameObject.GetComponent<Text>().color = new Color(1f, 0f, 0f);
        }

        // The recovery label and timer are shown only while stamina is below maximum, because
        // nothing recovers once it is full.
        if (userData.STM < userData.STM_MAX)
        {
            goPartner.transform.Find("StaminaBar").transform.Find("RecoveryLabel").gameObject.SetActive(true);
            goPartner.transform.Find("StaminaBar").transform.Find("RecoveryTime").gameObject.SetActive(true); 
        }
        else
        {
            goPartner.transform.Find("StaminaBar").transform.Find("RecoveryLabel").gameObject.SetActive(false);
            goPartner.transform.Find("StaminaBar").transform.Find("RecoveryTime").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// スタミナの回復初期設定
    /// </summary>
    private void SetStaminaIni()
    {
        // The setting is in minutes and is converted to seconds. For example, "5" gives 300. A
        // null setting keeps the default.
        string sRecoveryMinute = Singleton<MC_CommonSetting>.getInstance.Get("STM_HEAL_MINUTE");
        if (sRecoveryMinute != null)
        {
            //--スタミナ回復時間
            nRecoveryTimeSpan = int.Parse(sRecoveryMinute) * 60;
        }
        
        //--直近のスタミナ回復日時（ClientTime）
        U_STATUS userData = MC_User.GetLocalUserStatus();
        // The stored heal date is a server timestamp. It is converted to client time so it can be
        // subtracted from MC_Clock.getClientTime.
        dTimeLastRecoveryClient = MC_Clock.getClientTimeFromServerTimeStamp(userData.STM_HEAL_DATE);

        //--scene起動時のスタミナ残数によって呼び出し判定
        if (userData.STM < userData.STM_MAX)
        {
            //--定期呼び出し
            InvokeRepeating("SetStaminaUpdates", fUpdateRecoveryRemainingTime, fUpdateRecoveryRemainingTime);
        }
    }
    
    /// <summary>
    /// スタミナの回復
    /// </summary>
    private void SetStaminaUpdates()
    {
        //--共通設定よりステータス取得
        U_STATUS userData = MC_User.GetLocalUserStatus();
        // Reads the stored local status on every tick, so recoveries saved by earlier ticks are
        // included.
        int stm = userData.STM;
        int stmMax = userData.STM_MAX;
        if( stm < stmMax)
        {
            //--現在時間（ClientTime）
            DateTime timeNow;
            timeNow = MC_Clock.getClientTime();
            
            // When the client clock verifies, the base is reloaded from the saved heal date.
            // Otherwise the base kept in the field is used.
            bool verifyTime = MC_Clock.verifyTimeClient();
            if(verifyTime)
            {
                //--直近のスタミナ回復日時更新
                dTimeLastRecoveryClient = MC_Clock.getClientTimeFromServerTimeStamp(userData.STM_HEAL_DATE);
            }
            
            //--直近からの経過時間
            nLastRecoveryTimeDiff = MC_Clock.getTimeStampFromDateTime(timeNow) - MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClient);
            // Example: with a span of 300 s and a gap of 750 s, floor(750/300) = 2. Stamina 10/50
            // becomes 12, the base moves forward 600 s, and the remaining 150 s count toward the
            // next point.
            if(nLastRecoveryTimeDiff >= nRecoveryTimeSpan)
            {
                //--回復させる回数
                int nRecoveryTime = (int)Math.Floor((float)nLastRecoveryTimeDiff / (float)nRecoveryTimeSpan);
                
                //--回復分加算
                for(var index = 1; index<=nRecoveryTime; index ++)
                {
                    //--1足してmaxを超えたら補正してbreak、それ以外は日時を進める
                    stm ++;
                    // The point that would pass maximum is dropped and the base is not moved for
                    // it. The loop stops once stamina is full.
                    if(stm > stmMax)
                    {
                        stm = stmMax;
                        break;
                    }
                    else
                    {
                        //--直近のスタミナ回復日時（ClientTime）に時間(回復時間)を足す
                        dTimeLastRecoveryClient = dTimeLastRecoveryClient.AddSeconds(nRecoveryTimeSpan);
                    }
                }
                
                // The new value and the heal date, converted back to a server timestamp, are
                // written to the local status so later ticks and pages continue from them.
                userData.STM = stm;

                userData.STM_HEAL_DATE = MC_Clock.getServerTimeStampFromClientTime(MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClient));
                
                //--ローカルに保存
                MC_User.SetU_Status(userData);

                //--直近からの経過時間
                nLastRecoveryTimeDiff = MC_Clock.getTimeStampFromDateTime(timeNow) - MC_Clock.getTimeStampFromDateTime(dTimeLastRecoveryClient);
                
                //--表示
                sRecoveryRemainingTime = CalculateRecoveryTime();
                SetStaminaBarUpdates(stm, stmMax);
                
                // The repeating timer ends once stamina reaches maximum. It is not started again
                // on this page.
                if(stm >= stmMax)
                {
                    //--スタミナ満タンになったらRepeat終了
                    CancelInvoke("SetStaminaUpdates");
                }
            }
            else 
            {
                //--表示
                sRecoveryRemainingTime = CalculateRecoveryTime();
                // A "00:00" result leaves the previous countdown text on screen.
                if(sRecoveryRemainingTime != "00:00")
                {
                    goStaminaBar.transform.Find("RecoveryTime").gameObject.GetComponent<Text>().text = sRecoveryRemainingTime;
                }
            }
        }
    }

    /// <summary>
    /// スタミナの回復表示
    /// </summary>
    public void SetStaminaBarUpdates(int nStamina, int nStaminaMax)
    {
        //-- スタミナ値表示
        if( nStamina < nStaminaMax)
        {
            // Public refresh of goStaminaBar, which must already be assigned. The slider is capped
            // at full when stamina is above maximum.
            goStaminaBar.GetComponent<Slider>().value = MC_User.GatProgressValue(nStamina, nStaminaMax);
        }
        else
        {
            goStaminaBar.GetComponent<Slider>().value = MC_User.GatProgressValue(nStaminaMax, nStaminaMax);
        }
        //正常スタミナ値
        if(nStamina < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT")))
        {
            goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().text = nStamina.ToString() + "/" + nStaminaMax.ToString();
        }
        //規定スタミナ値以上のスタミナ
        else
        {
            goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().text = Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT").ToString() + "/" + nStaminaMax.ToString();
        }

        // Uses the same white, orange and red thresholds as UpdateUserStatus, applied to the
        // passed values.
        if (nStamina <= nStaminaMax)
        {
            goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        }
        else if (nStamina < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STAMINA_MAX_LIMIT")))
        {
            goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().color = new Color(1f, 0.49803921568627450980392156862745f, 0f);
        }
        else
        {
            goStaminaBar.transform.Find("Value").gameObject.GetComponent<Text>().color = new Color(1f, 0f, 0f);
        }

        //--スタミナ回復残り時間表示
        if(nStamina < nStaminaMax)
        {
            // The countdown comes from CalculateRecoveryTime, which checks MC_GameData's status
            // and the nLastRecoveryTimeDiff field rather than the arguments.
            sRecoveryRemainingTime = CalculateRecoveryTime();
            if(sRecoveryRemainingTime != "00:00")
            {
                goStaminaBar.transform.Find("RecoveryTime").gameObject.GetComponent<Text>().text = sRecoveryRemainingTime;
            }
            goStaminaBar.transform.Find("RecoveryLabel").gameObject.SetActive(true);
            goStaminaBar.transform.Find("RecoveryTime").gameObject.SetActive(true);
        }
        else
        {
            goStaminaBar.transform.Find("RecoveryLabel").gameObject.SetActive(false);
            goStaminaBar.transform.Find("RecoveryTime").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 次回スタミナ回復時間計算
    /// </summary>
    /// <returns>The recovery time.</returns>
    private string CalculateRecoveryTime()
    {
        //--共通設定よりステータス取得
        U_STATUS userData = Singleton<MC_GameData>.getInstance.cU_Status;
        
        //--Min,Sec初期値
        string sTimeMinSec = "00:00";
        
        if(userData.STM < userData.STM_MAX)
        {
            //--回復（1回復分）までのあと何秒？
            int nRecoveryTimeDiff = nRecoveryTimeSpan - nLastRecoveryTimeDiff;
            // A remainder that is zero or less, or longer than one span (for example after the
            // client clock moved backward), is replaced by the full span. For 300 s that shows
            // "05:00".
            if(nRecoveryTimeDiff > 0 && nRecoveryTimeDiff <= nRecoveryTimeSpan)
            {
                //--残り時間文字列整形
                sTimeMinSec = string.Format("{0:00}:{1:00}",Math.Floor(nRecoveryTimeDiff/60.0f),Math.Floor(nRecoveryTimeDiff%60.0f));
            }
            else
            {
                //--上記の時間差がおかしい場合（同scene中回復） ※念のため
                sTimeMinSec = string.Format("{0:00}:{1:00}",Math.Floor(nRecoveryTimeSpan/60.0f),Math.Floor(nRecoveryTimeSpan%60.0f));
            }
        }
        
        return sTimeMinSec;
    }

    /// <summary>
    /// BGM同時再生
    /// </summary>
    /// <returns>The sync B.G.M..</returns>
    /// <param name="sBgmAssetPath">アセットパス.</param>
    /// <param name="sBgmAssetFileName">ファイル名.</param>
    private IEnumerator WaitSyncBGM(string sBgmAssetPath, string sBgmAssetFileName)
    {
        // When the quest BGM flag is not set, the current BGM is stopped and the new one is
        // loaded. Either way the event and normal views (this page's children, found also when
        // hidden) are switched to match the quest type.
        if(!age.isPlayQuestBGM)
        {
            //現在のBGM停止
            Singleton<AudioMng>.getInstance.stopBGM(0);

            // GameObject.Find returns only active objects, so TwiceIcon must be active in the
            // scene when either branch runs. Event quests load the BGM from the asset path with
            // "_Music" appended.
            if(UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
            {
                transform.Find("EventView").gameObject.SetActive(true);
                transform.Find(AreaNormalScrollViewObjectName).gameObject.SetActive(false);
                GameObject.Find("TwiceIcon").SetActive(false);
                //再生(ロード完了時にコールバック)
                Singleton<MC_Sound>.getInstance.loadPlayBGM(sBgmAssetFileName, sBgmAssetPath + "_Music", 0.4f);
            }
            else
            {
                transform.Find("EventView").gameObject.SetActive(false);
                transform.Find(AreaNormalScrollViewObjectName).gameObject.SetActive(true);
                GameObject.Find("TwiceIcon").SetActive(true);
                //再生(ロード完了時にコールバック)
                Singleton<MC_Sound>.getInstance.loadPlayBGM(sBgmAssetFileName, sBgmAssetPath, 0.4f);
            }
        }
        else
        {
            // The BGM is already playing, so only the view switch is done and the current music
            // continues.
            if(UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
            {
                transform.Find("EventView").gameObject.SetActive(true);
                transform.Find(AreaNormalScrollViewObjectName).gameObject.SetActive(false);
                GameObject.Find("TwiceIcon").SetActive(false);
            }
            else
            {
                transform.Find("EventView").gameObject.SetActive(false);
                transform.Find(AreaNormalScrollViewObjectName).gameObject.SetActive(true);
                GameObject.Find("TwiceIcon").SetActive(true);
            }

        }
        // The flag is cleared here, so a later visit reloads the BGM unless something sets the
        // flag again.
        age.isPlayQuestBGM = false;

        // Runs after the matching view is active, so the stage objects are built under the right
        // view.
        InitializeScene();
        yield break;
    }

    /// <summary>
    /// ステージ状況設定
    /// </summary>
    private void SetStageStatus()
    {
        // Maps the area's picture time zone and clear state to a stage status. Time zones 1 and 2
        // give 0 when the area is uncleared and 2 when it is cleared. Time zone 4 gives 1 or 3.
        // Any other zone gives 0. The status then picks which background, preview and effect
        // children are shown.
        int nTimeZone           = 0;
        int nStage_status       = 0;
        L_STAGE_PICTURE_STATUS  stgPicSt    = new L_STAGE_PICTURE_STATUS();
        Dictionary<string, object> dicData  = new Dictionary<string, object>();
        dicData.Add("AREA_ID", UserSelectQuestInfo.SelectAreaId);
        List<L_AREA_STATUS> allAreaStatus   = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_STATUS>(dicData, MC_LocalData.E_CONDITION.AND);

        if (dicL_StagePictureStatus.ContainsKey(UserSelectQuestInfo.SelectAreaId))
        {
            stgPicSt = dicL_StagePictureStatus[UserSelectQuestInfo.SelectAreaId];
            nTimeZone = stgPicSt.TIMEZONE;
        }

        if (!dicL_StagePictureStatus.ContainsKey(UserSelectQuestInfo.SelectAreaId))
        {
            nTimeZone = 0;
        }

        switch (nTimeZone)
        {
            //夜の場合
            case 1:
                // When no area status rows are loaded, the status stays 0.
                if (allAreaStatus != null)
                {
                    if (allAreaStatus[0].AREA_IS_CLEAR == 0)
                    {
                        nStage_status = 0;
                    }
                    else
                    {
                        nStage_status = 2;
                    }
                }
                break;

            case 2:
                if (allAreaStatus != null)
                {
                    if (allAreaStatus[0].AREA_IS_CLEAR == 0)
                    {
                        nStage_status = 0;
                    }
                    else
                    {
                        nStage_status = 2;
                    }
                }
                break;

            case 4:
                if (allAreaStatus != null)
                {
                    if (allAreaStatus[0].AREA_IS_CLEAR == 0)
                    {
                        nStage_status = 1;
                    }
                    else
                    {
                        nStage_status = 3;
                    }
                }
                break;

            default:
                break;
        }

        effectId = nStage_status;

        // GameObject.Find sees only active objects, so the preview and menu must be active, or
        // this step is skipped.
        GameObject stagePreview = GameObject.Find(PreStageContentName);
        GameObject updateStage = GameObject.Find("BackgroundMenu");
        if (stagePreview != null && updateStage != null && stgPicSt != null)
        {
            GameObject stages = updateStage.transform.Find("BackGround").gameObject;
            GameObject stagesPreObj = stagePreview.transform.Find(PreStageObjectName).gameObject;
            GameObject stagesPreEffect = stagePreview.transform.Find(PreStageEffectName).gameObject;

            // Children are named after status values. For status 2, only the child named "2" stays
            // active and its siblings are turned off. The same rule applies to the preview objects
            // and effects below.
            foreach (Transform stage in stages.transform)
            {
                if (stage.name == nStage_status.ToString())
                {
                    stage.gameObject.SetActive(true);
                }
                else
                {
                    stage.gameObject.SetActive(false);
                }
            }

            foreach (Transform stage in stagesPreObj.transform)
            {
                if (stage.name == nStage_status.ToString())
                {
                    stage.gameObject.SetActive(true);
                }
                else
                {
                    stage.gameObject.SetActive(false);
                }
            }

            foreach (Transform stage in stagesPreEffect.transform)
            {
                if (stage.name == nStage_status.ToString())
                {
                    stage.gameObject.SetActive(true);
                }
                else
                {
                    stage.gameObject.SetActive(false);
                }
            }

            // The time zone is recorded for the selection only when both scene objects were found.
            UserSelectQuestInfo.TIMEZONE = nTimeZone;
        }
        effectId++;
        //エフェクトIDが4を超えた場合0に戻す
        if(effectId > 4)
        {
            effectId = 0;
        }
    }

    /// <summary>
    /// ステージ状況設定
    /// </summary>
    private void SetStageStatus(int status)
    {
        // Applies a given status to the same three child sets. Unlike the overload without a
        // parameter, it leaves effectId and TIMEZONE unchanged.
        GameObject stagePreview = GameObject.Find(PreStageContentName);
        GameObject updateStage = GameObject.Find("BackgroundMenu");
        if (stagePreview != null && updateStage != null)
        {
            GameObject stages = updateStage.transform.Find("BackGround").gameObject;
            GameObject stagesPreObj = stagePreview.transform.Find(PreStageObjectName).gameObject;
            GameObject stagesPreEffect = stagePreview.transform.Find(PreStageEffectName).gameObject;

            foreach (Transform stage in stages.transform)
            {
                if (stage.name == status.ToString())
                {
                    stage.gameObject.SetActive(true);
                }
                else
                {
                    stage.gameObject.SetActive(false);
                }
            }

            foreach (Transform stage in stagesPreObj.transform)
            {
                if (stage.name == status.ToString())
                {
                    stage.gameObject.SetActive(true);
                }
                else
                {
                    stage.gameObject.SetActive(false);
                }
            }

            foreach (Transform stage in stagesPreEffect.transform)
            {
                if (stage.name == status.ToString())
                {
                    stage.gameObject.SetActive(true);
                }
                else
                {
                    stage.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 【ステージ】情報作って.
    /// </summary>
    private void createNormalStageData()
    {
        // Builds the normal-style stage list for a NORMAL_EVENT event. It loads the user's event
        // details and the event's master quests, removes duplicate master quests, groups both by
        // stage, and then rebuilds and shows the area.
        int areaId = UserSelectQuestInfo.SelectAreaId;

        //--ユーザが選択したイベント情報より詳細取得
        Dictionary<string, object> dicData = new Dictionary<string, object>();
        dicData.Add("EVENT_ID", areaId);
        List<U_EVENT_DETAIL> allUserEvent = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(dicData, MC_LocalData.E_CONDITION.AND);
        
        //--ユーザが選択したイベントに関わるクエスト情報取得
        dicData = new Dictionary<string, object>();
        dicData.Add("EVENT_ID", areaId);
        List<M_EVENT_QUEST> allQuest = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST>(dicData, MC_LocalData.E_CONDITION.AND);

        //重複が発生する場合があるので重複を弾く
        List<M_EVENT_QUEST> listAllQuest = new List<M_EVENT_QUEST>();
        Dictionary<string, string> dicAllQuestId = new Dictionary<string, string>();

        foreach (var quest in allQuest ?? new List<M_EVENT_QUEST>())
        {
            // Rows are duplicates when the event, quest and sub id all match. For example,
            // "S5-2-1" keeps only the first row with those ids.
            string dicQuestId = "S" + quest.EVENT_ID.ToString() + "-" + quest.EVENT_QUEST_ID.ToString() + "-" + quest.EVENT_QUEST_SUB_ID.ToString();

            if (dicAllQuestId.ContainsKey(dicQuestId))
            {
                continue;
            }
            else
            {
                dicAllQuestId.Add(dicQuestId, "");
                listAllQuest.Add(quest);
            }
        }

        allQuest = listAllQuest;



        //--そもそもデータがない
        if(allQuest == null || allQuest.Count == 0)
        {
            _QuestErrorDialog(-11);
            return;
        }
        
        //--ステージとクエストをデータから紐づかせる
        Dictionary<int, Dictionary<int, U_EVENT_DETAIL>> dicAllUserQuest = convertEventQuestDetailData(allUserEvent);
        Dictionary<int, Dictionary<int, M_EVENT_QUEST>>  dicAllMstQuest  = convertMasterEventQuestData(allQuest);
        
        //--ステージリスト作成
        QuestInfo[] src = new QuestInfo[dicAllUserQuest.Count];
        int index = 0;
        foreach(int key in dicAllUserQuest.Keys)
        {
            src[index] = new QuestInfo();
            src[index].StageId = key;
            src[index].QuestId = dicAllUserQuest[key][questId].EVENT_QUEST_SUB_ID;
            // A stage is new when it has never been challenged and cleared after at least one
            // clear.
            src[index].IsNew = (dicAllUserQuest[key][questId].CHALLENGE_COUNT == 0)? true:false;
            src[index].IsClear = (dicAllUserQuest[key][questId].CLEAR_COUNT >= 1)? true : false;
            src[index].UseStamina = dicAllMstQuest[key][questId].STM_USE;
            src[index].AppearNoteCount = dicAllMstQuest[key][questId].NOTE_APPEAR;
            src[index].AppearTreasureCount = dicAllMstQuest[key][questId].TREASURE_APPEAR;
            src[index].GetNoteCount = dicAllUserQuest[key][questId].NOTE_COUNT;
            src[index].GetTreasureCount = dicAllUserQuest[key][questId].TREASURE_COUNT;
            src[index].Attribute = dicAllMstQuest[key][questId].ENEMY_ATTRIBUTE;
            index++;        
        }

        // Old area and stage objects are removed before the area is drawn again and the stages are
        // bound to stageObject.
        ClearAreaObject();
        ClearStageObjects();
        ViewArea();
        ViewSelectNormalStage(stageObject, src);
    }

    /// <summary>
    /// 【ステージ】情報作って.
    /// </summary>
    private void createEventStageData()
    {
        // An area id of -1 means nothing is selected. The method returns without building
        // anything.
        int areaId = UserSelectQuestInfo.SelectAreaId;
        if (areaId == -1)
        {
            return;
        }
        int nRaidStatus = 1;
        //--ユーザが選択したイベント情報詳細データ取得
        Dictionary<string, object> dicData = new Dictionary<string, object>();
        dicData.Add("EVENT_ID", areaId);
        List<M_EVENT> eventDetail = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT>(dicData, MC_LocalData.E_CONDITION.AND);
        if (eventDetail != null)
        {
            masterEventType = eventDetail[0].EVENT_TYPE;
        }
        
        //--ユーザが選択したイベント情報より詳細取得
        dicData = new Dictionary<string, object>();
        dicData.Add("EVENT_ID", areaId);
        List<U_EVENT_DETAIL> allUserEvent = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(dicData, MC_LocalData.E_CONDITION.AND);
        
        //--ユーザが選択したイベントに関わるクエスト情報取得
        dicData = new Dictionary<string, object>();
        dicData.Add("EVENT_ID", areaId);
        List<M_EVENT_QUEST> allMstQuest = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST>(dicData, MC_LocalData.E_CONDITION.AND);
        // The same EVENT_ID filter loads the user detail rows a second time, for the ExtraEvent
        // unlock check.
        List<U_EVENT_DETAIL> allUseQuest = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(dicData, MC_LocalData.E_CONDITION.AND);

        //重複が発生する場合があるので重複を弾く
        List<M_EVENT_QUEST> listAllQuest = new List<M_EVENT_QUEST>();
        Dictionary<string, string> dicAllQuestId = new Dictionary<string, string>();

        foreach (var quest in allMstQuest ?? new List<M_EVENT_QUEST>())
        {
            // In an ExtraEvent, quest 1 is always listed. A later quest is listed only when the
            // user's row for the previous quest id has a clear count above 0. For example, quest 3
            // needs quest 2 cleared.
            if (masterEventType == (int)gyro.eEvent_Type.ExtraEvent)
            {
                bool clearFlg = false;
                for (int i = 0; i < allUseQuest.Count; i++)
                {
                    if (quest.EVENT_QUEST_ID > 1)
                    {
                        if (allUseQuest[i].EVENT_QUEST_ID == quest.EVENT_QUEST_ID - 1)
                        {
                            if (allUseQuest[i].CLEAR_COUNT > 0)
                            {
                                clearFlg = true;
                                break;
                            }
                        }
                    }
                }

                if(quest.EVENT_QUEST_ID == 1)
                {
                    clearFlg = true;
                }

                string dicQuestId = "S" + quest.EVENT_ID.ToString() + "-" + quest.EVENT_QUEST_ID.ToString() + "-" + quest.EVENT_QUEST_SUB_ID.ToString();

                // A row is skipped when it is a duplicate or when it is still locked.
                if (dicAllQuestId.ContainsKey(dicQuestId) || !clearFlg)
                {
                    continue;
                }
                else
                {
                    dicAllQuestId.Add(dicQuestId, "");
                    listAllQuest.Add(quest);
                }

            }
             
            else
            {
            string dicQuestId = "S" + quest.EVENT_ID.ToString() + "-" + quest.EVENT_QUEST_ID.ToString() + "-" + quest.EVENT_QUEST_SUB_ID.ToString();

            if (dicAllQuestId.ContainsKey(dicQuestId))
            {
                continue;
            }
            else
            {
                dicAllQuestId.Add(dicQuestId, "");
                listAllQuest.Add(quest);
            }
            }
        }

        allMstQuest = listAllQuest;

        //--そもそもデータがない
        if (allMstQuest == null || allMstQuest.Count == 0)
        {
            return;
        }
        
        //--ステージリスト作成
        EventInfo[] src = new EventInfo[allMstQuest.Count];

        int index = 0;
        for (int cnt = 0; cnt < allMstQuest.Count; cnt++)
        {
            // Each row starts as new and uncleared. Only a matching user detail row changes that.
            src[index] = new EventInfo();
            src[index].EventId = allMstQuest[cnt].EVENT_ID;
            src[index].EventMissionId = allMstQuest[cnt].EVENT_QUEST_ID;
            src[index].EventMissionSubId = allMstQuest[cnt].EVENT_QUEST_SUB_ID;
            src[index].Title = allMstQuest[cnt].NAME;
            src[index].UseStamina = allMstQuest[cnt].STM_USE;
            src[index].IsClear = false;
            src[index].IsNew = true;
            src[index].AppearNoteCount = allMstQuest[cnt].NOTE_APPEAR;
            src[index].AppearTreasureCount = allMstQuest[cnt].TREASURE_APPEAR;
            src[index].sStartVoiceName = allMstQuest[cnt].VOICE_NAME;
            src[index].KeyFlag = allMstQuest[cnt].KEY_FLAG;
            src[index].Attribute = allMstQuest[cnt].ENEMY_ATTRIBUTE;

            if (allUserEvent != null && allUserEvent.Count != 0)
            {
                // Matches on event and quest id only, and takes the first user row. The sub id is
                // not compared.
                var raidQst = allUserEvent.Find(uEvent => uEvent.EVENT_ID == src[index].EventId && uEvent.EVENT_QUEST_ID == src[index].EventMissionId);

                //欠片取得
                if (masterEventType == (int)gyro.eEvent_Type.MainSubStory)
                {
                    src[index].IsNew = false;
                    src[index].IsSpecial = true;
                }
                //レイドボス戦
                else if (raidQst != null && nRaidStatus == (raidQst.IS_RAID))
                {
                    src[index].IsNew = false;
                    src[index].IsSpecial = false;
                    src[index].IsRaid = true;
                }

                else if (allUserEvent != null && raidQst != null)
                {
                    if (raidQst.CLEAR_COUNT > 0)
                    {
                        src[index].IsClear = true;
                    }
                    src[index].IsNew = false;
                    src[index].GetNoteCount = raidQst.NOTE_COUNT;
                    src[index].GetTreasureCount = raidQst.TREASURE_COUNT;
                }
            }
            
            index++;
        }

        // Sorts by quest id, highest first, so ids 1, 2, 3 are shown as 3, 2, 1. Array.Sort is not
        // stable, so rows with equal ids may come out in any order.
        Array.Sort(src, (x, y) => -x.EventMissionId.CompareTo(y.EventMissionId));

        // Old objects are cleared and the area is shown again before the sorted event rows are
        // bound to stageObject.
        ClearAreaObject();
        ClearStageObjects();
        ViewArea();
        ViewSelectEventStage(stageObject, src);
    }
}
