/*
 * Builds the quest stage-selection screen: it shows a copy of the previously picked area as a
 * heading that cannot be pressed, then clones a row template once per stage for normal quests or
 * once per mission for events. Each row's labels and markers are filled by looking up its children
 * by name. Each quest button records the chosen ids and hands control to the scene controller.
 * SelectAreaObject must be set before ViewArea runs, and ClearAreaObject and ClearStageObjects
 * destroy what ViewArea and ViewSelectStage built.
 */
using UnityEngine;

/// <summary>
/// クエストのステージ選択ビュー
/// </summary>
public class QuestStageSelectView : ArcMonoBehaviour
{
    /// <summary>
    /// エリア選択で押されたエリアのオブジェクト（ViewAreaがその複製を表示する）
    /// </summary>
    public static GameObject SelectAreaObject;

    //GameObjects
    private GameObject areaObject;
    /// <summary>
    /// Holds one clone per input entry, in input order, or null when no rows have been built.
    /// </summary>
    private GameObject[] stageObjects;

    /// <summary>
    /// 表示エリアを削除します。
    /// </summary>
    public void ClearAreaObject()
    {
        if (areaObject != null)
        {
            Destroy(areaObject);
            // Dropping the reference makes a repeated call do nothing instead of destroying an
            // already destroyed object.
            areaObject = null;
        }
    }

    /// <summary>
    /// ステージのオブジェクトを削除します。
    /// </summary>
    public void ClearStageObjects()
    {
        if (stageObjects != null)
        {
            for (var i = 0; i < stageObjects.Length; i++)
            {
                Destroy(stageObjects[i]);
            }
            // Nulling the array lets ViewSelectStage call this safely before every rebuild.
            stageObjects = null;
        }
    }

    /// <summary>
    /// 選択したエリアを押せない見出しとして表示エリアに表示します。
    /// </summary>
    public void ViewArea()
    {
        var areaRoot = GameObjectExtensions.SearchChild(gameObject, QuestStageSelectSceneController.AreaRootObjectName);
        // With no selected area or no area root child, nothing is shown and areaObject keeps its
        // old value.
        if (SelectAreaObject == null || areaRoot == null)
        {
            return;
        }
        areaObject = Instantiate(SelectAreaObject, areaRoot.transform);
        areaObject.SetActive(true);
        var button = areaObject.GetComponent<UIButton>();
        // Only the UIButton component is disabled, so the copy still displays but no longer reacts
        // to presses.
        if (button != null)
        {
            button.enabled = false;
        }
    }

    /// <summary>
    /// ステージ選択画面を表示します。通常クエストはステージ毎に、イベントはミッション毎に一段を、非表示の雛形から作ります。
    /// </summary>
    /// <param name="stageObject">ステージの雛形.</param>
    /// <param name="stageInfoDatas">ステージ情報一覧（通常クエスト）.</param>
    /// <param name="eventInfoDatas">ミッション情報一覧（イベント）.</param>
    public void ViewSelectStage(GameObject stageObject, StageInfo[] stageInfoDatas, EventInfo[] eventInfoDatas)
    {
        // A missing template logs an error and returns before any rows from an earlier call are
        // cleared.
        if (stageObject == null)
        {
            Log4u.Log("QuestStageSelectView: ステージの雛形が渡されませんでした。", LogErrorLevel.ERROR);
            return;
        }
        ClearStageObjects();
        // The stage list takes precedence, and the event list is used only when the stage list is
        // null. If both are null, no rows are built but the table is still repositioned.
        if (stageInfoDatas != null)
        {
            stageObjects = new GameObject[stageInfoDatas.Length];
            for (int i = 0; i < stageInfoDatas.Length; i++)
            {
                var stageId = stageInfoDatas[i].StageId;
                stageObjects[i] = createStage(stageObject, stageId, false);
                // クエストはQuest1から順に、使わない残りは非表示
                var questNumber = 0;
                GameObject questObject;
                // Walks the slots QuestObjectName plus QuestStartNum, QuestStartNum+1 and so on
                // until a name is not found, so the template sets the slot count. For example,
                // with four slots and two quests, the first two slots are filled and the other two
                // are hidden. Quests beyond the last slot are never shown.
                while ((questObject = GameObjectExtensions.SearchChild(stageObjects[i], QuestStageSelectSceneController.QuestObjectName + (QuestStageSelectSceneController.QuestStartNum + questNumber))) != null)
                {
                    if (questNumber >= stageInfoDatas[i].QuestInfoDatas.Length)
                    {
                        questObject.SetActive(false);
                    }
                    else
                    {
                        var quest = stageInfoDatas[i].QuestInfoDatas[questNumber];
                        setQuest(questObject, quest.IsNew, quest.IsClear, false, quest.AppearNoteCount, quest.GetNoteCount, quest.AppearTreasureCount, quest.GetTreasureCount);
                        setLabel(questObject, QuestStageSelectSceneController.QuestStaminaPointObjectName, quest.UseStamina.ToString());
                        // The id is copied into a variable declared inside the loop body, so each
                        // button's lambda captures its own id rather than a shared loop value.
                        var questId = quest.QuestId;
                        Common.setButtonClickEvent(questObject, () => onClickQuest(stageId, questId));
                    }
                    questNumber++;
                }
            }
        }
        else if (eventInfoDatas != null)
        {
            stageObjects = new GameObject[eventInfoDatas.Length];
            for (int i = 0; i < eventInfoDatas.Length; i++)
            {
                var eventInfo = eventInfoDatas[i];
                // For events the mission id serves as the row's stage id, both in the object name
                // and in the id label.
                stageObjects[i] = createStage(stageObject, eventInfo.EventMissionId, true);
                var eventBox = GameObjectExtensions.SearchChild(stageObjects[i], QuestStageSelectSceneController.EventBoxObjectName);
                if (eventBox == null)
                {
                    // A row without an event box stays in stageObjects, but it shows no quest and
                    // has no click handler.
                    continue;
                }
                setQuest(eventBox, eventInfo.IsNew, eventInfo.IsClear, eventInfo.IsSpecial, eventInfo.AppearNoteCount, eventInfo.GetNoteCount, eventInfo.AppearTreasureCount, eventInfo.GetTreasureCount);
                setLabel(eventBox, QuestStageSelectSceneController.EventLevelLabelObjectName, eventInfo.Title);
                setLabel(eventBox, QuestStageSelectSceneController.EventStaminaLabelObjectName, CommonText.Get(QuestStageSelectSceneController.StaminaLabelText) + " " + eventInfo.UseStamina);
                // The mission id is passed as the stage id and the mission sub id as the quest id.
                Common.setButtonClickEvent(eventBox, () => onClickQuest(eventInfo.EventMissionId, eventInfo.EventMissionSubId));
            }
        }
        // The clones share the template's parent, so repositioning that parent's table lays out
        // all rows.
        var table = stageObject.transform.parent.GetComponent<UITable>();
        if (table != null)
        {
            table.Reposition();
        }
    }

