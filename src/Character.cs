using UnityEngine;

/// <summary>
/// A character in a battle.
/// </summary>
public class Character : MonoBehaviour
{
    public bool _isCriticalKnockBack;

    /// <summary>Puts the character into the critical knock-back state.</summary>
    public void CriticalKnockBack()
    {
        _isCriticalKnockBack = true;
    }
}
