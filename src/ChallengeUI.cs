using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The challenge list: one panel a challenge, locked ones marked.
/// </summary>
public class ChallengeUI : MonoBehaviour
{
    public static ChallengeUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public List<GameObject> _disableObj = new List<GameObject>();
}
