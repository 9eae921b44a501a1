/// <summary>
/// Fuses two heroes (PacketType.Hero_Mix).
/// </summary>
public class C2S_Hero_Mix
{
	public int uidBase;
	public int uidMaterial;
	public bool isTutorial;
}
