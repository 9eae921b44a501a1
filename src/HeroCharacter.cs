/// <summary>
/// A hero fighting in a battle, with the player's record of it.
/// </summary>
public class HeroCharacter : Character
{
    public HeroInfo _heroInfo;
}
