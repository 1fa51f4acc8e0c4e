using System.Linq;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

// The card menu's jobs from a new player's home. Its card list is sorted by level, then card, newest first: cards 9 and 8 (card 103),
// 3 (103, in both decks), 7 and 6 (102), 2 (102, deck 1), 5 and 4 (101), 1 (101, deck 1's leader).
public class CardJobTests
{
    const string List = "Main/Scenes/CardList/CardTable/CardSprite(Clone)", OneButton = "click DialogManager/BasicDialog(OneButton)/CenterButton";

    // A menu opened by its footer button (3_Card, 4_Costume), then its job.
    static QuestPlay FromMenu(string footerButton, int button)
    {
        var play = new QuestPlay();
        play.ToHome();
        play.Run("click DialogManager/WebViewDialog/CloseButton", "click CommonRoot/GeneralUIRoot/Footer/footerViewInstance/" + footerButton + "/Button",
            "click Main/Scenes/ShareMenu/shareMenuView/MenuButton00" + button);
        return play;
    }

    static int Gold => LocalDataController.GetData<U_STATUS>()[0].GOLD;

    static int[] CardIds => LocalDataController.GetData<L_CARD>().Select(c => c.ID).OrderBy(id => id).ToArray();

    // Card 3 (level 1, its strengthen costs 400 gold a card) is refused without material and with three (1200 gold, the player has
    // 1030); with cards 7 and 6 it reaches level 2 on their 120 EXP, and they and 800 gold go.
    [Fact]
    public void StrengthenTakesMaterialsAndGoldAndRaisesTheLevel()
    {
        using (var play = FromMenu("3_Card", 1))
        {
            const string material = "click Main/Scenes/ConfirmCardStrengthen/ConfirmCardStrengthenViewInstance/Cards/CardSprite1",
                ok = "call CardListFooterController.OnCardSelectOkButtonClick", strengthen = "call ConfirmCardStrengthenSceneController.OnCardStrengthenFooterOkButtonClick";
            Assert.Contains("No card is selected.", play.Run("click " + List + "[3]", strengthen, "screen"));
            Assert.Contains("Not enough gold.", play.Run(OneButton, material, "click " + List, "click " + List + "[3]", "click " + List + "[4]", ok, strengthen, "screen"));
            // The confirm screen's footer shows the price of cards 7 and 6, once.
            string confirm = play.Run(OneButton, material, "click " + List, ok, "screen");
            Assert.Equal(new[] { "800" }, confirm.Split('\n').Where(line => line.Contains("/Expense/Value = ")).Select(line => line.Split(" = ")[1].Trim()));
            string result = play.Run(strengthen, "click DialogManager/BasicDialog(DoubleButton)/RightButton", "frames 300", "screen");
            Assert.Contains("CardDataFrame_Level/AfterValue = 2", result);
            Assert.Contains("ExpOnExpBar/ExpValue = 120/200", result);
            Assert.Equal(230, Gold);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 8, 9 }, CardIds);
        }
    }

    // Card 1 takes its copy, card 5: one limit break of four, its level cap 20 -> 30, 100 gold.
    [Fact]
    public void LimitBreakTakesACopyAndRaisesTheLevelCap()
    {
        using (var play = FromMenu("3_Card", 2))
        {
            string result = play.Run("click " + List + "[9]", "click Main/Scenes/ConfirmCardLimitBreak/ConfirmCardLimitBreakViewInstance/Cards/CardSprite1",
                "click " + List, "call CardListFooterController.OnCardSelectOkButtonClick", "call ConfirmCardLimitBreakSceneController.OnCardLimitBreakFooterOkButtonClick",
                "click DialogManager/BasicDialog(DoubleButton)/RightButton", "frames 300", "screen");
            Assert.Contains("LimitBreakValueLabels/LimitBreakValue = 1", result);
            Assert.Contains("LevelValueLabels/MaxLevelValue = 30", result);
            Assert.Equal(930, Gold);
            Assert.DoesNotContain(5, CardIds);
        }
    }

    // An empty choice is refused; cards 9 and 7 sell for 300 gold, shown in the header, and leave the list, which counts the seven left.
    [Fact]
    public void SellingTwoCardsAddsTheirPriceAndTakesThemFromTheList()
    {
        using (var play = FromMenu("3_Card", 3))
        {
            const string sell = "call CardListFooterController.OnCardSellButtonClick";
            Assert.Contains("No card is selected.", play.Run(sell, "screen"));
            play.Run(OneButton, "click " + List, "click " + List + "[4]", sell);
            Assert.Contains("Sold for 300 gold.", play.Run("call CardSellDialogController.SellCard", "screen"));
            string list = play.Run(OneButton, "screen");
            Assert.Contains("Header/headerView/Coin/Value = 1330", list);
            Assert.Contains("StockCardNumLabelsObject/Label = Cards   7/100", list);
            Assert.DoesNotContain("NoCardDialog", list);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 8 }, CardIds);
        }
    }

    // A stone a box expansion: the costume box and then the card box grow by 5 until the player's five stones are spent, then refused.
    [Fact]
    public void BoxesAreExpandedForStonesUntilTheStonesRunOut()
    {
        using (var play = FromMenu("4_Costume", 7))
        {
            Assert.Contains("Your costume box now holds 105 costumes.", play.Run("call CostumeBoxExpandSceneController.OKButtonPressed", "screen"));
            play.Run(OneButton, "call FooterController.MoveToCardMenu", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton006");
            for (int i = 0; i < 4; i++) play.Run("call CardBoxExpandSceneController.OKButtonPressed", OneButton);
            Assert.Equal(120, LocalDataController.GetData<U_STATUS>()[0].CARDMAX);
            string refused = play.Run("call CardBoxExpandSceneController.OKButtonPressed", "screen");
            Assert.Contains("The card box could not be expanded.", refused);
            Assert.Contains("Header/headerView/MikuCoin/Value = 0", refused);
        }
    }

    // Deck 1's second card (card 2) is changed for card 9, then card 7 is added by the multi-select (deck 1's cards come chosen), then
    // the deck is auto-set; each changes deck 1's totals, which home shows.
    [Fact]
    public void DeckCardsAreChangedMultiSelectedAndAutoSet()
    {
        using (var play = FromMenu("3_Card", 0))
        {
            Assert.Contains("DeckAtt/ValueAttTotal = 140(+0)", play.Run("click Main/Scenes/EditDeck/DeckViewInstance/DeckView/DeckScrollView/Deck1/Card2", "click " + List, "screen"));
            Assert.Contains("ValueCostTotal = 24/50", play.Run("call EditDeckSceneController.OnMultiSelectButtonClick", "click " + List + "[4]",
                "call CardListFooterController.OnDeckMultiSelectOkButtonClick", "screen"));
            Assert.Contains("ValueCostTotal = 46/50", play.Run("click CommonRoot/GeneralUIRoot/NavigationBar/OptionButton", "screen"));
            Assert.Contains("DeckStatusContainer/DeckTotal/Value = 1760", play.Run("call FooterController.MoveToHome", "screen"));
        }
    }
}
