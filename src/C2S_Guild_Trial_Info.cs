/// <summary>
/// Asks for the guild trials (PacketType.Guild_Trial_Info). It has no fields.
/// </summary>
public class C2S_Guild_Trial_Info
{
}
