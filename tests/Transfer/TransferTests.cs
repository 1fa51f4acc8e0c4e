using Xunit;

public class TransferTests
{
    // A player issues a transfer id and password; on another device (the same server, no local data) a wrong password
    // is refused and the right one brings the player there.
    [Fact]
    public void TransferIdBringsThePlayerToAnotherDevice()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnAnotherMenuButtonClick",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton003", "call TransferMenuSceneController.OnIDButton",
                "type Main/Scenes/TransferCreateID/TransferPassword abc123", "call TransferCreateIDSceneController.OnClickPublishButton");
            // The transfer id is the player's shown id (the first player on this server).
            Assert.Contains("TextTransferCodeLabel = 000,000,001", play.Run("screen"));

            play.OtherDevice();
            play.Run("call TitleController.OnClickTransferButton", "frames 300", "type TransferMain/Transfer/CodeText 000000001",
                "type TransferMain/Transfer/PasswordText abc124", "call TransferSceneController.OnClickSendButton");
            Assert.Contains("BasicDialog(OneButton)/MessageLabel_Half", play.Run("screen"));
            Assert.Equal("Transfer", TransferMainSceneController.Instance.CurrentSceneName);

            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "type TransferMain/Transfer/PasswordText abc123",
                "call TransferSceneController.OnClickSendButton", "call TransferConfirmSceneController.OnClickStartButton", "frames 900",
                "click DialogManager/BasicDialog(OneButton)/CenterButton", "frames 300", "call TitleController.OnClickTitleButton", "frames 900");
            Assert.Contains("Header/headerView/PlayerName/Name = Rin", play.Run("screen"));
        }
    }

    // A nine-character code with a letter in it is refused with the same dialog as a wrong id.
    [Fact]
    public void TransferCodeWithALetterIsRefused()
    {
        using (var play = new QuestPlay())
        {
            play.Run("call TitleController.OnClickTransferButton", "frames 300", "type TransferMain/Transfer/CodeText 00000000a",
                "type TransferMain/Transfer/PasswordText abc123", "call TransferSceneController.OnClickSendButton");
            Assert.Contains("BasicDialog(OneButton)/MessageLabel_Half", play.Run("screen"));
        }
    }
}
