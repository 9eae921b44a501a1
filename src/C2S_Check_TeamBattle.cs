/// <summary>
/// Asks whether the player may join a team battle (PacketType.Account_Check_TeamBattle). It has no fields.
/// </summary>
public class C2S_Check_TeamBattle
{

}
