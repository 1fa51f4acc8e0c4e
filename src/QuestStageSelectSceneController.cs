/*
 * Builds the quest stage select screen. When the scene starts, a stage row template is loaded from
 * Resources, placed under the scroll view's table, hidden, and filled with sprites and labels.
 * InitializeScene then picks one of three data builders by the selected quest type. Normal quests
 * and NORMAL_EVENT events are grouped into stages of quests by merging user progress records with
 * master records; other events become a flat mission list. Each builder clears the view, rebuilds
 * its area and passes the shared template plus its array to ViewSelectStage. When a needed data
 * set is empty, a one-button dialog shows an error code and its button loads the Title scene.
 */
using UnityEngine;
using BrireFen.Dialog;
using BrireFen.WebApi;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Shared state: stageObject is built once by Start's coroutine and handed to the view by every
/// builder, and isBackButton guards back navigation against repeat taps.
/// </summary>
public class QuestStageSelectSceneController : SceneController
{

    /// <summary>
    /// Codes embedded in the no-data message. The small negative members each name one failed
    /// lookup and print as their member name. GetQuestDetailFromAreaIdError is a base that the area
    /// or event id is subtracted from, so that code also carries the id.
    /// </summary>
    private enum QuestStageSelectErrorCode
    {

        /// <summary>
        /// Id 7 gives -40000 - 7 = -40007; no member has that value, so Enum.ToString yields the
        /// number text "-40007".
        /// </summary>
        GetQuestDetailFromAreaIdError = -40000,
        GetMasterEventQuestError = -11,
        GetEventMissionError = -10,
        GetMasterQuestError = -12,
        GetMasterQuestFindError = -13
    }


    /// <summary>
    /// CommonText keys; NoQuestDataMessage is passed the error code text as a second argument.
    /// </summary>
    private const string CloseButtonLabel = "Close";
    private const string NoQuestDataMessage = "Message_NoQuestData";

    /// <summary>
    /// Resources path of the stage row template that createStageObject instantiates.
    /// </summary>
    private const string StagePrefabsPath = "StageSelect/Prefabs/Hierarchy/StageObj";
    /// <summary>
    /// Child names looked up with SearchChild in the scene and the template, so they have to match
    /// the object names in the hierarchy exactly.
    /// </summary>
    public const string StageScrollViewObjectName = "ScrollView";
    public const string StageTableObjectName = "Table";
    public const string StageBackgroundObjectName = "StageBackground";
    public const string EventBackgroundObjectName = "EventBackground";
    public const string StageIdObjectName = "StageId";
    public const string StageLabelObjectName = "StageLabel";
    public const string QuestRootObjectName = "Group1234";
    public const string QuestObjectName = "Quest";
    public const string QuestStatusObjectName = "QuestStatus";
    public const string QuestStatusNewObjectName = "New";
    public const string QuestStatusClearObjectName = "Clear";
    public const string QuestStatusSpecialObjectName = "Special";
    public const string QuestStaminaLabelObjectName = "StaminaLabel";
    public const string QuestStaminaPointObjectName = "StaminaPoint";
    public const string QuestAcquireObjectName = "AcquireObj";
    public const string QuestAcquireCenteringObjectName = "Centering";
    public const string QuestAcquireNoteOnObjectName = "AcquireNote_On";
    public const string QuestAcquireNoteOffObjectName = "AcquireNote_Off";
    public const string QuestAcquireTreasureOnObjectName = "AcquireItem_On";
    public const string QuestAcquireTreasureOffObjectName = "AcquireItem_Off";
    public const string EventBoxObjectName = "EventBox";
    public const string EventStaminaLabelObjectName = "StaminaLabel";
    public const string EventLevelLabelObjectName = "LevelLabel";

    public const string AreaRootObjectName = "AreaRoot";
    public const string MusicDetailButtonObjectName = "MusicDetailButton";
    public const string AreaZoneObjectName = "AreaZone";
    public const string AreaStatusObjectName = "Status";
    public const string RemainTimeObjectName = "RemainTime";
    public const string CharacterParentObjectName = "Characters";

    /// <summary>
    /// CommonText keys for the stage label and the stamina label texts.
    /// </summary>
    public const string StageLabelText = "StageName";
    public const string StaminaLabelText = "StaminaName";

