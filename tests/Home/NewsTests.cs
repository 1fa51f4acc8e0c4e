using UnityEngine;
using Xunit;

public class NewsTests
{
    // Home's news button opens the news web view, whose close button closes it; the server's banner opens Announce.
    [Fact]
    public void NewsViewClosesAndTheBannerOpensAnnounce()
    {
        using (var play = new QuestPlay())
        {
            play.ToHome();
            play.Run("click DialogManager/WebViewDialog/CloseButton", "call MyRoomSceneController.OnNewsButtonClick");
            Assert.Contains("[click] DialogManager/WebViewDialog/CloseButton", play.Run("screen"));
            play.Run("click DialogManager/WebViewDialog/CloseButton");
            Assert.DoesNotContain("WebViewDialog", play.Run("screen"));

            play.Run("click Main/Scenes/MyRoom/Banners/EventBanner_0000");
            Assert.Equal("Announce", MainSceneController.Instance.CurrentSceneName);
        }
    }
}
