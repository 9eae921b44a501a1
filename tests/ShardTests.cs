/*
 * Drives the shard panel through scripted adventure sessions: each test starts one with
 * AdventureTests.Play, taps UI handlers by name through Launcher.Run, and reads labels, sprites
 * and active flags back off the ShardUI singleton. The trade test also scripts the server's
 * replies and checks the requests logged, covering what each area shows, costs with a boss ID that
 * matches no row, and how every trade result is reported.
 */
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ShardTests
{
    static string Text(UILabel label) { return label.text; }

    [Fact]
    public void ShardPanelShowsTheAreasCostsCountsAndTabs()
    {
        AdventureTests.Play(0, "", (server, log) =>
        {
            ShardUI shard = ShardUI.Instance;
            // Before the panel is opened, the map's shard counter already reads 0.
            Assert.Equal("0", shard._TextMapShardCount.text);
            Launcher.Run("tap ShardUI.OnClickShardPanel");
            Assert.Equal(QuestStagePanel.QuestStageState.SHARDPANEL, QuestStagePanel.Instance._state);
            Assert.True(shard._TabArea[0].GetComponent<UIToggle>().value);
            // The first area is selected on open: Fairy Forest costs 30 shards for a normal
            // monster with /3 shown and 100 for its boss with /1, and the player holds 0.
            Assert.Equal(new[] { "Fairy Forest", "30", "/3", "100", "/1", "0" }, new[] { Text(shard._TextAreaName[0]), Text(shard._TextNormalNeedCount),
                Text(shard._TextNormalMax), Text(shard._TextBossNeedCount), Text(shard._TextBossMax), Text(shard._TextMyShardCount) });

            Launcher.Run("tap ShardUI.OnClickTab Tab_ShardMenu_Group3");
            // Desolace costs 60 and 160, with 3 normal monsters and no boss owned and 45 shards
            // held; its name goes into the area name slot at index 1.
            Assert.Equal(new[] { "Desolace", "60", "160", "3", "0", "45", "Grade 3 boss" }, new[] { Text(shard._TextAreaName[1]), Text(shard._TextNormalNeedCount),
                Text(shard._TextBossNeedCount), Text(shard._TextMyNormalCount), Text(shard._TextMyBossCount), Text(shard._TextMyShardCount), Text(shard._label_shard_get_boss) });
            Assert.Equal(new[] { "shard_desolace", "monster_desolace", "boss_desolace" },
                new[] { shard._ImageAreaShard[0].spriteName, shard._ImageNormalMonster.spriteName, shard._ImageBossMonster.spriteName });
            Assert.True(shard._ImageNormalComplete.gameObject.activeSelf);
            Assert.False(shard._ImageBossComplete.gameObject.activeSelf);
            // Exactly three grade stars are active, matching the Grade 3 boss label.
            Assert.Equal(3, System.Array.FindAll(shard._bossGradeStars, s => s.gameObject.activeSelf).Length);

            Launcher.Run("tap ShardUI.OnPressNormalMonsterImage");
            Assert.Equal("Dropped by the bosses of the desolace quests.", shard._normalMonsterToolTip.text);
            Assert.True(shard._normalMonsterToolTip.gameObject.activeSelf);
            Launcher.Run("tap ShardUI.OnReleaseNormalMonsterImage");
            Assert.False(shard._normalMonsterToolTip.gameObject.activeSelf);

            // In the town the boss image opens the boss's info.
            Launcher.Run("tap ShardUI.OnPressBossMonsterImage");
            Assert.True(CommonInfoUI.Instance.gameObject.activeSelf);
            Assert.Equal("Desolace boss", CommonInfoUI.Instance._name.text);

            Launcher.Run("tap ShardUI.OnClickExit");
            Assert.False(shard._shardPanel.activeSelf);
            // Exit closes the panel and puts the selection back on the first area.
            Assert.Equal(ShardUI.ShardState.FAIRYFOREST, shard._shardState);
            Assert.Equal(QuestStagePanel.QuestStageState.NORMAL, QuestStagePanel.Instance._state);
        });
    }

    [Fact]
    public void AnAreaWhoseBossIsNotAHeroRowStillShowsItsCosts()
    {
        AdventureTests.Play(0, "", (server, log) =>
        {
            ShardUI shard = ShardUI.Instance;
            // Row 3 of the shard table is Desolace, the same index the trade requests send as
            // areaIndex.
            ShardTableData desolace = MyTable.Table<ShardTableData>.DataList[3];
            int boss = desolace.BossID;
            // 9999 matches no boss row; the table is shared by every test in the Engine
            // collection, so the finally block restores the real ID even when an assert fails.
            desolace.BossID = 9999;
            try
            {
                Launcher.Run("tap ShardUI.OnClickShardPanel");
                Launcher.Run("tap ShardUI.OnClickTab Tab_ShardMenu_Group3");
                Engine.RunFrame();
                Assert.Equal(new[] { "Costs 160 shards", "Costs 60 shards" },
                    new[] { Text(shard._label_shard_consume_count_boss), Text(shard._label_shard_consume_count_monster) });
            }
            finally
            {
                desolace.BossID = boss;
            }
        });
    }

    /// <summary>
    /// Replies handed out in order: the first normal trade succeeds with hero 1004, then results 2,
    /// 3, 0, 4, 5, 6 and 9 each pair with one message of the loop below; the second boss trade gets
    /// an empty reply.
    /// </summary>
    const string Trades = @", ""Shard_Get_Normal"": [{""result"": 1, ""heroId"": 1004}, {""result"": 2}, {""result"": 3}, {""result"": 0}, {""result"": 4},
            {""result"": 5}, {""result"": 6}, {""result"": 9}],
        ""Shard_Get_Boss"": [{""result"": 3}, []]";

    [Fact]
    public void TradeAsksThenSendsAndEachResultShowsItsOutcome()
    {
        AdventureTests.Play(0, Trades, (server, log) =>
        {
            Launcher.Run("tap ShardUI.OnClickShardPanel");
            Launcher.Run("tap ShardUI.OnClickTab Tab_ShardMenu_Group3");
            Launcher.Run("tap ShardUI.OnClickGetMonster GetNormalButton");
            Assert.Equal("Trade", MessageBoxUI.Instance._okLabel.text);
            Assert.Equal("Trade 60 shards of Desolace for its monster?", AdventureTests.Message());
            Assert.True(TestScene.RunUntil(() => CommonUI.Instance.gameObject.activeSelf));
            Assert.False(ConnectUI.Instance.gameObject.activeSelf);
            Assert.Contains("recv Shard_Get_Normal {\"areaIndex\":3,\"useType\":0}", log.ToString());
            Assert.Equal("Tuck", CommonUI.Instance._name.text);
            // After a successful trade the client requests User_Info again, logged after the trade
            // request.
            Assert.True(AdventureTests.SentAfter(log, "recv Shard_Get_Normal", "recv User_Info"));

            foreach (string text in new[] { "You need 15 more shards.", "You have every monster of Desolace.", "The trade failed.",
                "Not enough gems.", "Your hero list is full.", "Play this area's adventure first.", "Unknown Error" })
            {
                Launcher.Run("tap ShardUI.OnClickGetMonster GetNormalButton");
                // The first message read is the trade prompt; the second is the outcome of that
                // reply.
                AdventureTests.Message();
                Assert.Equal(text, AdventureTests.Message());
            }

            Launcher.Run("tap ShardUI.OnClickGetMonster GetBossButton");
            Assert.Equal("Trade 160 shards of Desolace for its grade 3 boss?", AdventureTests.Message());
            Assert.Equal("You have every boss of Desolace.", AdventureTests.Message());
            Assert.Contains("recv Shard_Get_Boss {\"areaIndex\":3,\"useType\":0}", log.ToString());

            // Unanswered, the wait screen stays up.
            Launcher.Run("tap ShardUI.OnClickGetMonster GetBossButton");
            AdventureTests.Message();
            // A second Shard_Get_Boss appears in the log after the first, so the request did go
            // out though no reply comes.
            Assert.True(AdventureTests.SentAfter(log, "recv Shard_Get_Boss", "recv Shard_Get_Boss"));
            Engine.RunFrame();
            Assert.True(ConnectUI.Instance.gameObject.activeSelf);
        });
    }
}
