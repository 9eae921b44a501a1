/// <summary>
/// The effects a character can carry.
/// </summary>
public enum EffectID
{
    kBoss_mark,
}
