/// <summary>
/// A pushed Pvp_Arena_Battle_SetDamage: a hero's hit points after a hit.
/// </summary>
public class S2C_Pvp_Arena_Battle_SetDamage
{
    public int uid;
    public float hp;
}
