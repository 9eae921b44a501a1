/// <summary>
/// Asks for a page of the guild ranking (PacketType.Guild_Rank): Type 0 by appointment, 1 by PVP;
/// positions are one-based.
/// </summary>
public class C2S_Guild_Rank
{
    public int Type;
    public int startPos;
    public int endPos;
}
