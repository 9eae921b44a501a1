using System;
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AdventureTests
{
    const string Login = @"""CDNInfo"": [{""info"": {""devilerUrl"": """", ""downloadURL"": """"},
            ""servers"": [{""serverID"": 1, ""name"": ""Test"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""acc-1"", ""key"": ""key-1""}],";

    // Party 2 (index 1) is heroes 11-13; hero 14 stays in town.
    const string Heroes = @"{""hero"": [{""uid"": 11, ""hero_table_id"": 1001, ""level"": 5, ""exp"": 40}, {""uid"": 12, ""hero_table_id"": 1002, ""level"": 5},
        {""uid"": 13, ""hero_table_id"": 1003, ""level"": 5}, {""uid"": 14, ""hero_table_id"": 1004, ""level"": 3, ""exp"": 10}],
        ""party"": [[11, 12, 14], [11, 12, 13]], ""selectPartyNumber"": 1}";

    /// <summary>
    /// Logs in with the server stand-in (VIP grade vip), takes the heroes and 20 sweep tickets as their
    /// replies bring them and the account as User_Info would, then opens the adventure lobby as the
    /// town lobby's button does and runs the test.
    /// </summary>
    public static void Play(int vip, string replies, Action<Server, StringWriter> test)
    {
        StringWriter log = new StringWriter();
        using (Server server = new Server("{" + Login + @"""Login"": [{""nickname"": ""Alice"", ""vip"": " + vip + "}]" + replies + "}", log))
        {
            server.Start(ServerSettings.Load().port);
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
            server.Push("Hero_Inven", Heroes);
            server.Push("Item_Inven", @"{""item"": [{""uid"": 1, ""item_table_id"": 3101, ""stack_count"": 20}]}");
            Assert.True(TestScene.RunUntil(() => HeroInven.Instance.IsUpdate && ItemInven.Instance.IsUpdate));
            UserInfoData data = UserInfo.Instance.UserInfoData;
            data.gem = 500;
            data.adv_play_point = 200;
            data.accountInfo = new AccountInfo { level = 5, exp = 80, nextLevelExp = 100 };
            data.quests = new[] { new QuestInfo { id = 20001, stars = 3, wipeOutTimes = 2, resetCount = 1 } };
            data.areaBossShard = new AreaBossShardInfo[8];
            for (int i = 0; i < 8; i++)
                data.areaBossShard[i] = new AreaBossShardInfo { areaIndex = i, shardCount = 5 * i };
            data.areaBossShard[3] = new AreaBossShardInfo { areaIndex = 3, shardCount = 45, getCountNormal = 3, getCountBoss = 0 };
            GuildTrialInfo.Instance = new GuildTrialInfo();

            AdvQuestUI template = (AdvQuestUI)Launcher.FindComponent("AdvQuestUI");
            NGUITools.AddChild(UIManager.Instance.gameObject, template.gameObject).GetComponent<AdvQuestUI>().AddPacket();
            Launcher.Run("tap QuestLobbyUI.Show");
            test(server, log);
            ClientSocket.Instance.Shutdown();
        }
    }

    static void OpenElite(int idx)
    {
        Launcher.Run("tap QuestLobbyUI.ChangeQuestType Elite");
        Launcher.Run("tap QuestStageButton.ShowQuestReady " + idx);
    }

    /// <summary>The message shown, after which OK (or nothing) closes it.</summary>
    public static string Message(bool ok = true)
    {
        Assert.True(TestScene.RunUntil(() => MessageBoxUI.Instance.gameObject.activeSelf));
        string text = MessageBoxUI.Instance._messageLabel.text;
        Launcher.Run("tap MessageBoxUI." + (ok ? "OnOkBtnClick" : "OnNoBtnClick"));
        return text;
    }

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
            Assert.Equal(new[] { "popup_bt_br", "popup_bt_br", "popup_bt_off" }, new[] { Sprite(wipe.advStartBtn), Sprite(wipe.wipeOut), Sprite(wipe.resetBtn) });

            UserInfo.Instance.UserInfoData.quests[0].wipeOutTimes = 0;
            OpenElite(0);
            Assert.Equal(new[] { "popup_bt_off", "popup_bt_br", "popup_bt_br" }, new[] { Sprite(wipe.advStartBtn), Sprite(wipe.wipeOut), Sprite(wipe.resetBtn) });
            Assert.True(wipe.resetBtn.GetComponent<BoxCollider>().enabled);

            // No record: all runs, and the VIP grade's resets.
            OpenElite(1);
            Assert.Equal("Runs left: 3/3", wipe.remainWipeOutLabel.text);
            Assert.Equal("2 times", wipe.resetTimesLabel.text);

            Launcher.Run("tap QuestLobbyUI.ChangeQuestType Common");
            Launcher.Run("tap QuestStageButton.ShowQuestReady 0");
            Assert.Equal(10001, QuestManager.Instance.CurCurQuestID);
            Assert.False(wipe.remainWipeOutLabel.gameObject.activeSelf);
            Assert.False(wipe.resetBtn.activeSelf);
        });
    }

    [Fact]
    public void SweepChecksVipBagStarsTicketsAndKeysInTurnThenSends()
    {
        Play(0, "", (server, log) =>
        {
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Sweeping ten times needs VIP 1. Buy gems?", Message());
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
            ShopUI.Instance.gameObject.SetActive(false);
            ClientSocket.Instance._loginResult.vip = 1;

            for (int uid = 100; uid < 200; uid++)
                ItemInven.Instance.InfoLilsts[uid] = new ItemInfo { uid = uid, item_table_id = 3201, stack_count = 1 };
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Your bag is full.", Message());
            for (int uid = 100; uid < 200; uid++)
                ItemInven.Instance.InfoLilsts.Remove(uid);

            UserInfo.Instance.UserInfoData.quests[0].stars = 2;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            Assert.Equal("Clear the quest with three stars to sweep it.", Message());
            UserInfo.Instance.UserInfoData.quests[0].stars = 3;
            OpenElite(0);

            ItemInven.Instance.InfoLilsts[1].stack_count = 9;
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Not enough sweep tickets. Buy more?", Message());
            ItemInven.Instance.InfoLilsts[1].stack_count = 10;

            UserInfo.Instance.UserInfoData.adv_play_point = 119;
            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Assert.Equal("Not enough keys. Buy more?", Message());
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
            UserInfo.Instance.UserInfoData.adv_play_point = 120;

            Launcher.Run("tap AdvWipeOut.WipeOutTen wipeOutTen");
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("wipeOutTimes\":0")));
            Assert.Contains("recv Adv_WipeOut {\"questID\":20001,\"teamNumber\":2,\"wipeOutTimes\":10}", log.ToString());
            Assert.Contains("recv Adv_WipeOut {\"questID\":20001,\"teamNumber\":2,\"wipeOutTimes\":0}", log.ToString());
            Assert.Equal(1, AdvWipeOut.Instance._wipeOutTime);
        });
    }

    const string SweepReplies = @", ""Adv_WipeOut"": [{""result"": 1}, {""result"": 2}, {""result"": 3}, {""result"": 4}, {""result"": 0, ""getGold"": 1234, ""getExp"": 25,
        ""addAccountExp"": 50, ""vip_bonus_exp"": 3000, ""wipeOutTicketCount"": {""uid"": 1, ""item_table_id"": 3101, ""stack_count"": 19},
        ""wipeOutReward"": [{""itemID"": 3201, ""itemCount"": 2, ""itemType"": ""item""}, {""itemID"": 3202, ""itemCount"": 1, ""itemType"": ""item""},
            {""itemID"": 3201, ""itemCount"": 1, ""itemType"": ""item""}, {""itemID"": 3202, ""itemCount"": 1, ""itemType"": ""item""},
            {""itemID"": 3201, ""itemCount"": 1, ""itemType"": ""item""}, {""itemID"": 1004, ""itemCount"": 1, ""itemType"": ""hero""}]}],
        ""User_Info"": [[]], ""Hero_Inven"": [[]]";

    [Fact]
    public void SweepReplyShowsItsMessageOrTheSweepsResult()
    {
        Play(1, SweepReplies, (server, log) =>
        {
            OpenElite(0);
            foreach (string text in new[] { "Not enough keys.", "Not enough sweep tickets.", "Not enough stars.", "No runs left." })
            {
                Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
                Assert.Equal(text, Message());
            }
            Launcher.Run("tap AdvWipeOut.WipeOut wipeOut");
            AdvQuestResultUI result = null;
            Assert.True(TestScene.RunUntil(() => (result = AdvQuestResultUI.Instance) != null && result.gameObject.activeSelf));
            TestScene.RunUntil(() => log.ToString().Contains("recv Hero_Inven"));
            Assert.Contains("recv User_Info", log.ToString());
            Assert.Equal(1, AdvWipeOut.Instance.CurWipeOutTimeRemain);
            Assert.Equal(19, ItemInven.Instance.GetItemCountByTableID(3101));
            Assert.False(HeroUIManager.Instance.gameObject.activeSelf);

            Assert.Equal("Victory", result._label_ResultTiele.text);
            Assert.Equal("Elite Forest Path", result._label_Success_CurrentArea.text);
            Assert.Equal("1,234", result._label_Success_Gold.text);
            Assert.Equal("3,000", result._label_Success_VipGetExp.text);
            Assert.True(result._obj_Success_VipExp.activeSelf);
            Assert.False(result._obj_Success_VipGold.activeSelf);
            Assert.False(result.transform.Find("Panel_Success/Buttons/Button_StageResult_NextArea").gameObject.activeSelf);
            Assert.False(result.transform.Find("Panel_Success/Buttons/Button_StageResult_Replay").gameObject.activeSelf);

            // One level up at most: 80 + 50 over 100 leaves 30.
            Assert.Equal("6", result._label_Account_Level.text);
            Assert.Equal("30 / 100", result._label_Account_Exp.text);
            Assert.Equal(0.3f, result._Account_Exp_Gage.value, 3);
            Assert.True(AdvScenarioUI.Instance.gameObject.activeSelf);

            // A row a town hero, the last first; the hero outside the party gets the sweep's exp too.
            Assert.Equal(4, result.instanceList.Count);
            Assert.Equal(35, HeroInven.Instance.GetHeroInfo(14).exp);
            Assert.Equal("35", result.instanceList[0].GetComponent<AdvQuestResultHeroSlot>()._heroExp.text);

            TestScene.RunUntil(() => result.rewardTable.transform.childCount == 6);
            Engine.RunFrame();
            Assert.NotNull(result.rewardTable.transform.Find("reward_5"));
            Assert.Equal("Tuck", result.rewardTable.transform.Find("reward_5").GetComponent<AdvQuestResultGetItem>()._name.text);
            Assert.True(result.transform.Find("Panel_Success/AdvReward/ArrowRight").gameObject.activeSelf);
        });
    }

    static AdvQuestResultUI ShownResult()
    {
        Assert.True(TestScene.RunUntil(() => AdvQuestResultUI.Instance.gameObject.activeSelf));
        return AdvQuestResultUI.Instance;
    }

    static bool Shown(AdvQuestResultUI result, string path) { return result.transform.Find(path).gameObject.activeSelf; }

    [Fact]
    public void AdventureEndShowsTheWinWithStarsAndShardOrTheLoss()
    {
        Play(0, "", (server, log) =>
        {
            OpenElite(0);
            server.Push("Adv_Start", @"{""result"": 0, ""shardDropCount"": 2}");
            server.Push("Adv_Clear", @"{""advClearResult"": 0, ""starRating"": 2, ""getGold"": 900, ""getExp"": 70,
                ""rewards"": [{""itemID"": 3201, ""itemCount"": 3, ""itemType"": ""item""}]}");
            AdvQuestResultUI result = ShownResult();
            Assert.Equal("Victory", result._label_ResultTiele.text);
            Assert.Equal("900", result._label_Success_Gold.text);
            Assert.True(Shown(result, "Panel_Success/Buttons/Button_StageResult_NextArea"));
            Assert.True(Shown(result, "Panel_Success/Buttons/Button_StageResult_Replay"));
            Assert.True(result.stars[0].gameObject.activeSelf);
            Assert.False(result.stars[1].gameObject.activeSelf);
            Engine.RunSeconds(1.1f);
            Assert.True(result.stars[1].gameObject.activeSelf);
            Assert.False(result.stars[2].gameObject.activeSelf);
            AdvQuestResultGetItem shard = result.rewardTable.transform.Find("shard").GetComponent<AdvQuestResultGetItem>();
            Assert.Equal("shard_forest", shard._icon.spriteName);

            Launcher.Run("tap AdvQuestUI.ShowAllHide");
            Assert.Empty(result.instanceList);
            UserInfo.Instance._activeEvents.Add(EventID.kAdventureGold);
            server.Push("Adv_Clear", @"{""advClearResult"": 1, ""getGold"": 900}");
            ShownResult();
            Assert.False(result._successPanel.activeSelf);
            Assert.Equal("Defeat", result._label_ResultTiele.text);
            Assert.Equal(new[] { "0", "0", "0" }, new[] { result._label_Fail_Gold.text, result._label_Fail_GetExp.text, result._label_Fail_EventGold.text });
            Assert.True(result._result_Tip_UI.gameObject.activeSelf);
            Assert.True(result._obj_Fail_EventGold.activeSelf);
        });
    }

    [Fact]
    public void ChallengeTrialAndGuildBossEndsShowTheirResults()
    {
        Play(1, "", (server, log) =>
        {
            server.Push("Challenge_Clear", @"{""result"": 0, ""challengeID"": 50001, ""integral"": 150, ""getExp"": 40, ""vip_add_exp"": 5}");
            AdvQuestResultUI result = ShownResult();
            Assert.True(Shown(result, "Panel_Success/Buttons/Button_StageResult_Challenge_Ok"));
            Assert.False(Shown(result, "Panel_Success/Buttons/Button_StageResult_Ok"));
            Assert.Equal("Challenge won", result._label_ResultTiele.text);
            Assert.Equal("150", result._label_Success_Gold.text);
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.childCount == 2));
            Assert.Equal("2", result.rewardTable.transform.Find("reward_0").GetComponent<AdvQuestResultGetItem>()._count.text);

            Launcher.Run("tap AdvQuestResultUI.Hide");
            server.Push("Adv_Trial_End", @"{""result"": 0, ""trialID"": 60001, ""getGold"": 1234, ""getExp"": 60,
                ""rewards"": [{""itemID"": 3001, ""itemCount"": 500, ""itemType"": ""item""}]}");
            ShownResult();
            Assert.Equal("1,734", result._label_Success_Gold.text);
            Assert.Equal("Central Trial", result._label_Success_CurrentArea.text);
            Assert.False(result._obj_Success_VipExp.activeSelf);

            Launcher.Run("tap AdvQuestResultUI.Hide");
            server.Push("Guild_Quest_Info", @"{""AttackCount"": 2, ""AssistCount"": 0, ""BossInfo"": {""BossID"": 9001}}");
            server.Push("Guild_Quest_End", @"{""getGold"": 1000, ""getExp"": 2000}");
            ShownResult();
            Assert.Equal("Ancient Dragon", result._label_Success_CurrentArea.text);
            Assert.Equal(new[] { "100", "100" }, new[] { result._label_Success_VipGetExp.text, result._label_Success_VipGold.text });
            Assert.Equal(3, GuildQuestBattleInfo.Instance.Guild_Quest_Info.AttackCount);
            Assert.True(TestScene.RunUntil(() => result.rewardTable.transform.childCount == 2));
            server.Push("Guild_Quest_End", @"{""getGold"": 1000, ""getExp"": 2000}");
            Assert.True(TestScene.RunUntil(() => GuildQuestBattleInfo.Instance.Guild_Quest_Info.AssistCount == 1));
        });
    }

    [Fact]
    public void ResetChecksResetsAndGemsThenTakesTheReply()
    {
        Play(1, @", ""Adv_ResetWipeOut"": [{""result"": 0, ""resetTimes"": 0, ""wipeOutTimes"": 3, ""gem"": 400}], ""User_Info"": [[]]", (server, log) =>
        {
            QuestInfo quest = UserInfo.Instance.UserInfoData.quests[0];
            quest.resetCount = 0;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.ResetWipeOut resetBtn");
            Assert.Equal("No resets left today.", Message());

            // VIP 1 allows 2 resets and 1 is used: 50 + 50 gems, which 100 gems do not exceed.
            quest.resetCount = 1;
            UserInfo.Instance.UserInfoData.gem = 100;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.ResetWipeOut resetBtn");
            Assert.Equal("Not enough gems. Buy more?", Message(false));

            UserInfo.Instance.UserInfoData.gem = 500;
            OpenElite(0);
            Launcher.Run("tap AdvWipeOut.ResetWipeOut resetBtn");
            Assert.Equal("Reset the runs for 100 gems?", Message());
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv User_Info")));
            Assert.Contains("recv Adv_ResetWipeOut {\"questID\":20001}", log.ToString());
            Assert.Equal(new[] { 0, 3, 400 }, new[] { quest.resetCount, quest.wipeOutTimes, UserInfo.Instance.UserInfoData.gem });
            Assert.Equal("Runs left: 3/3", AdvWipeOut.Instance.remainWipeOutLabel.text);
            Assert.Equal("0 times", AdvWipeOut.Instance.resetTimesLabel.text);
        });
    }

    [Fact]
    public void GuildTrialSweepSendsTheTrialAndCountsTheRun()
    {
        Play(0, @", ""Adv_WipeOut"": [{""result"": 0, ""getGold"": 10}], ""User_Info"": [[]], ""Hero_Inven"": [[]]", (server, log) =>
        {
            OpenElite(0);
            GuildTrialInfo.Instance.CurTrialID = 60001;
            GuildTrialInfo.Instance.TrialList.Add(new GuildTrialData { TrialID = 60001, Times = 1 });
            QuestManager.Instance.IsGuildTrialMode = true;
            Launcher.Run("tap AdvWipeOut.Send_Guild_TrialWipeOut");
            Assert.True(TestScene.RunUntil(() => AdvQuestResultUI.Instance.gameObject.activeSelf));
            Assert.Contains("recv Adv_WipeOut {\"questID\":60001,\"teamNumber\":2,\"wipeOutTimes\":1}", log.ToString());
            Assert.Equal(2, GuildTrialInfo.Instance.GetInfoByID(60001).Times);
            Assert.Equal("Runs left: 2", HeroUIStateGuildTrial.Instance._wipeOutTimesLabel.text);
        });
    }
}