    /// <summary>
    /// 雛形からステージを一段作ります。イベントはイベントの背景と箱、通常はステージの背景とクエストを表示します。
    /// </summary>
    private GameObject createStage(GameObject stageObject, int stageId, bool isEvent)
    {
        // Only the clone is activated, so the template stays hidden and can be cloned again.
        var stage = Instantiate(stageObject, stageObject.transform.parent);
        stage.name = QuestStageSelectSceneController.PreStageName + stageId;
        stage.SetActive(true);
        setActive(stage, QuestStageSelectSceneController.StageBackgroundObjectName, !isEvent);
        setActive(stage, QuestStageSelectSceneController.QuestRootObjectName, !isEvent);
        setActive(stage, QuestStageSelectSceneController.EventBackgroundObjectName, isEvent);
        setActive(stage, QuestStageSelectSceneController.EventBoxObjectName, isEvent);
        setLabel(stage, QuestStageSelectSceneController.StageIdObjectName, stageId.ToString());
        return stage;
    }

    /// <summary>
    /// クエストの状態（新規、クリア、特別）と、ノートと宝の取得済みかどうかを表示します。
    /// </summary>
    private void setQuest(GameObject questObject, bool isNew, bool isClear, bool isSpecial, int appearNote, int getNote, int appearTreasure, int getTreasure)
    {
        setActive(questObject, QuestStageSelectSceneController.QuestStatusNewObjectName, isNew);
        setActive(questObject, QuestStageSelectSceneController.QuestStatusClearObjectName, isClear);
        setActive(questObject, QuestStageSelectSceneController.QuestStatusSpecialObjectName, isSpecial);
        // The On marker shows when every note is collected and the Off marker when some are
        // missing. With appearNote 3, getNote 3 selects On and getNote 2 selects Off. With
        // appearNote 0, neither marker shows. The treasure markers follow the same rule.
        setActive(questObject, QuestStageSelectSceneController.QuestAcquireNoteOnObjectName, appearNote > 0 && getNote >= appearNote);
        setActive(questObject, QuestStageSelectSceneController.QuestAcquireNoteOffObjectName, appearNote > 0 && getNote < appearNote);
        setActive(questObject, QuestStageSelectSceneController.QuestAcquireTreasureOnObjectName, appearTreasure > 0 && getTreasure >= appearTreasure);
        setActive(questObject, QuestStageSelectSceneController.QuestAcquireTreasureOffObjectName, appearTreasure > 0 && getTreasure < appearTreasure);
    }

    /// <summary>
    /// A child that is not found is skipped silently, so templates may omit any named part.
    /// </summary>
    private void setActive(GameObject parent, string name, bool active)
    {
        var child = GameObjectExtensions.SearchChild(parent, name);
        if (child != null)
        {
            child.SetActive(active);
        }
    }

    private void setLabel(GameObject parent, string name, string text)
    {
        var child = GameObjectExtensions.SearchChild(parent, name);
        // The text is set only when the child exists and carries a UILabel.
        if (child != null && child.GetComponent<UILabel>() != null)
        {
            child.GetComponent<UILabel>().text = text;
        }
    }

    /// <summary>
    /// 押されたクエストを選択して、助っ人の選択へ進みます。
    /// </summary>
    private void onClickQuest(int stageId, int questId)
    {
        UserSelectQuestInfo.SelectStageId = stageId;
        UserSelectQuestInfo.SelectQuestId = questId;
        // The ids are stored before the controller is called, and the controller is looked up on
        // this object or its ancestors.
        GetComponentInParent<QuestStageSelectSceneController>().OnClickQuestImage();
    }
}
