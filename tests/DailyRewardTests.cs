using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class DailyRewardTests
{
    /// <summary>Logs in with the login reply's daily reward, and opens the calendar as the lobby does after login.</summary>
    static Server OpenCalendar(int loginCount)
    {
        Server server = new Server(LoginTests.Replies.Replace(@"""Login"": [{""nickname"": ""Alice""}]",
            @"""Login"": [{""nickname"": ""Alice"", ""reward"": true, ""dailyReward"": {""month"": 12, ""login_count"": " + loginCount + "}}]"), new StringWriter());
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
        DailyRewardUI.Instance.Show();
        Engine.RunFrames(2);
        return server;
    }

    [Fact]
    public void TheLoginCalendarStampsTodayShowsItsRewardAndReopensStamped()
    {
        using (OpenCalendar(5))
        {
            DailyRewardUI daily = DailyRewardUI.Instance;
            Transform days = daily._dailyPosition.transform;
            DailyRewardUISlot day4 = days.GetChild(3).GetComponent<DailyRewardUISlot>();
            DailyRewardUISlot day5 = days.GetChild(4).GetComponent<DailyRewardUISlot>();
            Assert.Equal(28, days.childCount);
            Assert.Equal("Month 12 login rewards", daily._titleLabel.text);
            Assert.Equal("Stamp a day for each login this month.", daily._explainLabel.text);
            Assert.True(day4._rewardDoneSprite.gameObject.activeSelf);
            Assert.False(day5._rewardDoneSprite.gameObject.activeSelf);
            Assert.True(day5._dayImgaes[2].gameObject.activeSelf);
            Assert.False(TopInfoUI.Instance.gameObject.activeSelf);

            Engine.RunSeconds(1.1f);
            Assert.True(day5._rewardDoneObj.activeSelf);
            Assert.False(daily._touchClose.activeSelf);
            Engine.RunSeconds(2f);
            Assert.True(daily._touchClose.activeSelf);

            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.True(daily._stages[1].activeSelf);
            Assert.Equal("Gold x1,000", daily._rewardObjs2[0]._rewardNameLabel.text);
            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.False(daily.gameObject.activeSelf);
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);

            Launcher.Run("tap TownLobbyUI.OnAttendanceClick");
            Assert.True(daily.gameObject.activeSelf);
            Assert.Equal(28, days.childCount);
            Assert.True(day5._rewardDoneSprite.gameObject.activeSelf);
            Assert.True(daily._btnClose.gameObject.activeSelf);
            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.False(daily.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ACalendarPastItsLastDayClosesOnATap()
    {
        using (OpenCalendar(30))
        {
            DailyRewardUI daily = DailyRewardUI.Instance;
            Assert.Equal("Every reward of this month is claimed.", daily._explainLabel.text);
            Assert.Equal("Touch to close", daily._touchCloseText.text);
            Assert.True(daily._touchClose.activeSelf);

            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.False(daily.gameObject.activeSelf);
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
        }
    }
}
