/*
 * Runs the client against a local scripted server: each test builds the replies from the JSON
 * pieces below, logs in, waits for the town lobby, then taps handlers by name, pushes server
 * messages, and checks the screens and the requests logged. Each logged request begins with "recv
 * " and its name, then its JSON, which Recv and the order checks search for. Dispose shuts the
 * socket and server after every test so the next login starts fresh.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TownLobbyTests : IDisposable
{
    /// <summary>
    /// Replies every login needs: the CDN and server list pointing at the local port, a prelogin
    /// key, an event popup list with no IDs, and empty activity info.
    /// </summary>
    const string Base = @"""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/d"", ""downloadURL"": ""http://127.0.0.1/c""},
            ""servers"": [{""serverID"": 1, ""name"": ""S"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""a"", ""key"": ""k""}],
        ""Event_Popup"": [{""result"": 0, ""popup_ids"": []}], ""Activity_Info"": [{}],";

    /// <summary>
    /// The default account: level 12, 123456 gems, 52000 gold, 1200 friendship points, 18 play
    /// points with 125 seconds to the next, and quest 1001 as its only quest.
    /// </summary>
    const string Account = @"""User_Info"": [{""kakaoid"": ""u1"", ""accountInfo"": {""level"": 12}, ""gem"": 123456, ""gold"": 52000,
            ""friendship_point"": 1200, ""adv_play_point"": 18, ""adv_play_point_next_charge_seconds"": 125, ""quests"": [{""id"": 1001}]}],";

    /// <summary>
    /// Four buildings, uids 11 to 14, in places 0 to 3; uid 12 still has 3600 seconds of building
    /// left. Tests edit this text with Replace, which relies on its single closing bracket.
    /// </summary>
    const string Buildings = @"[{""uid"": 11, ""town_object_table_id"": 601, ""town_place_index"": 0},
            {""uid"": 12, ""town_object_table_id"": 101, ""town_place_index"": 1, ""build_end_time_seconds"": 3600},
            {""uid"": 13, ""town_object_table_id"": 201, ""town_place_index"": 2}, {""uid"": 14, ""town_object_table_id"": 501, ""town_place_index"": 3}]";

    /// <summary>
    /// The town is occupied by Bob and protected for 7200 seconds.
    /// </summary>
    const string Town = @"""Town_Info"": [{""town_objects"": " + Buildings + @", ""occupy"": true, ""nickname"": ""Bob"", ""protective_time_seconds"": 7200}],";

    /// <summary>
    /// Shared by the server and the asserts; every wait reads its text, and it doubles as the
    /// failure message.
    /// </summary>
    readonly StringWriter log = new ServerLog();
    Server server;

    /// <summary>Logs in as Alice (rmb 1, no guild) and waits for the lobby; replies may add or replace the defaults.</summary>
    void Enter(string replies = "", string login = @"{""nickname"": ""Alice"", ""rmb"": 1, ""guildID"": ""-1""}")
    {
        // Each request name maps to a list of replies; the test's replies come after the defaults
        // and before Login.
        server = new Server("{" + Base + Account + Town + replies + @"""Login"": [" + login + "]}", log);
        server.Start(ServerSettings.Load().port);
        // The socket is a singleton shared across tests, so a login result left by an earlier test
        // is cleared first.
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        // The lobby counts as ready once its boss activity rows are loaded and the client has sent
        // Lobby_NewSign.
        Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.tableBoss != null && log.ToString().Contains("recv Lobby_NewSign")), log.ToString());
    }

    public void Dispose()
    {
        // The last test sets the tutorial flag on the shared socket; clearing it here keeps it
        // from leaking into the next test.
        ClientSocket.Instance._isTutorial = false;
        ClientSocket.Instance.Shutdown();
        if (server != null) server.Dispose();
    }

    static T Find<T>() where T : Component { return (T)Launcher.FindComponent(typeof(T).Name); }

    /// <summary>
    /// Collects every TownObject in the scene, which is how tests count and locate the buildings.
    /// </summary>
    static TownObject[] Buildings_() { return Engine.AllGameObjects().Select(g => g.GetComponent<TownObject>()).Where(t => t != null).ToArray(); }

    /// <summary>
    /// Matches a prefix of the logged line, so a call may give only the request name or also the
    /// exact JSON it must carry.
    /// </summary>
    void Recv(string line) { Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv " + line)), log.ToString()); }

    [Fact]
    public void LoginLoadsTheTownAndTheLobbyShowsItsBuildingsPointsAndLocks()
    {
        // Logs in by hand instead of through Enter so the scene loader can be wrapped before the
        // login moves on to other scenes.
        server = new Server("{" + Base + Account + Town + @"""Login"": [{""nickname"": ""Alice"", ""rmb"": 1, ""vip"": 2}]}", log);
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        string scenes = "";
        Action<string> place = Engine.SceneLoader;
        // Records each scene name and still calls the previous loader, so scenes load as normal.
        Engine.SceneLoader = name => { scenes += name + " "; place(name); };
        LoadingUI loading = LoadingUI.Instance;
        Assert.True(TestScene.RunUntil(() => loading.gameObject.activeSelf));
        Assert.Contains(loading._heroName.text, new[] { "Knight Aren", "Mage Lia" });
        Assert.StartsWith("Tip: ", loading._label_LoadingTip.text);
        Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.gameObject.activeSelf && log.ToString().Contains("recv mines_info")), log.ToString());
        Recv("Event_Popup");
        Assert.Equal("Empty LobbyBridge Empty town_main ", scenes);

        string text = log.ToString();
        // Finds where each request first appears in the log; a missing one gives -1.
        int[] order = new[] { "User_Info", "Town_Info", "Item_Inven", "Lobby_NewSign", "Event_List" }.Select(p => text.IndexOf("recv " + p + " ")).ToArray();
        // Only the first index is checked for -1: each later one must be greater than the one
        // before, which fails if any is -1. For example 10, 40, 70, 90, 120 passes, while 10, 40,
        // -1, 90, 120 fails at the second pair.
        Assert.True(order[0] >= 0 && order.Zip(order.Skip(1), (a, b) => a < b).All(x => x), text);
        Assert.Equal(new[] { 11, 12, 13, 14 }, Buildings_().Select(b => b._info.uid).OrderBy(u => u));
        TownLobbyUI lobby = TownLobbyUI.Instance;
        // 123456 gems shows as 123K, gold and points get thousand separators, 18 points with 125
        // seconds to the next shows 18/30 2:05, and 7200 protective seconds shows 2:00:00.
        Assert.Equal(new[] { "123K", "52,000", "1,200", "18/30 2:05", "2:00:00", "1/2" },
            new[] { lobby._gemLabel.text, lobby._goldLabel.text, lobby._friendshipPointLabel.text, lobby._ppLabel.text, lobby._label_ProtectiveTime.text, lobby.upSliderCount.text });
        // Level 12: plunder (8), trials (10) and team battles (12) are open, guilds (15) are locked.
        Assert.Equal(new[] { false, false, false, true },
            new[] { lobby._sprite_Lock, lobby.challengeLock, lobby._pvp_sprite_Lock, lobby.SpriteGuildLock }.Select(s => s.gameObject.activeSelf));
        Assert.True(lobby.Container.activeSelf);
        Assert.Equal("Occupied by Bob", lobby.lbl_OccupationPeople.text);

        Engine.RunSeconds(10f);
        Recv("Town_Object_Update");
        // Ten seconds on, the countdown is at 115 seconds, 1:55; only the prefix 1:5 is checked so
        // a slow frame showing 1:54 still passes.
        Assert.StartsWith("18/30 1:5", lobby._ppLabel.text);
    }

    [Fact]
    public void AnUpdateWithOneBuildingMoreRebuildsTheTown()
    {
        Enter();
        // Adds uid 15 in place 4 before the only closing bracket, making five buildings.
        server.Push("Town_Object_Update", @"{""town_objects"": " + Buildings.Replace("]", @", {""uid"": 15, ""town_object_table_id"": 301, ""town_place_index"": 4}]") + "}");
        Assert.True(TestScene.RunUntil(() => Buildings_().Length == 5));
        // The new building stands at the x of position slot 4, its place index.
        Assert.Contains(Buildings_(), b => b._info.uid == 15 && b.transform.position.x == TownPositionInfo.Instance.TownObjectPositionObj[4].transform.position.x);

        // An empty slot in the server's list is left out: each building keeps its own entry.
        server.Push("Town_Object_Update", @"{""town_objects"": " + Buildings.Replace(@"{""uid"": 13", @"null, {""uid"": 13")
            .Replace("]", @", {""uid"": 16, ""town_object_table_id"": 401, ""town_place_index"": 5}]") + "}");
        // The list now holds a null plus uids 11, 12, 13, 14 and 16: still five buildings, and 15,
        // absent from this update, is gone.
        Assert.True(TestScene.RunUntil(() => Buildings_().Length == 5 && Buildings_().Any(b => b._info.uid == 16)));
        Assert.All(Buildings_(), b => Assert.Equal(TownPositionInfo.Instance.TownObjectPositionObj[b._info.town_place_index].transform.position.x, b.transform.position.x));
    }

    [Fact]
    public void NewSignBitsLightTheBadgesAndTheNextRequestCarriesItsTime()
    {
        // newSign 63 has its six lowest bits set, and update_time 777 is what the next
        // Lobby_NewSign must carry back.
        Enter(@"""Lobby_NewSign"": [{""update_time"": 777, ""newSign"": 63}],
            ""Item_Inven"": [{""item"": [{""uid"": 5, ""item_table_id"": 12101, ""stack_count"": 1}]}],
            ""Event_List"": [{""events"": [1]}],");
        TownLobbyUI lobby = TownLobbyUI.Instance;
        Assert.True(TestScene.RunUntil(() => lobby._spriteRewardNewSign.gameObject.activeSelf));
        Recv("Achieve_List");
        Assert.True(TopInfoUI.Instance._spriteMailNew.gameObject.activeSelf && TopInfoUI.Instance._spriteMailNotice.gameObject.activeSelf);
        Assert.Equal(new[] { true, false }, lobby._spriteNewAchievements.Select(s => s.gameObject.activeSelf));
        Assert.True(lobby._spriteNewFriends[0].gameObject.activeSelf && lobby._spriteNewFriends[1].gameObject.activeSelf);
        Assert.True(lobby._spriteNewInventory.gameObject.activeSelf);

        server.Push("Hero_Inven", @"{""hero"": [{""uid"": 1, ""hero_table_id"": 101, ""isNew"": true}]}");
        Assert.True(TestScene.RunUntil(() => HeroInven.Instance.IsUpdate));
        Launcher.Run("tap TownLobbyUI.Send_C2S_Lobby_NewSign");
        Recv("Lobby_NewSign {\"update_time\":777}");
        Assert.True(TestScene.RunUntil(() => lobby._spriteNewHero.gameObject.activeSelf && UserInfo.Instance.IsActiveEventCount() > 0));
        Launcher.Run("tap TownLobbyUI.Show");
        // With event 1 listed, the town battle event and its new image show, but the shop's event
        // does not.
        Assert.True(lobby._townBattleEventObj.activeSelf && lobby.EventNewImageObj.activeSelf);
        Assert.False(lobby._shopEventObj.activeSelf);
    }

    [Fact]
    public void LobbyButtonsOpenTheirScreensBehindTheirGates()
    {
        // One hero, uid 1, sits in the first party slot, which the hero screens below open.
        Enter(@"""Item_Inven"": [{""item"": []}], ""Hero_Inven"": [{""hero"": [{""uid"": 1, ""hero_table_id"": 10101}], ""party"": [[1, 0, 0]]}],");
        TownLobbyUI lobby = TownLobbyUI.Instance;
        Launcher.Run("tap TownLobbyUI.OnPressGemToolTip");
        Assert.True(lobby._txtGemToolTip.gameObject.activeSelf);
        Launcher.Run("tap TownLobbyUI.OnReleaseGemToolTip");
        Assert.False(lobby._txtGemToolTip.gameObject.activeSelf);

        Launcher.Run("tap TownLobbyUI.OnGuildButtonClick");
        // The default account is level 12, under the 15 guilds need.
        Assert.Equal("Guilds open at level 15.", MessageBoxUI.Instance._messageLabel.text);
        Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
        Launcher.Run("tap TownLobbyUI.OnClickShopButton");
        // The shop stays shut while the account's only quest is 1001; the shop test below replaces
        // User_Info with quest 10005 and it opens.
        Assert.Equal("Clear the quest Old Mine first.", MessageBoxUI.Instance._messageLabel.text);
        Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
        Launcher.Run("tap TownLobbyUI.OnClickCastleButton");
        // The castle message names Bob from the Town_Info reply.
        Assert.Equal("Your castle is occupied by Bob (power 0). Pay the ransom or take revenge?", MessageBoxUI.Instance._messageLabel.text);
        Launcher.Run("tap MessageBoxUI.OnRevengeBtnClick");
        Recv("Town_Battle_Revenge_Start");

        Launcher.Run("tap TownLobbyUI.OnFriendButtonClick");
        Assert.True(FriendUI.Instance.gameObject.activeSelf);
        Assert.Equal(TopInfoUI.TopInfoUIState.kFriendUI, TopInfoUI.Instance._state);
        Assert.False(lobby.gameObject.activeSelf);
        Launcher.Run("tap TownLobbyUI.Show");
        Launcher.Run("tap TownLobbyUI.OnItemInvenButtonClick");
        Recv("Hero_Inven");
        Assert.True(TestScene.RunUntil(() => HeroUIManager.Instance.gameObject.activeSelf));
        // Opened from the inventory button, the hero screens show the town equip content.
        Assert.Equal(HeroUIConst.ContentType.kTownEquip, HeroUIManager.Instance._contentType);

        // This team leaves the bar in the lobby's state; Back from the enchant goes to the info all the same.
        Engine.RunFrames(3);
        Launcher.Run("tap HeroUISlotHero#1.OnClick");
        Launcher.Run("tap HeroUIInfo.OnClickUP");
        Launcher.Run("tap TopInfoUI.OnClickBack");
        Assert.Equal(HeroUIConst.StateType.kStateInfo, HeroUIManager.Instance.GetState());
    }

    [Fact]
    public void TheShopShowsOnItsButtonsReplyAndBackLeadsEachScreenToWhereItCameFrom()
    {
        // This User_Info reply replaces the default one with quest 10005 so the shop is open, and
        // Shop_Info gives the shop its reply.
        Enter(@"""Shop_Info"": [{}], ""User_Info"": [{""accountInfo"": {""level"": 12}, ""quests"": [{""id"": 10005}]}],");
        TownLobbyUI lobby = TownLobbyUI.Instance;
        Launcher.Run("tap TownLobbyUI.OnClickShopButton");
        Assert.True(TestScene.RunUntil(() => ShopUI.Instance.gameObject.activeSelf));
        Launcher.Run("tap ShopUI.Hide");
        Assert.True(lobby.IsLobbyUIShow());

        Launcher.Run("tap TownLobbyUI.OnClickMineButton");
        Assert.Equal("Mines", TopInfoUI.Instance._titleLabel.text);
        Launcher.Run("tap TownLobbyUI.OnFriendButtonClick");
        // The friend screen sets an empty title in place of Mines.
        Assert.Equal("", TopInfoUI.Instance._titleLabel.text);
        Launcher.Run("tap TopInfoUI.OnClickBack");
        Assert.False(FriendUI.Instance.gameObject.activeSelf);
        Assert.True(lobby.IsLobbyUIShow() && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownLobby);

        server.Push("Hero_Inven", @"{""hero"": [{""uid"": 1, ""hero_table_id"": 10101}], ""party"": [[1, 0, 0]]}");
        Assert.True(TestScene.RunUntil(() => HeroInven.Instance.IsUpdate));
        Launcher.Run("tap TownLobbyUI.OnClickHeroManagement");
        Engine.RunFrames(3);
        Launcher.Run("tap HeroUISlotHero#1.OnClick");
        Launcher.Run("tap HeroUIInfo.OnClickSkill");
        Launcher.Run("tap TopInfoUI.OnClickBack");
        Assert.False(HeroSkillUpgradeUI.Instance.gameObject.activeSelf);
        Launcher.Run("tap HeroUIInfo.OnClickUP");
        Launcher.Run("tap TopInfoUI.OnClickBack");
        Assert.Equal(HeroUIConst.StateType.kStateInfo, HeroUIManager.Instance.GetState());
        Launcher.Run("tap HeroUIInfo.OnClickBack");
        Engine.RunFrames(3);
        Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
        // As after a battle, whose result's hero button opens the team with the bar hidden.
        TopInfoUI.Instance.Hide();
        Launcher.Run("tap TopInfoUI.OnClickBack");
        Assert.True(TestScene.RunUntil(() => lobby.IsLobbyUIShow()));
        Assert.False(HeroUIManager.Instance.gameObject.activeSelf);
        Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void ShortcutsShowBossBeforeFreeBattleAndEnterAfterTheirWait()
    {
        Enter();
        TownLobbyUI lobby = TownLobbyUI.Instance;
        // Every activity row is opened for the whole day so the shortcut checks pass whatever the
        // clock reads when the test runs.
        foreach (LimitTimeActivityTableData row in lobby.tableBoss.Concat(lobby.tableFreeBattle).Concat(lobby.tableGuid))
            row.ActivityTime = "00:00-23:59";
        lobby.IsFasterWorldBossTime();
        lobby.IsFasterFreeBattleTime();
        lobby.IsFasterGuidTime();
        lobby.ShowWorldBoss();
        Assert.Equal(new[] { "tableFreeBattle", "tableBoss" }, lobby.butBoss.Select(b => b.GetComponent<FasterActivetyFunction>().enterFunction));
        Assert.Equal(new[] { "btn_freebattle", "btn_worldboss" }, lobby.butBoss.Select(b => b.GetComponent<UIButton>().normalSprite));
        Assert.Equal("World boss", lobby.butBoss[1].transform.FindChild("Text_Button_Lobby_Hero").GetComponent<UILabel>().text);

        Launcher.Run("tap TownLobbyUI.OnClickGuidBut");
        // With guildID -1 from Enter's default login, the guild shortcut asks to join or create
        // one.
        Assert.Equal("Join or create a guild", MessageBoxUI.Instance._messageLabel.text);
        Launcher.Run("tap TownLobbyUI.OnClickFasterBossBut");
        Assert.True(MagicTrialUI.Instance.gameObject.activeSelf);
        Assert.Equal(TopInfoUI.TopInfoUIState.kMagicTrialUI, TopInfoUI.Instance._state);
        Assert.False(MagicTrialUI.Instance._worldBossObj.activeSelf);
        // The world boss view and its challenge_datainfo request come only after a wait; 0.32
        // seconds is enough for both.
        Engine.RunSeconds(0.32f);
        Recv("challenge_datainfo");
        Assert.True(MagicTrialUI.Instance._worldBossObj.activeSelf);
        Assert.False(lobby.gameObject.activeSelf);
    }

    [Fact]
    public void PlacementSendsEveryBuildingsPlaceAndASwapExchangesTwo()
    {
        Enter(@"""Town_Object_Place"": [{}],");
        TownLobbyUI lobby = TownLobbyUI.Instance;
        // Moves the castle to place 3; the building already there, uid 14, takes the castle's old
        // place 0.
        Launcher.Run("tap TownLobbyUI.ChangeTownObjectPlacement " + (int)TownObjectTypeEnum.kCastle + " 3");
        lobby.SendSaveTownPlacement();
        // Every building is sent, not just the two moved: 11 and 14 have swapped, 12 and 13 keep
        // places 1 and 2.
        Recv("Town_Object_Place {\"objects\":[{\"uid\":11,\"place_index\":3},{\"uid\":12,\"place_index\":1},{\"uid\":13,\"place_index\":2},{\"uid\":14,\"place_index\":0}]}");
        Assert.Equal(30f, lobby.GetTownObject(TownObjectTypeEnum.kCastle).transform.position.x);
        // The empty Town_Object_Place reply closes the wait screen.
        Assert.True(TestScene.RunUntil(() => !ConnectUI.Instance.gameObject.activeSelf));
    }

    [Fact]
    public void AttackNoticesShowWhoAttacked()
    {
        Enter();
        string[][] notices =
        {
            new[] { "town_capture_notify", "Bob", "Bob plundered your town!" },
            new[] { "knight_battle_notify", "Cid", "Cid attacked your knights!" },
            new[] { "mines_battle_notify", "Dee", "Dee attacked your mine!" },
        };
        foreach (string[] notice in notices)
        {
            // Each notice names its player in the pushed JSON, and the dialog must quote that
            // name.
            server.Push(notice[0], @"{""player"": """ + notice[1] + @"""}");
            Assert.True(TestScene.RunUntil(() => MessageBoxUI.Instance.gameObject.activeSelf && MessageBoxUI.Instance._messageLabel.text == notice[2]));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
        }
    }

    [Fact]
    public void OccupiedForCountsFromTheServersTimeInAnyZone()
    {
        // The machine's zone is set to UTC+8 for this test only.
        string zone = Environment.GetEnvironmentVariable("TZ");
        // ClearCachedData makes TimeZoneInfo.Local read the changed TZ instead of a zone cached
        // earlier.
        Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
        TimeZoneInfo.ClearCachedData();
        try
        {
            // plunder_time is an hour before now in Unix seconds, so the label must read one hour
            // whatever the local zone.
            Enter(@"""Town_Info"": [{""town_objects"": " + Buildings + @", ""occupy"": true, ""plunder_time"": " + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600) + "}],");
            // Only up to the tens of seconds is checked, so a few seconds spent logging in still
            // pass.
            Assert.StartsWith("Occupied for 1:00:0", TownLobbyUI.Instance.lbl_HaveOccupation.text);
        }
        finally
        {
            // Restores the earlier zone; if TZ was unset, setting null removes it again.
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void MinesGatheredOverAnHourLightTheResourceBadgesAndNoneClearsThem()
    {
        // Two replies in order: the first, at login, holds a mine gathered for 3601 seconds, over
        // an hour; the second, with no mines, answers the later query.
        Enter(@"""mines_info"": [{""result"": 0, ""myMines"": [{""GainTime"": 100}, {""GainTime"": 3601}]}, {""result"": 0, ""myMines"": []}],");
        TownLobbyUI lobby = TownLobbyUI.Instance;
        Assert.True(TestScene.RunUntil(() => PvpModeUI.Instance.PvpResources_NewSign.activeSelf));
        Assert.True(lobby._spriteTeamBattleNewSign.gameObject.activeSelf);
        Launcher.Run("tap TownLobbyUI.Send_C2S_BattleUserQuery");
        Assert.True(TestScene.RunUntil(() => !PvpModeUI.Instance.PvpResources_NewSign.activeSelf));
        Assert.False(lobby._spriteTeamBattleNewSign.gameObject.activeSelf);
    }

    [Fact]
    public void LoadingSkipsTheLoadForViewsFoldsLobbyStatesAndFillsTheMonsterSlider()
    {
        Enter();
        LoadingUI loading = LoadingUI.Instance;
        TownPositionInfo town = TownPositionInfo.Instance;
        // A hero background view toggles objects in the loaded town instead of loading a scene.
        loading.LoadSecene(LoadingUI.kHERO_BG_SCENE, LoadingUI.LoadingUIState.kHeroBG);
        Assert.True(town.HeroBGObj.activeSelf && !town.TownLobbyObj.activeSelf);
        Assert.Equal(LoadingUI.LoadingUIState.kHeroBG, loading.State);
        // kAdvReady on the town scene is stored as the lobby state, while the top bar goes to its
        // adventure hero state.
        loading.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kAdvReady);
        Assert.Equal(LoadingUI.LoadingUIState.kTownLobby, loading.State);
        Assert.Equal(TopInfoUI.TopInfoUIState.kHeroUIAdv, TopInfoUI.Instance._state);
        loading.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kTownLobby);
        Engine.RunFrames(3);
        // The same TownPositionInfo instance shows the town scene was not loaded again.
        Assert.Same(town, TownPositionInfo.Instance);
        Assert.False(loading.gameObject.activeSelf);
        Assert.Equal(TopInfoUI.TopInfoUIState.kTownLobby, TopInfoUI.Instance._state);

        // After another player's heroes, a battle still loads its scene.
        loading.LoadSecene(LoadingUI.kHERO_BG_SCENE, LoadingUI.LoadingUIState.kSomeoneHeroBG);
        Assert.True(town.HeroBGObj.activeSelf && !loading.gameObject.activeSelf);
        QuestManager quest = QuestManager.Instance;
        quest.startMonsterSlider = true;
        quest.maxMonstersNum = 8;
        loading.LoadSecene(LoadingUI.kLOBBY_SCENE, LoadingUI.LoadingUIState.kAdvQuest, "Clear the forest");
        Assert.Equal("Clear the forest", loading._label_LoadingTip.text);
        Assert.True(TestScene.RunUntil(() => loading._monsterSlider.gameObject.activeSelf));
        quest.currentMonstersNum = 3;
        Engine.RunFrames(2);
        // 3 of 8 monsters gives 3 / 8 = 0.375.
        Assert.Equal(0.375f, loading._monsterSlider.value);
        quest.currentMonstersNum = 6;
        Engine.RunFrames(2);
        Assert.Equal(1f, loading._monsterSlider.value);
        quest.currentMonstersNum = 8;
        // Reaching all 8 monsters lets the load finish, closing the loading screen on the lobby
        // scene.
        Assert.True(TestScene.RunUntil(() => !loading.gameObject.activeSelf && !loading.IsLoading));
        Assert.Equal(LoadingUI.kLOBBY_SCENE, Application.loadedLevelName);
    }

    [Fact]
    public void LoginPopupsComeOneAfterAnother()
    {
        // Every awaited request has its reply: the report waits for none to be pending. The opening
        // animations that give the replies time have no clips here, so the event popup is closed
        // only once none is pending.
        Enter(@"""Town_Battle_LogoutLootedHistory"": [{""histories"": [{""nickname"": ""Bob"", ""gold"": 1500}]}],
            ""Lobby_NewSign"": [{""update_time"": 1, ""newSign"": 0}], ""mines_info"": [{""result"": 0, ""myMines"": []}],
            ""User_Info"": [{""accountInfo"": {""level"": 12}, ""quests"": [{""id"": 10005}]}], ""Event_Popup"": [{""result"": 0, ""popup_ids"": [1]}],",
            @"{""nickname"": ""Alice"", ""rmb"": 0, ""guildID"": ""g9"", ""reward"": true, ""dailyReward"": {""month"": 12, ""login_count"": 3}}");
        Assert.True(TestScene.RunUntil(() => BigSizeEventPopupUI.Instance.gameObject.activeSelf && PacketManager.Instance._recvWaitPacketSeq.Count == 0));
        Launcher.Run("tap BigSizeEventPopupUI.OnClickExit");
        // The looted history comes after the event popup, listing Bob and his 1500 gold as 1,500.
        Assert.True(TestScene.RunUntil(() => LootedHistoryUI.Instance.gameObject.activeSelf && !string.IsNullOrEmpty(LootedHistoryUI.Instance._historyLabel.text)));
        Assert.Equal("Bob 1,500", LootedHistoryUI.Instance._historyLabel.text);
        Recv("Guild_Notice_Info");
        Recv("Guild_Atlar_Info");
        Engine.RunSeconds(0.5f);
        // The guild requests go out for guild g9, yet the announcement still waits for the history
        // to close.
        Assert.False(AnnouncementUI.Instance.gameObject.activeSelf);

        Launcher.Run("tap LootedHistoryUI.Hide");
        Assert.True(TestScene.RunUntil(() => AnnouncementUI.Instance.gameObject.activeSelf));
        Assert.False(DailyRewardUI.Instance.gameObject.activeSelf);
        Launcher.Run("tap AnnouncementUI.OnCloseButtonClick");
        Assert.True(TestScene.RunUntil(() => DailyRewardUI.Instance.gameObject.activeSelf));
        // The first recharge screen is not clicked until the daily reward is hidden.
        Assert.False(FirstRechargeUI.Instance.isClickFirstRecharge);
        Launcher.Run("tap DailyRewardUI.Hide");
        Assert.True(TestScene.RunUntil(() => FirstRechargeUI.Instance.isClickFirstRecharge));
        Assert.False(TutorialUI.Instance.IsPlaying);

        // Set before closing the last popup so the tutorial starts from the lobby; Dispose clears
        // it.
        ClientSocket.Instance._isTutorial = true;
        Launcher.Run("tap FirstRechargeUI.onClickCloseBtn");
        Assert.True(TestScene.RunUntil(() => TutorialUI.Instance.IsPlaying));
        Assert.Equal(TutorialUI.StartUIEnum.kTownLobbyUI, TutorialUI.Instance._startUI);
        // The opening has ended: a later show checks the unlock effect; no achievement badge without its bit.
        TownLobbyUI.Instance.Show();
        // The Lobby_NewSign reply had newSign 0, so the achievement badge stays dark.
        Assert.False(TownLobbyUI.Instance._spriteNewAchievements[0].gameObject.activeSelf);
    }
}
