/*
 * Drives the game through scripted UI commands on three devices that share one server, to check
 * friend requests end to end. Player 1 publishes a transfer password, players 2 and 3 send
 * requests, and player 1 returns by transfer to answer them. The outcome is checked on screen and
 * in the server's stored JSON, and then the accepted friend is made a favourite.
 */
using System.IO;
using LitJson;
using Xunit;

public class FriendTests
{
    // Players 2 and 3 (each on another device of one server) find player 1 by the shown id and apply; player 1, taken back to a
    // device by transfer, sees both requests, accepts one and refuses the other (both sides change), then marks the friend a favourite.
    [Fact]
    public void RequestsFromOtherPlayersAreAcceptedAndRefused()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            // Publishing a transfer password here is what lets player 1 be reclaimed later on a
            // fresh device, with the same id and abc123.
            play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnAnotherMenuButtonClick",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton003", "call TransferMenuSceneController.OnIDButton",
                "type Main/Scenes/TransferCreateID/TransferPassword abc123", "call TransferCreateIDSceneController.OnClickPublishButton");
            for (int player = 2; player <= 3; player++)
            {
                play.OtherDevice();
                play.ToHome();
                // Each new player searches for 000000001, player 1's id, and then confirms the
                // request dialog.
                play.Run("click DialogManager/WebViewDialog/CloseButton", "call FooterController.MoveToFriend",
                    "click Main/Scenes/ShareMenu/shareMenuView/MenuButton003", "type Main/Scenes/FriendSearch/SearchInput/Label 000000001",
                    "call FriendSearchSceneController.OnSearch", "call FriendInfoSceneController.RequestFriend",
                    "click DialogManager/BasicDialog(DoubleButton)/RightButton");
                Assert.Contains("MessageLabel_Half = Friend request sent.", play.Run("screen"));
            }

            play.OtherDevice();
            // Reclaims player 1 with the id and password published earlier. The frame waits let
            // the transfer and title loading finish before the next commands run.
            play.Run("call TitleController.OnClickTransferButton", "frames 300", "type TransferMain/Transfer/CodeText 000000001",
                "type TransferMain/Transfer/PasswordText abc123", "call TransferSceneController.OnClickSendButton",
                "call TransferConfirmSceneController.OnClickStartButton", "frames 900", "click DialogManager/BasicDialog(OneButton)/CenterButton",
                "frames 300", "call TitleController.OnClickTitleButton", "frames 900", "click DialogManager/WebViewDialog/CloseButton",
                "call FooterController.MoveToFriend", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton002");
            string received = play.Run("screen");
            Assert.Contains("FriendListTable/2#7/Button1/Label = Accept", received);
            Assert.Contains("FriendListTable/3#7/Button2/Label = Refuse", received);

            // Accepts player 2's row and refuses player 3's row, confirming each choice and then
            // dismissing its result dialog.
            play.Run("click Main/Scenes/FriendList/FriendListTable/2#7/Button1", "click DialogManager/BasicDialog(DoubleButton)/RightButton",
                "click DialogManager/BasicDialog(OneButton)/CenterButton", "click Main/Scenes/FriendList/FriendListTable/3#7/Button2",
                "click DialogManager/BasicDialog(DoubleButton)/RightButton", "click DialogManager/BasicDialog(OneButton)/CenterButton");
            // Once both requests are answered, no row with the #7 suffix may remain.
            Assert.DoesNotContain("#7", play.Run("screen"));
            // Reads the server store from the play directory, where users are keyed by their id as
            // a string. The first L_FRIEND entries of the two requesters must end with different
            // states after one is accepted and the other refused.
            var users = JsonMapper.ToObject(File.ReadAllText(Path.Combine(play.Dir, "game-server-store.json")))["USERS"];
            Assert.Equal(1, (int)users["2"]["L_FRIEND"][0]["STATE_ID"]);
            Assert.Equal(6, (int)users["3"]["L_FRIEND"][0]["STATE_ID"]);

            play.Run("call FriendListSceneController.OnBackButtonClick", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton000",
                "click Main/Scenes/FriendList/FriendListTable/2#1/CardSprite", "click CommonRoot/GeneralUIRoot/NavigationBar/OptionButton");
            string info = play.Run("screen");
            Assert.Contains("FriendInfo/friendInfoView/FriendNameBox/Label = Rin", info);
            Assert.Contains("FriendInfo/friendInfoView/HpBox/Value = 120", info);
            Assert.Contains("NavigationBar/OptionButton = Remove from favourites", info);
        }
    }
}
