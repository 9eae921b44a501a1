/// <summary>
/// Asks for the guild members online (PacketType.Guild_Quest_LineInfo). It has no fields.
/// </summary>
public class C2S_Guild_Quest_LineInfo
{
}
