/*
 * Runs an arena battle from the town. Free battle opens the PvP mode, and then server pushes drive
 * the battle: ready with the player's hero, the opponent's heroes, damage and finally the end.
 * Along the way the test checks the opponent slots and target picking. xUnit calls Dispose after
 * each test, and it shuts the socket before it disposes the server.
 */
using System;
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ArenaTests : IDisposable
{
    readonly StringWriter log = new ServerLog();
    Server server;

    public void Dispose()
    {
        ClientSocket.Instance.Shutdown();
        // server stays null when EnterTown throws before returning.
        if (server != null) server.Dispose();
    }

    [Fact]
    public void ArenaSlotsShowOpponentsTakeHitsDieAndPickTargets()
    {
        server = AchievementTests.EnterTown("", log);
        Launcher.Run("tap TownLobbyUI.OnClickFreeBattleBut");
        Assert.True(PvpModeUI.Instance.gameObject.activeSelf);
        Assert.False(TownLobbyUI.Instance.gameObject.activeSelf);
        // The ready push loads the Scuffle scene and spawns the player's hero 1201.
        server.Push("Pvp_Arena_Battle_Ready", @"{""is_start"": true, ""hero"": {""uid"": 1, ""hero_table_id"": 1201, ""hp"": 500}}");
        Assert.True(TestScene.RunUntil(() => PvpArenaManager.Instance._isPvpArenaStart));
        Assert.Equal("Scuffle", Application.loadedLevelName);
        Character player = PlayerManager.Instance.GetPlayCharacter();
        Assert.Equal(1201, ((HeroCharacter)player).Data.ID);

        // The opponent's heroes fill slots 0 and 1 in order. Only hero 21 has an awake level, so
        // only slot 0 shows the badge.
        server.Push("Pvp_Arena_Battle_User_Other", @"{""player_uid"": 7, ""nickname"": ""Bob"", ""heroes"": [
            {""uid"": 21, ""hero_table_id"": 1204, ""awake_level"": 2, ""hp"": 400}, {""uid"": 22, ""hero_table_id"": 1203, ""hp"": 300}]}");
        PvpArenaBattleSlotUI[] slots = PvpArenaUI.Instance._battleSlots;
        Assert.True(TestScene.RunUntil(() => slots[1].IsShow));
        Assert.Contains("NickNameLabel: Bob", ChatTests.Shown("PvpArenaBattleSlotUI#1"));
        Assert.Equal(new[] { "hero_1204", "5", "2" }, new[] { slots[0]._heroIcon.spriteName, slots[0].StarLabel.text, slots[0].LabelAwakeLevel.text });
        Assert.True(slots[0].ObjAwakeLevel.activeSelf);
        Assert.False(slots[1].ObjAwakeLevel.activeSelf);
        Assert.Equal(1f, slots[0].HpSprite.fillAmount);

        server.Push("Pvp_Arena_Battle_SetDamage", @"{""uid"": 21, ""hp"": 100}");
        // 100 of 400 hp leaves a fill of 0.25.
        Assert.True(TestScene.RunUntil(() => slots[0].HpSprite.fillAmount == 0.25f));
        // "#1" is the first slot, slots[0], and tapping it makes hero 21's character the target.
        Launcher.Run("tap PvpArenaBattleSlotUI#1.OnClickThisSlot");
        Character bobs = player._target;
        Assert.Equal("OtherHero21", bobs.name);
        Assert.True(slots[0]._selectedBG.gameObject.activeSelf);
        slots[0].IsTarget = true;
        Assert.NotNull(bobs.transform.FindChild("kBoss_mark"));
        // The mark goes once IsTarget clears, but only after a frame has run.
        slots[0].IsTarget = false;
        Engine.RunFrame();
        Assert.Null(bobs.transform.FindChild("kBoss_mark"));

        // Negative hp shows as a fill of 0. The dead slot shows the death sprite, drops its
        // selection and can no longer be picked, so tapping it leaves the target on hero 22.
        server.Push("Pvp_Arena_Battle_SetDamage", @"{""uid"": 21, ""hp"": -5}");
        Assert.True(TestScene.RunUntil(() => slots[0]._DeathSprite.gameObject.activeSelf && !slots[0]._selectedBG.gameObject.activeSelf));
        Assert.Equal(0f, slots[0].HpSprite.fillAmount);
        Launcher.Run("tap PvpArenaBattleSlotUI#2.OnClickThisSlot");
        Assert.Equal("OtherHero22", player._target.name);
        Launcher.Run("tap PvpArenaBattleSlotUI#1.OnClickThisSlot");
        Assert.Equal("OtherHero22", player._target.name);

        // The end push hides both slots and stops the arena.
        server.Push("Pvp_Arena_Battle_End", "{}");
        Assert.True(TestScene.RunUntil(() => !slots[0].IsShow && !slots[1].IsShow));
        Assert.False(PvpArenaManager.Instance._isPvpArenaStart);
    }
}
