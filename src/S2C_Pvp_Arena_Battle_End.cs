/// <summary>
/// A pushed Pvp_Arena_Battle_End: the arena battle is over.
/// </summary>
public class S2C_Pvp_Arena_Battle_End
{
}
