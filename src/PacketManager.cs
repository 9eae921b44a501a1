using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each received packet to the handlers registered for its PacketType, on the main thread in
/// Update, and keeps the requests that await their reply. Packets that arrive while a scene loads
/// are held until LoadingUI calls PushLoadingPacket (or the load ends), so the new scene's handlers
/// get them.
/// </summary>
public class PacketManager : MonoBehaviour
{
    public static PacketManager Instance;

    public Dictionary<PacketType, EventHandler> _packetEvent = new Dictionary<PacketType, EventHandler>();

    /// <summary>
    /// Requests sent with ClientSocket.SendPacketWaitRequest that await their reply: seq -> type.
    /// </summary>
    public Dictionary<int, PacketType> _recvWaitPacketSeq = new Dictionary<int, PacketType>();

    Queue<CPacket> _loadingPacket = new Queue<CPacket>();
    // Set by PushLoadingPacket for the rest of the current load.
    bool _loadingPushed;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// Adds a handler for the type; a second registration adds a second handler.
    /// </summary>
    public void AddPacket(PacketType type, EventHandler handler)
    {
        EventHandler handlers;
        _packetEvent.TryGetValue(type, out handlers);
        _packetEvent[type] = handlers + handler;
    }

    public bool IsWaitPacket(PacketType type)
    {
        return _recvWaitPacketSeq.ContainsValue(type);
    }

    /// <summary>
    /// Dispatches the packets held during the load, and the later ones of this load as they come.
    /// </summary>
    public void PushLoadingPacket()
    {
        _loadingPushed = true;
        DispatchHeld();
    }

    void Update()
    {
        bool loading = IsLoading();
        if (!loading)
        {
            _loadingPushed = false;
            DispatchHeld();
        }
        bool hold = loading && !_loadingPushed;

        CPacket packet;
        while (ClientSocket.Instance.TryGetPacket(out packet))
        {
            if (hold)
                _loadingPacket.Enqueue(packet);
            else
                Dispatch(packet);
        }
    }

    static bool IsLoading()
    {
        return LoadingUI.Instance != null && LoadingUI.Instance.IsLoading;
    }

    void DispatchHeld()
    {
        while (_loadingPacket.Count > 0)
            Dispatch(_loadingPacket.Dequeue());
    }

    void Dispatch(CPacket packet)
    {
        _recvWaitPacketSeq.Remove(packet.seq);

        EventHandler handlers;
        if (_packetEvent.TryGetValue(packet.packetType, out handlers) && handlers != null)
            handlers(packet);
    }
}
