/*
 * Debug stage select screen that fills a popup with quests from local data and then either unlocks
 * or starts the chosen one through web API calls. Awake lists only quests with quest id 4, as
 * "area-stage-quest" strings, and only when a local user status exists. Release and StartQuest
 * parse the selected string back into three ints; Release stores the API controller so its
 * callback can copy the returned rows into local tables. StartQuest queues a prepare call and a
 * start call, runs them, and loads the Title scene when the start call returns.
 */
using UnityEngine;
using BrireFen.WebApi;

/// <summary>
/// ステージセレクトデバッグクラス
/// </summary>
public class StageSelectDebug : MonoBehaviour
{
    private QuestModel questModel;
    /// <summary>
    /// Held as a field because releaseResult reads the response data from it after the request
    /// finishes.
    /// </summary>
    private DebugStageSelectAPIController debugApi;

    private void Awake()
    {
        questModel = new QuestModel();
        // ユーザーデータチェック
        var sttatus = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        // ユーザーデータがない場合はクエスト選択を機能しない
        if (sttatus.Count == 0)
        {
            GameObject.Find("StageSelectLabel").GetComponent<UILabel>().text = "ユーザーを作成してください";
            return;
        }
        var questDataList = LocalDataController.GetData<BrireFen.WebApi.M_QUEST>();
        var popupList = GameObject.Find("StageSelectPopupList").GetComponent<UIPopupList>();
        // Walks the list from the end, so later entries are added to the popup first; e.g. AREAID
        // 2, STAGEID 3, QUESTID 4 becomes "2-3-4".
        for (int i = questDataList.Count - 1; i > 0; --i)
        {
            if (questDataList[i].QUESTID != 4) continue;
            string str = questDataList[i].AREAID + "-" + questDataList[i].STAGEID + "-" + questDataList[i].QUESTID;
            popupList.items.Add(str);
        }
    }

    /// <summary>クエスト解放(実験用)イベント</summary>
    public void Release()
    {
        // After removing "\r", "2-3-4" splits into area 2, stage 3, quest 4; int.Parse throws if
        // any part is not a number.
        string stageName = GameObject.Find("StageSelectPopupList").GetComponent<UIPopupList>().value.Replace("\r", string.Empty);
        int Areaid = int.Parse(stageName.Split('-')[0]);
        int Stageid = int.Parse(stageName.Split('-')[1]);
        int Questid = int.Parse(stageName.Split('-')[2]);
        debugApi = new DebugStageSelectAPIController((int)Areaid, (int)Stageid, (int)Questid);
        // The callback is set before the request starts so the result is handled when the response
        // arrives.
        debugApi.RequestMethod = releaseResult;
        WebApiController.Instance.StartApi<DebugStageSelectAPIResponse>(debugApi);
    }

    void releaseResult()
    {
        // Quest and quest detail rows are deleted before the response rows are set, while cards
        // and decks are set without a prior delete.
        LocalDataController.DeleteData<BrireFen.WebApi.U_QUEST>();
        LocalDataController.SetData<BrireFen.WebApi.U_QUEST>(debugApi.UQUEST);
        LocalDataController.DeleteData<BrireFen.WebApi.U_QUEST_DETAIL>();
        LocalDataController.SetData<BrireFen.WebApi.U_QUEST_DETAIL>(debugApi.UQUESTDETAIL);
        LocalDataController.SetData<BrireFen.WebApi.L_CARD>(debugApi.LCARD);
        LocalDataController.SetData<BrireFen.WebApi.U_DECK>(debugApi.UDECK);
    }

