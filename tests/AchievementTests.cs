/*
 * Drives the client end to end against a scripted local Server to check the achievement list.
 * EnterTown builds a server whose JSON gives canned replies per request name, starts it on the
 * configured port, loads the login scene and runs frames until the town lobby is up and the server
 * has received Lobby_NewSign. Each test then opens the list with a tap command and reads rows
 * through ChatTests.Shown text dumps and the slots' fields. It waits with TestScene.RunUntil
 * wherever a server reply must arrive first. The log records each request the server receives and
 * doubles as the failure message.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests of one collection one at a time, which these tests need because the client's
/// singletons, scene and Time are shared static state.
/// </summary>
[Collection("Engine")]
public class AchievementTests : IDisposable
{
    /// <summary>Logs in as Alice (u1, level 12, common quests cleared to 10001) and waits for the town's lobby.</summary>
    public static Server EnterTown(string replies, StringWriter log)
    {
        // Each request name maps to a list of canned replies. The caller's text, which must begin
        // with a comma, is spliced in just before the closing brace.
        Server server = new Server(@"{""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/d"", ""downloadURL"": ""http://127.0.0.1/c""},
            ""servers"": [{""serverID"": 1, ""name"": ""S"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
            ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""a"", ""key"": ""k""}],
            ""Login"": [{""nickname"": ""Alice"", ""userID"": ""u1"", ""rmb"": 1}],
            ""Event_Popup"": [{""result"": 0, ""popup_ids"": []}],
            ""User_Info"": [{""accountInfo"": {""level"": 12}, ""adv_clear_index"": 10001}],
            ""Town_Info"": [{""town_objects"": [{""uid"": 11, ""town_object_table_id"": 601, ""town_place_index"": 0}]}]" + replies + "}", log);
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        // The log is passed as the failure message, so a stalled login shows every request the
        // server did get.
        Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.gameObject.activeSelf && log.ToString().Contains("recv Lobby_NewSign")), log.ToString());
        return server;
    }

    /// <summary>
    /// Achieve_List holds two replies in order: the first for the first opening and the second for
    /// the reopening. In the second, achievement 2 stands at 6000 and achievement 5 has dropped
    /// back to a count of 1.
    /// </summary>
    const string Replies = @",
        ""Achieve_List"": [{""update_time"": 5, ""achieves"": [{""id"": 1, ""count"": 10, ""reward"": true}, {""id"": 2, ""count"": 3000},
            {""id"": 3}, {""id"": 4, ""count"": 1}, {""id"": 5, ""count"": 5}]},
            {""achieves"": [{""id"": 1}, {""id"": 2, ""count"": 6000}, {""id"": 3}, {""id"": 4}, {""id"": 5, ""count"": 1}]}],
        ""Achieve_Reward"": [{""result"": 0, ""id"": 1}]";

    readonly StringWriter log = new ServerLog();
    Server server;

    /// <summary>
    /// Runs after every test. The server field stays null when EnterTown failed before returning
    /// it.
    /// </summary>
    public void Dispose()
    {
        ClientSocket.Instance.Shutdown();
        if (server != null) server.Dispose();
    }

    static AchievementUISlot Row(int n)
    {
        // n counts from 1 over the slots in child order, so Row(1) is the first slot found under
        // the list.
        return AchievementUI.Instance.GetComponentsInChildren<AchievementUISlot>()[n - 1];
    }

    void OpenList(string replies = Replies)
    {
        server = EnterTown(replies, log);
        Launcher.Run("tap TownLobbyUI.OnAchievementButtonClick");
        Assert.True(TestScene.RunUntil(() => AchievementUI.Instance.gameObject.activeSelf));
        Engine.RunFrame();
    }

    [Fact]
    public void ListShowsRowsClaimsARewardMovesABarAndGoesToABuilding()
    {
        OpenList();
        AchievementUISlot claim = Row(1), miner = Row(2), locked = Row(3);
        string shown = ChatTests.Shown("AchievementUISlot#1");
        Assert.Contains("_lblTitle: Adventurer", shown);
        Assert.Contains("_lblExplain: Clear adventure stages 10 times", shown);
        // EXP first, then the items scaled by level 12's rate (3), the fragment as its hero's icon.
        Assert.Equal(new[] { "50", "15", "6", "" }, claim._lblRewardItem.Select(l => l.text));
        Assert.Equal(new[] { "icon_exp", "icon_goldpouch", "hero_1201", "" }, claim._imgRewardItem.Select(s => s.spriteName));
        Assert.Same(LinkObjects.Instance.HeroAtlas, claim._imgRewardItem[2].atlas);
        Assert.True(claim._stages[1].activeSelf);
        Assert.False(claim._stages[2].activeSelf);
        Assert.True(claim._btnReward.isEnabled);
        Assert.False(claim._btnGoTo.gameObject.activeSelf);
        Assert.Contains("_objBar/_lblBarCount: 3,000 / 12,000", ChatTests.Shown("AchievementUISlot#2"));
        // A count of 3,000 out of 12,000 fills 3000 / 12000 = 0.25 of the bar.
        Assert.Equal(0.25f, miner._imgAchiveBar.fillAmount);
        Assert.Contains("_lockLevel: Opens at level 20", ChatTests.Shown("AchievementUISlot#3"));
        Assert.False(locked._btnGoTo.enabled);
        Assert.Equal("Claimed", Row(5)._lblBtnReward.text);

        Launcher.Run("tap AchievementUISlot#1.OnClickGetReward");
        // The label changes only once the server's Achieve_Reward reply arrives, so frames are run
        // until it does.
        Assert.True(TestScene.RunUntil(() => claim._lblBtnReward.text == "Claimed"));
        Assert.Contains(@"recv Achieve_Reward {""id"":1}", log.ToString());
        Assert.True(claim._stages[2].activeSelf);
        Assert.False(claim._btnReward.isEnabled);

        // An unrequested Achieve_Notice must update the open row in place. A count of 6000 out of
        // 12000 fills half the bar.
        server.Push("Achieve_Notice", @"{""id"": 2, ""count"": 6000}");
        Assert.True(TestScene.RunUntil(() => miner._lblBarCount.text == "6,000 / 12,000"));
        Assert.Equal(0.5f, miner._imgAchiveBar.fillAmount);

        // Reopened, the claimed row is in progress and its button no longer reads "Claimed".
        Launcher.Run("tap AchievementUI.Hide");
        Launcher.Run("tap TownLobbyUI.OnAchievementButtonClick");
        Assert.True(TestScene.RunUntil(() => AchievementUI.Instance.gameObject.activeSelf && Row(5)._lblBarCount.text == "1 / 5"));
        Assert.Equal("Claim", Row(5)._lblBtnReward.text);

        Launcher.Run("tap AchievementUISlot#2.OnClickGoTo");
        Assert.False(AchievementUI.Instance.gameObject.activeSelf);
        Assert.Equal("town_castle_01", TownObjectInfoUI.Instance._nameLabel.text);
        Assert.True(TownObjectInfoUI.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void ALevelNinePlayersItemsTakeItsLevelsRate()
    {
        // The later User_Info entry supplies level 9. At its rate of 2, the bases 5 and 2 (15 and
        // 6 at level 12's rate of 3) give 10 and 4, while EXP stays 50.
        OpenList(Replies + @", ""User_Info"": [{""accountInfo"": {""level"": 9}}]");
        Assert.Equal(new[] { "50", "10", "4", "" }, Row(1)._lblRewardItem.Select(l => l.text));
    }

    [Fact]
    public void GoToOpensTheNextPlayableStageOrALobbyScreen()
    {
        OpenList();
        // Stage 10030 is not open: the jump goes to the next playable one, 10002 (stage 0, button 1).
        Launcher.Run("tap AchievementUISlot#4.OnClickGoTo");
        Assert.False(AchievementUI.Instance.gameObject.activeSelf);
        Assert.Equal(QuestType.Common, QuestManager.Instance.questType);
        Assert.Equal(10002, QuestManager.Instance.CurCurQuestID);
        Assert.True(QuestLobbyUI.Instance.gameObject.activeSelf);
        Assert.Equal(HeroUIConst.ContentType.kAdv, HeroUIManager.Instance._contentType);
        Assert.False(TownLobbyUI.Instance.gameObject.activeSelf);

        // Reopened by a direct call, since the lobby it was tapped from is now hidden.
        AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kList);
        Launcher.Run("tap AchievementUISlot#5.OnClickGoTo");
        Assert.True(PvpModeUI.Instance._knightDuelPanel.activeSelf);
        Assert.False(PvpModeUI.Instance._arenaPanel.activeSelf);
        Assert.Equal(TopInfoUI.TopInfoUIState.kKnightDuelUI, TopInfoUI.Instance._state);
    }
}
