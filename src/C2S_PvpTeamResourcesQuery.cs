/// <summary>
/// Asks for the mines' resources (PacketType.mines_query). It has no fields.
/// </summary>
public class C2S_PvpTeamResourcesQuery
{

}
