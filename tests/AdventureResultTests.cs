/*
 * Checks the adventure result screen for sweeps, stage wins and losses, challenge, trial and guild
 * boss ends, and for the buttons that leave it. Each test runs inside AdventureTests.Play, which
 * supplies the server and its request log. Replies are either queued up front as JSON given to
 * Play, and used in order as the client asks, or pushed mid-test with server.Push as unasked
 * messages. ShownResult waits for the result window. Count tallies how often a line appears in the
 * log. Shown reads a child's active flag by its path under the window.
 */
using System;
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// Shares the "Engine" collection so these tests never overlap with others that touch the same
/// singletons.
/// </summary>
[Collection("Engine")]
public class AdventureResultTests
{
    /// <summary>
    /// Five sweep replies, used in turn by five taps. The first four carry failure results 1 to 4.
    /// The fifth succeeds, with gold 1234, account exp 50, VIP exp 3000 and a ticket stack of 19.
    /// It also carries six reward entries, including repeated item ids and one hero.
    /// </summary>
    const string SweepReplies = @", ""Adv_WipeOut"": [{""result"": 1}, {""result"": 2}, {""result"": 3}, {""result"": 4}, {""result"": 0, ""getGold"": 1234, ""getExp"": 25,
        ""addAccountExp"": 50, ""vip_bonus_exp"": 3000, ""wipeOutTicketCount"": {""uid"": 1, ""item_table_id"": 3101, ""stack_count"": 19},
        ""wipeOutReward"": [{""itemID"": 3201, ""itemCount"": 2, ""itemType"": ""item""}, {""itemID"": 3202, ""itemCount"": 1, ""itemType"": ""item""},
            {""itemID"": 3201, ""itemCount"": 1, ""itemType"": ""item""}, {""itemID"": 3202, ""itemCount"": 1, ""itemType"": ""item""},
            {""itemID"": 3201, ""itemCount"": 1, ""itemType"": ""item""}, {""itemID"": 1004, ""itemCount"": 1, ""itemType"": ""hero""}]}],
        ""Hero_Inven"": [[]]";

    static AdvQuestResultUI ShownResult()
    {
        // Asserting RunUntil turns a window that never opens into a test failure instead of a null
        // or stale instance.
        Assert.True(TestScene.RunUntil(() => AdvQuestResultUI.Instance.gameObject.activeSelf));
        return AdvQuestResultUI.Instance;
    }

    static int Count(System.IO.StringWriter log, string line)
    {
        string text = log.ToString();
        int n = 0;
        // Each search starts one character past the previous match. For example, "a" in "aXaXa"
        // counts 3.
        for (int at = text.IndexOf(line); at >= 0; at = text.IndexOf(line, at + 1)) n++;
        return n;
    }

    /// <summary>
    /// A missing path makes Find return null and throws on .gameObject, so a renamed child fails
    /// loudly instead of reading as hidden.
    /// </summary>
    static bool Shown(AdvQuestResultUI result, string path) { return result.transform.Find(path).gameObject.activeSelf; }

    [Fact]
    public void SweepReplyShowsItsMessageOrTheSweepsResult()
    {
        AdventureTests.Play(1, SweepReplies, (server, log) =>
        {
            AdventureTests.OpenElite(0);
            // The four failure results map in order to these messages, and no result window opens
            // for any of them.
            foreach (string text in new[] { "Not enough keys.", "Not enough sweep tickets.", "Not enough stars.", "No runs left." })
            {
                Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
                Assert.Equal(text, AdventureTests.Message());
            }
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            AdvQuestResultUI result = null;
            // The assignment inside the lambda keeps the instance the wait saw, for the asserts
            // that follow.
            Assert.True(TestScene.RunUntil(() => (result = AdvQuestResultUI.Instance) != null && result.gameObject.activeSelf));
            // After a successful sweep the client refreshes user info and the hero inventory, both
            // sent after the sweep reply.
            Assert.True(AdventureTests.SentAfter(log, "recv Adv_WipeOut", "recv User_Info"));
            Assert.True(AdventureTests.SentAfter(log, "recv Adv_WipeOut", "recv Hero_Inven"));
            Assert.Equal(1, AdvWipeOut.Instance.CurWipeOutTimeRemain);
            // The ticket count is taken from the reply's wipeOutTicketCount stack of 19.
            Assert.Equal(19, ItemInven.Instance.GetItemCountByTableID(3101));
            Assert.False(HeroUIManager.Instance.gameObject.activeSelf);

            Assert.Equal("Victory", result._label_ResultTiele.text);
            Assert.Equal("Elite Forest Path", result._label_Success_CurrentArea.text);
            // Amounts are shown with thousands separators: 1234 becomes "1,234" and 3000 becomes
            // "3,000".
            Assert.Equal("1,234", result._label_Success_Gold.text);
            Assert.Equal("3,000", result._label_Success_VipGetExp.text);
            Assert.True(result._obj_Success_VipExp.activeSelf);
            // The reply has no VIP gold, so only the VIP exp row is shown.
            Assert.False(result._obj_Success_VipGold.activeSelf);
            // A sweep hides the next-area and replay buttons that a stage win shows.
            Assert.False(result.transform.Find("Panel_Success/Buttons/Button_StageResult_NextArea").gameObject.activeSelf);
            Assert.False(result.transform.Find("Panel_Success/Buttons/Button_StageResult_Replay").gameObject.activeSelf);

            // One level up at most: 80 + 50 over 100 leaves 30.
            Assert.Equal("6", result._label_Account_Level.text);
            Assert.Equal("30 / 100", result._label_Account_Exp.text);
            // The gauge is 30 / 100 = 0.3, compared to three decimals.
            Assert.Equal(0.3f, result._Account_Exp_Gage.value, 3);
            Assert.True(AdvScenarioUI.Instance.gameObject.activeSelf);

            // A row a town hero, the last first; the hero outside the party gets the sweep's exp too.
            Assert.Equal(4, result.instanceList.Count);
            Assert.Equal(35, HeroInven.Instance.GetHeroInfo(14).exp);
            Assert.Equal("35", result.instanceList[0].GetComponent<AdvQuestResultHeroSlot>()._heroExp.text);

            // Rows are added over time, so this waits for all six. The repeated item ids are not
            // merged, and each entry gets its own row, reward_0 to reward_5.
            TestScene.RunUntil(() => result.rewardTable.transform.childCount == 6);
            Engine.RunFrame();
            Assert.NotNull(result.rewardTable.transform.Find("reward_5"));
            // reward_5 is the hero entry, and its name label shows the hero's name rather than an
            // item name.
            Assert.Equal("Tuck", result.rewardTable.transform.Find("reward_5").GetComponent<AdvQuestResultGetItem>()._name.text);
            // The right arrow shows with six rows; the shard-only test below shows it hidden.
            Assert.True(result.transform.Find("Panel_Success/AdvReward/ArrowRight").gameObject.activeSelf);
        });
    }

    [Fact]
    public void AdventureEndShowsTheWinWithStarsAndShardOrTheLoss()
    {
        AdventureTests.Play(0, "", (server, log) =>
        {
            AdventureTests.OpenElite(0);
            // Adv_Start is pushed before the clear so that the win can show a shard row with its
            // drop count.
            server.Push("Adv_Start", @"{""result"": 0, ""shardDropCount"": 2}");
            server.Push("Adv_Clear", @"{""advClearResult"": 0, ""starRating"": 2, ""getGold"": 900, ""getExp"": 70,
                ""rewards"": [{""itemID"": 3201, ""itemCount"": 3, ""itemType"": ""item""}]}");
            AdvQuestResultUI result = ShownResult();
            Assert.Equal("Victory", result._label_ResultTiele.text);
            Assert.Equal("900", result._label_Success_Gold.text);
            // A stage win shows the next-area and replay buttons, unlike a sweep.
            Assert.True(Shown(result, "Panel_Success/Buttons/Button_StageResult_NextArea"));
            Assert.True(Shown(result, "Panel_Success/Buttons/Button_StageResult_Replay"));
            Assert.True(result.stars[0].gameObject.activeSelf);
            Assert.False(result.stars[1].gameObject.activeSelf);
            // Stars appear one by one. With starRating 2, the first is on at once and the second
            // appears after about a second. The third never appears.
            Engine.RunSeconds(1.1f);
            Assert.True(result.stars[1].gameObject.activeSelf);
            Assert.False(result.stars[2].gameObject.activeSelf);
            AdvQuestResultGetItem shard = result.rewardTable.transform.Find("shard").GetComponent<AdvQuestResultGetItem>();
            Assert.Equal("shard_forest", shard._icon.spriteName);

            Launcher.Run("tap AdvQuestUI.ShowAllHide");
            // ShowAllHide empties instanceList, so the defeat screen starts without hero rows.
            Assert.Empty(result.instanceList);
            // Turning on the adventure gold event makes the defeat panel show its event gold row.
            UserInfo.Instance._activeEvents.Add(EventID.kAdventureGold);
            server.Push("Adv_Clear", @"{""advClearResult"": 1, ""getGold"": 900}");
            ShownResult();
            Assert.False(result._successPanel.activeSelf);
            Assert.Equal("Defeat", result._label_ResultTiele.text);
            // A defeat shows zero for every amount, even though this reply carries getGold 900.
            Assert.Equal(new[] { "0", "0", "0" }, new[] { result._label_Fail_Gold.text, result._label_Fail_GetExp.text, result._label_Fail_EventGold.text });
            Assert.True(result._result_Tip_UI.gameObject.activeSelf);
            Assert.True(result._obj_Fail_EventGold.activeSelf);
        });
    }

    [Fact]
    public void ChallengeTrialAndGuildBossEndsShowTheirResults()
    {
        AdventureTests.Play(1, "", (server, log) =>
        {
            server.Push("Challenge_Clear", @"{""result"": 0, ""challengeID"": 50001, ""integral"": 150, ""getExp"": 40, ""vip_add_exp"": 5}");
            AdvQuestResultUI result = ShownResult();
            // Challenge ends swap the normal OK button for the challenge one.
            Assert.True(Shown(result, "Panel_Success/Buttons/Button_StageResult_Challenge_Ok"));
            Assert.False(Shown(result, "Panel_Success/Buttons/Button_StageResult_Ok"));
            Assert.Equal("Challenge won", result._label_ResultTiele.text);
            // A challenge shows its integral of 150 in the gold label.
            Assert.Equal("150", result._label_Success_Gold.text);
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.childCount == 2));
            Assert.Equal("2", result.rewardTable.transform.Find("reward_0").GetComponent<AdvQuestResultGetItem>()._count.text);

            Launcher.Run("tap AdvQuestResultUI.Hide");
            server.Push("Adv_Trial_End", @"{""result"": 0, ""trialID"": 60001, ""getGold"": 1234, ""getExp"": 60,
                ""rewards"": [{""itemID"": 3001, ""itemCount"": 500, ""itemType"": ""item""}]}");
            ShownResult();
            // The shown gold of 1,734 equals the reply's getGold 1234 plus the single reward
            // entry's 500.
            Assert.Equal("1,734", result._label_Success_Gold.text);
            Assert.Equal("Central Trial", result._label_Success_CurrentArea.text);
            // The trial reply has no VIP exp, so that row stays hidden.
            Assert.False(result._obj_Success_VipExp.activeSelf);

            Launcher.Run("tap AdvQuestResultUI.Hide");
            // The guild quest info must arrive before the end, because the area label is filled
            // from its boss.
            server.Push("Guild_Quest_Info", @"{""AttackCount"": 2, ""AssistCount"": 0, ""BossInfo"": {""BossID"": 9001}}");
            server.Push("Guild_Quest_End", @"{""getGold"": 1000, ""getExp"": 2000}");
            ShownResult();
            Assert.Equal("Ancient Dragon", result._label_Success_CurrentArea.text);
            Assert.Equal(new[] { "100", "100" }, new[] { result._label_Success_VipGetExp.text, result._label_Success_VipGold.text });
            // Each guild quest end raises AttackCount from the stored info, here from 2 to 3.
            Assert.Equal(3, GuildQuestBattleInfo.Instance.Guild_Quest_Info.AttackCount);
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.childCount == 2));
            server.Push("Guild_Quest_End", @"{""getGold"": 1000, ""getExp"": 2000}");
            // A second end with the same payload raises AssistCount from 0 to 1 instead.
            Assert.True(TestScene.RunUntil(() => GuildQuestBattleInfo.Instance.Guild_Quest_Info.AssistCount == 1));
        });
    }

    [Fact]
    public void GuildTrialSweepSendsTheTrialCountsTheRunAndItsResultLeadsBackToTheTrial()
    {
        AdventureTests.Play(0, @", ""Adv_WipeOut"": [{""result"": 0, ""getGold"": 10}], ""Hero_Inven"": [[]]" + AdventureTests.Trials, (server, log) =>
        {
            Launcher.Run("tap HeroUIManager.Show kGuildTrail");
            Assert.True(TestScene.RunUntil(() => QuestManager.Instance.IsGuildTrialMode));
            Assert.Equal("1 times", HeroUIStateGuildTrial.Instance._wipeOutTimesLabel.text);
            Launcher.Run("tap AdvWipeOut.Send_Guild_TrialWipeOut");
            Assert.True(TestScene.RunUntil(() => AdvQuestResultUI.Instance.gameObject.activeSelf));
            // The sweep request carries the trial's quest id, the team number and the number of
            // runs.
            Assert.Contains("recv Adv_WipeOut {\"questID\":60001,\"teamNumber\":2,\"wipeOutTimes\":1}", log.ToString());
            Assert.Equal(2, GuildTrialInfo.Instance.GetInfoByID(60001).Times);
            // The trial's Times rises from 1 to 2, and the label follows it.
            Assert.Equal("2 times", HeroUIStateGuildTrial.Instance._wipeOutTimesLabel.text);
            Launcher.Run("tap AdvQuestResultUI.OnClickOk");
            // OK asks for the trial list again, so the count reaches 2. Only once loading finishes
            // is the trial screen active again.
            Assert.True(TestScene.RunUntil(() => Count(log, "recv Guild_Trial_Info") == 2 && !LoadingUI.Instance.gameObject.activeSelf));
            Assert.True(HeroUIStateGuildTrial.Instance.gameObject.activeInHierarchy);
        });
    }

    [Fact]
    public void ShortcutsLeaveTheResultForTheLobbyTheShopOrTheHeroes()
    {
        AdventureTests.Play(0, @", ""Adv_WipeOut"": [{""result"": 0, ""getGold"": 10}], ""Hero_Inven"": [[]]", (server, log) =>
        {
            AdventureTests.OpenElite(0);
            foreach (string shortcut in new[] { "Lobby", "Shop", "Hero" })
            {
                // The log builds up across loop turns, so the counts are taken fresh each turn and
                // compared against these baselines.
                int users = Count(log, "recv User_Info"), heroes = Count(log, "recv Hero_Inven"), items = Count(log, "recv Item_Inven");
                Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
                AdvQuestResultUI result = ShownResult();
                // The sweep's own requests first.
                Assert.True(TestScene.RunUntil(() => Count(log, "recv User_Info") == users + 1 && Count(log, "recv Hero_Inven") == heroes + 1));
                TownPositionInfo town = TownPositionInfo.Instance;
                Launcher.Run("tap AdvQuestResultUI.OnClickShotCut" + shortcut);
                Assert.False(result.gameObject.activeSelf);
                Assert.False(AdvQuestUI.Instance.gameObject.activeSelf);
                // Each shortcut fetches user info again on top of the sweep's own request, hence
                // users + 2.
                Assert.True(TestScene.RunUntil(() => !LoadingUI.Instance.gameObject.activeSelf && Count(log, "recv User_Info") >= users + 2));
                if (shortcut == "Lobby")
                {
                    Assert.False(QuestLobbyUI.Instance.gameObject.activeSelf);
                    Assert.True(TownLobbyUI.Instance.gameObject.activeSelf);
                }
                if (shortcut == "Shop")
                    Assert.True(TestScene.RunUntil(() => Count(log, "recv Shop_Info") == 1 && Count(log, "recv Hero_Inven") == heroes + 2
                        && Count(log, "recv Item_Inven") >= items + 1));
                if (shortcut == "Hero")
                {
                    Assert.True(HeroUIManager.Instance.gameObject.activeSelf);
                    // A different TownPositionInfo instance shows that the hero shortcut loaded
                    // the town afresh.
                    Assert.NotSame(town, TownPositionInfo.Instance);
                }
                // Returns to the elite stage so that the next shortcut starts from the same place.
                Launcher.Run("tap TownLobbyUI.OnAdventureLobbyClick");
                AdventureTests.OpenElite(0);
            }
        });
    }

    [Fact]
    public void ResultButtonsCloseItAndLoadTheNextOrPreviousAreaTheReplayTheLobbyOrTheTrialsOrGuildQuests()
    {
        AdventureTests.Play(0, "", (server, log) =>
        {
            const string Win = @"{""advClearResult"": 0, ""starRating"": 3}";
            AdventureTests.OpenElite(0);
            // Pushes an end packet, waits for the result, taps a result button and waits out the
            // loading screen. The hero screen is hidden first so that a later "active" assertion
            // proves the button itself reopened it.
            Action<string, string, string> end = (packet, body, button) =>
            {
                server.Push(packet, body);
                AdvQuestResultUI result = ShownResult();
                HeroUIManager.Instance.Hide();
                Launcher.Run("tap AdvQuestResultUI.OnClick" + button);
                Assert.False(result.gameObject.activeSelf);
                Assert.True(TestScene.RunUntil(() => !LoadingUI.Instance.gameObject.activeSelf));
            };
            end("Adv_Clear", Win, "NextArea");
            Assert.Equal(ShardUI.ShardState.BURNINGLABYRINTH, ShardUI.Instance._shardState);
            Launcher.Run("tap QuestStageButton.ShowQuestReady 0");
            // After a loss (advClearResult 1), the next-area button stays on stage index 0.
            end("Adv_Clear", @"{""advClearResult"": 1}", "NextArea");
            Assert.Equal(0, QuestStagePanel.Instance.GetStageIdx());
            Launcher.Run("tap QuestStageButton.ShowQuestReady 0");
            end("Adv_Clear", Win, "Replay");
            // Replay reopens the hero screen for the same quest.
            Assert.True(HeroUIManager.Instance.gameObject.activeSelf);
            Assert.Equal("Elite Forest Path", HeroUIStateAdv.Instance._questName.text);
            end("Adv_Clear", Win, "Ok");
            Assert.True(QuestLobbyUI.Instance.gameObject.activeSelf);
            Assert.False(HeroUIManager.Instance.gameObject.activeSelf);

            UserInfo.Instance.UserInfoData.accountInfo.level = 12;
            end("Challenge_Clear", @"{""result"": 0, ""challengeID"": 50001}", "ChallengeOk");
            Assert.True(MagicTrialUI.Instance.gameObject.activeSelf);
            // Hidden so that the trial end's button must open it again.
            MagicTrialUI.Instance.Hide();
            end("Adv_Trial_End", @"{""result"": 0, ""trialID"": 60001}", "ChallengeOk");
            Assert.True(MagicTrialUI.Instance.gameObject.activeSelf);
            // The guild quest info goes first, so that the end's button leads to the guild quest
            // ready screen.
            server.Push("Guild_Quest_Info", @"{""CurQuestIdx"": 1, ""BossInfo"": {""BossID"": 9001}}");
            end("Guild_Quest_End", "{}", "ChallengeOk");
            Assert.Equal(HeroUIConst.ContentType.kGuildQuestReady, HeroUIManager.Instance._contentType);
            Assert.True(HeroUIManager.Instance.gameObject.activeSelf);
        });
    }

    [Fact]
    public void AWinThatDropsOnlyAShardShowsTheShardRow()
    {
        AdventureTests.Play(0, "", (server, log) =>
        {
            AdventureTests.OpenElite(0);
            server.Push("Adv_Start", @"{""result"": 0, ""shardDropCount"": 2}");
            server.Push("Adv_Clear", @"{""advClearResult"": 0, ""starRating"": 3}");
            AdvQuestResultUI result = ShownResult();
            // A win without a rewards list still gets a shard row, with the count 2 from
            // Adv_Start.
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.Find("shard") != null));
            Engine.RunSeconds(0.1f);
            AdvQuestResultGetItem shard = result.rewardTable.transform.Find("shard").GetComponent<AdvQuestResultGetItem>();
            Assert.Equal("shard_forest", shard._icon.spriteName);
            Assert.Equal("2", shard._count.text);
            // With only the shard row, the right arrow stays hidden.
            Assert.False(result.transform.Find("Panel_Success/AdvReward/ArrowRight").gameObject.activeSelf);
        });
    }

    [Fact]
    public void WinShowsShardCountAndPartyRatioThenASweepShowsItsOwnShardAndRowsWithoutStars()
    {
        AdventureTests.Play(0, @", ""Adv_WipeOut"": [{""result"": 0, ""getGold"": 10, ""shardDropCount"": 1,
            ""wipeOutReward"": [{""itemID"": 3202, ""itemCount"": 1, ""itemType"": ""item""}]}], ""Hero_Inven"": [[]]", (server, log) =>
        {
            AdventureTests.OpenElite(0);
            // The ratio is the party's (heroes 11-13), not hero 14's in town.
            HeroInven.Instance.GetHeroInfo(11).att_amount = new[] { 100, 20, 0 };
            HeroInven.Instance.GetHeroInfo(14).att_amount = new[] { 1000, 0, 0 };
            server.Push("Adv_Start", @"{""result"": 0, ""shardDropCount"": 2}");
            server.Push("Adv_Clear", @"{""advClearResult"": 0, ""starRating"": 3, ""rewards"": [{""itemID"": 3201, ""itemCount"": 3, ""itemType"": ""item""}]}");
            AdvQuestResultUI result = ShownResult();
            Assert.Equal("120", FightRatioUI.Instance._label.text);
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.Find("shard") != null));
            Assert.Equal("2", result.rewardTable.transform.Find("shard").GetComponent<AdvQuestResultGetItem>()._count.text);
            // About one second per star, so 3.1 seconds is enough for the third of three.
            Engine.RunSeconds(3.1f);
            Assert.True(result.stars[2].gameObject.activeSelf);

            Launcher.Run("tap AdvQuestResultUI.Hide");
            AdventureTests.OpenElite(0);
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            ShownResult();
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.Find("reward_0") != null));
            Engine.RunSeconds(1.1f);
            // The sweep's shardDropCount of 1 replaces the 2 left over from the earlier win.
            Assert.Equal("1", result.rewardTable.transform.Find("shard").GetComponent<AdvQuestResultGetItem>()._count.text);
            // A sweep lights no stars and still lists all four town heroes.
            Assert.DoesNotContain(result.stars, s => s.gameObject.activeSelf);
            Assert.Equal(4, result.instanceList.Count);
        });
    }
}
