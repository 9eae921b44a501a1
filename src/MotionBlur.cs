using UnityEngine;

/// <summary>
/// The camera's motion blur effect; blurAmount 0 is off.
/// </summary>
public class MotionBlur : MonoBehaviour
{
    public static MotionBlur Instance;

    public float blurAmount = 0.8f;

    void Awake()
    {
        Instance = this;
    }
}
