/*
 * Shows the guilds open to applications and sends applications or cancellations for them. Awake
 * registers both reply handlers and hides the panel; a successful open-join reply shows the panel
 * and fills pooled GuildUIItem rows. Send_Guild_ApplyOrCancel remembers the guild in m_Applying.
 * The matching reply flips that guild's IsApply between 2 and 0 and adds or removes the guild in
 * GuildUIWithoutJoin's apply list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of guilds open to applications; a row's button applies to the guild or cancels the
/// application.
/// </summary>
public class GuildUIApplyJoin : MonoBehaviour
{
    public GuildUIItem PrefabItem;
    public UITable ItemTable;

    private List<GuildUIItem> m_Items = new List<GuildUIItem>();
    /// <summary>
    /// Holds only the most recently sent guild, and whichever guild is stored here is the one the
    /// next reply updates.
    /// </summary>
    private GuildMessage m_Applying;

    void Awake()
    {
        PacketManager.Instance.AddPacket(PacketType.Guild_Open_Join, Recv_Guild_Open_Join);
        PacketManager.Instance.AddPacket(PacketType.Guild_ApplyOrCancel, Recv_Guild_ApplyOrCancel);
        gameObject.SetActive(false);
    }

    public void Send_UI_Join_Guild()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_Open_Join(), PacketType.Guild_Open_Join);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_Guild_Open_Join(CPacket packet)
    {
        S2C_Guild_Open_Join msg = packet.GetBsonPacket<S2C_Guild_Open_Join>();
        if (msg.result != 0)
        {
            Debug.LogError("guild open join error : " + msg.result);
            return;
        }
        // The panel is shown only on success; an error leaves it as it was.
        gameObject.SetActive(true);
        GuildMessage[] guilds = msg.guilds ?? new GuildMessage[0];
        int i = 0;
        for (; i < guilds.Length; i++)
        {
            // New rows are copied from PrefabItem only when the guilds outnumber the pooled rows.
            if (i == m_Items.Count)
            {
                m_Items.Add(NGUITools.AddChild(ItemTable.gameObject, PrefabItem.gameObject).GetComponent<GuildUIItem>());
            }
            m_Items[i].SetItem(guilds[i], false);
            m_Items[i].Show();
        }
        // Rows past the guild count are hidden but kept for reuse.
        for (; i < m_Items.Count; i++)
        {
            m_Items[i].Hide();
        }
        ItemTable.Reposition();
    }

    /// <summary>Applies to the guild, or cancels when the player has applied to it (IsApply 2).</summary>
    public void Send_Guild_ApplyOrCancel(GuildMessage guild)
    {
        m_Applying = guild;
        C2S_Guild_ApplyOrCancel msg = new C2S_Guild_ApplyOrCancel();
        msg.guildUID = guild.UID;
        // An IsApply of 2 sends a cancel, and any other value, such as 0, sends an application.
        msg.isApply = guild.IsApply != 2;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(msg, PacketType.Guild_ApplyOrCancel);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_Guild_ApplyOrCancel(CPacket packet)
    {
        S2C_Guild_ApplyOrCancel msg = packet.GetBsonPacket<S2C_Guild_ApplyOrCancel>();
        // A reply with no remembered guild cannot be matched, so it is logged and dropped like an
        // error.
        if (msg.result != 0 || m_Applying == null)
        {
            Debug.LogError("guild apply error : " + msg.result);
            return;
        }
        GuildMessage guild = m_Applying;
        // Cleared before the update, so a repeated reply finds nothing to apply.
        m_Applying = null;
        // Branches on the same IsApply value the request was built from, provided nothing changed
        // it in between.
        if (guild.IsApply != 2)
        {
            guild.IsApply = 2;
            GuildUIWithoutJoin.Instance.AddApplySociatyItem(guild);
        }
        else
        {
            guild.IsApply = 0;
            GuildUIWithoutJoin.Instance.RemoveApplyItem(guild.UID);
            GuildUIWithoutJoin.Instance.RefreshApplyItem();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
