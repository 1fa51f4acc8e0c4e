using System.Linq;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class GachaAndShopTests
{
    const string Banner = "click Main/Scenes/GachaTypeSelection/gachaTypeSelectionViewInstance/Table/1/";
    const string Dialog = "click DialogManager/GachaDialog/Dialog_L_withAlternativeButtons/2twoButtonTable/";
    const string Results = "Main/Scenes/GachaTypeSelection/gachaTypeSelectionViewInstance/GachaResultBackGroundCluster/";

    // With the stones of the fifth present, one draw (200) adds a card and a draw of 10 + 1 (2000) adds eleven; the five stones
    // left are too few for another, which offers to buy stones.
    [Fact]
    public void DrawsAddTheirCardsForTheirPriceAndTooFewStonesAskToBuy()
    {
        using (var play = CostumeTests.AtHome("call MainSceneController.ChangeScene PresentList",
            "click Main/Scenes/PresentList/ScrollView/PresentListTable/0005_5_receiveItemObj/ReceiveButton", "call FooterController.MoveToShop",
            Banner + "01TimeRareGachaButton", Dialog + "RareGachaSingle", "frames 300"))
        {
            Assert.Equal((10, 2005), (LocalDataController.GetData<L_CARD>().Count, new UserModel().GetUserStone()));

            play.Run("click " + Results + "OkButton", Banner + "10TimeRareGachaButton", Dialog + "RareGachaElevenTimes", "frames 600");
            Assert.Equal(11, play.Run("screen").Split('\n').Count(l => l.StartsWith("[click] " + Results + "GachaResultBackGround/CardThumbnail")));
            Assert.Equal((21, 5), (LocalDataController.GetData<L_CARD>().Count, new UserModel().GetUserStone()));

            play.Run("click " + Results + "OkButton", Banner + "01TimeRareGachaButton");
            Assert.Contains("[click] DialogManager/GachaDialog/Dialog_L_withAlternativeButtons/2twoButtonTable/wannaBuySomeStones", play.Run("screen"));
        }
    }

    // The shop lists the three products; a purchase is not paid, so it ends cancelled and the stones stay; the history shows them.
    [Fact]
    public void ShopPurchaseEndsUnpaidAndHistoryShowsTheStones()
    {
        using (var play = CostumeTests.AtHome("call FooterController.MoveToShop", "call GachaTypeSelectionButtonController.OnGateToStoneShopButtonClick",
            "click DialogManager/BasicDialog(DoubleButton)/RightButton"))
        {
            string shop = play.Run("screen");
            Assert.Contains("Main/Scenes/StoneShop/ProductListGrid/itemWindowInstns2/itemNameLabel = 1300 stones", shop);

            play.Run("click Main/Scenes/StoneShop/ProductListGrid/itemWindowInstns1/PurchaseButton");
            Assert.Contains("DialogManager/BasicDialog(OneButton)/MessageLabel_Half = The purchase was cancelled.", play.Run("screen"));
            Assert.Equal(5, new UserModel().GetUserStone());

            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton", "call MainSceneController.ChangeScene EtcMenu",
                "click Main/Scenes/ShareMenu/shareMenuView/MenuButton007");
            string history = play.Run("screen");
            Assert.Contains("Main/Scenes/PurchaseHistory/LabelPurchasedStoneQuantity = Bought stones: 0", history);
            Assert.Contains("Main/Scenes/PurchaseHistory/LabelFreeStoneQuantity = Free stones: 5", history);
        }
    }
}
