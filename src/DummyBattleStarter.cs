/*
 * Starts a test battle. It loads and plays quest music, hands the sound controller to
 * BattleController, waits for its setup to finish, then starts a battle with the inspector's enemy
 * group and battle type.
 */
using UnityEngine;
using System.Collections;



public class DummyBattleStarter : MonoBehaviour
{
    public BattleController MyController;
    public BattleView MyView;
    public QuestSoundController SoundPlayer;

    public int EnemyGroupID=1;
    public int BattleType;

    void Start()
    {
        StartCoroutine(startBattle());
    }


    void Update()
    {
    }

    IEnumerator startBattle()
    {
        yield return StartCoroutine(SoundPlayer.Init("Area_02", "Area_02", "Music", 4, 4));

        SoundPlayer.PlayQuestMusic();

        MyController.SoundController = SoundPlayer;
        MyController.Init();
        // Polls once per frame, so CallNewBattle never runs before IsEndSetup is true.
        while (!MyController.IsEndSetup)
        {
            yield return null;
        }
        MyController.CallNewBattle(EnemyGroupID, BattleType);

    }
}