    /// <summary>クエストスタートイベント</summary>
    public void StartQuest()
    {
        // The temporary quest table is dropped first, before the selection is parsed or the status
        // is checked.
        questModel.DropTempTable();

        string stageName = GameObject.Find("StageSelectPopupList").GetComponent<UIPopupList>().value.Replace("\r", string.Empty);
        int Areaid = int.Parse(stageName.Split('-')[0]);
        int Stageid = int.Parse(stageName.Split('-')[1]);
        int Questid = int.Parse(stageName.Split('-')[2]);
        // Without a loaded user status the quest is not requested at all.
        if (WebApiController.Instance.uSTATUS == null)
        {
            Debug.LogError("WebApiController.Instance.uSTATUSがnullです.");
            return;
        }
        // スタートクエスト前にこれ呼ばないと大変なことになる
        // 今は以下の引数で必須っぽい
        // エリアID, ステージID, クエストID, オート種別ID( 手動1,経験値自動2,ドロップ自動3,経験値パーフェクト4,ドロップパーフェクト5)
        // クエストイベントを作ってないのでイベントID 4295, リトライフラグ：ゲームオーバー+現在と選択状態が同じ場合に1　今回はデバッグのため0
        var PrepareQuestAPI = new PrepareQuestAPIController((int)Areaid, (int)Stageid, (int)Questid, 1, 4295, 0);
        // The prepare call needs no result handling, so its callback is empty.
        PrepareQuestAPI.RequestMethod = () => { };
        // StackApi only queues; nothing is sent until DoApi runs, with prepare queued ahead of
        // start.
        WebApiController.Instance.StackApi<PrepareQuestAPIResponse>(PrepareQuestAPI);
        // 上記引数に加えてログフラグ
        // ログフラグは暫定値０で実装
        var questAPI = new StartQuestAPIController((int)Areaid, (int)Stageid, (int)Questid, 0);
        questAPI.RequestMethod = questReslt;
        WebApiController.Instance.StackApi<StartQuestAPIResponse>(questAPI);
        WebApiController.Instance.DoApi();
    }

    /// <summary>
    /// Drops the same 13 user and card tables and then recreates each one, leaving local user data
    /// empty.
    /// </summary>
    public void UserClear()
    {
        LocalDataController.DropTable<BrireFen.WebApi.U_AVATAR>();
        LocalDataController.DropTable<BrireFen.WebApi.U_AVATAR_BOOK>();
        LocalDataController.DropTable<BrireFen.WebApi.U_AVATAR_ITEM>();
        LocalDataController.DropTable<BrireFen.WebApi.U_AVATAR_MATERIAL>();
        LocalDataController.DropTable<BrireFen.WebApi.L_BOOK>();
        LocalDataController.DropTable<BrireFen.WebApi.L_CARD>();
        LocalDataController.DropTable<BrireFen.WebApi.U_DECK>();
        LocalDataController.DropTable<BrireFen.WebApi.U_DECK_STATUS>();
        LocalDataController.DropTable<U_LOG>();
        LocalDataController.DropTable<BrireFen.WebApi.U_QUEST>();
        LocalDataController.DropTable<BrireFen.WebApi.U_QUEST_DETAIL>();
        LocalDataController.DropTable<BrireFen.WebApi.U_STATUS>();
        LocalDataController.DropTable<BrireFen.WebApi.U_TRANSFER>();

        LocalDataController.CreateTable<BrireFen.WebApi.U_AVATAR>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_AVATAR_BOOK>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_AVATAR_ITEM>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_AVATAR_MATERIAL>();
        LocalDataController.CreateTable<BrireFen.WebApi.L_BOOK>();
        LocalDataController.CreateTable<BrireFen.WebApi.L_CARD>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_DECK>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_DECK_STATUS>();
        LocalDataController.CreateTable<U_LOG>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_QUEST>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_QUEST_DETAIL>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_STATUS>();
        LocalDataController.CreateTable<BrireFen.WebApi.U_TRANSFER>();
    }

    void questReslt()
    {
        // Loads the Title scene by name once the start quest response is handled.
        Application.LoadLevel("Title");
    }

    public void CancelQuest()
    {
        // Cancelling only drops the temporary quest table; no API call is made.
        questModel.DropTempTable();
    }
}
