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
    const string Base = @"""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/d"", ""downloadURL"": ""http://127.0.0.1/c""},
            ""servers"": [{""serverID"": 1, ""name"": ""S"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""a"", ""key"": ""k""}],
        ""Event_Popup"": [{""result"": 0, ""popup_ids"": []}],";

    const string Account = @"""User_Info"": [{""kakaoid"": ""u1"", ""accountInfo"": {""level"": 12}, ""gem"": 123456, ""gold"": 52000,
            ""friendship_point"": 1200, ""adv_play_point"": 18, ""adv_play_point_next_charge_seconds"": 125, ""quests"": [{""id"": 1001}]}],";

    const string Buildings = @"[{""uid"": 11, ""town_object_table_id"": 601, ""town_place_index"": 0},
            {""uid"": 12, ""town_object_table_id"": 101, ""town_place_index"": 1, ""build_end_time_seconds"": 3600},
            {""uid"": 13, ""town_object_table_id"": 201, ""town_place_index"": 2}, {""uid"": 14, ""town_object_table_id"": 501, ""town_place_index"": 3}]";

    const string Town = @"""Town_Info"": [{""town_objects"": " + Buildings + @", ""occupy"": true, ""nickname"": ""Bob"", ""protective_time_seconds"": 7200}],";

    readonly StringWriter log = new StringWriter();
    Server server;

    /// <summary>Logs in as Alice (rmb 1, no guild) and waits for the lobby; replies may add or replace the defaults.</summary>
    void Enter(string replies = "", string login = @"{""nickname"": ""Alice"", ""rmb"": 1, ""guildID"": ""-1""}")
    {
        server = new Server("{" + Base + Account + Town + replies + @"""Login"": [" + login + "]}", log);
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.gameObject.activeSelf && log.ToString().Contains("recv Lobby_NewSign")), log.ToString());
    }

    public void Dispose()
    {
        ClientSocket.Instance.Shutdown();
        if (server != null) server.Dispose();
    }

    static T Find<T>() where T : Component { return (T)Launcher.FindComponent(typeof(T).Name); }

    static TownObject[] Buildings_() { return Engine.AllGameObjects().Select(g => g.GetComponent<TownObject>()).Where(t => t != null).ToArray(); }

    void Recv(string line) { Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv " + line)), log.ToString()); }

    [Fact]
    public void LoginLoadsTheTownAndTheLobbyShowsItsBuildingsPointsAndLocks()
    {
        server = new Server("{" + Base + Account + Town + @"""Login"": [{""nickname"": ""Alice"", ""rmb"": 1, ""vip"": 2}]}", log);
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        LoadingUI loading = LoadingUI.Instance;
        Assert.True(TestScene.RunUntil(() => loading.gameObject.activeSelf));
        Assert.Contains(loading._heroName.text, new[] { "Knight Aren", "Mage Lia" });
        Assert.StartsWith("Tip: ", loading._label_LoadingTip.text);
        Assert.True(TestScene.RunUntil(() => TownLobbyUI.Instance.gameObject.activeSelf && log.ToString().Contains("recv mines_info")), log.ToString());
        Recv("Event_Popup");

        string text = log.ToString();
        int[] order = new[] { "User_Info", "Town_Info", "Item_Inven", "Lobby_NewSign", "Event_List" }.Select(p => text.IndexOf("recv " + p + " ")).ToArray();
        Assert.True(order[0] >= 0 && order.Zip(order.Skip(1), (a, b) => a < b).All(x => x), text);
        Assert.Equal(new[] { 11, 12, 13, 14 }, Buildings_().Select(b => b._info.uid).OrderBy(u => u));
        TownLobbyUI lobby = TownLobbyUI.Instance;
        Assert.Equal(new[] { "123K", "52,000", "1,200", "18/30 2:05", "2:00:00", "1/2" },
            new[] { lobby._gemLabel.text, lobby._goldLabel.text, lobby._friendshipPointLabel.text, lobby._ppLabel.text, lobby._label_ProtectiveTime.text, lobby.upSliderCount.text });
        // Level 12: plunder (8), trials (10) and team battles (12) are open, guilds (15) are locked.
        Assert.Equal(new[] { false, false, false, true },
            new[] { lobby._sprite_Lock, lobby.challengeLock, lobby._pvp_sprite_Lock, lobby.SpriteGuildLock }.Select(s => s.gameObject.activeSelf));
        Assert.True(lobby.Container.activeSelf);
        Assert.Equal("Occupied by Bob", lobby.lbl_OccupationPeople.text);

        Engine.RunSeconds(10f);
        Recv("Town_Object_Update");
    }

    [Fact]
    public void AnUpdateWithOneBuildingMoreRebuildsTheTown()
    {
        Enter();
        server.Push("Town_Object_Update", @"{""town_objects"": " + Buildings.Replace("]", @", {""uid"": 15, ""town_object_table_id"": 301, ""town_place_index"": 4}]") + "}");
        Assert.True(TestScene.RunUntil(() => Buildings_().Length == 5));
        Assert.Contains(Buildings_(), b => b._info.uid == 15 && b.transform.position.x == TownPositionInfo.Instance.TownObjectPositionObj[4].transform.position.x);
    }
}
