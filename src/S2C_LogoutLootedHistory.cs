/// <summary>
/// What was plundered while the player was away.
/// </summary>
public class S2C_LogoutLootedHistory
{
    public LootedHistory[] histories = new LootedHistory[0];
}
