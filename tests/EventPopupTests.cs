/*
 * Checks the event popup queue. After login the lobby sends Event_Popup, and the reply's ids queue
 * popups that are shown one at a time, each exit showing the next; ids whose place was already
 * viewed are not queued again. The first test runs a full login against a scripted server, with a
 * temp folder given as the CDN download URL. The second feeds a reply straight to PrcEventPopup
 * and ViewPopup to check how the tutorial flag and quest 10005 hold popups back.
 */
using System;
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EventPopupTests
{
    /// <summary>A player with the mall quest and a town of one building; the lobby's popup request gets popup_ids.</summary>
    static string Replies(string downloadUrl) { return @"{
        ""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/deliver"", ""downloadURL"": """ + downloadUrl + @"""},
                       ""servers"": [{""serverID"": 7, ""name"": ""New"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""acc-1"", ""key"": ""key-1""}],
        ""Login"": [{""nickname"": ""Alice"", ""guildID"": ""-1""}],
        ""User_Info"": [{""kakaoid"": ""u1"", ""accountInfo"": {""level"": 12}, ""quests"": [{""id"": 10005}]}],
        ""Town_Info"": [{""town_objects"": [{""uid"": 11, ""town_object_table_id"": 601, ""town_place_index"": 0}]}],
        ""Event_Popup"": [{""result"": 0, ""popup_ids"": [3, 1, 2, 4, 5, 99]}, {""result"": 0, ""popup_ids"": [1, 4]}]
    }"; }

    [Fact]
    public void TheLobbysRequestQueuesUnviewedPopupsAProductIsBoughtUnpaidAndExitShowsTheNext()
    {
        // The folder name holds the process id, so separate test processes do not share it.
        string cdn = Path.Combine(Path.GetTempPath(), "cdn-" + Environment.ProcessId);
        Directory.CreateDirectory(Path.Combine(cdn, "png", LanguageManager.GetCdnFolder()));
        // The popup image must exist at downloadURL/png/<cdn folder>/event_first_buy.png, the URL
        // checked below.
        File.WriteAllBytes(Path.Combine(cdn, "png", LanguageManager.GetCdnFolder(), "event_first_buy.png"), new byte[] { 137, 80, 78, 71 });
        StringWriter log = new ServerLog();
        // AbsoluteUri turns the folder into a file URL, which becomes the CDN downloadURL.
        using (Server server = new Server(Replies(new Uri(cdn).AbsoluteUri), log))
        {
            server.Start(ServerSettings.Load().port);
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            BigSizeEventPopupUI popup = BigSizeEventPopupUI.Instance;

            // The lobby asks for its popups.
            Assert.True(TestScene.RunUntil(() => popup.gameObject.activeSelf), log.ToString());
            Assert.Contains("recv Event_Popup {\"popup_open_type\":1}", log.ToString());
            // In each check here the shown _btn_Case index is one less than the popup id, so id 1
            // is case 0.
            Assert.True(popup._btn_Case[0].activeSelf);
            Assert.False(popup._btn_Case[1].activeSelf);
            string image = ClientSocket.Instance.clientLoginInfo.downloadURL + "/png/" + LanguageManager.GetCdnFolder() + "/event_first_buy.png";
            Assert.True(TestScene.RunUntil(() => popup._image_Popup_Main.url == image));
            // The buy button's text comes only after the popup has asked for Shop_Info.
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv Shop_Info {}")));
            Assert.Equal("Buy", popup._label_btn[1].text);

            // Btn_First_1 buys the row's second store id; billing answers unpaid, so no gems are asked for.
            Launcher.Run("tap UIEventListener#2.OnClick");
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv Inapp_Purchase {\"store_id\":2002}")));
            // The client gets three frames to act on billing's answer. A Ping then goes over the
            // same socket, so once the Ping is logged, any Shop_buyGem sent before it would
            // already be in the log.
            Engine.RunFrames(3);
            CPacket ping = new CPacket();
            ping.AddBsonPacket(new object(), PacketType.Ping);
            ClientSocket.Instance.SendPacket(ping);
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv Ping")));
            Assert.DoesNotContain("Shop_buyGem", log.ToString());

            // Exit marks the lobby viewed and shows the next queued: 2, then the shop's 4.
            Launcher.Run("tap BigSizeEventPopupUI.OnClickExit");
            Assert.True(popup._btn_Case[1].activeSelf);
            Assert.False(popup._btn_Case[0].activeSelf);
            Launcher.Run("tap BigSizeEventPopupUI.OnClickExit");
            Assert.True(popup._btn_Case[3].activeSelf);
            Launcher.Run("tap BigSizeEventPopupUI.OnClickExit");
            // Three screens were shown for the six ids of the reply; 3, 5 and 99 were not shown.
            Assert.False(popup.gameObject.activeSelf);

            // Both places were viewed: the next reply queues nothing.
            popup.Send_C2S_EventPopup(BigSizeEventPopupUI.EventPopupCallPlace.kTownLobby);
            // _isWaitPacket turning false means the second reply, ids 1 and 4, has been handled.
            Assert.True(TestScene.RunUntil(() => !popup._isWaitPacket));
            Assert.False(popup.gameObject.activeSelf);
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void NothingShowsInTheTutorialOrWithoutTheMallQuestAndTheQueueWaits()
    {
        TestScene.Load(Scenes.Login);
        BigSizeEventPopupUI popup = BigSizeEventPopupUI.Instance;
        // Id 2 is queued but shows nothing while the quest list lacks 10005.
        popup._prEventPopup = new S2C_Event_Popup { popup_ids = new[] { 2 } };
        popup.PrcEventPopup();
        Assert.False(popup.gameObject.activeSelf);

        UserInfo.Instance.UserInfoData.quests = new[] { new QuestInfo { id = 10005 } };
        // ClientSocket.Instance is shared by every test in the collection, so the finally block
        // resets the flag even if an assert fails.
        ClientSocket.Instance._isTutorial = true;
        try
        {
            popup.ViewPopup();
            Assert.False(popup.gameObject.activeSelf);
        }
        finally
        {
            ClientSocket.Instance._isTutorial = false;
        }
        // With the quest present and the flag off, the id 2 queued earlier shows as case 1, so the
        // queue kept it through both refusals.
        popup.ViewPopup();
        Assert.True(popup._btn_Case[1].activeSelf);
    }
}
