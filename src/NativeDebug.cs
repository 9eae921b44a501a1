using UnityEngine;

/// <summary>
/// The native log: messages go to the device log.
/// </summary>
public static class NativeDebug
{
    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
