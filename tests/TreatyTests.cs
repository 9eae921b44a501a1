/*
 * Drives the login scene's treaty dialog against a locally started server. The dialog starts
 * hidden. Accepting it hides the dialog, reveals the loading progress panel and leaves the
 * localized LoginProtocol title in place, while cancelling it asks the engine to quit.
 */
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TreatyTests
{
    [Fact]
    public void AcceptShowsProgressAndClosesTermsCancelQuits()
    {
        using (Server server = new Server("{}", new ServerLog()))
        {
            server.Start(ServerSettings.Load().port);
            TestScene.Load(Scenes.Login);
            GameObject treaty = JapanLoginUI.Instance._treatyObj;
            Assert.False(treaty.activeSelf);

            treaty.SetActive(true);
            // The panel is hidden first so that the later check proves the accept tap is what
            // turned it on.
            LoginLoadingUI.Instance._progressPanel.SetActive(false);
            Launcher.Run("tap TreatyUI.OnAcceptBtnClick");
            Assert.True(LoginLoadingUI.Instance._progressPanel.activeSelf);
            Assert.False(treaty.activeSelf);
            Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("LoginProtocol"), treaty.GetComponent<TreatyUI>().LabelTreatyTitle.text);

            treaty.SetActive(true);
            Launcher.Run("tap TreatyUI.OnCancelBtnClick");
            Assert.True(Engine.QuitRequested);
            ClientSocket.Instance.Shutdown();
        }
    }
}
