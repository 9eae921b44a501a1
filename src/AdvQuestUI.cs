using UnityEngine;

/// <summary>
/// The adventure quest screen.
/// </summary>
public class AdvQuestUI : MonoBehaviour
{
    public static AdvQuestUI Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Hides the whole screen.</summary>
    public void ShowAllHide()
    {
        gameObject.SetActive(false);
    }
}
