using UnityEngine;

/// <summary>
/// Stands in for src/FirstRechargeUI.cs until its part brings it into the build: the members the
/// lobby calls.
/// </summary>
public class FirstRechargeUI : MonoBehaviour
{
    public static FirstRechargeUI Instance;
    public bool isClickFirstRecharge = false;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        isClickFirstRecharge = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        isClickFirstRecharge = false;
        gameObject.SetActive(false);
    }
}
