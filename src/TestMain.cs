/*
 * Keeps a static handle to the test scene's controller and a flag that records when its background
 * has loaded.
 */
using UnityEngine;

/// <summary>
/// The test scene's controller.
/// </summary>
public class TestMain : MonoBehaviour
{
    public static TestMain Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Stays false until LoadedBackGround runs; nothing here sets it back.
    /// </summary>
    public bool _isBackGroundLoaded;

    public void LoadedBackGround()
    {
        _isBackGroundLoaded = true;
    }
}
