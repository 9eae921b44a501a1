using UnityEngine;

/// <summary>
/// Where the game's assets come from: asset bundles when _bUseBundle is set, else Resources.
/// </summary>
public class ResourceManager
{
    static ResourceManager _instance;

    public static ResourceManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ResourceManager();
            return _instance;
        }
    }

    public bool _bUseBundle;

    /// <summary>Releases what the loaded bundles hold.</summary>
    public void BunndleUnload()
    {
        Resources.UnloadUnusedAssets();
    }
}
