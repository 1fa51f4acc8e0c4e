using UnityEngine;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class DeckAndBonusTests
{
    // Before a quest the decks are paged through: an empty deck (the third) is refused with its dialog and no quest starts; the
    // second deck (one card, 160 HP) is the one the quest then plays with.
    [Fact]
    public void EmptyDeckIsRefusedAndTheChosenDeckPlaysTheQuest()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.ToDeckChoice(1, "Quest2");
            play.Run("call DeckController.OnChangeRightButtonClick", "call DeckController.OnChangeRightButtonClick", "call DeckSelectSceneController.OnClickQuestStart");
            Assert.Contains("This deck has no leader card.", play.Run("frames 300", "screen"));
            Assert.Null(Object.FindObjectOfType<QuestSceneController>());

            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "call DeckController.OnChangeLeftButtonClick",
                "call DeckSelectSceneController.OnClickQuestStart", "frames 900");
            Assert.Equal(160, play.Battle.MyBattleModel.MaxPlayerHP);
        }
    }

    // With a character bonus of 1.5 set, the quest-corrected deck totals are the same when asked for twice: the bonus is added once.
    [Fact]
    public void QuestCorrectedDeckStatusAskedTwiceAddsTheBonusOnce()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            LocalDataController.SetData(new M_SETTING("CHARACTER_CARD_BONUS", "1.5"));
            var types = (CharacterType[])System.Enum.GetValues(typeof(CharacterType));
            var model = new DeckModel();
            int baseHp = model.GetUserDeckStatus()[0].TotalHp;
            int first = model.GetUserDeckStatusWithQuestCorrection(types)[0].TotalHp;
            Assert.True(first > baseHp);
            Assert.Equal(first, model.GetUserDeckStatusWithQuestCorrection(types)[0].TotalHp);
        }
    }

    // Quest 1 won: its second enemy's card is on the result's items and in the box, and the first clear opens area 2, whose quest
    // (9 stamina, the player has 8 left) is refused until stamina is recovered for a stone.
    [Fact]
    public void WonQuestDropsACardAndOpensAreaTwoWhoseQuestWantsMoreStamina()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.ToDeckChoice(1, "Quest2");
            play.Run("call DeckSelectSceneController.OnClickQuestStart", "frames 900");
            for (int enemy = 0; enemy < 2; enemy++)
            {
                play.FightUntilDecided();
                play.TapThroughCutin();
            }
            string result = play.Run("screen");
            Assert.Contains("Items/Label = Items", result);
            Assert.Contains("A new area is open!", result);
            Assert.Contains(LocalDataController.GetData<L_CARD>(), card => card.CARDID == 104);

            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "call QuestResultSceneController.OnClickResultOkButton",
                "call QuestResultSceneController.OnClickResultOkButton", "frames 900");
            play.ToDeckChoice(2, "Quest1");
            Assert.Contains("Not enough stamina", play.Run("call DeckSelectSceneController.OnClickQuestStart", "screen"));
            play.Run("click DialogManager/BasicDialog(DoubleButton)/RightButton", "frames 900");
            Assert.Equal(2, LocalDataController.GetData<L_TEMP_STAGE>()[0].AREAID);
        }
    }

    // The first home after the tutorial shows the rookie bonus, then the login bonus, each day's reward going to the present box
    // (five presents before); started again the same day, home shows neither and the box holds no more.
    [Fact]
    public void FirstHomeShowsTheRookieAndLoginBonusOnceADay()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            Assert.Contains("RookieBonusDialog/BonusMessageLabel = Rookie bonus, day 1:", play.Run("screen"));
            Assert.Contains("LoginBonusDialog/BonusMessageLabel = Today's bonus:", play.Run("click DialogManager/RookieBonusDialog/OKButton", "screen"));
            play.Run("click DialogManager/LoginBonusDialog/OKButton");

            play.Start("Title");
            string home = play.Run("call TitleController.OnClickTitleButton", "frames 900", "screen");
            Assert.DoesNotContain("BonusDialog", home);
            Assert.Contains("Main/Scenes/MyRoom/mRoomView/01_Present/CountIcon/CountIconLabel = 7", home);
        }
    }
}
