/// <summary>
/// Pays to free the occupied castle (PacketType.town_capture_freedom). It has no fields.
/// </summary>
public class C2S_Town_Capture_Freedom
{

}
