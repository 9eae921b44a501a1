using System;
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EventPopupTests
{
    const string Replies = @"{
        ""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/deliver"", ""downloadURL"": ""http://127.0.0.1/cdn""},
                       ""servers"": [{""serverID"": 7, ""name"": ""New"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""acc-1"", ""key"": ""key-1""}],
        ""Login"": [{""nickname"": ""Alice""}],
        ""Event_Popup"": [{""result"": 0, ""popup_ids"": [3, 1, 2, 4, 5, 99]}, {""result"": 0, ""popup_ids"": [1, 4]}]
    }";

    [Fact]
    public void TheLobbysRequestQueuesUnviewedPopupsAProductIsBoughtUnpaidAndExitShowsTheNext()
    {
        StringWriter log = new StringWriter();
        using (Server server = new Server(Replies, log))
        {
            server.Start(ServerSettings.Load().port);
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);
            Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
            UserInfo.Instance.UserInfoData.quests = new[] { new QuestInfo { id = 10005 } };
            string cdn = Path.Combine(Path.GetTempPath(), "cdn-" + Environment.ProcessId);
            Directory.CreateDirectory(Path.Combine(cdn, "png", LanguageManager.GetCdnFolder()));
            File.WriteAllBytes(Path.Combine(cdn, "png", LanguageManager.GetCdnFolder(), "event_first_buy.png"), new byte[] { 137, 80, 78, 71 });
            ClientSocket.Instance.clientLoginInfo.downloadURL = new Uri(cdn).AbsoluteUri;
            BigSizeEventPopupUI popup = BigSizeEventPopupUI.Instance;

            // The lobby's calls.
            PacketManager.Instance.AddPacket(PacketType.Event_Popup, popup.Recv_S2C_EventPopup);
            popup.Send_C2S_EventPopup(BigSizeEventPopupUI.EventPopupCallPlace.kTownLobby);
            Assert.True(TestScene.RunUntil(() => popup.gameObject.activeSelf));
            Assert.Contains("recv Event_Popup {\"popup_open_type\":1}", log.ToString());
            Assert.True(popup._btn_Case[0].activeSelf);
            Assert.False(popup._btn_Case[1].activeSelf);
            string image = ClientSocket.Instance.clientLoginInfo.downloadURL + "/png/" + LanguageManager.GetCdnFolder() + "/event_first_buy.png";
            Assert.True(TestScene.RunUntil(() => popup._image_Popup_Main.url == image));
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv Shop_Info {}")));
            Assert.Equal("Buy", popup._label_btn[1].text);

            // Btn_First_1 buys the row's second store id; billing answers unpaid, so no gems are asked for.
            Launcher.Run("tap UIEventListener#2.OnClick");
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv Inapp_Purchase {\"store_id\":2002}")));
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
            Assert.False(popup.gameObject.activeSelf);

            // Both places were viewed: the next reply queues nothing.
            popup.Send_C2S_EventPopup(BigSizeEventPopupUI.EventPopupCallPlace.kTownLobby);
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
        popup._prEventPopup = new S2C_Event_Popup { popup_ids = new[] { 2 } };
        popup.PrcEventPopup();
        Assert.False(popup.gameObject.activeSelf);

        UserInfo.Instance.UserInfoData.quests = new[] { new QuestInfo { id = 10005 } };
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
        popup.ViewPopup();
        Assert.True(popup._btn_Case[1].activeSelf);
    }
}
