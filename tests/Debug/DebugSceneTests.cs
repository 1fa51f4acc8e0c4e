/*
 * Takes a new player home, collects a present, then opens the debug scene and works through its
 * panels in turn with QuestPlay commands. Each check reads the screen dump, the local data tables
 * or static state. All steps share one play, so each panel starts from what the one before left
 * behind. The last step changes the connection, leaves the debug menu and starts the title again.
 */
using System.Linq;
using Xunit;

public class DebugSceneTests
{
    // Each panel of the debug scene opens from its menu, and its action runs against the server stand-in.
    [Fact]
    public void EachPanelOpensAndItsActionTakesEffect()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            // The fifth present's stones pay for the debug draw.
            play.Run("call MainSceneController.ChangeScene PresentList",
                "click Main/Scenes/PresentList/ScrollView/PresentListTable/0005_5_receiveItemObj/ReceiveButton");
            play.Start("Debug");
            // Returns to the menu root first, so the panels can be opened in any order; the screen
            // dump it returns is of the panel just opened.
            string Open(string menu) => play.Run("call DebugController.ReturnDebugMenu", "choose Debug/Menu/MenuPopupList " + menu,
                "call DebugController.ChangeDebugMenu", "screen");

            Assert.Contains("Debug/Gacha/MikuCoinValueLabel = 2205", Open("ガチャ"));
            // The count input is filled with 1 before the draw runs, so one draw is paid for.
            Assert.Contains("ガチャを引きました", play.Run("type Debug/Gacha/GachaCountInput 1", "call GachaDebug.OnExecButtonClick", "screen"));
            play.Run("click DialogManager/BasicDialog(OneButton)/CenterButton");

            Open("アバター解放");
            play.Run("choose Debug/AvatarReleaseMode/AvatarReleasePopupList メイコ", "call AvatarReleaseDebug.DoAvatarInsert");
            Assert.Contains("CommentLabel = メイコを追加しました。", play.Run("screen"));
            // The second insert of the same character gives a different comment, so the first
            // insert was kept.
            Assert.Contains("CommentLabel = メイコは既に登録されています。", play.Run("call AvatarReleaseDebug.DoAvatarInsert", "screen"));

            Open("サウンド");
            play.Run("call SoundDebug.ButtonCilck");
            Assert.Equal("BGM-OP2-1014_4416", BrireFen.Sound.SoundPlayer.Instance.GetBgmPlayName());

            Open("メモリ・FPS情報出力");
            play.Run("choose Debug/OutputInfoSetting/ShowInfoPopupList 表示", "call OutputSceneInfoDebug.IsShowChange");
            Assert.True(OutputSceneInfo._show);

            Open("ステージセレクト解放");
            play.Run("choose Debug/StageSelect/StageSelectPopupList 2-1-4", "call StageSelectDebug.Release");
            // The release leaves a single U_QUEST row, and its AREAID matches the 2 in the chosen
            // 2-1-4.
            Assert.Equal(2, LocalDataController.GetData<BrireFen.WebApi.U_QUEST>().Single().AREAID);

            // The chosen connection's fixed host is the server stand-in: the title starts on it.
            Open("接続先");
            // The 300 frames run before the title button is clicked.
            play.Run("call DbConnectionDebug.DbConnectionChange", "call DebugController.EndDebugMenu", "frames 300");
            Assert.Equal("http://d-api.example/~develop/app/1.0/api/", WebApiController._ApiUrl);
            Assert.Contains("Header/headerView/PlayerName/Name = Rin", play.Run("call TitleController.OnClickTitleButton", "frames 900", "screen"));
        }
    }
}