    public const int StageStartNum = 1;
    /// <summary>
    /// First number of the QuestN children; createStageObject counts up from here until a name is
    /// missing.
    /// </summary>
    public const int QuestStartNum = 1;

    /// <summary>
    /// Asset bundle path passed to every LoadSprite call below.
    /// </summary>
    private const string UIAssetPath = "UIParts";

    public const string PreStageName = "Stage";

    /// <summary>
    /// True while a back navigation has been started, so further taps do nothing.
    /// </summary>
    private bool isBackButton = false;

    public QuestStageSelectView QusetStageSelectViewInstance;

    /// <summary>
    /// Sprite names loaded from UIAssetPath. QuestSelectStageNumber is only a prefix, completed
    /// with a two-digit quest number.
    /// </summary>
    private struct ResourceName
    {
        public const string StageBackground = "QuestSelect_StageNumber_Background";
        public const string EventBackground = "EventQuestSelect_StageNumber_Background";
        public const string QuestSelectNewMark = "QuestSelect_Text_New";
        public const string QuestSelectClearMark = "QuestSelect_Text_Clear";
        public const string QuestSelectSpecialMark = "QuestSelect_Text_ExtraStage";
        public const string QuestSelectStageNumber = "QuestSelect_StageNumber_";
        public const string QuestAcquireBackground = "Quest_Acquire_Background";
        public const string QuestAcquireTreasureOn = "Quest_AcquireItem_On";
        public const string QuestAcquireTreasureOff = "Quest_AcquireItem_Off";
        public const string QuestAcquireNoteOn = "Quest_AcquireNote_On";
        public const string QuestAcquireNoteOff = "Quest_AcquireNote_Off";
    }

    /// <summary>
    /// The single stage template. It is null until the Start coroutine instantiates it, and every
    /// data builder passes it to ViewSelectStage.
    /// </summary>
    private GameObject stageObject = null;

    /// <summary>
    /// Set only after createStageObject has finished, whether it ran to its end or stopped early.
    /// </summary>
    private bool isObjectReady;

    /// <summary>
    /// Unity runs Start as a coroutine. Waiting on createStageObject means every sprite load has
    /// completed before isObjectReady is set.
    /// </summary>
    private IEnumerator Start()
    {
        yield return StartCoroutine(createStageObject());

        isObjectReady = true;
    }

    /// <summary>
    /// Resets the back guard, turns on the navigation back button, then builds stage data according
    /// to UserSelectQuestInfo.QuestType.
    /// </summary>
    public override void InitializeScene()
    {
        base.InitializeScene();

        isBackButton = false;

        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        switch (UserSelectQuestInfo.QuestType)
        {
            case QuestTypes.NormalQuest:
                createStageData();
                break;

            case QuestTypes.EventQuest:
            	// Reads the event master rows for the selected id. Only when the first row's type
            	// is NORMAL_EVENT does the event get the stage and quest layout. A null result
            	// falls through to the flat event list.
            	SqlCondition condition = new SqlCondition();
               	condition.Where("EVENT_ID", UserSelectQuestInfo.SelectAreaId);
                List<BrireFen.WebApi.M_EVENT> mEvents = LocalDataController.GetData<BrireFen.WebApi.M_EVENT>(condition);
                if(mEvents != null && mEvents[0].EVENTTYPE == (int)CommonExt.EventType.NORMAL_EVENT)
                {
                    createEventNormalStageData();
                }
                else
                {
                    createEventStageData();
                }
                break;

            default:
                // An unknown quest type only logs an error and leaves the view unbuilt.
                Log4u.Log("不明なクエストタイプが渡されました。", LogErrorLevel.ERROR);
                return;
        }

    }

    public override void FinalizeScene()
    {
        base.FinalizeScene();
    }

    /// <summary>
    /// Sets TargetMode before the scene change, so the mode is already in place when FriendList is
    /// loaded.
    /// </summary>
    public void OnClickQuestImage()
    {
        FriendListView.TargetMode = FriendMode.StageSelect;
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
    }

