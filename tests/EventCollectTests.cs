/*
 * Logs in with the shared login replies, then has the server push a rank reward list that was not
 * asked for. The client opens its screen and builds one row per info, with a sprite and a count
 * label for each reward item. The test then finds the rows by name and reads them.
 */
using System.IO;
using GameServer;
using GameStart;
using Xunit;

[Collection("Engine")]
public class EventCollectTests
{
    [Fact]
    public void ARankRewardListShowsARowPerRankWithIconsAndCountsAndHidesAMissingItem()
    {
        using (Server server = new Server(LoginTests.Replies, new ServerLog()))
        {
            server.Start(ServerSettings.Load().port);
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));

            server.Push("Event_Gather_RankRewardList", "{\"result\":0,\"infos\":["
                + "{\"reward_slot_idx\":1,\"reward_items\":[{\"table_id\":110002,\"count\":12500},{\"table_id\":120001,\"count\":1}]},"
                + "{\"reward_slot_idx\":2,\"reward_items\":[{\"table_id\":999,\"count\":5},{\"table_id\":0,\"count\":0}]}]}");
            Assert.True(TestScene.RunUntil(() => EventCollectUI.Instance.gameObject.activeSelf));
            // The socket is closed once the screen is open; everything after this reads only the
            // built UI objects.
            ClientSocket.Instance.Shutdown();

            EventCollectRankRewardSlotUI first = (EventCollectRankRewardSlotUI)Launcher.FindComponent("EventCollectRankRewardSlotUI#1");
            Assert.Equal("Rank 1", first._label_Rank.text);
            Assert.Equal("icon_gem", first._sprite_Item[0].spriteName);
            Assert.Same(LinkObjects.Instance.ItemAtlas, first._sprite_Item[0].atlas);
            // Counts are shown with thousands separators, so 12500 becomes "12,500".
            Assert.Equal("12,500", first._label_Item[0].text);
            Assert.Equal("icon_dragon_egg", first._sprite_Item[1].spriteName);
            // The two items of one row can use different atlases.
            Assert.Same(LinkObjects.Instance.ItemAtlasPlus, first._sprite_Item[1].atlas);

            EventCollectRankRewardSlotUI second = (EventCollectRankRewardSlotUI)Launcher.FindComponent("EventCollectRankRewardSlotUI#2");
            Assert.Equal("Rank 2", second._label_Rank.text);
            // In row 2, item 999 gets no sprite and the empty 0/0 reward gets no count label.
            Assert.False(second._sprite_Item[0].gameObject.activeSelf);
            Assert.False(second._label_Item[1].gameObject.activeSelf);
            // No third row exists, since the list held two infos.
            Assert.Throws<System.ArgumentException>(() => Launcher.FindComponent("EventCollectRankRewardSlotUI#3"));
        }
    }
}
