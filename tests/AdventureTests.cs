/*
 * Runs the adventure lobby end to end against a local server whose replies are JSON keyed by
 * packet name. Play builds that reply object, logs in through the login scene, waits for the town
 * lobby and the bag, pushes the heroes, then taps into the adventure lobby before handing the
 * server and its packet log to a test body. OpenElite, Message and SentAfter are the steps the
 * bodies share: open an elite stage, read and dismiss a message box, and wait for one packet to
 * follow another in the log. The bodies edit singleton data such as UserInfo quests between taps,
 * then reopen the stage so the panel reads the edited data.
 */
using System;
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the classes of one collection one after another; every class here shares the engine
/// and singletons such as ClientSocket.Instance, so their tests must not overlap.
/// </summary>
[Collection("Engine")]
public class AdventureTests
{
    /// <summary>
    /// A fragment without braces: Play splices it into the reply object, and it ends with a comma
    /// so the Login key can follow it. It names one server and a prelogin reply with result 0.
    /// </summary>
    const string Login = @"""CDNInfo"": [{""info"": {""devilerUrl"": """", ""downloadURL"": """"},
            ""servers"": [{""serverID"": 1, ""name"": ""Test"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""acc-1"", ""key"": ""key-1""}],";

    // Party 2 (index 1) is heroes 11-13; hero 14 stays in town.
    const string Heroes = @"{""hero"": [{""uid"": 11, ""hero_table_id"": 1001, ""level"": 5, ""exp"": 40}, {""uid"": 12, ""hero_table_id"": 1002, ""level"": 5},
        {""uid"": 13, ""hero_table_id"": 1003, ""level"": 5}, {""uid"": 14, ""hero_table_id"": 1004, ""level"": 3, ""exp"": 10}],
        ""party"": [[11, 12, 14], [11, 12, 13]], ""selectPartyNumber"": 1}";

    /// <summary>
    /// Starts with a comma so it appends after the last key Play writes. Trial 60001 carries Times
    /// 1 and 60002 carries none, and the next/previous test moves between these two.
    /// </summary>
    public const string Trials = @", ""Guild_Trial_Info"": [{""TrialList"": [{""TrialID"": 60001, ""Times"": 1}, {""TrialID"": 60002}]}]";

    /// <summary>
    /// Logs in with the server stand-in (VIP grade vip) and reaches the town lobby; the account,
    /// 20 sweep tickets and the heroes come as their replies bring them; then the lobby's adventure
    /// button opens the adventure lobby and the test runs.
    /// </summary>
    public static void Play(int vip, string replies, Action<Server, StringWriter> test)
    {
        // The server writes each packet it takes from the client here as "recv <type> <json>",
        // which the tests search with Contains and IndexOf.
        StringWriter log = new ServerLog();
        // Quest index 1 (20001) is the elite quest the tests open: 3 stars, wipeOutTimes 2 shown
        // as "Runs left: 2/3", and resetCount 1 shown as "1 times". Bag item uid 1 is the ticket
        // stack that the sweep checks read. replies is pasted just before the closing brace, so it
        // must be empty or begin with a comma.
        using (Server server = new Server("{" + Login + @"""Login"": [{""nickname"": ""Alice"", ""vip"": " + vip + @", ""guildID"": ""-1""}],
            ""Town_Info"": [{""town_objects"": []}], ""Item_Inven"": [{""item"": [{""uid"": 1, ""item_table_id"": 3101, ""stack_count"": 20}]}],
            ""User_Info"": [{""gem"": 500, ""adv_play_point"": 200, ""accountInfo"": {""level"": 5, ""exp"": 80, ""nextLevelExp"": 100},
                ""quests"": [{""id"": 10005}, {""id"": 20001, ""stars"": 3, ""wipeOutTimes"": 2, ""resetCount"": 1}],
                ""areaBossShard"": [{""areaIndex"": 0}, {""areaIndex"": 1, ""shardCount"": 5}, {""areaIndex"": 2, ""shardCount"": 10},
                    {""areaIndex"": 3, ""shardCount"": 45, ""getCountNormal"": 3}, {""areaIndex"": 4}, {""areaIndex"": 5}, {""areaIndex"": 6}, {""areaIndex"": 7}]}, []]"
            + replies + "}", log))
        {
            server.Start(ServerSettings.Load().port);
            // Clears the previous test's login result so this login makes a new one; the sweep
            // test later edits that object's vip.
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            // Waits for ItemInven.IsUpdate as well as the lobby, because the sweep checks read the
            // bag.
            Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance != null && TownLobbyUI.Instance.gameObject.activeSelf && ItemInven.Instance.IsUpdate));
            // Heroes arrive as a push after the lobby shows. selectPartyNumber 1 picks party [11,
            // 12, 13], and the sweep packets carry it as teamNumber 2.
            server.Push("Hero_Inven", Heroes);
            Assert.True(TestScene.RunUntil(() => HeroInven.Instance.IsUpdate));
            // A fresh GuildTrialInfo keeps a trial chosen by an earlier test from leaking into
            // this one.
            GuildTrialInfo.Instance = new GuildTrialInfo();
            // Launcher.Run with "tap Type.Method arg" calls that handler on the live object, as a
            // button press would.
            Launcher.Run("tap TownLobbyUI.OnAdventureLobbyClick");
            test(server, log);
            // The socket is shut down before the using block disposes the server.
            ClientSocket.Instance.Shutdown();
        }
    }

    public static void OpenElite(int idx)
    {
        // The elite tab must be chosen first, because ShowQuestReady takes the stage index within
        // the current quest type.
        Launcher.Run("tap QuestLobbyUI.ChangeQuestType Elite");
        Launcher.Run("tap QuestStageButton.ShowQuestReady " + idx);
    }

    /// <summary>The message shown, after which OK (or nothing) closes it.</summary>
    public static string Message(bool ok = true)
    {
        // The label is read before the tap below, because that tap closes the box.
        Assert.True(TestScene.RunUntil(() => MessageBoxUI.Instance.gameObject.activeSelf));
        string text = MessageBoxUI.Instance._messageLabel.text;
        Launcher.Run("tap MessageBoxUI." + (ok ? "OnOkBtnClick" : "OnNoBtnClick"));
        return text;
    }

    /// <summary>Waits for a packet sent after another (the login sent a User_Info already).</summary>
    public static bool SentAfter(StringWriter log, string first, string then)
    {
        return TestScene.RunUntil(() =>
        {
            // Compares the first occurrence of first with the last occurrence of then. Example:
            // the login's User_Info sits at offset 100 and the reset packet at 500; 100 is not
            // past 500, so the wait goes on until a new User_Info lands at 600.
            int at = log.ToString().IndexOf(first);
            return at >= 0 && log.ToString().LastIndexOf(then) > at;
        });
    }

    /// <summary>
    /// The sprite name tells the enabled look ("popup_bt_br") from the disabled one
    /// ("popup_bt_off").
    /// </summary>
    static string Sprite(GameObject button) { return button.GetComponent<UISprite>().spriteName; }

    [Fact]
    public void EliteQuestShowsRunsAndResetsAndItsButtons()
    {
        Play(1, "", (server, log) =>
        {
            OpenElite(0);
            AdvWipeOut wipe = AdvWipeOut.Instance;
            Assert.Equal("Elite Forest Path", HeroUIStateAdv.Instance._questName.text);
            Assert.Equal("Runs left: 2/3", wipe.remainWipeOutLabel.text);
            Assert.Equal("1 times", wipe.resetTimesLabel.text);
            // While runs are left, start and sweep look enabled and reset looks disabled.
            Assert.Equal(new[] { "popup_bt_br", "popup_bt_br", "popup_bt_off" }, new[] { Sprite(wipe.advStartBtn), Sprite(wipe.wipeOut), Sprite(wipe.resetBtn) });

            // Zero runs left swaps the buttons: start and sweep turn off, and reset turns on with
            // its collider enabled so it takes taps.
            UserInfo.Instance.UserInfoData.quests[1].wipeOutTimes = 0;
            OpenElite(0);
            Assert.Equal(new[] { "popup_bt_off", "popup_bt_off", "popup_bt_br" }, new[] { Sprite(wipe.advStartBtn), Sprite(wipe.wipeOut), Sprite(wipe.resetBtn) });
            Assert.True(wipe.resetBtn.GetComponent<BoxCollider>().enabled);

            // No record: all runs, and the VIP grade's resets.
            OpenElite(1);
            Assert.Equal("Runs left: 3/3", wipe.remainWipeOutLabel.text);
            // 3 is the full run count, and 2 resets match the VIP 1 that this test passed to Play.
            Assert.Equal("2 times", wipe.resetTimesLabel.text);

            Launcher.Run("tap QuestLobbyUI.ChangeQuestType Common");
            Launcher.Run("tap QuestStageButton.ShowQuestReady 0");
            // Common stage 0 is quest 10001; a common quest shows no run count and no reset
            // button.
            Assert.Equal(10001, QuestManager.Instance.CurCurQuestID);
            Assert.False(wipe.remainWipeOutLabel.gameObject.activeSelf);
            Assert.False(wipe.resetBtn.activeSelf);

            // Back closes the hero panel and leaves the quest lobby open.
            Launcher.Run("tap TopInfoUI.OnClickBack");
            Assert.False(HeroUIManager.Instance.gameObject.activeSelf);
            Assert.True(QuestLobbyUI.Instance.gameObject.activeSelf);
        });
    }

    [Fact]
    public void SweepChecksVipBagStarsTicketsAndKeysInTurnThenSends()
    {
        // The sweep checks fire in a fixed order, VIP, bag space, stars, tickets and then keys,
        // and each step clears its condition before the next one is tried.
        Play(0, "", (server, log) =>
        {
            OpenElite(0);
            // At grade 0 ten sweeps need VIP 1, and OK on the box opens the shop.
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Sweeping ten times needs VIP 1. Buy gems?", Message());
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
            ShopUI.Instance.gameObject.SetActive(false);
            // Raises the grade on the stored login result, which the check reads.
            ClientSocket.Instance._loginResult.vip = 1;

            // 190 one-item stacks (uids 100 to 289) fill the bag; they are removed afterwards so
            // the later checks get past bag space.
            for (int uid = 100; uid < 290; uid++)
                ItemInven.Instance.InfoLilsts[uid] = new ItemInfo { uid = uid, item_table_id = 3201, stack_count = 1 };
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Your bag is full.", Message());
            for (int uid = 100; uid < 290; uid++)
                ItemInven.Instance.InfoLilsts.Remove(uid);

            // Two stars block even a single sweep, and reopening the stage makes the panel read
            // the edited record.
            UserInfo.Instance.UserInfoData.quests[1].stars = 2;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            Assert.Equal("Clear the quest with three stars to sweep it.", Message());
            UserInfo.Instance.UserInfoData.quests[1].stars = 3;
            OpenElite(0);

            // 9 tickets fail a ten-run sweep and 10 pass, so each run takes one ticket.
            ItemInven.Instance.InfoLilsts[1].stack_count = 9;
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Not enough sweep tickets. Buy more?", Message());
            ItemInven.Instance.InfoLilsts[1].stack_count = 10;

            // 119 keys fail and 120 pass, so ten runs take 120 keys.
            UserInfo.Instance.UserInfoData.adv_play_point = 119;
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Not enough keys. Buy more?", Message());
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
            UserInfo.Instance.UserInfoData.adv_play_point = 120;

            // With every check met both sweeps send. Sends are asynchronous, so the wait below
            // polls the log for the second packet.
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("wipeOutTimes\":0")));
            // teamNumber 2 matches selectPartyNumber 1 plus one. The ten-run packet carries 10 and
            // the single sweep carries 0.
            Assert.Contains("recv Adv_WipeOut {\"questID\":20001,\"teamNumber\":2,\"wipeOutTimes\":10}", log.ToString());
            Assert.Contains("recv Adv_WipeOut {\"questID\":20001,\"teamNumber\":2,\"wipeOutTimes\":0}", log.ToString());
            // The single sweep is the last one sent, and it leaves _wipeOutTime at 1.
            Assert.Equal(1, AdvWipeOut.Instance._wipeOutTime);
        });
    }

    [Fact]
    public void ResetChecksResetsAndGemsThenTakesTheReply()
    {
        // The reset reply (resetTimes 0, wipeOutTimes 3, gem 400) is what the last step expects to
        // see applied.
        Play(1, @", ""Adv_ResetWipeOut"": [{""result"": 0, ""resetTimes"": 0, ""wipeOutTimes"": 3, ""gem"": 400}]", (server, log) =>
        {
            QuestInfo quest = UserInfo.Instance.UserInfoData.quests[1];
            // resetCount counts the resets left; 0 gives the no-resets message even while the
            // player holds 500 gems.
            quest.resetCount = 0;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.ResetWipeOut resetBtn");
            Assert.Equal("No resets left today.", Message());

            // VIP 1 allows 2 resets and 1 is used: 50 + 50 gems, which 100 gems do not exceed.
            quest.resetCount = 1;
            UserInfo.Instance.UserInfoData.gem = 100;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.ResetWipeOut resetBtn");
            Assert.Equal("Not enough gems. Buy more?", Message());
            Assert.True(ShopUI.Instance.gameObject.activeSelf);

            // With 500 gems the box asks to confirm the 100-gem cost, and OK sends the packet.
            UserInfo.Instance.UserInfoData.gem = 500;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.ResetWipeOut resetBtn");
            Assert.Equal("Reset the runs for 100 gems?", Message());
            // The client asks for User_Info after the reset packet. The log already holds the
            // login's User_Info, which is why SentAfter is used.
            Assert.True(SentAfter(log, "recv Adv_ResetWipeOut", "recv User_Info"));
            Assert.Contains("recv Adv_ResetWipeOut {\"questID\":20001}", log.ToString());
            Assert.Equal(new[] { 0, 3, 400 }, new[] { quest.resetCount, quest.wipeOutTimes, UserInfo.Instance.UserInfoData.gem });
            // The labels refresh from the reply: 3 runs and 0 resets.
            Assert.Equal("Runs left: 3/3", AdvWipeOut.Instance.remainWipeOutLabel.text);
            Assert.Equal("0 times", AdvWipeOut.Instance.resetTimesLabel.text);
        });
    }

    static void Load(LoadingUI.LoadingUIState state)
    {
        // Passes through the loading screen to the town with the state that picks where the
        // adventure lobby reopens, and returns once the loading panel hides.
        LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, state);
        Assert.True(TestScene.RunUntil(() => !LoadingUI.Instance.gameObject.activeSelf));
    }

    [Fact]
    public void NextPrevAndReplayLoadsOpenTheNextOrPreviousAreaOrTheLastQuestReady()
    {
        Play(0, Trials, (server, log) =>
        {
            OpenElite(0);
            // From elite stage 0, next-play opens the following area, the labyrinth, whose stage 0
            // is quest 20011.
            Load(LoadingUI.LoadingUIState.kAdvNextPlay);
            Assert.True(QuestLobbyUI.Instance.gameObject.activeSelf);
            Assert.Equal(ShardUI.ShardState.BURNINGLABYRINTH, ShardUI.Instance._shardState);
            Launcher.Run("tap QuestStageButton.ShowQuestReady 0");
            Assert.Equal(20011, QuestManager.Instance.CurCurQuestID);
            // isChoosePrevButton turns the lobby load into a step back to stage 0, and the load
            // clears the flag.
            TownInfo.Instance.isChoosePrevButton = true;
            Load(LoadingUI.LoadingUIState.kAdvLobby);
            Assert.Equal(0, QuestStagePanel.Instance.GetStageIdx());
            Assert.False(TownInfo.Instance.isChoosePrevButton);

            HeroUIManager.Instance.Hide();
            // Replay reopens the quest ready panel on stage 1 with its elite quest name.
            Load(LoadingUI.LoadingUIState.kAdvReplay);
            Assert.Equal(1, QuestStagePanel.Instance.GetStageIdx());
            Assert.True(HeroUIManager.Instance.gameObject.activeSelf);
            Assert.Equal("Elite Labyrinth Gate", HeroUIStateAdv.Instance._questName.text);

            // In a guild trial the trials of the reply take the areas' place.
            Launcher.Run("tap HeroUIManager.Show kGuildTrail");
            Assert.True(TestScene.RunUntil(() => QuestManager.Instance.IsGuildTrialMode));
            // In trial mode, next-play moves from 60001 to 60002 and the previous-button flag
            // moves back to 60001; replay keeps 60001 and reopens the guild trial panel.
            Load(LoadingUI.LoadingUIState.kAdvNextPlay);
            Assert.Equal(60002, GuildTrialInfo.Instance.CurTrialID);
            TownInfo.Instance.isChoosePrevButton = true;
            Load(LoadingUI.LoadingUIState.kAdvLobby);
            Assert.Equal(60001, GuildTrialInfo.Instance.CurTrialID);
            HeroUIManager.Instance.Hide();
            Load(LoadingUI.LoadingUIState.kAdvReplay);
            Assert.True(HeroUIStateGuildTrial.Instance.IsActive() && HeroUIManager.Instance.gameObject.activeSelf);
            Assert.Equal(60001, GuildTrialInfo.Instance.CurTrialID);
        });
    }

    [Fact]
    public void InfoPopupShowsOnlyTheTappedFieldsAndCloses()
    {
        Play(0, "", (server, log) =>
        {
            // These three taps reach the boss image of the third shard group, which fills all four
            // popup fields.
            Launcher.Run("tap ShardUI.OnClickShardPanel");
            Launcher.Run("tap ShardUI.OnClickTab Tab_ShardMenu_Group3");
            Launcher.Run("tap ShardUI.OnPressBossMonsterImage");
            CommonInfoUI info = CommonInfoUI.Instance;
            Assert.Equal(new[] { "Desolace boss", "Lord of the desolace", "3", "boss_desolace" }, new[] { info._name.text, info._title.text, info._grade.text, info._icon.spriteName });
            // Then come an item link from chat and a user name. Each tap rewrites all four fields,
            // so earlier values must not linger: the item's title stays empty, and a user shows
            // only the name.
            server.Push("Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":10,""tableID"":12102,""location"":""the shop""}");
            Assert.True(TestScene.RunUntil(() => ChattingUI.Instance.GetComponentsInChildren<ChattingUISlot>().Length > 0));
            Launcher.Run("tap ChattingUISlot#1.OnClickItemName");
            Assert.Equal(new[] { "Soul Stone", "", "4", "icon_soulstone" }, new[] { info._name.text, info._title.text, info._grade.text, info._icon.spriteName });
            Launcher.Run("tap ChattingUISlot#1.OnClickUserName");
            Assert.Equal(new[] { "Bob", "", "", "" }, new[] { info._name.text, info._title.text, info._grade.text, info._icon.spriteName });
            Launcher.Run("tap CommonInfoUI.Hide");
            Assert.False(info.gameObject.activeSelf);
        });
    }
}
