using System.Linq;
using UnityEngine;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class QuestFlowTests
{
    [Fact]
    public void TutorialQuestIsWonAndItsResultShowsTheClear()
    {
        using (var play = new QuestPlay())
        {
            play.ToTutorialBattle();
            play.FightUntilDecided();
            Assert.True(play.Battle.IsWin);
            play.TapThroughCutin();

            string screen = play.Run("screen");
            // The coin (10) and the enemy (20); the EXP bar shows the status ClearUserQuest returned.
            Assert.Contains("ResultStatus/Coin/Value = 30", screen);
            Assert.Contains("ResultStatus/ExpOnExpBar/Label = 10", screen);
            Assert.Contains("ResultStatus/ExpOnExpBar/Value = /100", screen);
            Assert.Equal(1, new UserModel().GetLocalUserStatus().ISTUTORIALDONE);

            play.Run("call QuestResultSceneController.OnClickResultOkButton", "frames 300");
            Assert.NotNull(Object.FindObjectOfType<TutorialSecondSceneController>());
        }
    }

    // The result's button skips while the EXP gauge fills; with nothing to reveal after it, the button is an enabled OK again.
    [Fact]
    public void ResultSkippedDuringTheGaugeCanBeLeft()
    {
        const string Ok = "QuestResult/Contents(Scrollable)/OKButton";
        using (var play = new QuestPlay())
        {
            play.ToTutorialBattle();
            play.FightUntilDecided();
            play.Run("call CutinController.pauseCutin");
            Gesture.ShortTap(Vector2.zero);
            Player.RunUntil(() => Object.FindObjectsOfType<UIButton>().Any(b => b.name == "OKButton" && b.gameObject.activeInHierarchy), 900);

            Assert.Contains("[click] " + Ok, play.Run("call QuestResultSceneController.OnClickResultOkButton", "screen"));
            play.Run("call QuestResultSceneController.OnClickResultOkButton", "frames 300");
            Assert.NotNull(Object.FindObjectOfType<TutorialSecondSceneController>());
        }
    }

    [Fact]
    public void HelperSkillCutinStaysHiddenUntilItPlays()
    {
        using (var play = new QuestPlay())
        {
            play.ToTutorialBattle();
            // Like the battle's other cut-ins, the helper's skill cut-in is loaded hidden under the cut-in camera.
            var shown = Object.FindObjectsOfType<Transform>();
            Assert.Contains(shown, t => t.name == "CutinCamera");
            Assert.DoesNotContain(shown, t => t.name == "Cutin_FriendSkill");
        }
    }

    [Fact]
    public void QuestStoppedHalfwayIsOfferedAgainAtMain()
    {
        using (var play = new QuestPlay())
        {
            play.ToTutorialBattle();
            play.Start("Main");
            string screen = play.Run("frames 600", "screen");
            Assert.Contains("Resume the quest you left?", screen);

            screen = play.Run("click DialogManager/BasicDialog(DoubleButton)/RightButton", "frames 600", "screen");
            // Back in the battle with the enemy the player stood on, with the coin taken before the stop.
            Assert.Equal(1, play.Battle.MyBattleModel.EnemyGroupID);
            Assert.Contains("Quest/Status/CoinLabel/Value = 10", screen);
        }
    }

    [Fact]
    public void LostBattleIsContinuedForAStone()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            // Quest 2 of the first stage (the third, after the tutorial's quest 0) holds an enemy no deck survives; the server
            // stand-in offers Kai (900001) as a helper.
            play.Run("call FooterController.MoveToStageSelectBefore", "click Main/Scenes/QuestAreaSelect/QusetAreaSelectViewInstance/ScrollView/Table/Area_1",
                "click Main/Scenes/QuestStageSelect/ScrollView/Table/Stage1/Group1234/Quest3", "click Main/Scenes/FriendList/FriendListTable/900001#10/Button2",
                "call DeckSelectSceneController.OnClickQuestStart", "frames 900");
            Assert.Equal(2, LocalDataController.GetData<L_TEMP_STAGE>()[0].QUESTID);

            play.FightUntilDecided();
            Assert.Equal(0, play.Battle.PlayerHP);
            play.TapThroughCutin();
            int stones = new UserModel().GetUserStone();
            play.Run("click DialogManager/BasicDialog(DoubleButton)/RightButton", "click DialogManager/BasicDialog(DoubleButton)/RightButton", "frames 300");

            Assert.Equal(stones - 1, new UserModel().GetUserStone());
            Assert.Equal(1, LocalDataController.GetData<L_TEMP_STATUS>()[0].CONTINUECOUNT);
            Assert.Equal(play.Battle.MyBattleModel.MaxPlayerHP, play.Battle.PlayerHP);
        }
    }
}
