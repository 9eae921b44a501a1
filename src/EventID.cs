/// <summary>
/// The server's events; kAdventureGold raises the gold of adventures.
/// </summary>
public enum EventID
{
    kAdventureGold,
}
