/// <summary>
/// Asks whether another player occupies the castle (PacketType.town_capture_info). It has no fields.
/// </summary>
public class C2S_Town_PredatoryOccupation
{

}
