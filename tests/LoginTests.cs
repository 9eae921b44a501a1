/*
 * Runs the full start-up sign-in against a local scripted server whose canned replies are keyed by
 * packet name. It then reads the server log to check the order and contents of the client's
 * requests. Replies is public and NoticeTests reuses it, so changing it changes that test too.
 */
using System;
using System.IO;
using System.Threading;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LoginTests
{
    public const string Replies = @"{
        ""CDNInfo"": [{""info"": {""devilerUrl"": ""http://127.0.0.1/deliver"", ""downloadURL"": ""http://127.0.0.1/cdn""},
                       ""servers"": [{""serverID"": 3, ""name"": ""Old"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 0},
                                     {""serverID"": 7, ""name"": ""New"", ""ipaddres"": ""127.0.0.1"", ""port"": 17777, ""type"": 1}]}],
        ""PreLoginByPlatform"": [{""result"": 0, ""accountId"": ""acc-1"", ""key"": ""key-1""}],
        ""Login"": [{""nickname"": ""Alice""}]
    }";


    [Fact]
    public void LaunchSignsInAndLogsInToTheRecommendedServer()
    {
        StringWriter log = new ServerLog();
        using (Server server = new Server(Replies, log))
        {
            server.Start(ServerSettings.Load().port);
            // Clearing the login result first makes the wait below detect this run's login, not
            // one left over from an earlier test in the collection.
            ClientSocket.Instance._loginResult = null;
            TestScene.Load(Scenes.Login);

            Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
            ClientSocket.Instance.Shutdown();

            string text = log.ToString();
            int preLogin = text.IndexOf("recv PreLoginByPlatform ");
            Assert.True(preLogin > text.IndexOf("recv CDNInfo {}"));
            // Cuts out just the PreLoginByPlatform line so the following checks cannot match text
            // from later requests.
            string preLoginLine = text.Substring(preLogin, text.IndexOf('\n', preLogin) - preLogin);
            Assert.Contains("\"strScreen\":\"" + Screen.width + "*" + Screen.height + "\"", preLoginLine);
            // The backreference \1 requires the three device identifiers to be the same quoted
            // value, whatever that value is.
            Assert.Matches("\"strOpenUDID\":(\".*\"),\"strADUDID\":\\1,\"strAppUDID\":\\1,", preLoginLine);
            // Server 7 is expected here; in Replies it is the entry listed with type 1, while
            // server 3 has type 0.
            Assert.Contains("\"country\":" + (int)CountryManager.GetCountry() + ",\"strServerID\":\"7\"", preLoginLine);
            Assert.Contains("recv Login {\"accountId\":\"acc-1\",\"key\":\"key-1\",\"serverID\":7}", text.Substring(preLogin));
            Assert.Equal("Alice", ClientSocket.Instance._loginResult.nickname);
            Assert.Equal(LoginMain.LoginState.kLoginComplete, LoginMain.Instance._state);
        }
    }
}
