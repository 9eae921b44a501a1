/*
 * Drives the platform callbacks and commands the client receives from the device layer. It covers
 * sign-in retries, logout and account switch clearing saved keys and quitting, and a failed exit
 * asking for confirmation. It also covers a restart tearing everything down and a purchase that
 * must not lead to a shop request.
 */
using System;
using System.IO;
using System.Threading;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PlatformTests
{

    [Fact]
    public void CallbacksRetrySignInQuitOnLogoutAskOnFailedExitAndSendNothingUnpaid()
    {
        TestScene.Load(Scenes.Login);
        Engine.Place("UserInfo", null, true, typeof(UserInfo));
        // Initializing the context signs in, and the account appears a few frames later, so frames
        // are run before the check.
        PlatformAction.GetInstance().InitPlatformContext();
        Engine.RunFrames(3);
        Assert.Equal("tester01", PlatformContext.Instance.Account);

        // A failed sign-in signs in again; on "MSDK" it shows the login panel instead.
        PlatformContext.Instance.Account = null;
        // Clearing the account first shows that the retry, not leftover state, set it again.
        PlatformAction.GetInstance().LoginCB(PlatformStatus.LoginFail, null);
        Engine.RunFrames(2);
        Assert.Equal("tester01", PlatformContext.Instance.Account);
        PlatformContext.Instance.ChannelName = "MSDK";
        LoginMain.Instance._loginPanelObj.SetActive(false);
        PlatformAction.GetInstance().LoginCB(PlatformStatus.LoginFail, null);
        Assert.True(LoginMain.Instance._loginPanelObj.activeSelf);
        Assert.False(LoginLoadingUI.Instance._progressPanel.activeSelf);
        PlatformContext.Instance.ChannelName = "Local";

        PlayerPrefs.SetString("KakaoKey", "key");
        PlayerPrefs.SetInt("ShowAdvScenario_10060_kAdventureClear", 1);
        // A successful logout is expected to clear the saved platform key and the scenario-shown
        // flag, then request quit.
        PlatformAction.GetInstance().LogoutCB(PlatformStatus.Success, null);
        Assert.Equal("", PlayerPrefs.GetString("KakaoKey"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAdvScenario_10060_kAdventureClear"));
        Assert.True(Engine.QuitRequested);

        Engine.QuitRequested = false;
        // A failed destroy does not quit at once but opens the exit box; only its OK button quits.
        PlatformAction.GetInstance().DestroyCB(PlatformStatus.DestroyFail, null);
        Assert.False(Engine.QuitRequested);
        Launcher.Run("tap ExitMessageBoxUI.OnOkBtnClick");
        Assert.True(Engine.QuitRequested);

        StringWriter log = new ServerLog();
        using (Server server = new Server("{}", log))
        {
            Assert.True(ClientSocket.Instance.Connect("127.0.0.1", server.Start(0)));
            // A purchase made on the platform's own screen: the stand-in answers it unpaid.
            PlatformSdk.Sdk.Pay("gem_60");
            Engine.RunFrames(3);
            // The ping is sent after the purchase and awaited in the log, so anything sent before
            // it would already be logged. That makes the missing Shop_buyGem meaningful.
            CPacket ping = new CPacket();
            ping.AddBsonPacket(new object(), PacketType.Ping);
            ClientSocket.Instance.SendPacket(ping);
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("recv Ping")));
            Assert.DoesNotContain("Shop_buyGem", log.ToString());
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void ReStartGameShutsTheSocketDestroysAllAndPlacesSceneZeroAgain()
    {
        TestScene.Load(Scenes.Login);
        using (Server server = new Server("{}", new ServerLog()))
        {
            Assert.True(ClientSocket.Instance.Connect("127.0.0.1", server.Start(0)));
            // Push is expected to report 1 while the client is connected and 0 after ReStartGame
            // has shut the socket.
            Assert.True(TestScene.RunUntil(() => server.Push("Kick", "{}") == 1));
            Main first = Main.Instance;
            // An object marked DontDestroyOnLoad survives an ordinary scene load, so its
            // destruction shows ReStartGame destroys everything, not only scene objects.
            GameObject kept = new GameObject("Kept");
            UnityEngine.Object.DontDestroyOnLoad(kept);

            PlatformHelper.Instance.ReStartGame();
            Engine.RunFrame();

            Assert.True(TestScene.RunUntil(() => server.Push("Kick", "{}") == 0));
            Assert.False(first);
            Assert.False(kept);
            // Unity's bool conversion is true only for live objects: the old Main is gone, while
            // fresh Main and PlatformHelper instances exist in the reloaded Login scene.
            Assert.True(Main.Instance);
            Assert.True(PlatformHelper.Instance);
            Assert.Equal("Login", Application.loadedLevelName);
        }
    }

    [Fact]
    public void PlatformCommandDeliversTheDeviceAnswerNextFrame()
    {
        TestScene.Load(Scenes.Login);
        PlatformAction.GetInstance().InitPlatformContext();
        Engine.RunFrames(3);
        PlayerPrefs.SetString("KakaoKey", "key");
        PlayerPrefs.SetInt("ShowAdvScenario_10000_kAdventureStart", 1);
        PlayerPrefs.SetInt("TownBattleUseHeroQuestion", 1);
        // Only status 0 is expected to act; the nonzero statuses here leave the key in place and
        // do not quit.
        Launcher.Run("platform logout 10");
        Launcher.Run("platform switchAccount 12");
        Engine.RunFrame();
        Assert.Equal("key", PlayerPrefs.GetString("KakaoKey"));
        Assert.False(Engine.QuitRequested);

        Launcher.Run("platform logout 0");
        Assert.True(Engine.QuitRequested);
        Assert.Equal("", PlayerPrefs.GetString("KakaoKey"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAdvScenario_10000_kAdventureStart"));
        Assert.Equal(0, PlayerPrefs.GetInt("TownBattleUseHeroQuestion"));

        Engine.QuitRequested = false;
        PlayerPrefs.SetString("KakaoKey", "key");
        // A successful account switch that reports a new account also clears the key and quits.
        Launcher.Run("platform switchAccount 0 {\"account\":\"other\"}");
        Assert.True(Engine.QuitRequested);
        Assert.Equal("", PlayerPrefs.GetString("KakaoKey"));

        Engine.QuitRequested = false;
        Launcher.Run("platform destroy 11");
        Assert.False(Engine.QuitRequested);
        Launcher.Run("tap ExitMessageBoxUI.OnOkBtnClick");
        Assert.True(Engine.QuitRequested);
        Engine.QuitRequested = false;
        Launcher.Run("platform destroy 0");
        Assert.True(Engine.QuitRequested);

        // A pay command is expected to be rejected with InvalidOperationException rather than
        // delivered.
        Assert.Throws<InvalidOperationException>(() => Launcher.Run("platform pay 0"));
    }
}
