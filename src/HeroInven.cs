using System.Collections.Generic;

/// <summary>
/// The player's heroes: the parties and the heroes kept in town.
/// </summary>
public class HeroInven
{
    public static HeroInven Instance = new HeroInven();

    public HeroInvenData HeroInvenData = new HeroInvenData();
    public List<HeroInfo> townHeroList = new List<HeroInfo>();

    /// <summary>The hero of that uid among the town heroes; null when there is none.</summary>
    public HeroInfo GetHeroInfo(int uid)
    {
        return townHeroList.Find(h => h.uid == uid);
    }

    public void Send_C2S_Hero_Inven(bool isWait)
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new object(), PacketType.Hero_Inven);
        if (isWait)
            ClientSocket.Instance.SendPacketWaitRequest(packet);
        else
            ClientSocket.Instance.SendPacket(packet);
    }
}
