using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena battle: the room made (Pvp_Arena_Battle_Ready) loads the arena scene, where the
/// player's hero and the opponents' heroes are placed; hits and the end come from the server.
/// </summary>
public class PvpArenaManager : MonoBehaviour
{
    public static PvpArenaManager Instance;

    public S2C_Pvp_Arena_Battle_Ready _pvpArenaReady = new S2C_Pvp_Arena_Battle_Ready();
    public bool _isPvpArenaStart;
    public float _timeInfoStartTime = -1f;

    Dictionary<int, HeroCharacter> _heroes = new Dictionary<int, HeroCharacter>();
    Dictionary<int, PvpArenaBattleSlotUI> _slots = new Dictionary<int, PvpArenaBattleSlotUI>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Pvp_Arena_Battle_Ready, new EventHandler(Recv_S2C_Pvp_Arena_Battle_Ready));
        PacketManager.Instance.AddPacket(PacketType.Pvp_Arena_Battle_User_Other, new EventHandler(Recv_S2C_Pvp_Arena_Battle_User_Other));
        PacketManager.Instance.AddPacket(PacketType.Pvp_Arena_Battle_SetDamage, new EventHandler(Recv_S2C_Pvp_Arena_Battle_SetDamage));
        PacketManager.Instance.AddPacket(PacketType.Pvp_Arena_Battle_End, new EventHandler(Recv_S2C_Pvp_Arena_Battle_End));
    }

    /// <summary>Starts counting the arena's open time from now.</summary>
    public void StartTimeInfo()
    {
        _timeInfoStartTime = Time.time;
    }

    public void Send_C2S_Pvp_Arena_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Pvp_Arena_Info(), PacketType.Pvp_Arena_Info);
        ClientSocket.Instance.SendPacket(packet);
    }

    public void Recv_S2C_Pvp_Arena_Battle_Ready(CPacket packet)
    {
        _pvpArenaReady = packet.GetBsonPacket<S2C_Pvp_Arena_Battle_Ready>();
        LoadingUI.Instance.LoadSecene(LoadingUI.kPVP_ARENA_SCENE, LoadingUI.LoadingUIState.kPvpArena);
    }

    HeroCharacter PlaceHero(PvpArenaHero hero, string name)
    {
        HeroCharacter character = new GameObject(name).AddComponent<HeroCharacter>();
        character.PvpArenaUID = hero.uid;
        character._hp = hero.hp;
        character.Data = HeroTable.GetProperty(hero.hero_table_id);
        character._heroInfo = new HeroInfo();
        character._heroInfo.hero_table_id = hero.hero_table_id;
        character._heroInfo.AwakeLevel = hero.awake_level;
        _heroes[hero.uid] = character;
        return character;
    }

    /// <summary>The arena scene is loaded: the player's hero is placed and the battle runs.</summary>
    public void PvpArenaSceneLoadComplete()
    {
        _heroes.Clear();
        _slots.Clear();
        PlayerManager.Instance._playCharacter = PlaceHero(_pvpArenaReady.hero, "PlayerHero");
        _isPvpArenaStart = true;
    }

    /// <summary>An opponent: each of his heroes is placed and gets a slot.</summary>
    public void Recv_S2C_Pvp_Arena_Battle_User_Other(CPacket packet)
    {
        S2C_Pvp_Arena_Battle_User_Other recv = packet.GetBsonPacket<S2C_Pvp_Arena_Battle_User_Other>();
        foreach (PvpArenaHero hero in recv.heroes)
        {
            HeroCharacter character = PlaceHero(hero, "OtherHero" + hero.uid);
            PvpArenaBattleSlotUI slot = PvpArenaUI.Instance.GetEmptySlot();
            if (slot == null)
                continue;
            slot.SetSlot(character, recv.player_uid, recv.nickname);
            slot.Show();
            _slots[hero.uid] = slot;
        }
    }

    /// <summary>A hit: the hero's hit points (dead at 0 or below), shown on its slot.</summary>
    public void Recv_S2C_Pvp_Arena_Battle_SetDamage(CPacket packet)
    {
        S2C_Pvp_Arena_Battle_SetDamage recv = packet.GetBsonPacket<S2C_Pvp_Arena_Battle_SetDamage>();
        HeroCharacter character;
        if (!_heroes.TryGetValue(recv.uid, out character))
            return;
        character._hp = recv.hp;
        character.IsDead = recv.hp <= 0f;
        PvpArenaBattleSlotUI slot;
        if (_slots.TryGetValue(recv.uid, out slot) && slot.IsShow)
            slot.SetDamage(recv.hp);
    }

    public void Recv_S2C_Pvp_Arena_Battle_End(CPacket packet)
    {
        _isPvpArenaStart = false;
        _slots.Clear();
        PvpArenaUI.Instance.HideSlots();
    }
}
