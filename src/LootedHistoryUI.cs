using UnityEngine;

/// <summary>
/// What other players plundered while the player was away: Show asks for it, and the reply lists
/// it, or closes the screen when there is nothing.
/// </summary>
public class LootedHistoryUI : MonoBehaviour
{
    public static LootedHistoryUI Instance;

    public UILabel _historyLabel;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
        PacketManager.Instance.AddPacket(PacketType.Town_Battle_LogoutLootedHistory, Recv_S2C_LogoutLootedHistory);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_LogoutLootedHistory(), PacketType.Town_Battle_LogoutLootedHistory);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void Recv_S2C_LogoutLootedHistory(CPacket packet)
    {
        S2C_LogoutLootedHistory result = packet.GetBsonPacket<S2C_LogoutLootedHistory>();
        if (result.histories.Length == 0)
        {
            Hide();
            return;
        }
        string text = string.Empty;
        foreach (LootedHistory history in result.histories)
        {
            text += string.Format("{0} {1:#,##0}\n", history.nickname, history.gold);
        }
        _historyLabel.text = text.TrimEnd('\n');
    }
}
