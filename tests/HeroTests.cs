/*
 * Runs the hero screens end to end against a local scripted server: each test builds a Session
 * that logs in, reaches the town lobby and opens hero management, then drives the UI through
 * Launcher taps and direct calls. It checks both the packets the client sends, as "recv" lines in
 * the server log, and the labels and state the client shows after the scripted replies. Each reply
 * key maps a packet name to a list of replies that later sends use in turn, so the order of
 * requests within a test matters. Tests share engine singletons through the "Engine" collection,
 * and Session disposal tears down both sockets between them.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// The hero screen, opened from the town lobby after login: Aria (uid 11, level 15) leads;
/// Bram (12) and Cora (13) are the others; the saved party is party 1.
/// </summary>
[Collection("Engine")]
public class HeroTests
{
    /// <summary>
    /// Saved party 1 is [12, 0, 0], so its first slot is Bram (uid 12); this is why the team
    /// screen's first member label reads "Bram" before any tab is picked. Only Aria carries a
    /// specialization list, and no hero has an enchant field, so all start at +0.
    /// </summary>
    const string Heroes = @"{""hero"": [{""uid"": 11, ""hero_table_id"": 10101, ""level"": 15, ""specializatio_list"": [101, 201, 301]},
        {""uid"": 12, ""hero_table_id"": 10102, ""level"": 8}, {""uid"": 13, ""hero_table_id"": 10103, ""level"": 3}],
        ""party"": [[11, 12, 0], [12, 0, 0], [0, 0, 0]], ""selectPartyNumber"": 1}";

    /// <summary>
    /// Owns one scripted server and the client connection for a single test; it must be disposed,
    /// which the tests do with using blocks, so the next test can bind the same port.
    /// </summary>
    sealed class Session : IDisposable
    {
        /// <summary>
        /// Every packet the server takes in is written here as "recv &lt;name&gt; &lt;json&gt;",
        /// and the tests search this text to prove what was or was not sent.
        /// </summary>
        public readonly StringWriter Log = new ServerLog();
        readonly Server _server;

        /// <summary>Logs in, waits for the town lobby (the server sends the heroes) and taps its hero button.</summary>
        public Session(string replies, string user = @"{""gold"": 5000, ""gem"": 100, ""friendship_point"": 500}",
            string items = @"{""item"": [{""uid"": 1, ""item_table_id"": 3171, ""stack_count"": 5}, {""uid"": 2, ""item_table_id"": 3172, ""stack_count"": 1}]}")
        {
            // The login replies are a JSON object, so dropping its closing brace lets more packet
            // keys be appended and the object closed again. The fixed replies below are followed
            // by the test's own ones only when these are not empty.
            string login = LoginTests.Replies.Trim().TrimEnd('}');
            _server = new Server(login + @", ""Event_Popup"": [{""result"": 0, ""popup_ids"": []}], ""Town_Info"": [{""town_objects"": []}], ""User_Info"": [" + user
                + @"], ""Hero_Inven"": [" + Heroes + @"], ""Item_Inven"": [" + items + "]" + (replies.Length > 0 ? ", " + replies : "") + "}", Log);
            // The port comes from the client's own settings so the client connects to this server.
            _server.Start(ServerSettings.Load().port);
            // The socket singleton lives across tests, so the previous test's login result is
            // cleared before the login scene starts.
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            // Waiting on both the lobby and the item inventory request makes sure the login
            // sequence has run far enough for the pushed heroes below to be taken in.
            Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.gameObject.activeSelf && Log.ToString().Contains("recv Item_Inven")));
            _server.Push("Hero_Inven", Heroes);
            // Gold above zero shows that User_Info was applied; every later check of costs or
            // shortages relies on these three inventories being loaded.
            Assert.True(TestScene.RunUntil(() => HeroInven.Instance.IsUpdate && ItemInven.Instance.IsUpdate && UserInfo.Instance.UserInfoData.gold > 0));
            // Three frames let the hero screen build its cards and the team panel before the test
            // body looks for them.
            Launcher.Run("tap TownLobbyUI.OnClickHeroManagement");
            Engine.RunFrames(3);
        }

        /// <summary>Waits until the server has received the packet line.</summary>
        public bool Got(string line) { return TestScene.RunUntil(() => Log.ToString().Contains(line)); }

        public void Dispose()
        {
            // The client side is shut down before the server it is connected to is disposed.
            ClientSocket.Instance.Shutdown();
            _server.Dispose();
        }
    }

    /// <summary>
    /// The cast throws if the component found under that name is of another type, so a wrong name
    /// fails the test at once.
    /// </summary>
    static T Find<T>(string name) where T : Component { return (T)Launcher.FindComponent(name); }

    /// <summary>
    /// Returns null while the message box is hidden, so a RunUntil comparing its text keeps waiting
    /// until a box with that exact text opens.
    /// </summary>
    static string Box() { return MessageBoxUI.Instance.gameObject.activeSelf ? MessageBoxUI.Instance._messageLabel.text : null; }

    /// <summary>Opens the active hero (the first card) and taps the info panel's button.</summary>
    static void Open(string button)
    {
        Launcher.Run("tap HeroUISlotHero#1.OnClick");
        Engine.RunFrames(2);
        if (button != null)
        {
            Launcher.Run("tap HeroUIInfo." + button);
            Engine.RunFrames(2);
        }
    }

    [Fact]
    public void TeamShowsTheSavedPartyAndSavesAPickedOne()
    {
        // The one Hero_Team reply echoes the saved parties, so the tab switch below is accepted
        // without any change to the parties.
        using (Session s = new Session(@"""Hero_Team"": [{""party"": [[11, 12, 0], [12, 0, 0], [0, 0, 0]]}]"))
        {
            HeroUITeam team = Find<HeroUITeam>("HeroUITeam");
            // The tab that is on matches selectPartyNumber 1 from the hero data.
            Assert.True(team._tabs[1].value);
            Assert.Equal("Bram", team._memberLabels[0].text);
            Assert.Equal(TopInfoUI.TopInfoUIState.kHeroUITeam, TopInfoUI.Instance._state);
            // One card per hero: uids 11, 12 and 13.
            Assert.Equal(3, HeroUIShare.Instance.HeroUICardLists.Count);

            Launcher.Run("tap HeroUITeam.OnClickTab1");
            // Tab 1 as shown in the UI maps to team index 0. The whole party array is sent, not
            // only the picked party.
            Assert.True(s.Got("recv Hero_Team {\"team\":0,\"party\":[[11,12,0],[12,0,0],[0,0,0]]}"));
            // The selected party in the data follows only after the server's reply is handled,
            // hence the wait before the tab and label checks.
            Assert.True(TestScene.RunUntil(() => HeroInven.Instance.HeroInvenData.selectPartyNumber == 0));
            Assert.True(team._tabs[0].value);
            Assert.False(team._tabs[1].value);
            Assert.Equal("Aria", team._memberLabels[0].text);
        }
    }

    [Fact]
    public void TeamSendsNothingOutsideThePartiesOrWithoutALeader()
    {
        // No Hero_Team reply is scripted, so only what the client sends is checked here.
        using (Session s = new Session(""))
        {
            // Team 3 is past the last of the three parties.
            HeroUIStateTeam.Instance.Send_C2S_Hero_Team(3, HeroInven.Instance.HeroInvenData.party);
            // Party 0 of this array starts with 0, so it has no leader.
            HeroUIStateTeam.Instance.Send_C2S_Hero_Team(0, new int[][] { new[] { 0, 12, 0 } });
            // Party 1 has no leader though party 0 has one.
            HeroUIStateTeam.Instance.Send_C2S_Hero_Team(1, new int[][] { new[] { 11, 12, 0 }, new[] { 0, 12, 0 }, new[] { 0, 0, 0 } });
            // The only valid request of the four: team 1 with the saved parties.
            HeroUIStateTeam.Instance.Send_C2S_Hero_Team(1, HeroInven.Instance.HeroInvenData.party);
            Assert.True(s.Got("recv Hero_Team {\"team\":1,\"party\":[[11,12,0],[12,0,0],[0,0,0]]}"));
            // Splitting on the packet name leaves one piece per send that starts with the space
            // before its JSON. Exactly one such piece shows that the three earlier calls sent
            // nothing.
            Assert.Single(s.Log.ToString().Split("recv Hero_Team"), x => x.StartsWith(" "));
        }
    }

    [Fact]
    public void TeamAutoPickSendsAndKeepsTheSavedParty()
    {
        using (Session s = new Session(@"""Hero_Team"": [{""party"": [[11, 12, 0], [12, 0, 0], [0, 0, 0]]}]"))
        {
            // Team -1 is the auto pick. The expected packet carries team 1, the saved selection,
            // rather than -1.
            HeroUIStateTeam.Instance.Send_C2S_Hero_Team(-1, HeroInven.Instance.HeroInvenData.party);
            Assert.True(s.Got("recv Hero_Team {\"team\":1,"));
            Assert.True(TestScene.RunUntil(() => HeroTeamUI.Instance._isUpdate));
            // A second more of frames gives the client a chance to change the selection after the
            // reply. The check below expects it to stay at 1.
            Engine.RunSeconds(1f);
            Assert.Equal(1, HeroInven.Instance.HeroInvenData.selectPartyNumber);
        }
    }

    [Fact]
    public void InfoShowsTheTappedHeroAndItsModel()
    {
        using (Session s = new Session(""))
        {
            // The second card is Bram, so the info panel and model must follow the tapped card and
            // not the leader.
            Launcher.Run("tap HeroUISlotHero#2.OnClick");
            Engine.RunFrames(2);
            Assert.Equal(12, HeroInven.Instance.ActiveHero.uid);
            Assert.Equal(HeroUIConst.StateType.kStateInfo, HeroUIManager.Instance.GetState());
            HeroUIInfo info = HeroUIInfo.Instance;
            // Level, name and enchant come straight from the hero data (level 8, no enchant). The
            // three stat values come from tables not shown in this file.
            Assert.Equal(new[] { "Bram", "Lv.8", "+0", "60", "90", "700" },
                new[] { info._nameLabel.text, info._levelLabel.text, info._enchantLabel.text, info._attackLabel.text, info._defenseLabel.text, info._hpLabel.text });
            Assert.True(HeroUIModelManager.Instance.gameObject.activeSelf);
            Assert.Equal("hero_bram", HeroUIModelManager.Instance._holder.transform.GetChild(0).name);
            // The shared card list is hidden while the single hero's info is shown.
            Assert.False(HeroUIShareList.Instance.gameObject.activeSelf);
        }
    }

    [Fact]
    public void EnchantMaterialsShowHaveAndNeedAndTheCostOfPickedCards()
    {
        // Gold 500 against a cost of 1000 and one material item against two needed: both counts
        // must show in the colour-tagged shortage form.
        using (Session s = new Session("", @"{""gold"": 500, ""gem"": 100}", @"{""item"": [{""uid"": 1, ""item_table_id"": 3171, ""stack_count"": 1}]}"))
        {
            Open("OnClickUP");
            HeroUIUP up = HeroUIUP.Instance;
            Assert.Equal("[FF0000]1/2", up.LabelEnchantMaterialCount.text);
            Assert.Equal("[FF0000]500/1000", up.LabelGoldCount.text);
            // Current stats for the enchant of Aria, who is at +0: the next step is +1, followed
            // by the three stat values.
            Assert.Equal(new[] { "+1", "110", "55", "550" }, Array.ConvertAll(up._statusCurrent, l => l.text));

            // Bram's card, the list's first: the enchant's list leaves Aria out.
            HeroUISlotHero bram = HeroUIShare.Instance.HeroUICardLists[0];
            // Picking a card puts it into the first free material slot, slot 1, because slot 0
            // holds the hero being enchanted.
            bram.OnClick();
            Assert.Equal(12, up._heroCardObjs[1]._heroData.uid);
            // One picked card gives a price of 80 and a gem cost of 5. Its rate of 80 out of 100
            // fills the bar to 0.8.
            Assert.Equal("80", up._price.text);
            Assert.Equal("5", up.ConsumeGemLabel.text);
            Assert.Equal("80/100", up._successRate.text);
            Assert.Equal(0.8f, up._successExpSprite.fillAmount, 3);

            // The one-key pick adds every remaining card. Only Cora (uid 13) is left, so slot 2
            // fills and slot 3 shows as empty. The totals rise from 80 and 5 to 200 and 10, so
            // Cora adds 120 price and 5 gems. The preview enchant on the base card shows +1.
            up.OnOneKeyHeroUP();
            Assert.Equal(13, up._heroCardObjs[2]._heroData.uid);
            Assert.Equal(HeroUIConst.StateTypeCard.kNoTeamCard, up._heroCardObjs[3].CardState);
            Assert.Equal("200", up._price.text);
            Assert.Equal("10", up.ConsumeGemLabel.text);
            Assert.Equal("+1", up._heroCardObjs[0]._heroEnchant.text);

            // Clearing the picks must reset the slots, the costs, the preview and the bar, and
            // return every card in the shared list to normal.
            up.CancelAllSelect();
            Assert.Equal(HeroUIConst.StateTypeCard.kNoTeamCard, up._heroCardObjs[1].CardState);
            Assert.Equal(new[] { "0", "0", "+0" }, new[] { up._price.text, up.ConsumeGemLabel.text, up._heroCardObjs[0]._heroEnchant.text });
            Assert.Equal(0f, up._successExpSprite.fillAmount);
            Assert.All(HeroUIShare.Instance.HeroUICardLists, c => Assert.Equal(HeroUIConst.StateTypeCard.kNormal, c.CardState));

            // The return button leads back to the info panel the enchant screen was opened from.
            Launcher.Run("tap HeroUIUP.OnClickReturnBtn");
            Assert.True(HeroUIInfo.Instance.gameObject.activeSelf);
        }
    }

    [Fact]
    public void EnchantBeginChecksMaxGoldAndGems()
    {
        using (Session s = new Session(""))
        {
            Open("OnClickUP");
            HeroUIUP up = HeroUIUP.Instance;
            // Picking the second card of the enchant list, which leaves Aria out, gives a gem cost
            // that the shortage checks below compare against.
            HeroUIShare.Instance.HeroUICardLists[1].OnClick();
            UserInfoData user = UserInfo.Instance.UserInfoData;

            // With 30 gold the shortfall is offered in gems at 1 gem. Accepting moves the enchant
            // to stage 1.
            user.gold = 30;
            up.OnClickHeroUPBegin();
            Assert.Equal("Not enough gold. Use 1 gems instead?", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.Equal(1, HeroUIStateUP.Instance.GetStage());

            user.gold = 5000;
            // With 2 gems the gem cost of the picked card is short, and OK opens the shop.
            user.gem = 2;
            up.OnClickHeroUPBegin();
            Assert.Equal("Not enough gems. Buy gems?", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.True(ShopUI.Instance.gameObject.activeSelf);

            // At enchant 20 the begin button refuses with the top-enchant message; the gold and
            // gem checks came first.
            HeroInven.Instance.ActiveHero.enchant = 20;
            up.OnClickHeroUPBegin();
            Assert.Equal("The hero is at its top enchant.", Box());
        }
    }

    [Fact]
    public void EnchantSendsAndShowsTheResultAfterTheAnimation()
    {
        // The first reply succeeds with Aria at enchant 1. The second carries error code 3, which
        // must show the failure box.
        using (Session s = new Session(@"""Hero_Enchant"": [{""errorCode"": 0, ""hero"": {""uid"": 11, ""hero_table_id"": 10101, ""level"": 15, ""enchant"": 1}}, {""errorCode"": 3}]"))
        {
            Open("OnClickUP");
            Launcher.Run("tap HeroUIUP.OnClickEnchantBtn");
            Assert.True(s.Got("recv Hero_Enchant {\"uid\":11}"));
            // Stage 2 comes once the reply has been applied, and stage 3 only after the animation.
            // The result and the combat power popup are checked at those points.
            Assert.True(TestScene.RunUntil(() => HeroUIStateUP.Instance.GetStage() == 2));
            Assert.Equal(1, HeroInven.Instance.ActiveHero.enchant);
            Assert.True(TestScene.RunUntil(() => HeroUIStateUP.Instance.GetStage() == 3));
            Assert.True(FightRatioUI.Instance.gameObject.activeSelf);

            Launcher.Run("tap HeroUIUP.OnClickOK");
            Engine.RunFrames(2);
            Assert.Equal(HeroUIConst.StateType.kStateUP, HeroUIManager.Instance.GetState());
            // After OK the enchant screen is built again from the new data, so the "before" column
            // now starts at +1.
            Assert.Equal("+1", HeroUIUP.Instance._statusBefore[0].text);

            Launcher.Run("tap HeroUIUP.OnClickEnchantBtn");
            Assert.True(TestScene.RunUntil(() => Box() == "The enchant failed."));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            // Accepting the failure box takes the enchant back to stage 0.
            Assert.Equal(0, HeroUIStateUP.Instance.GetStage());

            HeroInven.Instance.ActiveHero.enchant = 20;
            // With the hero at its top enchant, OK leaves the enchant screen for the info panel.
            Launcher.Run("tap HeroUIUP.OnClickOK");
            Assert.Equal(HeroUIConst.StateType.kStateInfo, HeroUIManager.Instance.GetState());
        }
    }

    [Fact]
    public void EnchantAsksForWhatIsShortInsteadOfSending()
    {
        using (Session s = new Session("", @"{""gold"": 500, ""gem"": 100}"))
        {
            Open("OnClickUP");
            // Gold is checked before materials: with 500 gold the box asks to buy gold, and OK
            // opens the shop on its gold tab.
            Launcher.Run("tap HeroUIUP.OnClickEnchantBtn");
            Assert.Equal("Not enough gold. Buy gold?", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.Equal(ShopProductType.GOLD, ShopUI.Instance._activeTab);

            UserInfo.Instance.UserInfoData.gold = 5000;
            // Emptying the item list and setting the stage up again leaves gold as the only thing
            // that is enough, so the material message shows next.
            ItemInven.Instance.InfoLilsts.Clear();
            HeroUIUP.Instance.SetupStageNew();
            Launcher.Run("tap HeroUIUP.OnClickEnchantBtn");
            Assert.Equal("Not enough enchant material.", Box());
            // Neither refusal may send the enchant request.
            Assert.DoesNotContain("recv Hero_Enchant", s.Log.ToString());
        }
    }

    [Fact]
    public void EnchantResetListsTheRefundAndReloadsOnSuccess()
    {
        using (Session s = new Session(@"""Hero_Reset"": [{""result"": 0}, {""result"": 1}]"))
        {
            Open("OnClickUP");
            // Each total goes to its own shard: grey and green differ at enchant 3.
            HeroInven.Instance.ActiveHero.enchant = 3;
            // At enchant 3 the refund is 6000 gold with white, grey and green shards. Below,
            // enchant 1 gives back only 1000 gold and two white shards, so the box lists only the
            // kinds that are actually returned.
            Launcher.Run("tap HeroUIUP.OnClickResertHeroBut");
            Assert.Equal("Reset the enchant? You get back:\nGold x6000\nWhite Shard x5\nGrey Shard x4\nGreen Shard x1", Box());
            // Declining sends nothing. The Hero_Reset in the log below is the one from the
            // accepted box.
            Launcher.Run("tap MessageBoxUI.OnNoBtnClick");
            HeroInven.Instance.ActiveHero.enchant = 1;
            Launcher.Run("tap HeroUIUP.OnClickResertHeroBut");
            Assert.Equal("Reset the enchant? You get back:\nGold x1000\nWhite Shard x2", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.True(s.Got("recv Hero_Reset {\"uidBase\":11}"));
            Assert.True(TestScene.RunUntil(() => Box() == "The hero's enchant was reset."));
            // Searching from the reset's place in the log shows that the item and hero inventories
            // were asked for again after the reset, not only at login.
            Assert.True(TestScene.RunUntil(() => s.Log.ToString().IndexOf("recv Item_Inven", s.Log.ToString().IndexOf("recv Hero_Reset")) > 0));
            Assert.True(TestScene.RunUntil(() => s.Log.ToString().IndexOf("recv Hero_Inven", s.Log.ToString().IndexOf("recv Hero_Reset")) > 0));
            Assert.True(s.Got("recv User_Info"));

            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            // Calling the start step straight away sends a second reset, which gets the scripted
            // result 1 and the failure box.
            Launcher.Run("tap HeroUIUP.StartResertHero");
            Assert.True(TestScene.RunUntil(() => Box() == "Reset failed."));
        }
    }

    [Fact]
    public void MaterialSourceListsQuestsAndOpensOneAsAnAdventure()
    {
        using (Session s = new Session(""))
        {
            Open("OnClickUP");
            // Lists the quests that drop the first enchant material. Only three rows are filled,
            // so the fourth slot stays hidden.
            Launcher.Run("tap HeroUIUP.CheckUpItems");
            HeroUIUP up = HeroUIUP.Instance;
            Assert.True(up.compoundItemUp.activeSelf);
            Assert.Equal("Where to get White Shard", up.checkTitleLabel.text);
            Assert.Equal(new[] { "Forest Path", "Forest Lake", "Elite Forest Path" },
                Array.ConvertAll(new[] { 0, 1, 2 }, i => up.SlotsCompondUp[i].transform.Find("desc").GetComponent<UILabel>().text));
            Assert.False(up.SlotsCompondUp[3].gameObject.activeSelf);

            UserInfoData user = UserInfo.Instance.UserInfoData;
            // Row 2 is Forest Lake. With no cleared quests it is not open. Once quests 10002 and
            // 20001 are given, it fails on the account level instead, so the level check comes
            // after the open check.
            Launcher.Run("tap PictureBoolUISlotCompond#2.ClickQuestInfo");
            Assert.Equal("This stage is not open yet.", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            user.quests = new[] { new QuestInfo { id = 10002 }, new QuestInfo { id = 20001 } };
            Launcher.Run("tap PictureBoolUISlotCompond#2.ClickQuestInfo");
            Assert.Equal("Needs account level 20.", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");

            // Only while the stage panel is hidden, and still after the elite row's refusal.
            QuestLobbyUI.Instance.Show();
            Launcher.Run("tap PictureBoolUISlotCompond#1.ClickQuestInfo");
            Assert.Equal(HeroUIConst.StateType.kStateUP, HeroUIManager.Instance.GetState());
            QuestLobbyUI.Instance.Hide();
            // Row 3 is the elite stage, which asks for its common stage to be cleared first.
            Launcher.Run("tap PictureBoolUISlotCompond#3.ClickQuestInfo");
            Assert.Equal("Clear the common stage first.", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            // Row 1 opens quest 10001 as an adventure. The enchant panel is hidden and the top bar
            // switches to its compound state, which the back steps below undo.
            Launcher.Run("tap PictureBoolUISlotCompond#1.ClickQuestInfo");
            Assert.Equal(HeroUIConst.StateType.kStateAdv, HeroUIManager.Instance.GetState());
            Assert.Equal(HeroUIConst.ContentType.kAdv, HeroUIManager.Instance._contentType);
            Assert.Equal(10001, QuestManager.Instance.CurCurQuestID);
            Assert.False(up.gameObject.activeSelf);
            Assert.Equal(TopInfoUI.TopInfoUIState.kHeroUpCompound, TopInfoUI.Instance._state);

            // Back: the adventure's team (shown twice) to its ready panel with the bar, the ready panel to the enchant.
            Launcher.Run("tap HeroUIManager.SwitchState kStateTeam");
            Engine.RunFrames(2);
            Open("OnClickBack");
            Assert.Equal(TopInfoUI.TopInfoUIState.kHeroUIAdvTeam, TopInfoUI.Instance._state);
            // The first back returns to the adventure's ready panel with the top bar still
            // visible. The second returns to the enchant screen and shows it again.
            Launcher.Run("tap TopInfoUI.OnClickBack");
            Assert.Equal(HeroUIConst.StateType.kStateAdv, HeroUIManager.Instance.GetState());
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
            Launcher.Run("tap TopInfoUI.OnClickBack");
            Assert.Equal(HeroUIConst.StateType.kStateUP, HeroUIManager.Instance.GetState());
            Assert.True(up.gameObject.activeSelf);
        }
    }

    [Fact]
    public void MixSendsBothHeroesAndPutsTheNewOneInTheirPlace()
    {
        using (Session s = new Session(@"""Hero_Mix"": [{""hero"": {""uid"": 14, ""hero_table_id"": 10103, ""level"": 1}}, {""hero"": {""uid"": 0}},
            {""hero"": {""uid"": 15, ""hero_table_id"": 10101, ""level"": 1}}]"))
        {
            Open("OnClickMix");
            // Uid 99 belongs to no hero, so this call must send nothing. The last check of this
            // block confirms it, and the first Hero_Mix reply is kept for the real mix below.
            HeroUIStateMix.Instance.Send_C2S_Hero_Mix(11, 99);
            HeroUIShare.Instance.HeroUICardLists[1].OnClick();
            Launcher.Run("tap HeroUIMix.OnClickMix");
            // The base is the shown hero Aria (11) and the material is Bram (12), the card picked
            // just before.
            Assert.True(s.Got("recv Hero_Mix {\"uidBase\":11,\"uidMaterial\":12,\"isTutorial\":false}"));
            Assert.True(TestScene.RunUntil(() => HeroInven.Instance.InfoLists.ContainsKey(14)));
            // The new hero 14 replaces both inputs in the inventory and becomes the active hero.
            Assert.False(HeroInven.Instance.InfoLists.ContainsKey(11) || HeroInven.Instance.InfoLists.ContainsKey(12));
            Assert.Equal(14, HeroInven.Instance.ActiveHero.uid);
            Assert.Equal(2, HeroUIStateMix.Instance.GetStage());
            // Only 13 and the new 14 remain as cards. They are sorted because the card order is
            // not what is under test.
            Assert.Equal(new[] { 13, 14 }, HeroUIShare.Instance.HeroUICardLists.ConvertAll(c => c._heroData.uid).OrderBy(u => u));
            Assert.Equal(14, HeroUIMix.Instance._baseCard._heroData.uid);
            // The new hero becomes the base for a further mix, and the material slot is empty
            // again.
            Assert.Null(HeroUIMix.Instance._materialCard._heroData);
            Assert.True(s.Got("recv User_Info"));
            Assert.DoesNotContain("\"uidMaterial\":99", s.Log.ToString());

            // The second reply carries hero uid 0, which counts as a failure: the box shows and
            // the material hero 13 is kept.
            HeroUIStateMix.Instance.Send_C2S_Hero_Mix(14, 13);
            Assert.True(TestScene.RunUntil(() => Box() == "The fusion failed."));
            Assert.True(HeroInven.Instance.InfoLists.ContainsKey(13));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");

            // A second mix shows its result and a list without the heroes it took.
            HeroUIShare.Instance.HeroUICardLists.Find(c => c._heroData.uid == 13).OnClick();
            Launcher.Run("tap HeroUIMix.OnClickMix");
            Assert.True(s.Got("recv Hero_Mix {\"uidBase\":14,\"uidMaterial\":13,"));
            Assert.True(TestScene.RunUntil(() => HeroInven.Instance.InfoLists.ContainsKey(15)));
            // After mixing 14 with 13, only the result 15 remains in the card list.
            Assert.Equal(new[] { 15 }, HeroUIShare.Instance.HeroUICardLists.ConvertAll(c => c._heroData.uid));
            Assert.Equal(15, HeroUIMix.Instance._resultCard._heroData.uid);
        }
    }

    [Fact]
    public void RandomLevelTakesOnlyARiseToSixtyAtMostAndAddsTheMasterOnce()
    {
        // Replies in order: 15 to 60 is applied; 60 to 60 changes nothing; 20 to 61 has a "before"
        // that is not the hero's level and goes past 60. The level must stay 60, and master id
        // 10101 may be added only once.
        using (Session s = new Session(@"""Hero_RandomLv"": [{""levelBefore"": 15, ""level"": 60}, {""levelBefore"": 60, ""level"": 60}, {""levelBefore"": 20, ""level"": 61}]"))
        {
            Open("OnClickRandomLv");
            Launcher.Run("tap HeroUIRandomLv.OnClickRandomLv");
            Assert.True(s.Got("recv Hero_RandomLv {\"uid\":11}"));
            Assert.True(TestScene.RunUntil(() => HeroUIStateRandomLv.Instance.isUpdate));
            Assert.Equal(60, HeroInven.Instance.ActiveHero.level);
            Assert.Equal(new[] { 10101 }, HeroInven.Instance.HeroInvenData.hero_master_ids);
            Engine.RunFrames(2);
            Assert.Equal("Lv.60", Find<HeroUIRandomLv>("HeroUIRandomLv")._levelLabel.text);

            for (int i = 0; i < 2; i++)
            {
                HeroUIStateRandomLv.Instance.Send_C2S_Hero_RandomLv(11);
                // The flag drops on send and rises on the reply, so each loop turn waits for its
                // own reply.
                Assert.False(HeroUIStateRandomLv.Instance.isUpdate);
                Assert.True(TestScene.RunUntil(() => HeroUIStateRandomLv.Instance.isUpdate));
            }
            Assert.Equal(60, HeroInven.Instance.ActiveHero.level);
            Assert.Equal(new[] { 10101 }, HeroInven.Instance.HeroInvenData.hero_master_ids);
        }
    }

    [Fact]
    public void InheritNeedsEveryCostAndAnAssistThenSendsAndRebuilds()
    {
        using (Session s = new Session(@"""Hero_Herit"": [{""result"": 0}]"))
        {
            Open("OnClickHerit");
            HeroUIStateHerit herit = HeroUIStateHerit.Instance;
            // One of one material is needed, and the coin label stays white because the coin cost
            // is met. The button stays off until an assist hero is picked.
            Assert.Equal("1/1", herit.heritMaterialCount.text);
            Assert.Equal(Color.white, herit.heritCoinLabel.color);
            Assert.False(herit.heritBut.enabled);

            // The fifth card is the assist Bram. The main card shows Bram's level 8 and the assist
            // Lv.1 with +0, so the assist's values are shown as after the inherit.
            Launcher.Run("tap HeroCard#5.OnClick");
            Assert.True(herit.heritBut.enabled);
            HeroCard main = herit.heritHeroMain.GetComponent<HeroCard>(), assist = herit.heritheroAssist.GetComponent<HeroCard>();
            Assert.Equal(new[] { "Lv.8", "+0", "Lv.1", "+0" }, new[] { main._levelLabel.text, main._enchantLabel.text, assist._levelLabel.text, assist._enchantLabel.text });

            // At 5 gems the gem label turns red, and the button stays off even with the assist
            // picked again.
            UserInfo.Instance.UserInfoData.gem = 5;
            herit.SetHeritView();
            Launcher.Run("tap HeroCard#5.OnClick");
            Assert.Equal(Color.red, herit.heritGemLabel.color);
            Assert.False(herit.heritBut.enabled);

            UserInfo.Instance.UserInfoData.gem = 100;
            herit.SetHeritView();
            Launcher.Run("tap HeroCard#5.OnClick");
            // Sends the main hero 11 and the assist 12. After result 0, User_Info is asked for
            // again and the done box shows.
            Launcher.Run("tap HeroUIStateHerit.SendHeritQuest");
            Assert.True(s.Got("recv Hero_Herit {\"mainHeroUid\":11,\"assistHeroUid\":12}"));
            Assert.True(s.Got("recv User_Info"));
            Assert.True(TestScene.RunUntil(() => Box() == "Inherit done."));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            // After the inherit the view is empty again: the button is off and the assist's labels
            // are hidden.
            Assert.False(herit.heritBut.enabled);
            Assert.False(assist._levelLabel.gameObject.activeInHierarchy);
            Assert.Equal("Inherit", TopInfoUI.Instance._titleLabel.text);
            // Back leaves the inherit and clears the top title.
            Launcher.Run("tap TopInfoUI.OnClickBack");
            Assert.Equal("", TopInfoUI.Instance._titleLabel.text);
        }
    }

    [Fact]
    public void SkillsShowRowsAndUpgradeAfterTheConfirm()
    {
        // Replies in order: 501 up to grade 2; result 1 for too few hearts; result 7 for any other
        // error; then 503 up to grade 2, used for Bram at the end.
        using (Session s = new Session(@"""Hero_Skill_Upgrade"": [{""result"": 0, ""skill_table_id"": 501, ""skill_grade"": 2}, {""result"": 1}, {""result"": 7},
            {""result"": 0, ""skill_table_id"": 503, ""skill_grade"": 2}]"))
        {
            Open("OnClickSkill");
            HeroSkillUpgradeUI ui = HeroSkillUpgradeUI.Instance;
            Assert.False(HeroUIInfo.Instance.gameObject.activeSelf);
            // The heart count is the user's friendship_point of 500.
            Assert.Equal("500", ui._label_HeartCount.text);
            Assert.False(ui._skillSlotUI[2].gameObject.activeSelf);
            Assert.Equal("Slash  Lv.1", ui._skillSlotUI[0]._label_SkillName.text);
            Assert.True(ui._skillSlotUI[0].SkillUpgradeBtn.isEnabled);
            // The second skill is off because Aria is level 15, and it asks for level 30 when
            // tapped.
            Assert.False(ui._skillSlotUI[1].SkillUpgradeBtn.isEnabled);

            Launcher.Run("tap HeroSkillUpgradeSlotUI#2.OnUpgradeButtonClick");
            Assert.Equal("The hero must be level 30.", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Launcher.Run("tap HeroSkillUpgradeSlotUI#1.OnUpgradeButtonClick");
            // Grade 1 to 2 costs 100 of the 500 hearts, and OK sends the request.
            Assert.Equal("Upgrade for 100 hearts", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.True(s.Got("recv Hero_Skill_Upgrade {\"hero_uid\":11,\"skill_table_id\":501}"));
            Assert.True(TestScene.RunUntil(() => ui._skillSlotUI[0]._label_SkillName.text == "Slash  Lv.2"));
            // The new grade is written into the hero's skill map under the skill's table id.
            Assert.Equal(2, HeroInven.Instance.GetHeroInfo(11).skill_list[501]);
            Assert.True(ui.SkillUpgradeEffect.activeSelf);
            Assert.True(FightRatioUI.Instance.gameObject.activeSelf);
            Assert.True(s.Got("recv User_Info"));
            // After 1.6 seconds the upgrade effect has been hidden again.
            Engine.RunSeconds(1.6f);
            Assert.False(ui.SkillUpgradeEffect.activeSelf);

            // Direct sends skip the confirm box, so the next two scripted results come back one
            // after the other.
            ui.Send_C2S_Hero_Skill_Upgrade(501);
            Assert.True(TestScene.RunUntil(() => Box() == "Not enough hearts."));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            ui.Send_C2S_Hero_Skill_Upgrade(501);
            Assert.True(TestScene.RunUntil(() => Box() == "Error. Code7"));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");

            // With 50 hearts against the next cost of 300, the box names the cost instead of
            // offering the upgrade.
            UserInfo.Instance.UserInfoData.friendship_point = 50;
            Launcher.Run("tap HeroSkillUpgradeSlotUI#1.OnUpgradeButtonClick");
            Assert.Equal("You need 300 hearts.", Box());

            Launcher.Run("tap HeroSkillUpgradeUI.OnClockButtonClick");
            Assert.False(ui.gameObject.activeSelf);
            Assert.True(HeroUIInfo.Instance.gameObject.activeSelf);

            // Bram's Bash has its grade 2 too.
            ui.Show(HeroInven.Instance.GetHeroInfo(12));
            ui.Send_C2S_Hero_Skill_Upgrade(503);
            Assert.True(TestScene.RunUntil(() => ui._skillSlotUI[0]._label_SkillName.text == "Bash  Lv.2"));
        }
    }

    [Fact]
    public void SkillResetSpendsGemsOrOffersThem()
    {
        using (Session s = new Session(""))
        {
            Open("OnClickSkill");
            Launcher.Run("tap HeroSkillUpgradeUI.OnClickSkillResetBtn");
            // The reset costs 50 gems, and accepting sends it for Aria.
            Assert.Equal("Reset all skills for 50 gems?", Box());
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.True(s.Got("recv Hero_Skill_Reset {\"hero_uid\":11}"));

            // One gem short: the confirm is still shown, but accepting it opens the shop offer,
            // whose OK label reads "Buy gems", instead of sending.
            UserInfo.Instance.UserInfoData.gem = 49;
            Launcher.Run("tap HeroSkillUpgradeUI.OnClickSkillResetBtn");
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.Equal("Not enough gems. Buy gems?", Box());
            Assert.Equal("Buy gems", MessageBoxUI.Instance._okLabel.text);
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Assert.Equal(ShopProductType.GEM, ShopUI.Instance._activeTab);
            Assert.True(ShopUI.Instance.gameObject.activeSelf);
        }
    }

    [Fact]
    public void SpecializationOpensFromTheReplyAndRaisesARow()
    {
        // The first reply gives the added stats 10, 5 and 50 at specialization ids 101, 201 and
        // 301. The second raises attack to 20 and its id to 102, which is what the detail panel's
        // send gets back.
        const string reply = @"{""hero_uid"": 11, ""aspl_atk"": {""nAdd"": 10}, ""aspl_def"": {""nAdd"": 5}, ""aspl_hp"": {""nAdd"": 50}, ""spelTableID"": [101, 201, 301]}";
        const string raised = @"{""hero_uid"": 11, ""aspl_atk"": {""nAdd"": 20}, ""aspl_def"": {""nAdd"": 5}, ""aspl_hp"": {""nAdd"": 50}, ""spelTableID"": [102, 201, 301]}";
        using (Session s = new Session(@"""ReqAttSpecial"": [" + reply + ", " + raised + "]"))
        {
            Open(null);
            GameObject panel = HeroUIInfo.Instance.gameObject;
            Launcher.Run("tap HeroUIInfo.OnClickSpecienlized true");
            // Type -1 asks for the current values without raising anything.
            Assert.True(s.Got("recv ReqAttSpecial {\"hero_uid\":11,\"type\":-1}"));
            HeroSpecializeUI ui = HeroSpecializeUI.Instance;
            Assert.True(TestScene.RunUntil(() => ui.AttackLabel.text == "10"));
            Engine.RunFrames(1);
            // Unity's == reports a destroyed object as null, so the info panel's game object has
            // been destroyed once the specialization screen opens.
            Assert.True(panel == null);
            Assert.True(Find<SpecializationUpgradePopUI>("SpecializationUpgradePopUI").gameObject.activeSelf);
            Assert.Equal(new[] { "10", "5", "50" }, new[] { ui.AttackLabel.text, ui.DefenseLabel.text, ui.LifeValueLabel.text });
            Assert.Equal("Attack  Lv.1", ui._specializeUI[0]._label_SkillName.text);
            UIButton summit = ui.transform.Find("Label_Back").GetComponent<UIButton>();
            Assert.True(summit.isEnabled);
            // Opening the screen asks only for the values and sends no upgrade.
            Assert.DoesNotContain("recv Req_Hero_Upgrade", s.Log.ToString());

            Launcher.Run("tap HeroSpecializeSlotUI#1.OnUpgradeButtonClick");
            Assert.True(ui.GetComponent<HeroSpecializeDetailUI>()._panel.activeSelf);
            Launcher.Run("tap HeroSpecializeDetailUI.OnClickSend");
            Assert.True(s.Got("recv ReqAttSpecial {\"hero_uid\":11,\"type\":0}"));
            // Raising a row sends two packets: ReqAttSpecial with the row as type 0, and
            // Req_Hero_Upgrade with type 1 and three zero amounts. The raised ids are copied into
            // the hero's specialization list.
            Assert.True(s.Got("recv Req_Hero_Upgrade {\"type\":1,\"hero_uid\":11,\"att_amount\":[0,0,0]}"));
            Assert.Equal(new[] { 102, 201, 301 }, HeroInven.Instance.GetHeroInfo(11).specializatio_list);
            Assert.Equal("20", ui.AttackLabel.text);
            Assert.Equal("Attack  Lv.2", ui._specializeUI[0]._label_SkillName.text);
            // After attack reaches level 2 the summit button is off.
            Assert.False(summit.isEnabled);

            // Skill upgrades can be sent from this screen too, for the same hero.
            ui.Send_C2S_Hero_Skill_Upgrade(501);
            Assert.True(s.Got("recv Hero_Skill_Upgrade {\"hero_uid\":11,\"skill_table_id\":501}"));

            // Back closes the screen, clears the specialized flag and builds the info panel for
            // Aria again.
            Launcher.Run("tap TopInfoUI.OnClickBack");
            Assert.False(ui.gameObject.activeSelf);
            Assert.False(ui.transform.parent.GetComponent<HeroUIInfo>()._isSpecialized);
            Assert.Equal("Aria", HeroUIStateInfo.Instance._ui._nameLabel.text);
            Assert.True(HeroUIStateInfo.Instance._ui.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void SpecializationOpensOnAReplyWithoutAStatAtItsNewLevelsAndRaiseFollowsTheHeroLevel()
    {
        // The reply leaves out aspl_def, so defense shows 0 and attack starts at level 2 from id
        // 102.
        const string reply = @"{""hero_uid"": 11, ""aspl_atk"": {""nAdd"": 20}, ""aspl_hp"": {""nAdd"": 50}, ""spelTableID"": [102, 201, 301]}";
        using (Session s = new Session(@"""ReqAttSpecial"": [" + reply + "]"))
        {
            Open(null);
            Launcher.Run("tap HeroUIInfo.OnClickSpecienlized true");
            HeroSpecializeUI ui = HeroSpecializeUI.Instance;
            Assert.True(TestScene.RunUntil(() => ui.AttackLabel.text == "20"));
            Assert.Equal("0", ui.DefenseLabel.text);
            Assert.Equal("Attack  Lv.2", ui._specializeUI[0]._label_SkillName.text);
            // Level 4 of the specialization needs hero level 30.
            UIButton summit = ui.transform.Find("Label_Back").GetComponent<UIButton>();
            Assert.False(summit.isEnabled);

            HeroInfo aria = HeroInven.Instance.GetHeroInfo(11);
            // Raising Aria to level 30 and showing her again turns the summit button on, without a
            // new request.
            aria.level = 30;
            ui.Show(aria);
            Assert.True(summit.isEnabled);
        }
    }
}
