/// <summary>
/// The buildings' places (PacketType.Town_Object_Place).
/// </summary>
public class C2S_TownObjectPlacement
{
    public TownObjectPlacement[] objects;
}
