using System.Collections.Generic;
using UnityEngine;
using PROTOCOL.GAME;

/// <summary>
/// The player's heroes, kept from the Hero_Inven reply: by uid in InfoLists, in reply order in
/// townHeroList; ActiveHero is the one the hero screen works on.
/// </summary>
public class HeroInven : MonoBehaviour
{
    public static HeroInven Instance;

    public HeroInvenData HeroInvenData = new HeroInvenData();
    public Dictionary<int, HeroInfo> InfoLists = new Dictionary<int, HeroInfo>();
    public List<HeroInfo> townHeroList = new List<HeroInfo>();
    public HeroInfo ActiveHero;
    /// <summary>True once a Hero_Inven reply has come since the last request.</summary>
    public bool IsUpdate;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Hero_Inven, Recv_S2C_Hero_Inven);
    }

    /// <summary>Asks for the heroes; isWait records the request as awaited until its reply.</summary>
    public void Send_C2S_Hero_Inven(bool isWait)
    {
        IsUpdate = false;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Hero_Inven(), PacketType.Hero_Inven);
        if (isWait)
            ClientSocket.Instance.SendPacketWaitRequest(packet);
        else
            ClientSocket.Instance.SendPacket(packet);
    }

    void Recv_S2C_Hero_Inven(CPacket packet)
    {
        HeroInvenData = packet.GetBsonPacket<HeroInvenData>();
        InfoLists.Clear();
        townHeroList.Clear();
        foreach (HeroInfo hero in HeroInvenData.hero)
        {
            InfoLists[hero.uid] = hero;
            townHeroList.Add(hero);
        }
        if (ActiveHero != null)
            ActiveHero = GetHeroInfo(ActiveHero.uid);
        IsUpdate = true;
    }

    public HeroInfo GetHeroInfo(int uid)
    {
        HeroInfo info;
        InfoLists.TryGetValue(uid, out info);
        return info;
    }

    /// <summary>Puts the hero in place of the one with its uid.</summary>
    public void SaveHeroInfo(HeroInfo info)
    {
        InfoLists[info.uid] = info;
        int index = townHeroList.FindIndex(h => h.uid == info.uid);
        if (index >= 0)
            townHeroList[index] = info;
        if (ActiveHero != null && ActiveHero.uid == info.uid)
            ActiveHero = info;
    }

    public bool IsMasterHero(int heroTableID)
    {
        return System.Array.IndexOf(HeroInvenData.hero_master_ids, heroTableID) >= 0;
    }

    public void SetMasterHero(int[] masterIds)
    {
        HeroInvenData.hero_master_ids = masterIds;
    }

    /// <summary>Where a hero may be placed: the buildings, numbered as TownObjectTypeEnum.</summary>
    public enum PlacementEnum
    {
        kNone,
        kTree,
        kMine,
        kSkin,
        kMagic,
        kForge,
        kCastle,
    }

    /// <summary>Whether any hero is new, for the lobby's hero badge.</summary>
    public bool CheckNewSign()
    {
        foreach (HeroInfo hero in InfoLists.Values)
            if (hero.isNew)
                return true;
        return false;
    }

    public PlacementEnum GetTypeFromBuildingUid(int uid)
    {
        TownObjectInfo info = TownInfo.Instance.GetTownObjectInfo(uid);
        return info == null ? PlacementEnum.kNone : (PlacementEnum)info.tableData.TownObjectType;
    }

    public int GetBuildingUidFromType(PlacementEnum type)
    {
        TownObjectInfo info = TownInfo.Instance.GetTownObjectFromType((TownObjectTypeEnum)type);
        return info == null ? 0 : info.uid;
    }
}
