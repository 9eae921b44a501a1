using UnityEngine;

/// <summary>
/// A lobby shortcut button; enterFunction names the activity it enters ("tableBoss", "tableFreeBattle", "tableGuid").
/// </summary>
public class FasterActivetyFunction : MonoBehaviour
{
    public static FasterActivetyFunction Instance;

    void Awake()
    {
        Instance = this;
    }

    public string enterFunction;
}
