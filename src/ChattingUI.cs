using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat window. It stays shown; chat, guild chat and whispers from the server fill its lists
/// (0 common, 1 whisper, 2 guild), the oldest row being reused once a list is full. It sends the
/// whisper panel's message.
/// </summary>
public class ChattingUI : MonoBehaviour
{
    public static ChattingUI Instance;

    /// <summary>Announcements (a hero or item got) and the panel's own notices.</summary>
    public enum ChatType
    {
        kGetAdvHero = 1,
        kGetDrawHero,
        kGetMixHero,
        kGetEvolHero,
        kGetBuyHero,
        kMakeSpecialize,
        kMakeAwake,
        kGetAdvItem,
        kMakeDiamond,
        kGetDrawItem,
        kGetMakeItem,
        kGetMixItem,
        kDragonBoxItem,
        kDragonBoxDiamond,
        kNightDuel,
        kNotify,
    }

    public enum JosaType
    {
        kItem,
        kPlace,
    }

    public const int MaxChatLine = 30;

    public GameObject _chatMsgPrefab;
    public UITable _commonTable;
    public UITable _guildTable;
    public UIDraggableCamera _scrollCamera;
    public PrivateChattingUI _privateChattingUI;
    public UIInput PrivateChatInput;

    public S2C_Chat_Recv _prChattingRecvChat;
    public string StringSpecialization;

    public float _chatInterval;
    public int _chatRestrictionInputTimeRange;
    public int _chatRestrictionInputCount;
    public int _chatRestrictionSameCount;
    public int _chatRestrictionTime;

    List<ChattingUISlot> _commonSlots = new List<ChattingUISlot>();
    List<ChattingUISlot> _guildSlots = new List<ChattingUISlot>();
    string _privateChatSendMsg;

