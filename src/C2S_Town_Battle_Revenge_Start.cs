/// <summary>
/// Attacks the castle's occupier (PacketType.Town_Battle_Revenge_Start). It has no fields.
/// </summary>
public class C2S_Town_Battle_Revenge_Start
{

}
