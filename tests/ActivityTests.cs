/*
 * Drives the activity windows end to end against a scripted local server. Each test logs in with
 * canned replies, taps UI handlers by name through the launcher, and then checks both the widgets
 * and the server's log. LoggedIn builds the reply set, starts the server, waits for the login
 * result and hands the log to the body. Most bodies then open the window through OpenWindow and
 * inspect rows fetched by Row. The server logs each request it receives as "recv Name {json}", so
 * asserting on that text shows what the client sent and how often.
 */
using System;
using System.IO;
using GameServer;
using GameStart;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test in the "Engine" collection runs one at a time under xUnit. That matters because they
/// all share singletons such as ClientSocket.Instance and ActivityUIManager.Instance.
/// </summary>
[Collection("Engine")]
public class ActivityTests
{
    /// <summary>
    /// Shared replies: 10301 is claimable (state 1) and the other activities are not. The type 1
    /// slot reply carries two rows with goals 1000 and 3000, and the info gives progress 1200 in
    /// param. The last entry is a successful reward reply.
    /// </summary>
    const string Window = @"
        ""Activity_Info"": [{""info"": [{""activity_id"": 10301, ""state"": 1}, {""activity_id"": 10302, ""state"": 0},
                                    {""activity_id"": 10401, ""state"": 0, ""param"": 1200}, {""activity_id"": 10402, ""state"": 0, ""param"": 1200}]}],
        ""Activity_Info_Slot"": [{""result"": 0, ""type"": 1, ""Slots"": [{""ID"": 10401, ""ItemIDs"": [7101], ""ItemCount"": [5000], ""ConditionValue1"": 1000},
                                                                {""ID"": 10402, ""ItemIDs"": [7102], ""ItemCount"": [20], ""ConditionValue1"": 3000}]}],
        ""Activity_GetReward"": [{""result"": 0}]";

