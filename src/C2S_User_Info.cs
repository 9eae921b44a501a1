/// <summary>
/// Asks for the player's account data (PacketType.User_Info); the reply is a UserInfoData. It has
/// no fields.
/// </summary>
public class C2S_User_Info
{
}