    void Awake()
    {
        Instance = this;
        _chatInterval = GlobalTable.GetNote("ChatInterval");
        _chatRestrictionInputTimeRange = GlobalTable.GetNote("ChatRestrictionInputTimeRange");
        _chatRestrictionInputCount = GlobalTable.GetNote("ChatRestrictionInputCount");
        _chatRestrictionSameCount = GlobalTable.GetNote("ChatRestrictionSameCount");
        _chatRestrictionTime = GlobalTable.GetNote("ChatRestrictionTime");
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Chat_Recv, new EventHandler(Recv_S2C_Chat_Recv));
        PacketManager.Instance.AddPacket(PacketType.Guild_Chat_Recv, new EventHandler(Recv_S2C_Guild_Chat_Recv));
        PacketManager.Instance.AddPacket(PacketType.Chat_Private_Recv, new EventHandler(Recv_S2C_Chat_Private_Recv));
        PacketManager.Instance.AddPacket(PacketType.Chat_Private_Send, new EventHandler(Recv_S2C_Chat_Private_Send));
    }

    /// <summary>VIP badges take a colour by grade: none, bronze, silver, gold.</summary>
    public void SetVIPColor(int vip, ref UILabel label)
    {
        if (vip <= 0)
            label.color = Color.white;
        else if (vip < 5)
            label.color = new Color(0.8f, 0.5f, 0.2f, 1f);
        else if (vip < 10)
            label.color = new Color(0.75f, 0.75f, 0.75f, 1f);
        else
            label.color = new Color(1f, 0.84f, 0f, 1f);
    }

    static readonly string[] GradeColors = { "ffffff", "ffffff", "5cd65c", "3d9eff", "b05cff", "ff9f1a", "ff3d3d" };

    static string ColorOf(int index)
    {
        return GradeColors[Mathf.Clamp(index, 0, GradeColors.Length - 1)];
    }

    /// <summary>A hero's name in its colour.</summary>
    public string GetColorName(int grade, int heroColour, string name, int quality)
    {
        return string.Format("[{0}]{1}[-]", ColorOf(heroColour), name);
    }

    /// <summary>An item's name in the colour of its grade.</summary>
    public string GetColorNameItem(int grade, string name, int quality)
    {
        return string.Format("[{0}]{1}[-]", ColorOf(grade), name);
    }

    /// <summary>
    /// The Korean particle after a word: the form after a final consonant ("_1") or after a vowel
    /// ("_2").
    /// </summary>
    public string GetJosa(string word, JosaType type)
    {
        string key = type == JosaType.kItem ? "KoreanJosa_item" : "KoreanJosa_place";
        bool final = false;
        if (!string.IsNullOrEmpty(word))
        {
            char last = word[word.Length - 1];
            if (last >= 0xAC00 && last <= 0xD7A3)
                final = (last - 0xAC00) % 28 != 0;
        }
        return InGameMessageTable.GetPropertyFromLanguage(key + (final ? "_1" : "_2"));
    }

    /// <summary>The next row of a list (0 common, 1 whisper, 2 guild): a new one, or the oldest reused.</summary>
    ChattingUISlot NextSlot(int list, PrivateChattingUI privateChat)
    {
        if (list == 1)
        {
            if (privateChat.m_PrivateChatMsgSlotList.Count == 0)
                privateChat.CreateChatSlot();
            ChattingUISlot row = privateChat.m_PrivateChatMsgSlotList[privateChat._currentChatLine % MaxChatLine];
            privateChat._currentChatLine++;
            row.transform.SetAsLastSibling();
            return row;
        }
        List<ChattingUISlot> slots = list == 2 ? _guildSlots : _commonSlots;
        UITable table = list == 2 ? _guildTable : _commonTable;
        ChattingUISlot slot;
        if (slots.Count < MaxChatLine)
        {
            slot = NGUITools.AddChild(table.gameObject, _chatMsgPrefab).GetComponent<ChattingUISlot>();
        }
        else
        {
            slot = slots[0];
            slots.RemoveAt(0);
            slot.transform.SetAsLastSibling();
        }
        slots.Add(slot);
        return slot;
    }

    /// <summary>The second row of a split message, in the next row of the list.</summary>
    public void SetupChattingSlot(int list, UIDraggableCamera camera, string msg, PrivateChattingUI privateChat)
    {
        NextSlot(list, privateChat).Setup(msg, true);
        RepositionList(list, privateChat);
    }

    /// <summary>A notice row: in the whisper panel when it is given, else in the guild or common list.</summary>
    public void AddChatMessage(ChatType type, string msg, bool isGuild, PrivateChattingUI privateChat)
    {
        int list = privateChat != null ? 1 : (isGuild ? 2 : 0);
        NextSlot(list, privateChat).Setup(msg);
        RepositionList(list, privateChat);
    }

    void RepositionList(int list, PrivateChattingUI privateChat)
    {
        if (list == 1)
            privateChat.Reposition();
        else
            (list == 2 ? _guildTable : _commonTable).Reposition();
    }

    /// <summary>A chat line in its list, in the row form its fields call for.</summary>
    void AddRecvMessage(S2C_Chat_Recv recv, int list)
    {
        _prChattingRecvChat = recv;
        ChattingUISlot slot = NextSlot(list, null);
        if (recv.announceType != 0)
        {
            ChatType type = (ChatType)recv.announceType;
            TableInfo data = null;
            if (type <= ChatType.kMakeAwake)
                data = HeroTable.GetProperty(recv.tableID);
            else if (type < ChatType.kNightDuel)
                data = ItemTable.GetProperty(recv.tableID);
            slot.Setup(recv.userID, recv.nickname, recv.vip, recv.pvpGradeID, type, data, recv.location, _scrollCamera, recv.quality, recv.specializeID);
        }
        else if (string.IsNullOrEmpty(recv.userID))
        {
            if (string.IsNullOrEmpty(recv.nickname))
                slot.Setup(recv.msg);
            else
                slot.Setup(recv.nickname, recv.msg, recv.vip, _scrollCamera);
        }
        else if (recv.vipTip)
        {
            slot.Setup(recv.userID, recv.nickname, recv.vip, recv.msg, _scrollCamera);
        }
        else
        {
            slot.Setup(recv.userID, recv.nickname, recv.vip, recv.pvpGradeID, recv.msg, _scrollCamera, list == 0);
        }
        RepositionList(list, null);
    }

    public void Recv_S2C_Chat_Recv(CPacket packet)
    {
        AddRecvMessage(packet.GetBsonPacket<S2C_Chat_Recv>(), 0);
    }

    public void Recv_S2C_Guild_Chat_Recv(CPacket packet)
    {
        AddRecvMessage(packet.GetBsonPacket<S2C_Guild_Chat_Recv>().send, 2);
    }

    /// <summary>A whisper: the panel talks to its sender from now on, lists it and shows.</summary>
    public void Recv_S2C_Chat_Private_Recv(CPacket packet)
    {
        S2C_Chat_Private_Recv recv = packet.GetBsonPacket<S2C_Chat_Private_Recv>();
        PrivateChatUserInfo sender = new PrivateChatUserInfo();
        sender.userID = recv.userID;
        sender.nickname = recv.nickname;
        sender.vip = recv.vip;
        _privateChattingUI.userInfo = sender;
        NextSlot(1, _privateChattingUI).Setup(recv.userID, recv.nickname, false, recv.msg, _scrollCamera, _privateChattingUI);
        _privateChattingUI.Reposition();
        _privateChattingUI.Show();
    }

    /// <summary>The whisper panel's send button: the typed text, checked against the chat limits.</summary>
    public void OnClickPrivateChatSend()
    {
        _privateChattingUI.CheckMsg(PrivateChatInput.value, _chatInterval, _chatRestrictionInputTimeRange, _chatRestrictionInputCount, _chatRestrictionSameCount, _chatRestrictionTime);
    }

    public void Send_C2S_Chat_Private_Send(string msg)
    {
        _privateChatSendMsg = msg;
        C2S_Chat_Private_Send send = new C2S_Chat_Private_Send();
        send.userID = _privateChattingUI.userInfo.userID;
        send.msg = msg;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(send, PacketType.Chat_Private_Send);
        ClientSocket.Instance.SendPacket(packet);
    }

    /// <summary>A whisper sent: the player's own row ("to" the one talked to).</summary>
    public void Recv_S2C_Chat_Private_Send(CPacket packet)
    {
        S2C_Chat_Private_Send recv = packet.GetBsonPacket<S2C_Chat_Private_Send>();
        if ((PrivateChatResult)recv.result == PrivateChatResult.kSuccess)
        {
            PrivateChatUserInfo to = _privateChattingUI.userInfo;
            NextSlot(1, _privateChattingUI).Setup(to.userID, to.nickname, true, _privateChatSendMsg, _scrollCamera, _privateChattingUI);
            _privateChattingUI.Reposition();
        }
    }
}
