/// <summary>
/// A packet handler, registered per PacketType with PacketManager.AddPacket. It sits in the global
/// namespace so that it wins over System.EventHandler in files that also use System.
/// </summary>
public delegate void EventHandler(CPacket packet);
