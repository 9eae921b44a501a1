using System;
using UnityEngine;

/// <summary>
/// System helpers.
/// </summary>
public static class SystemUtil
{
    /// <summary>Deletes the player data saved on the device: the PlayerPrefs keys named by eSavePlayer.</summary>
    public static void DeleteSavedPlayerData()
    {
        foreach (string key in Enum.GetNames(typeof(eSavePlayer)))
            PlayerPrefs.DeleteKey(key);
    }
}
