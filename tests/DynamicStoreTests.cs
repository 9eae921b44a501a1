/*
 * Drives the draw shop end to end against a scripted server. EnterTown reaches the town with the
 * Replies fragment, and a tap opens the store. Each draw then sends shop_draw_reward, shows the
 * prize cards and asks for shop_draw_info again. Every step waits with TestScene.RunUntil on UI or
 * packet state, then reads the labels, the user data and the server log. The second test swaps in
 * a single draw-all reply to check the ticket count that draw-all asks for and the order its cards
 * take.
 */
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class DynamicStoreTests
{
    /// <summary>
    /// A JSON fragment ending in a comma rather than a whole object. Each key lists its replies in
    /// the order they are given: the four shop_draw_reward entries answer the one draw, the five
    /// draws, and two later draws that result 1 and result 2 refuse. The bag's stack of 10 is item
    /// 3081, which the ticket label shows. The shop_draw_info itemcounts 2 + 3 + 3 + 1 give the 9
    /// that draw-all uses.
    /// </summary>
    const string Replies = @"
        ""Item_Inven"": [{""item"": [{""uid"": 11, ""item_table_id"": 3081, ""stack_count"": 10}]}],
        ""shop_draw_info"": [{""result"": 0, ""items"": [{""id"": 1, ""itemcount"": 2}, {""id"": 2, ""itemcount"": 3}, {""id"": 3001, ""itemcount"": 3}, {""id"": 3002, ""itemcount"": 1}]}],
        ""shop_draw_reward"": [{""result"": 0, ""items"": [{""id"": 3001, ""itemcount"": 1}]},
                               {""result"": 0, ""items"": [{""id"": 2, ""itemcount"": 2}, {""id"": 3002, ""itemcount"": 1}, {""id"": 1, ""itemcount"": 2}]},
                               {""result"": 1}, {""result"": 2}],";

    /// <summary>The list that each draw asks for again has come (its reply resets the draw count).</summary>
    static bool Listed() { return !PacketManager.Instance.IsWaitPacket(PacketType.shop_draw_info); }

    [Fact]
    public void DrawsPayWithTicketsShowThePrizesAndCloseToTheLobby()
    {
        StringWriter log = new ServerLog();
        using (DailyRewardTests.EnterTown(log, @"{""nickname"": ""Alice"", ""rmb"": 1}", Replies))
        {
            Assert.True(TestScene.RunUntil(() => ItemInven.Instance.GetItem(3081) != null));
            DynamicStore store = DynamicStore.Instance;

            Launcher.Run("tap TownLobbyUI.On_DynamicStore");
            // Four grid cells, one per shop_draw_info item.
            Assert.True(TestScene.RunUntil(() => store.ShopGrid.childCount == 4));
            Assert.Equal("10", store.lbllottery.text);
            Assert.Equal("9 tickets", store.lblTotalExtraction.text);
            Assert.StartsWith("Refresh in ", store.DaoJiShi.text);
            Assert.Equal("Knight Fragment x5", store.ShopGrid.GetChild(0).GetComponent<ShopItem>().Name.text);
            Assert.Equal("3 left", store.ShopGrid.GetChild(1).GetComponent<ShopItem>().Number.text);

            Launcher.Run("tap DynamicStore.On_Drawonetimel");
            // Waiting on Listed() as well as the effect means the refreshed list has been handled
            // before the labels below are read.
            Assert.True(TestScene.RunUntil(() => store.Fx.activeSelf && Listed()));
            Assert.Equal("Gold x500", store.Shop.Name.text);
            Assert.Equal("9", store.lbllottery.text);
            Assert.Equal(52500, UserInfo.Instance.UserInfoData.gold);

            Launcher.Run("tap DynamicStore.On_Drawfivetimes");
            Assert.True(TestScene.RunUntil(() => store.Fx2.activeSelf && Listed()));
            // The cards follow the reply order, each prize repeated by its itemcount: id 2 twice,
            // 3002 once and id 1 twice give five cards.
            Assert.Equal(new[] { "Iron Sword", "Iron Sword", "Gems", "Knight Fragment", "Knight Fragment" },
                System.Array.ConvertAll(store.Cards, c => c.Name.text));
            Assert.Equal("hero_knight", store.Cards[4].Icon.spriteName);
            Assert.Equal("4", store.lbllottery.text);
            Assert.Equal(2050, UserInfo.Instance.UserInfoData.gem);
            // Count 5 with bUseGem false means tickets pay, so 9 becomes 4.
            Assert.Contains("recv shop_draw_reward {\"count\":5,\"bUseGem\":false}", log.ToString());

            Launcher.Run("tap DynamicStore.On_Drawonetimel");
            // This refusal and the next come from the server's result 1 and result 2 replies, so
            // they need RunUntil.
            Assert.True(TestScene.RunUntil(() => MessageBoxUI.Instance._messageLabel.text == "Not enough tickets."));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            Launcher.Run("tap DynamicStore.On_Drawonetimel");
            Assert.True(TestScene.RunUntil(() => MessageBoxUI.Instance._messageLabel.text == "Every prize has been drawn."));
            Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
            // Asserted right after the tap with no frames run, so this refusal is the client's own
            // check, made with 4 tickets left.
            Launcher.Run("tap DynamicStore.On_TotalExtraction");
            Assert.Equal("You have too few draw tickets.", MessageBoxUI.Instance._messageLabel.text);

            Launcher.Run("tap DynamicStore.Hide");
            Assert.False(store.gameObject.activeSelf);
            Assert.True(TownLobbyUI.Instance.IsLobbyUIShow());
            Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
            // Closes the client socket before the using block disposes what EnterTown returned.
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void DrawAllAsksForEveryPrizeLeftAndShowsTheBestFirst()
    {
        StringWriter log = new ServerLog();
        // Keeps everything before the shop_draw_reward key (the bag and the list) and puts one
        // three-prize reply in its place.
        string replies = Replies.Substring(0, Replies.IndexOf(@"""shop_draw_reward""")) +
            @"""shop_draw_reward"": [{""result"": 0, ""items"": [{""id"": 3001, ""itemcount"": 1}, {""id"": 2, ""itemcount"": 1}, {""id"": 1, ""itemcount"": 1}]}],";
        using (DailyRewardTests.EnterTown(log, @"{""nickname"": ""Alice"", ""rmb"": 1}", replies))
        {
            Assert.True(TestScene.RunUntil(() => ItemInven.Instance.GetItem(3081) != null));
            DynamicStore store = DynamicStore.Instance;
            Launcher.Run("tap TownLobbyUI.On_DynamicStore");
            Assert.True(TestScene.RunUntil(() => store.ShopGrid.childCount == 4));

            Launcher.Run("tap DynamicStore.On_TotalExtraction");
            Assert.True(TestScene.RunUntil(() => store.Fx2.activeSelf && Listed()));
            // Draw-all asks for count 9, the sum of the list's itemcounts.
            Assert.Contains("recv shop_draw_reward {\"count\":9,\"bUseGem\":false}", log.ToString());
            // Only active cards are read, since draw-all fills three and leaves the rest hidden.
            // The reply's order 3001, 2, 1 comes out reversed as ids 1, 2, 3001.
            Assert.Equal(new[] { "Knight Fragment", "Iron Sword", "Gold" },
                System.Array.ConvertAll(System.Array.FindAll(store.Cards, c => c.gameObject.activeSelf), c => c.Name.text));
            // 10 tickets less the 9 drawn leaves 1.
            Assert.Equal("1", store.lbllottery.text);
            ClientSocket.Instance.Shutdown();
        }
    }
}
