/*
 * Handles the guild war reward and info requests. Awake registers both reply handlers and the Send
 * methods issue the requests. A successful reward reply disables the rank screen's reward button,
 * and an info reply rebuilds the altar rows. Altar rows are pooled in m_Altars under AltarGrid: a
 * copy of PrefabAltar is made only when the reply has more altars than there are rows, and surplus
 * rows are hidden, not destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild war: its reward, and its altars listed in rows.
/// </summary>
public class GuildPVPInfo : MonoBehaviour
{
    public static GuildPVPInfo Instance;

    public AltarInfo PrefabAltar;
    public UIGrid AltarGrid;

    private List<AltarInfo> m_Altars = new List<AltarInfo>();

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.guild_newwar_reward, Recv_GuildNewWar_Reward);
        PacketManager.Instance.AddPacket(PacketType.guild_newwar_info, Recv_GuildNewWar_Info);
    }

    public void Send_GuildNewWar_Reward()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_guild_newwar_reward(), PacketType.guild_newwar_reward);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_GuildNewWar_Reward(CPacket packet)
    {
        S2C_guild_newwar_reward msg = packet.GetBsonPacket<S2C_guild_newwar_reward>();
        // A non-zero result is only logged, and the reward button stays as it was.
        if (msg.result != 0)
        {
            Debug.LogError("guild newwar reward error : " + msg.result);
            return;
        }
        GuildUIRank.Instance.SetDisableRewardBtn();
    }

    public void Send_GuildNewWar_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_guild_newwar_info(), PacketType.guild_newwar_info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>A row an altar, copied from the template as needed.</summary>
    void Recv_GuildNewWar_Info(CPacket packet)
    {
        S2C_guild_newwar_info msg = packet.GetBsonPacket<S2C_guild_newwar_info>();
        if (msg.result != 0)
        {
            Debug.LogError("guild newwar info error : " + msg.result);
            return;
        }
        // A missing altar array counts as empty, so every row gets hidden.
        Altar_Info[] altars = msg.altars ?? new Altar_Info[0];
        int i = 0;
        for (; i < altars.Length; i++)
        {
            // The pool grows by one for each new index, so i can only equal Count here; with 2
            // rows and 4 altars, rows are added at i = 2 and i = 3.
            if (i == m_Altars.Count)
            {
                m_Altars.Add(NGUITools.AddChild(AltarGrid.gameObject, PrefabAltar.gameObject).GetComponent<AltarInfo>());
            }
            m_Altars[i].gameObject.SetActive(true);
            m_Altars[i].Setup(altars[i]);
        }
        // Picks up where the altars ended, so 3 altars and 5 rows hide rows 3 and 4.
        for (; i < m_Altars.Count; i++)
        {
            m_Altars[i].gameObject.SetActive(false);
        }
        AltarGrid.Reposition();
    }
}
