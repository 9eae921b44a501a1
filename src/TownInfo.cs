/*
 * Keeps the player's town state from the server and handles its packets. Start registers receivers
 * for three packet types. Recv_S2C_TownInfo stores the whole S2C_TownInfo, filters its building
 * list and fills its table rows through SetTableData, then loads the town lobby scene.
 * Recv_S2C_Town_Object_Update replaces only the building list and refreshes TownLobbyUI when it is
 * open. The occupation receiver overwrites just three fields, so it depends on a Town_Info reply
 * having filled _info first. Both lookups scan town_objects in order and give null when nothing
 * matches.
 */
using UnityEngine;

/// <summary>
/// The player's town: Town_Info loads the town scene, Town_Object_Update refreshes its buildings.
/// </summary>
public class TownInfo : MonoBehaviour
{
    public static TownInfo Instance;

    public S2C_TownInfo _info;

    public bool isChoosePrevButton;

    public S2C_TownInfo TownInfoData
    {
        get { return _info; }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Town_Info, Recv_S2C_TownInfo);
        PacketManager.Instance.AddPacket(PacketType.Town_Object_Update, Recv_S2C_Town_Object_Update);
        PacketManager.Instance.AddPacket(PacketType.town_capture_info, Recv_S2C_Town_PredatoryOccupation);
    }

    public void Send_C2S_TownInfo()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_TownInfo(), PacketType.Town_Info);
        // This is sent with SendPacketWaitRequest, as are the battle, ransom and revenge requests,
        // while the object update and occupation queries use plain SendPacket.
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    public void Send_C2S_Town_Object_Update()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Town_Object_Update(), PacketType.Town_Object_Update);
        ClientSocket.Instance.SendPacket(msg);
    }

    void Recv_S2C_TownInfo(CPacket packet)
    {
        _info = packet.GetBsonPacket<S2C_TownInfo>();
        // The list is filtered and given table rows before the lobby loads, because
        // GetTownObjectFromType matches on tableData.
        _info.town_objects = SetTableData(_info.town_objects);
        LoadTownLobby();
    }

    void Recv_S2C_Town_Object_Update(CPacket packet)
    {
        S2C_Town_Object_Update result = packet.GetBsonPacket<S2C_Town_Object_Update>();
        // Only the building list is replaced; the occupation fields and the rest of _info keep
        // their values from the last Town_Info reply, so _info must already be set.
        _info.town_objects = SetTableData(result.town_objects);
        // When the lobby is missing or inactive, the new list is only stored in _info and no UI is
        // touched.
        if (TownLobbyUI.Instance != null && TownLobbyUI.Instance.gameObject.activeSelf)
        {
            TownLobbyUI.Instance.UpdateTownObjectInfo();
        }
    }

    /// <summary>
    /// Drops the server's empty slots, so the town's buildings, built in this order, line up with
    /// the list; then fills each building's table row.
    /// </summary>
    TownObjectInfo[] SetTableData(TownObjectInfo[] townObjs)
    {
        // FindAll builds a new array, for example turning [A, null, B] into [A, B], so callers
        // must keep the returned array rather than the one they passed in.
        townObjs = System.Array.FindAll(townObjs, info => info != null);
        foreach (TownObjectInfo info in townObjs)
        {
            // GetTownObjectFromType checks tableData for null, so it skips a building whose id
            // gives no row.
            info.tableData = Table<TownObjectTableData>.GetProperty(info.town_object_table_id);
        }
        return townObjs;
    }

    public void LoadTownLobby()
    {
        LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kTownLobby);
    }

    public void LoadTownWithHeroManager()
    {
        // This loads the same scene as LoadTownLobby, but passes the kTownLobbyToHero state
        // instead of kTownLobby.
        LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kTownLobbyToHero);
    }

    public TownObjectInfo GetTownObjectFromType(TownObjectTypeEnum type)
    {
        // The first match in list order is returned, so if two buildings share a type, the earlier
        // one wins.
        foreach (TownObjectInfo info in _info.town_objects)
        {
            if (info.tableData != null && info.tableData.TownObjectType == type)
                return info;
        }
        return null;
    }

    /// <summary>
    /// The search is linear and returns the first object with this uid, or null if none has it.
    /// </summary>
    public TownObjectInfo GetTownObjectInfo(int uid)
    {
        foreach (TownObjectInfo info in _info.town_objects)
        {
            if (info.uid == uid)
                return info;
        }
        return null;
    }

    /// <summary>Asks whether another player occupies the castle (PacketType.town_capture_info).</summary>
    public void Send_C2S_Town_PredatoryOccupation()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Town_PredatoryOccupation(), PacketType.town_capture_info);
        ClientSocket.Instance.SendPacket(msg);
    }

    void Recv_S2C_Town_PredatoryOccupation(CPacket packet)
    {
        S2C_Town_PredatoryOccupation result = packet.GetBsonPacket<S2C_Town_PredatoryOccupation>();
        // Only these three fields change; the building list stays as it is.
        _info.occupy = result.occupy;
        _info.nickname = result.nickname;
        _info.plunder_time = result.plunder_time;
    }

    public void Send_C2S_Town_Battle_Info()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Town_Battle_Info(), PacketType.Town_Battle_Info);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    /// <summary>Pays the occupier to free the castle (PacketType.town_capture_freedom).</summary>
    public void Payaransom()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Town_Capture_Freedom(), PacketType.town_capture_freedom);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    /// <summary>Attacks the occupier (PacketType.Town_Battle_Revenge_Start).</summary>
    public void OnRevengeClick()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Town_Battle_Revenge_Start(), PacketType.Town_Battle_Revenge_Start);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }
}
