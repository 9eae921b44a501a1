/*
 * Tests the monthly login calendar that follows login. EnterTown builds the replies around a given
 * Login entry and waits for the lobby and for the client's Lobby_NewSign request. OpenCalendar
 * closes the announcements that come first and waits for the calendar to settle on a state. A
 * login count of 5 stamps today, animates, shows the reward and reopens already stamped; a count
 * of 30 runs past the 28-day calendar and closes at once.
 */
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class DailyRewardTests
{
    /// <summary>Logs in with that login reply and the other replies, and waits for the town lobby.</summary>
    internal static Server EnterTown(StringWriter log, string login, string replies = "")
    {
        // replies sits just before Event_Popup, so it must be empty or end with a comma.
        Server server = new Server(@"{
            ""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/d"", ""downloadURL"": ""http://127.0.0.1/c""},
                ""servers"": [{""serverID"": 1, ""name"": ""S"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
            ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""a"", ""key"": ""k""}],
            ""Login"": [" + login + @"],
            ""User_Info"": [{""kakaoid"": ""u1"", ""accountInfo"": {""level"": 12}, ""gem"": 2000, ""gold"": 52000}],
            ""Town_Info"": [{""town_objects"": [{""uid"": 11, ""town_object_table_id"": 601, ""town_place_index"": 0}]}],
            " + replies + @"
            ""Event_Popup"": [{""result"": 0, ""popup_ids"": []}]}", log);
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        // The log is the failure message, so a timeout shows which packets arrived.
        Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.IsLobbyUIShow() && log.ToString().Contains("recv Lobby_NewSign")), log.ToString());
        return server;
    }

    /// <summary>The login popups reach the calendar once the announcements close.</summary>
    static Server OpenCalendar(int loginCount)
    {
        // login_count 5 makes day 5 today's stamp and leaves days 1 to 4 already done.
        Server server = EnterTown(new ServerLog(), @"{""nickname"": ""Alice"", ""rmb"": 1, ""reward"": true, ""dailyReward"": {""month"": 12, ""login_count"": " + loginCount + "}}");
        Assert.True(TestScene.RunUntil(() => AnnouncementUI.Instance.gameObject.activeSelf));
        Launcher.Run("tap AnnouncementUI.OnCloseButtonClick");
        // Unknown is the state before the calendar has read its data.
        Assert.True(TestScene.RunUntil(() => DailyRewardUI.Instance.gameObject.activeSelf && DailyRewardUI.Instance.CurrentState != DailyRewardUI.State.Unknown));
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
            // 28 slots, one for each of days 1 to 28.
            Assert.Equal(28, days.childCount);
            Assert.Equal("Month 12 login rewards", daily._titleLabel.text);
            Assert.Equal("Stamp a day for each login this month.", daily._explainLabel.text);
            Assert.True(day4._rewardDoneSprite.gameObject.activeSelf);
            Assert.False(day5._rewardDoneSprite.gameObject.activeSelf);
            Assert.True(day5._dayImgaes[2].gameObject.activeSelf);
            // The top bar stays hidden while the calendar is up.
            Assert.False(TopInfoUI.Instance.gameObject.activeSelf);

            // The stamp lands after about a second, and the close hint appears only 2 s after
            // that.
            Engine.RunSeconds(1.1f);
            Assert.True(day5._rewardDoneObj.activeSelf);
            Assert.False(daily._touchClose.activeSelf);
            Engine.RunSeconds(2f);
            Assert.True(daily._touchClose.activeSelf);

            // The first tap moves to stage 1 and shows the reward; the second tap closes the
            // calendar and brings back the top bar.
            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.True(daily._stages[1].activeSelf);
            Assert.Equal("Gold x1,000", daily._rewardObjs2[0]._rewardNameLabel.text);
            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.False(daily.gameObject.activeSelf);
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);

            // Reopened from the lobby, the calendar rebuilds its 28 slots, keeps day 5 stamped and
            // shows a close button instead of animating.
            Launcher.Run("tap TownLobbyUI.OnAttendanceClick");
            Assert.True(daily.gameObject.activeSelf);
            Assert.Equal(28, days.childCount);
            Assert.True(day5._rewardDoneSprite.gameObject.activeSelf);
            Assert.True(daily._btnClose.gameObject.activeSelf);
            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.False(daily.gameObject.activeSelf);
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void ACalendarPastItsLastDayClosesOnATap()
    {
        // A count of 30 is past day 28, so every reward is claimed and one tap closes the
        // calendar.
        using (OpenCalendar(30))
        {
            DailyRewardUI daily = DailyRewardUI.Instance;
            Assert.Equal("Every reward of this month is claimed.", daily._explainLabel.text);
            Assert.Equal("Touch to close", daily._touchCloseText.text);
            Assert.True(daily._touchClose.activeSelf);

            Launcher.Run("tap DailyRewardUI.TouchClose");
            Assert.False(daily.gameObject.activeSelf);
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
            ClientSocket.Instance.Shutdown();
        }
    }
}
