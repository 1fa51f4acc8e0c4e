// Plays the game for the quest tests through the program's own start (Program.Start/Command) against the server stand-in,
// with the player's taps on battle cards given through the gesture stand-in.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

sealed class QuestPlay : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "quest-" + Guid.NewGuid().ToString("N"));
    public readonly GameServer.Server Server;

    public QuestPlay()
    {
        Server = new GameServer.Server(Dir);
        Server.Start();
        Program.Server = Server;
        // A fresh program: the server addresses it keeps across starts and the deck last chosen are forgotten, and its local data
        // files, which live in one folder for the whole process, are removed.
        WebApiController._ApiUrl = WebApiController._AssetBundleUrl = WebApiController._WebUrl = null;
        DeckSelectSceneController.LastSelectedDeckId = -1;
        Player.DataPath = Dir;
        CommonDataManager.Init();
        CommonDataManager.RemoveAllFileData();
        Start("Title");
    }

    // A start of the program on this player's data (a later call is the program started again).
    public void Start(string scene)
    {
        Program.Start(Dir, Server.Url, scene);
        Player.Run(150);
    }

    // Another device on the same server: no local data, the program started again at the title.
    public void OtherDevice()
    {
        CommonDataManager.RemoveAllFileData();
        LocalDataController.DropTableAll();
        PlayerPrefs.DeleteAll();
        Start("Title");
    }

    public string Run(params string[] commands) => string.Join("\n", commands.Select(Program.Command));

    // The tutorial from the title to its quest's first move (top half tapped: the coin, then the enemy).
    public void ToTutorialBattle() => Run("call TitleController.OnClickTitleButton", "call UserPolicyController.CheckAgreePolicyButton",
        "call UserPolicyController.OnAcceptButton", "frames 300", "call OpeningControl.onOpeningAnimationEnded", "frames 300",
        "call QuestSceneController.OnTapTopRect", "frames 600");

    // The tutorial played on to the home screen (its quest won, the name Rin entered).
    public void ToHome()
    {
        ToTutorialBattle();
        FightUntilDecided();
        TapThroughCutin();
        Run("call QuestResultSceneController.OnClickResultOkButton", "frames 600", "type TutorialSecond/Scene/UserNameEdit/NameInputLabel Rin",
            "call UserNameEditController.CheckUserName", "call UserNameEditController.OnSubmitButton",
            "click DialogManager/BasicDialog(OneButton)/CenterButton", "frames 900");
    }

    // From home to the deck choice of a quest button of the first stage (e.g. Quest2), with Kai as the helper.
    public void ToDeckChoice(int area, string quest) => Run("call FooterController.MoveToStageSelectBefore",
        "click Main/Scenes/QuestAreaSelect/QusetAreaSelectViewInstance/ScrollView/Table/Area_" + area,
        "click Main/Scenes/QuestStageSelect/ScrollView/Table/Stage1/Group1234/" + quest, "click Main/Scenes/FriendList/FriendListTable/900001#10/Button2");

    public BattleController Battle => UnityEngine.Object.FindObjectOfType<BattleController>();

    // A tap where the object is on the screen.
    public void Tap(Component target)
    {
        var p = Camera.main.WorldToScreenPoint(target.transform.position);
        Gesture.ShortTap(new Vector2(p.x, p.y));
        Player.Run(600);
    }

    // Each round a card that can attack is tapped, until the battle is decided.
    public void FightUntilDecided()
    {
        var battle = Battle;
        for (int i = 0; i < 20 && battle.MyBattleModel.TempMainProcessPhase != BattleModel.MainProcessPhase.EndCheck; i++)
        {
            var card = battle.PlayerObjList.FirstOrDefault(c => c.CanSetup());
            if (card != null) Tap(card);
            else Player.Run(300);
        }
        Player.Run(300);
    }

    // The win or lose cut-in stops for a tap (its animation event), which ends it.
    public void TapThroughCutin()
    {
        Run("call CutinController.pauseCutin");
        Gesture.ShortTap(Vector2.zero);
        Player.Run(900);
    }

    // The folder is kept: the program binds its local data folder once per process.
    public void Dispose() => Server.Stop();
}
