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

    public bool IsDead;
    public Character _target;

    /// <summary>Puts the effect on the character (a child object named after it, attached or at its place).</summary>
    public GameObject CharacterAddEffect(EffectID id, bool isAttach)
    {
        GameObject effect = new GameObject(id.ToString());
        if (isAttach)
            effect.transform.SetParent(transform, false);
        else
            effect.transform.position = transform.position;
        return effect;
    }
}
