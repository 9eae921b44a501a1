using UnityEngine;

/// <summary>
/// The hero screen's adventure state.
/// </summary>
public class HeroUIStateAdv : MonoBehaviour
{
    /// <summary>A potion slot.</summary>
    public class Portion
    {
    }
}
