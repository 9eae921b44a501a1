/*
 * Tests how chat lines are built into rows, and the whisper rules. LogIn edits LoginTests' replies
 * to give the player user ID u1 and waits only for the login result. Push sends one chat packet,
 * waits for a new row and returns the dump that Shown captures from the "show" command. The tests
 * cover the fields each kind of line fills, the split of long text at 60 bytes, Korean particles,
 * the app-store switch, the 30-row list, whisper filtering and limits, and taps on names in the
 * town.
 */
using System;
using System.Globalization;
using System.IO;
using GameServer;
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ChatTests
{
    /// <summary>Logs in as Alice (u1) with the login replies and the extra ones given.</summary>
    public static Server LogIn(string extraReplies, StringWriter log)
    {
        // Replace must match the exact Login text of LoginTests.Replies; if that text differs,
        // nothing is replaced. extraReplies must start with a comma.
        string replies = LoginTests.Replies.Replace(@"""Login"": [{""nickname"": ""Alice""}]",
            @"""Login"": [{""nickname"": ""Alice"", ""userID"": ""u1""}]" + extraReplies);
        Server server = new Server(replies, log);
        server.Start(ServerSettings.Load().port);
        ClientSocket.Instance._loginResult = null;
        TestScene.Load(Scenes.Login);
        // The wait ends at login, before the town appears.
        Assert.True(TestScene.RunUntil(() => ClientSocket.Instance._loginResult != null));
        return server;
    }

    static string Push(Server server, string type, string json)
    {
        // Rows are counted first so the wait sees this packet's row. A full list reuses rows and
        // stays at 30, so this helper only works below that.
        int rows = ChattingUI.Instance.GetComponentsInChildren<ChattingUISlot>().Length;
        server.Push(type, json);
        Assert.True(TestScene.RunUntil(() => ChattingUI.Instance.GetComponentsInChildren<ChattingUISlot>().Length > rows));
        return Shown("ChattingUI");
    }

    public static string Shown(string component)
    {
        StringWriter text = new StringWriter();
        TextWriter stdout = Console.Out;
        // The show command prints to Console, and finally puts the old writer back even when the
        // command throws.
        Console.SetOut(text);
        try { Launcher.Run("show " + component); }
        finally { Console.SetOut(stdout); }
        return text.ToString();
    }

    [Fact]
    public void ChatLinesFillTheListsInTheFormTheirFieldsCall()
    {
        using (Server server = LogIn("", new ServerLog()))
        {
            string shown = Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""vip"":3,""msg"":""hello""}");
            // u2's line shows a VIP badge, an underlined name, and the text after " : ".
            Assert.Contains("_msgTypes1: VIP3", shown);
            Assert.Contains("_msgTypes3: [u]Bob[/u]", shown);
            Assert.Contains("_msgTypes4:  : hello", shown);
            // The player's own line (u1) has no underline. Its 69 bytes split after 60: the first
            // row keeps 60 bytes and takes the full-width colon, and the second row gets
            // "bcdefghij".
            shown = Push(server, "Chat_Recv", @"{""userID"":""u1"",""nickname"":""Alice"",""vip"":1,""msg"":""" + new string('a', 60) + @"bcdefghij""}");
            Assert.Contains("_msgTypes3: Alice\n", shown);
            Assert.Contains("_msgTypes4:  \uff1a" + new string('a', 60) + "\n", shown);
            Assert.Contains("_msgTypes4: bcdefghij\n", shown);
            // With no user and no nickname the line is a system line in field 0; a nickname alone
            // still gives a normal line.
            Assert.Contains("_msgTypes0: Maintenance", Push(server, "Chat_Recv", @"{""msg"":""Maintenance""}"));
            shown = Push(server, "Chat_Recv", @"{""nickname"":""GM"",""msg"":""hi all""}");
            Assert.Contains("_msgTypes4:  : hi all", shown);
            // vipTip fills field 6.
            Assert.Contains("_msgTypes6: became a VIP", Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""vip"":5,""vipTip"":true,""msg"":""!""}"));
            // An announceType line fills the numbered item-name and place fields with colored text
            // instead of a message.
            shown = Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""vip"":3,""announceType"":1,""tableID"":1201,""location"":""Adventure""}");
            Assert.Contains("6kItemName:  [u][3d9eff]Ares[-][/u]", shown);
            Assert.Contains("4kChatMsg:  [ffffff]Adventure[-]", shown);
            Assert.Contains("6kItemName:  [u][b05cff]Soul Stone[-][/u]", Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":10,""tableID"":12102,""location"":""the shop""}"));
            shown = Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":6,""tableID"":1203,""specializeID"":12001,""location"":""Forge""}");
            Assert.Contains("6kItemName:  [u][5cd65c]Lyn[-][/u] raised Attack specialization to grade 3", shown);
            Assert.Contains("4kChatMsg:  [ffd700]Forge[-]", shown);
            Assert.Contains("6kItemName: [ff9f1a] [u][ff9f1a]Orin[-][/u] awakened to level 2", Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":7,""tableID"":1204,""awakeLevel"":2}"));
            Assert.Contains("6kItemName: [ff3d3d] won ten Knight Duels", Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":15}"));
            // Guild chat lands in the guild table rather than the common one.
            Assert.Contains("_guildTable/ChattingUISlot(Clone)/_msgTypes4:  : guild hi", Push(server, "Guild_Chat_Recv", @"{""send"":{""userID"":""u3"",""nickname"":""Cid"",""msg"":""guild hi""}}"));

            CultureInfo culture = CultureInfo.CurrentUICulture;
            // ko-KR makes the lines use Korean particles. The culture is put back in finally so
            // that other tests keep their own.
            CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
            try
            {
                shown = Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":1,""tableID"":1201,""location"":""Adventure""}");
            }
            finally { CultureInfo.CurrentUICulture = culture; }
            Assert.Contains("5kUsernameJosa: [ffffff]님이[-]", shown);
            Assert.Contains("7kItemNameJosa: [ffffff]를[-]", shown);
            Assert.Contains("9kPlaceNameJosa: [ffffff]에서 얻었습니다[-]", shown);

            // On the app store no VIP badge shows.
            GlobalTableData appStore = MyTable.Table<GlobalTableData>.GetProperty("IsAppStore");
            appStore.StringNote = "true";
            try { Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""vip"":3,""msg"":""no badge""}"); }
            finally { appStore.StringNote = "false"; }
            ChattingUISlot[] rows = ChattingUI.Instance._commonTable.GetComponentsInChildren<ChattingUISlot>();
            // The row is found by its text.
            ChattingUISlot last = System.Array.Find(rows, r => r._msgTypes[4].text == " : no badge");
            Assert.False(last._msgTypes[1].gameObject.activeSelf);
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void SplitMessageKeepsItsLastByteAndNoPadding()
    {
        using (Server server = LogIn(WhisperReplies, new ServerLog()))
        {
            // 63 bytes: 60 stay on the first row, and the XYZ row carries no padding and no '\0'
            // anywhere.
            string shown = Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""msg"":""" + new string('a', 60) + @"XYZ""}");
            Assert.Contains("_msgTypes4: XYZ\n", shown);
            Assert.False(shown.Contains('\0'));
            // A letter that straddles byte 60 goes whole to the new row.
            shown = Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""msg"":""a" + new string('\uac00', 20) + @"""}");
            Assert.Contains("_msgTypes4:  \uff1aa" + new string('\uac00', 19) + "\n", shown);
            Assert.Contains("_msgTypes4: \uac00\n", shown);
            // The whisper rows split the same way: the sender's, and the player's own (20 three-byte letters fill the first row).
            server.Push("Chat_Private_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""msg"":""" + new string('b', 60) + @"QRS""}");
            Assert.True(TestScene.RunUntil(() => Shown("PrivateChattingUI").Contains("_msgTypes4: QRS\n")));
            // Waits past the 2 s gap required between whispers.
            Engine.RunSeconds(2.1f);
            // 20 three-byte letters make exactly 60 bytes, so XY starts the second row.
            Send(new string('\uac00', 20) + "XY");
            Assert.True(TestScene.RunUntil(() => Shown("PrivateChattingUI").Contains("_msgTypes4: XY\n")));
            Assert.False(Shown("PrivateChattingUI").Contains('\0'));
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void AFullListReusesItsOldestRow()
    {
        using (Server server = LogIn("", new ServerLog()))
        {
            // 31 lines go into a list that holds 30 rows.
            for (int i = 1; i <= 31; i++)
                server.Push("Chat_Recv", "{\"msg\":\"line " + i + "\"}");
            UITable table = ChattingUI.Instance._commonTable;
            Assert.True(TestScene.RunUntil(() => table.transform.childCount == 30 && table.transform.GetChild(29).GetComponent<ChattingUISlot>()._msgTypes[0].text == "line 31"));
            Assert.Equal("line 2", table.transform.GetChild(0).GetComponent<ChattingUISlot>()._msgTypes[0].text);
            ClientSocket.Instance.Shutdown();
        }
    }

    /// <summary>
    /// A reply with result 0 for each whisper sent; the leading comma lets it follow the Login
    /// reply.
    /// </summary>
    const string WhisperReplies = @", ""Chat_Private_Send"": [{""result"": 0}]";

    static void Whisper(Server server)
    {
        server.Push("Chat_Private_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""msg"":""psst""}");
        // An incoming whisper opens the private chat panel.
        Assert.True(TestScene.RunUntil(() => ChattingUI.Instance._privateChattingUI.gameObject.activeSelf));
    }

    static void Send(string text)
    {
        Launcher.Run("input ChattingUI.PrivateChatInput " + text);
        Launcher.Run("tap ChattingUI.OnClickPrivateChatSend");
    }

    [Fact]
    public void WhisperSendsTheCleanedTextListsItAndRefusesTooSoon()
    {
        StringWriter log = new ServerLog();
        using (Server server = LogIn(WhisperReplies, log))
        {
            Whisper(server);
            Assert.Contains("_msgTypes4:  : psst", Shown("PrivateChattingUI"));
            Engine.RunSeconds(2.1f);
            // The color tags are dropped, the word is masked as ***, and the text is cut to 35
            // characters plus "...". The same cleaned text is both sent and listed.
            Send("[ff0000]badword[-] and some more text to go past the limit");
            Assert.True(TestScene.RunUntil(() => Shown("PrivateChattingUI").Contains("To ")));
            Assert.Contains(@"recv Chat_Private_Send {""userID"":""u2"",""msg"":""*** and some more text to go past t...""}", log.ToString());
            Assert.Contains("_msgTypes4:  : *** and some more text to go past t...", Shown("PrivateChattingUI"));

            // Sent at once after the last whisper, inside 2 s: it is refused, the input is cleared
            // and nothing is sent.
            Send("again");
            Assert.Contains("_msgTypes0: Wait 2 s between messages.", Shown("PrivateChattingUI"));
            Assert.Equal("", ChattingUI.Instance.PrivateChatInput.value);
            Launcher.Run("tap PrivateChattingUI.Hide");
            Assert.False(ChattingUI.Instance._privateChattingUI.gameObject.activeSelf);
            Assert.DoesNotContain("again", log.ToString());
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void WhisperRefusesTheSameTextTooOftenAndTooManyTexts()
    {
        StringWriter log = new ServerLog();
        using (Server server = LogIn(WhisperReplies, log))
        {
            Whisper(server);
            // The same text goes out four times, 2.1 s apart, and the fourth is refused with a
            // countdown.
            for (int i = 0; i < 4; i++)
            {
                Engine.RunSeconds(2.1f);
                Send("same");
            }
            Assert.Contains("_msgTypes0: Too many messages. Chat again in 0:00:", Shown("PrivateChattingUI"));
            // Splitting into 4 pieces means the text was sent 3 times.
            Assert.True(TestScene.RunUntil(() => log.ToString().Split("recv Chat_Private_Send").Length == 4));
            ClientSocket.Instance.Shutdown();
        }
        // A fresh login is needed because the first session is still under its cooldown.
        log = new ServerLog();
        using (Server server = LogIn(WhisperReplies, log))
        {
            Whisper(server);
            // Of six different texts, text 0 to text 4 go out and the sixth is refused.
            for (int i = 0; i < 6; i++)
            {
                Engine.RunSeconds(2.1f);
                Send("text " + i);
            }
            Assert.Contains("Too many messages.", Shown("PrivateChattingUI"));
            Assert.True(TestScene.RunUntil(() => log.ToString().Contains("text 4")));
            Assert.DoesNotContain("text 5", log.ToString());
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void InTheTownANameOpensThatPlayerAndAnItemOrHeroItsInfo()
    {
        using (Server server = AchievementTests.EnterTown("", new ServerLog()))
        {
            Push(server, "Chat_Recv", @"{""userID"":""u1"",""nickname"":""Alice"",""msg"":""mine""}");
            // Tapping the player's own name opens nothing.
            Launcher.Run("tap ChattingUISlot#1.OnClickUserName");
            Assert.False(CommonInfoUI.Instance.gameObject.activeSelf);
            Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":10,""tableID"":12102,""location"":""the shop""}");
            // Another player's name opens the info popup with that player's user ID.
            Launcher.Run("tap ChattingUISlot#2.OnClickUserName");
            Assert.True(CommonInfoUI.Instance.gameObject.activeSelf);
            Assert.Equal("Bob", CommonInfoUI.Instance._name.text);
            Assert.Equal("u2", CommonInfoUI.Instance._userId);
            Launcher.Run("tap ChattingUISlot#2.OnClickItemName");
            Assert.Equal("Soul Stone", CommonInfoUI.Instance._name.text);
            Assert.Equal("icon_soulstone", CommonInfoUI.Instance._icon.spriteName);
            Push(server, "Chat_Recv", @"{""userID"":""u2"",""nickname"":""Bob"",""announceType"":1,""tableID"":1201,""location"":""Adventure""}");
            // Row 3's item is a hero, and its name shows the same way.
            Launcher.Run("tap ChattingUISlot#3.OnClickItemName");
            Assert.Equal("Ares", CommonInfoUI.Instance._name.text);
            ClientSocket.Instance.Shutdown();
        }
    }
}
