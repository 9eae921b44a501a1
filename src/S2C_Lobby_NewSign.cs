/// <summary>
/// The lobby badges: bit i of newSign lights badge i (mail, achievement, mail exists, friend request, request exists, friend).
/// </summary>
public class S2C_Lobby_NewSign
{
    public long update_time;
    public int newSign;
}
