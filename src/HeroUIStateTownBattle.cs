using UnityEngine;

/// <summary>
/// The hero screen's town battle team: TownBattleType is the content it opens with.
/// </summary>
public class HeroUIStateTownBattle : MonoBehaviour
{
    public static HeroUIStateTownBattle Instance;

    void Awake()
    {
        Instance = this;
    }

    public HeroUIConst.ContentType TownBattleType = HeroUIConst.ContentType.kTownBattle;
}