    /// <summary>Logs in with the login replies and these (which replace any of the same type), runs the body, then closes the connection.</summary>
    static void LoggedIn(string replies, Action<StringWriter> body)
    {
        StringWriter log = new ServerLog();
        JObject all = JObject.Parse(LoginTests.Replies);
        // The replies are written as bare object members, hence the added braces. Replace makes a
        // test's array stand in for the login array of the same name. Json.NET's default, Concat,
        // would instead append the test's entries after the login ones.
        all.Merge(JObject.Parse("{" + replies + "}"), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
        using (Server server = new Server(all.ToString(), log))
        {
            server.Start(ServerSettings.Load().port);
            // ClientSocket.Instance outlives each test, so the stale result is cleared first;
            // otherwise the wait below could pass on an earlier login.
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            // RunUntil's result is asserted, so a login that never completes fails here rather
            // than deep inside the body.
            Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
            // Shutdown runs in finally so a failing assertion still closes the client before the
            // using block disposes the server.
            try { body(log); }
            finally { ClientSocket.Instance.Shutdown(); }
        }
    }

    /// <summary>
    /// Uses the same "ActivityUIRewardSlot#n" path that the tap commands use, so Row(1) is the row
    /// that "tap ActivityUIRewardSlot#1..." hits.
    /// </summary>
    static ActivityUIRewardSlot Row(int n) { return (ActivityUIRewardSlot)Launcher.FindComponent("ActivityUIRewardSlot#" + n); }

    static void OpenWindow()
    {
        Launcher.Run("tap TownLobbyUI.OnActivityButtonClick");
        Assert.True(TestScene.RunUntil(() => ActivityUIManager.Instance.gameObject.activeSelf));
        // The two extra frames come after the window turns active, because the callers read tabs
        // and rows immediately with no further wait.
        Engine.RunFrames(2);
    }

    [Fact]
    public void TheWindowShowsATabPerTypeTheFirstTabsRowsAndAServerFedTabAsksForItsRows()
    {
        LoggedIn(Window, log =>
        {
            OpenWindow();
            ActivityUIManager manager = ActivityUIManager.Instance;
            // One tab per activity type in the reply. The 103xx ids fall under FreshMan and the
            // 104xx ids under ConsumeRecharge. Only FreshMan has a state 1 entry, so only its tab
            // shows the new sign.
            Assert.Equal(2, manager.TabDic.Count);
            ActivityUITab newcomer = manager.TabDic[ActivityUIConst.ActivityType.FreshMan];
            Assert.Equal("Newcomer", newcomer.ActivityText.text);
            Assert.Equal("activity_tab_fresh_man", newcomer.ActivityIcon.spriteName);
            Assert.True(newcomer.NewSign.gameObject.activeSelf);
            Assert.False(manager.TabDic[ActivityUIConst.ActivityType.ConsumeRecharge].NewSign.gameObject.activeSelf);
            Assert.Equal(ActivityUIConst.ActivityType.FreshMan, manager.CurActivityType);

            // Three items and two heroes: arrows; the row's text and name by its state.
            ActivityUIRewardSlot first = Row(1);
            // One row can mix items and heroes. Hero icons get an empty count, and the arrows only
            // appear when a row holds this many entries.
            ActivityUIItem[] icons = first.ItemParent.GetComponentsInChildren<ActivityUIItem>();
            Assert.Equal(new[] { "icon_gold", "hero_knight", "icon_gem", "hero_archer", "icon_potion" }, Array.ConvertAll(icons, i => i.Icon.spriteName));
            Assert.Equal(new[] { "10000", "", "20", "", "3" }, Array.ConvertAll(icons, i => i.Count.text));
            Assert.True(first.Arrows.activeSelf);
            Assert.Equal("Reach level 5", first.Notice.text);
            Assert.Equal("Newcomer", first.titleText.text);
            Assert.Equal("Claim", first.GetText.text);
            // Row names start with a letter that orders them: a for claimable, b for not reached,
            // c for claimed (see the VIP sign test).
            Assert.Equal("aGainReward10", first.name);
            ActivityUIRewardSlot second = Row(2);
            Assert.False(second.Arrows.activeSelf);
            Assert.Equal("Not reached", second.GetText.text);
            Assert.False(second.GetButton.isEnabled);
            Assert.Equal("bNotGainReward11", second.name);

            // This tab's rows come from the server: switching to it sends Activity_Info_Slot with
            // type 1, and the rows are filled from the two Slots in the reply.
            Launcher.Run("tap ActivityUITab#2.TabClick");
            Assert.True(TestScene.RunUntil(() => manager.CurActivityType == ActivityUIConst.ActivityType.ConsumeRecharge));
            Assert.Contains("recv Activity_Info_Slot {\"type\":1}", log.ToString());
            Assert.False(manager.GetPanel(ActivityUIConst.ActivityType.FreshMan).gameObject.activeSelf);
            Assert.Equal("icon_gold", Row(1).ItemParent.GetComponentInChildren<ActivityUIItem>().Icon.spriteName);
            Assert.Equal("5000", Row(1).ItemParent.GetComponentInChildren<ActivityUIItem>().Count.text);
            Assert.Equal("icon_gem", Row(2).ItemParent.GetComponentInChildren<ActivityUIItem>().Icon.spriteName);

            // The tab switches back without asking again.
            Launcher.Run("tap ActivityUITab#1.TabClick");
            // Asserted right after the tap with no wait, because switching back to an
            // already-built tab needs no server round trip.
            Assert.Equal(ActivityUIConst.ActivityType.FreshMan, manager.CurActivityType);
            Assert.True(manager.GetPanel(ActivityUIConst.ActivityType.FreshMan).gameObject.activeSelf);
            Assert.False(manager.GetPanel(ActivityUIConst.ActivityType.ConsumeRecharge).gameObject.activeSelf);
        });
    }

    [Fact]
    public void AnUnaskedReplyLightsTheLobbysBadgeOnlyTheButtonOpensTheWindowWhoseCloseShowsTheTopBar()
    {
        LoggedIn(Window, log =>
        {
            GameObject badge = TownLobbyUI.Instance.SpriteNewActivity.gameObject;
            // The badge is forced off first so that the wait below can only pass if the reply
            // turned it on.
            badge.SetActive(false);
            // Requests activity info without opening the window. The reply lights the lobby badge,
            // but the window stays closed.
            Launcher.Run("tap ActivityInfo.Send_Activity_Info");
            Assert.True(TestScene.RunUntil(() => badge.activeSelf));
            Assert.False(ActivityUIManager.Instance.gameObject.activeSelf);
            OpenWindow();
            Launcher.Run("tap ActivityUIManager.Hide");
            // Hiding the activity window brings the top bar back.
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
        });
    }

    [Fact]
    public void AClaimSendsGetRewardAndClearsTheNewMarkTheReplyMarksItClaimedAFullBagSendsNothing()
    {
        LoggedIn(Window, log =>
        {
            OpenWindow();
            ActivityUITab newcomer = ActivityUIManager.Instance.TabDic[ActivityUIConst.ActivityType.FreshMan];
            // Two hundred single stacks of item 7103 fill the bag. The claim is then refused on
            // the client, so no request is sent and the new sign stays lit.
            for (int uid = 1; uid <= 200; uid++)
                ItemInven.Instance.InfoLilsts[uid] = new ItemInfo { uid = uid, item_table_id = 7103, stack_count = 1 };

            Launcher.Run("tap ActivityUIRewardSlot#1.RewardClick");
            Assert.Equal("Your bag is full. Make room to claim the reward.", MessageBoxUI.Instance._messageLabel.text);
            Assert.True(newcomer.NewSign.gameObject.activeSelf);
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");

            ItemInven.Instance.InfoLilsts.Clear();
            Launcher.Run("tap ActivityUIRewardSlot#1.RewardClick");
            // Checked with no wait: the new sign clears on the tap itself, before the reply
            // arrives.
            Assert.False(newcomer.NewSign.gameObject.activeSelf);
            Assert.True(TestScene.RunUntil(() => Row(1).GetText.text == "Claimed"));
            // Splitting on the request name and requiring exactly one piece with the 10301 body
            // shows that the refused tap sent nothing and the second tap sent once.
            Assert.Single(log.ToString().Split("recv Activity_GetReward"), s => s.StartsWith(" {\"activityID\":10301}"));
            // The reply moves the stored state from 1 to 2, which is what disables the button and
            // shows "Claimed".
            Assert.Equal(2, Array.Find(ActivityInfo.Instance.CurActivityInfo.info, i => i.activity_id == 10301).state);
            Assert.False(Row(1).GetButton.isEnabled);
        });
    }

    [Fact]
    public void FirstRechargeShowsItsRowWithTheShopButtonUntilPaidThenClaimsWithoutTabs()
    {
        // The two Activity_Info replies are used in order. The first open sees 10201 at state 0
        // (unpaid); the reopen sees it at state 1.
        string replies = @"""Activity_Info"": [{""info"": [{""activity_id"": 10301, ""state"": 1}, {""activity_id"": 10201, ""state"": 0}]},
                                              {""info"": [{""activity_id"": 10201, ""state"": 1}]}],
                           ""Activity_GetReward"": [{""result"": 0}]";
        LoggedIn(replies, log =>
        {
            FirstRechargeUI window = FirstRechargeUI.Instance;
            ActivityUIFirstRecharge panel = window.activityUIFirstRecharge;
            Launcher.Run("tap FirstRechargeUI.Show");
            Assert.True(TestScene.RunUntil(() => window.gameObject.activeSelf));
            Engine.RunFrames(2);
            // Showing the first-recharge window fetches activity info itself with an empty body.
            // It does this without the activity manager, which stays closed.
            Assert.Contains("recv Activity_Info {}", log.ToString());
            Assert.False(ActivityUIManager.Instance.gameObject.activeSelf);
            ActivityUIRewardSlot row = Assert.Single(panel.RewardList);
            Assert.Equal("First Recharge", row.titleText.text);
            Assert.True(panel.BtnGoShop.gameObject.activeSelf);
            Assert.Equal("Recharge", panel.BtnGoShop.GetComponentInChildren<UILabel>().text);
            // While unpaid, the shop button stands in for the row's claim button.
            Assert.False(row.GetButton.gameObject.activeSelf);
            Launcher.Run("tap ActivityUIFirstRecharge.OnClickGoShop");
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
            Assert.Equal(ShopProductType.GEM, ShopUI.Instance._activeTab);

            Launcher.Run("tap FirstRechargeUI.onClickCloseBtn");
            Assert.False(window.isClickFirstRecharge);
            Assert.False(window.gameObject.activeSelf);

            Launcher.Run("tap FirstRechargeUI.Show");
            // Reopening asks again and gets the second reply. The wait holds until the row has
            // reached state 1.
            Assert.True(TestScene.RunUntil(() => window.gameObject.activeSelf && row.State == 1));
            Engine.RunFrames(2);
            Assert.Single(panel.RewardList);
            Assert.False(panel.BtnGoShop.gameObject.activeSelf);
            Assert.True(row.GetButton.gameObject.activeSelf);
            Launcher.Run("tap ActivityUIRewardSlot#1.RewardClick");
            Assert.True(TestScene.RunUntil(() => row.GetText.text == "Claimed"));
            Assert.Contains("recv Activity_GetReward {\"activityID\":10201}", log.ToString());
            // The claim went through the first-recharge panel alone, so the activity manager never
            // built any tabs.
            Assert.Empty(ActivityUIManager.Instance.TabDic);
        });
    }

    [Fact]
    public void RechargeNoticesShowProgressAndGoalDividedBy100OnTheDnyChannel()
    {
        LoggedIn(Window, log =>
        {
            OpenWindow();
            Launcher.Run("tap ActivityUITab#2.TabClick");
            // Each row shows the shared progress param against its own goal. Row 2 reads 1200 of
            // 3000, and row 1 reads 1200 of 1000, so progress is not capped at the goal.
            Assert.True(TestScene.RunUntil(() => Row(2).Notice.text == "Spent 1200 of 3000"));
            Assert.Equal("Spent 1200 of 1000", Row(1).Notice.text);

            string channel = PlatformContext.Instance.ChannelSid;
            // On the dny channel every figure is divided by 100: 1200 becomes 12, 3000 becomes 30
            // and 1000 becomes 10.
            PlatformContext.Instance.ChannelSid = VipUI.Instance.channelIdDny;
            try
            {
                // Leaving the tab and returning rebuilds the notices under the new channel.
                Launcher.Run("tap ActivityUITab#1.TabClick");
                Launcher.Run("tap ActivityUITab#2.TabClick");
                Assert.True(TestScene.RunUntil(() => Row(2).Notice.text == "Spent 12 of 30"));
                Assert.Equal("Spent 12 of 10", Row(1).Notice.text);
            }
            finally { PlatformContext.Instance.ChannelSid = channel; }
        });
    }

    [Fact]
    public void AVipBagShowsPricesBuysWithEnoughGemsElseItsBoxOpensTheGemTab()
    {
        string replies = @"""Login"": [{""nickname"": ""Alice"", ""rmb"": 1550, ""vip"": 1}],
                           ""Activity_Info"": [{""info"": [{""activity_id"": 10701, ""state"": 1}]}],
                           ""Activity_GetReward"": [{""result"": 0}],
                           ""User_Info"": [{""gem"": 400}]";
        LoggedIn(replies, log =>
        {
            OpenWindow();
            ActivityUIRewardSlot bag = Row(1);
            // The notice shows the login's rmb as VIP points.
            Assert.Equal("VIP points: 1550", bag.Notice.text);
            Assert.Equal("Was 300 gems", bag.currentPrice.text);
            Assert.Equal("Now 100 gems", bag.lastPrice.text);
            Assert.Equal("Buy", bag.GetText.text);

            // With 99 gems against a price of 100, the tap opens a message box and sends nothing.
            // Its OK button switches the top bar to the activity shop state and opens the gem tab.
            UserInfo.Instance.UserInfoData.gem = 99;
            Launcher.Run("tap ActivityUIRewardSlot#1.RewardClick");
            Assert.Equal("Not enough gems. Buy gems?", MessageBoxUI.Instance._messageLabel.text);
            Assert.Equal("OK", MessageBoxUI.Instance._okLabel.text);
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.Equal(TopInfoUI.TopInfoUIState.kActivityUIshop, TopInfoUI.Instance._state);
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
            Assert.Equal(ShopProductType.GEM, ShopUI.Instance._activeTab);
            Assert.DoesNotContain("recv Activity_GetReward", log.ToString());

            // Exactly 100 gems is enough, so the purchase request goes out.
            UserInfo.Instance.UserInfoData.gem = 100;
            Launcher.Run("tap ActivityUIRewardSlot#1.RewardClick");
            // The gem total comes back as 400 from the User_Info request made after the purchase,
            // not from local arithmetic.
            Assert.True(TestScene.RunUntil(() => UserInfo.Instance.UserInfoData.gem == 400 && bag.GetText.text == "Bought"));
            Assert.Contains("recv Activity_GetReward {\"activityID\":10701}", log.ToString());
            Assert.Contains("recv User_Info {}", log.ToString());
        });
    }

    [Fact]
    public void VipSignPutsEarlierRowsLastVipRewardShowsProgressWeeklyAndYearlyCardsToBuyShowTheShopButton()
    {
        string replies = @"""Login"": [{""nickname"": ""Alice"", ""rmb"": 1550, ""vip"": 1}],
                           ""Activity_Info"": [{""info"": [{""activity_id"": 10801, ""state"": 2}, {""activity_id"": 10802, ""state"": 1}, {""activity_id"": 10803, ""state"": 0},
                                                          {""activity_id"": 11101, ""state"": 0}, {""activity_id"": 10901, ""state"": 0}, {""activity_id"": 11001, ""state"": 0}]}]";
        LoggedIn(replies, log =>
        {
            OpenWindow();
            ActivityUIBase sign = ActivityUIManager.Instance.GetPanel(ActivityUIConst.ActivityType.VipSignReward);
            // The reply lists 10801 (state 2) first, but it is placed last as "c…". The claimable
            // 10802 comes first and the unreached 10803 second.
            Assert.Equal(new[] { "aGainReward11", "bNotGainReward12", "cGainedReward10801" }, Array.ConvertAll(sign.RewardParents.GetChildList().ToArray(), t => t.name));
            Assert.All(sign.RewardList, row => Assert.Equal("VIP points: 1550", row.Notice.text));

            Launcher.Run("tap ActivityUITab#2.TabClick");
            Engine.RunFrames(2);
            ActivityUIVipReward vip = (ActivityUIVipReward)Launcher.FindComponent("ActivityUIVipReward");
            Assert.Equal("VIP 1", vip.VipGradeLabelInTitle.text);
            Assert.Equal("1550/3000", vip.VipExpLabel.text);
            // The label and the fill use the same ratio: 1550 / 3000 ≈ 0.5167, compared to four
            // decimals.
            Assert.Equal(1550f / 3000f, vip.VipExpForeSprite.fillAmount, 4);

            Launcher.Run("tap ActivityUITab#3.TabClick");
            Engine.RunFrames(2);
            ActivityUIWeeklyCard weekly = (ActivityUIWeeklyCard)Launcher.FindComponent("ActivityUIWeeklyCard");
            // An unbought weekly card (state 0) shows the shop button and hides its row's claim
            // button.
            Assert.True(weekly.BtnGoShop.gameObject.activeSelf);
            Assert.False(Row(1).GetButton.gameObject.activeSelf);
            Assert.Equal("Buy", weekly.StaticLabel[2].text);
            Launcher.Run("tap ActivityUIWeeklyCard.OnClickGoShop");
            Assert.Equal(ShopProductType.GEM, ShopUI.Instance._activeTab);
            Assert.True(ShopUI.Instance.gameObject.activeSelf);

            Launcher.Run("tap ActivityUITab#4.TabClick");
            Engine.RunFrames(2);
            // The yearly card at state 0 behaves the same way.
            Assert.True(((ActivityUIYearlyCard)Launcher.FindComponent("ActivityUIYearlyCard")).BtnGoShop.gameObject.activeSelf);
            Assert.False(Row(1).GetButton.gameObject.activeSelf);
        });
    }
}
