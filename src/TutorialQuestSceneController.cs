/*
 * Prepares the fixed first tutorial quest through the API, using the user's own ID as the friend,
 * and loads the Quest scene when the response arrives.
 */
using UnityEngine;
using BrireFen.WebApi;

public class TutorialQuestSceneController : ArcMonoBehaviour
{
    const int areaId = 1;
    const int stageId = 1;
    const int questId = 0;
    const int deckId = 1;

    UserModel uModel = new UserModel();
	int                friendId;

    void Start()
    {
        InitLoad();
    }

    private void InitLoad()
    {
        BrireFen.WebApi.U_STATUS uStatus = uModel.GetLocalUserStatus();
        int userId = uStatus.USERID;
        // The user's own ID doubles as the friend ID for the tutorial quest.
        friendId = uStatus.USERID;

        QuestModel questModel = new QuestModel();
        // The temporary quest tables are dropped before preparation, so the quest starts from
        // empty data.
        questModel.DropTempTable();

        PrepareQuestAPIController pq = new PrepareQuestAPIController(
            areaId,
            stageId,
            questId,


            deckId, friendId, 0);
        pq.RequestMethod = StartTutorialQuest;
        WebApiController.Instance.StartApi<PrepareQuestAPIResponse>(pq);
    }
    private void StartTutorialQuest()
    {
        FadeSceneLoad.Instance.LoadLevel("Quest", 0.5f);
    }
    
}