    /// <summary>
    /// Builds the shared template. It finds ScrollView and its Table child, instantiates the prefab
    /// under Table, hides it, and fills its fixed sprites and labels. A missing prefab or a null
    /// instance ends the coroutine early. Each sprite load is awaited in turn, so the template is
    /// complete only when the coroutine finishes.
    /// </summary>
    private IEnumerator createStageObject()
    {
        GameObject scrollView = gameObject.SearchChild(StageScrollViewObjectName);
        if (scrollView == null)
        {
            Log4u.Log("ステージのScrollViewが取得できませんでした。", LogErrorLevel.ERROR);
        }

        GameObject stageRootObject = scrollView.SearchChild(StageTableObjectName);
        if (stageRootObject == null)
        {
            Log4u.Log("ステージのTableが取得できませんでした。", LogErrorLevel.ERROR);
        }

        GameObject stageObjectPrefab = (GameObject)Resources.Load(StagePrefabsPath);
        if (stageObjectPrefab == null)
        {
            yield break;
        }

        // Instantiate with a parent places the copy directly under the Table object.
        stageObject = Instantiate(stageObjectPrefab, stageRootObject);
        if (stageObject == null)
        {
            yield break;
        }
 
        // Kept inactive so the template itself does not appear in the table.
        stageObject.SetActive(false);

        // Relative 0 on the left and 1 on the right, both with no pixel offset, stretch the row to
        // the scroll view's full width.
        UIWidget widget = stageObject.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.SetLeftAnchor(scrollView, 0.0f, 0.0f);
            widget.SetRightAnchor(scrollView, 1.0f, 0.0f);
        }

        // Reused for every lookup below. All load callbacks capture this one ui2dSprite variable,
        // so each load is awaited before the variable is pointed at the next sprite.
        GameObject tempGameObj;
        UI2DSprite ui2dSprite;
        UILabel uiLabel;


