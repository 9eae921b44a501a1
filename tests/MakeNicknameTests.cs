/*
 * Drives the nickname screen against a scripted server. The first Login reply has an empty
 * nickname, which opens the screen. The User_Nickname replies are used in order, with results 1, 2
 * and 3 and then a success. Each attempt's message box text is compared with the localized message
 * the client is expected to pick.
 */
using System.IO;
using GameServer;
using GameStart;
using Xunit;

[Collection("Engine")]
public class MakeNicknameTests
{
    const string Replies = @"{
        ""CDNInfo"": [{""info"": {""devilerUrl"": """", ""downloadURL"": """"},
                       ""servers"": [{""serverID"": 1, ""name"": ""Test"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""acc-1"", ""key"": ""key-1""}],
        ""Login"": [{""nickname"": """"}, {""nickname"": ""Alice""}],
        ""User_Nickname"": [{""result"": 1}, {""result"": 2}, {""result"": 3}, {""result"": 0, ""nickname"": ""Alice"", ""creattime"": 1700000000}]
    }";

    /// <summary>
    /// Types a name and presses send, then waits until a message box appears or the screen closes.
    /// It returns the box text and dismisses the box so the next attempt starts with it hidden.
    /// </summary>
    static string TypeAndSend(string name)
    {
        Launcher.Run("input MakeNicknameUI._nicknameInput " + name);
        Launcher.Run("tap MakeNicknameUI.OnLoginButtonClick");
        TestScene.RunUntil(() => MessageBoxUI.Instance.gameObject.activeSelf || !MakeNicknameUI.Instance.gameObject.activeSelf);
        string shown = MessageBoxUI.Instance._messageLabel.text;
        Launcher.Run("tap MessageBoxUI.OnOkBtnClick");
        return shown;
    }

    [Fact]
    public void NicknameIsCheckedSentAndEachResultShowsItsMessage()
    {
        StringWriter log = new ServerLog();
        using (Server server = new Server(Replies, log))
        {
            server.Start(ServerSettings.Load().port);
            TestScene.Load(Scenes.Login);
            Assert.True(TestScene.RunUntil(() => MakeNicknameUI.Instance.gameObject.activeSelf));

            Launcher.Run("input MakeNicknameUI._nicknameInput x");
            Launcher.Run("tap MakeNicknameUI.RandomNameClick");
            Assert.Matches("^[A-Za-z]{5,}$", MakeNicknameUI.Instance._nicknameInput.value);

            // These three names are rejected on the client: an empty one, one the slang check
            // refuses, and one with invalid characters. So no User_Nickname request reaches the
            // server, as the next assertion checks.
            Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("kPleaseEnterNickname"), TypeAndSend(""));
            Assert.Equal(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"), TypeAndSend("MyAdminName"));
            Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("kInvalidNickname"), TypeAndSend("ab_1"));
            Assert.DoesNotContain("recv User_Nickname", log.ToString());

            // Each of these sends uses the next scripted result: 1, 2 and 3 give the invalid,
            // already-made and same-nickname messages.
            Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("kInvalidNickname"), TypeAndSend("Alice"));
            Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("kAlreadyMakeNickname"), TypeAndSend("Alice"));
            Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("kSameNickname"), TypeAndSend("Alice"));
            Assert.Contains("recv User_Nickname {\"nickname\":\"Alice\"}", log.ToString());

            // This press sends the name a fourth time and gets result 0. The client then completes
            // login with the second Login reply, which carries the nickname.
            Launcher.Run("tap MakeNicknameUI.OnLoginButtonClick");
            Assert.True(TestScene.RunUntil(() => LoginMain.Instance._state == LoginMain.LoginState.kLoginComplete));
            ClientSocket.Instance.Shutdown();
            Assert.False(MakeNicknameUI.Instance.gameObject.activeSelf);
            Assert.Equal("Alice", ClientSocket.Instance._loginResult.nickname);
        }
    }
}
