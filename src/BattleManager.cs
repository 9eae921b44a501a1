using UnityEngine;

/// <summary>
/// The battle state: IsInBattleSecene while a battle scene is loaded.
/// </summary>
public class BattleManager : MonoBehaviour
{
    public static BattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool IsInBattleSecene;
}
