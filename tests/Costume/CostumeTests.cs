using System.Linq;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class CostumeTests
{
    // A new player at home (the news closed), then the commands given.
    internal static QuestPlay AtHome(params string[] then)
    {
        var play = new QuestPlay();
        play.ToHome();
        play.Run("click DialogManager/WebViewDialog/CloseButton");
        play.Run(then);
        return play;
    }

    // Home, then the costume menu's Nth button.
    static QuestPlay AtCostumeMenu(int button, params string[] then) =>
        AtHome(new[] { "call FooterController.MoveToCostumeMenu", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton00" + button }.Concat(then).ToArray());

    // The spare stage dress is put on (the cost shows it), then the second character is chosen; the server's avatars then hold both.
    [Fact]
    public void CostumeAndCharacterChangesAreKept()
    {
        using (var play = AtCostumeMenu(0, "click Main/Scenes/CostumeChange/ItemList/ChangeItem01", "click Main/Scenes/CostumeChange/Button",
            "click DialogManager/BasicDialog(OneButton)/CenterButton"))
        {
            Assert.Contains("Main/Scenes/CostumeChange/Cost/Label = Cost 5/50", play.Run("screen"));
            play.Run("call FooterController.MoveToCostumeMenu", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton001",
                "call CostumeCharacterChangeSceneController.OnButton02RinIconClick", "call CostumeCharacterChangeSceneController.OnCommitAvatarButtonClick");
            var avatars = LocalDataController.GetData<L_USER_AVATAR>();
            Assert.Equal((3, 0), avatars.Where(a => a.CHARACTERID == 1).Select(a => (a.CLOTHEID, a.ISACTIVE)).Single());
            Assert.Equal(1, avatars.Single(a => a.CHARACTERID == 2).ISACTIVE);
        }
    }

    // The stage dress chosen but not yet put on (cost 5 for the uniform's 3) keeps its cost when the list is sorted again.
    [Fact]
    public void ChosenCostumeKeepsItsCostWhenTheListIsSorted()
    {
        using (var play = AtCostumeMenu(0, "click Main/Scenes/CostumeChange/ItemList/ChangeItem01",
            "click CommonRoot/GeneralUIRoot/NavigationBar/OptionButton", "call CostumeBoxSortMenuController.SetRank",
            "call CostumeBoxSortMenuController.SetOKButton"))
        {
            Assert.Contains("Main/Scenes/CostumeChange/Cost/Label = Cost 5/50", play.Run("screen"));
        }
    }

    // The stage dress goes up a rank for 100 gold and 2 of the 3 scissors; the next rank needs 2 more, so it can't be asked.
    [Fact]
    public void CostumeIsEnhancedWithMaterialsUntilTooFewAreLeft()
    {
        using (var play = AtCostumeMenu(2, "click Main/Scenes/CostumeEnhance/ItemListTable02/ItemIcon003", "call CostumeEnhanceDetailSceneController.OnRankUpButton",
            "click DialogManager/BasicDialog(OneButton)/CenterButton"))
        {
            string screen = play.Run("screen");
            Assert.Contains("CostumeEnhanceDetail/costumeEnhanceDetailView/Label02CurrentRank = 2", screen);
            Assert.Contains("CostumeEnhanceDetail/Table/MaterialWindow001/Label03MaterialYouOwned = 1", screen);
            Assert.Contains("Header/headerView/Coin/Value = 930", screen);
            Assert.DoesNotContain("[click] CostumeEnhanceDetail/costumeEnhanceDetailView/ButtonExecRankUp", screen);
        }
    }

    // Back on the list after a rank-up, a sort by rank still shows its order on the option button.
    [Fact]
    public void ListSortedAfterARankUpShowsItsOrderOnTheOptionButton()
    {
        using (var play = AtCostumeMenu(2, "click Main/Scenes/CostumeEnhance/ItemListTable02/ItemIcon003", "call CostumeEnhanceDetailSceneController.OnRankUpButton",
            "click DialogManager/BasicDialog(OneButton)/CenterButton", "click CommonRoot/GeneralUIRoot/NavigationBar/BackButton",
            "click CommonRoot/GeneralUIRoot/NavigationBar/OptionButton", "call CostumeBoxSortMenuController.SetRank", "call CostumeBoxSortMenuController.SetOKButton"))
        {
            Assert.Contains("CommonRoot/GeneralUIRoot/NavigationBar/OptionButton = Sort\nRank", play.Run("screen"));
        }
    }

    // With nothing chosen the recycle is refused; the chosen spare dress goes for two scissors.
    [Fact]
    public void ChosenCostumeIsRecycledAndNoneChosenIsRefused()
    {
        const string recycle = "Main/Scenes/CostumeRecycle/costumeRecycleView/RecycleCountDisplay/ButtonExecRecycle";
        using (var play = AtCostumeMenu(4))
        {
            Assert.StartsWith("! not clickable", play.Run("click " + recycle));
            play.Run("click Main/Scenes/CostumeRecycle/ItemListTable02/ItemIcon003", "click " + recycle,
                "click Main/Scenes/CostumeRecycle/RecycleConfirmDialogCluster/Button02OK");
            Assert.Contains("RecycleInsentiveCluster001/Label3Amount = 2 pcs", play.Run("screen"));
            play.Run("click Main/Scenes/CostumeRecycle/RecycleResultDialogCluster/ButtonOK");
            Assert.Contains("Main/Scenes/CostumeRecycle/costumeRecycleView/Costume_Number_Background/Label = Costumes 4/100", play.Run("screen"));
            Assert.Equal(5, LocalDataController.GetData<L_USER_AVATAR_MATERIAL>().Single(m => m.MATERIALID == 4).MATERIALCNT);
        }
    }

    // The book counts the five costumes owned of six and opens an owned one; the box lists the five, the material box the owned materials.
    [Fact]
    public void BookBoxAndMaterialBoxShowWhatIsOwned()
    {
        using (var play = AtCostumeMenu(3, "click Main/Scenes/CostumeBook/ItemListTable02/ItemIcon003"))
        {
            string book = play.Run("screen");
            Assert.Contains("Main/Scenes/CostumeBook/costumeBookView/Costume_Number_Background/Label = Collected 5/6", book);
            Assert.Contains("CommonRoot/GeneralUIRoot/NavigationBar/Label = Stage dress", book);
            Assert.DoesNotContain("[click] Main/Scenes/CostumeBook/ItemListTable02/ItemIcon006", book);

            play.Run("call FooterController.MoveToCostumeMenu", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton005");
            Assert.Contains("Main/Scenes/CostumeBox/costumeBoxView/Costume_Number_Background/Label = Costumes 5/100", play.Run("screen"));

            const string materials = "Main/Scenes/CostumeMaterialBox/costumeMaterialBoxViewInstance/MaterialThumnailTable/";
            play.Run("call FooterController.MoveToCostumeMenu", "click Main/Scenes/ShareMenu/shareMenuView/MenuButton006",
                "click " + materials + "MaterialButton10Scissors");
            string box = play.Run("screen");
            Assert.Contains(materials + "MaterialButton10Scissors/MaterialQuantityLabel = 3", box);
            Assert.DoesNotContain("[click] " + materials + "MaterialButton20Scissors", box);
            Assert.Contains("ScrollView/MaterialDetailWindow/MaterialNameLabel = Silver scissors", box);
        }
    }
}
