using UnityEngine;

/// <summary>
/// The hero grade effect; QuestUnlockGrade names the highest grade each hero type reaches.
/// </summary>
public class HeroGradAniEffect : MonoBehaviour
{
    public enum QuestUnlockGrade
    {
        HeroTypeKnight = 6,
        HeroTypePursuer = 5,
    }
}
