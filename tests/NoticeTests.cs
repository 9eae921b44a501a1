/*
 * Logs in with LoginTests' replies, then pushes in-game notices from the server. It follows how
 * their titles roll across the subtitle bar and how they replace the GM announcement list.
 */
using System.IO;
using System.Threading;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NoticeTests
{
    [Fact]
    public void APushedNoticeRollsItsMessagesInTurnReplacesTheGmListAndOnePushedWhileTitlesWaitIsDropped()
    {
        using (Server server = new Server(LoginTests.Replies, new ServerLog()))
        {
            server.Start(ServerSettings.Load().port);
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
            InGameNoticeUI notice = (InGameNoticeUI)Launcher.FindComponent("InGameNoticeUI");
            // An earlier GM entry is added so the check below proves the push replaced the list
            // instead of appending to it.
            AnnouncementUI.Instance.AddGmAnnouncement("Old notice");

            server.Push("InGameNotice", "{\"msgNotice\":[{\"msg\":\"[Event] Double gold\"},{\"msg\":\"Server restarts at 3\"}]}");
            Assert.True(TestScene.RunUntil(() => notice._rollLabels.text == "[Event] Double gold"));
            Assert.True(notice._rollSubtitles.activeSelf);
            // Titles are colored in turn: the first one white, the second green.
            Assert.Equal(Color.white, notice._rollLabels.color);
            Assert.Equal(new[] { "[Event] Double gold", "Server restarts at 3" }, AnnouncementUI.Instance.GMAnnouncement);

            // A second later the second title still waits: this notice is dropped.
            Engine.RunFrames(60);
            server.Push("InGameNotice", "{\"msgNotice\":[{\"msg\":\"Dropped\"}]}");
            // The sleep gives the push time to arrive and the two frames let the client handle it.
            // The list is unchanged because the second title is still waiting.
            Thread.Sleep(200);
            Engine.RunFrames(2);
            Assert.Equal(new[] { "[Event] Double gold", "Server restarts at 3" }, AnnouncementUI.Instance.GMAnnouncement);

            Assert.True(TestScene.RunUntil(() => notice._rollLabels.text == "Server restarts at 3"));
            Assert.Equal(Color.green, notice._rollLabels.color);
            Assert.True(TestScene.RunUntil(() => !notice._rollSubtitles.activeSelf));
            Assert.Equal(0, RollSubtitlesManager.Instance.QueueCount);
            ClientSocket.Instance.Shutdown();
        }
    }
}
