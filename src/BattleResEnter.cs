using UnityEngine;

/// <summary>
/// The mines screen: its own query of the player's mines, when it is placed.
/// </summary>
public class BattleResEnter : MonoBehaviour
{
    public static BattleResEnter Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Asks for the player's mines (PacketType.mines_info).</summary>
    public class C2S_BattleUserQuery
    {
        public string userId;
    }

    /// <summary>The player's mines.</summary>
    public class S2C_BattleUserQuery
    {
        public int result;
        public Mine[] myMines = new Mine[0];
    }

    /// <summary>A mine: GainTime is how long it has gathered, in seconds.</summary>
    public class Mine
    {
        public int GainTime;
    }

    public S2C_BattleUserQuery _prUserQuery;

    public void Send_C2S_BattleUserQuery()
    {
        PacketManager.Instance.AddPacket(PacketType.mines_info, Recv_S2C_BattleUserQuery);
        CPacket msg = new CPacket();
        C2S_BattleUserQuery info = new C2S_BattleUserQuery();
        info.userId = UserInfo.Instance.UserInfoData.kakaoid;
        msg.AddBsonPacket(info, PacketType.mines_info);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    void Recv_S2C_BattleUserQuery(CPacket packet)
    {
        _prUserQuery = packet.GetBsonPacket<S2C_BattleUserQuery>();
    }
}
