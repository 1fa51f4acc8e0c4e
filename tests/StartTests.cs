using Xunit;

public class StartTests
{
    // A new player goes from the title through the tutorial (its quest, then the name entry, where an empty name is
    // refused) to the home screen, which shows the name; the next start goes from the title straight to home.
    [Fact]
    public void NewPlayerReachesHomeThroughTheTutorialAndComesBackStraightThere()
    {
        using (var play = new QuestPlay())
        {
            play.ToTutorialBattle();
            play.FightUntilDecided();
            play.TapThroughCutin();
            play.Run("call QuestResultSceneController.OnClickResultOkButton", "frames 600");

            const string field = "TutorialSecond/Scene/UserNameEdit/NameInputLabel";
            play.Run("type " + field + " ", "call UserNameEditController.CheckUserName", "call UserNameEditController.OnSubmitButton");
            Assert.DoesNotContain("ユーザー名を登録しました", play.Run("screen"));
            Assert.Equal("", new UserModel().GetLocalUserStatus().USERNAME ?? "");

            play.Run("type " + field + " Rin", "call UserNameEditController.CheckUserName", "call UserNameEditController.OnSubmitButton");
            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "frames 900");
            string home = play.Run("screen");
            Assert.Contains("Main/Scenes/Load/loadViewInstance/ProgressLabel = 100", home);
            Assert.Contains("Header/headerView/PlayerName/Name = Rin", home);

            play.Start("Title");
            home = play.Run("call TitleController.OnClickTitleButton", "frames 900", "screen");
            Assert.Null(UnityEngine.Object.FindObjectOfType<TutorialSceneController>());
            Assert.Contains("Header/headerView/PlayerName/Name = Rin", home);
        }
    }
}
