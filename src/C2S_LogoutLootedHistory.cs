/// <summary>
/// Asks what was plundered while the player was away (PacketType.Town_Battle_LogoutLootedHistory). It has no fields.
/// </summary>
public class C2S_LogoutLootedHistory
{

}
