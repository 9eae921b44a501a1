/*
 * Tests the guild screens against a local Server that answers from a JSON object built for each
 * test. Login joins Base, a login reply and the test's reply fragments, and each key's array holds
 * the replies given in order. Tests tap handlers through Launcher or UICamera.Notify, wait in Recv
 * for the request lines the server writes to the shared log, and push packets that were not asked
 * for with server.Push. xUnit makes a fresh instance for each test and calls Dispose after it,
 * which closes the client socket before the server. A guildID of "-1" means no guild in these
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GuildTests : IDisposable
{
    /// <summary>
    /// A fragment ending in a comma: the CDN and pre-login replies every login needs, placed ahead
    /// of the Login reply.
    /// </summary>
    const string Base = @"""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/d"", ""downloadURL"": ""http://127.0.0.1/c""},
            ""servers"": [{""serverID"": 1, ""name"": ""S"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""a"", ""key"": ""k""}],";

    /// <summary>
    /// A guild reply with two members and an unclaimed war reward. The quest reply has the player
    /// (userID u1) owning room 1 with two roommates, while room 2 belongs to u7 with one.
    /// AttackCount 3 and AssistCount 0 drive the join buttons and messages in the room tests.
    /// OpenQuest splices extra replies in by matching this text's end, so the closing "103}]}]}],"
    /// must stay exactly as it is.
    /// </summary>
    const string InGuild = @"""Guild_Info"": [{""result"": 0, ""Guild"": {""UID"": ""g9"", ""Name"": ""Knights"", ""Level"": 3},
            ""GuildMembers"": [{""nickname"": ""Alice"", ""AppointSum"": 5, ""AppointPoint"": 5}, {""nickname"": ""Bob"", ""AppointSum"": 9}], ""IsNewwarReward"": true}],
        ""Guild_Quest_Info"": [{""result"": 0, ""CurQuestIdx"": 1, ""AttackCount"": 3, ""AssistCount"": 0, ""RoomUID"": 1, ""BossInfo"": {""BossID"": 9001},
            ""Rooms"": [{""RoomId"": 1, ""RoomOwnerID"": ""u1"", ""Roommates"": [{""UserName"": ""Alice"", ""HeroTableID"": 101}, {""UserName"": ""Bob"", ""HeroTableID"": 102}]},
                        {""RoomId"": 2, ""RoomOwnerID"": ""u7"", ""Roommates"": [{""UserName"": ""Carl"", ""HeroTableID"": 103}]}]}],";

    readonly StringWriter log = new ServerLog();
    /// <summary>
    /// Set by Login. It stays null in a test that never logs in, which Dispose allows for.
    /// </summary>
    Server server;

    /// <summary>Logs in as Alice (userID u1, VIP 2) with that guildID, the server answering with the given replies.</summary>
    void Login(string guildID, string replies)
    {
        // Trimming the last fragment's comma lets every fragment end with one while the object
        // still closes. For example, WithoutJoin's ending "}]}]," becomes "}]}]" followed by the
        // closing "}".
        server = new Server("{" + Base + @"""Login"": [{""nickname"": ""Alice"", ""userID"": ""u1"", ""vip"": 2, ""guildID"": """ + guildID + @"""}],"
            + replies.TrimEnd().TrimEnd(',') + "}", log);
        server.Start(ServerSettings.Load().port);
        // The login result lives on a shared singleton, so clearing it first makes the wait below
        // see this login rather than an earlier test's.
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
    }

    public void Dispose()
    {
        ClientSocket.Instance.Shutdown();
        if (server != null) server.Dispose();
    }

    /// <summary>
    /// Looks the component up by its type name through Launcher.
    /// </summary>
    static T Find<T>() where T : Component { return (T)Launcher.FindComponent(typeof(T).Name); }

    static string Message() { return MessageBoxUI.Instance._messageLabel.text; }

    void Tap(string target) { Launcher.Run("tap " + target); }

    /// <summary>
    /// On failure the assert message is the whole log, which shows what the client did send.
    /// </summary>
    void Recv(string line) { Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv " + line)), log.ToString()); }

    static GuildMessage Guild(string uid, int isApply) { return new GuildMessage { UID = uid, Name = uid, IsApply = isApply }; }

    /// <summary>
    /// Five applied entries, with a1 given twice, and eight invitations. The test below expects the
    /// applied list a1, a2, a3: the repeated a1 appears once and a4 is not listed.
    /// </summary>
    const string WithoutJoin = @"""Guild_WithoutJoin"": [{""result"": 0, ""guilds"": [
            {""UID"": ""a1"", ""Name"": ""A1"", ""Level"": 2, ""IsApply"": 2}, {""UID"": ""a1"", ""IsApply"": 2}, {""UID"": ""a2"", ""IsApply"": 2},
            {""UID"": ""a3"", ""IsApply"": 2}, {""UID"": ""a4"", ""IsApply"": 2},
            {""UID"": ""i1"", ""Name"": ""I1"", ""IsApply"": 1}, {""UID"": ""i2"", ""IsApply"": 1}, {""UID"": ""i3"", ""IsApply"": 1}, {""UID"": ""i4"", ""IsApply"": 1},
            {""UID"": ""i5"", ""IsApply"": 1}, {""UID"": ""i6"", ""IsApply"": 1}, {""UID"": ""i7"", ""Name"": ""I7"", ""IsApply"": 1}, {""UID"": ""i8"", ""IsApply"": 1}]}],";

    GuildUIWithoutJoin OpenWithoutJoin(string replies)
    {
        Login("-1", WithoutJoin + replies);
        Tap("SociatyInfo.Send_GuildUI_Without_Join");
        GuildUIWithoutJoin ui = Find<GuildUIWithoutJoin>();
        Assert.True(TestScene.RunUntil(() => ui.gameObject.activeSelf));
        return ui;
    }

    [Fact]
    public void WithoutGuildListsAppliedGuildsAndInvitationsMoreOnScroll()
    {
        GuildUIWithoutJoin ui = OpenWithoutJoin("");
        Assert.Equal("Join or create a guild", ui.StaticLabels[0].text);
        Assert.Equal(new[] { "a1", "a2", "a3" }, ui.ApplyGuildMessageList.Select(g => g.UID));
        Assert.Equal("A1", ui.ApplyItems[0].LabelName.text);
        Assert.Equal("I1", ui.InviteItemArray[0].LabelName.text);
        // Every invite item is active with the eight invitations.
        Assert.All(ui.InviteItemArray, item => Assert.True(item.gameObject.activeSelf));

        // Scrolling 200 up and running one frame lets the wrap content refill its items, so the
        // first item then shows the seventh invitation.
        ui.InviteScrollView.MoveRelative(new Vector3(0, 200, 0));
        Engine.RunFrame();
        Assert.Equal("I7", ui.InviteItemArray[0].LabelName.text);
    }

    /// <summary>The server sends the account data (User_Info).</summary>
    void Account(int level, int gem)
    {
        // Pushed as if asked for. The wait checks both values so that later taps see the new level
        // and gem count.
        server.Push("User_Info", @"{""accountInfo"": {""level"": " + level + @"}, ""gem"": " + gem + "}");
        Assert.True(TestScene.RunUntil(() => UserInfo.Instance.UserInfoData.accountInfo.level == level && UserInfo.Instance.UserInfoData.gem == gem));
    }

    [Fact]
    public void CreateChecksLevelGemsAndNameThenAsksForTheGuild()
    {
        GuildUIWithoutJoin ui = OpenWithoutJoin(@"""Guild_Create"": [{""result"": 0, ""guildUID"": ""g9""}],");
        // Level 9 is refused before the create panel opens. Level 10 opens it, and the gem check
        // then comes on the create button.
        Account(9, 0);
        Tap("GuildUIWithoutJoin.OnCreateGuildButtonClick");
        Assert.Equal("A guild can be created from account level 10.", Message());
        Tap("MessageBoxUI.OnOkBtnClick");

        Account(10, 0);
        Tap("GuildUIWithoutJoin.OnCreateGuildButtonClick");
        Tap("GuildUIWithoutJoin.OnCreateBtnClick");
        Assert.Equal("Not enough gems. Buy gems?", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        // OK on the gem message opens the shop screen.
        Assert.True(ShopUI.Instance.gameObject.activeSelf);

        Account(10, 500);
        foreach (string bad in new[] { "Badword1", "Bad name" })
        {
            Launcher.Run("input GuildUIWithoutJoin.InputGuildName " + bad);
            Tap("GuildUIWithoutJoin.OnCreateBtnClick");
            // "Bad name" holds a space and fails the character rule, while "Badword1" fails the
            // word filter. Each refusal is shown at once, with no request sent.
            Assert.Equal(bad == "Bad name" ? "Nicknames may hold only letters, digits and Chinese characters." : "That nickname contains a word that is not allowed.", Message());
            Tap("MessageBoxUI.OnOkBtnClick");
        }
        Launcher.Run("input GuildUIWithoutJoin.InputGuildName Knights");
        Tap("GuildUIWithoutJoin.OnCreateBtnClick");
        Assert.Equal("Create the guild Knights?", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        // OK on this second question sends isAuto true; the next test answers No and gets false.
        Assert.Equal("Let players join Knights without asking?", Message());
        Assert.Equal("No", MessageBoxUI.Instance._noLabel.text);
        Tap("MessageBoxUI.OnOkBtnClick");
        // Create's reply carries guildUID g9, which becomes the login result's guildID, and the
        // client then asks for Guild_Info.
        Recv("Guild_Create {\"guildName\":\"Knights\",\"isAuto\":true}");
        Recv("Guild_Info {}");
        Assert.Equal("g9", ClientSocket.Instance._loginResult.guildID);
        Assert.False(ui.gameObject.activeSelf);
    }

    [Fact]
    public void CreateRefusesLongNamesAndShowsEachFailure()
    {
        GuildUIWithoutJoin ui = OpenWithoutJoin(@"""Guild_Create"": [{""result"": 1}, {""result"": 4}],");
        Account(10, 500);
        Launcher.Run("input GuildUIWithoutJoin.InputGuildName Knightsofold");
        Tap("GuildUIWithoutJoin.OnCreateBtnClick");
        // Twelve characters is over the limit of 8, yet the length refusal comes only after OK to
        // creating and No to auto-join.
        Tap("MessageBoxUI.OnOkBtnClick");
        Tap("MessageBoxUI.OnNoBtnClick");
        Assert.Equal("A guild name holds at most 8 characters.", Message());
        Tap("MessageBoxUI.OnOkBtnClick");

        // The two Guild_Create replies, result 1 and then result 4, are shown as these messages in
        // this order.
        foreach (string expected in new[] { "That guild name is taken.", "You left a guild too recently." })
        {
            Launcher.Run("input GuildUIWithoutJoin.InputGuildName Owls");
            Tap("GuildUIWithoutJoin.OnCreateBtnClick");
            Tap("MessageBoxUI.OnOkBtnClick");
            Tap("MessageBoxUI.OnNoBtnClick");
            // These refusals come from server replies, so the test waits for the message box.
            Assert.True(TestScene.RunUntil(() => MessageBoxUI.Instance.gameObject.activeSelf));
            Assert.Equal(expected, Message());
            Tap("MessageBoxUI.OnOkBtnClick");
        }
        Assert.Contains("recv Guild_Create {\"guildName\":\"Owls\",\"isAuto\":false}", log.ToString());
        Launcher.Run("input GuildUIWithoutJoin.InputGuildName Owls");
        // Cancel clears the typed name and hides the create panel.
        Tap("GuildUIWithoutJoin.OnCancelCreateGuild");
        Assert.Equal("", ui.InputGuildName.value);
        Assert.False(ui.CreateGuildObj.activeSelf);
    }

    [Fact]
    public void ApplyListsOpenGuildsAndAppliesOrCancels()
    {
        GuildUIWithoutJoin ui = OpenWithoutJoin(@"""Guild_Open_Join"": [{""result"": 0, ""guilds"": [{""UID"": ""o1"", ""Name"": ""Owls""}, {""UID"": ""o2""}, {""UID"": ""a2"", ""IsApply"": 2}]}],
            ""Guild_ApplyOrCancel"": [{""result"": 0}],");
        // Dropping a3 leaves a1 and a2, so the o1 applied to below fills the third slot.
        ui.ApplyGuildMessageList.RemoveAt(2);
        Tap("GuildUIWithoutJoin.OnApplySociatyButtonClick");
        // The apply button hides the home panel and the invite list before the open list arrives.
        Assert.False(ui.WithoutJoinObj.activeSelf);
        Assert.False(ui.InviteScrollView.gameObject.activeSelf);
        Recv("Guild_Open_Join {}");
        Assert.True(TestScene.RunUntil(() => ui.ApplyJoinWindow.gameObject.activeSelf));
        GuildUIItem owls = ui.ApplyJoinWindow.ItemTable.GetComponentsInChildren<GuildUIItem>()[0];
        Assert.Equal("Owls", owls.LabelName.text);

        // Notify sends the handler message straight to the row's object.
        UICamera.Notify(owls.gameObject, "OnApplyBtnClick", null);
        Recv("Guild_ApplyOrCancel {\"guildUID\":\"o1\",\"isApply\":true}");
        // Applying to o1 adds it at the end of the applied list and shows it in the third slot.
        Assert.True(TestScene.RunUntil(() => ui.ApplyGuildMessageList.Count == 3));
        Assert.Equal("Owls", ui.ApplyItems[2].LabelName.text);

        UICamera.Notify(ui.ApplyItems[0].gameObject, "OnApplyBtnClick", null);
        Recv("Guild_ApplyOrCancel {\"guildUID\":\"a1\",\"isApply\":false}");
        Assert.True(TestScene.RunUntil(() => ui.ApplyGuildMessageList.Count == 2));
        // Cancelling a1 takes it off the list; the remaining rows move up and the third slot
        // hides.
        Assert.Equal(new[] { "a2", "o1" }, ui.ApplyGuildMessageList.Select(g => g.UID));
        Assert.False(ui.ApplyItems[2].gameObject.activeSelf);

        // Cancelled from the open list (another object of the same guild), then a new list from the server.
        GuildUIItem a2 = ui.ApplyJoinWindow.ItemTable.GetComponentsInChildren<GuildUIItem>()[2];
        UICamera.Notify(a2.gameObject, "OnApplyBtnClick", null);
        Recv("Guild_ApplyOrCancel {\"guildUID\":\"a2\",\"isApply\":false}");
        // The open-list row's own IsApply drops to 0, and a2 also leaves the applied list, which
        // hides the second slot.
        Assert.True(TestScene.RunUntil(() => a2.Message.IsApply == 0));
        Assert.Equal(new[] { "o1" }, ui.ApplyGuildMessageList.Select(g => g.UID));
        Assert.False(ui.ApplyItems[1].gameObject.activeSelf);
        server.Push("Guild_WithoutJoin", @"{""result"": 0, ""guilds"": [{""UID"": ""a4"", ""IsApply"": 2}]}");
        // A pushed Guild_WithoutJoin replaces the applied list with its own entries, so o1 is gone
        // and only a4 stays.
        Assert.True(TestScene.RunUntil(() => ui.ApplyGuildMessageList.Any(g => g.UID == "a4")));
        Assert.Equal(new[] { "a4" }, ui.ApplyGuildMessageList.Select(g => g.UID));
    }

    /// <summary>
    /// Page(1, 6) gives six rows, R1 to R6 with UIDs r1 to r6, joined by commas to sit inside a
    /// JSON array.
    /// </summary>
    static string Page(int from, int count)
    {
        return string.Join(",", Enumerable.Range(from, count).Select(i => @"{""UID"": ""r" + i + @""", ""Name"": ""R" + i + @""", ""Level"": 2}"));
    }

    [Fact]
    public void RankingOpensFromTheGuildWithPvpTabRewardAndPaging()
    {
        // Three Guild_Rank replies in order. The first is the guild tab's first page, with the
        // player's own guild g9 among its rows. The second is the war tab's first page of 50 rows,
        // with own grade 4 and the scores. The third is the war tab's second page of three rows.
        Login("g9", InGuild + @"""Guild_Rank"": [{""result"": 0, ""guildMember"": [" + Page(1, 6) + @", {""UID"": ""g9"", ""Name"": ""Knights"", ""Level"": 3}]},
            {""result"": 0, ""OwnPVPRankGrade"": 4, ""AttackScore"": 10, ""DefendScore"": 20, ""PvpScore"": 30, ""guildMember"": [" + Page(1, 50) + @"]},
            {""result"": 0, ""guildMember"": [" + Page(51, 3) + @"]}],
            ""guild_newwar_reward"": [{""result"": 0}],");
        Tap("SociatyInfo.Send_Guild_Info");
        GuildUIWithJoin join = Find<GuildUIWithJoin>();
        Assert.True(TestScene.RunUntil(() => join.gameObject.activeSelf));
        Assert.Equal("Alice", join.OwnMember.LabelName.text);

        Tap("GuildUIRank.Send_Guild_Rank");
        // Type 0 is the first tab, and pages run 50 rows, from position 1 to 50.
        Recv("Guild_Rank {\"Type\":0,\"startPos\":1,\"endPos\":50}");
        GuildUIRank rank = GuildUIRank.Instance;
        Assert.True(TestScene.RunUntil(() => rank.gameObject.activeSelf));
        // MemberArray holds five items, showing R1 to R5, while the row of the player's guild g9
        // fills OwnMember.
        Assert.Equal(new[] { "R1", "R2", "R3", "R4", "R5" }, rank.MemberArray.Select(m => m.LabelName.text));
        Assert.Equal("Knights", rank.OwnMember.LabelName.text);
        Assert.False(join.JoinObj.activeSelf);

        Tap("GuildUIRank.OnClickPvpRankClick");
        Recv("Guild_Rank {\"Type\":1,\"startPos\":1,\"endPos\":50}");
        // The war tab's reply sets the guild's PvpScore to 30 and its RankNum to 4 from
        // OwnPVPRankGrade.
        Assert.True(TestScene.RunUntil(() => SociatyInfo.Instance.GuildInfo.Guild.PvpScore == 30));
        Assert.Equal(4, SociatyInfo.Instance.GuildInfo.Guild.RankNum);
        // The reward button is live because the Guild_Info reply had IsNewwarReward true; claiming
        // the reward clears that flag and disables the button.
        Assert.True(rank.BtnGetReward.collider.enabled);
        Tap("GuildUIRank.OnClickGetReward");
        Recv("guild_newwar_reward {}");
        Assert.True(TestScene.RunUntil(() => !rank.BtnGetReward.collider.enabled));
        Assert.False(SociatyInfo.Instance.GuildInfo.IsNewwarReward);

        // Initialising an item at real index -50 means the 51st row, past the 50 loaded, so page
        // 51 to 100 is asked for and R51 fills the first item.
        rank.WrapContent.onInitializeItem(rank.MemberArray[0].gameObject, 0, -50);
        Recv("Guild_Rank {\"Type\":1,\"startPos\":51,\"endPos\":100}");
        Assert.True(TestScene.RunUntil(() => rank.MemberArray[0].LabelName.text == "R51"));
    }

    [Fact]
    public void RankingPageRefusedOrLeftKeepsTheListScrolling()
    {
        // The pages for this test: 50 rows, a refusal with result 1, then rows 51 to 53.
        Login("g9", InGuild + @"""Guild_Rank"": [{""result"": 0, ""guildMember"": [" + Page(1, 50) + @"]}, {""result"": 1},
            {""result"": 0, ""guildMember"": [" + Page(51, 3) + @"]}],");
        Tap("SociatyInfo.Send_Guild_Info");
        Tap("GuildUIRank.Send_Guild_Rank");
        GuildUIRank rank = GuildUIRank.Instance;
        Assert.True(TestScene.RunUntil(() => rank.gameObject.activeSelf));
        string next = "recv Guild_Rank {\"Type\":0,\"startPos\":51,\"endPos\":100}";

        // A refused page keeps the loaded one and scrolls again; the next scroll past it asks again.
        rank.WrapContent.onInitializeItem(rank.MemberArray[0].gameObject, 0, -50);
        // The scroll view is disabled while a page loads and is enabled again after the refusal.
        Assert.True(TestScene.RunUntil(() => rank.MemberScrollView.enabled && log.ToString().Contains(next)));
        rank.WrapContent.onInitializeItem(rank.MemberArray[0].gameObject, 0, -50);
        Assert.True(TestScene.RunUntil(() => rank.MemberArray[0].LabelName.text == "R51"), log.ToString());
        // Splitting on the request text gives three pieces, so that request was sent exactly
        // twice.
        Assert.Equal(3, log.ToString().Split(next).Length);

        // Leaving while a page loads, the list scrolls when it opens again.
        rank.WrapContent.onInitializeItem(rank.MemberArray[0].gameObject, 0, -47);
        Assert.False(rank.MemberScrollView.enabled);
        Tap("TopInfoUI.OnClickBack");
        Tap("GuildUIRank.Send_Guild_Rank");
        // Four pieces mean three requests from position 1 have been logged once the screen is
        // back, and the reopened list then scrolls again.
        Assert.True(TestScene.RunUntil(() => rank.gameObject.activeSelf && log.ToString().Split("startPos\":1,").Length == 4));
        Assert.True(TestScene.RunUntil(() => rank.MemberScrollView.enabled));
    }

    [Fact]
    public void RankingTabsRefuseLowGuildLevelAndPlayersOutOfAGuild()
    {
        // Guild level 2 instead of 3.
        Login("g9", InGuild.Replace(@"""Level"": 3", @"""Level"": 2") + @"""Guild_Rank"": [{""result"": 0, ""guildMember"": [" + Page(1, 2) + @"]}],");
        Tap("SociatyInfo.Send_Guild_Info");
        Tap("GuildUIRank.Send_Guild_Rank");
        GuildUIRank rank = GuildUIRank.Instance;
        Assert.True(TestScene.RunUntil(() => rank.gameObject.activeSelf));
        Tap("GuildUIRank.OnClickPvpRankClick");
        Assert.Equal("The guild war ranking opens at guild level 3.", Message());
        // The refused tab leaves the first tab's toggle on.
        Assert.True(rank.ToggleGuildReward.value);
        Tap("MessageBoxUI.OnOkBtnClick");

        // Only the login result's guildID changes; the appoint tab checks it and refuses.
        ClientSocket.Instance._loginResult.guildID = "-1";
        Tap("GuildUIRank.OnClickAppointRankClick");
        Assert.Equal("You are not in a guild.", Message());
    }

    /// <summary>In the guild, with the guild quest screen open; infos: later Guild_Quest_Info replies.</summary>
    HeroUIStateGuildQuest OpenQuest(string replies, string infos = "")
    {
        // The Replace puts the infos after the first Guild_Quest_Info reply, inside the same
        // array, so they answer later requests in order.
        Login("g9", InGuild.Replace("103}]}]}],", "103}]}]}" + infos + "],") + replies);
        Tap("SociatyInfo.Send_Guild_Info");
        // The guild info is in place before the quest screen is asked for.
        Assert.True(TestScene.RunUntil(() => SociatyInfo.Instance.GuildInfo != null));
        Tap("GuildQuestBattleInfo.Send_Guild_Quest_Info");
        HeroUIStateGuildQuest quest = HeroUIStateGuildQuest.Instance;
        Assert.True(TestScene.RunUntil(() => quest.gameObject.activeSelf));
        return quest;
    }

    /// <summary>The server sends the bag, as it does when the lobby asks for it.</summary>
    void Items(string item)
    {
        server.Push("Item_Inven", @"{""item"": [" + item + "]}");
        // Waits until the bag holds exactly the one pushed item.
        Assert.True(TestScene.RunUntil(() => ItemInven.Instance.ItemInvenData.item.Length == 1));
    }

    [Fact]
    public void FeedShowsSixFoodsAndFeedsOneOrAll()
    {
        HeroUIStateGuildQuest quest = OpenQuest(@"""Guild_Quest_Update_Boss"": [{""result"": 0}],");
        // Item 5002 fills the second food slot with a count of 4.
        Items(@"{""uid"": 71, ""item_table_id"": 5002, ""stack_count"": 4}");
        Tap("GuildBossFeedUI.SetQuestID 1");
        Tap("GuildBossFeedUI.Show");
        GuildBossFeedUI feed = quest.FeedBossUI;
        Assert.Equal(new[] { "Bread", "Apple", "Cheese", "Meat", "Fish", "Honey" }, feed.FoodPortions.Select(c => c.LabelName.text));
        Assert.Equal(new[] { "0", "4", "0", "0", "0", "0" }, feed.FoodPortions.Select(c => c.LabelCount.text));

        Tap("GuildBossFeedUI.OnFeedBossBtnClick2");
        Recv("Guild_Quest_Update_Boss {\"TableID\":1,\"Times\":1,\"ItemUID\":71}");
        // One feed sends Times 1 with the item's uid 71 and takes the count from 4 to 3.
        // Contribution rises by 10, from 5 to 15 in both the sum and the points.
        Assert.True(TestScene.RunUntil(() => feed.FoodPortions[1].Count == 3));
        Assert.Equal(15, GuildUIWithJoin.Instance.OwnMember.Message.AppointSum);
        Assert.Equal(15, GuildUIWithJoin.Instance.OwnMember.Message.AppointPoint);
        Assert.Equal("Contribution +10", FightRatioUI.Instance._label.text);
        Tap("GuildBossFeedUI.OnFeedBossBtnAllClick2");
        // Feed-all sends Times 3, the whole remaining stack, which leaves 0.
        Recv("Guild_Quest_Update_Boss {\"TableID\":1,\"Times\":3,\"ItemUID\":71}");
        Assert.True(TestScene.RunUntil(() => feed.FoodPortions[1].Count == 0));
    }

    [Fact]
    public void FeedWithoutFoodOffersTheAltarShopAndStopsAtTheBossLevelCap()
    {
        HeroUIStateGuildQuest quest = OpenQuest("");
        Items(@"{""uid"": 71, ""item_table_id"": 5001, ""stack_count"": 4}");
        Tap("GuildBossFeedUI.SetQuestID 2");
        Tap("GuildBossFeedUI.Show");
        // Quest 2's boss is at its cap, so the first food is refused before any request, even with
        // four in the bag.
        Tap("GuildBossFeedUI.OnFeedBossBtnClick1");
        Assert.Equal("The boss is at its highest level.", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        // The third food has none, so the altar shop is offered. It opens on its shop tab (toggle
        // 2), with the feed panel hidden and no feed request sent.
        Tap("GuildBossFeedUI.OnFeedBossBtnClick3");
        Assert.Equal("You have none of this food. Go to the altar shop?", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        Assert.True(GuildAtlarUIManager.Instance.gameObject.activeSelf);
        Assert.True(GuildAtlarUIManager.Instance.Toggles[2].value);
        Assert.True(GuildAtlarUIManager.Instance.ShopTab.activeSelf);
        Assert.False(quest.FeedBossUI.gameObject.activeSelf);
        Assert.DoesNotContain("recv Guild_Quest_Update_Boss", log.ToString());
        // Back from the altar reopens the feed panel.
        Tap("TopInfoUI.OnClickBack");
        Assert.False(GuildAtlarUIManager.Instance.gameObject.activeSelf);
        Assert.True(quest.FeedBossUI.gameObject.activeSelf);
    }

    [Fact]
    public void RoomsShowRoommatesAndButtonsByTheRoomThePlayerIsIn()
    {
        HeroUIStateGuildQuest quest = OpenQuest("");
        // One row per room in the quest reply.
        GuildQuestRoomSlotUI[] rows = quest.QuestRoomUI.RoomTable.GetComponentsInChildren<GuildQuestRoomSlotUI>();
        Assert.Equal(2, rows.Length);
        Assert.Equal("Room 1", rows[0].RoomSlotNum.text);
        Assert.Equal("Bob", rows[0].HeroSlots[1].LabelName.text);
        // The star count and sprite are for HeroTableID 102; the third slot is empty and hidden.
        Assert.Equal("4", rows[0].HeroSlots[1].LabelStarNum.text);
        Assert.Equal("hero_archer", rows[0].HeroSlots[1].SpriteHero.spriteName);
        Assert.False(rows[0].HeroSlots[2].SpriteHero.gameObject.activeSelf);
        // The player's RoomUID is 1, so that room's row shows exit, begin and invite, and no join.
        Assert.True(rows[0].BtnExit.gameObject.activeSelf && rows[0].BtnBegin.gameObject.activeSelf && rows[0].BtnInvite.gameObject.activeSelf);
        Assert.False(rows[0].BtnJoin.gameObject.activeSelf);
        Assert.True(rows[1].BtnJoin.gameObject.activeSelf);
        // Room 2's join button shows, but its collider is off while AttackCount is 3.
        Assert.False(rows[1].BtnJoin.collider.enabled);
        Assert.Equal(new[] { false, false, true, false }, rows[1].StaticLabels.Select(l => l.gameObject.activeInHierarchy));

        // Notify reaches the handler despite the disabled collider, and the handler offers to join
        // as a helper.
        UICamera.Notify(rows[1].gameObject, "OnJoinRoomBtnClick", null);
        Assert.Equal("Your attacks are used up. Join as a helper?", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        Recv("Guild_Quest_Room_Join {\"RoomId\":2}");
        // Room 1 has two players, so beginning asks to confirm; room 2's single player is refused
        // outright.
        UICamera.Notify(rows[0].gameObject, "OnBeginRoomBtnClick", null);
        Assert.Equal("The room is not full. Begin anyway?", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        Recv("Guild_Quest_Start {\"RoomId\":1}");
        UICamera.Notify(rows[1].gameObject, "OnBeginRoomBtnClick", null);
        Assert.Equal("A battle needs more than one player.", Message());
        Tap("MessageBoxUI.OnOkBtnClick");

        // With AssistCount 3 as well, no RoomUID and only room 2, the table shrinks to one row.
        // Row 0 now shows room 2 with join enabled, and joining is refused on both counts.
        server.Push("Guild_Quest_Info", @"{""result"": 0, ""AttackCount"": 3, ""AssistCount"": 3, ""RoomUID"": -1, ""Rooms"": [{""RoomId"": 2, ""RoomOwnerID"": ""u7""}]}");
        Assert.True(TestScene.RunUntil(() => !rows[1].gameObject.activeSelf));
        Assert.True(rows[0].BtnJoin.gameObject.activeSelf && rows[0].BtnJoin.collider.enabled);
        Assert.False(rows[0].BtnExit.gameObject.activeSelf);
        UICamera.Notify(rows[0].gameObject, "OnJoinRoomBtnClick", null);
        Assert.Equal("Your attacks and assists are used up.", Message());
    }

    [Fact]
    public void RoomExitAndJoinAskForTheRoomsAgainAndBeginLoadsTheBattle()
    {
        const string Room2 = @"""Rooms"": [{""RoomId"": 2, ""RoomOwnerID"": ""u1"", ""Roommates"": [{""UserName"": ""Carl"", ""HeroTableID"": 103}, {""UserName"": ""Alice"", ""HeroTableID"": 101}]}]}";
        // Two more Guild_Quest_Info replies, for after the exit and after the join: first RoomUID
        // -1 with room 2 only, then RoomUID 2 with the boss info. In both, the player owns room 2.
        HeroUIStateGuildQuest quest = OpenQuest(@"""Guild_Quest_Room_Exit"": [{""result"": 0}], ""Guild_Quest_Room_Join"": [{""result"": 0}], ""Guild_Quest_Start"": [{""result"": 0}],",
            @", {""result"": 0, ""RoomUID"": -1, " + Room2 + @", {""result"": 0, ""RoomUID"": 2, ""BossInfo"": {""BossID"": 9001}, " + Room2);
        GuildQuestRoomSlotUI row = quest.QuestRoomUI.RoomTable.GetComponentsInChildren<GuildQuestRoomSlotUI>()[0];
        UICamera.Notify(row.gameObject, "OnExitRoomBtnClick", null);
        Recv("Guild_Quest_Room_Exit {\"RoomId\":1}");
        // The exit brings the first extra reply, so row 0 now shows room 2 with join enabled.
        Assert.True(TestScene.RunUntil(() => GuildQuestBattleInfo.Instance.RoomUID == -1));
        Assert.Equal("Room 2", row.RoomSlotNum.text);
        Assert.True(row.BtnJoin.gameObject.activeSelf && row.BtnJoin.collider.enabled);

        UICamera.Notify(row.gameObject, "OnJoinRoomBtnClick", null);
        Recv("Guild_Quest_Room_Join {\"RoomId\":2}");
        Assert.True(TestScene.RunUntil(() => GuildQuestBattleInfo.Instance.RoomUID == 2));
        Assert.True(row.BtnExit.gameObject.activeSelf && row.BtnBegin.gameObject.activeSelf);

        UICamera.Notify(row.gameObject, "OnBeginRoomBtnClick", null);
        // OK on the not-full question sends the start.
        Tap("MessageBoxUI.OnOkBtnClick");
        Recv("Guild_Quest_Start {\"RoomId\":2}");
        Assert.True(TestScene.RunUntil(() => GuildQuestBattleManager.Instance._isPlaying));
        // The battle's load brings the battle screen that its end and revive panel use.
        Tap("GuildQuestBattleResponUI.Show");
        Assert.True(GuildQuestBattleResponUI.Instance.gameObject.activeSelf);
        server.Push("Guild_Quest_End", @"{""getGold"": 100, ""getExp"": 10}");
        AdvQuestResultUI result = null;
        // The result screen may not exist until the end packet is handled, so its instance is read
        // inside the wait.
        Assert.True(TestScene.RunUntil(() => (result = AdvQuestResultUI.Instance) != null && result.gameObject.activeSelf));
        Assert.Equal(new[] { "100", "10" }, new[] { result._label_Success_Gold.text, result._label_Success_GetExp.text });
    }

    [Fact]
    public void InviteListsOnlineMembersAndSendsUpToThree()
    {
        // Five online members, of whom the last was already invited.
        HeroUIStateGuildQuest quest = OpenQuest(@"""Guild_Quest_LineInfo"": [{""result"": 0, ""Members"": [
                {""UserUID"": ""u2"", ""nickname"": ""Bob"", ""Vip"": 3, ""FightNum"": 900, ""HeroID"": 101}, {""UserUID"": ""u3"", ""HeroID"": 102},
                {""UserUID"": ""u4"", ""HeroID"": 102}, {""UserUID"": ""u5"", ""HeroID"": 103}, {""UserUID"": ""u6"", ""HeroID"": 103, ""IsInvite"": true}]}],
            ""Guild_Quest_Invite_Send"": [{""result"": 0, ""OtherInfos"": [{""hero"": [{""uid"": 31}]}, {""hero"": [{""uid"": 32}]}]}],");
        GuildQuestRoomSlotUI row = quest.QuestRoomUI.RoomTable.GetComponentsInChildren<GuildQuestRoomSlotUI>()[0];
        UICamera.Notify(row.gameObject, "OnClickInviteBtn", null);
        Recv("Guild_Quest_LineInfo {}");
        GuildQuestInviteUI invite = quest.QuestRoomUI.QuestInviteUI;
        Assert.True(TestScene.RunUntil(() => invite.gameObject.activeSelf));
        GuildQuestInviteSlotUI[] slots = invite.SlotParent.GetComponentsInChildren<GuildQuestInviteSlotUI>();
        // Slot 0 shows list index 1, VIP 3, the nickname and power 900, each with its prefix.
        Assert.Equal(new[] { "1", "VIP3", "Bob", "Power 900" }, new[] { slots[0].LabelIndex.text, slots[0].LabelVip.text, slots[0].LabelName.text, slots[0].LabelFightNum.text });
        Assert.Equal("hero_knight", slots[0].SpriteHero.spriteName);
        Assert.Equal("Invited", slots[4].LabelSelectBtn.text);

        Tap("GuildQuestInviteUI.OnClickInviteClick");
        Assert.Equal("Choose a member to invite.", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        // The fourth selection is refused, so slots 0 to 2 stay selected.
        for (int i = 0; i < 4; i++)
            UICamera.Notify(slots[i].gameObject, "OnClickInviteBtn", null);
        Assert.Equal("You can invite at most 3 members.", Message());
        Tap("MessageBoxUI.OnOkBtnClick");
        // The already invited slot 4 changes nothing, while slot 2 is unselected, leaving u2 and
        // u3 and a count of 2.
        UICamera.Notify(slots[4].gameObject, "OnClickSelectBtn", null);
        UICamera.Notify(slots[2].gameObject, "OnClickSelectBtn", null);
        Assert.Equal(2, invite.SelectInvitePlayerCount);
        Assert.False(slots[2].LabelSelectBtn.gameObject.activeInHierarchy);

        Tap("GuildQuestInviteUI.OnClickInviteClick");
        // The request carries the chosen ids and the player's own userID.
        Recv("Guild_Quest_Invite_Send {\"UserID\":[\"u2\",\"u3\"],\"SendUserID\":\"u1\",\"BossType\":1,\"TableID\":1}");
        Assert.True(TestScene.RunUntil(() => !invite.gameObject.activeSelf));
        // Each OtherInfos entry becomes an invite user numbered from 1, with play_hero_index taken
        // from its hero uid: 32 for the second.
        Assert.Equal(new[] { 1, 2 }, GuildQuestBattleInfo.Instance.InviteUsers.Select(u => u.QuestUserID));
        Assert.Equal(32, GuildQuestBattleInfo.Instance.InviteUsers[1].play_hero_index);
    }

    [Fact]
    public void QuestRankListsTheGuildsMembers()
    {
        HeroUIStateGuildQuest quest = OpenQuest("");
        // One frame lets the rank list fill.
        Engine.RunFrame();
        GuildUIMemberItem[] rows = quest.QuestRankUI.MemberArray;
        Assert.Equal(new[] { "Alice", "Bob" }, rows.Take(2).Select(r => r.LabelName.text));
        Assert.Equal("9", rows[1].LabelAppointSum.text);
    }

    [Fact]
    public void ReviveShowsWaitLessVipAndCostThenRevivesForGems()
    {
        // Only the rebirth reply is needed, since the panel opens from a tap and not from a
        // request.
        Login("g9", @"""Guild_Quest_UserRebirth"": [{""result"": 0}],");
        // In a battle the adventure screen is there: the battle's load brings it.
        NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
        Tap("GuildQuestBattleResponUI.Show");
        GuildQuestBattleResponUI ui = GuildQuestBattleResponUI.Instance;
        // The wait and cost labels for the VIP 2 player that Login sets up.
        Assert.Equal("8", ui._label_Respon_Time.text);
        Assert.Equal("50", ui._label_CashRespon_Cost.text);
        Tap("GuildQuestBattleResponUI.OnClickCashRevirth");
        // The gem revive sends UseCash true, and the panel closes on its reply.
        Recv("Guild_Quest_UserRebirth {\"UseCash\":true}");
        Assert.True(TestScene.RunUntil(() => !ui.gameObject.activeSelf));
    }

    [Fact]
    public void TrialOpensOnTheFirstTrialWithTheBattleScreenItsSweepNeeds()
    {
        // A new GuildTrialInfo drops any trial state left by an earlier test.
        GuildTrialInfo.Instance = new GuildTrialInfo();
        Login("g9", @"""Guild_Trial_Info"": [{""TrialList"": [{""TrialID"": 60002, ""Times"": 3}, {""TrialID"": 60001}]}],");
        Tap("HeroUIManager.Show kGuildTrail");
        Recv("Guild_Trial_Info {}");
        Assert.True(TestScene.RunUntil(() => QuestManager.Instance.IsGuildTrialMode));
        // The current trial is the first in the list, 60002, not the lower id, and its Times of 3
        // fills the sweep label.
        Assert.Equal(60002, GuildTrialInfo.Instance.CurTrialID);
        Assert.Equal("3 times", HeroUIStateGuildTrial.Instance._wipeOutTimesLabel.text);
        Assert.NotNull(AdvQuestUI.Instance);
    }

    [Fact]
    public void AltarRowsShowTableIconNameOccupierAndOpenTheAltar()
    {
        // Altar 1 is held by a player of another guild; altar 2 is unheld.
        Login("g9", @"""guild_newwar_info"": [{""result"": 0, ""altars"": [{""Id"": 1, ""occupatUserName"": ""Bob"", ""occupatGuildName"": ""Wolves""}, {""Id"": 2}]}],");
        Tap("GuildPVPInfo.Send_GuildNewWar_Info");
        Recv("guild_newwar_info {}");
        Assert.True(TestScene.RunUntil(() => GuildPVPInfo.Instance.AltarGrid.GetComponentsInChildren<AltarInfo>().Length == 2));
        AltarInfo[] rows = GuildPVPInfo.Instance.AltarGrid.GetComponentsInChildren<AltarInfo>();
        Assert.Equal(new[] { "altar_fire", "Altar of Fire", "Bob", "Wolves" }, new[] { rows[0].Sprite_Altar.spriteName, rows[0].Label_AltarName.text, rows[0].Label_AltarPlayer.text, rows[0].Label_GuildName.text });
        // An unheld altar shows "None" as its guild.
        Assert.Equal("None", rows[1].Label_GuildName.text);
        UICamera.Notify(rows[0].gameObject, "OnClickAttack", null);
        // Attack opens the altar screen under that altar's name.
        Assert.True(AltarUI.Instance.gameObject.activeSelf);
        Assert.Equal("Altar of Fire", AltarUI.Instance.LabelName.text);
    }
}
