using UnityEngine;
using Xunit;

public class ServerAnswerTests
{
    // A maintenance answer shows its dialog, then the maintenance screen with the schedule; asking again while it lasts
    // says so, and once it is over the title comes back.
    [Fact]
    public void MaintenanceShowsItsScheduleAndLeadsBackToTheTitleWhenOver()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.Run("click DialogManager/WebViewDialog/CloseButton", "server 900 2030/01/01 10:00,2030/01/01 12:00",
                "call MyRoomSceneController.OnPresentButtonClick");
            Assert.Contains("under maintenance", play.Run("screen"));

            string screen = play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "frames 300", "screen");
            Assert.Contains("Maintenance/ScheduleLabel = 2030/01/01 10:00 ～ 2030/01/01 12:00 予定", screen);
            Assert.Contains("under maintenance", play.Run("call MaintenanceController.OnClickOKButton", "screen"));

            screen = play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "server 200", "call MaintenanceController.OnClickOKButton", "screen");
            Assert.Contains("Maintenance is over", screen);
            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "frames 300");
            Assert.NotNull(Object.FindObjectOfType<TitleController>());
        }
    }

    // An authentication error leads to its screen, whose OK drops the local data: the title then starts a new player.
    [Fact]
    public void AuthenticationErrorStartsANewPlayer()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.Run("click DialogManager/WebViewDialog/CloseButton", "server 401", "call MyRoomSceneController.OnPresentButtonClick");
            Assert.NotNull(Object.FindObjectOfType<AuthenticationErrorSceneController>());

            play.Run("server 200", "call AuthenticationErrorSceneController.OnOkButton", "frames 300");
            Assert.Equal(-1, new UserModel().GetUserId());
            play.Run("call TitleController.OnClickTitleButton");
            Assert.NotNull(Object.FindObjectOfType<UserPolicyController>());
        }
    }
}
