using UnityEngine;

/// <summary>
/// The activity window.
/// </summary>
public class ActivityUIManager : MonoBehaviour
{
    public static ActivityUIManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool isShowFirstPay;
}
