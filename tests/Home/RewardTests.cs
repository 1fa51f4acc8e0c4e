using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class RewardTests
{
    const string Presents = "Main/Scenes/PresentList/ScrollView/PresentListTable/";

    // A new player's present box holds stones, gold, a card and a costume besides the day's bonuses: two are received one by one,
    // then the rest at once; the stones and gold show in the header, the card and the costume are the player's.
    [Fact]
    public void PresentsAreReceivedOneByOneAndAllAtOnce()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnPresentButtonClick",
                "click " + Presents + "0001_1_receiveItemObj/ReceiveButton", "click DialogManager/BasicDialog(OneButton)/CenterButton",
                "click " + Presents + "0003_3_receiveItemObj/ReceiveButton", "click DialogManager/BasicDialog(OneButton)/CenterButton");
            string two = play.Run("screen");
            Assert.Contains("PresentCountLabel = Presents   5/100", two);
            Assert.Contains("Header/headerView/MikuCoin/Value = 10", two);
            Assert.Contains(LocalDataController.GetData<L_CARD>(), card => card.CARDID == 104);

            string all = play.Run("click CommonRoot/GeneralUIRoot/NavigationBar/OptionButton", "screen");
            Assert.Contains("MessageLabel_Half = Presents received.", all);
            Assert.Contains("PresentCountLabel = Presents   0/100", all);
            Assert.Contains("Header/headerView/MikuCoin/Value = 2212", all);
            Assert.Contains("Header/headerView/Coin/Value = 2530", all);
            Assert.Contains(LocalDataController.GetData<L_USER_AVATAR_ITEM>(), item => item.AVATARITEMID == 3);
        }
    }

    // A cleared mission's reward (a stone) is received once; a second claim is refused and gives nothing.
    [Fact]
    public void MissionRewardIsReceivedOnce()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            string first = play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnMissionButtonClick",
                "click Main/Scenes/MissionList/ScrollView/MissionListTable/0001_receiveItemObj/ReceiveButton", "screen");
            Assert.Contains("MessageLabel_Half = Reward received.", first);
            Assert.Contains("Header/headerView/MikuCoin/Value = 6", first);

            string second = play.Run("click Main/Scenes/MissionList/ScrollView/MissionListTable/0001_receiveItemObj/ReceiveButton", "screen");
            Assert.Contains("MessageLabel_Half = The reward could not be received.", second);
            Assert.Contains("Header/headerView/MikuCoin/Value = 6", second);
        }
    }

    // The server's serial code gives its reward to the present box once; used again, or a wrong code, it is refused.
    [Fact]
    public void SerialCodeGivesItsRewardOnce()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            string given = play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnAnotherMenuButtonClick",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton005", "type Main/Scenes/Special/SerialCodeInput SPRING2015",
                "call SpecialSceneController.OnSubmitButton", "screen");
            Assert.Contains("ItemListTable/0000_ItemObj/ItemCountLabel = 3", given);
            Assert.Contains("MessageLabel = Serial code present", play.Run("click DialogManager/RewardDialog_L/rewardDialogViewInstance/OKButton", "screen"));

            play.Run("call MainSceneController.ChangeScene Special", "type Main/Scenes/Special/SerialCodeInput SPRING2015", "call SpecialSceneController.OnSubmitButton");
            Assert.Contains("MessageLabel_Half = This serial code can't be used.", play.Run("screen"));
            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "type Main/Scenes/Special/SerialCodeInput SPRING2016",
                "call SpecialSceneController.OnSubmitButton");
            Assert.Contains("MessageLabel_Half = This serial code can't be used.", play.Run("screen"));
        }
    }

    // A new player (another device) enters the first player's invite code and is given the invitation's present, once.
    [Fact]
    public void InviteCodeOfAnotherPlayerIsAcceptedOnce()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            string code = LocalDataController.GetData<U_STATUS>()[0].INVITECODE;
            play.OtherDevice();
            play.ToHome();
            string given = play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnAnotherMenuButtonClick",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton005", "call SpecialSceneController.OnClickToInvitePage",
                "type Main/Scenes/Invite/InviteCodeInput " + code, "call InviteSceneController.OnSubmitButton", "screen");
            Assert.Contains("ItemListTable/0000_ItemObj/ItemCountLabel = 5", given);
            Assert.Contains("MessageLabel = Invitation present", play.Run("click DialogManager/RewardDialog_L/rewardDialogViewInstance/OKButton", "screen"));

            play.Run("call MainSceneController.ChangeScene Invite", "type Main/Scenes/Invite/InviteCodeInput " + code, "call InviteSceneController.OnSubmitButton");
            Assert.Contains("MessageLabel_Half = This invite code can't be used.", play.Run("screen"));
        }
    }

    // How to play lists the server's M_INFORMATION rows in their order; the other menu's Help opens its page in the browser.
    [Fact]
    public void WalkThroughListsItsRows()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            string rows = play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnAnotherMenuButtonClick",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton006", "screen");
            Assert.Matches("InfoListTable/0000_1_InformationBannerObj\\n.*InfoListTable/0001_2_InformationBannerObj\\n.*InfoListTable/0002_3_", rows);
            Assert.Matches("opened URL http://127\\.0\\.0\\.1:\\d+/help/index\\.php", play.Run("call MainSceneController.ChangeScene EtcMenu", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton004"));
        }
    }
}
