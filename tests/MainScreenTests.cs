using Xunit;

public class MainScreenTests
{
    // After the tutorial, home shows its texts and no "game data updated" dialog: the client holds the tables the server lists.
    [Fact]
    public void HomeOpensWithItsTextsAndNoDataUpdateDialog()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            string home = play.Run("screen");
            Assert.Contains("MyRoom/mRoomView/NowPlaying = ♪ Default", home);
            Assert.DoesNotContain("BasicDialog(OneButton)", home);
        }
    }

    // A share menu button opens friend search, whose search reads the typed ID; a received present shows in the header at once.
    [Fact]
    public void FriendSearchReadsTheTypedIdAndTheHeaderShowsAReceivedPresent()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            string ownId = new UserModel().ConvertDispUserID(new UserModel().GetUserId());
            play.Run("click DialogManager/WebViewDialog/CloseButton", "call FooterController.MoveToFriend",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton003", "type Main/Scenes/FriendSearch/SearchInput/Label " + ownId,
                "call FriendSearchSceneController.OnSearch");
            Assert.Contains("MessageLabel_Half = That is your own ID.", play.Run("screen"));

            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "call MainSceneController.ChangeScene PresentList",
                "click Main/Scenes/PresentList/ScrollView/PresentListTable/0001_1_receiveItemObj/ReceiveButton");
            Assert.Contains("Header/headerView/MikuCoin/Value = 10", play.Run("screen"));
        }
    }
}
