/// <summary>
/// How many prizes a draw asks for: one, five, or all that are left.
/// </summary>
public enum DrawEnumeration
{
    One,
    Five,
    All,
}
