/*
 * Singleton that sends the knight duel info and mines queries and tracks whether a PvP battle is
 * playing. Each of the four Start methods only sets _isPlaying. Nothing here resets _isPlaying or
 * assigns _enemy_uid, _isWin or _battleType.
 */
using UnityEngine;

/// <summary>
/// Team battles, mines and knight duels: the requests and the battle being played.
/// </summary>
public class PvpTeamManager : MonoBehaviour
{
    public static PvpTeamManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public enum BattleResult
    {
        kNONE,
        kWIN,
        kLOSE,
    }

    /// <summary>
    /// Starts empty rather than null, so string operations on it don't throw before it is assigned.
    /// </summary>
    public string _enemy_uid = string.Empty;
    public BattleResult _isWin;
    public BattleResult _battleType;
    public bool _isPlaying;

    public void Send_C2S_KnightDuel_Info()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_KnightDuel_Info(), PacketType.knight_info);
        // Sent with SendPacket, while the mines query below uses SendPacketWaitRequest.
        ClientSocket.Instance.SendPacket(msg);
    }

    public void Send_C2S_PvpTeamResourcesQuery()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_PvpTeamResourcesQuery(), PacketType.mines_query);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
        // The lobby state changes right after sending, without waiting for the reply.
        PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpResLobby);
    }

    public void PvpTeamStart()
    {
        _isPlaying = true;
    }

    public void PvpResStart()
    {
        _isPlaying = true;
    }

    public void KnightStart()
    {
        _isPlaying = true;
    }

    public void GuildWarStart()
    {
        _isPlaying = true;
    }

    public void ShowKnightDuelUI()
    {
        KnightDuelUI.Instance.Show();
    }
}
