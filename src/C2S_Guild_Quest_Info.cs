/// <summary>
/// Asks for the guild quest (PacketType.Guild_Quest_Info). It has no fields.
/// </summary>
public class C2S_Guild_Quest_Info
{
}