        // Both background sprites are loaded into the template, the stage one and the event one.
        tempGameObj = stageObject.SearchChild(StageBackgroundObjectName);
        if (tempGameObj != null)
        {
            ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();
            if (ui2dSprite != null)
            {
                yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.StageBackground, (r) => { ui2dSprite.sprite2D = r;}));
            }
        }

        tempGameObj = stageObject.SearchChild(EventBackgroundObjectName);
        if (tempGameObj != null)
        {
            ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();
            if (ui2dSprite != null)
            {
                yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.EventBackground, (r) => { ui2dSprite.sprite2D = r;}));
            }
        }

        // The stage label text comes from CommonText rather than from the prefab.
        tempGameObj = stageObject.SearchChild(StageLabelObjectName);
        if (tempGameObj != null)
        {
            uiLabel = tempGameObj.GetComponent<UILabel>();
            if (uiLabel != null)
            {
                uiLabel.text = CommonText.Get(StageLabelText);
            }
        }

        // The EventBox group holds the status marks and item icons for event rows. Its New, Clear
        // and Special marks and its treasure icons are all set inactive here.
        GameObject questStatusObject = null;
        GameObject questAcquireObject = null;
        GameObject questObject = stageObject.SearchChild(EventBoxObjectName);

        if (questObject != null)
        {

            tempGameObj = questObject.SearchChild(QuestStatusNewObjectName);
            if (tempGameObj != null)
            {
                tempGameObj.SetActive(false);
                ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                if (ui2dSprite != null)
                {
                    yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectNewMark, (r) => { ui2dSprite.sprite2D = r;}));
                }
            }

            tempGameObj = questObject.SearchChild(QuestStatusClearObjectName);
            if (tempGameObj != null)
            {
                tempGameObj.SetActive(false);
                ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                if (ui2dSprite != null)
                {
                    yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectClearMark, (r) => { ui2dSprite.sprite2D = r;}));
                }
            }

            tempGameObj = questObject.SearchChild(QuestStatusSpecialObjectName);
            if (tempGameObj != null)
            {
                tempGameObj.SetActive(false);
                ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                if (ui2dSprite != null)
                {
                    yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectSpecialMark, (r) => { ui2dSprite.sprite2D = r;}));
                }
            }

            // The event box loads only the treasure on/off icons, not the note icons that quest
            // rows get.
            questAcquireObject = questObject.SearchChild(QuestAcquireObjectName);
            if (questAcquireObject != null)
            {

                tempGameObj = questAcquireObject.SearchChild(QuestAcquireTreasureOnObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireTreasureOn, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }

                tempGameObj = questAcquireObject.SearchChild(QuestAcquireTreasureOffObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireTreasureOff, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }

            }

        }

        // Walks Quest1, Quest2 and so on, stopping at the first number with no matching child.
        // That missing child is the loop's only exit.
        for (int questNum = QuestStartNum; ; questNum++)
        {
            questObject = stageObject.SearchChild(QuestObjectName + questNum.ToString());
            if (questObject == null)
                break;

            tempGameObj = questObject;
            ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();
            if (ui2dSprite != null)
            {
                // The quest number is padded to two digits: quest 3 loads
                // QuestSelect_StageNumber_03 and quest 12 loads QuestSelect_StageNumber_12.
                yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectStageNumber + questNum.ToString().PadLeft(2, '0'), (r) => { ui2dSprite.sprite2D = r;}));
            }

            // Each quest's acquire group gets its background plus inactive note and treasure icons
            // in both on and off forms.
            questAcquireObject = questObject.SearchChild(QuestAcquireObjectName);
            if (questAcquireObject != null)
            {
                ui2dSprite = questAcquireObject.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireBackground, (r) => { ui2dSprite.sprite2D = r;}));
                }

                tempGameObj = questAcquireObject.SearchChild(QuestAcquireNoteOnObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireNoteOn, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }

                tempGameObj = questAcquireObject.SearchChild(QuestAcquireNoteOffObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireNoteOff, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }

                tempGameObj = questAcquireObject.SearchChild(QuestAcquireTreasureOnObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireTreasureOn, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }

                tempGameObj = questAcquireObject.SearchChild(QuestAcquireTreasureOffObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestAcquireTreasureOff, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }
            }

            // Quest rows have only New and Clear marks here, both set inactive; the Special mark
            // exists only in the event box.
            questStatusObject = questObject.SearchChild(QuestStatusObjectName);
            if (questStatusObject != null)
            {

                tempGameObj = questStatusObject.SearchChild(QuestStatusNewObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectNewMark, (r) => { ui2dSprite.sprite2D = r;}));
                    }
                }

                tempGameObj = questStatusObject.SearchChild(QuestStatusClearObjectName);
                if (tempGameObj != null)
                {
                    tempGameObj.SetActive(false);
                    ui2dSprite = tempGameObj.GetComponent<UI2DSprite>();

                    if (ui2dSprite != null)
                    {
                        yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectClearMark, (r) => { ui2dSprite.sprite2D = r;}));
                    }

                }

                // Searched on the quest row rather than on the status object, and set only when
                // the status object was found.
                tempGameObj = questObject.SearchChild(QuestStaminaLabelObjectName);
                if (tempGameObj != null)
                {
                    uiLabel = tempGameObj.GetComponent<UILabel>();
                    if (uiLabel != null)
                    {
                        uiLabel.text = CommonText.Get(StaminaLabelText);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the flat mission list for event types other than NORMAL_EVENT. Each master mission
    /// row becomes one EventInfo. Progress comes from the user's event records unless the event is
    /// SPECIAL_EVENT. An id of -1 returns with nothing shown; an empty mission list shows
    /// GetEventMissionError and loads Title.
    /// </summary>
    private void createEventStageData()
    {
        int eventId = UserSelectQuestInfo.SelectAreaId;

        if (eventId == -1)
        {
            return;
        }

        var model = new StageSelectModel();

        var condition = new SqlCondition();
        condition.Where("EVENT_ID", eventId);
        var eventDatas = LocalDataController.GetData<BrireFen.WebApi.M_EVENT>(condition);
        // Defaults to 0 when no event row is found, and then the progress records decide the
        // marks.
        int eventType = 0;
        if (eventDatas != null)
        {
            eventType = eventDatas[0].EVENTTYPE;
        }

        var targetList = model.GetUTargetEvent(eventId);

        var mEventMissionList = model.GetMEventMission(eventId);
        if (mEventMissionList == null || mEventMissionList.Count == 0)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NoQuestDataMessage, QuestStageSelectErrorCode.GetEventMissionError.ToString()), CommonText.Get(CloseButtonLabel), () =>
            {
                Application.LoadLevel("Title");
            });
            return;
        }

        // One slot per mission row. cnt advances in step with i, so every slot is filled.
        var eventInfoDatas = new EventInfo[mEventMissionList.Count];

        int cnt = 0;
        for (int i = 0; i < mEventMissionList.Count; i++)
        {

            eventInfoDatas[cnt] = new EventInfo();
            eventInfoDatas[cnt].EventId = mEventMissionList[i].EVENTID;
            eventInfoDatas[cnt].EventMissionId = mEventMissionList[i].EVENTQUESTID;
            eventInfoDatas[cnt].EventMissionSubId = mEventMissionList[i].EVENTQUESTSUBID;
            eventInfoDatas[cnt].Title = mEventMissionList[i].NAME;
            eventInfoDatas[cnt].UseStamina = mEventMissionList[i].STMUSE;
            // Starting state is not cleared and new, until the special-event branch or a matching
            // progress record changes it.
            eventInfoDatas[cnt].IsClear = false;
            eventInfoDatas[cnt].IsNew = true;
            eventInfoDatas[cnt].AppearNoteCount = mEventMissionList[i].NOTEAPPEAR;
            eventInfoDatas[cnt].AppearTreasureCount = mEventMissionList[i].TREASUREAPPEAR;

            // In a special event every mission is marked special and not new. Progress records are
            // not consulted, so IsClear stays false and the got counts are not set.
            if (eventType == (int)CommonExt.EventType.SPECIAL_EVENT)
            {
                eventInfoDatas[cnt].IsNew = false;
                eventInfoDatas[cnt].IsSpecial = true;
            }
            else if (targetList != null)
            {
                // Matches on event id and mission id only. With several sub-ids under one mission
                // id, List.Find returns the first record for that pair. Example: CLEARCOUNT 2
                // gives cleared and not new; no record leaves the mission new.
                BrireFen.WebApi.U_EVENT_DETAIL detailData = targetList.Find((uEvent) => { return uEvent.EVENTID == eventInfoDatas[cnt].EventId && uEvent.EVENTQUESTID == eventInfoDatas[cnt].EventMissionId; });
                if (detailData != null)
                {
                    if (detailData.CLEARCOUNT > 0)
                    {
                        eventInfoDatas[cnt].IsClear = true;
                    }
                    eventInfoDatas[cnt].IsNew = false;
                    eventInfoDatas[cnt].GetNoteCount = detailData.NOTECOUNT;
                    eventInfoDatas[cnt].GetTreasureCount = detailData.TREASURECOUNT;
                }
            }
            cnt++;
        }

        model = null;

        // Highest EventMissionId first: missions with ids 1, 3, 2 display as 3, 2, 1.
        Array.Sort(eventInfoDatas, (x, y) => y.EventMissionId.CompareTo(x.EventMissionId));

        //表示エリアの削除
        QusetStageSelectViewInstance.ClearAreaObject();
        //ScrollViewの削除
        QusetStageSelectViewInstance.ClearStageObjects();

        //表示エリアを生成
        QusetStageSelectViewInstance.ViewArea();

        // Event data goes in the third argument and the stage array is null, the reverse of the
        // stage builders.
        QusetStageSelectViewInstance.ViewSelectStage(stageObject, null, eventInfoDatas);
    }

    /// <summary>
    /// Builds stages for a NORMAL_EVENT. The user's event records and the master event quests are
    /// each grouped with EVENTQUESTID as the stage and EVENTQUESTSUBID as the quest, then merged.
    /// Stages and quests come from the user records, so master entries without a user record are
    /// not listed.
    /// </summary>
    private void createEventNormalStageData()
    {
        int eventId = UserSelectQuestInfo.SelectAreaId;

        if (eventId == -1)
        {
            return;
        }

        var model = new StageSelectModel();

        var targetList = model.GetUTargetEvent(eventId);
        // An empty or null record list shows the offset code built from the event id, for example
        // id 5 gives -40005.
        if (targetList == null || targetList.Count == 0)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NoQuestDataMessage, ((QuestStageSelectErrorCode)(((int)QuestStageSelectErrorCode.GetQuestDetailFromAreaIdError) - eventId)).ToString()), CommonText.Get(CloseButtonLabel), () =>
            {
                Application.LoadLevel("Title");
            });
            return;
        }

        var mEventQuestList = model.GetMEventMission(eventId);
        if (mEventQuestList == null || mEventQuestList.Count == 0)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NoQuestDataMessage, QuestStageSelectErrorCode.GetMasterEventQuestError.ToString()), CommonText.Get(CloseButtonLabel), () =>
            {
                Application.LoadLevel("Title");
            });
            return;
        }

        // Every stage and quest key in the user dictionary must also exist in the master
        // dictionary, or the indexers below throw KeyNotFoundException.
        Dictionary<int, Dictionary<int, BrireFen.WebApi.U_EVENT_DETAIL>> stageQuestDetailDatas = convertEventQuestDetailData(targetList);
        Dictionary<int, Dictionary<int, BrireFen.WebApi.M_EVENT_QUEST>> stageMMissionDatas = convertMasterEventQuestData(mEventQuestList);
        
        // Sized by the number of user-record stages, one StageInfo each.
        StageInfo[] stageInfoDatas = new StageInfo[stageQuestDetailDatas.Count];

        int stageCount = 0;
        int questCount = 0;
        foreach (var stageKey in stageQuestDetailDatas.Keys)
        {
            stageInfoDatas[stageCount] = new StageInfo();
            stageInfoDatas[stageCount].StageId = stageKey;
            stageInfoDatas[stageCount].QuestInfoDatas = new QuestInfo[stageQuestDetailDatas[stageKey].Count];

            questCount = 0;
            foreach (var questKey in stageQuestDetailDatas[stageKey].Keys)
            {
                stageInfoDatas[stageCount].QuestInfoDatas[questCount] = new QuestInfo();

                stageInfoDatas[stageCount].QuestInfoDatas[questCount].QuestId = stageQuestDetailDatas[stageKey][questKey].EVENTQUESTSUBID;
                // New when never attempted, cleared after at least one clear. QuestId here is the
                // sub-id from the user record.
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].IsNew = (stageQuestDetailDatas[stageKey][questKey].CHALLENGECOUNT == 0);
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].IsClear = (stageQuestDetailDatas[stageKey][questKey].CLEARCOUNT >= 1);
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].UseStamina = stageMMissionDatas[stageKey][questKey].STMUSE;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].AppearNoteCount = stageMMissionDatas[stageKey][questKey].NOTEAPPEAR;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].AppearTreasureCount = stageMMissionDatas[stageKey][questKey].TREASUREAPPEAR;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].GetNoteCount = stageQuestDetailDatas[stageKey][questKey].NOTECOUNT;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].GetTreasureCount = stageQuestDetailDatas[stageKey][questKey].TREASURECOUNT;

                questCount++;
            }

            // Quests inside a stage ascend by id and stages descend: stages 1, 2, 3 show as 3, 2,
            // 1, each with its quests as 1, 2, 3.
            Array.Sort(stageInfoDatas[stageCount].QuestInfoDatas, (x, y) => x.QuestId.CompareTo(y.QuestId));

            stageCount++;
        }

        model = null;

        Array.Sort(stageInfoDatas, (x, y) => y.StageId.CompareTo(x.StageId));

        //表示エリアの削除
        QusetStageSelectViewInstance.ClearAreaObject();
        //ScrollViewの削除
        QusetStageSelectViewInstance.ClearStageObjects();

        //表示エリアを生成
        QusetStageSelectViewInstance.ViewArea();

        QusetStageSelectViewInstance.ViewSelectStage(stageObject, stageInfoDatas, null);
    }

    /// <summary>
    /// Builds stages for a normal quest area from the user's quest records and the master quests of
    /// that area. An id of -1 returns with nothing shown. Each empty data set shows its own code
    /// and loads Title: no user records, no master quests at all, or no master quest with this
    /// AREAID.
    /// </summary>
    private void createStageData()
    {
        int areaId = UserSelectQuestInfo.SelectAreaId;
        if (areaId == -1)
        {
            return;
        }
        var model = new StageSelectModel();

        var questDetailDataList = model.GetUQuestDetail(areaId);
        if (questDetailDataList == null || questDetailDataList.Count == 0)
        {
            // Offset code cast back to the enum: area 5 gives -40005, printed as its number
            // because no member has that value.
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NoQuestDataMessage, ((QuestStageSelectErrorCode)(((int)QuestStageSelectErrorCode.GetQuestDetailFromAreaIdError) - areaId)).ToString()), CommonText.Get(CloseButtonLabel), () =>
            {
                Application.LoadLevel("Title");
            });
            return;
        }

        var masterDataList = model.GetMQuest();
        if (masterDataList == null || masterDataList.Count == 0)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NoQuestDataMessage, QuestStageSelectErrorCode.GetMasterQuestError.ToString()), CommonText.Get(CloseButtonLabel), () =>
            {
                Application.LoadLevel("Title");
            });
            return;
        }

        // Narrows the master list to this area before grouping, so only this area's quests are
        // grouped and looked up below.
        masterDataList = masterDataList.FindAll((data) => { return data.AREAID == areaId; });

        if (masterDataList == null || masterDataList.Count == 0)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NoQuestDataMessage, QuestStageSelectErrorCode.GetMasterQuestFindError.ToString()), CommonText.Get(CloseButtonLabel), () =>
            {
                Application.LoadLevel("Title");
            });
            return;
        }

        // Same merge as the event builder. Every user stage and quest key needs a master entry
        // under the same keys, or the indexers throw KeyNotFoundException.
        Dictionary<int, Dictionary<int, BrireFen.WebApi.U_QUEST_DETAIL>> stageQuestDetailDatas = convertQuestDetailData(questDetailDataList);
        Dictionary<int, Dictionary<int, BrireFen.WebApi.M_QUEST>> stageMQuestDatas = convertMasterQuestData(masterDataList);

        StageInfo[] stageInfoDatas = new StageInfo[stageQuestDetailDatas.Count];

        int stageCount = 0;
        int questCount = 0;
        foreach (var stageKey in stageQuestDetailDatas.Keys)
        {
            stageInfoDatas[stageCount] = new StageInfo();
            stageInfoDatas[stageCount].StageId = stageKey;
            stageInfoDatas[stageCount].QuestInfoDatas = new QuestInfo[stageQuestDetailDatas[stageKey].Count];

            questCount = 0;
            foreach (var questKey in stageQuestDetailDatas[stageKey].Keys)
            {
                stageInfoDatas[stageCount].QuestInfoDatas[questCount] = new QuestInfo();

                // QuestId and the new, clear and got counts come from the user record. Stamina use
                // and the note and treasure appearance counts come from the master row.
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].QuestId = stageQuestDetailDatas[stageKey][questKey].QUESTID;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].IsNew = (stageQuestDetailDatas[stageKey][questKey].CHALLENGECOUNT == 0);
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].IsClear = (stageQuestDetailDatas[stageKey][questKey].CLEARCOUNT >= 1);
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].UseStamina = stageMQuestDatas[stageKey][questKey].STMUSE;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].AppearNoteCount = stageMQuestDatas[stageKey][questKey].NOTEAPPEAR;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].AppearTreasureCount = stageMQuestDatas[stageKey][questKey].TREASUREAPPEAR;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].GetNoteCount = stageQuestDetailDatas[stageKey][questKey].NOTECOUNT;
                stageInfoDatas[stageCount].QuestInfoDatas[questCount].GetTreasureCount = stageQuestDetailDatas[stageKey][questKey].TREASURECOUNT;

                questCount++;
            }

            Array.Sort(stageInfoDatas[stageCount].QuestInfoDatas, (x, y) => x.QuestId.CompareTo(y.QuestId));

            stageCount++;
        }

        model = null;

        // Stages are shown with the highest StageId first.
        Array.Sort(stageInfoDatas, (x, y) => y.StageId.CompareTo(x.StageId));

        //表示エリアの削除
        QusetStageSelectViewInstance.ClearAreaObject();
        //ScrollViewの削除
        QusetStageSelectViewInstance.ClearStageObjects();

        //表示エリアを生成
        QusetStageSelectViewInstance.ViewArea();

        // Hands the template and stages to the view after it has been cleared and its area
        // rebuilt; the event list argument is null.
        QusetStageSelectViewInstance.ViewSelectStage(stageObject, stageInfoDatas, null);
    }

    /// <summary>
    /// Sets the guard before calling ChangeScene. If ChangeScene returns false, the guard is
    /// cleared so the button can be tapped again; on success it stays set.
    /// </summary>
    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            isBackButton = true;
			
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("QuestAreaSelect"))
            {
                isBackButton = false;
            }
            else
            {
                Debug.Log("OnBackButtonClick---DefaultBGM---if else");
            }
        }
    }

    /// <summary>
    /// Groups user quest records by STAGEID, then by QUESTID. Example: records (stage 1, quest 2),
    /// (1, 1), (2, 1) give stage 1 holding quests 2 and 1, and stage 2 holding quest 1. A repeated
    /// stage and quest pair makes Dictionary.Add throw ArgumentException. Dictionary enumeration
    /// order is not guaranteed, which is why callers sort the arrays they build.
    /// </summary>
    private Dictionary<int, Dictionary<int, BrireFen.WebApi.U_QUEST_DETAIL>> convertQuestDetailData(List<BrireFen.WebApi.U_QUEST_DETAIL> questDetailDataList)
    {
        var questDetailStageDictionary = new Dictionary<int, Dictionary<int, BrireFen.WebApi.U_QUEST_DETAIL>>();

        for (int i = 0; i < questDetailDataList.Count; i++)
        {
            if (!questDetailStageDictionary.ContainsKey(questDetailDataList[i].STAGEID))
            {
                questDetailStageDictionary.Add(questDetailDataList[i].STAGEID, new Dictionary<int, BrireFen.WebApi.U_QUEST_DETAIL>());
            }

            questDetailStageDictionary[questDetailDataList[i].STAGEID].Add(questDetailDataList[i].QUESTID, questDetailDataList[i]);
        }

        return questDetailStageDictionary;
    }

    /// <summary>
    /// Same grouping for master quests. The caller filters to one area first, so pairs from other
    /// areas are not added.
    /// </summary>
    private Dictionary<int, Dictionary<int, BrireFen.WebApi.M_QUEST>> convertMasterQuestData(List<BrireFen.WebApi.M_QUEST> mQuestList)
    {
        var mQuestDetailStageDictionary = new Dictionary<int, Dictionary<int, BrireFen.WebApi.M_QUEST>>();

        for (int i = 0; i < mQuestList.Count; i++)
        {
            if (!mQuestDetailStageDictionary.ContainsKey(mQuestList[i].STAGEID))
            {
                mQuestDetailStageDictionary.Add(mQuestList[i].STAGEID, new Dictionary<int, BrireFen.WebApi.M_QUEST>());
            }

            mQuestDetailStageDictionary[mQuestList[i].STAGEID].Add(mQuestList[i].QUESTID, mQuestList[i]);
        }

        return mQuestDetailStageDictionary;
    }

    /// <summary>
    /// Event records use EVENTQUESTID as the stage key and EVENTQUESTSUBID as the quest key. A
    /// repeated pair throws on Add.
    /// </summary>
    private Dictionary<int, Dictionary<int, BrireFen.WebApi.U_EVENT_DETAIL>> convertEventQuestDetailData(List<BrireFen.WebApi.U_EVENT_DETAIL> questDetailDataList)
    {
        var questDetailStageDictionary = new Dictionary<int, Dictionary<int, BrireFen.WebApi.U_EVENT_DETAIL>>();

        for (int i = 0; i < questDetailDataList.Count; i++)
        {
            if (!questDetailStageDictionary.ContainsKey(questDetailDataList[i].EVENTQUESTID))
            {
                questDetailStageDictionary.Add(questDetailDataList[i].EVENTQUESTID, new Dictionary<int, BrireFen.WebApi.U_EVENT_DETAIL>());
            }

            questDetailStageDictionary[questDetailDataList[i].EVENTQUESTID].Add(questDetailDataList[i].EVENTQUESTSUBID, questDetailDataList[i]);
        }

        return questDetailStageDictionary;
    }

    /// <summary>
    /// Master event quests are grouped under the same keys, so their entries line up with those
    /// from convertEventQuestDetailData for the merge.
    /// </summary>
    private Dictionary<int, Dictionary<int, BrireFen.WebApi.M_EVENT_QUEST>> convertMasterEventQuestData(List<BrireFen.WebApi.M_EVENT_QUEST> mQuestList)
    {
        var mQuestDetailStageDictionary = new Dictionary<int, Dictionary<int, BrireFen.WebApi.M_EVENT_QUEST>>();

        for (int i = 0; i < mQuestList.Count; i++)
        {
            if (!mQuestDetailStageDictionary.ContainsKey(mQuestList[i].EVENTQUESTID))
            {
                mQuestDetailStageDictionary.Add(mQuestList[i].EVENTQUESTID, new Dictionary<int, BrireFen.WebApi.M_EVENT_QUEST>());
            }

            mQuestDetailStageDictionary[mQuestList[i].EVENTQUESTID].Add(mQuestList[i].EVENTQUESTSUBID, mQuestList[i]);
        }

        return mQuestDetailStageDictionary;
    }

}
