using UnityEngine;

/// <summary>
/// The popup of a key won in an activity.
/// </summary>
public class ActivityUIGetKey : MonoBehaviour
{
    public static ActivityUIGetKey Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
