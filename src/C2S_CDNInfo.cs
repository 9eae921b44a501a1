/// <summary>
/// Asks the info server for the client login info and the server list (PacketType.CDNInfo). It has
/// no fields.
/// </summary>
public class C2S_CDNInfo
{
}
