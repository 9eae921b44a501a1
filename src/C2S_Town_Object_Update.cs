/// <summary>
/// Asks for the town's buildings (PacketType.Town_Object_Update). It has no fields.
/// </summary>
public class C2S_Town_Object_Update
{

}
